/*
 * Holds ten values for a background view, each a private field behind a public property whose
 * setter stores the value and then calls NotifyPropertyChanged with the property's own name.
 * Nothing here derives one value from another or checks input, so whoever sets a property decides
 * what it means.
 */
namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: state shown by the HVAC_BG_* backgrounds (supply fan, cooling, heating, humidifying and their counts); the controls copy their dependency properties here.
    /// Every setter notifies, as the other control models do.
    /// </summary>
    public class HVAC_BGModel : BaseViewModel
    {
        /// <summary>
        /// The run/on flags start false and the count texts start null until a control first copies
        /// a value in.
        /// </summary>
        private bool _IsRunSF;
        private bool _IsOnCooling;
        private bool _IsOnHeating;
        private bool _IsOnHumi;
        /// <summary>
        /// Counts are kept as text, so no parsing or range check happens here; an empty or
        /// non-numeric string is stored as given.
        /// </summary>
        private string _CountCooling;
        private string _CountHeating;
        private string _CountHumi;
        /// <summary>
        /// Each ShowCount flag is separate from its count text: hiding a count leaves the stored
        /// text unchanged.
        /// </summary>
        private bool _ShowCountCooling;
        private bool _ShowCountHeating;
        private bool _ShowCountHumi;

        public bool IsRunSF
        {
            get { return _IsRunSF; }
            // The setter has no equality check, so setting the same value again still raises a
            // notification.
            set { _IsRunSF = value; NotifyPropertyChanged("IsRunSF"); }
        }

        public bool IsOnCooling
        {
            get { return _IsOnCooling; }
            set { _IsOnCooling = value; NotifyPropertyChanged("IsOnCooling"); }
        }

        public bool IsOnHeating
        {
            get { return _IsOnHeating; }
            set { _IsOnHeating = value; NotifyPropertyChanged("IsOnHeating"); }
        }

        public bool IsOnHumi
        {
            get { return _IsOnHumi; }
            set { _IsOnHumi = value; NotifyPropertyChanged("IsOnHumi"); }
        }

        public string CountCooling
        {
            get { return _CountCooling; }
            // The literal passed must stay equal to the property name, so a rename must change
            // both.
            set { _CountCooling = value; NotifyPropertyChanged("CountCooling"); }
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

        public bool ShowCountCooling
        {
            get { return _ShowCountCooling; }
            set { _ShowCountCooling = value; NotifyPropertyChanged("ShowCountCooling"); }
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
