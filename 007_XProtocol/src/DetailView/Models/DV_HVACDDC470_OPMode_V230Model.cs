/*
 * Turns one polled DDC470 frame into display text for the operating-mode screen's setup dialogs,
 * plus the coded operating mode, DO18 use and dehumidify type. Every setting register is read as a
 * signed 16-bit value and passed through Text. Text prints whole numbers as they are, divides
 * one-decimal quantities by ten, or gives the Res2Str unused text for zero when its flag asks for
 * that. The coded registers go through switches, and any code a switch does not name becomes the
 * literal "unknown" or UNUSED. Update and Init each finish with a single notification with an
 * empty name.
 */
using System;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of DV_HVACDDC470_OPMode_V230. Update reads each setting the view hands to its setup dialogs at the
    /// register the view writes it to, scaled by the view's multiplier (shown as "unused" where the
    /// view's dialog treats 0 as unused). No file gives a register for the other members (outputs,
    /// states, names), so those keep their defaults.
    /// </summary>
    public class DV_HVACDDC470_OPMode_V230Model : DetailViewModelBase
    {
        public DEHUMI_TYPE DehumiType { get; set; }
        public string SettingAO_AO1 { get; set; }
        public string SettingAO_AO1Cal { get; set; }
        public string SettingAO_AO2 { get; set; }
        public string SettingAO_AO2Cal { get; set; }
        public string SettingAO_AO3 { get; set; }
        public string SettingAO_AO3Cal { get; set; }
        public string SettingAO_AO4 { get; set; }
        public string SettingAO_AO4Cal { get; set; }
        /// <summary>
        /// The SettingAlarm strings for registers 294..296, 300..303, 306 and 307 are whole
        /// numbers, with 0 shown as unused. The high and low temperature and humidity alarms
        /// (254..257) have one decimal instead and print 0 as 0.0.
        /// </summary>
        public string SettingAlarm_Comp { get; set; }
        public string SettingAlarm_DP { get; set; }
        public string SettingAlarm_Halon { get; set; }
        public string SettingAlarm_Humi { get; set; }
        public string SettingAlarm_HumiHigh { get; set; }
        public string SettingAlarm_HumiLow { get; set; }
        public string SettingAlarm_RF { get; set; }
        public string SettingAlarm_RH { get; set; }
        public string SettingAlarm_Remote { get; set; }
        public string SettingAlarm_SF { get; set; }
        public string SettingAlarm_TempHigh { get; set; }
        public string SettingAlarm_TempLow { get; set; }
        public string SettingAlarm_WaterLeak { get; set; }
        /// <summary>
        /// The delay and recovery parameters (248..253 and 375) are whole numbers, with 0 shown as
        /// unused. DehumiStopTemp (258) has one decimal but also shows 0 as unused.
        /// </summary>
        public string SettingParam_CoolingDelay { get; set; }
        public string SettingParam_DamperDelay { get; set; }
        public string SettingParam_DehumiStopTemp { get; set; }
        public string SettingParam_HeatingDelay { get; set; }
        public string SettingParam_HumiDelay { get; set; }
        public string SettingParam_OutageRecovery { get; set; }
        public string SettingParam_PumpDown { get; set; }
        public string SettingParam_StopDelay { get; set; }
        /// <summary>
        /// Control bounds come from 333..336 and monitor bounds from 365..368, in the order
        /// temperature lower, temperature upper, humidity lower, humidity upper. All have one
        /// decimal and no unused case.
        /// </summary>
        public string SettingRecord_ControlHumiLower { get; set; }
        public string SettingRecord_ControlHumiUpper { get; set; }
        public string SettingRecord_ControlTempLower { get; set; }
        public string SettingRecord_ControlTempUpper { get; set; }
        public string SettingRecord_MonitorHumiLower { get; set; }
        public string SettingRecord_MonitorHumiUpper { get; set; }
        public string SettingRecord_MonitorTempLower { get; set; }
        public string SettingRecord_MonitorTempUpper { get; set; }
        /// <summary>
        /// Setpoints and deviations come from 259..264 with one decimal: temperature 259, humidity
        /// 260, then the cooling, heating, humidify and dehumidify deviations. FanRate (374) is a
        /// whole number. None of these maps 0 to unused.
        /// </summary>
        public string Setting_CoolingDev { get; set; }
        public string Setting_DehumiDev { get; set; }
        public string Setting_FanRate { get; set; }
        public string Setting_HeatingDev { get; set; }
        public string Setting_Humi { get; set; }
        public string Setting_HumiDev { get; set; }
        public string Setting_Temp { get; set; }
        /// <summary>
        /// Each pair is a temperature register followed by its humidity register: control 312/313,
        /// OA 356/357, EA 358/359, mix 360/361 and monitor 371/372, all with one decimal.
        /// </summary>
        public string SetttingSC_ControlHumi { get; set; }
        public string SetttingSC_ControlTemp { get; set; }
        public string SetttingSC_EAHumi { get; set; }
        public string SetttingSC_EATemp { get; set; }
        public string SetttingSC_MixHumi { get; set; }
        public string SetttingSC_MixTemp { get; set; }
        public string SetttingSC_MonitorHumi { get; set; }
        public string SetttingSC_MonitorTemp { get; set; }
        public string SetttingSC_OAHumi { get; set; }
        public string SetttingSC_OATemp { get; set; }
        public bool System_Halon { get; set; }
        public bool System_RemoteStop { get; set; }

        /// <summary>
        /// Register 266 (the view writes the dehumidify type there): 1 cooling, 2 heating, else
        /// unused, as in DV_HVACDDC470V160Model.
        /// </summary>
        public enum DEHUMI_TYPE
        {
            UNUSED = 0,
            COOLING = 1,
            HEATING = 2
        }

        /// <summary>Register 378 as the view lists it: 0 air blow, 1 cooling, 2 heating, 3 constant temp, 4 user.</summary>
        public string Setting_OpMode { get; set; }
        /// <summary>Register 337 (DO18 use) as the view lists it: 0 water level, 1 dehumidify.</summary>
        public string SettingOS_DO18 { get; set; }

        public void Update(byte[] data)
        {
            // A null or empty frame returns before any read, keeping the previous text and raising
            // no notification.
            if (data == null) return;
            if (data.Length == 0) return;

            // The AO calibrations pass false for zeroUnused, so a stored 0 shows as "0", not as
            // unused.
            SettingAO_AO1Cal = Text(CalAddress.mGetConverterAddrToInt16(data, 329), 0, false);
            SettingAO_AO2Cal = Text(CalAddress.mGetConverterAddrToInt16(data, 330), 0, false);
            SettingAO_AO3Cal = Text(CalAddress.mGetConverterAddrToInt16(data, 331), 0, false);
            SettingAO_AO4Cal = Text(CalAddress.mGetConverterAddrToInt16(data, 332), 0, false);
            // Example: register 296 holding 0 gives the Res2Str unused text, and holding 30 it
            // gives "30".
            SettingAlarm_Comp = Text(CalAddress.mGetConverterAddrToInt16(data, 296), 0, true);
            SettingAlarm_DP = Text(CalAddress.mGetConverterAddrToInt16(data, 303), 0, true);
            SettingAlarm_Halon = Text(CalAddress.mGetConverterAddrToInt16(data, 306), 0, true);
            SettingAlarm_Humi = Text(CalAddress.mGetConverterAddrToInt16(data, 301), 0, true);
            // Example: register 256 holding 855 becomes 85.5 and shows "85.5", with the current
            // culture's decimal mark; -5 shows "-0.5".
            SettingAlarm_HumiHigh = Text(CalAddress.mGetConverterAddrToInt16(data, 256), 1, false);
            SettingAlarm_HumiLow = Text(CalAddress.mGetConverterAddrToInt16(data, 257), 1, false);
            SettingAlarm_RF = Text(CalAddress.mGetConverterAddrToInt16(data, 295), 0, true);
            SettingAlarm_RH = Text(CalAddress.mGetConverterAddrToInt16(data, 300), 0, true);
            SettingAlarm_Remote = Text(CalAddress.mGetConverterAddrToInt16(data, 307), 0, true);
            SettingAlarm_SF = Text(CalAddress.mGetConverterAddrToInt16(data, 294), 0, true);
            SettingAlarm_TempHigh = Text(CalAddress.mGetConverterAddrToInt16(data, 254), 1, false);
            SettingAlarm_TempLow = Text(CalAddress.mGetConverterAddrToInt16(data, 255), 1, false);
            SettingAlarm_WaterLeak = Text(CalAddress.mGetConverterAddrToInt16(data, 302), 0, true);
            SettingParam_CoolingDelay = Text(CalAddress.mGetConverterAddrToInt16(data, 250), 0, true);
            SettingParam_DamperDelay = Text(CalAddress.mGetConverterAddrToInt16(data, 375), 0, true);
            // This setting has one decimal and zeroUnused together, so 0 shows as unused while 150
            // shows "15.0".
            SettingParam_DehumiStopTemp = Text(CalAddress.mGetConverterAddrToInt16(data, 258), 1, true);
            SettingParam_HeatingDelay = Text(CalAddress.mGetConverterAddrToInt16(data, 251), 0, true);
            SettingParam_HumiDelay = Text(CalAddress.mGetConverterAddrToInt16(data, 252), 0, true);
            SettingParam_OutageRecovery = Text(CalAddress.mGetConverterAddrToInt16(data, 248), 0, true);
            SettingParam_PumpDown = Text(CalAddress.mGetConverterAddrToInt16(data, 253), 0, true);
            SettingParam_StopDelay = Text(CalAddress.mGetConverterAddrToInt16(data, 249), 0, true);
            SettingRecord_ControlHumiLower = Text(CalAddress.mGetConverterAddrToInt16(data, 335), 1, false);
            SettingRecord_ControlHumiUpper = Text(CalAddress.mGetConverterAddrToInt16(data, 336), 1, false);
            SettingRecord_ControlTempLower = Text(CalAddress.mGetConverterAddrToInt16(data, 333), 1, false);
            SettingRecord_ControlTempUpper = Text(CalAddress.mGetConverterAddrToInt16(data, 334), 1, false);
            SettingRecord_MonitorHumiLower = Text(CalAddress.mGetConverterAddrToInt16(data, 367), 1, false);
            SettingRecord_MonitorHumiUpper = Text(CalAddress.mGetConverterAddrToInt16(data, 368), 1, false);
            SettingRecord_MonitorTempLower = Text(CalAddress.mGetConverterAddrToInt16(data, 365), 1, false);
            SettingRecord_MonitorTempUpper = Text(CalAddress.mGetConverterAddrToInt16(data, 366), 1, false);
            Setting_CoolingDev = Text(CalAddress.mGetConverterAddrToInt16(data, 261), 1, false);
            Setting_DehumiDev = Text(CalAddress.mGetConverterAddrToInt16(data, 264), 1, false);
            // FanRate is the only Setting_ value printed as a whole number.
            Setting_FanRate = Text(CalAddress.mGetConverterAddrToInt16(data, 374), 0, false);
            Setting_HeatingDev = Text(CalAddress.mGetConverterAddrToInt16(data, 262), 1, false);
            Setting_Humi = Text(CalAddress.mGetConverterAddrToInt16(data, 260), 1, false);
            Setting_HumiDev = Text(CalAddress.mGetConverterAddrToInt16(data, 263), 1, false);
            Setting_Temp = Text(CalAddress.mGetConverterAddrToInt16(data, 259), 1, false);
            SetttingSC_ControlHumi = Text(CalAddress.mGetConverterAddrToInt16(data, 313), 1, false);
            SetttingSC_ControlTemp = Text(CalAddress.mGetConverterAddrToInt16(data, 312), 1, false);
            SetttingSC_EAHumi = Text(CalAddress.mGetConverterAddrToInt16(data, 359), 1, false);
            SetttingSC_EATemp = Text(CalAddress.mGetConverterAddrToInt16(data, 358), 1, false);
            SetttingSC_MixHumi = Text(CalAddress.mGetConverterAddrToInt16(data, 361), 1, false);
            SetttingSC_MixTemp = Text(CalAddress.mGetConverterAddrToInt16(data, 360), 1, false);
            SetttingSC_MonitorHumi = Text(CalAddress.mGetConverterAddrToInt16(data, 372), 1, false);
            SetttingSC_MonitorTemp = Text(CalAddress.mGetConverterAddrToInt16(data, 371), 1, false);
            SetttingSC_OAHumi = Text(CalAddress.mGetConverterAddrToInt16(data, 357), 1, false);
            SetttingSC_OATemp = Text(CalAddress.mGetConverterAddrToInt16(data, 356), 1, false);
            // Codes 0..4 map to Res2Str mode names. Any other code shows the literal "unknown",
            // which is not passed through Res2Str.
            switch (CalAddress.mGetConverterAddrToInt16(data, 378))
            {
                case 0: Setting_OpMode = Res2Str("air_blow_mode"); break;
                case 1: Setting_OpMode = Res2Str("cooling_mode"); break;
                case 2: Setting_OpMode = Res2Str("heating_mode"); break;
                case 3: Setting_OpMode = Res2Str("constant_temp_mode"); break;
                case 4: Setting_OpMode = Res2Str("user_mode"); break;
                default: Setting_OpMode = "unknown"; break;
            }
            // Only 0 and 1 are named; other codes fall to the literal "unknown".
            switch (CalAddress.mGetConverterAddrToInt16(data, 337))
            {
                case 0: SettingOS_DO18 = Res2Str("wl"); break;
                case 1: SettingOS_DO18 = Res2Str("dehumi"); break;
                default: SettingOS_DO18 = "unknown"; break;
            }
            // Unlike the two switches above, an unrecognised dehumidify code becomes UNUSED rather
            // than an "unknown" text.
            switch (CalAddress.mGetConverterAddrToInt16(data, 266))
            {
                case 1: DehumiType = DEHUMI_TYPE.COOLING; break;
                case 2: DehumiType = DEHUMI_TYPE.HEATING; break;
                default: DehumiType = DEHUMI_TYPE.UNUSED; break;
            }
            // Raised once, after all members are written, instead of once per property.
            OnPropertyChanged("");
        }

        /// <summary>value scaled down by 10^decimals; 0 gives "unused" where the view treats it so.</summary>
        private string Text(short value, int decimals, bool zeroUnused)
        {
            // The zero test runs before any formatting, so a one-decimal setting with zeroUnused
            // set never prints "0.0".
            if (zeroUnused && value == 0) return Res2Str("unused");
            // Whole numbers print the short as it is; for example, -12 gives "-12".
            if (decimals == 0) return string.Format("{0}", value);
            // Divides as a double and rounds to the given number of decimals, using the current
            // culture's decimal mark; for example, 1234 with one decimal gives "123.4".
            return (value / Math.Pow(10, decimals)).ToString("F" + decimals);
        }

        /// <summary>
        /// The label when value equals the sentinel, else value with decimal_count decimals and
        /// the unit (as in the sibling DDC470 models). Derived models use it for their settings.
        /// </summary>
        protected string SingleMatchedValue(double value, double single_match_value, string single_match_value_str, string unit, int decimal_count)
        {
            // Uses exact double equality, so only a value identical to the sentinel returns the
            // label. Example: value 0 with sentinel 0 and label "unused" returns "unused".
            if (value == single_match_value) return single_match_value_str;
            else
            {
                // A decimal_count of 0 or less skips fixed-point formatting and uses the double's
                // default text, so 7.25 with unit "%" gives "7.25%", unrounded.
                if (decimal_count > 0)
                {
                    // Doubled braces are escapes in the outer Format, so decimal_count 2 builds
                    // "{0:F2}{1}"; value 12.5 with unit "%" then gives "12.50%".
                    string strFormat = string.Format("{{0:F{0}}}{{1}}", decimal_count);
                    return string.Format(strFormat, value, unit);
                }
                else return string.Format("{0}{1}", value, unit);
            }
        }

        public void Init()
        {
            // DehumiType returns to UNUSED, and the strings go back to empty rather than the
            // unused text, so the dialogs show blanks until the next frame.
            DehumiType = DEHUMI_TYPE.UNUSED;
            Setting_OpMode = string.Empty;
            SettingOS_DO18 = string.Empty;
            SettingAO_AO1 = string.Empty;
            SettingAO_AO1Cal = string.Empty;
            SettingAO_AO2 = string.Empty;
            SettingAO_AO2Cal = string.Empty;
            SettingAO_AO3 = string.Empty;
            SettingAO_AO3Cal = string.Empty;
            SettingAO_AO4 = string.Empty;
            SettingAO_AO4Cal = string.Empty;
            SettingAlarm_Comp = string.Empty;
            SettingAlarm_DP = string.Empty;
            SettingAlarm_Halon = string.Empty;
            SettingAlarm_Humi = string.Empty;
            SettingAlarm_HumiHigh = string.Empty;
            SettingAlarm_HumiLow = string.Empty;
            SettingAlarm_RF = string.Empty;
            SettingAlarm_RH = string.Empty;
            SettingAlarm_Remote = string.Empty;
            SettingAlarm_SF = string.Empty;
            SettingAlarm_TempHigh = string.Empty;
            SettingAlarm_TempLow = string.Empty;
            SettingAlarm_WaterLeak = string.Empty;
            SettingParam_CoolingDelay = string.Empty;
            SettingParam_DamperDelay = string.Empty;
            SettingParam_DehumiStopTemp = string.Empty;
            SettingParam_HeatingDelay = string.Empty;
            SettingParam_HumiDelay = string.Empty;
            SettingParam_OutageRecovery = string.Empty;
            SettingParam_PumpDown = string.Empty;
            SettingParam_StopDelay = string.Empty;
            SettingRecord_ControlHumiLower = string.Empty;
            SettingRecord_ControlHumiUpper = string.Empty;
            SettingRecord_ControlTempLower = string.Empty;
            SettingRecord_ControlTempUpper = string.Empty;
            SettingRecord_MonitorHumiLower = string.Empty;
            SettingRecord_MonitorHumiUpper = string.Empty;
            SettingRecord_MonitorTempLower = string.Empty;
            SettingRecord_MonitorTempUpper = string.Empty;
            Setting_CoolingDev = string.Empty;
            Setting_DehumiDev = string.Empty;
            Setting_FanRate = string.Empty;
            Setting_HeatingDev = string.Empty;
            Setting_Humi = string.Empty;
            Setting_HumiDev = string.Empty;
            Setting_Temp = string.Empty;
            SetttingSC_ControlHumi = string.Empty;
            SetttingSC_ControlTemp = string.Empty;
            SetttingSC_EAHumi = string.Empty;
            SetttingSC_EATemp = string.Empty;
            SetttingSC_MixHumi = string.Empty;
            SetttingSC_MixTemp = string.Empty;
            SetttingSC_MonitorHumi = string.Empty;
            SetttingSC_MonitorTemp = string.Empty;
            SetttingSC_OAHumi = string.Empty;
            SetttingSC_OATemp = string.Empty;
            System_Halon = false;
            System_RemoteStop = false;
            OnPropertyChanged("");
        }
    }
}
