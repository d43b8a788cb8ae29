using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for IAQ03 V20. Update reads the four live readings the graph plots
    /// (PM1.0, PM2.5, PM10 at 208 to 210 in ㎍/㎥, VOC at 211 in ppb) and the three calibration
    /// factors the "-S" setup buttons show (249 to 251, hundredths); Init blanks them.
    /// </summary>
    public class DV_IAQ03_V20Model : DetailViewModelBase
    {
        public double PM10 { get; set; }
        public double PM25 { get; set; }
        public double PM100 { get; set; }
        public double VOC { get; set; }

        public string SensorCal_PM10_S { get; set; }
        public string SensorCal_PM25_S { get; set; }
        public string SensorCal_PM100_S { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            PM10 = CalAddress.mGetConverterAddrToInt16(data, 208);
            PM25 = CalAddress.mGetConverterAddrToInt16(data, 209);
            PM100 = CalAddress.mGetConverterAddrToInt16(data, 210);
            VOC = CalAddress.mGetConverterAddrToInt16(data, 211);

            SensorCal_PM10_S = string.Format("{0:F2}{1}", CalAddress.mGetConverterAddrToUInt16(data, 249) * 0.01, Res2Str("x_"));
            SensorCal_PM25_S = string.Format("{0:F2}{1}", CalAddress.mGetConverterAddrToUInt16(data, 250) * 0.01, Res2Str("x_"));
            SensorCal_PM100_S = string.Format("{0:F2}{1}", CalAddress.mGetConverterAddrToUInt16(data, 251) * 0.01, Res2Str("x_"));

            OnPropertyChanged("");
        }

        public void Init()
        {
            PM10 = 0;
            PM25 = 0;
            PM100 = 0;
            VOC = 0;

            SensorCal_PM10_S = string.Empty;
            SensorCal_PM25_S = string.Empty;
            SensorCal_PM100_S = string.Empty;

            OnPropertyChanged("");
        }
    }
}
