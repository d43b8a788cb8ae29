using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the Fentemex cooling tower V1.0.0: Update reads the control sensor
    /// (register 207: 0 inlet, 1 outlet, as the handler and the view's setting read it) and
    /// shows it as the text the view compares with. The handler gives no register for the pump,
    /// blower and heater outputs, so those stay at their defaults.
    /// </summary>
    public class DV_CoolingTowerFentemexEngV100Model : DetailViewModelBase
    {
        public string Param_ControlTemp { get; set; } = string.Empty;

        public bool Output_BrineMainPump { get; set; }
        public bool Output_BrineSubPump { get; set; }
        public bool Output_CoolantMainPump { get; set; }
        public bool Output_CoolantSubPump { get; set; }
        public bool Output_Airblower { get; set; }
        public bool Output_Heater { get; set; }
        public bool Output_FreezeHeater { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            int value = CalAddress.mGetConverterAddrToInt16(data, 207);
            Param_ControlTemp = value == 0 ? Res2Str("inlet_temper") : Res2Str("outlet_temper");

            OnPropertyChanged("");
        }

        public void Init()
        {
            Param_ControlTemp = string.Empty;
            Output_BrineMainPump = false;
            Output_BrineSubPump = false;
            Output_CoolantMainPump = false;
            Output_CoolantSubPump = false;
            Output_Airblower = false;
            Output_Heater = false;
            Output_FreezeHeater = false;

            OnPropertyChanged("");
        }
    }
}
