// Written new for the build: the handler PT_Danfoss_AK_PC351 and FPP_Danfoss_AK_PC351 name this model,
// which no file held. It has only what they use: the setpoint-unit enum and the value-to-text helpers
// for the handler's change log.
namespace XProtocol.DetailView.Models
{
    public class DV_Danfoss_AK_PC351Model
    {
        /// <summary>
        /// Unit of the setpoint reading, chosen by register 3008: 0 = saturated temperature (℃),
        /// 1 = pressure (bar), anything else is UNKNOWN.
        /// </summary>
        public enum UNIT_OF_SETPOINTS
        {
            UNKNOWN,
            SAT_TEMP,
            PRESSURE
        }

        /// <summary>
        /// Register 3003. 0 is the state the alarm list calls "Refrigerant not selected"; the
        /// controller's code table for the other values is not in this program, so they are shown
        /// as their code.
        /// </summary>
        public static string RefrigerantType(int value)
        {
            if (value == 0) return "Not selected";
            return value.ToString();
        }

        /// <summary>
        /// Register 3062, the suction control sensor: 0 = Po (suction pressure), 1 = S4 (media
        /// temperature), in the order the alarm list names them ("Po/S4 ...").
        /// </summary>
        public static string ControlSensor(int value)
        {
            if (value == 0) return "Po";
            else if (value == 1) return "S4";
            return value.ToString();
        }

        /// <summary>
        /// Register 3063, operating mode, coded as the compressor operating modes 3037/3134:
        /// 0 = MAN, 1 = OFF, any other value = AUTO.
        /// </summary>
        public static string CompressorMode(int value)
        {
            if (value == 0) return "MAN";
            else if (value == 1) return "OFF";
            return "AUTO";
        }

        /// <summary>
        /// Alarm priority of 3192-3195, 3201 and 3202. The priority levels' names are not in this
        /// program, so the level is shown as its number.
        /// </summary>
        public static string AlarmProirites(int value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Alarm priority of the suction group alarms 3198-3200, shown as its number like
        /// AlarmProirites.
        /// </summary>
        public static string AlarmProiritesSuctionGroup(int value)
        {
            return value.ToString();
        }
    }
}
