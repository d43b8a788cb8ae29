/*
 * Turns one block of device data into display-ready text, flags and a temperature for a single
 * controller's detail view. Update reads numbered addresses from the byte array through the
 * Util.CalAddress helpers: it scales temperatures to tenths, appends localized unit text from
 * Res2Str, maps coded options to localized labels and splits two status words into individual
 * booleans. Init clears every value to an empty state. Both methods assign the backing properties
 * directly, and those setters raise no notifications. Each method therefore finishes with one
 * OnPropertyChanged call so that bound views refresh together.
 */
using System;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// 주문번호 : TCSS-3301L
    /// 모델이름 : TCSS-3301L
    /// 프로그램버전 : V3.2.1
    /// </summary>
    class DV_TCSS3301L_V321TempModel : DetailViewModelBase
    {
        /// <summary>
        /// Until Init runs, these string fields are null, the flags are false and Temp is 0.0 by C#
        /// defaults, so calling Init first gives bindings empty text and NaN instead.
        /// </summary>
        private string _Setting_Temp;
        public string Setting_Temp { get { return _Setting_Temp; } set { _Setting_Temp = value; } }
        private string _Setting_CoolingDev;
        public string Setting_CoolingDev { get { return _Setting_CoolingDev; } set { _Setting_CoolingDev = value; } }
        private string _Setting_HeatingDev;
        public string Setting_HeatingDev { get { return _Setting_HeatingDev; } set { _Setting_HeatingDev = value; } }

        private string _ParamSetting_OutageRecovery;
        public string ParamSetting_OutageRecovery { get { return _ParamSetting_OutageRecovery; } set { _ParamSetting_OutageRecovery = value; } }
        private string _ParamSetting_StopDelay;
        public string ParamSetting_StopDelay { get { return _ParamSetting_StopDelay; } set { _ParamSetting_StopDelay = value; } }
        private string _ParamSetting_CompAlarm;
        public string ParamSetting_CompAlarm { get { return _ParamSetting_CompAlarm; } set { _ParamSetting_CompAlarm = value; } }
        private string _ParamSetting_HighTempAlarm;
        public string ParamSetting_HighTempAlarm { get { return _ParamSetting_HighTempAlarm; } set { _ParamSetting_HighTempAlarm = value; } }
        private string _ParamSetting_CoolingStep;
        public string ParamSetting_CoolingStep { get { return _ParamSetting_CoolingStep; } set { _ParamSetting_CoolingStep = value; } }
        private string _ParamSetting_HeatingStep;
        public string ParamSetting_HeatingStep { get { return _ParamSetting_HeatingStep; } set { _ParamSetting_HeatingStep = value; } }
        private string _ParamSetting_TempCal;
        public string ParamSetting_TempCal { get { return _ParamSetting_TempCal; } set { _ParamSetting_TempCal = value; } }
        private string _ParamSetting_CoolingDelay;
        public string ParamSetting_CoolingDelay { get { return _ParamSetting_CoolingDelay; } set { _ParamSetting_CoolingDelay = value; } }
        private string _ParamSetting_HeatingDelay;
        public string ParamSetting_HeatingDelay { get { return _ParamSetting_HeatingDelay; } set { _ParamSetting_HeatingDelay = value; } }
        private string _ParamSetting_CompDelay;
        public string ParamSetting_CompDelay { get { return _ParamSetting_CompDelay; } set { _ParamSetting_CompDelay = value; } }
        private string _ParamSetting_Heating;
        public string ParamSetting_Heating { get { return _ParamSetting_Heating; } set { _ParamSetting_Heating = value; } }
        private string _ParamSetting_CompCP;
        public string ParamSetting_CompCP { get { return _ParamSetting_CompCP; } set { _ParamSetting_CompCP = value; } }
        private string _ParamSetting_CompAlarmClear;
        public string ParamSetting_CompAlarmClear { get { return _ParamSetting_CompAlarmClear; } set { _ParamSetting_CompAlarmClear = value; } }
        private string _ParamSetting_FanControlType;
        public string ParamSetting_FanControlType { get { return _ParamSetting_FanControlType; } set { _ParamSetting_FanControlType = value; } }
        private string _ParamSetting_FanControlStopDelay;
        public string ParamSetting_FanControlStopDelay { get { return _ParamSetting_FanControlStopDelay; } set { _ParamSetting_FanControlStopDelay = value; } }
        private string _ParamSetting_CoolingSwitching;
        public string ParamSetting_CoolingSwitching { get { return _ParamSetting_CoolingSwitching; } set { _ParamSetting_CoolingSwitching = value; } }
        private string _ParamSetting_HeatingSwitching;
        public string ParamSetting_HeatingSwitching { get { return _ParamSetting_HeatingSwitching; } set { _ParamSetting_HeatingSwitching = value; } }
        private string _Runtime_Cooling1;
        public string Runtime_Cooling1 { get { return _Runtime_Cooling1; } set { _Runtime_Cooling1 = value; } }
        private string _Runtime_Cooling2;
        public string Runtime_Cooling2 { get { return _Runtime_Cooling2; } set { _Runtime_Cooling2 = value; } }
        private string _Runtime_Heating1;
        public string Runtime_Heating1 { get { return _Runtime_Heating1; } set { _Runtime_Heating1 = value; } }
        private string _Runtime_Heating2;
        public string Runtime_Heating2 { get { return _Runtime_Heating2; } set { _Runtime_Heating2 = value; } }

        private bool _System_Run;
        public bool System_Run { get { return _System_Run; } set { _System_Run = value; } }
        private bool _System_Airblower;
        public bool System_Airblower { get { return _System_Airblower; } set { _System_Airblower = value; } }
        private bool _System_Comp1;
        public bool System_Comp1 { get { return _System_Comp1; } set { _System_Comp1 = value; } }
        private bool _System_Comp2;
        public bool System_Comp2 { get { return _System_Comp2; } set { _System_Comp2 = value; } }
        private bool _System_Heater1;
        public bool System_Heater1 { get { return _System_Heater1; } set { _System_Heater1 = value; } }
        private bool _System_Heater2;
        public bool System_Heater2 { get { return _System_Heater2; } set { _System_Heater2 = value; } }

        private bool _Alarm_Comp1;
        public bool Alarm_Comp1 { get { return _Alarm_Comp1; } set { _Alarm_Comp1 = value; } }
        private bool _Alarm_Comp2;
        public bool Alarm_Comp2 { get { return _Alarm_Comp2; } set { _Alarm_Comp2 = value; } }
        private bool _Alarm_Heater_Overheat;
        public bool Alarm_Heater_Overheat { get { return _Alarm_Heater_Overheat; } set { _Alarm_Heater_Overheat = value; } }
        private bool _Alarm_Airblower;
        public bool Alarm_Airblower { get { return _Alarm_Airblower; } set { _Alarm_Airblower = value; } }
        private bool _Alarm_HighTemp;
        public bool Alarm_HighTemp { get { return _Alarm_HighTemp; } set { _Alarm_HighTemp = value; } }
        private bool _Alarm_TempSersor;
        public bool Alarm_TempSersor { get { return _Alarm_TempSersor; } set { _Alarm_TempSersor = value; } }
        private bool _Alarm_Comp1Gas;
        public bool Alarm_Comp1Gas { get { return _Alarm_Comp1Gas; } set { _Alarm_Comp1Gas = value; } }
        private bool _Alarm_Comp2Gas;
        public bool Alarm_Comp2Gas { get { return _Alarm_Comp2Gas; } set { _Alarm_Comp2Gas = value; } }
        private bool _Alarm_WaterLeak;
        public bool Alarm_WaterLeak { get { return _Alarm_WaterLeak; } set { _Alarm_WaterLeak = value; } }

        private double _Temp;
        public double Temp { get { return _Temp; } set { _Temp = value; } }

        /// <summary>
        /// Set only by the heating-mode decode in Update and by Init; it is true only when that
        /// mode code is 1.
        /// </summary>
        private bool _ShowHeatingDev;
        public bool ShowHeatingDev { get { return _ShowHeatingDev; } set { _ShowHeatingDev = value; } }


        /// <summary>
        /// Each call overwrites every displayed value from one snapshot of device data; nothing
        /// from a previous call is merged or kept except when the call returns early.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty array returns before anything is assigned or notified, so the view
            // keeps showing the previous values rather than being cleared.
            if (data == null) return;
            if (data.Length == 0) return;
            // A single int holds the result of both the Int16 and UInt16 helpers, and each read
            // overwrites it before use.
            int value;

            // The setpoint and both deviations are stored in tenths of a degree: a raw 235 becomes
            // 23.5 and is formatted with F1 as "23.5℃"; a raw -50 gives "-5.0℃".
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            Setting_Temp = String.Format("{0:F1}℃", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 202);
            Setting_CoolingDev = String.Format("{0:F1}℃", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 203);
            Setting_HeatingDev = String.Format("{0:F1}℃", value * 0.1);

            // Duration fields show the raw integer followed directly by the Res2Str text for
            // "sec", with no separator, so a raw 30 becomes "30" plus that text.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 205);
            ParamSetting_OutageRecovery = String.Format("{0}{1}", value, Res2Str("sec"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 206);
            ParamSetting_StopDelay = String.Format("{0}{1}", value, Res2Str("sec"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 207);
            ParamSetting_CompAlarm = String.Format("{0}{1}", value, Res2Str("sec"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 208);
            // This alarm threshold sits among the second-based fields but uses the same
            // tenths-of-a-degree scaling as the setpoints, so a raw 450 shows "45.0℃".
            ParamSetting_HighTempAlarm = String.Format("{0:F1}℃", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            // Step counts are not scaled; a raw 2 becomes "2" followed by the text for "step".
            ParamSetting_CoolingStep = String.Format("{0}{1}", value, Res2Str("step"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            ParamSetting_HeatingStep = String.Format("{0}{1}", value, Res2Str("step"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            // The calibration offset is signed and scaled by 0.1, so a raw -15 shows "-1.5℃".
            ParamSetting_TempCal = String.Format("{0:F1}℃", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            ParamSetting_CoolingDelay = String.Format("{0}{1}", value, Res2Str("sec"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            ParamSetting_HeatingDelay = String.Format("{0}{1}", value, Res2Str("sec"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            ParamSetting_CompDelay = String.Format("{0}{1}", value, Res2Str("sec"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            // Besides choosing the label, this code decides ShowHeatingDev: 0 hides the heating
            // deviation, 1 shows it, and any other code also hides it.
            switch (value)
            {
                case 0:
                    ParamSetting_Heating = Res2Str("prohibit");
                    ShowHeatingDev = false;
                    break;
                case 1:
                    ParamSetting_Heating = Res2Str("run");
                    ShowHeatingDev = true;
                    break;
                default:
                    // Unrecognized codes yield the literal "unknown", which does not go through
                    // Res2Str, so it is not localized like the other labels.
                    ParamSetting_Heating = "unknown";
                    ShowHeatingDev = false;
                    break;
            }
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            // Each two-option field maps 0 and 1 to localized labels and every other value to the
            // literal "unknown"; the two mappings are not interchangeable between fields.
            switch (value)
            {
                case 0: ParamSetting_CompCP = Res2Str("a_cp"); break;
                case 1: ParamSetting_CompCP = Res2Str("b_cp"); break;
                default: ParamSetting_CompCP = "unknown"; break;
            }
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            switch (value)
            {
                case 0: ParamSetting_CompAlarmClear = Res2Str("auto_recovery"); break;
                case 1: ParamSetting_CompAlarmClear = Res2Str("manual_recovery"); break;
                default: ParamSetting_CompAlarmClear = "unknown"; break;
            }
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 219);
            switch (value)
            {
                case 0: ParamSetting_FanControlType = Res2Str("manual"); break;
                case 1: ParamSetting_FanControlType = Res2Str("auto"); break;
                default: ParamSetting_FanControlType = "unknown"; break;
            }
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            // Formatted like the other durations, a raw value followed by the "sec" text.
            ParamSetting_FanControlStopDelay = String.Format("{0}{1}", value, Res2Str("sec"));

            // The runtime counters use the UInt16 helper rather than Int16, and the result is
            // printed without scaling plus the text for "hours", e.g. 1234 gives "1234" followed
            // by that text.
            value = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            Runtime_Cooling1 = String.Format("{0}{1}", value, Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            Runtime_Cooling2 = String.Format("{0}{1}", value, Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
            Runtime_Heating1 = String.Format("{0}{1}", value, Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToUInt16(data, 224);
            Runtime_Heating2 = String.Format("{0}{1}", value, Res2Str("hours"));

            // The cooling and heating switching modes share the same key pair: 0 gives
            // "sequencial" and 1 gives "switching".
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            switch (value)
            {
                case 0: ParamSetting_CoolingSwitching = Res2Str("sequencial"); break;
                case 1: ParamSetting_CoolingSwitching = Res2Str("switching"); break;
                default: ParamSetting_CoolingSwitching = "unknown"; break;
            }
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            switch (value)
            {
                case 0: ParamSetting_HeatingSwitching = Res2Str("sequencial"); break;
                case 1: ParamSetting_HeatingSwitching = Res2Str("switching"); break;
                default: ParamSetting_HeatingSwitching = "unknown"; break;
            }

            // This status word is a bit field. Bits 0, 1, 2, 4, 6 and 7 drive the flags, and bits
            // 3 and 5 are ignored. For example, 0x15 (binary 10101) sets Run, Comp1 and Comp2 and
            // clears Airblower and both heaters.
            value = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
            // Each flag shifts the word right by its bit position and masks with 0x1, so a flag
            // reflects only that one bit, whatever the others hold.
            System_Run = ((value >> 0) & 0x1) > 0;
            System_Airblower = ((value >> 1) & 0x1) > 0;
            System_Comp1 = ((value >> 2) & 0x1) > 0;
            System_Comp2 = ((value >> 4) & 0x1) > 0;
            System_Heater1 = ((value >> 6) & 0x1) > 0;
            System_Heater2 = ((value >> 7) & 0x1) > 0;

            // Alarm bits are packed contiguously from bit 0 to bit 8 in the order listed. For
            // example, 0x110 sets only Alarm_HighTemp (bit 4) and Alarm_WaterLeak (bit 8), and
            // every other alarm becomes false.
            value = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            Alarm_Comp1 = ((value >> 0) & 0x1) > 0;
            Alarm_Comp2 = ((value >> 1) & 0x1) > 0;
            Alarm_Heater_Overheat = ((value >> 2) & 0x1) > 0;
            Alarm_Airblower = ((value >> 3) & 0x1) > 0;
            Alarm_HighTemp = ((value >> 4) & 0x1) > 0;
            Alarm_TempSersor = ((value >> 5) & 0x1) > 0;
            Alarm_Comp1Gas = ((value >> 6) & 0x1) > 0;
            Alarm_Comp2Gas = ((value >> 7) & 0x1) > 0;
            Alarm_WaterLeak = ((value >> 8) & 0x1) > 0;

            // The measured temperature uses the signed helper and the same 0.1 scaling as the
            // setpoints, but stays a double instead of a string, so formatting is left to the
            // view; a raw 257 gives 25.7.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
            Temp = value * 0.1;

            // This must stay last. The setters above raise no change events, so without this
            // single notification bound controls would not see any of the new values.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Resets the model to a "no data" state, e.g. before a new device is shown. Strings become
        /// empty rather than null, and every flag, including ShowHeatingDev, becomes false.
        /// </summary>
        public void Init()
        {
            Setting_Temp= String.Empty;
            Setting_CoolingDev=String.Empty;
            Setting_HeatingDev=String.Empty;
            ParamSetting_OutageRecovery=String.Empty;
            ParamSetting_StopDelay=String.Empty;
            ParamSetting_CompAlarm=String.Empty;
            ParamSetting_HighTempAlarm=String.Empty;
            ParamSetting_CoolingStep=String.Empty;
            ParamSetting_HeatingStep=String.Empty;
            ParamSetting_TempCal=String.Empty;
            ParamSetting_CoolingDelay=String.Empty;
            ParamSetting_HeatingDelay=String.Empty;
            ParamSetting_CompDelay=String.Empty;
            ParamSetting_Heating = String.Empty;
            ParamSetting_CompCP=String.Empty;
            ParamSetting_CompAlarmClear=String.Empty;
            ParamSetting_FanControlType=String.Empty;
            ParamSetting_FanControlStopDelay=String.Empty;
            ParamSetting_CoolingSwitching=String.Empty;
            ParamSetting_HeatingSwitching=String.Empty;
            Runtime_Cooling1=String.Empty;
            Runtime_Cooling2=String.Empty;
            Runtime_Heating1=String.Empty;
            Runtime_Heating2=String.Empty;
            System_Run=false;
            System_Airblower=false;
            System_Comp1=false;
            System_Comp2=false;
            System_Heater1=false;
            System_Heater2=false;
            Alarm_Comp1=false;
            Alarm_Comp2=false;
            Alarm_Heater_Overheat=false;
            Alarm_Airblower=false;
            Alarm_HighTemp=false;
            Alarm_TempSersor=false;
            Alarm_Comp1Gas=false;
            Alarm_Comp2Gas=false;
            Alarm_WaterLeak=false;
            // NaN rather than 0 keeps a genuine 0.0 reading distinguishable from the absence of
            // data; Update replaces it with a real number on its next successful call.
            Temp=double.NaN;
            ShowHeatingDev = false;
            // Same reason as in Update: the direct assignments above notify nothing, so this one
            // call is what makes bound views clear.
            OnPropertyChanged("");
        }
    }
}
