/*
 * Turns one register snapshot into display strings and schedule bytes for a detail view. Update
 * walks the static _items table, reads each address as a signed 16-bit value and formats it into
 * _values at the same index. It then fills the four schedule arrays and the four AO type labels,
 * and raises a single change notification. The public properties only read those arrays, so what
 * they return changes only when Update or Init runs. Init blanks every string, zeroes every
 * schedule byte and clears the two flags, and Update then overwrites everything except those
 * flags.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the HVAC MIDENIX V102. Update reads every setting the view shows and
    /// edits, at the address, scale and "unused" value its setup handlers use (a raw value equal
    /// to the unused value shows Res2Str("unused"); a scale of 10 shows one decimal), and the ten
    /// schedule steps (start 272, 274, ... 290 and stop 273, 275, ... 291, hour in the high byte
    /// and minute in the low byte), and the AO1 to AO4 types (325 to 328). No file gives a register for the halon and remote-stop states,
    /// so those stay false.
    /// </summary>
    public class DV_HVAC_MIDENIX_V102Model : DetailViewModelBase
    {
        /// <summary>
        /// One row of the formatting table: the register to read, its scale, and the raw value that
        /// is shown as unused when HasUnused is true.
        /// </summary>
        private class SettingItem
        {
            public int Address;
            /// <summary>
            /// Only 10 is treated specially; any other value, including 1, prints the raw integer
            /// unscaled.
            /// </summary>
            public int Multiply;
            public bool HasUnused;
            /// <summary>
            /// Compared with the raw signed value before any scaling, so the -201 rows match a
            /// stored -201 and never reach the "-20.1" formatting.
            /// </summary>
            public short UnusedValue;
            /// <summary>
            /// When null, Update falls back to Res2Str("unused"); every row in _items passes null.
            /// </summary>
            public string UnusedText;

            public SettingItem(int address, int multiply, bool hasUnused, short unusedValue, string unusedText)
            {
                Address = address;
                Multiply = multiply;
                HasUnused = hasUnused;
                UnusedValue = unusedValue;
                UnusedText = unusedText;
            }
        }

        /// <summary>
        /// Row order is the link to the properties below: _values[i] is built from _items[i], so
        /// Setting_Temp reads 259 and SettingAlarm_HumiHigh (index 48) reads 256. The rows are not
        /// in address order, for example index 18 reads 334 and index 19 reads 333. Inserting or
        /// reordering a row moves every later property onto a different register.
        /// </summary>
        private static readonly SettingItem[] _items = new SettingItem[]
        {
            new SettingItem(259, 10, false, 0, null),
            new SettingItem(260, 10, false, 0, null),
            new SettingItem(261, 10, false, 0, null),
            new SettingItem(262, 10, false, 0, null),
            new SettingItem(263, 10, false, 0, null),
            new SettingItem(264, 10, false, 0, null),
            new SettingItem(248, 1, true, 0, null),
            new SettingItem(249, 1, true, 0, null),
            new SettingItem(253, 1, true, 0, null),
            new SettingItem(250, 1, true, 0, null),
            new SettingItem(251, 1, true, 0, null),
            new SettingItem(252, 1, true, 0, null),
            new SettingItem(373, 1, true, 0, null),
            new SettingItem(258, 10, true, 0, null),
            new SettingItem(329, 1, false, 0, null),
            new SettingItem(330, 1, false, 0, null),
            new SettingItem(331, 1, false, 0, null),
            new SettingItem(332, 1, false, 0, null),
            new SettingItem(334, 10, false, 0, null),
            new SettingItem(333, 10, false, 0, null),
            new SettingItem(336, 10, false, 0, null),
            new SettingItem(335, 10, false, 0, null),
            new SettingItem(365, 10, false, 0, null),
            new SettingItem(366, 10, false, 0, null),
            new SettingItem(367, 10, false, 0, null),
            new SettingItem(368, 10, false, 0, null),
            new SettingItem(312, 10, false, 0, null),
            new SettingItem(313, 10, false, 0, null),
            new SettingItem(356, 10, false, 0, null),
            new SettingItem(357, 10, false, 0, null),
            new SettingItem(358, 10, false, 0, null),
            new SettingItem(359, 10, false, 0, null),
            new SettingItem(360, 10, false, 0, null),
            new SettingItem(361, 10, false, 0, null),
            new SettingItem(294, 1, true, 0, null),
            new SettingItem(295, 1, true, 0, null),
            new SettingItem(296, 1, true, 0, null),
            new SettingItem(300, 1, true, 0, null),
            new SettingItem(301, 1, true, 0, null),
            new SettingItem(302, 1, true, 0, null),
            new SettingItem(303, 1, true, 0, null),
            new SettingItem(304, 1, true, 0, null),
            new SettingItem(306, 1, true, 0, null),
            new SettingItem(307, 1, true, 0, null),
            new SettingItem(308, 1, true, 0, null),
            new SettingItem(255, 10, true, -201, null),
            new SettingItem(254, 10, true, -201, null),
            new SettingItem(257, 10, true, 0, null),
            new SettingItem(256, 10, true, 0, null),
        };

        /// <summary>
        /// Each step uses two consecutive registers, so ten steps starting at 272 end at 272 + 2 ×
        /// 9 + 1 = 291.
        /// </summary>
        private const int STEP_COUNT = 10;

        /// <summary>
        /// Sized from _items so the two arrays stay index-aligned; its entries are null until Init
        /// or Update fills them.
        /// </summary>
        private string[] _values = new string[_items.Length];
        private byte[] _startHour = new byte[STEP_COUNT];
        private byte[] _startMin = new byte[STEP_COUNT];
        private byte[] _stopHour = new byte[STEP_COUNT];
        private byte[] _stopMin = new byte[STEP_COUNT];

        /// <summary>
        /// Index 0 holds the AO1 label, up to index 3 for AO4, each produced by AOTypeName.
        /// </summary>
        private string[] _aoType = new string[4];

        /// <summary>
        /// Update never writes this; Init resets it to false.
        /// </summary>
        public bool System_Halon { get; set; }

        /// <summary>
        /// AO1 to AO4 output type, registers 325 to 328, worded as the view's AO list gives the
        /// codes 0 to 8.
        /// </summary>
        public string SettingAO_AO1 { get { return _aoType[0]; } }
        public string SettingAO_AO2 { get { return _aoType[1]; } }
        public string SettingAO_AO3 { get { return _aoType[2]; } }
        public string SettingAO_AO4 { get { return _aoType[3]; } }
        public bool System_RemoteStop { get; set; }

        /// <summary>
        /// Each property returns the string built for its index in _items, and returns null before
        /// the first Init or Update.
        /// </summary>
        public string Setting_Temp { get { return _values[0]; } }
        public string Setting_Humi { get { return _values[1]; } }
        public string Setting_CoolingDev { get { return _values[2]; } }
        public string Setting_HeatingDev { get { return _values[3]; } }
        public string Setting_HumiDev { get { return _values[4]; } }
        public string Setting_DehumiDev { get { return _values[5]; } }
        public string SettingParam_OutageRecovery { get { return _values[6]; } }
        public string SettingParam_StopDelay { get { return _values[7]; } }
        public string SettingParam_PumpDown { get { return _values[8]; } }
        public string SettingParam_CoolingDelay { get { return _values[9]; } }
        public string SettingParam_HeatingDelay { get { return _values[10]; } }
        public string SettingParam_HumiDelay { get { return _values[11]; } }
        public string SettingParam_DamperDelay { get { return _values[12]; } }
        public string SettingParam_DehumiStopTemp { get { return _values[13]; } }
        public string SettingAO_AO1Cal { get { return _values[14]; } }
        public string SettingAO_AO2Cal { get { return _values[15]; } }
        public string SettingAO_AO3Cal { get { return _values[16]; } }
        public string SettingAO_AO4Cal { get { return _values[17]; } }
        public string SettingRecord_ControlTempUpper { get { return _values[18]; } }
        public string SettingRecord_ControlTempLower { get { return _values[19]; } }
        public string SettingRecord_ControlHumiUpper { get { return _values[20]; } }
        public string SettingRecord_ControlHumiLower { get { return _values[21]; } }
        public string SettingAO1output { get { return _values[22]; } }
        public string SettingAO2output { get { return _values[23]; } }
        public string SettingAO3output { get { return _values[24]; } }
        public string SettingAO4output { get { return _values[25]; } }
        public string SetttingSC_ControlTemp { get { return _values[26]; } }
        public string SetttingSC_ControlHumi { get { return _values[27]; } }
        public string SetttingSC_OATemp { get { return _values[28]; } }
        public string SetttingSC_OAHumi { get { return _values[29]; } }
        public string SetttingSC_EATemp { get { return _values[30]; } }
        public string SetttingSC_EAHumi { get { return _values[31]; } }
        public string SetttingSC_MixTemp { get { return _values[32]; } }
        public string SetttingSC_MixHumi { get { return _values[33]; } }
        public string SettingAlarm_SF { get { return _values[34]; } }
        public string SettingAlarm_RF { get { return _values[35]; } }
        public string SettingAlarm_Comp { get { return _values[36]; } }
        public string SettingAlarm_RH { get { return _values[37]; } }
        public string SettingAlarm_Humi { get { return _values[38]; } }
        public string SettingAlarm_WaterLeak { get { return _values[39]; } }
        public string SettingAlarm_DP { get { return _values[40]; } }
        public string SettingAlarm_WL { get { return _values[41]; } }
        public string SettingAlarm_Halon { get { return _values[42]; } }
        public string SettingAlarm_Remote { get { return _values[43]; } }
        public string SettingAlarm_COMP5 { get { return _values[44]; } }
        public string SettingAlarm_TempLow { get { return _values[45]; } }
        public string SettingAlarm_TempHigh { get { return _values[46]; } }
        public string SettingAlarm_HumiLow { get { return _values[47]; } }
        public string SettingAlarm_HumiHigh { get { return _values[48]; } }

        /// <summary>
        /// Step n reads index n - 1, so step 1 comes from register 272 (start) and 273 (stop); the
        /// bytes are returned as read, with no range check on hours or minutes.
        /// </summary>
        public byte Startstep1hours { get { return _startHour[0]; } }
        public byte Startstep1min { get { return _startMin[0]; } }
        public byte Stopstep1hours { get { return _stopHour[0]; } }
        public byte Stopstep1min { get { return _stopMin[0]; } }
        public byte Startstep2hours { get { return _startHour[1]; } }
        public byte Startstep2min { get { return _startMin[1]; } }
        public byte Stopstep2hours { get { return _stopHour[1]; } }
        public byte Stopstep2min { get { return _stopMin[1]; } }
        public byte Startstep3hours { get { return _startHour[2]; } }
        public byte Startstep3min { get { return _startMin[2]; } }
        public byte Stopstep3hours { get { return _stopHour[2]; } }
        public byte Stopstep3min { get { return _stopMin[2]; } }
        public byte Startstep4hours { get { return _startHour[3]; } }
        public byte Startstep4min { get { return _startMin[3]; } }
        public byte Stopstep4hours { get { return _stopHour[3]; } }
        public byte Stopstep4min { get { return _stopMin[3]; } }
        public byte Startstep5hours { get { return _startHour[4]; } }
        public byte Startstep5min { get { return _startMin[4]; } }
        public byte Stopstep5hours { get { return _stopHour[4]; } }
        public byte Stopstep5min { get { return _stopMin[4]; } }
        public byte Startstep6hours { get { return _startHour[5]; } }
        public byte Startstep6min { get { return _startMin[5]; } }
        public byte Stopstep6hours { get { return _stopHour[5]; } }
        public byte Stopstep6min { get { return _stopMin[5]; } }
        public byte Startstep7hours { get { return _startHour[6]; } }
        public byte Startstep7min { get { return _startMin[6]; } }
        public byte Stopstep7hours { get { return _stopHour[6]; } }
        public byte Stopstep7min { get { return _stopMin[6]; } }
        public byte Startstep8hours { get { return _startHour[7]; } }
        public byte Startstep8min { get { return _startMin[7]; } }
        public byte Stopstep8hours { get { return _stopHour[7]; } }
        public byte Stopstep8min { get { return _stopMin[7]; } }
        public byte Startstep9hours { get { return _startHour[8]; } }
        public byte Startstep9min { get { return _startMin[8]; } }
        public byte Stopstep9hours { get { return _stopHour[8]; } }
        public byte Stopstep9min { get { return _stopMin[8]; } }
        public byte Startstep10hours { get { return _startHour[9]; } }
        public byte Startstep10min { get { return _startMin[9]; } }
        public byte Stopstep10hours { get { return _stopHour[9]; } }
        public byte Stopstep10min { get { return _stopMin[9]; } }

        /// <summary>
        /// Every value is read from the same array before the one notification, so bindings refresh
        /// with a single snapshot's values.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty snapshot leaves every value from the previous call in place and
            // raises no notification.
            if (data == null) return;
            if (data.Length == 0) return;

            for (int i = 0; i < _items.Length; i++)
            {
                SettingItem item = _items[i];
                // Read as signed, so negative set points and the -201 marker arrive intact before
                // any scaling.
                short value = CalAddress.mGetConverterAddrToInt16(data, item.Address);
                // The unused test runs first, on the raw value, so a stored 0 on a scaled row such
                // as 258 shows the unused text and not "0.0". Otherwise a scale of 10 gives one
                // decimal: raw 235 becomes "23.5" and raw -5 becomes "-0.5", with the decimal
                // separator taken from the current culture.
                if (item.HasUnused && value == item.UnusedValue)
                    _values[i] = item.UnusedText ?? Res2Str("unused");
                else if (item.Multiply == 10)
                    _values[i] = string.Format("{0:F1}", value * 0.1);
                else
                    _values[i] = string.Format("{0}", value);
            }

            // Step i uses start register 272 + 2i and stop register 273 + 2i: step 4 (i = 3) reads
            // 278 and 279, and step 10 (i = 9) reads 290 and 291.
            for (int i = 0; i < STEP_COUNT; i++)
            {
                _startHour[i] = CalAddress.mGetConverterAddrToHighByte(data, 272 + i * 2);
                _startMin[i] = CalAddress.mGetConverterAddrToLowByte(data, 272 + i * 2);
                _stopHour[i] = CalAddress.mGetConverterAddrToHighByte(data, 273 + i * 2);
                _stopMin[i] = CalAddress.mGetConverterAddrToLowByte(data, 273 + i * 2);
            }

            // AO1 to AO4 read 325 to 328 in that order, and each code goes through AOTypeName.
            for (int i = 0; i < _aoType.Length; i++)
                _aoType[i] = AOTypeName(CalAddress.mGetConverterAddrToInt16(data, 325 + i));

            // The empty property name is the INotifyPropertyChanged convention for "all
            // properties", so one call refreshes every binding.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Codes 0 to 4 are localised through Res2Str and 5 to 8 are fixed two-letter names. Any
        /// other code, including a negative one, gives an empty string, so the view shows a blank
        /// label.
        /// </summary>
        private string AOTypeName(short code)
        {
            switch (code)
            {
                case 0: return Res2Str("cooling");
                case 1: return Res2Str("heating");
                case 2: return Res2Str("humidify");
                case 3: return Res2Str("temper");
                case 4: return Res2Str("humi");
                case 5: return "OA";
                case 6: return "EA";
                case 7: return "RA";
                case 8: return "SA";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Sets strings to empty rather than null, schedule bytes to 0 and the halon and
        /// remote-stop flags to false, then notifies once. Called before the first Update, it means
        /// no string property returns null.
        /// </summary>
        public void Init()
        {
            System_Halon = false;
            System_RemoteStop = false;
            for (int i = 0; i < _values.Length; i++)
                _values[i] = string.Empty;
            for (int i = 0; i < _aoType.Length; i++)
                _aoType[i] = string.Empty;
            for (int i = 0; i < STEP_COUNT; i++)
            {
                _startHour[i] = 0;
                _startMin[i] = 0;
                _stopHour[i] = 0;
                _stopMin[i] = 0;
            }

            OnPropertyChanged("");
        }
    }
}
