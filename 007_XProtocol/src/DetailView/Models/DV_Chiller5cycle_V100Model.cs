using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the 5-cycle chiller V100: the flags the view copies to its animation
    /// and blink timer. As in the 4-cycle chiller model, the halon alarm is bit 0x01 of the byte at
    /// register 245's position (the handler's alarm list leaves that bit free). No file gives a
    /// register for the remote stop, the outputs or the cooling/heating state, so those stay false.
    /// </summary>
    public class DV_Chiller5cycle_V100Model : DetailViewModelBase
    {
        public bool System_RemoteStop { get; set; }
        public bool Alarm_Halon { get; set; }
        public bool Output_Comp1 { get; set; }
        public bool Output_Comp2 { get; set; }
        public bool Output_Comp3 { get; set; }
        public bool Output_Comp4 { get; set; }
        public bool Output_Comp5 { get; set; }
        public bool Output_MainPump { get; set; }
        public bool Output_SubPump { get; set; }
        public bool Output_CirculationPump { get; set; }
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
            Output_Comp1 = Output_Comp2 = Output_Comp3 = Output_Comp4 = Output_Comp5 = false;
            Output_MainPump = Output_SubPump = Output_CirculationPump = false;
            System_Cooling = false;
            System_Heating = false;
            OnPropertyChanged("");
        }
    }
}
