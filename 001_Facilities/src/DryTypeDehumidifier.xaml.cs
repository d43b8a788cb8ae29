/*
 * Drives a WPF dehumidifier diagram. The partial class pairs with its markup, makes itself its own
 * DataContext, and exposes seventeen running flags, twenty-one IsShow flags and twelve text values
 * as bindable properties. Every setter stores the value and then raises PropertyChanged with the
 * property's name, so bound elements refresh as soon as a caller writes. Callers switch equipment
 * all at once through Run, or one item at a time through ControlByString, which maps a short name
 * to one running flag. Both override BaseAnimation members, so code holding the base type can
 * drive this control, while IsShow flags and text values are only written one property at a time.
 */
#region Using_Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using HVACControlLibrary;

using System.ComponentModel;

#endregion //Using_Directives


namespace Facilities
{
    /// <summary>
    /// DryTypeDehumidifier Control Class
    /// </summary>
    public partial class DryTypeDehumidifier : BaseAnimation, INotifyPropertyChanged
    {
        #region InnerVariable

        /// <summary>
        /// Backing fields for the seventeen Run properties. Each starts false, so every item reads
        /// as stopped until a setter, Run or ControlByString writes it.
        /// </summary>
        bool _bRunReactFan;
        bool _bRunProcessFan;
        bool _bRunMainFan;
        bool _bRunMotor;
        bool _bRunComp1;
        bool _bRunComp2;
        bool _bRunReactHeater1;
        bool _bRunReactHeater2;
        bool _bRunReactHeater3;
        bool _bRunReactHeater4;
        bool _bRunHeater1;
        bool _bRunHeater2;
        bool _bRunHeater3;
        bool _bRunHeater4;
        bool _bRunPreHeater;
        bool _bRunPreComp1;
        bool _bRunPreComp2;

        /// <summary>
        /// Backing fields for the twenty-one IsShow properties. They also start false and change
        /// only through their own setters, since neither Run nor ControlByString touches them.
        /// </summary>
        bool _bShowPreComp1;
        bool _bShowPreComp2;
        bool _bShowMixSensor;
        bool _bShowPreHeater;
        bool _bShowPreTemper;
        bool _bShowRotorTemper;
        bool _bShowReactTemper;
        bool _bShowReactHeater1;
        bool _bShowReactHeater2;
        bool _bShowReactHeater3;
        bool _bShowReactHeater4;
        bool _bShowComp1;
        bool _bShowComp2;
        bool _bShowHeater1;
        bool _bShowHeater2;
        bool _bShowHeater3;
        bool _bShowHeater4;
        bool _bShowReactHeaterProportion;
        bool _bShowCompProportion;
        bool _bShowHeaterProportion;
        bool _bShowPreCompProportion;

        /// <summary>
        /// Text held for the five Proportion properties. They start null and are stored exactly as
        /// given, with no parsing or range check, so any number formatting has to come from the
        /// caller or the markup.
        /// </summary>
        string _sReactHeaterProportion;
        string _sCompProportion;
        string _sHeaterProportion;
        string _sPreHeaterProportion;
        string _sPreCompProportion;

        /// <summary>
        /// Text held for the seven reading properties. Like the proportions they start null and
        /// pass through unchanged, so a null or empty string reaches the binding as it is.
        /// </summary>
        string _sRATemper;
        string _sRAHumi;
        string _sSATemper;
        string _sSAHumi;
        string _sPreTemper;
        string _sRotorTemper;
        string _sReactTemper;

        #endregion

        #region InnerProperty
        /// <summary>
        /// Every property below follows one pattern: the getter returns the backing field, and the
        /// setter writes it and then raises PropertyChanged with the property's own name. The
        /// setter has no equality check, so writing the same value again still raises an event and
        /// makes bound elements re-read it.
        /// </summary>
        public bool RunReactFan
        {
            get { return _bRunReactFan; }
            // The field is written before the event is raised, so a handler that reads RunReactFan
            // in response already sees the new value.
            set
            {
                _bRunReactFan = value;
                // The string must match the property name exactly; WPF matches the event's name
                // against binding paths, so a misspelling here would leave bound elements showing
                // the old value while the field has already changed.
                OnPropertyChanged("RunReactFan");
            }
        }
        public bool RunProcessFan
        {
            get { return _bRunProcessFan; }
            set
            {
                _bRunProcessFan = value;
                OnPropertyChanged("RunProcessFan");
            }
        }
        public bool RunMainFan
        {
            get { return _bRunMainFan; }
            set
            {
                _bRunMainFan = value;
                OnPropertyChanged("RunMainFan");
            }
        }
        public bool RunMotor
        {
            get { return _bRunMotor; }
            set
            {
                _bRunMotor = value;
                OnPropertyChanged("RunMotor");
            }
        }
        public bool RunComp1
        {
            get { return _bRunComp1; }
            set
            {
                _bRunComp1 = value;
                OnPropertyChanged("RunComp1");
            }
        }
        public bool RunComp2
        {
            get { return _bRunComp2; }
            set
            {
                _bRunComp2 = value;
                OnPropertyChanged("RunComp2");
            }
        }
        public bool RunReactHeater1
        {
            get { return _bRunReactHeater1; }
            set
            {
                _bRunReactHeater1 = value;
                OnPropertyChanged("RunReactHeater1");
            }
        }
        public bool RunReactHeater2
        {
            get { return _bRunReactHeater2; }
            set
            {
                _bRunReactHeater2 = value;
                OnPropertyChanged("RunReactHeater2");
            }
        }
        public bool RunReactHeater3
        {
            get { return _bRunReactHeater3; }
            set
            {
                _bRunReactHeater3 = value;
                OnPropertyChanged("RunReactHeater3");
            }
        }
        public bool RunReactHeater4
        {
            get { return _bRunReactHeater4; }
            set
            {
                _bRunReactHeater4 = value;
                OnPropertyChanged("RunReactHeater4");
            }
        }
        public bool RunHeater1
        {
            get { return _bRunHeater1; }
            set
            {
                _bRunHeater1 = value;
                OnPropertyChanged("RunHeater1");
            }
        }
        public bool RunHeater2
        {
            get { return _bRunHeater2; }
            set
            {
                _bRunHeater2 = value;
                OnPropertyChanged("RunHeater2");
            }
        }
        public bool RunHeater3
        {
            get { return _bRunHeater3; }
            set
            {
                _bRunHeater3 = value;
                OnPropertyChanged("RunHeater3");
            }
        }
        public bool RunHeater4
        {
            get { return _bRunHeater4; }
            set
            {
                _bRunHeater4 = value;
                OnPropertyChanged("RunHeater4");
            }
        }
        public bool RunPreHeater
        {
            get { return _bRunPreHeater; }
            set
            {
                _bRunPreHeater = value;
                OnPropertyChanged("RunPreHeater");
            }
        }
        public bool RunPreComp1
        {
            get { return _bRunPreComp1; }
            set
            {
                _bRunPreComp1 = value;
                OnPropertyChanged("RunPreComp1");
            }
        }
        public bool RunPreComp2
        {
            get { return _bRunPreComp2; }
            set
            {
                _bRunPreComp2 = value;
                OnPropertyChanged("RunPreComp2");
            }
        }
        /// <summary>
        /// The IsShow properties start here. They keep the same store-then-notify pattern but can
        /// only be changed by direct assignment, not through Run or ControlByString.
        /// </summary>
        public bool IsShowPreComp1
        {
            get { return _bShowPreComp1; }
            set
            {
                _bShowPreComp1 = value;
                OnPropertyChanged("IsShowPreComp1");
            }
        }
        public bool IsShowPreComp2
        {
            get { return _bShowPreComp2; }
            set
            {
                _bShowPreComp2 = value;
                OnPropertyChanged("IsShowPreComp2");
            }
        }
        public bool IsShowMixSensor
        {
            get { return _bShowMixSensor; }
            set
            {
                _bShowMixSensor = value;
                OnPropertyChanged("IsShowMixSensor");
            }
        }
        public bool IsShowPreHeater
        {
            get { return _bShowPreHeater; }
            set
            {
                _bShowPreHeater = value;
                OnPropertyChanged("IsShowPreHeater");
            }
        }
        public bool IsShowPreTemper
        {
            get { return _bShowPreTemper; }
            set
            {
                _bShowPreTemper = value;
                OnPropertyChanged("IsShowPreTemper");
            }
        }
        public bool IsShowRotorTemper
        {
            get { return _bShowRotorTemper; }
            set
            {
                _bShowRotorTemper = value;
                OnPropertyChanged("IsShowRotorTemper");
            }
        }
        public bool IsShowReactTemper
        {
            get { return _bShowReactTemper; }
            set
            {
                _bShowReactTemper = value;
                OnPropertyChanged("IsShowReactTemper");
            }
        }
        public bool IsShowReactHeater1
        {
            get { return _bShowReactHeater1; }
            set
            {
                _bShowReactHeater1 = value;
                OnPropertyChanged("IsShowReactHeater1");
            }
        }
        public bool IsShowReactHeater2
        {
            get { return _bShowReactHeater2; }
            set
            {
                _bShowReactHeater2 = value;
                OnPropertyChanged("IsShowReactHeater2");
            }
        }
        public bool IsShowReactHeater3
        {
            get { return _bShowReactHeater3; }
            set
            {
                _bShowReactHeater3 = value;
                OnPropertyChanged("IsShowReactHeater3");
            }
        }
        public bool IsShowReactHeater4
        {
            get { return _bShowReactHeater4; }
            set
            {
                _bShowReactHeater4 = value;
                OnPropertyChanged("IsShowReactHeater4");
            }
        }
        public bool IsShowComp1
        {
            get { return _bShowComp1; }
            set
            {
                _bShowComp1 = value;
                OnPropertyChanged("IsShowComp1");
            }
        }
        public bool IsShowComp2
        {
            get { return _bShowComp2; }
            set
            {
                _bShowComp2 = value;
                OnPropertyChanged("IsShowComp2");
            }
        }
        public bool IsShowHeater1
        {
            get { return _bShowHeater1; }
            set
            {
                _bShowHeater1 = value;
                OnPropertyChanged("IsShowHeater1");
            }
        }
        public bool IsShowHeater2
        {
            get { return _bShowHeater2; }
            set
            {
                _bShowHeater2 = value;
                OnPropertyChanged("IsShowHeater2");
            }
        }
        public bool IsShowHeater3
        {
            get { return _bShowHeater3; }
            set
            {
                _bShowHeater3 = value;
                OnPropertyChanged("IsShowHeater3");
            }
        }
        public bool IsShowHeater4
        {
            get { return _bShowHeater4; }
            set
            {
                _bShowHeater4 = value;
                OnPropertyChanged("IsShowHeater4");
            }
        }
        public bool IsShowReactHeaterProportion
        {
            get { return _bShowReactHeaterProportion; }
            set
            {
                _bShowReactHeaterProportion = value;
                OnPropertyChanged("IsShowReactHeaterProportion");
            }
        }
        public bool IsShowCompProportion
        {
            get { return _bShowCompProportion; }
            set
            {
                _bShowCompProportion = value;
                OnPropertyChanged("IsShowCompProportion");
            }
        }
        public bool IsShowHeaterProportion
        {
            get { return _bShowHeaterProportion; }
            set
            {
                _bShowHeaterProportion = value;
                OnPropertyChanged("IsShowHeaterProportion");
            }
        }
        public bool IsShowPreCompProportion
        {
            get { return _bShowPreCompProportion; }
            set
            {
                _bShowPreCompProportion = value;
                OnPropertyChanged("IsShowPreCompProportion");
            }
        }
        /// <summary>
        /// The reading and proportion properties take strings, so any numeric conversion happens
        /// before the value is assigned; a null assignment is stored and announced like any other
        /// value.
        /// </summary>
        public string RATemper
        {
            get { return _sRATemper; }
            set
            {
                _sRATemper = value;
                OnPropertyChanged("RATemper");
            }
        }
        public string RAHumi
        {
            get { return _sRAHumi; }
            set
            {
                _sRAHumi = value;
                OnPropertyChanged("RAHumi");
            }
        }
        public string SATemper
        {
            get { return _sSATemper; }
            set
            {
                _sSATemper = value;
                OnPropertyChanged("SATemper");
            }
        }
        public string SAHumi
        {
            get { return _sSAHumi; }
            set
            {
                _sSAHumi = value;
                OnPropertyChanged("SAHumi");
            }
        }
        public string PreTemper
        {
            get { return _sPreTemper; }
            set
            {
                _sPreTemper = value;
                OnPropertyChanged("PreTemper");
            }
        }
        public string RotorTemper
        {
            get { return _sRotorTemper; }
            set
            {
                _sRotorTemper = value;
                OnPropertyChanged("RotorTemper");
            }
        }
        public string ReactTemper
        {
            get { return _sReactTemper; }
            set
            {
                _sReactTemper = value;
                OnPropertyChanged("ReactTemper");
            }
        }
        public string ReactHeaterProportion
        {
            get { return _sReactHeaterProportion; }
            set
            {
                _sReactHeaterProportion = value;
                OnPropertyChanged("ReactHeaterProportion");
            }
        }
        public string CompProportion
        {
            get { return _sCompProportion; }
            set
            {
                _sCompProportion = value;
                OnPropertyChanged("CompProportion");
            }
        }
        public string HeaterProportion
        {
            get { return _sHeaterProportion; }
            set
            {
                _sHeaterProportion = value;
                OnPropertyChanged("HeaterProportion");
            }
        }
        public string PreHeaterProportion
        {
            get { return _sPreHeaterProportion; }
            set
            {
                _sPreHeaterProportion = value;
                OnPropertyChanged("PreHeaterProportion");
            }
        }
        public string PreCompProportion
        {
            get { return _sPreCompProportion; }
            set
            {
                _sPreCompProportion = value;
                OnPropertyChanged("PreCompProportion");
            }
        }
        #endregion

        #region PropertyChanged

        /// <summary>
        /// Raised by every property setter in this class. WPF's binding engine subscribes when
        /// elements bind to these properties, and the event stays null while no handler is
        /// attached.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shared by all fifty setters to announce a change by name. info becomes
        /// PropertyChangedEventArgs.PropertyName; a null or empty name would tell WPF that every
        /// property changed, making it refresh every binding on this object.
        /// </summary>
        protected void OnPropertyChanged(string info)
        {
            // With no subscribers the delegate is null, and invoking it directly would throw
            // NullReferenceException, so the call is skipped in that case.
            if (PropertyChanged != null)
            {
                // Handlers run synchronously on the calling thread before the setter returns, in
                // the order they subscribed.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        /// <summary>
        /// Constructor. Initializes a new instance of the DryTypeDehumidifier class.
        /// </summary>
        public DryTypeDehumidifier()
        {
            // Required to initialize variables
            InitializeComponent();
            // Bindings in this control's markup that name no explicit source resolve against these
            // properties because of this line. It also replaces the DataContext the control would
            // otherwise inherit from its parent, and a later outside assignment of DataContext
            // would point those bindings away from these properties.
            this.DataContext = this;
        }

        /// <summary>
        /// Sets all seventeen running flags to bRun one at a time, so each raises its own change
        /// notification. IsShow flags, readings and percentages keep their current values.
        /// </summary>
        public override void Run(bool bRun)
        {
            // Assignments go through the properties, not the fields, so each of the seventeen
            // writes raises its own PropertyChanged in the order listed and bound elements update
            // one by one rather than in one batch. Example: Run(false) on a control that is
            // already fully stopped still sends seventeen events.
            RunReactFan = bRun;
            RunProcessFan = bRun;
            RunMainFan = bRun;
            RunMotor = bRun;
            RunComp1 = bRun;
            RunComp2 = bRun;
            RunReactHeater1 = bRun;
            RunReactHeater2 = bRun;
            RunReactHeater3 = bRun;
            RunReactHeater4 = bRun;
            RunHeater1 = bRun;
            RunHeater2 = bRun;
            RunHeater3 = bRun;
            RunHeater4 = bRun;
            RunPreHeater = bRun;
            RunPreComp1 = bRun;
            RunPreComp2 = bRun;
        }
        /// <summary>
        /// Switches one item by short name. The key is the Run property name without its Run
        /// prefix: ControlByString("Heater3", true) sets RunHeater3 to true and raises one
        /// PropertyChanged named RunHeater3. Only running flags can be reached this way.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
            // A switch on a string matches exactly and is case-sensitive, so "heater3" or "
            // Heater3" matches nothing. With no default branch, an unknown name or a null prop
            // falls through silently: no flag changes and no event is raised.
            switch (prop)
            {
                case "ReactFan":
                    RunReactFan = bRun;
                    break;
                case "ProcessFan":
                    RunProcessFan = bRun;
                    break;
                case "MainFan":
                    RunMainFan = bRun;
                    break;
                case "Motor":
                    RunMotor = bRun;
                    break;
                case "Comp1":
                    RunComp1 = bRun;
                    break;
                case "Comp2":
                    RunComp2 = bRun;
                    break;
                case "ReactHeater1":
                    RunReactHeater1 = bRun;
                    break;
                case "ReactHeater2":
                    RunReactHeater2 = bRun;
                    break;
                case "ReactHeater3":
                    RunReactHeater3 = bRun;
                    break;
                case "ReactHeater4":
                    RunReactHeater4 = bRun;
                    break;
                case "Heater1":
                    RunHeater1 = bRun;
                    break;
                case "Heater2":
                    RunHeater2 = bRun;
                    break;
                case "Heater3":
                    RunHeater3 = bRun;
                    break;
                case "Heater4":
                    RunHeater4 = bRun;
                    break;
                case "PreHeater":
                    RunPreHeater = bRun;
                    break;
                case "PreComp1":
                    RunPreComp1 = bRun;
                    break;
                // The seventeen cases cover each running flag exactly once, so calling
                // ControlByString with every name and the same value ends in the same state as Run
                // with that value, with one event per flag as well.
                case "PreComp2":
                    RunPreComp2 = bRun;
                    break;
            }
        }
    }
}
