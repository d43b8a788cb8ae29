/*
 * Holds the display state of another air handler view in fifteen private fields: four text
 * counters, six flags for running and stages, one flag for showing RF, and four flags for showing
 * the counters. Each setter stores the value and notifies under its own property name only when
 * the new value differs from the stored one, so writing an unchanged value again is silent. The
 * properties are independent of each other. Nothing validates the values or enforces an order of
 * assignment, and the class holds no logic beyond this change check.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the heat pump air handler view: fans,
    /// stages and their counters. The view keeps it as its "model" resource; each setter raises a
    /// change notification for its own property when the value differs.
    /// </summary>
    public class HVAC_Animation_HeatpumpModel : BaseViewModel
    {
        /// <summary>
        /// Counters are kept as text and start at "0". No parsing or range check is done, so
        /// whatever string the caller formats, including null, is stored as given.
        /// </summary>
        private string _countCooling = "0";
        private string _countEC = "0";
        private string _countHeating = "0";
        private string _countHumi = "0";
        private bool _isCooling;
        private bool _isEC;
        private bool _isHeating;
        private bool _isHumi;
        private bool _isRunRF;
        private bool _isRunSF;
        /// <summary>
        /// _isShowRF is the only field here that starts true, so RF is flagged as shown from the
        /// outset and a caller must assign false to hide it. IsRunRF is a separate field and starts
        /// false.
        /// </summary>
        private bool _isShowRF = true;
        /// <summary>
        /// The Show flags start false and are independent of the counters. Setting CountEC, for
        /// example, does not make ShowCountEC true, so both must be assigned for a counter to be
        /// flagged as shown.
        /// </summary>
        private bool _showCountCooling;
        private bool _showCountEC;
        private bool _showCountHeating;
        private bool _showCountHumi;

        /// <summary>
        /// The comparison is by string value. From "0", assigning "0" is silent; assigning "4"
        /// stores it and notifies "CountCooling" once; a second "4" is silent again.
        /// </summary>
        public string CountCooling
        {
            get { return _countCooling; }
            set
            {
                if (_countCooling != value)
                {
                    _countCooling = value;
                    // The literal has to match the property name exactly. Renaming the property
                    // without changing this string makes the notification name a property that
                    // does not exist.
                    NotifyPropertyChanged("CountCooling");
                }
            }
        }

        public string CountEC
        {
            get { return _countEC; }
            set
            {
                if (_countEC != value)
                {
                    _countEC = value;
                    NotifyPropertyChanged("CountEC");
                }
            }
        }

        public string CountHeating
        {
            get { return _countHeating; }
            set
            {
                if (_countHeating != value)
                {
                    _countHeating = value;
                    NotifyPropertyChanged("CountHeating");
                }
            }
        }

        public string CountHumi
        {
            get { return _countHumi; }
            set
            {
                if (_countHumi != value)
                {
                    _countHumi = value;
                    NotifyPropertyChanged("CountHumi");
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

        public bool IsEC
        {
            get { return _isEC; }
            set
            {
                if (_isEC != value)
                {
                    _isEC = value;
                    NotifyPropertyChanged("IsEC");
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

        /// <summary>
        /// IsRunRF and IsShowRF are not linked. Hiding RF leaves IsRunRF as it was, so setting
        /// IsShowRF back to true brings back whatever IsRunRF was last set to.
        /// </summary>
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

        /// <summary>
        /// Because the default is true, a first assignment of true raises nothing. Only the first
        /// false produces an "IsShowRF" notification.
        /// </summary>
        public bool IsShowRF
        {
            get { return _isShowRF; }
            set
            {
                if (_isShowRF != value)
                {
                    _isShowRF = value;
                    NotifyPropertyChanged("IsShowRF");
                }
            }
        }

        public bool ShowCountCooling
        {
            get { return _showCountCooling; }
            set
            {
                if (_showCountCooling != value)
                {
                    _showCountCooling = value;
                    NotifyPropertyChanged("ShowCountCooling");
                }
            }
        }

        public bool ShowCountEC
        {
            get { return _showCountEC; }
            set
            {
                if (_showCountEC != value)
                {
                    _showCountEC = value;
                    NotifyPropertyChanged("ShowCountEC");
                }
            }
        }

        public bool ShowCountHeating
        {
            get { return _showCountHeating; }
            set
            {
                if (_showCountHeating != value)
                {
                    _showCountHeating = value;
                    NotifyPropertyChanged("ShowCountHeating");
                }
            }
        }

        public bool ShowCountHumi
        {
            get { return _showCountHumi; }
            set
            {
                if (_showCountHumi != value)
                {
                    _showCountHumi = value;
                    NotifyPropertyChanged("ShowCountHumi");
                }
            }
        }
    }
}
