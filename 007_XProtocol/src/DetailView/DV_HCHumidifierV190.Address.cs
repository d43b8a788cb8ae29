// The register addresses this view names.
// The settings 200 to 217 follow the handler PT_HCHumidifierV190 (GetControllingString lists each
// setting register with its kind: 205 rated voltage with codes, 207/210/211 with 0 as "unused",
// 214/215 with 9.9 as "unused", 208/209 as lists), read in the same order as this view reads them;
// run/stop is bit 0 of register 0xda (218). The status bytes are byte positions in the reply, as
// the view uses them with data[...]: run at data[40], the alarm bytes at data[42] and data[41]
// (the handler's CheckWarningData lists the same bits). Current 222 and humidity 223 are the
// handler's trend registers. The output byte and the proportional value take the next registers
// in the order the view reads them (220 and 224).
namespace XProtocol.DetailView
{
    public partial class DV_HCHumidifierV190
    {
        /// <summary>recent_data[0] holds register 200, the first register polled.</summary>
        private const int COMM_FIXED_RECENT_DATA_POS = 200;

        private enum VarAddress
        {
            MEM_ADDR_OUTPUT_KG_RETAURE = 200,
            MEM_ADDR_HUMIDITY_TARGET = 201,
            MEM_ADDR_HUMIDITY_DEVIATION = 202,
            MEM_ADDR_OPERATION_MODE_SET = 203,
            MEM_ADDR_OUTPUT_MODE = 204,
            MEM_ADDR_VOLTAGE = 205,
            MEM_ADDR_DRAIN_FREQUENCY = 206,
            MEM_ADDR_POWER_RECOVERY = 207,
            MEM_ADDR_AIRBLOWMODE_SET = 208,
            MEM_ADDR_AIRBLOW_AUTO = 209,
            MEM_ADDR_AIRBLOW_START_TIME = 210,
            MEM_ADDR_AIRBLOW_STOP_TIME = 211,
            MEM_ADDR_CURRENT_CALIBRATE = 212,
            MEM_ADDR_HUMID_CALIBRATE = 213,
            MEM_ADDR_HIGH_HUMID_LIMIT = 214,
            MEM_ADDR_LOW_HUMID_LIMIT = 215,
            MEM_ADDR_ADT_MIN = 216,
            MEM_ADDR_ADT_MAX = 217,
            MEM_ADDR_ON_OFF_SETTING = 218,
            MEM_ADDR_CURRENT = 222,
            MEM_ADDR_HUMIDITY = 223,
            MEM_ADDR_PROPORCIONAL_VALUE = 224,

            // Byte positions in the reply (low byte of 218, 219 and 220, high byte of 219).
            MEM_ADDR_ON_OFF = 40,
            MEM_ADDR_WARNING2 = 41,
            MEM_ADDR_WARNING1 = 42,
            MEM_ADDR_OUTPUT = 44,
        }
    }
}
