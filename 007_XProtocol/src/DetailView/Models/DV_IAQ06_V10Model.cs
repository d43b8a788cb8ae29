using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the IAQ06 V10 view (nothing defined it). The controller's handler logs the six
    /// readings from registers 221 to 226 (CO₂, VOC, humidity, temperature, PM2.5, PM10, scale 1)
    /// and the view writes their upper limits to registers 204 to 209 in the same order; both are
    /// read here from those registers. Temperature may be below zero, so it is read signed.
    /// </summary>
    public class DV_IAQ06_V10Model : DetailViewModelBase
    {
        public double CO2 { get; set; }
        public double VOC { get; set; }
        public double Humidity { get; set; }
        public double Temperature { get; set; }
        public double FineParticle { get; set; }
        public double FineDust { get; set; }

        public string Settings_CO2_UpperLimit { get; set; }
        public string Settings_VOC_UpperLimit { get; set; }
        public string Settings_Humidity_UpperLimit { get; set; }
        public string Settings_Temperature_UpperLimit { get; set; }
        public string Settings_FineParticulate_UpperLimit { get; set; }
        public string Settings_FineDust_UpperLimit { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            CO2 = CalAddress.mGetConverterAddrToUInt16(data, 221);
            VOC = CalAddress.mGetConverterAddrToUInt16(data, 222);
            Humidity = CalAddress.mGetConverterAddrToUInt16(data, 223);
            Temperature = CalAddress.mGetConverterAddrToInt16(data, 224);
            FineParticle = CalAddress.mGetConverterAddrToUInt16(data, 225);
            FineDust = CalAddress.mGetConverterAddrToUInt16(data, 226);

            Settings_CO2_UpperLimit = CalAddress.mGetConverterAddrToUInt16(data, 204).ToString();
            Settings_VOC_UpperLimit = CalAddress.mGetConverterAddrToUInt16(data, 205).ToString();
            Settings_Humidity_UpperLimit = CalAddress.mGetConverterAddrToUInt16(data, 206).ToString();
            Settings_Temperature_UpperLimit = CalAddress.mGetConverterAddrToInt16(data, 207).ToString();
            Settings_FineParticulate_UpperLimit = CalAddress.mGetConverterAddrToUInt16(data, 208).ToString();
            Settings_FineDust_UpperLimit = CalAddress.mGetConverterAddrToUInt16(data, 209).ToString();

            OnPropertyChanged("");
        }

        public void Init()
        {
            CO2 = 0;
            VOC = 0;
            Humidity = 0;
            Temperature = 0;
            FineParticle = 0;
            FineDust = 0;

            Settings_CO2_UpperLimit = string.Empty;
            Settings_VOC_UpperLimit = string.Empty;
            Settings_Humidity_UpperLimit = string.Empty;
            Settings_Temperature_UpperLimit = string.Empty;
            Settings_FineParticulate_UpperLimit = string.Empty;
            Settings_FineDust_UpperLimit = string.Empty;

            OnPropertyChanged("");
        }
    }
}
