/*
 * Holds the display state of one room in nine fields: six text values including a name, and flags
 * for alarm, running and animation. Each setter stores the value and notifies under its own name
 * only when the value changes. AniRun is kept apart from Runing, so the animation flag is whatever
 * the caller assigns rather than something derived from the running state.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the operating room view: name, states,
    /// values, alarm and animation flag. The view keeps it as its "model" resource; each setter raises
    /// a change notification for its own property when the value differs.
    /// </summary>
    public class OperatingRoomModel : BaseViewModel
    {
        private bool _alarm;
        private bool _aniRun;
        /// <summary>
        /// Unlike the text fields of the other models, these strings have no initializer and start
        /// null. Assigning null first is therefore silent, while assigning "" notifies because ""
        /// differs from null.
        /// </summary>
        private string _bFUState;
        private string _dP;
        private string _hXState;
        private string _humi;
        private string _name;
        private bool _runing;
        private string _temp;

        /// <summary>
        /// Alarm is independent of Runing and AniRun. Raising it changes neither, so a room can
        /// read as alarmed and running at once.
        /// </summary>
        public bool Alarm
        {
            get { return _alarm; }
            set
            {
                if (_alarm != value)
                {
                    _alarm = value;
                    NotifyPropertyChanged("Alarm");
                }
            }
        }

        /// <summary>
        /// AniRun starts false and is never set from Runing. A caller that wants the two to agree
        /// must assign both.
        /// </summary>
        public bool AniRun
        {
            get { return _aniRun; }
            set
            {
                if (_aniRun != value)
                {
                    _aniRun = value;
                    NotifyPropertyChanged("AniRun");
                }
            }
        }

        public string BFUState
        {
            get { return _bFUState; }
            set
            {
                if (_bFUState != value)
                {
                    _bFUState = value;
                    NotifyPropertyChanged("BFUState");
                }
            }
        }

        public string DP
        {
            get { return _dP; }
            set
            {
                if (_dP != value)
                {
                    _dP = value;
                    NotifyPropertyChanged("DP");
                }
            }
        }

        public string HXState
        {
            get { return _hXState; }
            set
            {
                if (_hXState != value)
                {
                    _hXState = value;
                    NotifyPropertyChanged("HXState");
                }
            }
        }

        public string Humi
        {
            get { return _humi; }
            set
            {
                if (_humi != value)
                {
                    _humi = value;
                    NotifyPropertyChanged("Humi");
                }
            }
        }

        /// <summary>
        /// From null, assigning a name notifies "Name" once. Assigning the same text again is
        /// silent, because string comparison is by value.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    NotifyPropertyChanged("Name");
                }
            }
        }

        public bool Runing
        {
            get { return _runing; }
            set
            {
                if (_runing != value)
                {
                    _runing = value;
                    // The literal keeps the property's own spelling, "Runing". Correcting the
                    // spelling in one place only makes the notification name a property that does
                    // not exist.
                    NotifyPropertyChanged("Runing");
                }
            }
        }

        public string Temp
        {
            get { return _temp; }
            set
            {
                if (_temp != value)
                {
                    _temp = value;
                    NotifyPropertyChanged("Temp");
                }
            }
        }
    }
}
