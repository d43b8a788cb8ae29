using System;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of DV_HANYOUNGV100. The polled image (PT_HANYOUNGV100) holds 301 set temperature,
    /// 416/417 alarm temperatures and 618 calibration, signed tenths, high byte first at byte
    /// 3 + 2 * index. No register gives the measured temperature, so TrendCurrentTemp stays 0.
    /// </summary>
    public class DV_HANYOUNGV100Model : DetailViewModelBase
    {
        public double TrendCurrentTemp { get; set; }
        public double TrendSettingTemp { get; set; }

        public void Update(byte[] data)
        {
            // register 301 is image index 0
            TrendSettingTemp = BitConverter.ToInt16(new byte[] { data[4], data[3] }, 0) * 0.1;
            OnPropertyChanged("TrendSettingTemp");
        }

        public void Init()
        {
            TrendCurrentTemp = 0;
            TrendSettingTemp = 0;
            OnPropertyChanged("TrendSettingTemp");
        }
    }
}
