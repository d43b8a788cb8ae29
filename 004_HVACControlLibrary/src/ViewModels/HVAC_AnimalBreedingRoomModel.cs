/*
 * Holds five on/off flags and one State text for the animal breeding room view. Each setter stores
 * the value and then calls NotifyPropertyChanged with the property's name, even when the value is
 * unchanged.
 */
namespace HVACControlLibrary.ViewModels
{
    /// <summary>
    /// Written for the build: state shown by HVAC_AnimalBreedingRoom, which copies each of its dependency properties here.
    /// Every setter notifies, as the other control models do.
    /// </summary>
    public class HVAC_AnimalBreedingRoomModel : BaseViewModel
    {
        private bool _IsRunSF;
        private bool _IsRunEF;
        /// <summary>
        /// The three filter flags are separate values, so any mix of them can be set at once.
        /// </summary>
        private bool _IsPreFilterOn;
        private bool _IsHEPAFilterOn;
        private bool _IsCarbonFilterOn;
        /// <summary>
        /// State is free text that starts null; this model neither parses it nor ties it to the
        /// flags above.
        /// </summary>
        private string _State;

        public bool IsRunSF
        {
            get { return _IsRunSF; }
            set { _IsRunSF = value; NotifyPropertyChanged("IsRunSF"); }
        }

        public bool IsRunEF
        {
            get { return _IsRunEF; }
            set { _IsRunEF = value; NotifyPropertyChanged("IsRunEF"); }
        }

        public bool IsPreFilterOn
        {
            get { return _IsPreFilterOn; }
            set { _IsPreFilterOn = value; NotifyPropertyChanged("IsPreFilterOn"); }
        }

        public bool IsHEPAFilterOn
        {
            get { return _IsHEPAFilterOn; }
            set { _IsHEPAFilterOn = value; NotifyPropertyChanged("IsHEPAFilterOn"); }
        }

        public bool IsCarbonFilterOn
        {
            get { return _IsCarbonFilterOn; }
            set { _IsCarbonFilterOn = value; NotifyPropertyChanged("IsCarbonFilterOn"); }
        }

        public string State
        {
            get { return _State; }
            set { _State = value; NotifyPropertyChanged("State"); }
        }
    }
}
