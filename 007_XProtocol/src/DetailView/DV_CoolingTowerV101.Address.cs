// The register addresses and bit masks this view names.
// The numbers are those its siblings DV_CoolingTowerV100, V110 and V200 write as literals for the
// same setting buttons and lamps (and agree with the recent_data indexes this view reads: 205,
// 207 to 209, 220, 221, power word 238).
namespace XProtocol.DetailView
{
    public partial class DV_CoolingTowerV101
    {
        private enum NUM_ADDRESS : ushort
        {
            SETUP_TEMPER = 200,
            COOLING_TOLERANCE = 201,
            HEATING_TOLERANCE = 202,
            WAIT_TIME_OF_POWER_CUT = 203,
            DELAY_TIME_OF_PAUSE = 204,
            Airblowdelay = 205,
            CONTROL_SENSOR = 207,
            CONTROL_PUMP = 208,
            HEATING_STEP = 209,
            BRINE_PUMP_FAIL_SENSING = 212,
            SUBSIDIARY_BRINE_PUMP_FAIL_SENSING = 213,
            COOLING_PUMP_FAIL_SENSING = 214,
            SUBSIDIARY_COOLING_WATERF_AIL_SENSING = 215,
            AIR_BLOW_FAIL_SENSING = 216,
            HEATER_OVERHEAT_FAIL_SENSING = 217,
            WATERCOURSE_HEATING_FAIL_SENSING = 218,
            REMOTE_STOP_SENSING = 219,
            INLET_SENSOR_USED_OR_NOT = 220,
            OUTLET_SENSOR_USED_OR_NOT = 221,
            INLET_SENSOR_CORRECT = 222,
            OUTLET_SENSOR_COORECT = 223,
            PW_ON_OFF = 238,
            MINSPEED = 253,
            OPERATING_DEV = 254,
        }

        /// <summary>Low byte of the power word 238 (data[80]).</summary>
        private enum OPERATION_STATUS : byte
        {
            POWER_ON_OFF = 0x01,
            DEHYDRATIONG = 0x02,
            COOLING = 0x04,
        }

        /// <summary>Alarm bits: data[82] (low byte), data[81] (high byte) and data[108] for remote stop.</summary>
        private enum WARNING_STATUS : byte
        {
            BRINE_MAIN_PUMP = 0x01,
            BRINE_SUBSIDIARY_PUMP = 0x02,
            COOLING_WATER_MAIN_PUMP = 0x04,
            COOLING_WATER_SUBSIDIARY_PUMP = 0x08,
            AIRBLOW = 0x10,
            HEATER_OVERHEAT = 0x20,
            WATERCOURSE_HEATING = 0x40,
            INLET_TEMPER_SENSOR_DISCONNECT = 0x80,
            OUTLET_TEMPER_SENSOR_DISCONNECT = 0x01,
            REMOTE_STOP = 0x01,
        }

        /// <summary>Output lamps in data[98].</summary>
        private enum OPERATION_INDICATION : byte
        {
            BRINE_MAIN_PUMP = 0x01,
            BRINE_SUBSIDIARY_PUMP = 0x02,
            COOLING_WATHER_MAIN_PUMP = 0x04,
            COOLING_WATHER_SUBSIDIARY_PUMP = 0x08,
            AIRBLOW = 0x10,
            HEATER1 = 0x20,
            HEATER2 = 0x40,
        }
    }
}
