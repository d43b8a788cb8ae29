// The bit names this view reads. infoBitN / relayBitN is bit
// N-1 of its byte, as the handler PT_EVRETROHPDDC204V112 reads the same bits: the run flag is bit 0
// of the low byte of register 218, and the alarm word 219 carries comp, low/high pressure and
// blower in bits 0 to 3 and the four sensor alarms in bits 5 to 8. The write type for the run
// command is 1, the type other views pass when the whole value (run bit or zero) is written.
namespace XProtocol.DetailView
{
    public partial class DV_EVRETRO_HP112
    {
        private static class CsvConverter
        {
            public static class ControlStatusDefine
            {
                public const byte STATUS_RUN = 0x01;
            }

            public enum ContentsValueType : byte
            {
                Byte = 1,
            }
        }

        /// <summary>Low byte of register 218 as read into data[addr]: the relay outputs.</summary>
        private enum RealCtrlState : byte
        {
            relayBit1_Fan_Cool_A = 0x01,
            relayBit3_Comp_Heat_A = 0x04,
        }

        /// <summary>Register 218, byte at +1.</summary>
        private enum InfoState1 : byte
        {
            infoBit1_Outdoor_Fan = 0x01,
            infoBit2_Indoor_Fan = 0x02,
            infoBit3_Comp1 = 0x04,
            infoBit4_By_Pass = 0x08,
            infoBit5_4_Way = 0x10,
            infoBit7_Alarm_Recovery = 0x40,
        }

        /// <summary>Register 218, byte at +0.</summary>
        private enum InfoState2 : byte
        {
            infoBit2_Forced_Defrosting = 0x02,
            infoBit4_Heater = 0x08,
            infoBit5_Manual_operation = 0x10,
            infoBit6_Test_Mode = 0x20,
            infoBit7_4way_reservation = 0x40,
            infoBit8_Time_Set = 0x80,
        }

        /// <summary>Alarm register 219, byte at +1 (bits 0 to 7 of the alarm word).</summary>
        private enum InfoState3 : byte
        {
            infoBit1_Comp_Alarm = 0x01,
            infoBit2_Low_Press_Alarm = 0x02,
            infoBit3_High_Press_Alarm = 0x04,
            infoBit4_Arrow_Sencer_Alarm = 0x08,
            infoBit6_Indoor_Temper_Sencer_Alarm = 0x20,
            infoBit7_Indoor_Temper_Trade_Alarm = 0x40,
            infoBit8_Ourdoor_Temper_Sencer_Alarm = 0x80,
        }

        /// <summary>Alarm register 219, byte at +0 (bit 8 of the alarm word).</summary>
        private enum InfoState4 : byte
        {
            infoBit1_Ourdoor_Temper_Trade_Alarm = 0x01,
        }

        /// <summary>Register 221, byte at +1.</summary>
        private enum InfoState5 : byte
        {
            infoBit1_in_Fan = 0x01,
            infoBit2_in_Comp = 0x02,
            infoBit3_Lowpress = 0x04,
            infoBit4_HighPress = 0x08,
        }
    }
}
