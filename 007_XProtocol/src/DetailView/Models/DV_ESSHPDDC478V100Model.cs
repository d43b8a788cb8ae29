/*
 * Turns a controller's register buffer into display values for a heat pump detail view. Update
 * pulls the analog readings into a fixed array and scalar properties, then hands a static table of
 * setting descriptors to ReadSettings, which formats each register into a parallel string array.
 * The read-only setting properties index that array by position. Init clears the same state to
 * zeros and empty strings, and both methods end with one change notification so bound views
 * refresh together. AnalogNameChangeMode only stores a run mode in a field.
 */
using Facilities;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the ESS heat pump DDC478 V100. Update reads the live values the
    /// diagram shows as the handler logs them (AI1 to AI8 at 213 to 220, superheat 238, high
    /// pressure 239 and low pressure 240, all signed tenths) and every setting the view shows and
    /// edits, at the address, scale and "unused" value its setup handlers use (a raw value equal
    /// to the unused value shows Res2Str("unused"); a scale of 10 shows one decimal). No file
    /// gives a register for the outputs (4-way, compressor, fans) or says which expansion channel
    /// (229 to 231) carries the cooling-water in/out and PHE2 temperatures, so those keep their
    /// defaults.
    /// </summary>
    public class DV_ESSHPDDC478V100Model : DetailViewModelBase
    {
        /// <summary>
        /// Describes one setting register: where to read it, how to scale it and which raw value
        /// means the setting is switched off. It is protected so a derived model can build its own
        /// table and pass it to ReadSettings.
        /// </summary>
        protected class SettingItem
        {
            public int Address;
            /// <summary>
            /// Only 10 changes the formatting in ReadSettings; any other value, including 1, prints
            /// the raw integer.
            /// </summary>
            public int Multiply;
            /// <summary>
            /// When false, UnusedValue is ignored, so a raw value equal to it still prints as a
            /// number.
            /// </summary>
            public bool HasUnused;
            public short UnusedValue;
            /// <summary>
            /// Null in every entry of the table below, so ReadSettings falls back to the localized
            /// "unused" text for all of them.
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
        /// Order matters: entry i fills _values[i], and each setting property reads a fixed index.
        /// Inserting, removing or swapping an entry shifts which register every later property
        /// shows. Example: 0x198 with scale 10 and unused value -11 shows the unused text for raw
        /// -11 and "23.5" for raw 235.
        /// </summary>
        private static readonly SettingItem[] _items = new SettingItem[]
        {
            new SettingItem(306, 1, true, 0, null),
            new SettingItem(308, 1, true, 0, null),
            new SettingItem(309, 1, true, 0, null),
            new SettingItem(315, 10, true, 0, null),
            new SettingItem(316, 10, false, 0, null),
            new SettingItem(317, 10, true, 0, null),
            new SettingItem(318, 10, false, 0, null),
            new SettingItem(0x0192, 1, true, 0, null),
            new SettingItem(0x0194, 1, true, 0, null),
            new SettingItem(0x197, 1, false, 0, null),
            new SettingItem(0x0193, 1, true, 0, null),
            new SettingItem(0x196, 1, false, 0, null),
            new SettingItem(0x198, 10, true, -11, null),
            new SettingItem(0x199, 10, true, -11, null),
            new SettingItem(0x19B, 10, false, 0, null),
            new SettingItem(0x19A, 10, true, -11, null),
            new SettingItem(0x18E, 10, true, -11, null),
            new SettingItem(0x1A8, 1, true, 0, null),
            new SettingItem(0x1AA, 1, true, 0, null),
            new SettingItem(0x1AD, 1, false, 0, null),
            new SettingItem(0x1A9, 1, true, 0, null),
            new SettingItem(0x1AC, 1, false, 0, null),
            new SettingItem(0x1AE, 10, true, -11, null),
            new SettingItem(0x1AF, 10, true, -11, null),
            new SettingItem(0x1B1, 10, false, 0, null),
            new SettingItem(0x1B0, 10, true, -11, null),
            new SettingItem(322, 10, true, 0, null),
            new SettingItem(0x141, 1, true, 0, null),
            new SettingItem(0x144, 1, true, 0, null),
            new SettingItem(0x145, 10, true, -401, null),
            new SettingItem(0x1B8, 10, true, -11, null),
            new SettingItem(0x161, 1, true, 0, null),
            new SettingItem(0x162, 1, true, 0, null),
            new SettingItem(0x163, 1, true, 0, null),
            new SettingItem(0x164, 1, true, 0, null),
            new SettingItem(0x165, 1, true, 0, null),
            new SettingItem(0x166, 1, true, 0, null),
            new SettingItem(0x167, 1, true, 0, null),
            new SettingItem(0x168, 1, true, 0, null),
            new SettingItem(0x169, 1, true, 0, null),
            new SettingItem(0x16C, 1, true, 0, null),
            new SettingItem(0x174, 10, true, 0, null),
            new SettingItem(0x173, 10, true, 0, null),
            new SettingItem(0x175, 10, true, 0, null),
            new SettingItem(0x176, 10, true, 0, null),
            new SettingItem(0x179, 10, true, 0, null),
            new SettingItem(0x17A, 10, true, 0, null),
            new SettingItem(0x1B6, 10, true, -501, null),
        };

        /// <summary>
        /// Number of analog inputs, read from consecutive registers starting at 213, and the length
        /// of _ai.
        /// </summary>
        private const int AI_COUNT = 8;

        /// <summary>
        /// Sized from the static table, so there is one slot per entry. Entries stay null until
        /// Init or Update runs, and until then the setting properties return null.
        /// </summary>
        private string[] _values = new string[_items.Length];
        /// <summary>
        /// Holds the scaled AI readings; D_AI1 to D_AI8 read slots 0 to 7.
        /// </summary>
        private double[] _ai = new double[AI_COUNT];
        private ESSHeatpumpV600Model.eModeRunMode _runMode;

        /// <summary>
        /// Getter-only views over _ai, so only Update and Init change them.
        /// </summary>
        public double D_AI1 { get { return _ai[0]; } }
        public double D_AI2 { get { return _ai[1]; } }
        public double D_AI3 { get { return _ai[2]; } }
        public double D_AI4 { get { return _ai[3]; } }
        public double D_AI5 { get { return _ai[4]; } }
        public double D_AI6 { get { return _ai[5]; } }
        public double D_AI7 { get { return _ai[6]; } }
        public double D_AI8 { get { return _ai[7]; } }
        public double D_SuperHeat { get; set; }
        public double D_HP { get; set; }
        public double D_LP { get; set; }
        /// <summary>
        /// Nothing in Update sets these from the buffer; only Init writes them, always to zero.
        /// </summary>
        public double D_CoolingWaterInTemp { get; set; }
        public double D_CoolingWaterOutTemp { get; set; }
        public double D_PHE2OutTemp { get; set; }

        /// <summary>
        /// Like the temperatures above, these are set only by Init, to false.
        /// </summary>
        public bool Output_4ways { get; set; }
        public bool Output_Comp { get; set; }
        public bool Output_Fan1 { get; set; }
        public bool Output_Fan2 { get; set; }

        /// <summary>
        /// Each index must match the position of its register in _items: index 0 is register 306
        /// and index 47 is 0x1B6.
        /// </summary>
        public string Param_OutageRecovery { get { return _values[0]; } }
        public string Param_RestartDelay { get { return _values[1]; } }
        public string Param_FourWaysSwitchingDelay { get { return _values[2]; } }
        public string Param_INJTemp { get { return _values[3]; } }
        public string Param_INJDev { get { return _values[4]; } }
        public string Param_DRHTemp { get { return _values[5]; } }
        public string Param_DRHDev { get { return _values[6]; } }
        public string OP_Cooling_Output { get { return _values[7]; } }
        public string OP_Cooling_Comp { get { return _values[8]; } }
        public string OP_Cooling_Comp_Stop { get { return _values[9]; } }
        public string OP_Cooling_Fan { get { return _values[10]; } }
        public string OP_Cooling_Fan_Stop { get { return _values[11]; } }
        public string OP_Cooling_HPS { get { return _values[12]; } }
        public string OP_Cooling_HPC { get { return _values[13]; } }
        public string OP_Cooling_HPC_Dev { get { return _values[14]; } }
        public string OP_Cooling_LPS { get { return _values[15]; } }
        public string OP_Heating_HPC { get { return _values[16]; } }
        public string OP_Defrost_Output { get { return _values[17]; } }
        public string OP_Defrost_Comp { get { return _values[18]; } }
        public string OP_Defrost_Comp_Stop { get { return _values[19]; } }
        public string OP_Defrost_Fan { get { return _values[20]; } }
        public string OP_Defrost_Fan_Stop { get { return _values[21]; } }
        public string OP_Defrost_HPS { get { return _values[22]; } }
        public string OP_Defrost_HPC { get { return _values[23]; } }
        public string OP_Defrost_HPC_Dev { get { return _values[24]; } }
        public string OP_Defrost_LPS { get { return _values[25]; } }
        public string DC_OATemp { get { return _values[26]; } }
        public string DC_DefrostStandby { get { return _values[27]; } }
        public string DC_DefrostMax { get { return _values[28]; } }
        public string DC_CoilInFinish { get { return _values[29]; } }
        public string DC_HPFinish { get { return _values[30]; } }
        public string IS_Pump { get { return _values[31]; } }
        public string IS_Fan1 { get { return _values[32]; } }
        public string IS_Fan2 { get { return _values[33]; } }
        public string IS_Comp { get { return _values[34]; } }
        public string IS_WFS1 { get { return _values[35]; } }
        public string IS_WFS2 { get { return _values[36]; } }
        public string IS_NPR { get { return _values[37]; } }
        public string IS_Def { get { return _values[38]; } }
        public string IS_OCS { get { return _values[39]; } }
        public string IS_Remote { get { return _values[40]; } }
        public string AS_HeatingWaterOutHighTemp { get { return _values[41]; } }
        public string AS_CoolingWaterOutLowTemp { get { return _values[42]; } }
        public string AS_HeatingWaterOutLowTemp { get { return _values[43]; } }
        public string AS_CoolingWaterOutHighTemp { get { return _values[44]; } }
        public string AS_OAInhaleTempDiff { get { return _values[45]; } }
        public string AS_DischargeTemp { get { return _values[46]; } }
        public string AS_Freeze { get { return _values[47]; } }

        /// <summary>
        /// Records the run mode the view derived from the controller (cooling water, heating water
        /// or heat source), which decides what the AI channels stand for.
        /// </summary>
        public void AnalogNameChangeMode(ESSHeatpumpV600Model.eModeRunMode mode)
        {
            // Only stored here; neither Update nor Init reads or resets it, so the mode survives
            // Init.
            _runMode = mode;
        }

        /// <summary>
        /// Fills values[i] from the register of items[i]: the unused text when the raw value is the
        /// item's unused value, one decimal for a scale of 10, else the raw number.
        /// </summary>
        protected void ReadSettings(byte[] data, SettingItem[] items, string[] values)
        {
            // items and values must be parallel, and values at least as long as items, or the
            // indexer throws.
            for (int i = 0; i < items.Length; i++)
            {
                SettingItem item = items[i];
                // The register is read as a signed 16-bit value, so raw words above 0x7FFF come
                // out negative. That is how unused markers such as -11 and -401 can match.
                short value = CalAddress.mGetConverterAddrToInt16(data, item.Address);
                // The unused check runs before scaling, so a matching raw value never prints as a
                // number. Example: 0x145 with raw -401 shows the unused text, while raw -400 shows
                // "-40.0" (decimal separator per current culture).
                if (item.HasUnused && value == item.UnusedValue)
                    values[i] = item.UnusedText ?? Res2Str("unused");
                else if (item.Multiply == 10)
                    values[i] = string.Format("{0:F1}", value * 0.1);
                else
                    values[i] = string.Format("{0}", value);
            }
        }

        /// <summary>
        /// Virtual so a derived model can read more; an override that still calls this keeps the AI
        /// and setting reads.
        /// </summary>
        public virtual void Update(byte[] data)
        {
            // A null or empty buffer leaves every property at its previous value and raises no
            // notification.
            if (data == null) return;
            if (data.Length == 0) return;

            // Registers 213 to 220 map to D_AI1 to D_AI8: raw 235 becomes 23.5 and raw -50 becomes
            // -5.0.
            for (int i = 0; i < AI_COUNT; i++)
                _ai[i] = CalAddress.mGetConverterAddrToInt16(data, 213 + i) * 0.1;
            D_SuperHeat = CalAddress.mGetConverterAddrToInt16(data, 238) * 0.1;
            D_HP = CalAddress.mGetConverterAddrToInt16(data, 239) * 0.1;
            D_LP = CalAddress.mGetConverterAddrToInt16(data, 240) * 0.1;

            // Runs after the analog reads and before the notification, so one refresh shows both
            // sets of values from the same buffer.
            ReadSettings(data, _items, _values);

            // An empty property name tells bindings that every property may have changed. This
            // covers the getter-only properties, which have no setters to raise their own events.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Virtual like Update; it resets readings and settings but not the stored run mode.
        /// </summary>
        public virtual void Init()
        {
            for (int i = 0; i < AI_COUNT; i++)
                _ai[i] = 0;
            D_SuperHeat = 0;
            D_HP = 0;
            D_LP = 0;
            D_CoolingWaterInTemp = 0;
            D_CoolingWaterOutTemp = 0;
            D_PHE2OutTemp = 0;
            Output_4ways = false;
            Output_Comp = false;
            Output_Fan1 = false;
            Output_Fan2 = false;
            // Settings become empty strings, unlike the nulls they hold before the first Init or
            // Update.
            for (int i = 0; i < _values.Length; i++)
                _values[i] = string.Empty;

            OnPropertyChanged("");
        }
    }
}
