/*
 * Carries the state an air handler display binds to: temperature and humidity texts for several
 * air streams, an operating mode text, integer damper opening rates and fan values, and flags for
 * two humidifiers, a heat exchanger and two fans. Each property keeps its value in a private
 * backing field, and its setter compares the new value with the old one before storing it. That
 * lets a polling caller push a full set of readings on every cycle while listeners hear only about
 * changed values. No setter reads or adjusts another field, and no call order is required.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the air handler view: fans, damper opening
    /// rates, humidifiers and the air temperatures and humidities. The view keeps it as its "model"
    /// resource; each setter raises a change notification for its own property when the value differs.
    /// </summary>
    public class HVAC_Animation3Model : BaseViewModel
    {
        /// <summary>
        /// Text fields start as empty strings rather than null, so bindings see "" until the first
        /// reading arrives. Writing "" again raises nothing, while writing null counts as a change.
        /// </summary>
        private string _eAHumi = string.Empty;
        /// <summary>
        /// Opening rates are plain ints with no clamping or scaling here. Whatever a caller passes,
        /// such as -5 or 150, is stored and announced unchanged.
        /// </summary>
        private int _eAOpeningRate;
        private string _eATemp = string.Empty;
        /// <summary>
        /// The bool flags start false, so both humidifiers, the heat exchanger and both fans read
        /// as off until set.
        /// </summary>
        private bool _isOnHumi1;
        private bool _isOnHumi2;
        private bool _isRunHeatExchange;
        private bool _isRunRF;
        private bool _isRunSF;
        private string _mAHumi = string.Empty;
        private int _mAOpeningRate;
        private string _mATemp = string.Empty;
        private string _oAHumi = string.Empty;
        private int _oAOpeningRate;
        private string _oATemp = string.Empty;
        private string _oPMode = string.Empty;
        private int _rAFan;
        private string _rAHumi = string.Empty;
        private int _rAOpeningRate;
        private string _rATemp = string.Empty;
        private int _sAFan;
        private string _sAHumi = string.Empty;
        private string _sATemp = string.Empty;
        private int _sA_AOpeningRate;
        private int _sA_BOpeningRate;

        public string EAHumi
        {
            get { return _eAHumi; }
            set
            {
                // The check compares string contents, so replacing "45%" with a separately built
                // "45%" is no change and raises nothing.
                if (_eAHumi != value)
                {
                    _eAHumi = value;
                    // Each setter passes only its own property name, so one write announces
                    // exactly one property. The literal has to match the property name, or the
                    // change goes out under a different name.
                    NotifyPropertyChanged("EAHumi");
                }
            }
        }

        public int EAOpeningRate
        {
            get { return _eAOpeningRate; }
            set
            {
                // For ints the check is plain value equality. Starting from 0, the writes 40, 40,
                // 60 store and notify on the first and third only.
                if (_eAOpeningRate != value)
                {
                    _eAOpeningRate = value;
                    NotifyPropertyChanged("EAOpeningRate");
                }
            }
        }

        public string EATemp
        {
            get { return _eATemp; }
            set
            {
                if (_eATemp != value)
                {
                    _eATemp = value;
                    NotifyPropertyChanged("EATemp");
                }
            }
        }

        public bool IsOnHumi1
        {
            get { return _isOnHumi1; }
            set
            {
                if (_isOnHumi1 != value)
                {
                    // IsOnHumi1 and IsOnHumi2 are separate fields; turning one on leaves the other
                    // as it was.
                    _isOnHumi1 = value;
                    NotifyPropertyChanged("IsOnHumi1");
                }
            }
        }

        public bool IsOnHumi2
        {
            get { return _isOnHumi2; }
            set
            {
                if (_isOnHumi2 != value)
                {
                    _isOnHumi2 = value;
                    NotifyPropertyChanged("IsOnHumi2");
                }
            }
        }

        public bool IsRunHeatExchange
        {
            get { return _isRunHeatExchange; }
            set
            {
                if (_isRunHeatExchange != value)
                {
                    // Only this flag is stored; no fan flag or damper rate changes along with it.
                    _isRunHeatExchange = value;
                    NotifyPropertyChanged("IsRunHeatExchange");
                }
            }
        }

        public bool IsRunRF
        {
            get { return _isRunRF; }
            set
            {
                if (_isRunRF != value)
                {
                    _isRunRF = value;
                    NotifyPropertyChanged("IsRunRF");
                }
            }
        }

        public bool IsRunSF
        {
            get { return _isRunSF; }
            set
            {
                if (_isRunSF != value)
                {
                    _isRunSF = value;
                    NotifyPropertyChanged("IsRunSF");
                }
            }
        }

        public string MAHumi
        {
            get { return _mAHumi; }
            set
            {
                if (_mAHumi != value)
                {
                    _mAHumi = value;
                    NotifyPropertyChanged("MAHumi");
                }
            }
        }

        public int MAOpeningRate
        {
            get { return _mAOpeningRate; }
            set
            {
                if (_mAOpeningRate != value)
                {
                    _mAOpeningRate = value;
                    NotifyPropertyChanged("MAOpeningRate");
                }
            }
        }

        public string MATemp
        {
            get { return _mATemp; }
            set
            {
                if (_mATemp != value)
                {
                    _mATemp = value;
                    NotifyPropertyChanged("MATemp");
                }
            }
        }

        public string OAHumi
        {
            get { return _oAHumi; }
            set
            {
                if (_oAHumi != value)
                {
                    _oAHumi = value;
                    NotifyPropertyChanged("OAHumi");
                }
            }
        }

        public int OAOpeningRate
        {
            get { return _oAOpeningRate; }
            set
            {
                if (_oAOpeningRate != value)
                {
                    _oAOpeningRate = value;
                    NotifyPropertyChanged("OAOpeningRate");
                }
            }
        }

        public string OATemp
        {
            get { return _oATemp; }
            set
            {
                if (_oATemp != value)
                {
                    _oATemp = value;
                    NotifyPropertyChanged("OATemp");
                }
            }
        }

        public string OPMode
        {
            get { return _oPMode; }
            set
            {
                if (_oPMode != value)
                {
                    // The mode is free text. The setter does not check it against any list, so any
                    // string, including an empty one, is kept.
                    _oPMode = value;
                    NotifyPropertyChanged("OPMode");
                }
            }
        }

        /// <summary>
        /// RAFan is an int, not a bool like IsRunRF. The two are stored separately, and a write to
        /// one never updates the other.
        /// </summary>
        public int RAFan
        {
            get { return _rAFan; }
            set
            {
                if (_rAFan != value)
                {
                    _rAFan = value;
                    NotifyPropertyChanged("RAFan");
                }
            }
        }

        public string RAHumi
        {
            get { return _rAHumi; }
            set
            {
                if (_rAHumi != value)
                {
                    _rAHumi = value;
                    NotifyPropertyChanged("RAHumi");
                }
            }
        }

        public int RAOpeningRate
        {
            get { return _rAOpeningRate; }
            set
            {
                if (_rAOpeningRate != value)
                {
                    _rAOpeningRate = value;
                    NotifyPropertyChanged("RAOpeningRate");
                }
            }
        }

        public string RATemp
        {
            get { return _rATemp; }
            set
            {
                if (_rATemp != value)
                {
                    _rATemp = value;
                    NotifyPropertyChanged("RATemp");
                }
            }
        }

        public int SAFan
        {
            get { return _sAFan; }
            set
            {
                // SAFan is compared as an int, so 0 to 1 notifies and 1 to 1 does not. It is
                // independent of IsRunSF.
                if (_sAFan != value)
                {
                    _sAFan = value;
                    NotifyPropertyChanged("SAFan");
                }
            }
        }

        public string SAHumi
        {
            get { return _sAHumi; }
            set
            {
                if (_sAHumi != value)
                {
                    _sAHumi = value;
                    NotifyPropertyChanged("SAHumi");
                }
            }
        }

        public string SATemp
        {
            get { return _sATemp; }
            set
            {
                if (_sATemp != value)
                {
                    _sATemp = value;
                    NotifyPropertyChanged("SATemp");
                }
            }
        }

        /// <summary>
        /// SA_AOpeningRate and SA_BOpeningRate are distinct fields, and the underscore is part of
        /// the name string sent on notification.
        /// </summary>
        public int SA_AOpeningRate
        {
            get { return _sA_AOpeningRate; }
            set
            {
                if (_sA_AOpeningRate != value)
                {
                    _sA_AOpeningRate = value;
                    NotifyPropertyChanged("SA_AOpeningRate");
                }
            }
        }

        public int SA_BOpeningRate
        {
            get { return _sA_BOpeningRate; }
            set
            {
                if (_sA_BOpeningRate != value)
                {
                    _sA_BOpeningRate = value;
                    NotifyPropertyChanged("SA_BOpeningRate");
                }
            }
        }
    }
}
