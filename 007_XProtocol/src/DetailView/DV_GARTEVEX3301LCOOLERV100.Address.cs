// The register addresses and bit masks this view names.
// The numbers follow the view's handler PT_GARTEVEX3301LCOOLERV100 (run/defrost word 215, alarm
// word 216 with its bit list, temperature 217, the setting groups in GetControllingString) and the
// sibling view DV_GARTEVEX3301L_COOLMAXHOTGAS_V110, which reads the same rows with literal addresses; the
// five alarm timers are the handler's "0 = unused" settings 236 to 240, in the order the view
// reads them.
namespace XProtocol.DetailView
{
    public partial class DV_GARTEVEX3301LCOOLERV100
    {
        /// <summary>Registers shared with the one-cycle controller family.</summary>
        private enum DW_UC1SERIES_ADDR
        {
            ADDR_SETUP_TEMPERATURE = 200,
            ADDR_TEMPERATURE_DEVIATION = 201,
            ADDR_HEATING_DEVIATION = 207,
            ADDR_LOWERLIMIT = 234,
            ADDR_UPPERLIMIT = 235,
        }

        /// <summary>Registers of this cooler.</summary>
        private enum DW_ITG301EZonerContactCooler_ADDR
        {
            ADDR_DEFROST_INTERVAL = 202,
            ADDR_DEFROST_TIME = 203,
            ADDR_SENSING_DEVIATION = 204,
            ADDR_ALARM_LOW_TEMP = 205,
            ADDR_ALARM_HI_TEMP = 206,
            ADDR_DEFROST_MODE = 208,
            ADDR_UNIT_DEFROST_BLOWAFTER = 209,
            ADDR_DEFROST_BLOWAFTER = 210,
            ADDR_MODE_BLOW_SEN = 211,
            ADDR_COOLING_DELAY = 213,
            ADDR_HEATING_DEVIATION = 214,
            ADDR_POWER_COMMAND = 215,
            ADDR_SENSING_FAIL_WARNING = 216,
            ADDR_PRESENT_TEMPERATURE = 217,
            ADDR_DEFROST_STEP = 222,
            ADDR_DEFROST_START_CONDITION = 223,
            ADDR_SCHEDULE_1_S = 224,
            ADDR_SCHEDULE_2_S = 225,
            ADDR_SCHEDULE_3_S = 226,
            ADDR_SCHEDULE_4_S = 227,
            ADDR_SCHEDULE_5_S = 228,
            ADDR_SCHEDULE_6_S = 229,
            ADDR_SCHEDULE_7_S = 230,
            ADDR_SCHEDULE_8_S = 231,
            ADDR_SCHEDULE_9_S = 232,
            ADDR_SCHEDULE_10_S = 233,
            ADDR_TEMP_LOW_LIMIT = 234,
            ADDR_TEMP_HIGH_LIMIT = 235,
            ADDR_FANFAULT_WARNING = 236,
            ADDR_DOOR1_WARNING = 237,
            ADDR_DOOR2_WARNING = 238,
            ADDR_POWEROFF_WARNING = 239,
            ADDR_REMOTESTOP_WARNING = 240,
        }

        /// <summary>Low byte of register 215: power is bit 0, written and reported in the same bit.</summary>
        private enum enPOWER_COMMAND : byte
        {
            ENUM_POWER_COMMAND = 0x01,
            ENUM_POWER_STATUS = 0x01,
        }

        /// <summary>Low byte of register 215: forced defrost is bit 1, written and reported in the same bit.</summary>
        private enum enDEFROST_COMMAND : byte
        {
            ENUM_DEFROST_COMMAND = 0x02,
            ENUM_DEFROST_STATUS = 0x02,
        }

        /// <summary>Output lamps in the low byte of register 215.</summary>
        private enum enSYSTEM_STATUS : byte
        {
            ENUM_FORCED_DEFROST_STATUS = 0x02,
            ENUM_SOLENOIDVALVE_STATUS = 0x04,
            ENUM_REMOTE_STOP_STATUS = 0x08,
            ENUM_FAN_STATUS = 0x10,
            ENUM_DEFROST_HEATER_STATUS = 0x20,
            ENUM_ROOM_HEATER_STATUS = 0x40,
        }

        /// <summary>Alarm bits in the low byte of register 216 (as the handler's CheckWarningData lists them).</summary>
        private enum enWARNING_STATUS : byte
        {
            ENUM_SENSING_FAIL_STATUS = 0x01,
            ENUM_DOOR1_WARNING_STATUS = 0x02,
            ENUM_DOOR2_WARNING_STATUS = 0x04,
            ENUM_WARNING_G_STATUS = 0x08,
            ENUM_LOWTEMP_WARNING_STATUS = 0x10,
            ENUM_HIGHTEMP_WARNING_STATUS = 0x20,
            ENUM_FANFAULT_WARNING_STATUS = 0x80,
        }
    }
}
