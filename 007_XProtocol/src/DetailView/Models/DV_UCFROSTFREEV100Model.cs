/*
 * Turns one controller data block into display strings for a fixed list of settings. The static
 * _items table gives each row a register address, a scale and an optional unused value. Update
 * walks that table in order and writes the text for row i into _values[i], and each read-only
 * property returns one fixed slot of _values. Until Init or Update runs, each slot holds null.
 * Both methods end with a single change notification after every slot is written.
 */
using Common;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the UC frost-free V100. Update reads every setting the view shows and
    /// edits, at the address, scale and "unused" value its setup handlers use: a raw value equal
    /// to the unused value shows the same text the setup dialog offers for it (Res2Str("unused"),
    /// or "LP" for the pump-down time); a scale of 10 shows one decimal. No file gives a register
    /// for the remote stop, so System_RemoteStop stays false.
    /// </summary>
    public class DV_UCFROSTFREEV100Model : DetailViewModelBase
    {
        /// <summary>
        /// One table row: where a setting's raw value is read and how it becomes text. Rows are not
        /// changed after the static table is built.
        /// </summary>
        private class SettingItem
        {
            public int Address;
            /// <summary>
            /// Only 10 is treated specially: the raw value is in tenths and is shown with one
            /// decimal. Any other value, here always 1, prints the raw integer.
            /// </summary>
            public int Multiply;
            /// <summary>
            /// When false, the row has no unused text, so a raw value equal to UnusedValue is shown
            /// as a number. Rows 261 and 263 work this way, so a raw 0 there shows "0.0".
            /// </summary>
            public bool HasUnused;
            /// <summary>
            /// Compared against the raw register value before scaling, so -501 on a scale-10 row
            /// matches raw -501, not the displayed -50.1.
            /// </summary>
            public short UnusedValue;
            /// <summary>
            /// Text shown for the unused value. Null falls back to Res2Str("unused"), as in every
            /// row except register 290.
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
        /// The row index, not the address, ties a row to a property: index 0 feeds Set_Temp and
        /// index 41 feeds DischargeInj_StopTemp. Addresses are not in ascending order (272 comes
        /// before 270, 278 before 277), so inserting, removing or reordering rows shifts every
        /// property after that point.
        /// </summary>
        private static readonly SettingItem[] _items = new SettingItem[]
        {
            new SettingItem(261, 10, false, 0, null),
            new SettingItem(262, 10, true, 0, null),
            new SettingItem(263, 10, false, 0, null),
            new SettingItem(264, 1, true, 0, null),
            new SettingItem(267, 1, true, 0, null),
            new SettingItem(268, 1, true, 0, null),
            new SettingItem(269, 1, true, 0, null),
            new SettingItem(271, 1, true, 0, null),
            new SettingItem(272, 1, true, 0, null),
            new SettingItem(270, 1, true, 0, null),
            new SettingItem(273, 1, true, 0, null),
            new SettingItem(275, 1, true, 0, null),
            new SettingItem(278, 1, true, 0, null),
            new SettingItem(277, 1, true, 0, null),
            new SettingItem(279, 1, true, 0, null),
            new SettingItem(280, 1, true, 0, null),
            new SettingItem(281, 1, true, 0, null),
            new SettingItem(283, 1, true, 0, null),
            new SettingItem(284, 1, true, 0, null),
            new SettingItem(285, 1, true, 0, null),
            new SettingItem(288, 1, true, 0, null),
            new SettingItem(289, 1, true, 0, null),
            new SettingItem(290, 1, true, 0, "LP"),
            new SettingItem(319, 1, true, 0, null),
            new SettingItem(320, 1, true, 0, null),
            new SettingItem(321, 1, true, 0, null),
            new SettingItem(322, 1, true, 0, null),
            new SettingItem(323, 1, true, 0, null),
            new SettingItem(325, 1, true, 0, null),
            new SettingItem(326, 1, true, 0, null),
            new SettingItem(327, 1, true, 0, null),
            new SettingItem(329, 1, true, 0, null),
            new SettingItem(331, 1, true, 0, null),
            new SettingItem(332, 10, true, -501, null),
            new SettingItem(333, 10, true, -501, null),
            new SettingItem(334, 10, true, -501, null),
            new SettingItem(335, 10, true, -501, null),
            new SettingItem(336, 10, true, -11, null),
            new SettingItem(337, 10, true, -11, null),
            new SettingItem(338, 1, true, 0, null),
            new SettingItem(339, 10, true, -501, null),
            new SettingItem(341, 10, true, -501, null),
        };

        /// <summary>
        /// Sized from _items so each row has exactly one slot. Elements start null and are filled
        /// by Init or Update.
        /// </summary>
        private string[] _values = new string[_items.Length];

        /// <summary>
        /// Only Init sets this; Update leaves it unchanged.
        /// </summary>
        public bool System_RemoteStop { get; set; }

        /// <summary>
        /// Each property reads a fixed index into _values, and that index must match the row order
        /// in _items.
        /// </summary>
        public string Set_Temp { get { return _values[0]; } }
        public string Set_Dev_Cool { get { return _values[1]; } }
        public string Set_Dev_Heat { get { return _values[2]; } }
        public string UpTempDef_RunTime { get { return _values[3]; } }
        public string LowTempDef_SVTime { get { return _values[4]; } }
        public string LowTempDef_Cycle { get { return _values[5]; } }
        public string LowTempDef_LSV { get { return _values[6]; } }
        public string LowTempDef_Body1Time { get { return _values[7]; } }
        public string LowTempDef_Body2Time { get { return _values[8]; } }
        public string LowTempDef_HotgasPumpDown { get { return _values[9]; } }
        public string LowTempDef_GuideTime { get { return _values[10]; } }
        public string LowTempDef_Body2DelayTime { get { return _values[11]; } }
        public string LowTempDef_HotGasPumpDownDelay { get { return _values[12]; } }
        public string LowTempDef_GuideRunCondition { get { return _values[13]; } }
        public string LowTempDef_BlowDelay { get { return _values[14]; } }
        public string LowTempDef_FrostDelay { get { return _values[15]; } }
        public string LowTempDef_HighTempWarnDelay { get { return _values[16]; } }
        public string Param_ReturnPower { get { return _values[17]; } }
        public string Param_StopDelay { get { return _values[18]; } }
        public string Param_FanStepDelay { get { return _values[19]; } }
        public string Param_CoolDelay { get { return _values[20]; } }
        public string Param_HeatDelay { get { return _values[21]; } }
        public string Param_PumpDown { get { return _values[22]; } }
        public string DT_CoolerFan { get { return _values[23]; } }
        public string DT_Comp { get { return _values[24]; } }
        public string DT_LP { get { return _values[25]; } }
        public string DT_HP { get { return _values[26]; } }
        public string DT_BodyComp1 { get { return _values[27]; } }
        public string DT_HotGasPumpDown { get { return _values[28]; } }
        public string DT_GuideComp { get { return _values[29]; } }
        public string DT_CondenserFan1 { get { return _values[30]; } }
        public string DT_HeaterOverTemp { get { return _values[31]; } }
        public string DT_Remote { get { return _values[32]; } }
        public string SetAlarm_ControlLowTemp { get { return _values[33]; } }
        public string SetAlarm_ControlHighTemp { get { return _values[34]; } }
        public string SetAlarm_InhaleLowTemp { get { return _values[35]; } }
        public string SetAlarm_InhaleHighTemp { get { return _values[36]; } }
        public string SetAlarm_LP { get { return _values[37]; } }
        public string SetAlarm_HP { get { return _values[38]; } }
        public string SetAlarm_LPUnstable { get { return _values[39]; } }
        public string DischargeInj_Temp { get { return _values[40]; } }
        public string DischargeInj_StopTemp { get { return _values[41]; } }

        public void Update(Controller controller, byte[] data)
        {
            // A null or empty block returns before any slot is written and without a notification,
            // so the view keeps the last values shown.
            if (data == null) return;
            if (data.Length == 0) return;

            for (int i = 0; i < _items.Length; i++)
            {
                SettingItem item = _items[i];
                // Reads the register as a signed 16-bit value, so the scale-10 rows can go
                // negative; for example, raw -50 gives "-5.0".
                short value = CalAddress.mGetConverterAddrToInt16(data, item.Address);
                // The unused test runs before scaling. On the row for 290, raw 0 gives "LP"; on
                // the row for 262, raw 0 gives Res2Str("unused"); on the row for 332, raw -501
                // gives the unused text while raw 235 gives "23.5". The decimal separator follows
                // the current culture.
                if (item.HasUnused && value == item.UnusedValue)
                    _values[i] = item.UnusedText ?? Res2Str("unused");
                else if (item.Multiply == 10)
                    _values[i] = string.Format("{0:F1}", value * 0.1);
                else
                    _values[i] = string.Format("{0}", value);
            }

            // Raised once after the loop, so listeners see all slots from one block together
            // rather than a half-updated set.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Resets every slot to empty text and the remote stop flag to false, so the properties
        /// return an empty string rather than null.
        /// </summary>
        public void Init()
        {
            System_RemoteStop = false;
            // Loops over _values rather than _items; both have the same length.
            for (int i = 0; i < _values.Length; i++)
                _values[i] = string.Empty;

            OnPropertyChanged("");
        }
    }
}
