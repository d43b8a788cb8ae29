using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the AP IAQ07 V100. Update reads the seven live readings as the
    /// handler's measurement items and controller item give them (CO₂ 220, VOC 221, humidity 222
    /// without bit 15, temperature 223, PM1.0/PM2.5/PM10 224 to 226, all unscaled), the
    /// sensor-use bit (288 bit 0, shown as used/unused) and the filter-cleaning start and end
    /// times (260 and 261, hour in the high byte and minute in the low byte, as the view's time
    /// setup writes them).
    /// </summary>
    public class DV_APIAQ07_V100Model : DetailViewModelBase
    {
        public double CurrentCO2 { get; set; }
        public double CurrentVOC { get; set; }
        public double CurrentHumi { get; set; }
        public double CurrentTemp { get; set; }
        public double CurrentPM { get; set; }
        public double CurrentPM25 { get; set; }
        public double CurrentPM10 { get; set; }

        public string IAQsensorused { get; set; }

        public byte Filtercleaningstarttimehour { get; set; }
        public byte Filtercleaningstarttimemin { get; set; }
        public byte Filtercleaningendtimehours { get; set; }
        public byte Filtercleaningendtimemin { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            CurrentCO2 = CalAddress.mGetConverterAddrToUInt16(data, 220);
            CurrentVOC = CalAddress.mGetConverterAddrToUInt16(data, 221);
            CurrentHumi = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 222);
            CurrentTemp = CalAddress.mGetConverterAddrToInt16(data, 223);
            CurrentPM = CalAddress.mGetConverterAddrToInt16(data, 224);
            CurrentPM25 = CalAddress.mGetConverterAddrToInt16(data, 225);
            CurrentPM10 = CalAddress.mGetConverterAddrToInt16(data, 226);

            IAQsensorused = (CalAddress.mGetConverterAddrToUInt16(data, 288) & 0x0001) > 0 ? Res2Str("used") : Res2Str("unused");

            int pos = CalAddress.mGetConverterAddressPos(260);
            Filtercleaningstarttimehour = data[pos];
            Filtercleaningstarttimemin = data[pos + 1];
            pos = CalAddress.mGetConverterAddressPos(261);
            Filtercleaningendtimehours = data[pos];
            Filtercleaningendtimemin = data[pos + 1];

            OnPropertyChanged("");
        }

        public void Init()
        {
            CurrentCO2 = 0;
            CurrentVOC = 0;
            CurrentHumi = 0;
            CurrentTemp = 0;
            CurrentPM = 0;
            CurrentPM25 = 0;
            CurrentPM10 = 0;
            IAQsensorused = string.Empty;
            Filtercleaningstarttimehour = 0;
            Filtercleaningstarttimemin = 0;
            Filtercleaningendtimehours = 0;
            Filtercleaningendtimemin = 0;

            OnPropertyChanged("");
        }
    }
}
