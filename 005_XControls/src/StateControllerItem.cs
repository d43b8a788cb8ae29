/*
 * Extends ControllerItem with ten numbered DO slots, each holding an integer state and a display
 * title, for binding in a controller view. Each slot is a pair of private fields behind public
 * properties. Every setter stores the value and raises OnPropertyChanged with the property's own
 * name, even when the value is unchanged. There are three constructors: a default one giving state
 * 0 and empty titles, a copy constructor, and one that takes every base and slot value by
 * position. InitDataForNoReply defers entirely to the base method.
 */
using System;

namespace XControls
{
    public class StateControllerItem : ControllerItem
    {
        /// <summary>
        /// Integer state of each DO slot; the class only stores and publishes these numbers and
        /// gives no value a meaning.
        /// </summary>
        int _stateDO1;
        int _stateDO2;
        int _stateDO3;
        int _stateDO4;
        int _stateDO5;
        int _stateDO6;
        int _stateDO7;
        int _stateDO8;
        int _stateDO9;
        int _stateDO10;

        /// <summary>
        /// Title for each DO slot, paired with the state field of the same number.
        /// </summary>
        string _sTitleDO1;
        string _sTitleDO2;
        string _sTitleDO3;
        string _sTitleDO4;
        string _sTitleDO5;
        string _sTitleDO6;
        string _sTitleDO7;
        string _sTitleDO8;
        string _sTitleDO9;
        string _sTitleDO10;

        public StateControllerItem()
        {
            // Every slot starts at state 0, so a default-built item reports all ten DO slots in
            // the same initial state.
            _stateDO1 = 0;
            _stateDO2 = 0;
            _stateDO3 = 0;
            _stateDO4 = 0;
            _stateDO5 = 0;
            _stateDO6 = 0;
            _stateDO7 = 0;
            _stateDO8 = 0;
            _stateDO9 = 0;
            _stateDO10 = 0;

            // Empty titles rather than null ones let a default-built item bind without null text.
            _sTitleDO1 = String.Empty;
            _sTitleDO2 = String.Empty;
            _sTitleDO3 = String.Empty;
            _sTitleDO4 = String.Empty;
            _sTitleDO5 = String.Empty;
            _sTitleDO6 = String.Empty;
            _sTitleDO7 = String.Empty;
            _sTitleDO8 = String.Empty;
            _sTitleDO9 = String.Empty;
            _sTitleDO10 = String.Empty;
        }

        /// <summary>
        /// Copies the ControllerItem part through its copy constructor first, then the twenty slot
        /// fields directly; the titles are immutable strings, so sharing the references behaves
        /// like a copy.
        /// </summary>
        public StateControllerItem(StateControllerItem controllerItem) : base(controllerItem)
        {
            _stateDO1 = controllerItem._stateDO1;
            _stateDO2 = controllerItem._stateDO2;
            _stateDO3 = controllerItem._stateDO3;
            _stateDO4 = controllerItem._stateDO4;
            _stateDO5 = controllerItem._stateDO5;
            _stateDO6 = controllerItem._stateDO6;
            _stateDO7 = controllerItem._stateDO7;
            _stateDO8 = controllerItem._stateDO8;
            _stateDO9 = controllerItem._stateDO9;
            _stateDO10 = controllerItem._stateDO10;

            _sTitleDO1 = controllerItem._sTitleDO1;
            _sTitleDO2 = controllerItem._sTitleDO2;
            _sTitleDO3 = controllerItem._sTitleDO3;
            _sTitleDO4 = controllerItem._sTitleDO4;
            _sTitleDO5 = controllerItem._sTitleDO5;
            _sTitleDO6 = controllerItem._sTitleDO6;
            _sTitleDO7 = controllerItem._sTitleDO7;
            _sTitleDO8 = controllerItem._sTitleDO8;
            _sTitleDO9 = controllerItem._sTitleDO9;
            _sTitleDO10 = controllerItem._sTitleDO10;
        }

        /// <summary>
        /// The first fifteen arguments pass unchanged to ControllerItem. The next ten are DO states
        /// 1 to 10 and the last ten are titles 1 to 10, so argument position alone decides which
        /// slot a value lands in.
        /// </summary>
        public StateControllerItem(UInt16 converter_id, byte controller_id,
                String controllerName, String value1Name, String value1Current, String value2Name, String value2Current, String value3Name, String value3Current, String value4Name, String value4Current,
                int nShowValueCount, bool bWarning, bool bConnected, bool bRunning,
                int stateDO1, int stateDO2, int stateDO3, int stateDO4, int stateDO5, int stateDO6, int stateDO7, int stateDO8, int stateDO9, int stateDO10,
                string titleDO1, string titleDO2, string titleDO3, string titleDO4, string titleDO5, string titleDO6, string titleDO7, string titleDO8, string titleDO9, string titleDO10)
                : base(converter_id, controller_id, controllerName, value1Name, value1Current, value2Name, value2Current, value3Name, value3Current, value4Name, value4Current, nShowValueCount, bWarning, bConnected, bRunning)
        {
            _stateDO1 = stateDO1;
            _stateDO2 = stateDO2;
            _stateDO3 = stateDO3;
            _stateDO4 = stateDO4;
            _stateDO5 = stateDO5;
            _stateDO6 = stateDO6;
            _stateDO7 = stateDO7;
            _stateDO8 = stateDO8;
            _stateDO9 = stateDO9;
            _stateDO10 = stateDO10;

            // Titles are stored as given; a null argument stays null, unlike the empty strings
            // from the default constructor.
            _sTitleDO1 = titleDO1;
            _sTitleDO2 = titleDO2;
            _sTitleDO3 = titleDO3;
            _sTitleDO4 = titleDO4;
            _sTitleDO5 = titleDO5;
            _sTitleDO6 = titleDO6;
            _sTitleDO7 = titleDO7;
            _sTitleDO8 = titleDO8;
            _sTitleDO9 = titleDO9;
            _sTitleDO10 = titleDO10;
        }

        /// <summary>
        /// Setting StateDO1 to its current value still raises a notification, unlike
        /// SliderToggleModel.IsChecked, so bound views refresh on every write.
        /// </summary>
        public int StateDO1
        {
            get { return _stateDO1; }
            set
            {
                _stateDO1 = value;
                // The string passed must equal the property name exactly, or bindings to this
                // property will not update.
                OnPropertyChanged("StateDO1");
            }
        }

        public int StateDO2
        {
            get { return _stateDO2; }
            set
            {
                _stateDO2 = value;
                // Each later slot repeats this pattern with its own number in both the field and
                // the notified name.
                OnPropertyChanged("StateDO2");
            }
        }

        public int StateDO3
        {
            get { return _stateDO3; }
            set
            {
                _stateDO3 = value;
                OnPropertyChanged("StateDO3");
            }
        }

        public int StateDO4
        {
            get { return _stateDO4; }
            set
            {
                _stateDO4 = value;
                OnPropertyChanged("StateDO4");
            }
        }

        public int StateDO5
        {
            get { return _stateDO5; }
            set
            {
                _stateDO5 = value;
                // Storing before notifying means handlers that read StateDO5 already see the new
                // value.
                OnPropertyChanged("StateDO5");
            }
        }

        public int StateDO6
        {
            get { return _stateDO6; }
            set
            {
                _stateDO6 = value;
                OnPropertyChanged("StateDO6");
            }
        }

        public int StateDO7
        {
            get { return _stateDO7; }
            set
            {
                _stateDO7 = value;
                OnPropertyChanged("StateDO7");
            }
        }

        public int StateDO8
        {
            get { return _stateDO8; }
            set
            {
                _stateDO8 = value;
                OnPropertyChanged("StateDO8");
            }
        }

        public int StateDO9
        {
            get { return _stateDO9; }
            set
            {
                _stateDO9 = value;
                OnPropertyChanged("StateDO9");
            }
        }

        public int StateDO10
        {
            get
            {
                return _stateDO10;
            }
            set
            {
                _stateDO10 = value;
                // This is the last state slot; this class declares no indexer, so code that
                // addresses a slot by number must choose the property by name.
                OnPropertyChanged("StateDO10");
            }
        }


        /// <summary>
        /// Titles use the same unconditional store-then-notify setter as the states.
        /// </summary>
        public string TitleDO1
        {
            get { return _sTitleDO1; }
            set
            {
                _sTitleDO1 = value;
                OnPropertyChanged("TitleDO1");
            }
        }

        public string TitleDO2
        {
            get { return _sTitleDO2; }
            set
            {
                _sTitleDO2 = value;
                OnPropertyChanged("TitleDO2");
            }
        }

        public string TitleDO3
        {
            get { return _sTitleDO3; }
            set
            {
                _sTitleDO3 = value;
                OnPropertyChanged("TitleDO3");
            }
        }

        public string TitleDO4
        {
            get { return _sTitleDO4; }
            set
            {
                _sTitleDO4 = value;
                OnPropertyChanged("TitleDO4");
            }
        }

        public string TitleDO5
        {
            get { return _sTitleDO5; }
            set
            {
                _sTitleDO5 = value;
                OnPropertyChanged("TitleDO5");
            }
        }

        public string TitleDO6
        {
            get { return _sTitleDO6; }
            set
            {
                _sTitleDO6 = value;
                OnPropertyChanged("TitleDO6");
            }
        }

        public string TitleDO7
        {
            get { return _sTitleDO7; }
            set
            {
                _sTitleDO7 = value;
                OnPropertyChanged("TitleDO7");
            }
        }

        public string TitleDO8
        {
            get { return _sTitleDO8; }
            set
            {
                _sTitleDO8 = value;
                OnPropertyChanged("TitleDO8");
            }
        }

        public string TitleDO9
        {
            get { return _sTitleDO9; }
            set
            {
                _sTitleDO9 = value;
                OnPropertyChanged("TitleDO9");
            }
        }

        public string TitleDO10
        {
            get
            {
                return _sTitleDO10;
            }
            set
            {
                _sTitleDO10 = value;
                // Notification for the last title slot; a misspelled name string in any of these
                // setters would silently stop that slot's updates.
                OnPropertyChanged("TitleDO10");
            }
        }


        /// <summary>
        /// Only defers to ControllerItem; the twenty DO fields are private to this class, so they
        /// keep their last values through this call.
        /// </summary>
        public override void InitDataForNoReply()
        {
            base.InitDataForNoReply();
        }
    }
}
