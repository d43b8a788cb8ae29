using System;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of DV_AHDDC201V150. Registers as PT_AHDDC201V150 reads them: 251 temperature, 252
    /// defrost temperature (shown only when the defrost-method setting 225 is not 0), 200 mode.
    /// </summary>
    public class DV_AHDDC201V150Model : DetailViewModelBase
    {
        public double Temp { get; set; }
        public double DefrostTemp { get; set; }
        public bool ShowDefrostTemp { get; set; }

        private string _setting_Mode = string.Empty;
        public string Setting_Mode
        {
            get { return _setting_Mode; }
            set { _setting_Mode = value; OnPropertyChanged("Setting_Mode"); }
        }

        public void Update(byte[] data)
        {
            Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 251) * 0.1;
            ShowDefrostTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 225) != 0;
            DefrostTemp = ShowDefrostTemp ? Util.CalAddress.mGetConverterAddrToInt16(data, 252) * 0.1 : 0;
            // Register 200 as the handler logs it: 0 constant temp/dehumi, 1 heating, else cooling.
            ushort mode = Util.CalAddress.mGetConverterAddrToUInt16(data, 200);
            if (mode == 0) Setting_Mode = Res2Str("constant_temp_dehumi");
            else if (mode == 1) Setting_Mode = Res2Str("heating_mode");
            else Setting_Mode = Res2Str("cooling_mode");
        }

        public void Init()
        {
            Temp = 0;
            DefrostTemp = 0;
            ShowDefrostTemp = false;
            Setting_Mode = string.Empty;
        }
    }
}
