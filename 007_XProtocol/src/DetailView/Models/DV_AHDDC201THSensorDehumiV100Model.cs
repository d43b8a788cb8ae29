using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the AH DDC201 TH-sensor dehumidifier V100. Update reads what the
    /// handler's controller item shows: temperature 251, humidity 266 and defrost temperature 252
    /// (signed tenths; the defrost sensor counts only when register 225 is not 0), and the mode at
    /// 200 as the handler words it (0 constant-temperature dehumidify, 1 heating, else cooling).
    /// </summary>
    public class DV_AHDDC201THSensorDehumiV100Model : DetailViewModelBase
    {
        public double Temp { get; set; }
        public double Humi { get; set; }
        public double DefrostTemp { get; set; }
        public bool ShowDefrostTemp { get; set; }

        private string _settingMode = string.Empty;
        public string Setting_Mode
        {
            get { return _settingMode; }
            set { _settingMode = value; }
        }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            Temp = CalAddress.mGetConverterAddrToInt16(data, 251) * 0.1;
            Humi = CalAddress.mGetConverterAddrToInt16(data, 266) * 0.1;
            ShowDefrostTemp = CalAddress.mGetConverterAddrToInt16(data, 225) != 0;
            DefrostTemp = CalAddress.mGetConverterAddrToInt16(data, 252) * 0.1;

            short mode = CalAddress.mGetConverterAddrToInt16(data, 200);
            if (mode == 0)
                Setting_Mode = Res2Str("constant_temp_dehumi");
            else if (mode == 1)
                Setting_Mode = Res2Str("heating_mode");
            else
                Setting_Mode = Res2Str("cooling_mode");

            OnPropertyChanged("");
        }

        public void Init()
        {
            Temp = 0;
            Humi = 0;
            DefrostTemp = 0;
            ShowDefrostTemp = false;
            Setting_Mode = string.Empty;

            OnPropertyChanged("");
        }
    }
}
