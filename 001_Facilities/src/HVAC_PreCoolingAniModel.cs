/*
 * Holds the display state of a pre-cooling air handler view in nine fields. They are two text
 * counters, five flags for the SF run state and for the pre and after cooling and heating stages,
 * and two flags for showing the counters. Setters store the value and notify under their own name
 * only when it differs from the stored one. Heating has flags but no counters, and no property
 * reads or changes another.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the pre-cooling air handler view: supply
    /// fan, pre/after cooling and heating and their counters. The view keeps it as its "model"
    /// resource; each setter raises a change notification for its own property when the value differs.
    /// </summary>
    public class HVAC_PreCoolingAniModel : BaseViewModel
    {
        /// <summary>
        /// Both counters start at "0" and are stored as text. They are never parsed, so any string,
        /// including null, is accepted unchanged.
        /// </summary>
        private string _countAfterCooling = "0";
        private string _countPreCooling = "0";
        /// <summary>
        /// All stage flags start false. Nothing makes pre and after stages exclusive, so
        /// IsPreCooling and IsAfterCooling can both be true at once.
        /// </summary>
        private bool _isAfterCooling;
        private bool _isAfterHeating;
        private bool _isPreCooling;
        private bool _isPreHeating;
        private bool _isRunSF;
        /// <summary>
        /// The Show flags start false and are independent of the counters. A changed
        /// CountPreCooling does not set ShowCountPreCooling; the caller sets both.
        /// </summary>
        private bool _showCountAfterCooling;
        private bool _showCountPreCooling;

        /// <summary>
        /// Comparison is by string value. From "0", assigning "0" is silent and "3" notifies
        /// "CountAfterCooling" once. A repeated "3" raises nothing more.
        /// </summary>
        public string CountAfterCooling
        {
            get { return _countAfterCooling; }
            set
            {
                if (_countAfterCooling != value)
                {
                    _countAfterCooling = value;
                    // The literal must equal the property name. A rename that misses it leaves the
                    // notification pointing at a name no property has.
                    NotifyPropertyChanged("CountAfterCooling");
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
                    _isAfterCooling = value;
                    NotifyPropertyChanged("IsAfterCooling");
                }
            }
        }

        public bool IsAfterHeating
        {
            get { return _isAfterHeating; }
            set
            {
                if (_isAfterHeating != value)
                {
                    _isAfterHeating = value;
                    NotifyPropertyChanged("IsAfterHeating");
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

        public bool IsPreHeating
        {
            get { return _isPreHeating; }
            set
            {
                if (_isPreHeating != value)
                {
                    _isPreHeating = value;
                    NotifyPropertyChanged("IsPreHeating");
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

        public bool ShowCountAfterCooling
        {
            get { return _showCountAfterCooling; }
            set
            {
                if (_showCountAfterCooling != value)
                {
                    _showCountAfterCooling = value;
                    NotifyPropertyChanged("ShowCountAfterCooling");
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
