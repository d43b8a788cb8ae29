/*
 * Turns one register frame from the controller into the text and flags a detail view binds to, and
 * blanks them again. Update reads each register through CalAddress by its number and formats it
 * with four private helpers: tenths, whole numbers, a bit mask choosing between two texts, and a
 * source code turned into a word. Delays and alarm times go through ValueWithUnused instead. No
 * property raises its own change event, so the view sees new values only through the single
 * empty-name notification that Update and Init send after writing everything. Until one of the two
 * has run, every string property is null.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the HVAC_DDC470_OBVAFEN_V100 view (nothing defined it): the temperature and humidity
    /// (222/223), the run bit (248, 0x02) and the alarm bits of 244 as the handler reads them, and the
    /// values of the registers the view's setup handlers write (249-328), at the scales, unused values
    /// and bit texts those handlers use.
    /// </summary>
    public class DV_HVAC_DDC470_OBVAFEN_V100Model : DetailViewModelBase
    {
        /// <summary>
        /// True when mask 0x02 of register 248 is set; no other bit of that word is looked at.
        /// </summary>
        public bool System_Run { get; set; }
        /// <summary>
        /// Tenths of register 222 and 223, e.g. raw 215 gives "21.5℃" and raw 480 gives "48.0%".
        /// </summary>
        public string Current_Temp { get; set; }
        public string Current_Humi { get; set; }

        /// <summary>
        /// Each flag is one bit of register 244; masks 0x0004 and 0x0008 have no flag, so those two
        /// bits never show.
        /// </summary>
        public bool Alarm_SAFan { get; set; }
        public bool Alarm_RAFan { get; set; }
        public bool Alarm_ControlSensor { get; set; }
        public bool Alarm_ControlSensorComm { get; set; }
        public bool Alarm_LowTemp { get; set; }
        public bool Alarm_HighTemp { get; set; }
        public bool Alarm_LowHumi { get; set; }
        public bool Alarm_HighHumi { get; set; }
        public bool Alarm_SAFan1 { get; set; }
        public bool Alarm_SAFan2 { get; set; }
        public bool Alarm_ExhaustFan1 { get; set; }
        public bool Alarm_ExhaustFan2 { get; set; }
        public bool Alarm_ExhaustFan3 { get; set; }
        public bool Alarm_ExhaustFan4 { get; set; }

        /// <summary>
        /// From here to UpperLimitAO4 every member is finished display text, already scaled and
        /// followed by its unit or a resource text, so a binding shows it as is.
        /// </summary>
        public string ExhaustFan1 { get; set; }
        public string ExhaustFan2 { get; set; }
        public string ExhaustFan3 { get; set; }
        public string ExhaustFan4 { get; set; }
        public string InverterOutput0 { get; set; }
        public string InverterOutput1 { get; set; }
        public string InverterOutput2 { get; set; }
        public string InverterOutput3 { get; set; }
        public string PowerReturn { get; set; }
        public string StopDelay { get; set; }
        public string CP_SF1 { get; set; }
        public string CP_SF2 { get; set; }
        public string CP_EF1 { get; set; }
        public string CP_EF2 { get; set; }
        public string CP_EF3 { get; set; }
        public string CP_EF4 { get; set; }
        public string CP_RemoteStop { get; set; }
        public string AlarmSettingSF1 { get; set; }
        public string AlarmSettingSF2 { get; set; }
        public string AlarmSettingEF1 { get; set; }
        public string AlarmSettingEF2 { get; set; }
        public string AlarmSettingEF3 { get; set; }
        public string AlarmSettingEF4 { get; set; }
        public string AlarmSettingRemote { get; set; }
        public string LowTempAlarm { get; set; }
        public string HighTempAlarm { get; set; }
        public string LowHumidAlarm { get; set; }
        public string HighHumidAlarm { get; set; }
        public string UseStatusAI1 { get; set; }
        public string UseStatusAI2 { get; set; }
        public string UseStatusAI3 { get; set; }
        public string UseStatusAI4 { get; set; }
        public string SensorCalAI1 { get; set; }
        public string SensorCalAI2 { get; set; }
        public string SensorCalAI3 { get; set; }
        public string SensorCalAI4 { get; set; }
        public string SensorTemp { get; set; }
        public string SensorHumi { get; set; }
        public string TempLowerLimit { get; set; }
        public string TempUpperLimit { get; set; }
        public string HumidLowerLimit { get; set; }
        public string HumidUpperLimit { get; set; }
        public string OSAO1 { get; set; }
        public string OSAO2 { get; set; }
        public string OSAO3 { get; set; }
        public string OSAO4 { get; set; }
        public string SensorCalAO1 { get; set; }
        public string SensorCalAO2 { get; set; }
        public string SensorCalAO3 { get; set; }
        public string SensorCalAO4 { get; set; }
        public string AODirectionAO1 { get; set; }
        public string AODirectionAO2 { get; set; }
        public string AODirectionAO3 { get; set; }
        public string AODirectionAO4 { get; set; }
        public string SpeedAO1 { get; set; }
        public string SpeedAO2 { get; set; }
        public string SpeedAO3 { get; set; }
        public string SpeedAO4 { get; set; }
        public string LowerLimitAO1 { get; set; }
        public string LowerLimitAO2 { get; set; }
        public string LowerLimitAO3 { get; set; }
        public string LowerLimitAO4 { get; set; }
        public string UpperLimitAO1 { get; set; }
        public string UpperLimitAO2 { get; set; }
        public string UpperLimitAO3 { get; set; }
        public string UpperLimitAO4 { get; set; }

        /// <summary>
        /// Rewrites every property from data, then notifies once. A null or empty array leaves the
        /// old values and sends no notification. No other length check is made here, and registers
        /// up to 328 are read.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            Current_Temp = Tenths(data, 222, "℃");
            Current_Humi = Tenths(data, 223, "%");
            // The AND with 0x02 tests the second-lowest bit: a word of 0x0003 gives true, 0x0001
            // gives false.
            System_Run = (CalAddress.mGetConverterAddrToUInt16(data, 248) & 0x02) > 0;

            // The bits of 244 in the order the handler's warning list names them.
            int alarm = CalAddress.mGetConverterAddrToUInt16(data, 244);
            // alarm holds the unsigned word widened to int, so all sixteen masks up to 0x8000 test
            // as positive; e.g. 0x1001 sets Alarm_SAFan and Alarm_ExhaustFan1.
            Alarm_SAFan = (alarm & 0x0001) > 0;
            Alarm_RAFan = (alarm & 0x0002) > 0;
            Alarm_ControlSensor = (alarm & 0x0010) > 0;
            Alarm_ControlSensorComm = (alarm & 0x0020) > 0;
            Alarm_LowTemp = (alarm & 0x0040) > 0;
            Alarm_HighTemp = (alarm & 0x0080) > 0;
            Alarm_LowHumi = (alarm & 0x0100) > 0;
            Alarm_HighHumi = (alarm & 0x0200) > 0;
            Alarm_SAFan1 = (alarm & 0x0400) > 0;
            Alarm_SAFan2 = (alarm & 0x0800) > 0;
            Alarm_ExhaustFan1 = (alarm & 0x1000) > 0;
            Alarm_ExhaustFan2 = (alarm & 0x2000) > 0;
            Alarm_ExhaustFan3 = (alarm & 0x4000) > 0;
            Alarm_ExhaustFan4 = (alarm & 0x8000) > 0;

            // Bit settings show the text SettingBitValue3 gives the set and the cleared bit.
            ExhaustFan1 = Bit(data, 249, 1, Res2Str("run"), Res2Str("stop2"));
            ExhaustFan2 = Bit(data, 249, 2, Res2Str("run"), Res2Str("stop2"));
            // The third argument of Bit is a mask, not a bit index: 1, 2, 4 and 8 select the four
            // lowest bits of 249, so fan 3 is mask 4.
            ExhaustFan3 = Bit(data, 249, 4, Res2Str("run"), Res2Str("stop2"));
            ExhaustFan4 = Bit(data, 249, 8, Res2Str("run"), Res2Str("stop2"));
            // Inverter outputs are whole percentages with no scaling: raw 60 shows as "60%" and
            // raw -5 as "-5%".
            InverterOutput0 = Whole(data, 250, "%");
            InverterOutput1 = Whole(data, 251, "%");
            InverterOutput2 = Whole(data, 252, "%");
            InverterOutput3 = Whole(data, 253, "%");
            // 0 is the "unused" value the delay and alarm time handlers offer.
            PowerReturn = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 255), 0, Res2Str("sec"), 0);
            // Both delays pass 0 as the last ValueWithUnused argument, while the alarm times from
            // 259 pass 1. All of these registers are read with the UInt16 conversion rather than
            // the Int16 one the helpers use.
            StopDelay = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 256), 0, Res2Str("sec"), 0);
            // A set mask shows "N.C" and a clear one "N.O". Masks 1 to 32 of 257 cover six
            // contacts, e.g. a word of 0x0005 makes SF1 and EF1 "N.C" and the other four "N.O".
            CP_SF1 = Bit(data, 257, 1, "N.C", "N.O");
            CP_SF2 = Bit(data, 257, 2, "N.C", "N.O");
            CP_EF1 = Bit(data, 257, 4, "N.C", "N.O");
            CP_EF2 = Bit(data, 257, 8, "N.C", "N.O");
            CP_EF3 = Bit(data, 257, 16, "N.C", "N.O");
            CP_EF4 = Bit(data, 257, 32, "N.C", "N.O");
            // Remote stop uses mask 2 of the next register, 258, not a seventh bit of 257.
            CP_RemoteStop = Bit(data, 258, 2, "N.C", "N.O");
            // Alarm times run 259 to 264, then jump to 276 for the remote one; registers 265 to
            // 275 are not read.
            AlarmSettingSF1 = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 259), 0, Res2Str("sec"), 1);
            AlarmSettingSF2 = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 260), 0, Res2Str("sec"), 1);
            AlarmSettingEF1 = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 261), 0, Res2Str("sec"), 1);
            AlarmSettingEF2 = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 262), 0, Res2Str("sec"), 1);
            AlarmSettingEF3 = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 263), 0, Res2Str("sec"), 1);
            AlarmSettingEF4 = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 264), 0, Res2Str("sec"), 1);
            AlarmSettingRemote = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 276), 0, Res2Str("sec"), 1);
            // Raw -201 (temperature) and -1 (humidity) are the "unused" values of these alarms.
            LowTempAlarm = TenthsOrUnused(data, 277, -201, "℃");
            // The unused check compares the raw value before scaling, so -201 gives the unused
            // text while -200 shows as "-20.0℃".
            HighTempAlarm = TenthsOrUnused(data, 278, -201, "℃");
            // For humidity only raw -1 means unused; 0 shows as "0.0%".
            LowHumidAlarm = TenthsOrUnused(data, 279, -1, "%");
            HighHumidAlarm = TenthsOrUnused(data, 280, -1, "%");
            // Same mask pattern as the fan states: masks 1 to 8 of 281 for AI1 to AI4, with a set
            // bit showing the used text.
            UseStatusAI1 = Bit(data, 281, 1, Res2Str("used"), Res2Str("unused"));
            UseStatusAI2 = Bit(data, 281, 2, Res2Str("used"), Res2Str("unused"));
            UseStatusAI3 = Bit(data, 281, 4, Res2Str("used"), Res2Str("unused"));
            UseStatusAI4 = Bit(data, 281, 8, Res2Str("used"), Res2Str("unused"));
            // All four calibration offsets are shown as tenths in ℃, e.g. raw -3 as "-0.3℃".
            SensorCalAI1 = Tenths(data, 282, "℃");
            SensorCalAI2 = Tenths(data, 283, "℃");
            SensorCalAI3 = Tenths(data, 284, "℃");
            SensorCalAI4 = Tenths(data, 285, "℃");
            // SensorTemp, SensorHumi and the four limits at 286 to 291 use the same tenths format;
            // registers 292 to 307 are skipped.
            SensorTemp = Tenths(data, 286, "℃");
            SensorHumi = Tenths(data, 287, "%");
            TempLowerLimit = Tenths(data, 288, "℃");
            TempUpperLimit = Tenths(data, 289, "℃");
            HumidLowerLimit = Tenths(data, 290, "%");
            HumidUpperLimit = Tenths(data, 291, "%");
            // Output sources for AO1 to AO4 at 308 to 311; a code outside 0 to 2 shows as its
            // plain number.
            OSAO1 = OutputSource(data, 308);
            OSAO2 = OutputSource(data, 309);
            OSAO3 = OutputSource(data, 310);
            OSAO4 = OutputSource(data, 311);
            // AO calibrations at 312 to 315 are whole percents.
            SensorCalAO1 = Whole(data, 312, "%");
            SensorCalAO2 = Whole(data, 313, "%");
            SensorCalAO3 = Whole(data, 314, "%");
            SensorCalAO4 = Whole(data, 315, "%");
            // A set mask means reverse and a clear one direct, masks 1 to 8 of 316 for AO1 to AO4.
            AODirectionAO1 = Bit(data, 316, 1, Res2Str("reverse"), Res2Str("direct"));
            AODirectionAO2 = Bit(data, 316, 2, Res2Str("reverse"), Res2Str("direct"));
            AODirectionAO3 = Bit(data, 316, 4, Res2Str("reverse"), Res2Str("direct"));
            AODirectionAO4 = Bit(data, 316, 8, Res2Str("reverse"), Res2Str("direct"));
            // Speeds are tenths followed by the seconds text, e.g. raw 25 gives "2.5" and that
            // text.
            SpeedAO1 = Tenths(data, 317, Res2Str("sec"));
            SpeedAO2 = Tenths(data, 318, Res2Str("sec"));
            SpeedAO3 = Tenths(data, 319, Res2Str("sec"));
            SpeedAO4 = Tenths(data, 320, Res2Str("sec"));
            // Lower limits at 321 to 324 and upper limits at 325 to 328 are whole percents.
            LowerLimitAO1 = Whole(data, 321, "%");
            LowerLimitAO2 = Whole(data, 322, "%");
            LowerLimitAO3 = Whole(data, 323, "%");
            LowerLimitAO4 = Whole(data, 324, "%");
            UpperLimitAO1 = Whole(data, 325, "%");
            UpperLimitAO2 = Whole(data, 326, "%");
            UpperLimitAO3 = Whole(data, 327, "%");
            UpperLimitAO4 = Whole(data, 328, "%");

            // Without this call bindings keep the previous values, since no setter above raises
            // anything.
            OnPropertyChanged(string.Empty);
        }

        /// <summary>A signed register in tenths, e.g. -52 with "℃" as "-5.2℃".</summary>
        private string Tenths(byte[] data, int address, string unit)
        {
            // Multiplies by 0.1 as a double and formats with one decimal under the current
            // culture, so the separator may be a comma. Rounding to one decimal hides float error,
            // e.g. 3 * 0.1 = 0.30000000000000004 shows as "0.3".
            return string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, address) * 0.1, unit);
        }

        /// <summary>
        /// Reads the register once for the check and again inside Tenths; unused is compared with
        /// the raw Int16, not the scaled value.
        /// </summary>
        private string TenthsOrUnused(byte[] data, int address, int unused, string unit)
        {
            if (CalAddress.mGetConverterAddrToInt16(data, address) == unused) return Res2Str("unused");
            return Tenths(data, address, unit);
        }

        /// <summary>
        /// The raw Int16 with the unit appended, with no scaling and no decimals.
        /// </summary>
        private string Whole(byte[] data, int address, string unit)
        {
            return string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, address), unit);
        }

        /// <summary>
        /// bit is a mask ANDed with the UInt16 word, so passing 3 would give on_value when either
        /// of the two lowest bits is set.
        /// </summary>
        private string Bit(byte[] data, int address, int bit, string on_value, string off_value)
        {
            return (CalAddress.mGetConverterAddrToUInt16(data, address) & bit) > 0 ? on_value : off_value;
        }

        /// <summary>The codes the output source handlers list: 0 unused, 1 temperature, 2 humidity.</summary>
        private string OutputSource(byte[] data, int address)
        {
            // The default branch reads the register a second time to print its raw value, e.g. 5
            // shows as "5".
            switch (CalAddress.mGetConverterAddrToInt16(data, address))
            {
                case 0: return Res2Str("unused");
                case 1: return Res2Str("temper");
                case 2: return Res2Str("humi");
                default: return CalAddress.mGetConverterAddrToInt16(data, address).ToString();
            }
        }

        /// <summary>
        /// Sets every property Update writes back to false or empty and sends one notification;
        /// after this the strings are empty rather than null.
        /// </summary>
        public void Init()
        {
            System_Run = false;
            Current_Temp = string.Empty;
            Current_Humi = string.Empty;

            Alarm_SAFan = false;
            Alarm_RAFan = false;
            Alarm_ControlSensor = false;
            Alarm_ControlSensorComm = false;
            Alarm_LowTemp = false;
            Alarm_HighTemp = false;
            Alarm_LowHumi = false;
            Alarm_HighHumi = false;
            Alarm_SAFan1 = false;
            Alarm_SAFan2 = false;
            Alarm_ExhaustFan1 = false;
            Alarm_ExhaustFan2 = false;
            Alarm_ExhaustFan3 = false;
            Alarm_ExhaustFan4 = false;

            ExhaustFan1 = string.Empty;
            ExhaustFan2 = string.Empty;
            ExhaustFan3 = string.Empty;
            ExhaustFan4 = string.Empty;
            InverterOutput0 = string.Empty;
            InverterOutput1 = string.Empty;
            InverterOutput2 = string.Empty;
            InverterOutput3 = string.Empty;
            PowerReturn = string.Empty;
            StopDelay = string.Empty;
            CP_SF1 = string.Empty;
            CP_SF2 = string.Empty;
            CP_EF1 = string.Empty;
            CP_EF2 = string.Empty;
            CP_EF3 = string.Empty;
            CP_EF4 = string.Empty;
            CP_RemoteStop = string.Empty;
            AlarmSettingSF1 = string.Empty;
            AlarmSettingSF2 = string.Empty;
            AlarmSettingEF1 = string.Empty;
            AlarmSettingEF2 = string.Empty;
            AlarmSettingEF3 = string.Empty;
            AlarmSettingEF4 = string.Empty;
            AlarmSettingRemote = string.Empty;
            LowTempAlarm = string.Empty;
            HighTempAlarm = string.Empty;
            LowHumidAlarm = string.Empty;
            HighHumidAlarm = string.Empty;
            UseStatusAI1 = string.Empty;
            UseStatusAI2 = string.Empty;
            UseStatusAI3 = string.Empty;
            UseStatusAI4 = string.Empty;
            SensorCalAI1 = string.Empty;
            SensorCalAI2 = string.Empty;
            SensorCalAI3 = string.Empty;
            SensorCalAI4 = string.Empty;
            SensorTemp = string.Empty;
            SensorHumi = string.Empty;
            TempLowerLimit = string.Empty;
            TempUpperLimit = string.Empty;
            HumidLowerLimit = string.Empty;
            HumidUpperLimit = string.Empty;
            OSAO1 = string.Empty;
            OSAO2 = string.Empty;
            OSAO3 = string.Empty;
            OSAO4 = string.Empty;
            SensorCalAO1 = string.Empty;
            SensorCalAO2 = string.Empty;
            SensorCalAO3 = string.Empty;
            SensorCalAO4 = string.Empty;
            AODirectionAO1 = string.Empty;
            AODirectionAO2 = string.Empty;
            AODirectionAO3 = string.Empty;
            AODirectionAO4 = string.Empty;
            SpeedAO1 = string.Empty;
            SpeedAO2 = string.Empty;
            SpeedAO3 = string.Empty;
            SpeedAO4 = string.Empty;
            LowerLimitAO1 = string.Empty;
            LowerLimitAO2 = string.Empty;
            LowerLimitAO3 = string.Empty;
            LowerLimitAO4 = string.Empty;
            UpperLimitAO1 = string.Empty;
            UpperLimitAO2 = string.Empty;
            UpperLimitAO3 = string.Empty;
            UpperLimitAO4 = string.Empty;

            OnPropertyChanged(string.Empty);
        }
    }
}
