/*
 * Holds the display state of one air handler view in ten private fields, each behind a public
 * property: three text counters, flags named for cooling, heating and humi, a run flag for SF, and
 * three flags that say whether each counter is shown. Each setter compares the incoming value with
 * the stored one, and only when they differ does it store the value and notify under the
 * property's own name. No property reads or changes another, and nothing requires the properties
 * to be assigned in any order.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the BRIMENIX air handler view: supply fan,
    /// stages and their counters. The view keeps it as its "model" resource; each setter raises a
    /// change notification for its own property when the value differs.
    /// </summary>
    public class HVAC_Animation_BRIMENIXModel : BaseViewModel
    {
        /// <summary>
        /// Counters are text and start at "0", so they read "0" before the first assignment. The
        /// model never parses them, so it stores any string as given, including non-numeric text or
        /// null.
        /// </summary>
        private string _countCooling = "0";
        private string _countHeating = "0";
        private string _countHumi = "0";
        private bool _isCooling;
        private bool _isHeating;
        private bool _isHumi;
        private bool _isRunSF;
        /// <summary>
        /// The Show flags start false and are not tied to their counters. Assigning CountCooling
        /// leaves ShowCountCooling unchanged, so a caller that wants a counter visible must set
        /// both.
        /// </summary>
        private bool _showCountCooling;
        private bool _showCountHeating;
        private bool _showCountHumi;

        /// <summary>
        /// The comparison uses string value equality. With "0" stored, assigning "0" does nothing;
        /// assigning "2" stores it and notifies once; assigning "2" again does nothing.
        /// </summary>
        public string CountCooling
        {
            get { return _countCooling; }
            set
            {
                if (_countCooling != value)
                {
                    _countCooling = value;
                    // The literal must stay equal to the property name. A rename that misses it
                    // leaves the notification naming a property that no longer exists.
                    NotifyPropertyChanged("CountCooling");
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
        /// Like the other flags, IsRunSF starts false, so every flag reads off until a caller
        /// assigns it. Writing the same value repeatedly raises nothing, so callers can reassign
        /// every property on each update without extra notifications.
        /// </summary>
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
