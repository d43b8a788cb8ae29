// Off states the ESSHP10 view clears its lamps and buttons with (nothing defined them). Its
// neighbours clear the same power/defrost buttons and LEDs with 0, so each "off" value is 0.
namespace XProtocol.DetailView
{
    public static class Enum
    {
        public enum LED_STATUS
        {
            LED_OFF = 0
        }

        public enum SYSTEM_POWER
        {
            POWER_OFF = 0
        }

        public enum SYSTEM_DEFROSTING
        {
            DEF_OFF = 0
        }
    }
}
