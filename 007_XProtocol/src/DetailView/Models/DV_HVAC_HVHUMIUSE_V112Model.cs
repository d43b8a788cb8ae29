/*
 * Decodes one register frame into the text and values a humidity-control detail view shows, and
 * blanks them again. Update casts register 267 into DEHUMI_TYPE and splits ten schedule words into
 * hour and minute bytes, kept in two private arrays that the step properties expose read-only. It
 * then formats every remaining setting either as a whole number with a unit or as tenths with one
 * decimal. Init clears the same members. No setter raises a change event, so both methods end with
 * one empty-name notification, and nothing reaches bindings without it.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the HVAC HV humidity-use V112 view (nothing defined it). Update reads each value the
    /// view hands to its setup dialogs at the register that dialog writes, scaled by the dialog's
    /// multiplier (tenths where it is 10), the dehumidify type of register 267 (0 unused,
    /// 1 cooling, 2 heating, as the view's list offers) and the ten schedule start times, one word
    /// each from 392 (hour in the high byte, minute in the low byte). No file gives a register for
    /// the halon and remote-stop states or the AO names, so those keep their defaults.
    /// </summary>
    public class DV_HVAC_HVHUMIUSE_V112Model : DetailViewModelBase
    {
        /// <summary>
        /// The values match the raw word of register 267 one to one through a plain cast.
        /// </summary>
        public enum DEHUMI_TYPE
        {
            UNUSED = 0,
            COOLING = 1,
            HEATING = 2
        }

        /// <summary>
        /// Sizes both step arrays and bounds both loops. The step1 to step10 properties index 0 to
        /// 9 directly, so this must stay at least 10 or those getters throw.
        /// </summary>
        private const int SCHEDULE_COUNT = 10;
        /// <summary>
        /// Filled by Update and zeroed by Init; the step properties are their only public view.
        /// </summary>
        private byte[] _stepHours = new byte[SCHEDULE_COUNT];
        private byte[] _stepMins = new byte[SCHEDULE_COUNT];

        /// <summary>
        /// Update never writes System_Halon or System_RemoteStop; only Init (to false) or outside
        /// code through the setters changes them.
        /// </summary>
        public bool System_Halon { get; set; }
        public bool System_RemoteStop { get; set; }
        public DEHUMI_TYPE DehumiType { get; set; }

        /// <summary>
        /// Neither Update nor Init touches these four names, so they keep the empty default unless
        /// set from outside.
        /// </summary>
        public string SettingAO_AO1 { get; set; } = string.Empty;
        public string SettingAO_AO2 { get; set; } = string.Empty;
        public string SettingAO_AO3 { get; set; } = string.Empty;
        public string SettingAO_AO4 { get; set; } = string.Empty;

        /// <summary>
        /// Step n reads index n-1, e.g. step3hours is the high byte of register 394 and step3min
        /// its low byte.
        /// </summary>
        public byte step1hours { get { return _stepHours[0]; } }
        public byte step1min { get { return _stepMins[0]; } }
        public byte step2hours { get { return _stepHours[1]; } }
        public byte step2min { get { return _stepMins[1]; } }
        public byte step3hours { get { return _stepHours[2]; } }
        public byte step3min { get { return _stepMins[2]; } }
        public byte step4hours { get { return _stepHours[3]; } }
        public byte step4min { get { return _stepMins[3]; } }
        public byte step5hours { get { return _stepHours[4]; } }
        public byte step5min { get { return _stepMins[4]; } }
        public byte step6hours { get { return _stepHours[5]; } }
        public byte step6min { get { return _stepMins[5]; } }
        public byte step7hours { get { return _stepHours[6]; } }
        public byte step7min { get { return _stepMins[6]; } }
        public byte step8hours { get { return _stepHours[7]; } }
        public byte step8min { get { return _stepMins[7]; } }
        public byte step9hours { get { return _stepHours[8]; } }
        public byte step9min { get { return _stepMins[8]; } }
        public byte step10hours { get { return _stepHours[9]; } }
        public byte step10min { get { return _stepMins[9]; } }

        /// <summary>
        /// Every string below is finished display text: a number, with one decimal where the
        /// register is in tenths, then a unit or the seconds resource text.
        /// </summary>
        public string SettingAO_AO1Cal { get; set; } = string.Empty;
        public string SettingAO_AO2Cal { get; set; } = string.Empty;
        public string SettingAO_AO3Cal { get; set; } = string.Empty;
        public string SettingAO_AO4Cal { get; set; } = string.Empty;
        public string SettingAlarm_Comp { get; set; } = string.Empty;
        public string SettingAlarm_DP { get; set; } = string.Empty;
        public string SettingAlarm_HEPAFilter { get; set; } = string.Empty;
        public string SettingAlarm_Halon { get; set; } = string.Empty;
        public string SettingAlarm_Humi { get; set; } = string.Empty;
        public string SettingAlarm_HumiHigh { get; set; } = string.Empty;
        public string SettingAlarm_HumiLow { get; set; } = string.Empty;
        public string SettingAlarm_MediumFilter { get; set; } = string.Empty;
        public string SettingAlarm_RF { get; set; } = string.Empty;
        public string SettingAlarm_RH { get; set; } = string.Empty;
        public string SettingAlarm_Remote { get; set; } = string.Empty;
        public string SettingAlarm_SF { get; set; } = string.Empty;
        public string SettingAlarm_TempHigh { get; set; } = string.Empty;
        public string SettingAlarm_TempLow { get; set; } = string.Empty;
        public string SettingAlarm_WaterLeak { get; set; } = string.Empty;
        public string SettingParam_CoolingDelay { get; set; } = string.Empty;
        public string SettingParam_DamperDelay { get; set; } = string.Empty;
        public string SettingParam_DehumiStopTemp { get; set; } = string.Empty;
        public string SettingParam_HeatingDelay { get; set; } = string.Empty;
        public string SettingParam_HumiDelay { get; set; } = string.Empty;
        public string SettingParam_OutageRecovery { get; set; } = string.Empty;
        public string SettingParam_PumpDown { get; set; } = string.Empty;
        public string SettingParam_StopDelay { get; set; } = string.Empty;
        public string SettingRecord_ControlHumiLower { get; set; } = string.Empty;
        public string SettingRecord_ControlHumiUpper { get; set; } = string.Empty;
        public string SettingRecord_ControlTempLower { get; set; } = string.Empty;
        public string SettingRecord_ControlTempUpper { get; set; } = string.Empty;
        public string SettingRecord_MonitorHumiLower { get; set; } = string.Empty;
        public string SettingRecord_MonitorHumiUpper { get; set; } = string.Empty;
        public string SettingRecord_MonitorTempLower { get; set; } = string.Empty;
        public string SettingRecord_MonitorTempUpper { get; set; } = string.Empty;
        public string Setting_CoolingDev { get; set; } = string.Empty;
        public string Setting_DehumiDev { get; set; } = string.Empty;
        public string Setting_FanRate { get; set; } = string.Empty;
        public string Setting_HeatingDev { get; set; } = string.Empty;
        public string Setting_Humi { get; set; } = string.Empty;
        public string Setting_HumiDev { get; set; } = string.Empty;
        public string Setting_Temp { get; set; } = string.Empty;
        public string SetttingSC_ControlHumi { get; set; } = string.Empty;
        public string SetttingSC_ControlTemp { get; set; } = string.Empty;
        public string SetttingSC_EAHumi { get; set; } = string.Empty;
        public string SetttingSC_EATemp { get; set; } = string.Empty;
        public string SetttingSC_MixHumi { get; set; } = string.Empty;
        public string SetttingSC_MixTemp { get; set; } = string.Empty;
        public string SetttingSC_MonitorHumi { get; set; } = string.Empty;
        public string SetttingSC_MonitorTemp { get; set; } = string.Empty;
        public string SetttingSC_OAHumi { get; set; } = string.Empty;
        public string SetttingSC_OATemp { get; set; } = string.Empty;

        /// <summary>
        /// Null or empty data leaves everything as it was and sends no notification. Any other
        /// length is passed on to CalAddress unchecked, with 392 to 401 the highest registers read.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Read unsigned and cast without a range check: 0 to 2 map to named members, and any
            // other word such as 5 becomes an unnamed DEHUMI_TYPE value rather than an error.
            DehumiType = (DEHUMI_TYPE)CalAddress.mGetConverterAddrToUInt16(data, 267);

            // Word i sits at 392 + i, so the tenth schedule is at 401.
            for (int i = 0; i < SCHEDULE_COUNT; i++)
            {
                // Hour from the high byte, minute from the low, e.g. a word of 0x0A1E gives 10 and
                // 30 and 0x1700 gives 23 and 0.
                _stepHours[i] = CalAddress.mGetConverterAddrToHighByte(data, 392 + i);
                _stepMins[i] = CalAddress.mGetConverterAddrToLowByte(data, 392 + i);
            }

            // AO calibrations are whole percents at 330 to 333, e.g. raw -5 shows as "-5%".
            SettingAO_AO1Cal = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 330), "%");
            SettingAO_AO2Cal = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 331), "%");
            SettingAO_AO3Cal = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 332), "%");
            SettingAO_AO4Cal = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 333), "%");
            // Alarm delays are whole seconds with the seconds text appended. Their registers run
            // from 295 to 310 in an order that differs from the property order, so match each by
            // name, not position.
            SettingAlarm_Comp = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 297), Res2Str("sec"));
            SettingAlarm_DP = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 304), Res2Str("sec"));
            SettingAlarm_HEPAFilter = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 310), Res2Str("sec"));
            SettingAlarm_Halon = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 307), Res2Str("sec"));
            SettingAlarm_Humi = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 302), Res2Str("sec"));
            // Humidity and temperature limits at 255 to 258 are tenths, e.g. raw 855 gives "85.5%"
            // and raw -50 at 256 gives "-5.0℃". The F1 format uses the current culture's decimal
            // separator.
            SettingAlarm_HumiHigh = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 257) * 0.1, "%");
            SettingAlarm_HumiLow = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 258) * 0.1, "%");
            SettingAlarm_MediumFilter = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 309), Res2Str("sec"));
            SettingAlarm_RF = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 296), Res2Str("sec"));
            SettingAlarm_RH = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 301), Res2Str("sec"));
            SettingAlarm_Remote = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 308), Res2Str("sec"));
            SettingAlarm_SF = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 295), Res2Str("sec"));
            SettingAlarm_TempHigh = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 255) * 0.1, "℃");
            SettingAlarm_TempLow = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 256) * 0.1, "℃");
            SettingAlarm_WaterLeak = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 303), Res2Str("sec"));
            // Parameters at 249 to 254 are whole seconds; register 259 among them is a tenths
            // temperature.
            SettingParam_CoolingDelay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 251), Res2Str("sec"));
            // The damper delay lies apart from the other parameters, at 376.
            SettingParam_DamperDelay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 376), Res2Str("sec"));
            SettingParam_DehumiStopTemp = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 259) * 0.1, "℃");
            SettingParam_HeatingDelay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 252), Res2Str("sec"));
            SettingParam_HumiDelay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 253), Res2Str("sec"));
            SettingParam_OutageRecovery = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 249), Res2Str("sec"));
            SettingParam_PumpDown = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 254), Res2Str("sec"));
            SettingParam_StopDelay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 250), Res2Str("sec"));
            // Control limits sit at 334 to 337 and monitor limits at 366 to 369. In each pair
            // temperature comes before humidity and lower before upper, all in tenths.
            SettingRecord_ControlHumiLower = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 336) * 0.1, "%");
            SettingRecord_ControlHumiUpper = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 337) * 0.1, "%");
            SettingRecord_ControlTempLower = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 334) * 0.1, "℃");
            SettingRecord_ControlTempUpper = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 335) * 0.1, "℃");
            SettingRecord_MonitorHumiLower = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 368) * 0.1, "%");
            SettingRecord_MonitorHumiUpper = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 369) * 0.1, "%");
            SettingRecord_MonitorTempLower = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 366) * 0.1, "℃");
            SettingRecord_MonitorTempUpper = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 367) * 0.1, "℃");
            // Set points and deviations at 260 to 265 are tenths: temperature 260, humidity 261,
            // cooling 262, heating 263, humidify 264, dehumidify 265.
            Setting_CoolingDev = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 262) * 0.1, "℃");
            Setting_DehumiDev = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 265) * 0.1, "%");
            // Fan rate at 375 is a whole percent with no scaling, unlike its neighbours.
            Setting_FanRate = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 375), "%");
            Setting_HeatingDev = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 263) * 0.1, "℃");
            Setting_Humi = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 261) * 0.1, "%");
            Setting_HumiDev = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 264) * 0.1, "%");
            Setting_Temp = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 260) * 0.1, "℃");
            // Sensor calibrations are tenths, with temperature at the lower register of each pair:
            // control 313/314, outdoor 357/358, exhaust 359/360, mix 361/362, monitor 372/373.
            SetttingSC_ControlHumi = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 314) * 0.1, "%");
            SetttingSC_ControlTemp = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 313) * 0.1, "℃");
            SetttingSC_EAHumi = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 360) * 0.1, "%");
            SetttingSC_EATemp = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 359) * 0.1, "℃");
            SetttingSC_MixHumi = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 362) * 0.1, "%");
            SetttingSC_MixTemp = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 361) * 0.1, "℃");
            SetttingSC_MonitorHumi = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 373) * 0.1, "%");
            SetttingSC_MonitorTemp = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 372) * 0.1, "℃");
            SetttingSC_OAHumi = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 358) * 0.1, "%");
            SetttingSC_OATemp = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 357) * 0.1, "℃");

            // The getters of the step properties read the arrays directly, so this notification is
            // what makes bindings read the new hours and minutes.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Resets what Update writes plus the halon and remote-stop flags. DehumiType returns to
        /// UNUSED (0) and every step to 00:00.
        /// </summary>
        public void Init()
        {
            System_Halon = false;
            System_RemoteStop = false;
            DehumiType = DEHUMI_TYPE.UNUSED;

            for (int i = 0; i < SCHEDULE_COUNT; i++)
            {
                _stepHours[i] = 0;
                _stepMins[i] = 0;
            }

            // The strings go back to empty, not null, matching their initializers.
            SettingAO_AO1Cal = string.Empty;
            SettingAO_AO2Cal = string.Empty;
            SettingAO_AO3Cal = string.Empty;
            SettingAO_AO4Cal = string.Empty;
            SettingAlarm_Comp = string.Empty;
            SettingAlarm_DP = string.Empty;
            SettingAlarm_HEPAFilter = string.Empty;
            SettingAlarm_Halon = string.Empty;
            SettingAlarm_Humi = string.Empty;
            SettingAlarm_HumiHigh = string.Empty;
            SettingAlarm_HumiLow = string.Empty;
            SettingAlarm_MediumFilter = string.Empty;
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

            // A single notification for everything reset above, including the step getters whose
            // arrays were zeroed in place.
            OnPropertyChanged("");
        }
    }
}
