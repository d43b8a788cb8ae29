namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the DORTALIN 7000T air conditioner V3.1.1: the outputs the view
    /// hands to the animation. The handler gives no register for them, so Update leaves them at
    /// their defaults and only refreshes the bindings.
    /// </summary>
    public class DV_AirConDORTALIN7000TV311Model : DetailViewModelBase
    {
        public bool Output_Airblower { get; set; }
        public bool Output_Comp1 { get; set; }
        public bool Output_Comp2 { get; set; }
        public bool Output_SV1 { get; set; }
        public bool Output_SV2 { get; set; }
        public bool Output_Heater1 { get; set; }
        public bool Output_Heater2 { get; set; }
        public bool Output_Heater3 { get; set; }
        public bool Output_Heater4 { get; set; }
        public bool Output_Heater5 { get; set; }
        public bool Output_Humidifier1 { get; set; }
        public bool Output_Humidifier2 { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            OnPropertyChanged("");
        }

        public void Init()
        {
            Output_Airblower = false;
            Output_Comp1 = false;
            Output_Comp2 = false;
            Output_SV1 = false;
            Output_SV2 = false;
            Output_Heater1 = false;
            Output_Heater2 = false;
            Output_Heater3 = false;
            Output_Heater4 = false;
            Output_Heater5 = false;
            Output_Humidifier1 = false;
            Output_Humidifier2 = false;

            OnPropertyChanged("");
        }
    }
}
