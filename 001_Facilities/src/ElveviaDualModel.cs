/*
 * Holds what a two-unit display binds to: unit A and unit B copies of compressor, fan and run
 * flags and of current, run time and temperature texts, plus one pressure text and one pressure
 * run flag. Every property follows one pattern: the getter returns its backing field, and the
 * setter compares, stores and then announces under the property's own name. A caller can write
 * every value on each refresh, and listeners hear only about the values that moved. The properties
 * do not read or change each other, so calls can come in any order.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the dual unit view: compressors, fans, run
    /// states and values of units A and B. The view keeps it as its "model" resource; each setter
    /// raises a change notification for its own property when the value differs.
    /// </summary>
    public class ElveviaDualModel : BaseViewModel
    {
        /// <summary>
        /// The bool fields start false, so compressors, fans and both units read as stopped until a
        /// caller sets them.
        /// </summary>
        private bool _compA;
        private bool _compB;
        /// <summary>
        /// Text fields start as a zero reading with its unit already appended, so the display has a
        /// value before the first update. The setters store whatever string is given, with no unit
        /// added or checked.
        /// </summary>
        private string _currentA = "0A";
        private string _currentB = "0A";
        private bool _fanA;
        private bool _fanB;
        private string _pressureA = "0.0bar";
        private bool _pressureRun;
        private bool _runStateA;
        private bool _runStateB;
        private string _runTimeA = "0H";
        private string _runTimeB = "0H";
        private string _tempA = "0.0℃";
        private string _tempB = "0.0℃";

        public bool CompA
        {
            get { return _compA; }
            set
            {
                // A notification goes out only on a real change. Setting CompA to true twice in a
                // row stores it once and raises one notification, not two.
                if (_compA != value)
                {
                    _compA = value;
                    // The literal is the property's own name. If the property is renamed and this
                    // string is not, the change is sent under the old name.
                    NotifyPropertyChanged("CompA");
                }
            }
        }

        public bool CompB
        {
            get { return _compB; }
            set
            {
                if (_compB != value)
                {
                    _compB = value;
                    NotifyPropertyChanged("CompB");
                }
            }
        }

        public string CurrentA
        {
            get { return _currentA; }
            set
            {
                // String != compares contents, not references, so a newly built "5A" replacing an
                // equal "5A" raises nothing. Setting null does replace "0A" and notifies, and
                // later reads then return null.
                if (_currentA != value)
                {
                    _currentA = value;
                    NotifyPropertyChanged("CurrentA");
                }
            }
        }

        public string CurrentB
        {
            get { return _currentB; }
            set
            {
                if (_currentB != value)
                {
                    _currentB = value;
                    NotifyPropertyChanged("CurrentB");
                }
            }
        }

        public bool FanA
        {
            get { return _fanA; }
            set
            {
                if (_fanA != value)
                {
                    _fanA = value;
                    NotifyPropertyChanged("FanA");
                }
            }
        }

        public bool FanB
        {
            get { return _fanB; }
            set
            {
                if (_fanB != value)
                {
                    _fanB = value;
                    NotifyPropertyChanged("FanB");
                }
            }
        }

        public string PressureA
        {
            get { return _pressureA; }
            set
            {
                if (_pressureA != value)
                {
                    _pressureA = value;
                    NotifyPropertyChanged("PressureA");
                }
            }
        }

        public bool PressureRun
        {
            get { return _pressureRun; }
            set
            {
                if (_pressureRun != value)
                {
                    // PressureRun is a single flag, kept apart from RunStateA and RunStateB;
                    // setting one never changes the others.
                    _pressureRun = value;
                    NotifyPropertyChanged("PressureRun");
                }
            }
        }

        public bool RunStateA
        {
            get { return _runStateA; }
            set
            {
                if (_runStateA != value)
                {
                    _runStateA = value;
                    NotifyPropertyChanged("RunStateA");
                }
            }
        }

        public bool RunStateB
        {
            get { return _runStateB; }
            set
            {
                if (_runStateB != value)
                {
                    _runStateB = value;
                    NotifyPropertyChanged("RunStateB");
                }
            }
        }

        public string RunTimeA
        {
            get { return _runTimeA; }
            set
            {
                if (_runTimeA != value)
                {
                    // Run time is plain text like the default "0H". Nothing is parsed or added up
                    // here, so writing "12H" simply replaces the old text.
                    _runTimeA = value;
                    NotifyPropertyChanged("RunTimeA");
                }
            }
        }

        public string RunTimeB
        {
            get { return _runTimeB; }
            set
            {
                if (_runTimeB != value)
                {
                    _runTimeB = value;
                    NotifyPropertyChanged("RunTimeB");
                }
            }
        }

        public string TempA
        {
            get { return _tempA; }
            set
            {
                if (_tempA != value)
                {
                    // The default "0.0℃" includes the degree sign character. The comparison is
                    // exact, so going from "0.0℃" to "0.0 ℃" counts as a change and notifies.
                    _tempA = value;
                    NotifyPropertyChanged("TempA");
                }
            }
        }

        public string TempB
        {
            get { return _tempB; }
            set
            {
                if (_tempB != value)
                {
                    _tempB = value;
                    NotifyPropertyChanged("TempB");
                }
            }
        }
    }
}
