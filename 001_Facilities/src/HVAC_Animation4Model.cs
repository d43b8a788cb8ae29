/*
 * Carries the state an air handler display with separate pre-cooling and after-cooling stages
 * binds to. For pre-cooling, after-cooling, heating and humidifying it holds an on flag, a counter
 * text and a flag deciding whether that counter is shown; it also holds run and show flags for the
 * fans. Every property keeps a private backing field and announces a change under its own name
 * only when the incoming value differs from the stored one. The properties do not depend on each
 * other: setting IsHeating true does not show CountHeating, so ShowCountHeating has to be set on
 * its own.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the air handler view with pre- and after-
    /// cooling: fans, stages and their counters. The view keeps it as its "model" resource; each setter
    /// raises a change notification for its own property when the value differs.
    /// </summary>
    public class HVAC_Animation4Model : BaseViewModel
    {
        /// <summary>
        /// The counter texts have no initializer, so they start as null and read as null until set.
        /// Assigning null then raises nothing, while assigning "" or "0" is a change that notifies.
        /// </summary>
        private string _countAfterCooling;
        private string _countHeating;
        private string _countHumi;
        private string _countPreCooling;
        /// <summary>
        /// All flags start false, so every stage, both fans, the return fan display and every
        /// counter start off or hidden until set.
        /// </summary>
        private bool _isAfterCooling;
        private bool _isHeating;
        private bool _isHumi;
        private bool _isPreCooling;
        private bool _isRunRF;
        private bool _isRunSF;
        private bool _isShowRF;
        private bool _showCountAfterCooling;
        private bool _showCountHeating;
        private bool _showCountHumi;
        private bool _showCountPreCooling;

        public string CountAfterCooling
        {
            get { return _countAfterCooling; }
            set
            {
                // The string check compares contents, so writing "3" again after "3" raises no
                // notification, whereas "3" to "03" does.
                if (_countAfterCooling != value)
                {
                    _countAfterCooling = value;
                    // The literal is the property's own name. If the property is renamed without
                    // updating this string, the change is announced under the old name.
                    NotifyPropertyChanged("CountAfterCooling");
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

        public string CountPreCooling
        {
            get { return _countPreCooling; }
            set
            {
                if (_countPreCooling != value)
                {
                    _countPreCooling = value;
                    NotifyPropertyChanged("CountPreCooling");
                }
            }
        }

        public bool IsAfterCooling
        {
            get { return _isAfterCooling; }
            set
            {
                if (_isAfterCooling != value)
                {
                    // IsAfterCooling and IsPreCooling are independent. Both may be true at once,
                    // because nothing here clears one when the other is set.
                    _isAfterCooling = value;
                    NotifyPropertyChanged("IsAfterCooling");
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

        public bool IsPreCooling
        {
            get { return _isPreCooling; }
            set
            {
                if (_isPreCooling != value)
                {
                    _isPreCooling = value;
                    NotifyPropertyChanged("IsPreCooling");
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

        public bool IsShowRF
        {
            get { return _isShowRF; }
            set
            {
                if (_isShowRF != value)
                {
                    // IsShowRF is kept apart from IsRunRF. A fan can be marked running while this
                    // flag, which starts false, stays false.
                    _isShowRF = value;
                    NotifyPropertyChanged("IsShowRF");
                }
            }
        }

        public bool ShowCountAfterCooling
        {
            get { return _showCountAfterCooling; }
            set
            {
                if (_showCountAfterCooling != value)
                {
                    // Showing a counter does not fill it. If CountAfterCooling was never set, its
                    // value is still null when this flag turns true.
                    _showCountAfterCooling = value;
                    NotifyPropertyChanged("ShowCountAfterCooling");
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

        public bool ShowCountPreCooling
        {
            get { return _showCountPreCooling; }
            set
            {
                if (_showCountPreCooling != value)
                {
                    _showCountPreCooling = value;
                    NotifyPropertyChanged("ShowCountPreCooling");
                }
            }
        }
    }
}
