/*
 * Holds the on/off state of five compressors, three pumps and the cooling and heating flags as
 * plain bools for a view to bind to. Each property pairs a private field with a setter that
 * compares before it stores, so only a real change reaches NotifyPropertyChanged, and it passes
 * its own name so that change is reported for that property alone. The class has no reset or bulk
 * refresh method: to turn every indicator off, a caller sets each property to false in turn.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the five-cycle chiller view: compressors,
    /// pumps and the cooling/heating mode. The view keeps it as its "model" resource; each setter
    /// raises a change notification for its own property when the value differs.
    /// </summary>
    public class Chiller5cycleModel : BaseViewModel
    {
        /// <summary>
        /// All ten fields start false, so a new model shows every compressor, pump and mode as off
        /// until a caller sets them.
        /// </summary>
        private bool _comp1;
        private bool _comp2;
        private bool _comp3;
        private bool _comp4;
        private bool _comp5;
        /// <summary>
        /// Cooling and Heating are stored separately, and nothing here keeps them exclusive: both
        /// can be true, or both false, at once.
        /// </summary>
        private bool _cooling;
        private bool _heating;
        private bool _mainPump;
        private bool _returnPump;
        private bool _subPump;

        public bool Comp1
        {
            get { return _comp1; }
            set
            {
                // Comparing first means a poll that writes true onto a Comp1 that is already true
                // raises no notification; only a change from false to true, or from true to false,
                // does.
                if (_comp1 != value)
                {
                    _comp1 = value;
                    // The string must spell the property name exactly as it stands, since it is
                    // the only link between this change and the property it reports.
                    NotifyPropertyChanged("Comp1");
                }
            }
        }

        public bool Comp2
        {
            get { return _comp2; }
            set
            {
                if (_comp2 != value)
                {
                    _comp2 = value;
                    NotifyPropertyChanged("Comp2");
                }
            }
        }

        public bool Comp3
        {
            get { return _comp3; }
            set
            {
                if (_comp3 != value)
                {
                    _comp3 = value;
                    NotifyPropertyChanged("Comp3");
                }
            }
        }

        public bool Comp4
        {
            get { return _comp4; }
            set
            {
                if (_comp4 != value)
                {
                    _comp4 = value;
                    NotifyPropertyChanged("Comp4");
                }
            }
        }

        public bool Comp5
        {
            get { return _comp5; }
            set
            {
                if (_comp5 != value)
                {
                    _comp5 = value;
                    NotifyPropertyChanged("Comp5");
                }
            }
        }

        public bool Cooling
        {
            get { return _cooling; }
            set
            {
                if (_cooling != value)
                {
                    _cooling = value;
                    NotifyPropertyChanged("Cooling");
                }
            }
        }

        public bool Heating
        {
            get { return _heating; }
            set
            {
                if (_heating != value)
                {
                    _heating = value;
                    NotifyPropertyChanged("Heating");
                }
            }
        }

        public bool MainPump
        {
            get { return _mainPump; }
            set
            {
                // MainPump, ReturnPump and SubPump follow the same compare-then-notify pattern as
                // the compressors, so each pump is reported on its own.
                if (_mainPump != value)
                {
                    _mainPump = value;
                    NotifyPropertyChanged("MainPump");
                }
            }
        }

        public bool ReturnPump
        {
            get { return _returnPump; }
            set
            {
                if (_returnPump != value)
                {
                    _returnPump = value;
                    NotifyPropertyChanged("ReturnPump");
                }
            }
        }

        public bool SubPump
        {
            get { return _subPump; }
            set
            {
                if (_subPump != value)
                {
                    _subPump = value;
                    NotifyPropertyChanged("SubPump");
                }
            }
        }
    }
}
