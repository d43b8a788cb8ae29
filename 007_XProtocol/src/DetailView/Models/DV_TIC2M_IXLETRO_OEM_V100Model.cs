/*
 * Turns a block of register values read from a temperature controller into display-ready
 * properties: clock fields, output and alarm flags, the measured temperature, runtime counters and
 * the configured set points and delays. Update reads each value by address through
 * Util.CalAddress, decodes bit flags, scales tenths of a degree, and formats settings as text with
 * units or the "unused" resource string. OutputName and InputName map assignment codes to resource
 * names. Init resets every property to a blank state. Both Update and Init end with one
 * OnPropertyChanged("") call instead of a call per property.
 */
using System;
using XLanguage;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Holds the decoded state for one detail view, and every property is refreshed together by
    /// Update or Init.
    /// </summary>
    class DV_TIC2M_IXLETRO_OEM_V100Model : DetailViewModelBase
    {
        public int Hour { get; set; }
        public int Minute { get; set; }
        public int Second { get; set; }
        public int DayOfWeek { get; set; }
        public int Day { get; set; }
        public int Month { get; set; }
        public int Year { get; set; }
        public bool Output_1 { get; set; }
        public bool Output_2 { get; set; }

        /// <summary>
        /// Measured temperature in degrees, scaled from tenths; Init sets it to NaN so "no reading"
        /// differs from a real 0.0.
        /// </summary>
        public double Temp { get; set; }
        public bool System_Run { get; set; }
        public bool Alarm_Comp { get; set; }
        public bool Alarm_Heater { get; set; }
        public bool Alarm_Sensor { get; set; }
        public bool Alarm_HighTemp { get; set; }
        public bool Alarm_LowTemp { get; set; }

        public string Runtime_Comp { get; set; }
        public string Runtime_Heater { get; set; }

        public bool CP_1 { get; set; }
        public bool CP_2 { get; set; }

        public string Setting_Temp { get; set; }
        public string Setting_CoolingDev { get; set; }
        public string Setting_HeatingDev { get; set; }
        public string Param_OutageRecovery { get; set; }
        public string Param_CoolingDelay { get; set; }
        public string Param_HeatingDelay { get; set; }
        public string Param_CompRestart { get; set; }
        public string SettingAlarm_Comp { get; set; }
        public string SettingAlarm_Heater { get; set; }
        public string SettingAlarm_RemoteStop { get; set; }
        public string SettingAlarm_HighTemp { get; set; }
        public string SettingAlarm_LowTemp { get; set; }
        public string SettingAlarm_HighTempDelay { get; set; }
        public string SettingAlarm_LowTempDelay { get; set; }
        public string SettingSystem_Output1 { get; set; }
        public string SettingSystem_Output2 { get; set; }
        public string SettingSystem_Input1 { get; set; }
        public string SettingSystem_Input2 { get; set; }
        public bool SettingAlarmRecovery_CP1 { get; set; }

        public string SettingDisplay_TempCal { get; set; }
        /// <summary>
        /// Expects the whole register block; each call below is given a fixed address from 200 to
        /// 255, and addresses such as 208, 210–223, 242 and 248 are not read.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty array returns at once, keeping the previous values and raising no
            // change notification.
            if (data == null) return;
            if (data.Length == 0) return;

            int ivalue = 0;
            // The clock is stored as hour, minute, second, day, month, year, then day of week at
            // 206, so the assignment order here follows the addresses, not the property order.
            Hour = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            Minute = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            Second = Util.CalAddress.mGetConverterAddrToInt16(data, 202);
            Day = Util.CalAddress.mGetConverterAddrToInt16(data, 203);
            Month = Util.CalAddress.mGetConverterAddrToInt16(data, 204);
            Year = Util.CalAddress.mGetConverterAddrToInt16(data, 205);
            DayOfWeek = Util.CalAddress.mGetConverterAddrToInt16(data, 206);

            // Bit fields and hour counters use the UInt16 reader; temperatures and settings that
            // may be negative use the Int16 reader.
            ivalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 207);
            // Each flag is one bit after shifting; a value of 3 sets both Output_1 (bit 0) and
            // Output_2 (bit 1).
            Output_1 = ((ivalue >> 0) & 0x01) > 0;
            Output_2 = ((ivalue >> 1) & 0x01) > 0;

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 209);
            // The register holds tenths of a degree, so 235 becomes 23.5 and -52 becomes -5.2.
            Temp = ivalue * 0.1;

            ivalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 224);
            // Only bit 3 of this word is decoded; the other bits are ignored.
            System_Run = ((ivalue >> 3) & 0x01) > 0;

            ivalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            // Alarms are bits 1, 2, 4, 8 and 9; for example 0x0302 sets Alarm_Comp, Alarm_HighTemp
            // and Alarm_LowTemp and leaves the heater and sensor alarms false.
            Alarm_Comp = ((ivalue >> 1) & 0x01) > 0;
            Alarm_Heater = ((ivalue >> 2) & 0x01) > 0;
            Alarm_Sensor = ((ivalue >> 4) & 0x01) > 0;
            Alarm_HighTemp = ((ivalue >> 8) & 0x01) > 0;
            Alarm_LowTemp = ((ivalue >> 9) & 0x01) > 0;

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
            // Shown with one decimal and a degree sign, so 250 becomes "25.0℃".
            Setting_Temp = string.Format("{0:F1}℃", ivalue * 0.1);

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            Setting_CoolingDev = string.Format("{0:F1}℃", ivalue * 0.1);

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            // For this deviation only an exact 0 means "unused"; a negative value is still
            // formatted as a temperature.
            Setting_HeatingDev = ivalue == 0 ? Res2Str("unused") : string.Format("{0:F1}℃", ivalue * 0.1);

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            // Zero or any negative count is shown as "unused"; 30 becomes "30" followed by the
            // localized "sec" text.
            Param_OutageRecovery = ivalue <= 0 ? Res2Str("unused") : string.Format("{0}{1}", ivalue, Res2Str("sec"));

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            Param_CoolingDelay = ivalue <= 0 ? Res2Str("unused") : string.Format("{0}{1}", ivalue, Res2Str("sec"));

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
            Param_HeatingDelay = ivalue <= 0 ? Res2Str("unused") : string.Format("{0}{1}", ivalue, Res2Str("sec"));

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            Param_CompRestart = ivalue <= 0 ? Res2Str("unused") : string.Format("{0}{1}", ivalue, Res2Str("sec"));

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            SettingAlarm_Comp = ivalue <= 0 ? Res2Str("unused") : string.Format("{0}{1}", ivalue, Res2Str("sec"));

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            SettingAlarm_Heater = ivalue <= 0 ? Res2Str("unused") : string.Format("{0}{1}", ivalue, Res2Str("sec"));

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            SettingAlarm_RemoteStop = ivalue <= 0 ? Res2Str("unused") : string.Format("{0}{1}", ivalue, Res2Str("sec"));

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            // Values of -401 and below count as "unused", so -400 is still shown as "-40.0℃" while
            // -401 is not.
            SettingAlarm_HighTemp = ivalue <= -401 ? Res2Str("unused") : string.Format("{0:F1}℃", ivalue * 0.1);

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
            SettingAlarm_LowTemp = ivalue <= -401 ? Res2Str("unused") : string.Format("{0:F1}℃", ivalue * 0.1);

            ivalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            // Runtime is shown as a whole number of hours with no scaling.
            Runtime_Comp = string.Format("{0}{1}", ivalue, Res2Str("hours"));

            ivalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            Runtime_Heater = string.Format("{0}{1}", ivalue, Res2Str("hours"));

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 243);
            // Output assignment codes are decoded by OutputName; the input codes at 246 and 247
            // use InputName, whose code 2 has a different meaning.
            SettingSystem_Output1 = OutputName(ivalue);

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 244);
            SettingSystem_Output2 = OutputName(ivalue);

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
            SettingSystem_Input1 = InputName(ivalue);

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 247);
            SettingSystem_Input2 = InputName(ivalue);

            ivalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 249);
            CP_1 = ((ivalue >> 0) & 0x01) > 0;
            CP_2 = ((ivalue >> 1) & 0x01) > 0;

            ivalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            SettingAlarmRecovery_CP1 = ((ivalue >> 0) & 0x01) > 0;

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            // The calibration offset is always formatted, with no "unused" case, so 0 shows as
            // "0.0℃".
            SettingDisplay_TempCal = string.Format("{0:F1}℃", ivalue * 0.1);

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            // These two alarm delays use minutes as the unit, unlike the second-based delays
            // above.
            SettingAlarm_HighTempDelay = ivalue <= 0 ? Res2Str("unused") : string.Format("{0}{1}", ivalue, Res2Str("minute"));

            ivalue = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            SettingAlarm_LowTempDelay = ivalue <= 0 ? Res2Str("unused") : string.Format("{0}{1}", ivalue, Res2Str("minute"));

            // One notification with an empty property name is raised after every field has been
            // assigned, so listeners never see a half-updated set.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Codes 0–2 map to resource names; any other value returns the literal "unknown", which is
        /// not passed through Res2Str.
        /// </summary>
        string OutputName(int value)
        {
            switch (value)
            {
                case 0: return Res2Str("comp");
                case 1: return Res2Str("heater");
                case 2: return Res2Str("warning");
                default: return "unknown";
            }
        }

        /// <summary>
        /// Shares codes 0 and 1 with OutputName, but code 2 maps to "remote_stop" instead of
        /// "warning".
        /// </summary>
        string InputName(int value)
        {
            switch (value)
            {
                case 0: return Res2Str("comp");
                case 1: return Res2Str("heater");
                case 2: return Res2Str("remote_stop");
                default: return "unknown";
            }
        }
        /// <summary>
        /// Clears the model: numbers and flags become 0 or false, strings become empty and Temp
        /// becomes NaN, followed by the same single change notification that Update raises.
        /// </summary>
        public void Init()
        {
            Hour = 0;
            Minute = 0;
            Second = 0;
            DayOfWeek = 0;
            Day = 0;
            Month = 0;
            Year = 0;
            Output_1 = false;
            Output_2 = false;
            Temp = double.NaN;
            System_Run = false;
            Alarm_Comp = false;
            Alarm_Heater = false;
            Alarm_Sensor = false;
            Alarm_HighTemp = false;
            Alarm_LowTemp = false;
            Runtime_Comp = string.Empty;
            Runtime_Heater = string.Empty;
            CP_1 = false;
            CP_2 = false;
            Setting_Temp = string.Empty;
            Setting_CoolingDev = string.Empty;
            Setting_HeatingDev = string.Empty;
            Param_OutageRecovery = string.Empty;
            Param_CoolingDelay = string.Empty;
            Param_HeatingDelay = string.Empty;
            Param_CompRestart = string.Empty;
            SettingAlarm_Comp = string.Empty;
            SettingAlarm_Heater = string.Empty;
            SettingAlarm_RemoteStop = string.Empty;
            SettingAlarm_HighTemp = string.Empty;
            SettingAlarm_LowTemp = string.Empty;
            SettingAlarm_HighTempDelay = string.Empty;
            SettingAlarm_LowTempDelay = string.Empty;
            SettingSystem_Output1 = string.Empty;
            SettingSystem_Output2 = string.Empty;
            SettingSystem_Input1 = string.Empty;
            SettingSystem_Input2 = string.Empty;
            SettingAlarmRecovery_CP1 = false;
            SettingDisplay_TempCal = string.Empty;
            OnPropertyChanged("");
        }
    }
}
