/*
 * Decodes a temperature and humidity sensor block from a byte array into two readings, six setting
 * strings and six alarm flags, which the properties expose by fixed array index. Update reads
 * shorts for addresses 200 to 207, scales each by 0.1 and takes alarm bits from the bytes at the
 * position for address 208. It then raises one change notification with an empty name. Init clears
 * every value between data sets, and the property setters write to the arrays without notifying.
 */
using System;

namespace XProtocol.DetailView.Models
{
    public class DV_THSensorV131Model : DetailViewModelBase
    {
        /// <summary>
        /// Index 0 holds temperature and index 1 humidity, and each property maps to one fixed
        /// slot.
        /// </summary>
        private double[] _dInstant = new double[2];
        /// <summary>
        /// Slots 0 and 1 hold the Cal settings, and slots 2 to 5 hold the temperature and humidity
        /// lower and upper limits, already formatted with their unit.
        /// </summary>
        private String[] _settings = new String[6];
        /// <summary>
        /// The order matches the bit tests in Update: temperature sensor, humidity sensor, low
        /// temperature, high temperature, low humidity, high humidity.
        /// </summary>
        private bool[] _alarm = new bool[6];

        public double Temp
        {
            get{return _dInstant[0];}
            set { _dInstant[0] = value; }
        }
        public double Humi
        { 
            get{return _dInstant[1];}
            set { _dInstant[1] = value; } 
        }
        public String SettingTempCal
        { 
            get{return _settings[0];}
            set { _settings[0] = value; } 
        }
        public String SettingHumiCal
        { 
            get { return _settings[1]; }
            set { _settings[1] = value; } 
        }
        public String SettingTempLowerLimit
        { 
            get { return _settings[2]; }
            set { _settings[2] = value; }
        }
        public String SettingTempUpperLimit
        {
            get { return _settings[3]; }
            set { _settings[3] = value; } 
        }
        public String SettingHumiLowerLimit
        {
            get { return _settings[4]; }
            set { _settings[4] = value; } 
        }
        public String SettingHumiUpperLimit
        { 
            get { return _settings[5]; }
            set { _settings[5] = value; }
        }
        public bool Alarm_TempSensor
        { 
            get 
            {
                bool returnBool = _alarm[0];
                return returnBool; 
            }
            set { _alarm[0] = value; }
        }
        public bool Alarm_HumiSensor
        { 
            get
            {
                bool returnBool = _alarm[1];
                return returnBool;
            }
            set { _alarm[1] = value; }
        }
        public bool Alarm_LowTemp
        { 
            get
            {
                bool returnBool = _alarm[2];
                return returnBool;
            }
            set { _alarm[2] = value; }
        }
        public bool Alarm_HighTemp
        {
            get
            {
                bool returnBool = _alarm[3];
                return returnBool;
            }
            set { _alarm[3] = value; }
        }
        public bool Alarm_LowHumi
        {
            get
            {
                bool returnBool = _alarm[4];
                return returnBool;
            }
            set { _alarm[4] = value; }
        }
        public bool Alarm_HighHumi
        {
            get
            {
                bool returnBool = _alarm[5];
                return returnBool;
            }
            set { _alarm[5] = value; }
        }

        public void Update(byte[] data)
        {
            // A null or empty block leaves every previous value in place, with no notification.
            if (data == null) return;
            if (data.Length == 0) return;

            short shortData = 0;

            // Each raw short is in tenths, so raw 253 gives 25.3 and raw -12 gives -1.2.
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            _dInstant[0] = (double)shortData * 0.1;
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            _dInstant[1] = (double)shortData * 0.1;

            // Settings are kept as text with one decimal and a unit, so raw 253 becomes "25.3℃"
            // and raw 800 becomes "80.0%".
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 202);
            _settings[0] = string.Format("{0:F1}℃", (double)shortData * 0.1);
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 203);
            _settings[1] = string.Format("{0:F1}%", (double)shortData * 0.1);
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 204);
            _settings[2] = string.Format("{0:F1}℃", (double)shortData * 0.1);
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 205);
            _settings[3] = string.Format("{0:F1}℃", (double)shortData * 0.1);
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 206);
            _settings[4] = string.Format("{0:F1}%", (double)shortData * 0.1);
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 207);
            _settings[5] = string.Format("{0:F1}%", (double)shortData * 0.1);

            // The alarms are read through a byte position rather than as a short: five flags come
            // from the byte after nPos, and the high-humidity flag comes from bit 0x10 of the byte
            // at nPos.
            int nPos = Util.CalAddress.mGetConverterAddressPos(208);
            // For example, 0x21 at nPos + 1 sets the temperature sensor and low temperature alarms
            // and clears the other three flags taken from that byte.
            _alarm[0] = ((data[nPos + 1] & 0x01) > 0) ? true : false;
            _alarm[1] = ((data[nPos + 1] & 0x10) > 0) ? true : false;
            _alarm[2] = ((data[nPos + 1] & 0x20) > 0) ? true : false;
            _alarm[3] = ((data[nPos + 1] & 0x40) > 0) ? true : false;
            _alarm[4] = ((data[nPos + 1] & 0x80) > 0) ? true : false;
            _alarm[5] = ((data[nPos] & 0x10) > 0) ? true : false;
            
            // Listeners are told once, after every field holds the new block's values.
            OnPropertyChanged("");
        }

        public void Init()
        {
            // Settings become empty strings, readings -999.0 and alarms false until the next
            // Update.
            for(int i = 0; i < _settings.Length; i++){
                _settings[i] = string.Empty;
            }
            for (int i = 0; i < _dInstant.Length; i++)
            {
                _dInstant[i] = -999.0;
            }
            for (int i = 0; i < _dInstant.Length; i++)
            {
                _dInstant[i] = -999.0;
            }
            for (int i = 0; i < _alarm.Length; i++)
            {
                _alarm[i] = false;
            }
            
            OnPropertyChanged("");
        }
    }
}
