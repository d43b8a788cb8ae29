/*
 * Holds nine values for the pre-cooling view: five stage flags, plus a count text and a show flag
 * for the pre- and after-cooling stages only. Every setter stores its field before calling
 * NotifyPropertyChanged with the property name, and no property depends on another.
 */
namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: state shown by HVAC_PreCooling, which copies each of its dependency properties here.
    /// Every setter notifies, as the other control models do.
    /// </summary>
    public class HVAC_PreCoolingModel : BaseViewModel
    {
        private bool _IsRunSF;
        private bool _IsPreCooling;
        /// <summary>
        /// The heating flags have no matching count or show flag, so this model cannot hold a
        /// heating count.
        /// </summary>
        private bool _IsPreHeating;
        private bool _IsAfterCooling;
        private bool _IsAfterHeating;
        /// <summary>
        /// Count texts start null and are stored as given, with no parsing or range check.
        /// </summary>
        private string _CountPreCooling;
        private string _CountAfterCooling;
        /// <summary>
        /// A show flag does not clear or change its count text; the two are set separately.
        /// </summary>
        private bool _ShowCountPreCooling;
        private bool _ShowCountAfterCooling;

        public bool IsRunSF
        {
            get { return _IsRunSF; }
            // A repeated assignment of the same value still notifies, since no comparison is made.
            set { _IsRunSF = value; NotifyPropertyChanged("IsRunSF"); }
        }

        public bool IsPreCooling
        {
            get { return _IsPreCooling; }
            set { _IsPreCooling = value; NotifyPropertyChanged("IsPreCooling"); }
        }

        public bool IsPreHeating
        {
            get { return _IsPreHeating; }
            set { _IsPreHeating = value; NotifyPropertyChanged("IsPreHeating"); }
        }

        public bool IsAfterCooling
        {
            get { return _IsAfterCooling; }
            set { _IsAfterCooling = value; NotifyPropertyChanged("IsAfterCooling"); }
        }

        public bool IsAfterHeating
        {
            get { return _IsAfterHeating; }
            set { _IsAfterHeating = value; NotifyPropertyChanged("IsAfterHeating"); }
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
    }
}
