/*
 * Fills the IAQ07 V104 detail view from the controller's register block: seven raw readings, a
 * used/unused sensor text, and the filter-cleaning start and end times. The reading and sensor
 * properties raise their own change notice in each setter. So Update notifies property by property
 * and ends with no closing call. Init clears only those eight notifying properties; the four
 * filter-time bytes keep whatever Update last wrote.
 */
using System;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of DV_APIAQ07_V104. Registers as PT_APIAQ07_V104 reads them (220 CO2, 222 humidity,
    /// 223 temperature, 224/225 PM, 288 IAQ sensor used); the block follows the sibling IAQ07
    /// order CO2, VOC, humidity, temperature, PM1.0, PM2.5, PM10 (here 220..226). Filter cleaning
    /// start/end times are registers 260/261, hour in the high byte and minute in the low byte.
    /// </summary>
    public class DV_APIAQ07_V104Model : DetailViewModelBase
    {
        /// <summary>
        /// Each setter assigns the backing field and then notifies under the property's own name,
        /// so that name string must match the property exactly.
        /// </summary>
        private double _currentCO2;
        public double CurrentCO2 { get { return _currentCO2; } set { _currentCO2 = value; OnPropertyChanged("CurrentCO2"); } }
        private double _currentVOC;
        public double CurrentVOC { get { return _currentVOC; } set { _currentVOC = value; OnPropertyChanged("CurrentVOC"); } }
        private double _currentHumi;
        public double CurrentHumi { get { return _currentHumi; } set { _currentHumi = value; OnPropertyChanged("CurrentHumi"); } }
        private double _currentTemp;
        public double CurrentTemp { get { return _currentTemp; } set { _currentTemp = value; OnPropertyChanged("CurrentTemp"); } }
        private double _currentPM;
        public double CurrentPM { get { return _currentPM; } set { _currentPM = value; OnPropertyChanged("CurrentPM"); } }
        private double _currentPM25;
        public double CurrentPM25 { get { return _currentPM25; } set { _currentPM25 = value; OnPropertyChanged("CurrentPM25"); } }
        private double _currentPM10;
        public double CurrentPM10 { get { return _currentPM10; } set { _currentPM10 = value; OnPropertyChanged("CurrentPM10"); } }
        private string _iAQsensorused = string.Empty;
        public string IAQsensorused { get { return _iAQsensorused; } set { _iAQsensorused = value; OnPropertyChanged("IAQsensorused"); } }

        /// <summary>
        /// Plain auto-properties that raise no change notice of their own.
        /// </summary>
        public byte Filtercleaningstarttimehour { get; set; }
        public byte Filtercleaningstarttimemin { get; set; }
        public byte Filtercleaningendtimehours { get; set; }
        public byte Filtercleaningendtimemin { get; set; }

        public void Update(byte[] data)
        {
            // A missing or empty frame changes nothing, so no setter fires.
            if (data == null) return;
            if (data.Length == 0) return;

            // Readings are stored unscaled and differ only in how they are read: CO2 unsigned,
            // humidity with its high bit dropped, the rest signed.
            CurrentCO2 = CalAddress.mGetConverterAddrToUInt16(data, 220);
            CurrentVOC = CalAddress.mGetConverterAddrToInt16(data, 221);
            CurrentHumi = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 222);
            CurrentTemp = CalAddress.mGetConverterAddrToInt16(data, 223);
            CurrentPM = CalAddress.mGetConverterAddrToInt16(data, 224);
            CurrentPM25 = CalAddress.mGetConverterAddrToInt16(data, 225);
            CurrentPM10 = CalAddress.mGetConverterAddrToInt16(data, 226);
            // The whole register is compared with 0, so any nonzero value, such as 2, shows as
            // used.
            IAQsensorused = CalAddress.mGetConverterAddrToUInt16(data, 288) == 0 ? Res2Str("unused") : Res2Str("used");

            // The position is a byte offset into data: that byte is the hour and the next byte the
            // minute, so bytes 8 and 30 give 8:30. data must reach pos + 1, or the index throws.
            int pos = CalAddress.mGetConverterAddressPos(260);
            Filtercleaningstarttimehour = data[pos];
            Filtercleaningstarttimemin = data[pos + 1];
            pos = CalAddress.mGetConverterAddressPos(261);
            Filtercleaningendtimehours = data[pos];
            Filtercleaningendtimemin = data[pos + 1];
        }

        public void Init()
        {
            // A chained assignment runs right to left, and each setter fires its own notice with
            // the value 0.
            CurrentCO2 = CurrentVOC = CurrentHumi = CurrentTemp = 0;
            CurrentPM = CurrentPM25 = CurrentPM10 = 0;
            IAQsensorused = string.Empty;
        }
    }
}
