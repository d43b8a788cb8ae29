using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the dual compressor controller V150. Update reads the five values the
    /// realtime graph plots, as the handler's measurement items give them (pressure 249 in tenths
    /// of bar, unit A/B temperature 251/252 and current 253/254 unscaled), and the settings the
    /// view's setup ranges depend on, in bar (tenths): high/low pressure 200/201, supplementary
    /// and no-load pressure range 202/203, max/min pressure range 211/212.
    /// </summary>
    public class DV_ElveviaDualV150Model : DetailViewModelBase
    {
        public double Pressure { get; set; }
        public double TempA { get; set; }
        public double TempB { get; set; }
        public double CurrentA { get; set; }
        public double CurrentB { get; set; }

        public double PressureMaxValue { get; set; }
        public double PressureMinValue { get; set; }
        public double SupplementPressureRangeValue { get; set; }
        public double NoloadPressureRangeValue { get; set; }
        public double PressureMaxRangeValue { get; set; }
        public double PressureMinRangeValue { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            Pressure = CalAddress.mGetConverterAddrToInt16(data, 249) * 0.1;
            TempA = CalAddress.mGetConverterAddrToInt16(data, 251);
            TempB = CalAddress.mGetConverterAddrToInt16(data, 252);
            CurrentA = CalAddress.mGetConverterAddrToInt16(data, 253);
            CurrentB = CalAddress.mGetConverterAddrToInt16(data, 254);

            PressureMaxValue = CalAddress.mGetConverterAddrToInt16(data, 200) * 0.1;
            PressureMinValue = CalAddress.mGetConverterAddrToInt16(data, 201) * 0.1;
            SupplementPressureRangeValue = CalAddress.mGetConverterAddrToInt16(data, 202) * 0.1;
            NoloadPressureRangeValue = CalAddress.mGetConverterAddrToInt16(data, 203) * 0.1;
            PressureMaxRangeValue = CalAddress.mGetConverterAddrToInt16(data, 211) * 0.1;
            PressureMinRangeValue = CalAddress.mGetConverterAddrToInt16(data, 212) * 0.1;

            OnPropertyChanged("");
        }

        public void Init()
        {
            Pressure = 0;
            TempA = 0;
            TempB = 0;
            CurrentA = 0;
            CurrentB = 0;
            PressureMaxValue = 0;
            PressureMinValue = 0;
            SupplementPressureRangeValue = 0;
            NoloadPressureRangeValue = 0;
            PressureMaxRangeValue = 0;
            PressureMinRangeValue = 0;

            OnPropertyChanged("");
        }
    }
}
