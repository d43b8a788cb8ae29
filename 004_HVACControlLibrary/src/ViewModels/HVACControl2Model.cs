/*
 * Holds seven flags for HVACControl2: run states for two fans, the cooling, heating and
 * humidifying states, and two show flags. Each setter writes its field and then calls
 * NotifyPropertyChanged with its own name, with no equality check.
 */
namespace HVACControlLibrary.ViewModels
{
    /// <summary>
    /// Written for the build: state shown by HVACControl2, which copies each of its dependency properties here.
    /// Every setter notifies, as the other control models do.
    /// </summary>
    public class HVACControl2Model : BaseViewModel
    {
        private bool _IsRunRF;
        private bool _IsRunSF;
        private bool _IsCooling;
        private bool _IsHeating;
        private bool _IsHumi;
        /// <summary>
        /// The show flags are independent of the run and humidify flags; nothing here clears
        /// IsRunRF or IsHumi when their show flag is false.
        /// </summary>
        private bool _IsShowRF;
        private bool _IsShowHumi;

        public bool IsRunRF
        {
            get { return _IsRunRF; }
            // The literal passed must change along with the property name on any rename.
            set { _IsRunRF = value; NotifyPropertyChanged("IsRunRF"); }
        }

        public bool IsRunSF
        {
            get { return _IsRunSF; }
            set { _IsRunSF = value; NotifyPropertyChanged("IsRunSF"); }
        }

        public bool IsCooling
        {
            get { return _IsCooling; }
            set { _IsCooling = value; NotifyPropertyChanged("IsCooling"); }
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

        public bool IsShowRF
        {
            get { return _IsShowRF; }
            set { _IsShowRF = value; NotifyPropertyChanged("IsShowRF"); }
        }

        public bool IsShowHumi
        {
            get { return _IsShowHumi; }
            set { _IsShowHumi = value; NotifyPropertyChanged("IsShowHumi"); }
        }
    }
}
