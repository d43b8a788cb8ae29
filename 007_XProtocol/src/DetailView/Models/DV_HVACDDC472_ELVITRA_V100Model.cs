using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the HVAC DDC472 ELVITRA V100 view (nothing defined it). The view graphs the four
    /// sensors the controller's handler shows and logs: temperature 224, humidity 225, wind speed
    /// 226 and positive pressure 227, each in signed tenths; they are read the same way here.
    /// </summary>
    public class DV_HVACDDC472_ELVITRA_V100Model : DetailViewModelBase
    {
        public double dCurTempSensor { get; set; }
        public double dCurHumiSensor { get; set; }
        public double dCurWindSpeedSensor { get; set; }
        public double dCurPressureSensor { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            dCurTempSensor = CalAddress.mGetConverterAddrToInt16(data, 224) * 0.1;
            dCurHumiSensor = CalAddress.mGetConverterAddrToInt16(data, 225) * 0.1;
            dCurWindSpeedSensor = CalAddress.mGetConverterAddrToInt16(data, 226) * 0.1;
            dCurPressureSensor = CalAddress.mGetConverterAddrToInt16(data, 227) * 0.1;

            OnPropertyChanged("");
        }

        public void Init()
        {
            dCurTempSensor = 0;
            dCurHumiSensor = 0;
            dCurWindSpeedSensor = 0;
            dCurPressureSensor = 0;

            OnPropertyChanged("");
        }
    }
}
