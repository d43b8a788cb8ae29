/*
 * Turns a byte buffer into display values for one controller detail view. Update reads fixed
 * indices from 200 to 226 through CalAddress helpers, scales or maps each value, and stores it as
 * a number, a formatted string or a flag decoded from a bitmask. Init resets every field to a
 * blank state. Both methods end by calling OnPropertyChanged once, after all fields are written.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    internal class DV_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V240Model : DetailViewModelBase
    {
        /// <summary>
        /// Status flags. Update fills them from bits of the words at 215 and 216, and System_Remote
        /// from the word at 225.
        /// </summary>
        private bool _system_Run, _system_Defrost, _system_Sol, _system_Comp, _system_Fan,
            _system_DefrostHeater, _system_RoomHeater, _system_Remote;
        private bool _alarm_Sensor, _alarm_LowTemp, _alarm_HighTemp, _alarm_Comp, _alarm_Fan,
            _alarm_LP, _alarm_LPUnstable;
        /// <summary>
        /// Countdown texts that Update fills only while System_Defrost is false. Otherwise they are
        /// cleared.
        /// </summary>
        private string _airBlowDelay, _coolingDelay;

        /// <summary>
        /// Raw tenths scaled to doubles. They are NaN only after Init, because Update always
        /// assigns a finite product.
        /// </summary>
        private double _settingTemp, _temp;
        private string _settnig_TempDeviation, _setting_DefrostCycle, _setting_DefrostTime,
            _setting_CoolingDelayAfterDefrosting, _setting_AirBlowAfterDefrosting,
            _setting_HeatingDeviation, _setting_FanstopTemp;

        private string _param_LowTemp, _param_HighTemp, _param_DefrostType,
            _param_AirBlowControl_Cooling, _param_PumpDown, _param_SensorDeviation,
            _param_IN1, _param_LowTempAlarmDelay, _param_HighTempAlarmDelay;
        private bool _showWarning;

        /// <summary>
        /// These setters only store the field and raise no notification, so the view refreshes only
        /// through the OnPropertyChanged call at the end of Update or Init.
        /// </summary>
        public bool System_Run { get => _system_Run; set => _system_Run = value; }
        public bool System_Defrost { get => _system_Defrost; set => _system_Defrost = value; }
        public bool System_Sol { get => _system_Sol; set => _system_Sol = value; }
        public bool System_Comp { get => _system_Comp; set => _system_Comp = value; }
        public bool System_Fan { get => _system_Fan; set => _system_Fan = value; }
        public bool System_DefrostHeater { get => _system_DefrostHeater; set => _system_DefrostHeater = value; }
        public bool System_RoomHeater { get => _system_RoomHeater; set => _system_RoomHeater = value; }
        public bool System_Remote { get => _system_Remote; set => _system_Remote = value; }

        public bool Alarm_Sensor { get => _alarm_Sensor; set => _alarm_Sensor = value; }
        public bool Alarm_LowTemp { get => _alarm_LowTemp; set => _alarm_LowTemp = value; }
        public bool Alarm_HighTemp { get => _alarm_HighTemp; set => _alarm_HighTemp = value; }
        public bool Alarm_Comp { get => _alarm_Comp; set => _alarm_Comp = value; }
        public bool Alarm_Fan { get => _alarm_Fan; set => _alarm_Fan = value; }
        public bool Alarm_LP { get => _alarm_LP; set => _alarm_LP = value; }
        public bool Alarm_LPUnstable { get => _alarm_LPUnstable; set => _alarm_LPUnstable = value; }
        public string AirBlowDelay { get => _airBlowDelay; set => _airBlowDelay = value; }
        public string CoolingDelay { get => _coolingDelay; set => _coolingDelay = value; }
        public double SettingTemp { get => _settingTemp; set => _settingTemp = value; }
        public double Temp { get => _temp; set => _temp = value; }
        public string Settnig_TempDeviation { get => _settnig_TempDeviation; set => _settnig_TempDeviation = value; }
        public string Setting_DefrostCycle { get => _setting_DefrostCycle; set => _setting_DefrostCycle = value; }
        public string Setting_DefrostTime { get => _setting_DefrostTime; set => _setting_DefrostTime = value; }
        public string Setting_CoolingDelayAfterDefrosting
        {
            get => _setting_CoolingDelayAfterDefrosting; set => _setting_CoolingDelayAfterDefrosting = value;
        }
        public string Setting_AirBlowAfterDefrosting { get => _setting_AirBlowAfterDefrosting; set => _setting_AirBlowAfterDefrosting = value; }
        public string Setting_HeatingDeviation { get => _setting_HeatingDeviation; set => _setting_HeatingDeviation = value; }
        public string Setting_FanstopTemp { get => _setting_FanstopTemp; set => _setting_FanstopTemp = value; }
        public string Param_LowTemp { get => _param_LowTemp; set => _param_LowTemp = value; }
        public string Param_HighTemp { get => _param_HighTemp; set => _param_HighTemp = value; }
        public string Param_DefrostType { get => _param_DefrostType; set => _param_DefrostType = value; }
        public string Param_AirBlowControl_Cooling { get => _param_AirBlowControl_Cooling; set => _param_AirBlowControl_Cooling = value; }
        public string Param_PumpDown { get => _param_PumpDown; set => _param_PumpDown = value; }
        public string Param_SensorDeviation { get => _param_SensorDeviation; set => _param_SensorDeviation = value; }
        public string Param_IN1 { get => _param_IN1; set => _param_IN1 = value; }
        public string Param_LowTempAlarmDelay { get => _param_LowTempAlarmDelay; set => _param_LowTempAlarmDelay = value; }
        public string Param_HighTempAlarmDelay { get => _param_HighTempAlarmDelay; set => _param_HighTempAlarmDelay = value; }
        public bool ShowWarning { get => _showWarning; set => _showWarning = value; }

        /// <summary>
        /// Each field comes from its own fixed index, so the calls can be reordered freely, except
        /// that the two delay texts need System_Defrost to be decoded first. A null or empty buffer
        /// returns at once and leaves every property at its previous value.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            int nValue;
            // Tenths scaling, for example a raw 55 gives SettingTemp 5.5.
            nValue = CalAddress.mGetConverterAddrToInt16(data, 200);
            SettingTemp = nValue * 0.1;

            // F1 keeps one decimal, so a raw 20 shows "2.0℃".
            nValue = CalAddress.mGetConverterAddrToInt16(data, 201); Settnig_TempDeviation = $"{nValue * 0.1:F1}℃";
            nValue = CalAddress.mGetConverterAddrToInt16(data, 202);
            // Zero means the feature is off, so a raw 0 shows the "unused" text and a raw 6 shows
            // 6 followed by the "hours" text.
            if (nValue == 0) Setting_DefrostCycle = Res2Str("unused");
            else Setting_DefrostCycle = $"{nValue}{Res2Str("hours")}";
            nValue = CalAddress.mGetConverterAddrToInt16(data, 203);
            if (nValue == 0) Setting_DefrostTime = Res2Str("unused");
            else Setting_DefrostTime = $"{nValue}{Res2Str("minute")}";
            // Uses a different CalAddress reader than its neighbours, then applies the same tenths
            // scaling. A result of -5 would show "-0.5℃".
            nValue = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 204);
            Param_SensorDeviation = $"{nValue * 0.1:F1}℃";
            nValue = CalAddress.mGetConverterAddrToInt16(data, 205);
            // Only positive values are shown, so zero or a negative number both map to the
            // "unused" text.
            if (nValue > 0) Param_LowTemp = $"{nValue * 0.1:F1}℃";
            else Param_LowTemp = Res2Str("unused");
            nValue = CalAddress.mGetConverterAddrToInt16(data, 206);
            if (nValue > 0) Param_HighTemp = $"{nValue * 0.1:F1}℃";
            else Param_HighTemp = Res2Str("unused");
            // Index 207 is skipped. Codes outside 0 and 1 fall through to the literal "unknown"
            // rather than a Res2Str lookup.
            nValue = CalAddress.mGetConverterAddrToInt16(data, 208);
            switch (nValue)
            {
                case 0: Param_DefrostType = Res2Str("natural"); break;
                case 1: Param_DefrostType = Res2Str("heater"); break;
                default: Param_DefrostType = "unknown"; break;
            }
            nValue = CalAddress.mGetConverterAddrToInt16(data, 209);
            if (nValue > 0) Setting_CoolingDelayAfterDefrosting = $"{nValue}{Res2Str("minute")}";
            else Setting_CoolingDelayAfterDefrosting = Res2Str("unused");
            nValue = CalAddress.mGetConverterAddrToInt16(data, 210);
            if (nValue > 0) Setting_AirBlowAfterDefrosting = $"{nValue}{Res2Str("minute")}";
            else Setting_AirBlowAfterDefrosting = Res2Str("unused");
            nValue = CalAddress.mGetConverterAddrToInt16(data, 211);
            switch (nValue)
            {
                case 0: Param_AirBlowControl_Cooling = Res2Str("manual"); break;
                case 1: Param_AirBlowControl_Cooling = Res2Str("auto"); break;
                default: Param_AirBlowControl_Cooling = "unknown"; break;
            }
            // Zero or below shows the literal "LP" instead of a duration in seconds.
            nValue = CalAddress.mGetConverterAddrToInt16(data, 212);
            if (nValue > 0) Param_PumpDown = $"{nValue}{Res2Str("sec")}";
            else Param_PumpDown = "LP";
            // The literal "LP" is used for code 0, and codes 1 and 2 are looked up through
            // Res2Str.
            nValue = CalAddress.mGetConverterAddrToInt16(data, 213);
            switch (nValue)
            {
                case 0: Param_IN1 = "LP"; break;
                case 1: Param_IN1 = Res2Str("defrost"); break;
                case 2: Param_IN1 = Res2Str("remote"); break;
                default: Param_IN1 = "unknown"; break;
            }
            nValue = CalAddress.mGetConverterAddrToInt16(data, 214);
            // The threshold here is greater than 1, not greater than 0. A raw 1 shows "unused" and
            // a raw 15 shows "1.5℃".
            if (nValue > 1) Setting_HeatingDeviation = $"{nValue * 0.1:F1}℃";
            else Setting_HeatingDeviation = Res2Str("unused");
            // Bits 0 to 6 each feed one flag, and higher bits are not read. For example 0b1001 (9)
            // sets System_Run and System_Comp only.
            nValue = CalAddress.mGetConverterAddrToUInt16(data, 215);
            System_Run = ((nValue >> 0) & 1) > 0;
            System_Defrost = ((nValue >> 1) & 1) > 0;
            System_Sol = ((nValue >> 2) & 1) > 0;
            System_Comp = ((nValue >> 3) & 1) > 0;
            System_Fan = ((nValue >> 4) & 1) > 0;
            System_DefrostHeater = ((nValue >> 5) & 1) > 0;
            System_RoomHeater = ((nValue >> 6) & 1) > 0;

            // Only bits 0, 4, 5, 6, 7, 12 and 15 are read. A value of 0x1010 sets Alarm_LowTemp
            // and Alarm_LP.
            nValue = CalAddress.mGetConverterAddrToUInt16(data, 216);
            Alarm_Sensor = ((nValue >> 0) & 1) > 0;
            Alarm_LowTemp = ((nValue >> 4) & 1) > 0;
            Alarm_HighTemp = ((nValue >> 5) & 1) > 0;
            Alarm_Comp = ((nValue >> 6) & 1) > 0;
            Alarm_Fan = ((nValue >> 7) & 1) > 0;
            Alarm_LP = ((nValue >> 12) & 1) > 0;
            Alarm_LPUnstable = ((nValue >> 15) & 1) > 0;

            // Temp uses the same tenths scaling as SettingTemp.
            nValue = CalAddress.mGetConverterAddrToInt16(data, 217);
            Temp = nValue * 0.1;
            // This relies on System_Defrost having been set from 215 above. While defrost is
            // active, the word at 221 is not read and the text is cleared.
            if (System_Defrost) AirBlowDelay = "";
            else
            {
                nValue = CalAddress.mGetConverterAddrToInt16(data, 221);
                // A raw 30 yields the "airblow_delay" text, " : 30", then the "sec" text. Zero
                // gives an empty string, so no label is shown.
                if (nValue > 0) AirBlowDelay = $"{Res2Str("airblow_delay")} : {nValue}{Res2Str("sec")}";
                else AirBlowDelay = "";
            }

            // Same rule as AirBlowDelay, but it reads the word at 222 and uses the "cooling_delay"
            // label.
            if (System_Defrost) CoolingDelay = "";
            else
            {
                nValue = CalAddress.mGetConverterAddrToInt16(data, 222);
                if (nValue > 0) CoolingDelay = $"{Res2Str("cooling_delay")} : {nValue}{Res2Str("sec")}";
                else CoolingDelay = "";
            }
            // Positive values become minutes, and zero or negative values become the "unused"
            // text.
            nValue = CalAddress.mGetConverterAddrToInt16(data, 223);
            if (nValue > 0) Param_LowTempAlarmDelay = $"{nValue}{Res2Str("minute")}";
            else Param_LowTempAlarmDelay = Res2Str("unused");
            // Unlike the low-temperature delay, only exactly zero means "unused", so a negative
            // value would still be formatted as minutes.
            nValue = CalAddress.mGetConverterAddrToInt16(data, 224);
            if (nValue == 0) Param_HighTempAlarmDelay = Res2Str("unused");
            else Param_HighTempAlarmDelay = $"{nValue}{Res2Str("minute")}";
            // Any nonzero value sets System_Remote, regardless of which bits are set.
            nValue = CalAddress.mGetConverterAddrToUInt16(data, 225);
            System_Remote = nValue > 0;
            // Always formatted with no "unused" case, so zero shows "0.0℃".
            nValue = CalAddress.mGetConverterAddrToInt16(data, 226);
            Setting_FanstopTemp = $"{nValue * 0.1:F1}℃";
            // All the setters above are silent, so this single call is what tells the view to
            // refresh once the whole buffer is decoded.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Blanks the model so the view shows empty text and cleared flags before the first Update.
        /// It does not touch the buffer and can run at any time.
        /// </summary>
        public void Init()
        {
            System_Run = false; System_Defrost = false; System_Sol = false; System_Comp = false; System_Fan = false;
            System_DefrostHeater = false; System_RoomHeater = false; System_Remote = false;
            Alarm_Sensor = false; Alarm_LowTemp = false; Alarm_HighTemp = false; Alarm_Comp = false; Alarm_Fan = false;
            Alarm_LP = false; Alarm_LPUnstable = false; AirBlowDelay = string.Empty; CoolingDelay = string.Empty;

            // The doubles are set to NaN rather than 0, because 0.0 is a value Update can produce
            // from a raw 0.
            SettingTemp = double.NaN; Temp = double.NaN; Settnig_TempDeviation = string.Empty; Setting_DefrostCycle = string.Empty;
            Setting_DefrostTime = string.Empty; Setting_CoolingDelayAfterDefrosting = string.Empty;
            Setting_AirBlowAfterDefrosting = string.Empty; Setting_HeatingDeviation = string.Empty; Setting_FanstopTemp = string.Empty;
            Param_LowTemp = string.Empty; Param_HighTemp = string.Empty; Param_DefrostType = string.Empty;
            Param_AirBlowControl_Cooling = string.Empty; Param_PumpDown = string.Empty;
            Param_SensorDeviation = string.Empty; Param_IN1 = string.Empty; Param_LowTempAlarmDelay = string.Empty;
            Param_HighTempAlarmDelay = string.Empty;

            // View에서 Binding 즉시 앱데이터 Refresh.
            OnPropertyChanged("");
        }
    }
}
