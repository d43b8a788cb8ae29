/*
 * Holds fifteen independent values for the pre/after-cooling view: seven on/off flags, four count
 * texts and four flags for showing those counts. Each property pairs a private field with a setter
 * that stores first and then calls NotifyPropertyChanged with its own name, so a listener reading
 * the property during the notification sees the new value. No property reads or changes another.
 */
namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: state shown by HVAC_PreAfterCooling, which copies each of its dependency properties here.
    /// Every setter notifies, as the other control models do.
    /// </summary>
    public class HVAC_PreAfterCoolingModel : BaseViewModel
    {
        /// <summary>
        /// Flags start false and count texts start null, and a view reading before the first copy
        /// sees those defaults.
        /// </summary>
        private bool _IsRunSF;
        private bool _IsRunRF;
        /// <summary>
        /// IsShowRF is kept apart from IsRunRF, so a hidden return fan can still hold a running
        /// state, and the reverse.
        /// </summary>
        private bool _IsShowRF;
        private bool _IsPreCooling;
        private bool _IsAfterCooling;
        private bool _IsHeating;
        private bool _IsHumi;
        /// <summary>
        /// The four count texts are stored exactly as set, including null or an empty string;
        /// nothing here parses them as numbers.
        /// </summary>
        private string _CountPreCooling;
        private string _CountAfterCooling;
        private string _CountHeating;
        private string _CountHumi;
        /// <summary>
        /// Each ShowCount flag pairs with the count text of the same stage by name only, as no code
        /// links them.
        /// </summary>
        private bool _ShowCountPreCooling;
        private bool _ShowCountAfterCooling;
        private bool _ShowCountHeating;
        private bool _ShowCountHumi;

        public bool IsRunSF
        {
            get { return _IsRunSF; }
            // There is no check for an unchanged value, so each assignment raises a notification
            // even when the value is the same.
            set { _IsRunSF = value; NotifyPropertyChanged("IsRunSF"); }
        }

        public bool IsRunRF
        {
            get { return _IsRunRF; }
            set { _IsRunRF = value; NotifyPropertyChanged("IsRunRF"); }
        }

        public bool IsShowRF
        {
            get { return _IsShowRF; }
            set { _IsShowRF = value; NotifyPropertyChanged("IsShowRF"); }
        }

        public bool IsPreCooling
        {
            get { return _IsPreCooling; }
            set { _IsPreCooling = value; NotifyPropertyChanged("IsPreCooling"); }
        }

        public bool IsAfterCooling
        {
            get { return _IsAfterCooling; }
            set { _IsAfterCooling = value; NotifyPropertyChanged("IsAfterCooling"); }
        }

        public bool IsHeating
        {
            get { return _IsHeating; }
            set { _IsHeating = value; NotifyPropertyChanged("IsHeating"); }
        }

        public bool IsHumi
        {
            get { return _IsHumi; }
            set { _IsHumi = value; NotifyPropertyChanged("IsHumi"); }
        }

        public string CountPreCooling
        {
            get { return _CountPreCooling; }
            set { _CountPreCooling = value; NotifyPropertyChanged("CountPreCooling"); }
        }

        public string CountAfterCooling
        {
            get { return _CountAfterCooling; }
            set { _CountAfterCooling = value; NotifyPropertyChanged("CountAfterCooling"); }
        }

        public string CountHeating
        {
            get { return _CountHeating; }
            set { _CountHeating = value; NotifyPropertyChanged("CountHeating"); }
        }

        public string CountHumi
        {
            get { return _CountHumi; }
            set { _CountHumi = value; NotifyPropertyChanged("CountHumi"); }
        }

        public bool ShowCountPreCooling
        {
            get { return _ShowCountPreCooling; }
            set { _ShowCountPreCooling = value; NotifyPropertyChanged("ShowCountPreCooling"); }
        }

        public bool ShowCountAfterCooling
        {
            get { return _ShowCountAfterCooling; }
            set { _ShowCountAfterCooling = value; NotifyPropertyChanged("ShowCountAfterCooling"); }
        }

        public bool ShowCountHeating
        {
            get { return _ShowCountHeating; }
            set { _ShowCountHeating = value; NotifyPropertyChanged("ShowCountHeating"); }
        }

        public bool ShowCountHumi
        {
            get { return _ShowCountHumi; }
            set { _ShowCountHumi = value; NotifyPropertyChanged("ShowCountHumi"); }
        }
    }
}
