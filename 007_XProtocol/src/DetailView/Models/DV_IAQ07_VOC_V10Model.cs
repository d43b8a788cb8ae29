using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for IAQ07 VOC V10 and V112. Update reads the live readings the graph
    /// plots (CO₂ 212, VOC 213-214 as one 32-bit value in CDAB order, humidity 215, temperature
    /// 216, PM1.0/PM2.5/PM10 217 to 219), the VOC unit code (304: 0 ppb, 1 ppm, 2 ㎍/㎥) and the
    /// calibration factors the "-S" setup buttons show (292 to 298, hundredths, shown in %).
    /// </summary>
    public class DV_IAQ07_VOC_V10Model : DetailViewModelBase
    {
        public double CO2 { get; set; }
        public double VOC { get; set; }
        public double Humi { get; set; }
        public double Temp { get; set; }
        public double PM_1_0 { get; set; }
        public double PM_2_5 { get; set; }
        public double PM_10_0 { get; set; }

        public string VOC_Unit { get; set; }

        public string SensorCal_CO2_S { get; set; }
        public string SensorCal_VOC_S { get; set; }
        public string SensorCal_Humi_S { get; set; }
        public string SensorCal_Temp_S { get; set; }
        public string SensorCal_PM_1_0_S { get; set; }
        public string SensorCal_PM_2_5_S { get; set; }
        public string SensorCal_PM_10_0_S { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // An unknown unit code keeps the previous unit, which is empty after Init.
            switch (CalAddress.mGetConverterAddrToInt16(data, 304))
            {
                case 0:
                    VOC_Unit = "ppb";
                    break;
                case 1:
                    VOC_Unit = "ppm";
                    break;
                case 2:
                    VOC_Unit = "㎍/㎥";
                    break;
                default:
                    break;
            }

            CO2 = CalAddress.mGetConverterAddrToUInt16(data, 212);
            VOC = CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 213);
            Humi = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 215);
            Temp = CalAddress.mGetConverterAddrToInt16(data, 216);
            PM_1_0 = CalAddress.mGetConverterAddrToInt16(data, 217);
            PM_2_5 = CalAddress.mGetConverterAddrToInt16(data, 218);
            PM_10_0 = CalAddress.mGetConverterAddrToInt16(data, 219);

            SensorCal_CO2_S = CalText(data, 292);
            SensorCal_VOC_S = CalText(data, 293);
            SensorCal_Humi_S = CalText(data, 294);
            SensorCal_Temp_S = CalText(data, 295);
            SensorCal_PM_1_0_S = CalText(data, 296);
            SensorCal_PM_2_5_S = CalText(data, 297);
            SensorCal_PM_10_0_S = CalText(data, 298);

            OnPropertyChanged("");
        }

        public void Init()
        {
            CO2 = 0;
            VOC = 0;
            Humi = 0;
            Temp = 0;
            PM_1_0 = 0;
            PM_2_5 = 0;
            PM_10_0 = 0;

            VOC_Unit = string.Empty;

            SensorCal_CO2_S = string.Empty;
            SensorCal_VOC_S = string.Empty;
            SensorCal_Humi_S = string.Empty;
            SensorCal_Temp_S = string.Empty;
            SensorCal_PM_1_0_S = string.Empty;
            SensorCal_PM_2_5_S = string.Empty;
            SensorCal_PM_10_0_S = string.Empty;

            OnPropertyChanged("");
        }

        // Calibration factors are kept in hundredths: 100 shows as "1.00%".
        private string CalText(byte[] data, int address)
        {
            return string.Format("{0:F2}%", CalAddress.mGetConverterAddrToUInt16(data, address) * 0.01);
        }
    }
}
