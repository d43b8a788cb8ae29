namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the 4-cycle chiller V1.2.0 (and the base of the MeldaLio OEM model):
    /// the states the view hands to the animation. Neither the handler nor the siblings give the
    /// registers of the compressor outputs, the cooling/heating mode or the remote stop, so Update
    /// leaves those at their defaults and only refreshes the bindings.
    /// </summary>
    public class DV_Chiller4cycle_V120Model : DetailViewModelBase
    {
        public bool System_RemoteStop { get; set; }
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

            OnPropertyChanged("");
        }

        public void Init()
        {
            System_RemoteStop = false;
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
