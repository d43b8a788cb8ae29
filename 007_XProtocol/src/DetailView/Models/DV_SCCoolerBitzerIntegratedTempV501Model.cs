using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the SC cooler (Bitzer integrated, temperature) V501. Update reads the
    /// drive type at 224 as the handler words it (0 OFF, 1 pump, 2 fan) and the 50% compressor
    /// use flag at 229 (not 0 = used), which the view's setup lists use. No file gives a register
    /// for the output states the animations show, so those stay false.
    /// </summary>
    public class DV_SCCoolerBitzerIntegratedTempV501Model : DetailViewModelBase
    {
        private string _paramStartType = string.Empty;
        public string Param_StartType
        {
            get { return _paramStartType; }
            set { _paramStartType = value; }
        }

        public bool IsStartTypeFan { get; set; }
        public bool SettingComp50p_Enable { get; set; }

        public bool Output_Pump { get; set; }
        public bool Output_MC1 { get; set; }
        public bool Output_MC2 { get; set; }
        public bool Output_LSV { get; set; }
        public bool Output_DH { get; set; }
        public bool Output_Fan { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            short startType = CalAddress.mGetConverterAddrToInt16(data, 224);
            if (startType == 0)
                Param_StartType = "OFF";
            else if (startType == 1)
                Param_StartType = Res2Str("pump");
            else
                Param_StartType = Res2Str("fan");
            IsStartTypeFan = (startType != 0 && startType != 1);

            SettingComp50p_Enable = CalAddress.mGetConverterAddrToInt16(data, 229) != 0;

            OnPropertyChanged("");
        }

        public void Init()
        {
            Param_StartType = string.Empty;
            IsStartTypeFan = false;
            SettingComp50p_Enable = false;
            Output_Pump = false;
            Output_MC1 = false;
            Output_MC2 = false;
            Output_LSV = false;
            Output_DH = false;
            Output_Fan = false;

            OnPropertyChanged("");
        }
    }
}
