namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the two-cycle air conditioner V100 view (nothing defined it): the output flags the
    /// view copies to its animation. The controller's handler names only the run bit (register
    /// 246, bit 0) and the alarm word (247); no file gives the register of the blower,
    /// compressor, solenoid valve or heater outputs, so those stay off.
    /// </summary>
    public class DV_AirConTwoSTech_V100Model : DetailViewModelBase
    {
        public bool Output_Airblower1 { get; set; }
        public bool Output_Airblower2 { get; set; }
        public bool Output_Comp1 { get; set; }
        public bool Output_Comp2 { get; set; }
        public bool Output_SV1 { get; set; }
        public bool Output_SV2 { get; set; }
        public bool Output_Heating { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            OnPropertyChanged("");
        }

        public void Init()
        {
            Output_Airblower1 = false;
            Output_Airblower2 = false;
            Output_Comp1 = false;
            Output_Comp2 = false;
            Output_SV1 = false;
            Output_SV2 = false;
            Output_Heating = false;

            OnPropertyChanged("");
        }
    }
}
