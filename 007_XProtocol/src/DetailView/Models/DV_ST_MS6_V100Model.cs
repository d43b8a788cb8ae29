using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the ST MS6 V100 view (nothing defined it). Values are read as the controller's
    /// handler logs them from its one poll block starting at register 200: CO₂ 210 and light 215 as
    /// 32-bit values in CDAB word order, temperature 212 (signed tenths), humidity 213 (tenths),
    /// O₂ 214 (hundredths), solar 217. The view switches O₂, light and solar on and off with bits
    /// 0x0008, 0x0010 and 0x0020 of register 225, and writes the light range 2 and 3 inputs as
    /// CDAB values at 232 and 234.
    /// </summary>
    public class DV_ST_MS6_V100Model : DetailViewModelBase
    {
        public double CO2 { get; set; }
        public double Temp { get; set; }
        public double Humit { get; set; }
        public double O2GP { get; set; }
        public double IlluminationGP { get; set; }
        public double SolarGP { get; set; }

        public bool O2useStatus { get; set; }
        public bool IlluminationuseStatus { get; set; }
        public bool SolaruseStatus { get; set; }

        public string Sensor_CorrectionIllumination_L2in { get; set; }
        public string Sensor_CorrectionIllumination_L3in { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            CO2 = CalAddress.mGetConverterAddrToUIntCDAB(data, 200, 210);
            Temp = CalAddress.mGetConverterAddrToInt16(data, 212) * 0.1;
            Humit = CalAddress.mGetConverterAddrToUInt16(data, 213) * 0.1;
            O2GP = CalAddress.mGetConverterAddrToUInt16(data, 214) * 0.01;
            IlluminationGP = CalAddress.mGetConverterAddrToUIntCDAB(data, 200, 215);
            SolarGP = CalAddress.mGetConverterAddrToUInt16(data, 217);

            int use = CalAddress.mGetConverterAddrToUInt16(data, 225);
            O2useStatus = (use & 0x0008) > 0;
            IlluminationuseStatus = (use & 0x0010) > 0;
            SolaruseStatus = (use & 0x0020) > 0;

            Sensor_CorrectionIllumination_L2in = string.Format("{0}lux", CalAddress.mGetConverterAddrToUIntCDAB(data, 200, 232));
            Sensor_CorrectionIllumination_L3in = string.Format("{0}lux", CalAddress.mGetConverterAddrToUIntCDAB(data, 200, 234));

            OnPropertyChanged("");
        }

        public void Init()
        {
            CO2 = 0;
            Temp = 0;
            Humit = 0;
            O2GP = 0;
            IlluminationGP = 0;
            SolarGP = 0;

            O2useStatus = false;
            IlluminationuseStatus = false;
            SolaruseStatus = false;

            Sensor_CorrectionIllumination_L2in = "0lux";
            Sensor_CorrectionIllumination_L3in = "0lux";

            OnPropertyChanged("");
        }
    }
}
