using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the 4-cycle chiller V136: the flags the view copies to its animation
    /// and blink timer. Update reads the halon alarm as the handler does (register 245, bit 0x01 of
    /// the byte at the register's position). No file gives a register for the remote stop, the
    /// compressor outputs or the cooling/heating state, so those stay false.
    /// </summary>
    public class DV_Chiller4cycle_V136Model : DetailViewModelBase
    {
        public bool System_RemoteStop { get; set; }
        public bool Alarm_Halon { get; set; }
        public bool Output_Comp1 { get; set; }
        public bool Output_Comp2 { get; set; }
        public bool Output_Comp3 { get; set; }
        public bool Output_Comp4 { get; set; }
        public bool System_Cooling { get; set; }
        public bool System_Heating { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            int pos = CalAddress.mGetConverterAddressPos(245);
            Alarm_Halon = ((data[pos + 0] & 0x01) > 0); // 245.0 halon

            OnPropertyChanged("");
        }

        public void Init()
        {
            System_RemoteStop = false;
            Alarm_Halon = false;
            Output_Comp1 = false;
            Output_Comp2 = false;
            Output_Comp3 = false;
            Output_Comp4 = false;
            System_Cooling = false;
            System_Heating = false;

            OnPropertyChanged("");
        }
    }
}
