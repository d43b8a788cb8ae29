/*
 * Turns one register snapshot of an IAQ07 V10 device into the values its detail view binds to.
 * Update decodes the live readings as plain register numbers and the calibration factors as
 * display text through CalText, then raises one change notification. Init puts every value back to
 * zero or empty text.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for IAQ07 V10 and V101. Update reads the seven live readings the graph
    /// plots (CO₂ 212, VOC 213, humidity 214, temperature 215, PM1.0/PM2.5/PM10 216 to 218) and
    /// the calibration factors the "-S" setup buttons show (290, 292 to 296, hundredths).
    /// </summary>
    public class DV_IAQ07_V10Model : DetailViewModelBase
    {
        /// <summary>
        /// Readings keep the raw register value with no scaling, so a CO₂ register of 850 binds as
        /// 850.
        /// </summary>
        public double CO2 { get; set; }
        public double VOC { get; set; }
        public double Humi { get; set; }
        public double Temp { get; set; }
        public double PM_1_0 { get; set; }
        public double PM_2_5 { get; set; }
        public double PM_10_0 { get; set; }

        public string SensorCal_CO2_S { get; set; }
        public string SensorCal_Humi_S { get; set; }
        public string SensorCal_Temp_S { get; set; }
        public string SensorCal_PM_1_0_S { get; set; }
        public string SensorCal_PM_2_5_S { get; set; }
        public string SensorCal_PM_10_0_S { get; set; }

        public void Update(byte[] data)
        {
            // A null or empty snapshot leaves every value as it was and raises no notification.
            if (data == null) return;
            if (data.Length == 0) return;

            CO2 = CalAddress.mGetConverterAddrToUInt16(data, 212);
            VOC = CalAddress.mGetConverterAddrToInt16(data, 213);
            // Humidity goes through the IgnoreHighBit converter, unlike the signed or unsigned
            // reads around it.
            Humi = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 214);
            Temp = CalAddress.mGetConverterAddrToInt16(data, 215);
            PM_1_0 = CalAddress.mGetConverterAddrToInt16(data, 216);
            PM_2_5 = CalAddress.mGetConverterAddrToInt16(data, 217);
            PM_10_0 = CalAddress.mGetConverterAddrToInt16(data, 218);

            // CO₂ comes from 290 and the other five factors from 292 to 296, in the order of the
            // properties.
            SensorCal_CO2_S = CalText(data, 290);
            SensorCal_Humi_S = CalText(data, 292);
            SensorCal_Temp_S = CalText(data, 293);
            SensorCal_PM_1_0_S = CalText(data, 294);
            SensorCal_PM_2_5_S = CalText(data, 295);
            SensorCal_PM_10_0_S = CalText(data, 296);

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

            SensorCal_CO2_S = string.Empty;
            SensorCal_Humi_S = string.Empty;
            SensorCal_Temp_S = string.Empty;
            SensorCal_PM_1_0_S = string.Empty;
            SensorCal_PM_2_5_S = string.Empty;
            SensorCal_PM_10_0_S = string.Empty;

            OnPropertyChanged("");
        }

        // Calibration factors are kept in hundredths: 100 shows as "1.00" and the "x_" suffix.
        private string CalText(byte[] data, int address)
        {
            // A register of 5 shows as "0.05" followed by the x_ text; the decimal separator
            // follows the current culture, since no format provider is given.
            return string.Format("{0:F2}{1}", CalAddress.mGetConverterAddrToUInt16(data, address) * 0.01, Res2Str("x_"));
        }
    }
}
