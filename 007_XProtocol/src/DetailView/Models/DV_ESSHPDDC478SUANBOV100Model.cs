/*
 * Reads the SUANBO controller's register buffer into second-valued delay texts and a power flag
 * for the detail view, and can clear them again. Update formats each of seventeen registers with
 * ValueWithUnused, derives the power flags from one bit, and ends with a single change
 * notification. Init empties the same properties and notifies once. Neither method calls a base
 * version.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the SUANBO heat pump DDC478 V1.0.0: the delay and detection times
    /// the view shows and hands to its setup (registers 263, 265 and 279-295, seconds, 0 unused,
    /// at the addresses the view's setup writes) and the power state (register 250 bit 0, the
    /// handler's running bit). The handler gives no register for the remote stop, the running
    /// status text or the hot spring output, so those stay at their defaults.
    /// </summary>
    public class DV_ESSHPDDC478SUANBOV100Model : DetailViewModelBase
    {
        /// <summary>
        /// These are auto-properties with public setters that start as empty text, and assigning
        /// them raises no notification. That is why Update and Init each call OnPropertyChanged
        /// once at the end.
        /// </summary>
        public string Param_OutageRecovery { get; set; } = string.Empty;
        public string Param_HeatPumpDelay { get; set; } = string.Empty;
        public string IS_HeatStorage { get; set; } = string.Empty;
        public string IS_CoolStorage { get; set; } = string.Empty;
        public string IS_WasteCoolWater { get; set; } = string.Empty;
        public string IS_WasteCircular { get; set; } = string.Empty;
        public string IS_HotWater_HotSpring { get; set; } = string.Empty;
        public string IS_HotSpring_HotWater { get; set; } = string.Empty;
        public string IS_HotSpring_HotSpring { get; set; } = string.Empty;
        public string IS_FCU_Cool_RunStop { get; set; } = string.Empty;
        public string IS_Floor_Heat_RunStop { get; set; } = string.Empty;
        public string IS_Floor_Heat_EOCR { get; set; } = string.Empty;
        public string IS_WasteWater1_RunStop { get; set; } = string.Empty;
        public string IS_WasteWater1_EOCR { get; set; } = string.Empty;
        public string IS_WasteWater2_RunStop { get; set; } = string.Empty;
        public string IS_WasteWater2_EOCR { get; set; } = string.Empty;
        public string IS_Remote { get; set; } = string.Empty;

        /// <summary>
        /// System_PWR_On and System_PWR_Off are copied from System_IsPower and its inverse, so
        /// after Update exactly one of them is true. Init sets both to false, a state Update never
        /// produces.
        /// </summary>
        public bool System_IsPower { get; set; }
        public bool System_PWR_On { get; set; }
        public bool System_PWR_Off { get; set; }
        public bool System_RemoteStop { get; set; }
        public bool Output_HotSpring { get; set; }
        public string LParam_RunningStatus { get; set; } = string.Empty;

        /// <summary>
        /// A null or empty buffer returns before any assignment or notification, so the view keeps
        /// showing the previous values.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Each register is read as unsigned 16-bit and formatted with the seconds unit, with 0
            // passed as the unused value. Registers 286 and 288 are skipped, so the run from 279
            // to 295 is not contiguous.
            Param_OutageRecovery = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 263), 0, Res2Str("sec"), 0);
            Param_HeatPumpDelay = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 265), 0, Res2Str("sec"), 0);
            IS_HeatStorage = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 279), 0, Res2Str("sec"), 0);
            IS_CoolStorage = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 280), 0, Res2Str("sec"), 0);
            IS_WasteCoolWater = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 281), 0, Res2Str("sec"), 0);
            IS_WasteCircular = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 282), 0, Res2Str("sec"), 0);
            IS_HotWater_HotSpring = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 283), 0, Res2Str("sec"), 0);
            IS_HotSpring_HotWater = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 284), 0, Res2Str("sec"), 0);
            IS_HotSpring_HotSpring = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 285), 0, Res2Str("sec"), 0);
            IS_FCU_Cool_RunStop = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 287), 0, Res2Str("sec"), 0);
            IS_Floor_Heat_RunStop = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 289), 0, Res2Str("sec"), 0);
            IS_Floor_Heat_EOCR = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 290), 0, Res2Str("sec"), 0);
            IS_WasteWater1_RunStop = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 291), 0, Res2Str("sec"), 0);
            IS_WasteWater1_EOCR = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 292), 0, Res2Str("sec"), 0);
            IS_WasteWater2_RunStop = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 293), 0, Res2Str("sec"), 0);
            IS_WasteWater2_EOCR = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 294), 0, Res2Str("sec"), 0);
            IS_Remote = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 295), 0, Res2Str("sec"), 0);

            // Only bit 0 of register 250 counts: a word of 0x0003 gives true and 0x0002 gives
            // false.
            System_IsPower = (CalAddress.mGetConverterAddrToUInt16(data, 250) & 0x0001) > 0;
            System_PWR_On = System_IsPower;
            System_PWR_Off = !System_IsPower;

            // An empty property name is the INotifyPropertyChanged convention for every property,
            // so one notification covers all the assignments above.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Resets the seventeen texts, the power flags and the three values Update never writes,
        /// then notifies once in the same way.
        /// </summary>
        public void Init()
        {
            Param_OutageRecovery = string.Empty;
            Param_HeatPumpDelay = string.Empty;
            IS_HeatStorage = string.Empty;
            IS_CoolStorage = string.Empty;
            IS_WasteCoolWater = string.Empty;
            IS_WasteCircular = string.Empty;
            IS_HotWater_HotSpring = string.Empty;
            IS_HotSpring_HotWater = string.Empty;
            IS_HotSpring_HotSpring = string.Empty;
            IS_FCU_Cool_RunStop = string.Empty;
            IS_Floor_Heat_RunStop = string.Empty;
            IS_Floor_Heat_EOCR = string.Empty;
            IS_WasteWater1_RunStop = string.Empty;
            IS_WasteWater1_EOCR = string.Empty;
            IS_WasteWater2_RunStop = string.Empty;
            IS_WasteWater2_EOCR = string.Empty;
            IS_Remote = string.Empty;

            System_IsPower = false;
            System_PWR_On = false;
            System_PWR_Off = false;
            System_RemoteStop = false;
            Output_HotSpring = false;
            LParam_RunningStatus = string.Empty;

            OnPropertyChanged("");
        }
    }
}
