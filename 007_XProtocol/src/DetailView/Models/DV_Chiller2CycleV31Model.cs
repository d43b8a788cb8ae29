namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the 2-cycle chiller V3.1: Update reads the output bits the view
    /// animates. data[66] holds the run state with pump (0x02), compressor 1 (0x04), solenoid
    /// valve 1 (0x08) and room heater (0x20); data[65] holds compressor 2 (0x01) and solenoid
    /// valve 2 (0x02), as the handler and the V2.9 view read them.
    /// </summary>
    public class DV_Chiller2CycleV31Model : DetailViewModelBase
    {
        public bool System_Pump { get; set; }
        public bool System_Comp1 { get; set; }
        public bool System_Comp2 { get; set; }
        public bool System_SV1 { get; set; }
        public bool System_SV2 { get; set; }
        public bool System_RoomHeater { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length <= 66) return;

            System_Pump = (data[66] & 0x02) > 0;
            System_Comp1 = (data[66] & 0x04) > 0;
            System_SV1 = (data[66] & 0x08) > 0;
            System_RoomHeater = (data[66] & 0x20) > 0;
            System_Comp2 = (data[65] & 0x01) > 0;
            System_SV2 = (data[65] & 0x02) > 0;

            OnPropertyChanged("");
        }

        public void Init()
        {
            System_Pump = false;
            System_Comp1 = false;
            System_Comp2 = false;
            System_SV1 = false;
            System_SV2 = false;
            System_RoomHeater = false;

            OnPropertyChanged("");
        }
    }
}
