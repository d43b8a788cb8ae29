/*
 * Holds the display state of an air handler view in twenty fields. Thirteen are text values for
 * air volume, dampers, inverters, humidity readings and settings, and temperature; seven are flags
 * for alarm, modes, RF and SF. Each setter stores the value and notifies under its own name only
 * when it differs from the stored one. The model keeps values exactly as assigned, as text, with
 * no units, parsing or relation between a setting and its reading. Formatting and consistency
 * therefore belong to the caller.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the TELTEZA air handler view: fans,
    /// dampers, inverters, modes and values. The view keeps it as its "model" resource; each setter
    /// raises a change notification for its own property when the value differs.
    /// </summary>
    public class HVAC_TELTEZAModel : BaseViewModel
    {
        /// <summary>
        /// Text fields start as string.Empty rather than null, so each value is blank before the
        /// first update. Assigning "" to one of them is silent, while assigning null differs and
        /// notifies.
        /// </summary>
        private string _airVolume = string.Empty;
        private string _byPassDamper = string.Empty;
        private string _eADamper = string.Empty;
        private string _eFInverter = string.Empty;
        private string _humi = string.Empty;
        private string _humi1 = string.Empty;
        private string _humi2 = string.Empty;
        /// <summary>
        /// Flags start false and are not mutually exclusive. Nothing stops IsHumi and IsDehumi, or
        /// IsCooling and IsHeating, from being true together.
        /// </summary>
        private bool _isAlarm;
        private bool _isCooling;
        private bool _isDehumi;
        private bool _isHeating;
        private bool _isHumi;
        private bool _isRF;
        private bool _isSF;
        private string _oADamper = string.Empty;
        private string _rADamper = string.Empty;
        private string _sFInverter = string.Empty;
        private string _setting_Humi = string.Empty;
        private string _setting_Temp = string.Empty;
        private string _temp = string.Empty;

        /// <summary>
        /// From empty, assigning "1200" stores it and notifies "AirVolume". Assigning "1200" again
        /// is silent, because string comparison is by value.
        /// </summary>
        public string AirVolume
        {
            get { return _airVolume; }
            set
            {
                if (_airVolume != value)
                {
                    _airVolume = value;
                    // The literal must match the property name exactly. The names here differ in
                    // case from their fields, such as EADamper and _eADamper, so rename the
                    // property and the literal together.
                    NotifyPropertyChanged("AirVolume");
                }
            }
        }

        public string ByPassDamper
        {
            get { return _byPassDamper; }
            set
            {
                if (_byPassDamper != value)
                {
                    _byPassDamper = value;
                    NotifyPropertyChanged("ByPassDamper");
                }
            }
        }

        public string EADamper
        {
            get { return _eADamper; }
            set
            {
                if (_eADamper != value)
                {
                    _eADamper = value;
                    NotifyPropertyChanged("EADamper");
                }
            }
        }

        public string EFInverter
        {
            get { return _eFInverter; }
            set
            {
                if (_eFInverter != value)
                {
                    _eFInverter = value;
                    NotifyPropertyChanged("EFInverter");
                }
            }
        }

        /// <summary>
        /// Humi, Humi1 and Humi2 are three independent text values, and none is computed from the
        /// others. The Humi text is also unrelated to the IsHumi flag.
        /// </summary>
        public string Humi
        {
            get { return _humi; }
            set
            {
                if (_humi != value)
                {
                    _humi = value;
                    NotifyPropertyChanged("Humi");
                }
            }
        }

        public string Humi1
        {
            get { return _humi1; }
            set
            {
                if (_humi1 != value)
                {
                    _humi1 = value;
                    NotifyPropertyChanged("Humi1");
                }
            }
        }

        public string Humi2
        {
            get { return _humi2; }
            set
            {
                if (_humi2 != value)
                {
                    _humi2 = value;
                    NotifyPropertyChanged("Humi2");
                }
            }
        }

        public bool IsAlarm
        {
            get { return _isAlarm; }
            set
            {
                if (_isAlarm != value)
                {
                    _isAlarm = value;
                    NotifyPropertyChanged("IsAlarm");
                }
            }
        }

        public bool IsCooling
        {
            get { return _isCooling; }
            set
            {
                if (_isCooling != value)
                {
                    _isCooling = value;
                    NotifyPropertyChanged("IsCooling");
                }
            }
        }

        public bool IsDehumi
        {
            get { return _isDehumi; }
            set
            {
                if (_isDehumi != value)
                {
                    _isDehumi = value;
                    NotifyPropertyChanged("IsDehumi");
                }
            }
        }

        public bool IsHeating
        {
            get { return _isHeating; }
            set
            {
                if (_isHeating != value)
                {
                    _isHeating = value;
                    NotifyPropertyChanged("IsHeating");
                }
            }
        }

        public bool IsHumi
        {
            get { return _isHumi; }
            set
            {
                if (_isHumi != value)
                {
                    _isHumi = value;
                    NotifyPropertyChanged("IsHumi");
                }
            }
        }

        public bool IsRF
        {
            get { return _isRF; }
            set
            {
                if (_isRF != value)
                {
                    _isRF = value;
                    NotifyPropertyChanged("IsRF");
                }
            }
        }

        public bool IsSF
        {
            get { return _isSF; }
            set
            {
                if (_isSF != value)
                {
                    _isSF = value;
                    NotifyPropertyChanged("IsSF");
                }
            }
        }

        /// <summary>
        /// Each damper value is separate text. Nothing checks that OADamper, RADamper, EADamper and
        /// ByPassDamper add up or stay within any range.
        /// </summary>
        public string OADamper
        {
            get { return _oADamper; }
            set
            {
                if (_oADamper != value)
                {
                    _oADamper = value;
                    NotifyPropertyChanged("OADamper");
                }
            }
        }

        public string RADamper
        {
            get { return _rADamper; }
            set
            {
                if (_rADamper != value)
                {
                    _rADamper = value;
                    NotifyPropertyChanged("RADamper");
                }
            }
        }

        public string SFInverter
        {
            get { return _sFInverter; }
            set
            {
                if (_sFInverter != value)
                {
                    _sFInverter = value;
                    NotifyPropertyChanged("SFInverter");
                }
            }
        }

        /// <summary>
        /// Setting_Humi and Setting_Temp sit beside Humi and Temp but are never compared with them.
        /// Any check of a reading against its setting happens outside this class.
        /// </summary>
        public string Setting_Humi
        {
            get { return _setting_Humi; }
            set
            {
                if (_setting_Humi != value)
                {
                    _setting_Humi = value;
                    NotifyPropertyChanged("Setting_Humi");
                }
            }
        }

        public string Setting_Temp
        {
            get { return _setting_Temp; }
            set
            {
                if (_setting_Temp != value)
                {
                    _setting_Temp = value;
                    NotifyPropertyChanged("Setting_Temp");
                }
            }
        }

        public string Temp
        {
            get { return _temp; }
            set
            {
                if (_temp != value)
                {
                    _temp = value;
                    NotifyPropertyChanged("Temp");
                }
            }
        }
    }
}
