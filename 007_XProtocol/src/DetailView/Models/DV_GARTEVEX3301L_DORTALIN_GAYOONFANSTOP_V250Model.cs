/*
 * Turns one block of device data into display values. Update reads 16-bit values at addresses 200
 * to 226 through the Util.CalAddress helpers, scales temperatures by 0.1, and maps codes and zero
 * or sentinel values to text through Res2Str. It also unpacks two bit-field words into status and
 * alarm flags. The properties only store values and raise no change notice of their own, so Update
 * and Init each end with one OnPropertyChanged call after every field is written. Init clears all
 * values to false, empty text or NaN. Neither method touches ShowWarning.
 */
using System;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Holds a decoded snapshot of the device. Update overwrites every field except showWarning on
    /// each call, so nothing from an earlier call survives except where a read is skipped by
    /// design.
    /// </summary>
    class DV_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V250Model : DetailViewModelBase
    {
        /// <summary>
        /// Status flags taken from single bits of the word at address 215; system_Remote is the
        /// exception and comes from address 225.
        /// </summary>
        private bool system_Run;
        private bool system_Defrost;
        private bool system_Sol;
        private bool system_Comp;
        private bool system_Fan;
        private bool system_DefrostHeater;
        private bool system_RoomHeater;
        private bool system_Remote;
        /// <summary>
        /// Alarm flags taken from selected bits of the word at address 216.
        /// </summary>
        private bool alarm_Sensor;
        private bool alarm_LowTemp;
        private bool alarm_HighTemp;
        private bool alarm_Comp;
        private bool alarm_Fan;
        private bool alarm_LP;
        private bool alarm_LPUnstable;

        /// <summary>
        /// Ready-made status lines, left empty while defrost is active or when the delay count is
        /// zero or negative.
        /// </summary>
        private string _airBlowDelay;
        private string _coolingDelay;
        /// <summary>
        /// Temperatures in degrees, computed as raw value times 0.1; Init sets them to NaN, not 0.
        /// </summary>
        private double _settingTemp;
        private double _temp;

        /// <summary>
        /// Preformatted display text, each holding a value with its unit or a localized word for a
        /// disabled or unknown setting.
        /// </summary>
        private string _settnig_TempDeviation;
        private string _setting_DefrostCycle;
        private string _setting_DefrostTime;
        private string _setting_CoolingDelayAfterDefrosting;
        private string _setting_AirBlowAfterDefrosting;
        private string _setting_HeatingDeviation;
        private string _setting_FanstopTemp;
        private string _param_LowTemp;
        private string _param_HighTemp;
        private string _param_DefrostType;
        private string _param_AirBlowControl_Cooling;
        private string _param_PumpDown;
        private string _param_SensorDeviation;
        private string _param_IN1;
        private string _param_LowTempAlarmDelay;
        private string _param_HighTempAlarmDelay;

        /// <summary>
        /// Neither Update nor Init writes this value; only outside callers set it.
        /// </summary>
        private bool showWarning;

        public bool System_Run { get => system_Run; set => system_Run = value; }
        public bool System_Defrost { get => system_Defrost; set => system_Defrost = value; }
        public bool System_Sol { get => system_Sol; set => system_Sol = value; }
        public bool System_Comp { get => system_Comp; set => system_Comp = value; }
        public bool System_Fan { get => system_Fan; set => system_Fan = value; }
        public bool System_DefrostHeater { get => system_DefrostHeater; set => system_DefrostHeater = value; }
        public bool System_RoomHeater { get => system_RoomHeater; set => system_RoomHeater = value; }
        public bool System_Remote { get => system_Remote; set => system_Remote = value; }
        public bool Alarm_Sensor { get => alarm_Sensor; set => alarm_Sensor = value; }
        public bool Alarm_LowTemp { get => alarm_LowTemp; set => alarm_LowTemp = value; }
        public bool Alarm_HighTemp { get => alarm_HighTemp; set => alarm_HighTemp = value; }
        public bool Alarm_Comp { get => alarm_Comp; set => alarm_Comp = value; }
        public bool Alarm_Fan { get => alarm_Fan; set => alarm_Fan = value; }
        public bool Alarm_LP { get => alarm_LP; set => alarm_LP = value; }
        public bool Alarm_LPUnstable { get => alarm_LPUnstable; set => alarm_LPUnstable = value; }
        public string AirBlowDelay { get => _airBlowDelay; set => _airBlowDelay = value; }
        public string CoolingDelay { get => _coolingDelay; set => _coolingDelay = value; }
        public double SettingTemp { get => _settingTemp; set => _settingTemp = value; }
        public double Temp { get => _temp; set => _temp = value; }

        // 설정 관련
        public string Settnig_TempDeviation { get => _settnig_TempDeviation; set => _settnig_TempDeviation = value; }
        public string Setting_DefrostCycle { get => _setting_DefrostCycle; set => _setting_DefrostCycle = value; }
        public string Setting_DefrostTime { get => _setting_DefrostTime; set => _setting_DefrostTime = value; }
        public string Setting_CoolingDelayAfterDefrosting { get => _setting_CoolingDelayAfterDefrosting; set => _setting_CoolingDelayAfterDefrosting = value; }
        public string Setting_AirBlowAfterDefrosting { get => _setting_AirBlowAfterDefrosting; set => _setting_AirBlowAfterDefrosting = value; }
        public string Setting_HeatingDeviation { get => _setting_HeatingDeviation; set => _setting_HeatingDeviation = value; }
        public string Setting_FanstopTemp { get => _setting_FanstopTemp; set => _setting_FanstopTemp = value; }

        // 파라미터 관련
        public string Param_LowTemp { get => _param_LowTemp; set => _param_LowTemp = value; }
        public string Param_HighTemp { get => _param_HighTemp; set => _param_HighTemp = value; }
        public string Param_DefrostType { get => _param_DefrostType; set => _param_DefrostType = value; }
        public string Param_AirBlowControl_Cooling { get => _param_AirBlowControl_Cooling; set => _param_AirBlowControl_Cooling = value; }
        public string Param_PumpDown { get => _param_PumpDown; set => _param_PumpDown = value; }
        public string Param_SensorDeviation { get => _param_SensorDeviation; set => _param_SensorDeviation = value; }
        public string Param_IN1 { get => _param_IN1; set => _param_IN1 = value; }
        public string Param_LowTempAlarmDelay { get => _param_LowTempAlarmDelay; set => _param_LowTempAlarmDelay = value; }
        public string Param_HighTempAlarmDelay { get => _param_HighTempAlarmDelay; set => _param_HighTempAlarmDelay = value; }

        public bool ShowWarning { get => showWarning; set => showWarning = value; }

        /// <summary>
        /// Decodes one data block into all display properties, then sends a single change notice; a
        /// null or empty array leaves every value as it was.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            //##################################################200~
            int intData = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            // For example, a raw value of 235 gives 23.5, and a raw -50 gives -5.0.
            SettingTemp = intData * 0.1;

            intData = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            // F1 formatting keeps one decimal place, so a raw 15 is shown as "1.5℃".
            Settnig_TempDeviation = string.Format("{0:F1}℃", intData * 0.1);

            intData = Util.CalAddress.mGetConverterAddrToInt16(data, 202);
            // Only an exact 0 means unused here, so a negative raw value is shown as a count, for
            // example "-2" followed by the hours text.
            if (intData == 0)
                Setting_DefrostCycle = Res2Str("unused");
            else
                Setting_DefrostCycle = string.Format("{0}{1}", intData, Res2Str("hours"));
                

            intData = Util.CalAddress.mGetConverterAddrToInt16(data, 203);
            if (intData == 0)
                Setting_DefrostTime = Res2Str("unused");
            else
                Setting_DefrostTime = string.Format("{0}{1}", intData, Res2Str("minute"));

            // This value is read with a different helper from its neighbours and is then scaled by
            // 0.1 like the other temperatures.
            intData = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 204);
            Param_SensorDeviation = string.Format("{0:F1}℃", intData * 0.1);

            intData = Util.CalAddress.mGetConverterAddrToInt16(data, 205);
            // Zero and every negative value both show as unused; a raw 300 shows as "30.0℃".
            if (intData <= 0)
                Param_LowTemp = Res2Str("unused");
            else
                Param_LowTemp = string.Format("{0:F1}℃", intData * 0.1);

            intData = Util.CalAddress.mGetConverterAddrToInt16(data, 206);
            if (intData <= 0)
                Param_HighTemp = Res2Str("unused");
            else
                Param_HighTemp = string.Format("{0:F1}℃", intData * 0.1);

            intData = Util.CalAddress.mGetConverterAddrToInt16(data, 208);
            switch (intData)
            {
                case 0: Param_DefrostType = Res2Str("natural"); break;
                case 1: Param_DefrostType = Res2Str("heater"); break;
                // Codes other than 0 or 1 give the fixed English text "unknown" rather than a
                // Res2Str lookup.
                default: Param_DefrostType = "unknown"; break;
            }

            intData = Util.CalAddress.mGetConverterAddrToInt16(data, 209);
            if (intData <= 0)
                Setting_CoolingDelayAfterDefrosting = Res2Str("unused");
            else
                Setting_CoolingDelayAfterDefrosting = string.Format("{0}{1}", intData, Res2Str("minute"));

            intData = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            if (intData <= 0)
                Setting_AirBlowAfterDefrosting = Res2Str("unused");
            else
                Setting_AirBlowAfterDefrosting = string.Format("{0}{1}", intData, Res2Str("minute"));

            intData = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            switch (intData)
            {
                case 0: Param_AirBlowControl_Cooling = Res2Str("manual"); break;
                case 1: Param_AirBlowControl_Cooling = Res2Str("auto"); break;
                default:
                    Param_AirBlowControl_Cooling = "unknown";
                    break;
            }

            intData = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            // Zero or a negative value shows the fixed text "LP" instead of a time; a raw 5 shows
            // as "5" followed by the seconds text.
            if (intData <= 0)
                Param_PumpDown = "LP";
            else
                Param_PumpDown = string.Format("{0}{1}", intData, Res2Str("sec"));

            intData = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            switch (intData)
            {
                case 0: Param_IN1 = "LP"; break;
                case 1: Param_IN1 = Res2Str("defrost"); break;
                case 2: Param_IN1 = Res2Str("remote"); break;
                default: Param_IN1 = "unknown"; break;

            }

            intData = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            // The cut-off is 1, not 0, so a raw 1 (0.1℃) also shows as unused, and the first shown
            // value is a raw 2, which gives "0.2℃".
            if (intData <= 1)
                Setting_HeatingDeviation = Res2Str("unused");
            else
                Setting_HeatingDeviation = string.Format("{0:F1}℃", intData * 0.1);

            // Bits 0 to 6 map in order to run, defrost, sol, comp, fan, defrost heater and room
            // heater; higher bits are ignored. For example, 0x000B sets bits 0, 1 and 3, so run,
            // defrost and comp become true.
            UInt16 uintData = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            System_Run = (uintData & 0x01) > 0;
            // System_Defrost must be decoded here, before addresses 221 and 222, because those two
            // reads depend on it.
            System_Defrost = (uintData >> 1 & 0x01) > 0;
            System_Sol = (uintData >> 2 & 0x01) > 0;
            System_Comp = (uintData >> 3 & 0x01) > 0;
            System_Fan = (uintData >> 4 & 0x01) > 0;
            System_DefrostHeater = (uintData >> 5 & 0x01) > 0;
            System_RoomHeater = (uintData >> 6 & 0x01) > 0;

            // B216
            uintData = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);

            // Only bits 0, 4, 5, 6, 7, 12 and 15 are used. For example, 0x1010 sets bits 4 and 12,
            // so Alarm_LowTemp and Alarm_LP become true and the others become false.
            Alarm_Sensor = (uintData & 0x01) > 0;
            Alarm_LowTemp = (uintData >> 4 & 0x01) > 0;
            Alarm_HighTemp = (uintData >> 5 & 0x01) > 0;
            Alarm_Comp = (uintData >> 6 & 0x01) > 0;
            Alarm_Fan = (uintData >> 7 & 0x01) > 0;
            Alarm_LP = (uintData >> 12 & 0x01) > 0;
            Alarm_LPUnstable = (uintData >> 15 & 0x01) > 0;


            intData = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            Temp = intData * 0.1;

            // While defrost is active the delay at address 221 is not read, and the line is
            // cleared.
            if (System_Defrost == true)
            {
                AirBlowDelay = "";
            }
            else
            {
                intData = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
                if (intData <= 0)
                    AirBlowDelay = "";
                else
                    AirBlowDelay = string.Format("{0} : {1}{2}", Res2Str("airblow_delay"), intData, Res2Str("sec"));
            }

            // The same defrost check gates the cooling-delay value at address 222.
            if (System_Defrost == true)
            {
                CoolingDelay = "";
            }
            else
            {
                intData = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
                if (intData <= 0)
                    CoolingDelay = "";
                else
                    CoolingDelay = string.Format("{0} : {1}{2}", Res2Str("cooling_delay"), intData, Res2Str("sec"));
            }

            intData = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            // The low-temperature delay treats zero and any negative value as unused.
            if (intData <= 0)
                Param_LowTempAlarmDelay = Res2Str("unused");
            else
                Param_LowTempAlarmDelay = string.Format("{0}{1}", intData, Res2Str("minute"));

            intData = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            // The high-temperature delay checks only for an exact 0, so a negative raw value is
            // shown as a number of minutes.
            if (intData == 0)
                Param_HighTempAlarmDelay = Res2Str("unused");
            else
                Param_HighTempAlarmDelay = string.Format("{0}{1}", intData, Res2Str("minute"));

            uintData = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            // Any non-zero word counts as remote, not only bit 0.
            System_Remote = uintData > 0;

            intData = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            // Only the exact value -451 shows as unused. Any other value is scaled, so -450 shows
            // as "-45.0℃" and -452 shows as "-45.2℃".
            if (intData == -451)
                Setting_FanstopTemp = Res2Str("unused");
            else
                Setting_FanstopTemp = string.Format("{0:F1}℃", intData * 0.1);

            // The setters above raise no notices, so this single call after every field is written
            // is what lets bound views pick up the new values.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Clears the snapshot, for example before any data has arrived. Flags become false, text
        /// becomes empty, and the two temperatures become NaN so a cleared reading cannot be
        /// mistaken for 0.0.
        /// </summary>
        public void Init()
        {
            System_Run = false;
            System_Defrost = false;
            System_Sol = false;
            System_Comp = false;
            System_Fan = false;
            System_DefrostHeater = false;
            System_RoomHeater = false;
            System_Remote = false;
            Alarm_Sensor = false;
            Alarm_LowTemp = false;
            Alarm_HighTemp = false;
            Alarm_Comp = false;
            Alarm_Fan = false;
            Alarm_LP = false;
            Alarm_LPUnstable = false;
            AirBlowDelay = string.Empty;
            CoolingDelay = string.Empty;
            SettingTemp = double.NaN;
            Temp = double.NaN;
            Settnig_TempDeviation = string.Empty;
            Setting_DefrostCycle = string.Empty;
            Setting_DefrostTime = string.Empty;
            Setting_CoolingDelayAfterDefrosting = string.Empty;
            Setting_AirBlowAfterDefrosting = string.Empty;
            Setting_HeatingDeviation = string.Empty;
            Setting_FanstopTemp = string.Empty;
            Param_LowTemp = string.Empty;
            Param_HighTemp = string.Empty;
            Param_DefrostType = string.Empty;
            Param_AirBlowControl_Cooling = string.Empty;
            Param_PumpDown = string.Empty;
            Param_SensorDeviation = string.Empty;
            Param_IN1 = string.Empty;
            Param_LowTempAlarmDelay = string.Empty;
            Param_HighTempAlarmDelay = string.Empty;

            // As in Update, one notice is sent after all fields are reset, because the setters
            // send none.
            OnPropertyChanged("");
        }

    }
}
