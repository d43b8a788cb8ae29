/*
 * Holds the display state of a view with six fans, named EF1 to EF4 and SF1 to SF2. Each fan has
 * three properties, an alarm flag, a speed text and a run flag, eighteen in all. Each setter
 * stores the value and notifies under its own property name only when the value changes. The fans
 * and their three values are entirely independent: an alarm does not clear the run flag, and a
 * speed of "0%" does not clear it either. Nothing here orders the calls, and keeping the three
 * values of a fan consistent is up to whoever assigns them.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the Calvebex view: supply and exhaust fans,
    /// their speeds and alarms. The view keeps it as its "model" resource; each setter raises a change
    /// notification for its own property when the value differs.
    /// </summary>
    public class HVAC_CalvebexModel : BaseViewModel
    {
        /// <summary>
        /// Alarm and run flags start false, so before any assignment every fan reads as not running
        /// and without alarm.
        /// </summary>
        private bool _alarm_EF1;
        private bool _alarm_EF2;
        private bool _alarm_EF3;
        private bool _alarm_EF4;
        private bool _alarm_SF1;
        private bool _alarm_SF2;
        /// <summary>
        /// Speeds are kept as already formatted text, starting at "0%". The model does no parsing,
        /// rounding or range check, so "150%" or an empty string is stored exactly as given.
        /// </summary>
        private string _fanSpeed_EF1 = "0%";
        private string _fanSpeed_EF2 = "0%";
        private string _fanSpeed_EF3 = "0%";
        private string _fanSpeed_EF4 = "0%";
        private string _fanSpeed_SF1 = "0%";
        private string _fanSpeed_SF2 = "0%";
        private bool _run_EF1;
        private bool _run_EF2;
        private bool _run_EF3;
        private bool _run_EF4;
        private bool _run_SF1;
        private bool _run_SF2;

        /// <summary>
        /// With false stored, assigning false raises nothing. Assigning true stores it and notifies
        /// "Alarm_EF1" once, and assigning true again is silent.
        /// </summary>
        public bool Alarm_EF1
        {
            get { return _alarm_EF1; }
            set
            {
                if (_alarm_EF1 != value)
                {
                    _alarm_EF1 = value;
                    NotifyPropertyChanged("Alarm_EF1");
                }
            }
        }

        public bool Alarm_EF2
        {
            get { return _alarm_EF2; }
            set
            {
                if (_alarm_EF2 != value)
                {
                    _alarm_EF2 = value;
                    NotifyPropertyChanged("Alarm_EF2");
                }
            }
        }

        public bool Alarm_EF3
        {
            get { return _alarm_EF3; }
            set
            {
                if (_alarm_EF3 != value)
                {
                    _alarm_EF3 = value;
                    NotifyPropertyChanged("Alarm_EF3");
                }
            }
        }

        public bool Alarm_EF4
        {
            get { return _alarm_EF4; }
            set
            {
                if (_alarm_EF4 != value)
                {
                    _alarm_EF4 = value;
                    NotifyPropertyChanged("Alarm_EF4");
                }
            }
        }

        public bool Alarm_SF1
        {
            get { return _alarm_SF1; }
            set
            {
                if (_alarm_SF1 != value)
                {
                    _alarm_SF1 = value;
                    NotifyPropertyChanged("Alarm_SF1");
                }
            }
        }

        public bool Alarm_SF2
        {
            get { return _alarm_SF2; }
            set
            {
                if (_alarm_SF2 != value)
                {
                    _alarm_SF2 = value;
                    NotifyPropertyChanged("Alarm_SF2");
                }
            }
        }

        /// <summary>
        /// String comparison is by value. From "0%", assigning "0%" is silent; "45%" notifies; a
        /// second "45%" is silent again. Null differs from "0%", so assigning null is stored with a
        /// notification.
        /// </summary>
        public string FanSpeed_EF1
        {
            get { return _fanSpeed_EF1; }
            set
            {
                if (_fanSpeed_EF1 != value)
                {
                    _fanSpeed_EF1 = value;
                    // Each literal repeats its property's name, underscore included. Keep them
                    // identical when renaming, or the notification names a property that is not
                    // there.
                    NotifyPropertyChanged("FanSpeed_EF1");
                }
            }
        }

        public string FanSpeed_EF2
        {
            get { return _fanSpeed_EF2; }
            set
            {
                if (_fanSpeed_EF2 != value)
                {
                    _fanSpeed_EF2 = value;
                    NotifyPropertyChanged("FanSpeed_EF2");
                }
            }
        }

        public string FanSpeed_EF3
        {
            get { return _fanSpeed_EF3; }
            set
            {
                if (_fanSpeed_EF3 != value)
                {
                    _fanSpeed_EF3 = value;
                    NotifyPropertyChanged("FanSpeed_EF3");
                }
            }
        }

        public string FanSpeed_EF4
        {
            get { return _fanSpeed_EF4; }
            set
            {
                if (_fanSpeed_EF4 != value)
                {
                    _fanSpeed_EF4 = value;
                    NotifyPropertyChanged("FanSpeed_EF4");
                }
            }
        }

        public string FanSpeed_SF1
        {
            get { return _fanSpeed_SF1; }
            set
            {
                if (_fanSpeed_SF1 != value)
                {
                    _fanSpeed_SF1 = value;
                    NotifyPropertyChanged("FanSpeed_SF1");
                }
            }
        }

        public string FanSpeed_SF2
        {
            get { return _fanSpeed_SF2; }
            set
            {
                if (_fanSpeed_SF2 != value)
                {
                    _fanSpeed_SF2 = value;
                    NotifyPropertyChanged("FanSpeed_SF2");
                }
            }
        }

        /// <summary>
        /// The run flags are separate from speeds and alarms. A caller that stops a fan must set
        /// Run_EF1 false itself; setting FanSpeed_EF1 to "0%" does not do it.
        /// </summary>
        public bool Run_EF1
        {
            get { return _run_EF1; }
            set
            {
                if (_run_EF1 != value)
                {
                    _run_EF1 = value;
                    NotifyPropertyChanged("Run_EF1");
                }
            }
        }

        public bool Run_EF2
        {
            get { return _run_EF2; }
            set
            {
                if (_run_EF2 != value)
                {
                    _run_EF2 = value;
                    NotifyPropertyChanged("Run_EF2");
                }
            }
        }

        public bool Run_EF3
        {
            get { return _run_EF3; }
            set
            {
                if (_run_EF3 != value)
                {
                    _run_EF3 = value;
                    NotifyPropertyChanged("Run_EF3");
                }
            }
        }

        public bool Run_EF4
        {
            get { return _run_EF4; }
            set
            {
                if (_run_EF4 != value)
                {
                    _run_EF4 = value;
                    NotifyPropertyChanged("Run_EF4");
                }
            }
        }

        /// <summary>
        /// The SF group mirrors the EF group property for property. Adding a fan means a new alarm,
        /// speed and run property, each with its own field and matching literal.
        /// </summary>
        public bool Run_SF1
        {
            get { return _run_SF1; }
            set
            {
                if (_run_SF1 != value)
                {
                    _run_SF1 = value;
                    NotifyPropertyChanged("Run_SF1");
                }
            }
        }

        public bool Run_SF2
        {
            get { return _run_SF2; }
            set
            {
                if (_run_SF2 != value)
                {
                    _run_SF2 = value;
                    NotifyPropertyChanged("Run_SF2");
                }
            }
        }
    }
}
