/*
 * Holds on/off flags for the room's fans and filters plus a status text, for the view to bind to.
 * A caller writes the properties after each read of the plant. A write that changes a value passes
 * that property's own name to NotifyPropertyChanged, inherited from BaseViewModel. A write of the
 * same value does nothing, so repeated polls with unchanged readings cause no refresh.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the animal breeding room view: fans,
    /// filters and the state text. The view keeps it as its "model" resource; each setter raises a
    /// change notification for its own property when the value differs.
    /// </summary>
    public class AnimalBreedingRoomModel : BaseViewModel
    {
        /// <summary>
        /// The bool fields start false, so until a caller writes them a binding reads every fan and
        /// filter flag as false.
        /// </summary>
        private bool _isCarbonFilterOn;
        private bool _isHEPAFilterOn;
        private bool _isPreFilterOn;
        private bool _isRunEF;
        private bool _isRunSF;
        /// <summary>
        /// Starts as string.Empty rather than null, so a binding reads non-null text before the
        /// first write.
        /// </summary>
        private string _state = string.Empty;

        public bool IsCarbonFilterOn
        {
            get { return _isCarbonFilterOn; }
            set
            {
                // The guard makes repeated writes cheap: writing true twice raises one
                // notification, not two.
                if (_isCarbonFilterOn != value)
                {
                    _isCarbonFilterOn = value;
                    NotifyPropertyChanged("IsCarbonFilterOn");
                }
            }
        }

        public bool IsHEPAFilterOn
        {
            get { return _isHEPAFilterOn; }
            set
            {
                if (_isHEPAFilterOn != value)
                {
                    _isHEPAFilterOn = value;
                    NotifyPropertyChanged("IsHEPAFilterOn");
                }
            }
        }

        public bool IsPreFilterOn
        {
            get { return _isPreFilterOn; }
            set
            {
                if (_isPreFilterOn != value)
                {
                    _isPreFilterOn = value;
                    NotifyPropertyChanged("IsPreFilterOn");
                }
            }
        }

        public bool IsRunEF
        {
            get { return _isRunEF; }
            set
            {
                if (_isRunEF != value)
                {
                    _isRunEF = value;
                    NotifyPropertyChanged("IsRunEF");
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

        public string State
        {
            get { return _state; }
            set
            {
                // != on strings compares the text, not the instance, so a newly built string equal
                // to the current one raises nothing.
                if (_state != value)
                {
                    _state = value;
                    NotifyPropertyChanged("State");
                }
            }
        }
    }
}
