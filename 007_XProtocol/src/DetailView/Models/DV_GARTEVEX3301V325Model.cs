/*
 * Decodes a register snapshot for a second device model into display text and flags, keeping every
 * value in small arrays that the public properties index into. Update writes the arrays directly
 * and bypasses the setters. Settings from addresses 200 through 212 fill the 13-slot string array,
 * and the setting and measured temperatures also get numeric copies. The status and alarm bits for
 * addresses 215 and 216 are read from raw bytes located through
 * CalAddress.mGetConverterAddressPos. Init fills the arrays with empty text, -999 and false, and
 * both methods end with one change notification under an empty property name.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    public class DV_GARTEVEX3301V325Model : DetailViewModelBase
    {
        /// <summary>
        /// The slot order is fixed, with each index of _settings backing one property, from 0 for
        /// SettingTemp to 12 for SettingPumpDown. Changing a slot means changing both the property
        /// and the matching write in Update.
        /// </summary>
        private string[] _settings = new string[13];
        /// <summary>
        /// _dSettings[0] and _dInstant[0] hold the numeric forms of SettingTemp and Temp in
        /// degrees; Init sets them to -999.
        /// </summary>
        private double[] _dSettings = new double[1];
        private string[] _instant = new string[1];
        private double[] _dInstant = new double[1];
        /// <summary>
        /// _system holds Run, Defrost, SV, Comp, Fan and DefrostHeater in that order; _alarm holds
        /// sensor, low, high, comp, fan and LP.
        /// </summary>
        private bool[] _system = new bool[6];
        private bool[] _alarm = new bool[6];

        public string SettingTemp
        {
            get
            {
                return _settings[0];
            }
            set
            {
                _settings[0] = value;
            }
        }

        public double SettingDTemp
        {
            get
            {
                return _dSettings[0];
            }
            set
            {
                _dSettings[0] = value;
            }
        }

        public string SettingTempDev
        {
            get
            {
                return _settings[1];
            }
            set
            {
                _settings[1] = value;
            }
        }

        public string SettingDefrostCycle
        {
            get
            {
                return _settings[2];
            }
            set
            {
                _settings[2] = value;
            }
        }

        public string SettingDefrostTime
        {
            get
            {
                return _settings[3];
            }
            set
            {
                _settings[3] = value;
            }
        }

        public string SettingSensorDev
        {
            get
            {
                return _settings[4];
            }
            set
            {
                _settings[4] = value;
            }
        }

        public string SettingLowerTemp
        {
            get
            {
                return _settings[5];
            }
            set
            {
                _settings[5] = value;
            }
        }

        public string SettingUpperTemp
        {
            get
            {
                return _settings[6];
            }
            set
            {
                _settings[6] = value;
            }
        }

        public string SettingHeatingTemp
        {
            get
            {
                return _settings[7];
            }
            set
            {
                _settings[7] = value;
            }
        }

        public string SettingDefrostType
        {
            get
            {
                return _settings[8];
            }
            set
            {
                _settings[8] = value;
            }
        }

        public string SettingAirblowControlOnDefrost
        {
            get
            {
                return _settings[9];
            }
            set
            {
                _settings[9] = value;
            }
        }

        public string SettingAirblowDelayAfterDefrost
        {
            get
            {
                return _settings[10];
            }
            set
            {
                _settings[10] = value;
            }
        }

        public string SettingAirblowControlOnCooling
        {
            get
            {
                return _settings[11];
            }
            set
            {
                _settings[11] = value;
            }
        }

        public string SettingPumpDown
        {
            get
            {
                return _settings[12];
            }
            set
            {
                _settings[12] = value;
            }
        }

        public string Temp
        {
            get
            {
                return _instant[0];
            }
            set
            {
                _instant[0] = value;
            }
        }

        public double DTemp
        {
            get
            {
                return _dInstant[0];
            }
            set
            {
                _dInstant[0] = value;
            }
        }

        public bool Run
        {
            get
            {
                return _system[0];
            }
            set
            {
                _system[0] = value;
            }
        }

        public bool Defrost
        {
            get
            {
                return _system[1];
            }
            set
            {
                _system[1] = value;
            }
        }

        public bool SV
        {
            get
            {
                return _system[2];
            }
            set
            {
                _system[2] = value;
            }
        }

        public bool Comp
        {
            get
            {
                return _system[3];
            }
            set
            {
                _system[3] = value;
            }
        }

        public bool Fan
        {
            get
            {
                return _system[4];
            }
            set
            {
                _system[4] = value;
            }
        }

        public bool DefrostHeater
        {
            get
            {
                return _system[5];
            }
            set
            {
                _system[5] = value;
            }
        }

        public bool AlarmSensor
        {
            get
            {
                return _alarm[0];
            }
            set
            {
                _alarm[0] = value;
            }
        }

        public bool AlarmLowTemp
        {
            get
            {
                return _alarm[1];
            }
            set
            {
                _alarm[1] = value;
            }
        }

        public bool AlarmHighTemp
        {
            get
            {
                return _alarm[2];
            }
            set
            {
                _alarm[2] = value;
            }
        }

        public bool AlarmComp
        {
            get
            {
                return _alarm[3];
            }
            set
            {
                _alarm[3] = value;
            }
        }

        public bool AlarmFan
        {
            get
            {
                return _alarm[4];
            }
            set
            {
                _alarm[4] = value;
            }
        }

        public bool AlarmLP
        {
            get
            {
                return _alarm[5];
            }
            set
            {
                _alarm[5] = value;
            }
        }

        /// <summary>
        /// A null or empty array returns with no change and no notification.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            // A reading of -185 gives -18.5 in _dSettings[0] and "-18.5℃" in SettingTemp.
            short val = CalAddress.mGetConverterAddrToInt16(data, 200); //설정온도
            _dSettings[0] = val * 0.1;
            _settings[0] = string.Format("{0:F1}℃", _dSettings[0]);

            val = CalAddress.mGetConverterAddrToInt16(data, 201); //설정온도 편차값
            _settings[1] = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 202); //제상주기
            // Zero or negative shows unused; otherwise the count is shown with the localized hours
            // unit.
            if (val <= 0)
                _settings[2] = Res2Str("unused");
            else
                _settings[2] = string.Format("{0}{1}", val, Res2Str("hours"));

            val = CalAddress.mGetConverterAddrToInt16(data, 203); //제상시간
            // There is no unused case here, so 0 is shown as 0 with the minute unit.
            _settings[3] = string.Format("{0}{1}", val, Res2Str("minute"));

         
            val = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 204); //센서오차
            _settings[4] = string.Format("{0:F1}℃", val * 0.1);


            val = CalAddress.mGetConverterAddrToInt16(data, 205); //하한경보
            // Thresholds differ per alarm. Values up to 4 (0.4℃) show unused here, so 5 is the
            // first value shown, as "0.5℃".
            if (val <= 4)
                _settings[5] = Res2Str("unused");
            else
                _settings[5] = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 206); //상한경보
            // Values up to 9 show unused, and 10 shows "1.0℃".
            if (val <= 9)
                _settings[6] = Res2Str("unused");
            else
                _settings[6] = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 207); //가열경보
            // Uses the same cutoff of 4 as the lower alarm.
            if (val <= 4)
                _settings[7] = Res2Str("unused");
            else
                _settings[7] = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 208); //제상종료

            if (val == 0)
                _settings[8] = Res2Str("natural");
            else if (val == 1)
                _settings[8] = Res2Str("heater");
            else
                _settings[8] = "unknown";

            val = CalAddress.mGetConverterAddrToInt16(data, 209); //제상중 송풍동작
            // OFF and ON are fixed text, not passed through Res2Str; any other code gives
            // "unknown".
            if (val == 0)
                _settings[9] = "OFF";
            else if (val == 1)
                _settings[9] = "ON";
            else
                _settings[9] = "unknown";

            val = CalAddress.mGetConverterAddrToInt16(data, 210); //제상종료후 송풍지연
            if (val <= 0)
                _settings[10] = Res2Str("unused");
            else
                _settings[10] = string.Format("{0}{1}", val, Res2Str("sec"));

            val = CalAddress.mGetConverterAddrToInt16(data, 211); //Airblow 
            if (val == 0)
                _settings[11] = Res2Str("continued");
            else if (val == 1)
                _settings[11] = Res2Str("interlock2");
            else
                _settings[11] = "unknown";

            val = CalAddress.mGetConverterAddrToInt16(data, 212); //펌프다운
            // Zero or less shows LP in place of a seconds value.
            if (val <= 0)
                _settings[12] = "LP";
            else
                _settings[12] = string.Format("{0}{1}", val, Res2Str("sec"));


            //동작상태
            int startPos = CalAddress.mGetConverterAddressPos(215);

            // These flags are read from single bytes rather than through a word converter. The low
            // six bits of the byte after startPos give the system flags, so a byte of 0x19 sets
            // Run, Comp and Fan.
            _system[0] = ((data[startPos + 1] & 0x1) > 0) ? true : false;
            _system[1] = ((data[startPos + 1] & 0x2) > 0) ? true : false;
            _system[2] = ((data[startPos + 1] & 0x4) > 0) ? true : false;
            _system[3] = ((data[startPos + 1] & 0x8) > 0) ? true : false;
            _system[4] = ((data[startPos + 1] & 0x10) > 0) ? true : false;
            _system[5] = ((data[startPos + 1] & 0x20) > 0) ? true : false;


            //알람
            startPos = CalAddress.mGetConverterAddressPos(216);
            // Alarm bits 0x1 and 0x10 through 0x80 come from the byte after startPos; bits 0x2
            // through 0x8 are skipped.
            _alarm[0] = ((data[startPos + 1] & 0x1) > 0) ? true : false;
            _alarm[1] = ((data[startPos + 1] & 0x10) > 0) ? true : false;
            _alarm[2] = ((data[startPos + 1] & 0x20) > 0) ? true : false;
            _alarm[3] = ((data[startPos + 1] & 0x40) > 0) ? true : false;
            _alarm[4] = ((data[startPos + 1] & 0x80) > 0) ? true : false;
            // AlarmLP is the only flag taken from the byte at startPos itself, using bit 0x10.
            _alarm[5] = ((data[startPos] & 0x10) > 0) ? true : false;


            //입력값들
            val = CalAddress.mGetConverterAddrToInt16(data, 217); //내부온도
            // Scaled like the setting temperature, so 42 gives 4.2 and "4.2℃".
            _dInstant[0] = val * 0.1;
            _instant[0] = string.Format("{0:F1}℃", _dInstant[0]);


            // Update writes the arrays without going through the setters, so this one notification
            // with an empty name is what refreshes bound properties.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Returns every slot to a no-data value. Each loop uses its array's Length, so resizing an
        /// array needs no change here.
        /// </summary>
        public void Init()
        {
            for (int i = 0; i < _settings.Length; i++)
            {
                _settings[i] = string.Empty;
            }

            for (int i = 0; i < _dSettings.Length; i++)
            {
                // -999 marks a missing number. Before the first Init these slots read 0, since new
                // double arrays are zero-filled.
                _dSettings[i] = -999;
            }

            for (int i = 0; i < _instant.Length; i++)
            {
                _instant[i] = string.Empty;
            }

            for (int i = 0; i < _dInstant.Length; i++)
            {
                _dInstant[i] = -999;
            }

            for (int i = 0; i < _system.Length; i++)
            {
                _system[i] = false;
            }

            for (int i = 0; i < _alarm.Length; i++)
            {
                _alarm[i] = false;
            }

            OnPropertyChanged("");
        }
    }
}
