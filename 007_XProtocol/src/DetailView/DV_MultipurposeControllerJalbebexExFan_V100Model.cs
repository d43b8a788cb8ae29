/*
 * Turns one packet of controller registers into this fan controller's graph values and display
 * strings, or clears them all. Update reads each position as a signed 16-bit number through
 * CalAddress, then scales or labels it. Two helpers map the "not used" codes, 0 for delays and -21
 * for alarms, to the localized "unused" text. Both public methods are virtual and each ends with
 * one change notification.
 */
using Util;

namespace XProtocol.DetailView
{
    namespace Models
    {
        /// <summary>
        /// Base detail model of the Jalbebex exhaust-fan controller (V100; V110 and V111 add their
        /// registers on top). Update reads the live temperature (0xD3, tenths) and fan output
        /// (0xD2, %) for the graph, and the setting registers the view's setup buttons write
        /// (222 to 236, 253 to 255) as display strings; Init blanks them.
        /// </summary>
        public class DV_MultipurposeControllerJalbebexExFan_V100Model : DetailViewModelBase
        {
            /// <summary>
            /// Kept as doubles so the graph gets scaled values: a raw 253 at 0xD3 becomes 25.3,
            /// while a raw 60 at 0xD2 stays 60.
            /// </summary>
            public double Temperature_Numeric { get; set; }
            public double FanRateOut_Numeric { get; set; }

            /// <summary>
            /// Setting strings carry their unit and show the raw value unscaled, so 25 at 224 reads
            /// "25℃".
            /// </summary>
            public string SettingTemp { get; set; }
            public string SettingFanDeviation { get; set; }
            public string SettingCoolingDeviation { get; set; }
            public string SettingHeatingDeviation { get; set; }
            public string SettingFan { get; set; }
            public string SettingFanMin { get; set; }

            public string ParamOutageRecovery { get; set; }
            public string ParamStopDelay { get; set; }
            public string ParamCoolingDelay { get; set; }

            public string SensorSetupTempCal { get; set; }

            public string AlarmSetupTempLower { get; set; }
            public string AlarmSetupTempUpper { get; set; }

            public virtual void Update(byte[] data)
            {
                // On null or empty input the old values stay and no change is raised.
                if (data == null)
                    return;

                if (data.Length == 0)
                    return;

                // 0xD3: temperature in tenths, 0xD2: fan output in whole percent.
                Temperature_Numeric = CalAddress.mGetConverterAddrToInt16(data, 0xD3) * 0.1;
                FanRateOut_Numeric = CalAddress.mGetConverterAddrToInt16(data, 0xD2);

                // DelayText shows 0 as "unused" and any other count, e.g. 30, as 30 followed by
                // the localized seconds suffix.
                ParamOutageRecovery = DelayText(CalAddress.mGetConverterAddrToInt16(data, 222));
                ParamStopDelay = DelayText(CalAddress.mGetConverterAddrToInt16(data, 223));

                SettingTemp = string.Format("{0}℃", CalAddress.mGetConverterAddrToInt16(data, 224));
                SettingFanDeviation = string.Format("{0}℃", CalAddress.mGetConverterAddrToInt16(data, 225));
                SettingCoolingDeviation = string.Format("{0}℃", CalAddress.mGetConverterAddrToInt16(data, 226));
                SettingHeatingDeviation = string.Format("{0}℃", CalAddress.mGetConverterAddrToInt16(data, 227));
                SettingFan = string.Format("{0}%", CalAddress.mGetConverterAddrToInt16(data, 228));
                SettingFanMin = string.Format("{0}%", CalAddress.mGetConverterAddrToInt16(data, 231));

                // Calibration is the one setting in tenths: a raw -15 shows as "-1.5℃", with F1
                // forcing one decimal.
                SensorSetupTempCal = string.Format("{0:F1}℃", CalAddress.mGetConverterAddrToInt16(data, 236) * 0.1);

                ParamCoolingDelay = DelayText(CalAddress.mGetConverterAddrToInt16(data, 253));

                // -21℃ is the "unused" value of both temperature alarms.
                AlarmSetupTempUpper = AlarmText(CalAddress.mGetConverterAddrToInt16(data, 254));
                // Upper comes from 254 and lower from 255, the reverse of the property order
                // above.
                AlarmSetupTempLower = AlarmText(CalAddress.mGetConverterAddrToInt16(data, 255));

                // The auto-properties raise nothing themselves, so this single call with an empty
                // name is what makes bindings reread every value.
                OnPropertyChanged("");
            }

            public virtual void Init()
            {
                // Init blanks everything to 0 or empty text, not "unused", so the page stays empty
                // until the next Update.
                Temperature_Numeric = 0;
                FanRateOut_Numeric = 0;

                SettingTemp = string.Empty;
                SettingFanDeviation = string.Empty;
                SettingCoolingDeviation = string.Empty;
                SettingHeatingDeviation = string.Empty;
                SettingFan = string.Empty;
                SettingFanMin = string.Empty;

                ParamOutageRecovery = string.Empty;
                ParamStopDelay = string.Empty;
                ParamCoolingDelay = string.Empty;

                SensorSetupTempCal = string.Empty;

                AlarmSetupTempLower = string.Empty;
                AlarmSetupTempUpper = string.Empty;

                OnPropertyChanged("");
            }

            // 0 means the delay is not used.
            private string DelayText(short value)
            {
                if (value == 0)
                    return Res2Str("unused");
                return string.Format("{0}{1}", value, Res2Str("sec"));
            }

            private string AlarmText(short value)
            {
                // Only exactly -21 counts as unused; -20 prints as "-20℃".
                if (value == -21)
                    return Res2Str("unused");
                return string.Format("{0}℃", value);
            }
        }
    }
}
