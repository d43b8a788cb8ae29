namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (the view names them, nothing held them): the registers, bits and
    /// special values this view uses. Every value is the literal DV_MultipurposeControllerJalbebexExFan_V120
    /// uses for the same button (run word 218 read at recent_data[18], written with set type 1;
    /// 0 / -21 as "unused"; 0/1 list values).
    /// </summary>
    public partial class DV_MultipurposeControllerJalbebexExFan_V121
    {
        private enum RegisterAddress
        {
            MODBUS_DIRECT = 218,                // run word
            VALUE_OUTAGE_RECOVERY = 0xDE,
            VALUE_STOP_DELAY = 0xDF,
            VALUE_SETTING_TEMP = 0xE0,
            VALUE_FAN_DEVIATION = 0xE1,
            VALUE_COOLING_DEVIATION = 0xE2,
            VALUE_FAN_OUT = 0xE4,
            VALUE_OPMODE = 0xE5,
            VALUE_FAN_MAX = 0xE6,
            VALUE_FAN_MIN = 0xE7,
            VALUE_FAN_AIR_VOLUME = 0xE8,
            VALUE_SENSOR_TEMP_CAL = 0xEC,
            VALUE_DEVIATION_UNIT = 0xFC,
            VALUE_COOLING_DELAY = 0xFD,
            VALUE_ALARM_MAX = 0xFE,
            VALUE_ALARM_MIN = 0xFF,
        }

        private enum DataItemAddressInfo
        {
            FIRST_OPERATION = 18,               // recent_data index of the run word (218)
        }

        private enum OperationBIT
        {
            RUN = 0x01,
        }

        private enum ControlCmdByteLength
        {
            ONE_BYTE = 1,
        }

        private enum Setup_V121_OutageRecovery_FuncBit { Unused = 0 }

        private enum Setup_V121_StopDelay_FuncBit { Unused = 0 }

        private enum Setup_V121_CoolingDelay_FuncBit { Unused = 0 }

        private enum Setup_V121_DeviationUnit { Tenth = 0, One = 1 }

        private enum Setup_V121_OPMode { Manual = 0, Auto = 1 }

        private enum Setup_V121_AlarmMinTemper { Unused = -21 }

        private enum Setup_V121_AlarmMaxTemper { Unused = -21 }
    }
}
