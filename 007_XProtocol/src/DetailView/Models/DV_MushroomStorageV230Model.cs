using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the mushroom storage controller V230: Update reads the three readings
    /// the realtime graph plots, as the handler's controller item shows them (temperature 213 and
    /// humidity 214 in signed tenths, CO₂ 215 unscaled).
    /// </summary>
    public class DV_MushroomStorageV230Model : DetailViewModelBase
    {
        public double dCurrentTemp { get; set; }
        public double dCurrentHumi { get; set; }
        public double dCurrentCO2 { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            dCurrentTemp = CalAddress.mGetConverterAddrToInt16(data, 213) * 0.1;
            dCurrentHumi = CalAddress.mGetConverterAddrToInt16(data, 214) * 0.1;
            dCurrentCO2 = CalAddress.mGetConverterAddrToInt16(data, 215);

            OnPropertyChanged("");
        }

        public void Init()
        {
            dCurrentTemp = 0;
            dCurrentHumi = 0;
            dCurrentCO2 = 0;

            OnPropertyChanged("");
        }
    }
}
