/*
 * Holds the display state of a board with ten pumps as a separate set of fields and properties for
 * each pump: a name, a run time, an on flag and a warning flag. The base reading slots are filled
 * with empty strings and a show count of zero. Each property setter stores its value and raises a
 * change notification under its own name, which is how bound views refresh. When the board stops
 * replying, the reset clears the on and warning flags and leaves names and run times in place.
 */
using System;

namespace XControls
{
    /// <summary>
    /// Item of a drain pump board with ten pumps: each has a name, a run time, an on state and a
    /// warning state.
    /// </summary>
    public class DRPumpControllerItem : ControllerItem
    {
        /// <summary>
        /// Names start as empty strings, so an item made with the parameterless constructor gives
        /// bindings an empty label rather than null.
        /// </summary>
        private string _ctrl1Name = string.Empty;
        private string _ctrl2Name = string.Empty;
        private string _ctrl3Name = string.Empty;
        private string _ctrl4Name = string.Empty;
        private string _ctrl5Name = string.Empty;
        private string _ctrl6Name = string.Empty;
        private string _ctrl7Name = string.Empty;
        private string _ctrl8Name = string.Empty;
        private string _ctrl9Name = string.Empty;
        private string _ctrl10Name = string.Empty;
        /// <summary>
        /// Run times are ushort, so they range from 0 to 65535 and start at 0; this class stores
        /// them as given, with no conversion or range check.
        /// </summary>
        private ushort _ctrl1WorkTime;
        private ushort _ctrl2WorkTime;
        private ushort _ctrl3WorkTime;
        private ushort _ctrl4WorkTime;
        private ushort _ctrl5WorkTime;
        private ushort _ctrl6WorkTime;
        private ushort _ctrl7WorkTime;
        private ushort _ctrl8WorkTime;
        private ushort _ctrl9WorkTime;
        private ushort _ctrl10WorkTime;
        /// <summary>
        /// The on flags start false, so a pump shows as off until the first reply sets it.
        /// </summary>
        private bool _isCtrl1ON;
        private bool _isCtrl2ON;
        private bool _isCtrl3ON;
        private bool _isCtrl4ON;
        private bool _isCtrl5ON;
        private bool _isCtrl6ON;
        private bool _isCtrl7ON;
        private bool _isCtrl8ON;
        private bool _isCtrl9ON;
        private bool _isCtrl10ON;
        /// <summary>
        /// The warning flags also start false and are set one pump at a time through their own
        /// properties.
        /// </summary>
        private bool _isCtrl1Warning;
        private bool _isCtrl2Warning;
        private bool _isCtrl3Warning;
        private bool _isCtrl4Warning;
        private bool _isCtrl5Warning;
        private bool _isCtrl6Warning;
        private bool _isCtrl7Warning;
        private bool _isCtrl8Warning;
        private bool _isCtrl9Warning;
        private bool _isCtrl10Warning;

        /// <summary>
        /// This constructor assigns none of its own fields, so every pump keeps the defaults above.
        /// </summary>
        public DRPumpControllerItem()
        {
        }

        /// <summary>
        /// The ten names label the pumps; the base readings are not used by this board, so they are
        /// passed empty and hidden.
        /// </summary>
        public DRPumpControllerItem(UInt16 converter_id, byte controller_id, string controllerName,
            string ctrl1Name, string ctrl2Name, string ctrl3Name, string ctrl4Name, string ctrl5Name,
            string ctrl6Name, string ctrl7Name, string ctrl8Name, string ctrl9Name, string ctrl10Name,
            bool bWarning, bool bConnected, bool bRunning)
            : base(converter_id, controller_id, controllerName, "", "", "", "", "", "", "", "", 0, bWarning, bConnected, bRunning)
        {
            // These assignments replace the empty-string initialisers, so a null name passed in
            // stays null.
            _ctrl1Name = ctrl1Name;
            _ctrl2Name = ctrl2Name;
            _ctrl3Name = ctrl3Name;
            _ctrl4Name = ctrl4Name;
            _ctrl5Name = ctrl5Name;
            _ctrl6Name = ctrl6Name;
            _ctrl7Name = ctrl7Name;
            _ctrl8Name = ctrl8Name;
            _ctrl9Name = ctrl9Name;
            _ctrl10Name = ctrl10Name;
        }

        /// <summary>
        /// The setter stores the value and then notifies with no check for equality, so writing the
        /// same value again still makes bound views refresh. The string must match the property
        /// name exactly, or bindings to it never update.
        /// </summary>
        public string Ctrl1Name
        {
            get { return _ctrl1Name; }
            set { _ctrl1Name = value; OnPropertyChanged("Ctrl1Name"); }
        }

        /// <summary>
        /// The run time is raised to bindings as a plain number, and any formatting is left to the
        /// view.
        /// </summary>
        public ushort Ctrl1WorkTime
        {
            get { return _ctrl1WorkTime; }
            set { _ctrl1WorkTime = value; OnPropertyChanged("Ctrl1WorkTime"); }
        }

        /// <summary>
        /// Pump 1 on flag. The reset below clears it, but it is never changed by a change to
        /// IsCtrl1Warning.
        /// </summary>
        public bool IsCtrl1ON
        {
            get { return _isCtrl1ON; }
            set { _isCtrl1ON = value; OnPropertyChanged("IsCtrl1ON"); }
        }

        /// <summary>
        /// The warning flag is kept apart from the on flag, so a pump can show both on and in
        /// warning.
        /// </summary>
        public bool IsCtrl1Warning
        {
            get { return _isCtrl1Warning; }
            set { _isCtrl1Warning = value; OnPropertyChanged("IsCtrl1Warning"); }
        }

        /// <summary>
        /// Pumps 2 to 10 repeat the same four properties. The number in each name is the pump's
        /// position from 1, matching the order of the name parameters in the constructor.
        /// </summary>
        public string Ctrl2Name
        {
            get { return _ctrl2Name; }
            set { _ctrl2Name = value; OnPropertyChanged("Ctrl2Name"); }
        }

        public ushort Ctrl2WorkTime
        {
            get { return _ctrl2WorkTime; }
            set { _ctrl2WorkTime = value; OnPropertyChanged("Ctrl2WorkTime"); }
        }

        public bool IsCtrl2ON
        {
            get { return _isCtrl2ON; }
            set { _isCtrl2ON = value; OnPropertyChanged("IsCtrl2ON"); }
        }

        public bool IsCtrl2Warning
        {
            get { return _isCtrl2Warning; }
            set { _isCtrl2Warning = value; OnPropertyChanged("IsCtrl2Warning"); }
        }

        public string Ctrl3Name
        {
            get { return _ctrl3Name; }
            set { _ctrl3Name = value; OnPropertyChanged("Ctrl3Name"); }
        }

        public ushort Ctrl3WorkTime
        {
            get { return _ctrl3WorkTime; }
            set { _ctrl3WorkTime = value; OnPropertyChanged("Ctrl3WorkTime"); }
        }

        public bool IsCtrl3ON
        {
            get { return _isCtrl3ON; }
            set { _isCtrl3ON = value; OnPropertyChanged("IsCtrl3ON"); }
        }

        public bool IsCtrl3Warning
        {
            get { return _isCtrl3Warning; }
            set { _isCtrl3Warning = value; OnPropertyChanged("IsCtrl3Warning"); }
        }

        public string Ctrl4Name
        {
            get { return _ctrl4Name; }
            set { _ctrl4Name = value; OnPropertyChanged("Ctrl4Name"); }
        }

        public ushort Ctrl4WorkTime
        {
            get { return _ctrl4WorkTime; }
            set { _ctrl4WorkTime = value; OnPropertyChanged("Ctrl4WorkTime"); }
        }

        public bool IsCtrl4ON
        {
            get { return _isCtrl4ON; }
            set { _isCtrl4ON = value; OnPropertyChanged("IsCtrl4ON"); }
        }

        public bool IsCtrl4Warning
        {
            get { return _isCtrl4Warning; }
            set { _isCtrl4Warning = value; OnPropertyChanged("IsCtrl4Warning"); }
        }

        public string Ctrl5Name
        {
            get { return _ctrl5Name; }
            set { _ctrl5Name = value; OnPropertyChanged("Ctrl5Name"); }
        }

        public ushort Ctrl5WorkTime
        {
            get { return _ctrl5WorkTime; }
            set { _ctrl5WorkTime = value; OnPropertyChanged("Ctrl5WorkTime"); }
        }

        public bool IsCtrl5ON
        {
            get { return _isCtrl5ON; }
            set { _isCtrl5ON = value; OnPropertyChanged("IsCtrl5ON"); }
        }

        public bool IsCtrl5Warning
        {
            get { return _isCtrl5Warning; }
            set { _isCtrl5Warning = value; OnPropertyChanged("IsCtrl5Warning"); }
        }

        /// <summary>
        /// As with every pump, the name setter lets a view rename pump 6 after construction, and
        /// the change shows at once through the notification.
        /// </summary>
        public string Ctrl6Name
        {
            get { return _ctrl6Name; }
            set { _ctrl6Name = value; OnPropertyChanged("Ctrl6Name"); }
        }

        public ushort Ctrl6WorkTime
        {
            get { return _ctrl6WorkTime; }
            set { _ctrl6WorkTime = value; OnPropertyChanged("Ctrl6WorkTime"); }
        }

        public bool IsCtrl6ON
        {
            get { return _isCtrl6ON; }
            set { _isCtrl6ON = value; OnPropertyChanged("IsCtrl6ON"); }
        }

        public bool IsCtrl6Warning
        {
            get { return _isCtrl6Warning; }
            set { _isCtrl6Warning = value; OnPropertyChanged("IsCtrl6Warning"); }
        }

        public string Ctrl7Name
        {
            get { return _ctrl7Name; }
            set { _ctrl7Name = value; OnPropertyChanged("Ctrl7Name"); }
        }

        public ushort Ctrl7WorkTime
        {
            get { return _ctrl7WorkTime; }
            set { _ctrl7WorkTime = value; OnPropertyChanged("Ctrl7WorkTime"); }
        }

        public bool IsCtrl7ON
        {
            get { return _isCtrl7ON; }
            set { _isCtrl7ON = value; OnPropertyChanged("IsCtrl7ON"); }
        }

        public bool IsCtrl7Warning
        {
            get { return _isCtrl7Warning; }
            set { _isCtrl7Warning = value; OnPropertyChanged("IsCtrl7Warning"); }
        }

        public string Ctrl8Name
        {
            get { return _ctrl8Name; }
            set { _ctrl8Name = value; OnPropertyChanged("Ctrl8Name"); }
        }

        public ushort Ctrl8WorkTime
        {
            get { return _ctrl8WorkTime; }
            set { _ctrl8WorkTime = value; OnPropertyChanged("Ctrl8WorkTime"); }
        }

        public bool IsCtrl8ON
        {
            get { return _isCtrl8ON; }
            set { _isCtrl8ON = value; OnPropertyChanged("IsCtrl8ON"); }
        }

        public bool IsCtrl8Warning
        {
            get { return _isCtrl8Warning; }
            set { _isCtrl8Warning = value; OnPropertyChanged("IsCtrl8Warning"); }
        }

        public string Ctrl9Name
        {
            get { return _ctrl9Name; }
            set { _ctrl9Name = value; OnPropertyChanged("Ctrl9Name"); }
        }

        public ushort Ctrl9WorkTime
        {
            get { return _ctrl9WorkTime; }
            set { _ctrl9WorkTime = value; OnPropertyChanged("Ctrl9WorkTime"); }
        }

        public bool IsCtrl9ON
        {
            get { return _isCtrl9ON; }
            set { _isCtrl9ON = value; OnPropertyChanged("IsCtrl9ON"); }
        }

        public bool IsCtrl9Warning
        {
            get { return _isCtrl9Warning; }
            set { _isCtrl9Warning = value; OnPropertyChanged("IsCtrl9Warning"); }
        }

        /// <summary>
        /// Pump 10 is the last pump. Adding another pump needs new fields, four properties, a
        /// constructor parameter and two more lines in the reset.
        /// </summary>
        public string Ctrl10Name
        {
            get { return _ctrl10Name; }
            set { _ctrl10Name = value; OnPropertyChanged("Ctrl10Name"); }
        }

        public ushort Ctrl10WorkTime
        {
            get { return _ctrl10WorkTime; }
            set { _ctrl10WorkTime = value; OnPropertyChanged("Ctrl10WorkTime"); }
        }

        public bool IsCtrl10ON
        {
            get { return _isCtrl10ON; }
            set { _isCtrl10ON = value; OnPropertyChanged("IsCtrl10ON"); }
        }

        public bool IsCtrl10Warning
        {
            get { return _isCtrl10Warning; }
            set { _isCtrl10Warning = value; OnPropertyChanged("IsCtrl10Warning"); }
        }

        /// <summary>
        /// When the board stops replying, no pump is shown on or in warning; names and run times are
        /// kept.
        /// </summary>
        public override void InitDataForNoReply()
        {
            // The base reset runs first, then the pump flags here are cleared.
            base.InitDataForNoReply();
            // Each assignment goes through its setter, so the reset raises twenty change
            // notifications, one per flag, even for flags that were already false.
            IsCtrl1ON = false;
            IsCtrl2ON = false;
            IsCtrl3ON = false;
            IsCtrl4ON = false;
            IsCtrl5ON = false;
            IsCtrl6ON = false;
            IsCtrl7ON = false;
            IsCtrl8ON = false;
            IsCtrl9ON = false;
            IsCtrl10ON = false;
            // Warnings are cleared as well, so a board that has stopped replying shows no pump in
            // warning.
            IsCtrl1Warning = false;
            IsCtrl2Warning = false;
            IsCtrl3Warning = false;
            IsCtrl4Warning = false;
            IsCtrl5Warning = false;
            IsCtrl6Warning = false;
            IsCtrl7Warning = false;
            IsCtrl8Warning = false;
            IsCtrl9Warning = false;
            IsCtrl10Warning = false;
        }
    }
}
