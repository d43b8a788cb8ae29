/*
 * Turns a raw byte buffer into bindable values for one detail view. Update decodes settings and
 * schedule entries at fixed addresses through CalAddress, then raises a single change
 * notification. Init zeroes every value and also notifies. Per-day schedule values live in three
 * parallel seven-slot arrays indexed from Sunday as 0, and read-only day properties expose them.
 * Within this class, the output flags are only ever set back to false by Init.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the HVAC DDC478 C3H2SF2 V100. Update reads, at the addresses the view
    /// writes, the cooling/heating/humidifying step settings (0x10D, 0x10F, 0x110, codes as the
    /// view's lists give them), the weekly schedule (start times 0x113 to 0x119, end times 0x11A
    /// to 0x120 and enable flags 0x121 to 0x127, Sunday first) and the schedule use flag (0x16E).
    /// No file gives a register for the outputs the animation shows, so those stay false.
    /// </summary>
    public class DV_HVACDDC478_PellaRix_C3H2SF2_V100Model : DetailViewModelBase
    {
        /// <summary>
        /// Sets the length of all three schedule arrays and the bound of both loops, so the day
        /// properties' indexes 0 to 6 stay in range.
        /// </summary>
        private const int DAY_COUNT = 7;

        /// <summary>
        /// Only Update and Init write these arrays, and the day properties have no setters, so
        /// bindings see new values only through the notification those methods raise.
        /// </summary>
        private int[] _scheduleStart = new int[DAY_COUNT];
        private int[] _scheduleStop = new int[DAY_COUNT];
        private bool[] _scheduleEnable = new bool[DAY_COUNT];

        /// <summary>
        /// Update never assigns these flags; they change only through their public setters or Init.
        /// </summary>
        public bool Output_Comp1 { get; set; }
        public bool Output_Comp2 { get; set; }
        public bool Output_Comp3 { get; set; }
        public bool Output_Heater1 { get; set; }
        public bool Output_Heater2 { get; set; }
        public bool Output_Humi1 { get; set; }
        public bool Output_Humi2 { get; set; }
        public bool Output_SF1 { get; set; }
        public bool Output_SF2 { get; set; }
        public bool Output_RF { get; set; }

        public int SettingOS_CoolingStep_Numeric { get; set; }
        public int SettingOS_HeatingStep_Numeric { get; set; }
        public int SettingOS_HumiStep_Numeric { get; set; }

        public bool Schedule_Enable { get; set; }
        /// <summary>
        /// Each day reads a fixed slot; for example, Wednesday is slot 3.
        /// </summary>
        public int Schedule_Start_Sunday { get { return _scheduleStart[0]; } }
        public int Schedule_Stop_Sunday { get { return _scheduleStop[0]; } }
        public bool Schedule_Enable_Sunday { get { return _scheduleEnable[0]; } }
        public int Schedule_Start_Monday { get { return _scheduleStart[1]; } }
        public int Schedule_Stop_Monday { get { return _scheduleStop[1]; } }
        public bool Schedule_Enable_Monday { get { return _scheduleEnable[1]; } }
        public int Schedule_Start_Tuesday { get { return _scheduleStart[2]; } }
        public int Schedule_Stop_Tuesday { get { return _scheduleStop[2]; } }
        public bool Schedule_Enable_Tuesday { get { return _scheduleEnable[2]; } }
        public int Schedule_Start_Wednesday { get { return _scheduleStart[3]; } }
        public int Schedule_Stop_Wednesday { get { return _scheduleStop[3]; } }
        public bool Schedule_Enable_Wednesday { get { return _scheduleEnable[3]; } }
        public int Schedule_Start_Thursday { get { return _scheduleStart[4]; } }
        public int Schedule_Stop_Thursday { get { return _scheduleStop[4]; } }
        public bool Schedule_Enable_Thursday { get { return _scheduleEnable[4]; } }
        public int Schedule_Start_Friday { get { return _scheduleStart[5]; } }
        public int Schedule_Stop_Friday { get { return _scheduleStop[5]; } }
        public bool Schedule_Enable_Friday { get { return _scheduleEnable[5]; } }
        public int Schedule_Start_Saturday { get { return _scheduleStart[6]; } }
        public int Schedule_Stop_Saturday { get { return _scheduleStop[6]; } }
        public bool Schedule_Enable_Saturday { get { return _scheduleEnable[6]; } }

        /// <summary>
        /// Each value is read from its own address in the buffer; shorter buffers are not checked
        /// here.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty buffer leaves every earlier value in place and raises no
            // notification.
            if (data == null) return;
            if (data.Length == 0) return;

            SettingOS_CoolingStep_Numeric = CalAddress.mGetConverterAddrToInt16(data, 0x10D);
            SettingOS_HeatingStep_Numeric = CalAddress.mGetConverterAddrToInt16(data, 0x10F);
            SettingOS_HumiStep_Numeric = CalAddress.mGetConverterAddrToInt16(data, 0x110);

            // Each day's address is its base plus the day index; for example, Tuesday (i = 2)
            // reads start 0x115, stop 0x11C and enable 0x123.
            for (int i = 0; i < DAY_COUNT; i++)
            {
                _scheduleStart[i] = CalAddress.mGetConverterAddrToInt16(data, 0x113 + i);
                _scheduleStop[i] = CalAddress.mGetConverterAddrToInt16(data, 0x11A + i);
                // Any nonzero value counts as enabled, not only 1.
                _scheduleEnable[i] = CalAddress.mGetConverterAddrToInt16(data, 0x121 + i) != 0;
            }
            // This global flag is stored apart from the per-day enables and is not combined with
            // them here.
            Schedule_Enable = CalAddress.mGetConverterAddrToInt16(data, 0x16E) != 0;

            // One notification with an empty name stands in for one per property, because the day
            // properties have no setters of their own to raise it.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Resets outputs too, which Update leaves untouched.
        /// </summary>
        public void Init()
        {
            Output_Comp1 = false;
            Output_Comp2 = false;
            Output_Comp3 = false;
            Output_Heater1 = false;
            Output_Heater2 = false;
            Output_Humi1 = false;
            Output_Humi2 = false;
            Output_SF1 = false;
            Output_SF2 = false;
            Output_RF = false;
            SettingOS_CoolingStep_Numeric = 0;
            SettingOS_HeatingStep_Numeric = 0;
            SettingOS_HumiStep_Numeric = 0;
            Schedule_Enable = false;
            // Clears in place rather than reallocating, so the arrays the day properties read stay
            // the same objects.
            for (int i = 0; i < DAY_COUNT; i++)
            {
                _scheduleStart[i] = 0;
                _scheduleStop[i] = 0;
                _scheduleEnable[i] = false;
            }

            // Notifies after all fields are reset, so listeners never see a half-cleared state.
            OnPropertyChanged("");
        }
    }
}
