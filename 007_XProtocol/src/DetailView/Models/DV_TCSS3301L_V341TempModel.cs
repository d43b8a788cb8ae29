/*
 * Turns one raw response buffer from a temperature controller into display strings and flags for a
 * detail view. Update reads fixed register addresses through CalAddress, scales temperatures by
 * 0.1, adds unit text from Res2Str, decodes enumerated settings with switches and splits two
 * status words into separate bits, then raises one property-change notification for the whole
 * model. Init resets every exposed value to an empty or false state and also notifies once. The
 * properties only store and return their backing fields, so callers that set them directly see no
 * notification until Update or Init runs.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Holds settings, parameters, runtimes, status bits, alarm bits and the current temperature as
    /// plain fields; each text value is already formatted with its unit, so a view can bind to it
    /// without further conversion.
    /// </summary>
    class DV_TCSS3301L_V341TempModel : DetailViewModelBase
    {
        // Setting
        private string _settingTemp;
        private string _settingCoolingDev;
        private string _settingHeatingDev;

        // Param.
        private string _paramOutageRecovery;
        private string _paramStopDelay;
        private string _paramCompAlarm;
        private string _paramHighTempAlarm;
        private string _paramCoolingStep;
        private string _paramHeatingStep;
        private string _paramTempCal;
        private string _paramCoolingDelay;
        private string _paramHeatingDelay;
        private string _paramCompDelay;
        private string _paramCompCP;
        private string _paramCompAlarmClear;
        private string _paramFanControlType;
        private string _paramFanControlStopDelay;
        private string _paramCoolingSwitching;
        private string _paramHeatingSwitching;

        // Runtime
        private string _runtimeCooling1;
        private string _runtimeCooling2;
        private string _runtimeHeating1;
        private string _runtimeHeating2;

        // System
        private bool _systemRun;
        private bool _systemAirblower;
        private bool _systemComp1;
        private bool _systemComp2;
        private bool _systemHeater1;
        private bool _systemHeater2;

        // Alarm
        private bool _alarmComp1;
        private bool _alarmComp2;
        private bool _alarmHeaterOverheat;
        private bool _alarmAirblower;
        private bool _alarmHighTemp;
        private bool _alarmTempSensor;
        private bool _alarmComp1Gas;
        private bool _alarmComp2Gas;
        private bool _alarmWaterLeak;

        // Real-Time
        private double _temp;

        /// <summary>
        /// Neither Update nor Init derives this from the buffer; Init clears it to false, and
        /// otherwise it keeps whatever a caller assigned.
        /// </summary>
        private bool _showHeatingDev;

        /// <summary>
        /// Plain get/set pairs like this one raise no change event; the view learns of new values
        /// only from the OnPropertyChanged call at the end of Update or Init.
        /// </summary>
        public string Setting_Temp
        {
            get => _settingTemp;
            set => _settingTemp = value;
        }
        public string Setting_CoolingDev
        {
            get => _settingCoolingDev;
            set => _settingCoolingDev = value;
        }
        public string Setting_HeatingDev
        {
            get => _settingHeatingDev;
            set => _settingHeatingDev = value;
        }

        public string ParamSetting_OutageRecovery
        {
            get => _paramOutageRecovery;
            set => _paramOutageRecovery = value;
        }
        public string ParamSetting_StopDelay
        {
            get => _paramStopDelay;
            set => _paramStopDelay = value;
        }
        public string ParamSetting_CompAlarm
        {
            get => _paramCompAlarm;
            set => _paramCompAlarm = value;
        }
        public string ParamSetting_HighTempAlarm
        {
            get => _paramHighTempAlarm;
            set => _paramHighTempAlarm = value;
        }
        public string ParamSetting_CoolingStep
        {
            get => _paramCoolingStep;
            set => _paramCoolingStep = value;
        }
        public string ParamSetting_HeatingStep
        {
            get => _paramHeatingStep;
            set => _paramHeatingStep = value;
        }
        public string ParamSetting_TempCal
        {
            get => _paramTempCal;
            set => _paramTempCal = value;
        }
        public string ParamSetting_CoolingDelay
        {
            get => _paramCoolingDelay;
            set => _paramCoolingDelay = value;
        }
        public string ParamSetting_HeatingDelay
        {
            get => _paramHeatingDelay;
            set => _paramHeatingDelay = value;
        }
        public string ParamSetting_CompDelay
        {
            get => _paramCompDelay;
            set => _paramCompDelay = value;
        }
        public string ParamSetting_CompCP
        {
            get => _paramCompCP;
            set => _paramCompCP = value;
        }
        public string ParamSetting_CompAlarmClear
        {
            get => _paramCompAlarmClear;
            set => _paramCompAlarmClear = value;
        }
        public string ParamSetting_FanControlType
        {
            get => _paramFanControlType;
            set => _paramFanControlType = value;
        }
        public string ParamSetting_FanControlStopDelay
        {
            get => _paramFanControlStopDelay;
            set => _paramFanControlStopDelay = value;
        }
        public string ParamSetting_CoolingSwitching
        {
            get => _paramCoolingSwitching;
            set => _paramCoolingSwitching = value;
        }
        public string ParamSetting_HeatingSwitching
        {
            get => _paramHeatingSwitching;
            set => _paramHeatingSwitching = value;
        }

        public string Runtime_Cooling1
        {
            get => _runtimeCooling1;
            set => _runtimeCooling1 = value;
        }
        public string Runtime_Cooling2
        {
            get => _runtimeCooling2;
            set => _runtimeCooling2 = value;
        }
        public string Runtime_Heating1
        {
            get => _runtimeHeating1;
            set => _runtimeHeating1 = value;
        }
        public string Runtime_Heating2
        {
            get => _runtimeHeating2;
            set => _runtimeHeating2 = value;
        }

        public bool System_Run
        {
            get => _systemRun;
            set => _systemRun = value;
        }
        public bool System_Airblower
        {
            get => _systemAirblower;
            set => _systemAirblower = value;
        }
        public bool System_Comp1
        {
            get => _systemComp1;
            set => _systemComp1 = value;
        }
        public bool System_Comp2
        {
            get => _systemComp2;
            set => _systemComp2 = value;
        }
        public bool System_Heater1
        {
            get => _systemHeater1;
            set => _systemHeater1 = value;
        }
        public bool System_Heater2
        {
            get => _systemHeater2;
            set => _systemHeater2 = value;
        }

        public bool Alarm_Comp1
        {
            get => _alarmComp1;
            set => _alarmComp1 = value;
        }
        public bool Alarm_Comp2
        {
            get => _alarmComp2;
            set => _alarmComp2 = value;
        }
        public bool Alarm_Heater_Overheat
        {
            get => _alarmHeaterOverheat;
            set => _alarmHeaterOverheat = value;
        }
        public bool Alarm_Airblower
        {
            get => _alarmAirblower;
            set => _alarmAirblower = value;
        }
        public bool Alarm_HighTemp
        {
            get => _alarmHighTemp;
            set => _alarmHighTemp = value;
        }
        public bool Alarm_TempSersor
        {
            get => _alarmTempSensor;
            set => _alarmTempSensor = value;
        }
        public bool Alarm_Comp1Gas
        {
            get => _alarmComp1Gas;
            set => _alarmComp1Gas = value;
        }
        public bool Alarm_Comp2Gas
        {
            get => _alarmComp2Gas;
            set => _alarmComp2Gas = value;
        }
        public bool Alarm_WaterLeak
        {
            get => _alarmWaterLeak;
            set => _alarmWaterLeak = value;
        }

        /// <summary>
        /// Kept as a number rather than text so callers can compare or chart it; Init sets it to
        /// NaN so that "no reading yet" differs from a real 0.0.
        /// </summary>
        public double Temp
        {
            get => _temp;
            set => _temp = value;
        }

        public bool ShowHeatingDev
        {
            get => _showHeatingDev;
            set => _showHeatingDev = value;
        }

        /// <summary>
        /// Values are fetched by address, not by position in a stream, so the order of the reads
        /// below could change without changing the results. The method returns silently on null or
        /// empty input, which leaves the previous values in place and sends no notification. No
        /// other length check is made here, so a buffer that stops before the highest address read
        /// (233) is passed to CalAddress as it is.
        /// </summary>
        public void Update(byte[] data)
        {
            int temp;
            ushort tempU;

            if (data == null)
                return;

            if (data.Length == 0)
                return;
            

            // Setting
            temp = CalAddress.mGetConverterAddrToInt16(data, 201);
            // The raw value is in tenths of a degree: 235 becomes 23.5 and formats as "23.5℃", and
            // -12 becomes "-1.2℃". F1 formatting follows the current culture, so the decimal
            // separator may be a comma.
            Setting_Temp = string.Format("{0:F1}℃", temp * 0.1);

            temp = CalAddress.mGetConverterAddrToInt16(data, 202);
            Setting_CoolingDev = string.Format("{0:F1}℃", temp * 0.1);

            temp = CalAddress.mGetConverterAddrToInt16(data, 203);
            Setting_HeatingDev = string.Format("{0:F1}℃", temp * 0.1);


            // Setting Param.
            temp = CalAddress.mGetConverterAddrToInt16(data, 205);
            // Delay values are shown unscaled with the "sec" resource text appended, so 30 becomes
            // "30" followed by that text.
            ParamSetting_OutageRecovery = string.Format("{0}{1}", temp, Res2Str("sec"));

            temp = CalAddress.mGetConverterAddrToInt16(data, 206);
            ParamSetting_StopDelay = string.Format("{0}{1}", temp, Res2Str("sec"));

            temp = CalAddress.mGetConverterAddrToInt16(data, 207);
            ParamSetting_CompAlarm = string.Format("{0}{1}", temp, Res2Str("sec"));

            temp = CalAddress.mGetConverterAddrToInt16(data, 208);
            ParamSetting_HighTempAlarm = string.Format("{0:F1}℃", temp * 0.1);

            temp = CalAddress.mGetConverterAddrToInt16(data, 210);
            // Zero is a special case shown as a fixed literal instead of "0" plus the step text;
            // every other value, including a negative one, is formatted as a count.
            if (temp == 0)
                ParamSetting_CoolingStep = "사용안함";
            else
                ParamSetting_CoolingStep = string.Format("{0}{1}", temp, Res2Str("step"));
            


            temp = CalAddress.mGetConverterAddrToInt16(data, 211);
            if (temp == 0)
                ParamSetting_HeatingStep = "사용안함";
            else
                ParamSetting_HeatingStep = string.Format("{0}{1}", temp, Res2Str("step"));

            temp = CalAddress.mGetConverterAddrToInt16(data, 212);
            ParamSetting_TempCal = string.Format("{0:F1}℃", temp * 0.1);

            temp = CalAddress.mGetConverterAddrToInt16(data, 213);
            ParamSetting_CoolingDelay = string.Format("{0}{1}", temp, Res2Str("sec"));

            temp = CalAddress.mGetConverterAddrToInt16(data, 214);
            ParamSetting_HeatingDelay = string.Format("{0}{1}", temp, Res2Str("sec"));

            temp = CalAddress.mGetConverterAddrToInt16(data, 215);
            ParamSetting_CompDelay = string.Format("{0}{1}", temp, Res2Str("sec"));

            temp = CalAddress.mGetConverterAddrToInt16(data, 217);
            // Only 0 and 1 have meanings. Every other value, negatives included, shows the literal
            // "unknown", which is not looked up through Res2Str and so reads the same in every
            // language.
            switch (temp)
            {
                case 0:
                    ParamSetting_CompCP = Res2Str("a_cp");
                    break;
                case 1:
                    ParamSetting_CompCP = Res2Str("b_cp");
                    break;
                default:
                    ParamSetting_CompCP = "unknown";
                    break;
            }

            temp = CalAddress.mGetConverterAddrToInt16(data, 218);
            switch (temp)
            {
                case 0:
                    ParamSetting_CompAlarmClear = Res2Str("auto_recovery");
                    break;
                case 1:
                    ParamSetting_CompAlarmClear = Res2Str("manual_recovery");
                    break;
                default:
                    ParamSetting_CompAlarmClear = "unknown";
                    break;
            }

            temp = CalAddress.mGetConverterAddrToInt16(data, 219);
            switch (temp)
            {
                case 0:
                    ParamSetting_FanControlType = Res2Str("manual");
                    break;
                case 1:
                    ParamSetting_FanControlType = Res2Str("auto");
                    break;
                default:
                    ParamSetting_FanControlType = "unknown";
                    break;
            }

            temp = CalAddress.mGetConverterAddrToInt16(data, 220);
            ParamSetting_FanControlStopDelay = string.Format("{0}{1}", temp, Res2Str("sec"));


            // Runtime
            tempU = CalAddress.mGetConverterAddrToUInt16(data, 221);
            // Runtime counters are read as unsigned values, so the full 0–65535 range displays
            // without going negative; 40000 shows as "40000" followed by the "hours" text.
            Runtime_Cooling1 = string.Format("{0}{1}", tempU, Res2Str("hours"));

            tempU = CalAddress.mGetConverterAddrToUInt16(data, 222);
            Runtime_Cooling2 = string.Format("{0}{1}", tempU, Res2Str("hours"));

            tempU = CalAddress.mGetConverterAddrToUInt16(data, 223);
            Runtime_Heating1 = string.Format("{0}{1}", tempU, Res2Str("hours"));

            tempU = CalAddress.mGetConverterAddrToUInt16(data, 224);
            Runtime_Heating2 = string.Format("{0}{1}", tempU, Res2Str("hours"));


            // Setting Param.
            temp = CalAddress.mGetConverterAddrToInt16(data, 226);
            // Both switching settings use the same pair of resource keys, so cooling and heating
            // display the same words for the same raw value.
            switch (temp)
            {
                case 0:
                    ParamSetting_CoolingSwitching = Res2Str("sequencial");
                    break;
                case 1:
                    ParamSetting_CoolingSwitching = Res2Str("switching");
                    break;
                default:
                    ParamSetting_CoolingSwitching = "unknown";
                    break;
            }

            temp = CalAddress.mGetConverterAddrToInt16(data, 227);
            switch (temp)
            {
                case 0:
                    ParamSetting_HeatingSwitching = Res2Str("sequencial");
                    break;
                case 1:
                    ParamSetting_HeatingSwitching = Res2Str("switching");
                    break;
                default:
                    ParamSetting_HeatingSwitching = "unknown";
                    break;
            }


            // System
            tempU = CalAddress.mGetConverterAddrToUInt16(data, 231);
            

            // Each flag is one bit of the status word at address 231. For a word of 0x45 (binary
            // 0100 0101), Run, Comp1 and Heater1 are true and the rest are false. Bits 0x08 and
            // 0x20 are not read into any property.
            System_Run = (tempU & 0x01) > 0;
            System_Airblower = (tempU & 0x02) > 0;
            System_Comp1 = (tempU & 0x04) > 0;
            System_Comp2 = (tempU & 0x10) > 0;
            System_Heater1 = (tempU & 0x40) > 0;
            System_Heater2 = (tempU & 0x80) > 0;


            // Alarm
            tempU = CalAddress.mGetConverterAddrToUInt16(data, 232);
            // The alarm word at address 232 uses nine consecutive bits, 0x01 through 0x100, so the
            // ninth flag depends on the upper half of the 16-bit value. For 0x111, Comp1, HighTemp
            // and WaterLeak are set.
            Alarm_Comp1 = (tempU & 0x01) > 0;
            Alarm_Comp2 = (tempU & 0x02) > 0;
            Alarm_Heater_Overheat = (tempU & 0x04) > 0;
            Alarm_Airblower = (tempU & 0x08) > 0;
            Alarm_HighTemp = (tempU & 0x10) > 0;
            Alarm_TempSersor = (tempU & 0x20) > 0;
            Alarm_Comp1Gas = (tempU & 0x40) > 0;
            Alarm_Comp2Gas = (tempU & 0x80) > 0;
            Alarm_WaterLeak = (tempU & 0x100) > 0;

            // Value
            temp = CalAddress.mGetConverterAddrToInt16(data, 233);
            // Stored as a number with the same tenths scaling as the setting temperatures, so 235
            // becomes 23.5; nothing rounds it to one decimal here.
            Temp = temp * 0.1;
            

            // One notification after every field is written, so a bound view refreshes once with a
            // consistent set of values and never sees a half-updated model.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Puts the model back in a blank state, for example before any data arrives. Text fields
        /// become empty strings, all status and alarm flags become false, ShowHeatingDev becomes
        /// false and Temp becomes NaN rather than 0, so a numeric display can tell missing data
        /// from a real zero reading.
        /// </summary>
        public void Init()
        {
            // Setting
            Setting_Temp = string.Empty;
            Setting_CoolingDev = string.Empty;
            Setting_HeatingDev = string.Empty;

            // Setting Param.
            ParamSetting_OutageRecovery = string.Empty;
            ParamSetting_StopDelay = string.Empty;
            ParamSetting_CompAlarm = string.Empty;
            ParamSetting_HighTempAlarm = string.Empty;
            ParamSetting_CoolingStep = string.Empty;
            ParamSetting_HeatingStep = string.Empty;
            ParamSetting_TempCal = string.Empty;
            ParamSetting_CoolingDelay = string.Empty;
            ParamSetting_HeatingDelay = string.Empty;
            ParamSetting_CompDelay = string.Empty;
            ParamSetting_CompCP = string.Empty;
            ParamSetting_CompAlarmClear = string.Empty;
            ParamSetting_FanControlType = string.Empty;
            ParamSetting_FanControlStopDelay = string.Empty;
            ParamSetting_CoolingSwitching = string.Empty;
            ParamSetting_HeatingSwitching = string.Empty;

            // Runtime
            Runtime_Cooling1 = string.Empty;
            Runtime_Cooling2 = string.Empty;
            Runtime_Heating1 = string.Empty;
            Runtime_Heating2 = string.Empty;

            // System
            System_Run = false;
            System_Airblower = false;
            System_Comp1 = false;
            System_Comp2 = false;
            System_Heater1 = false;
            System_Heater2 = false;

            // Alarm
            Alarm_Comp1 = false;
            Alarm_Comp2 = false;
            Alarm_Heater_Overheat = false;
            Alarm_Airblower = false;
            Alarm_HighTemp = false;
            Alarm_TempSersor = false;
            Alarm_Comp1Gas = false;
            Alarm_Comp2Gas = false;
            Alarm_WaterLeak = false;

            // Real-Time
            Temp = double.NaN;


            ShowHeatingDev = false;

            // Without this call nothing reaches the view, because none of the setters used above
            // raise a notification.
            OnPropertyChanged("");
        }
    }
}
