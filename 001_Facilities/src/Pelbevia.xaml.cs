/*
 * Exposes sixteen bindable inputs (two text values and fourteen on/off flags for boilers, pumps,
 * alarms and alarm icons) on an animated control, and forwards every change into a shared
 * PelbeviaModel. A value set on the control or bound in XAML goes to the control's dependency
 * property. WPF then raises that property's changed callback, which writes the new value onto the
 * model. The constructor must load the XAML and look up the model before any such change arrives,
 * and it then merges a language dictionary into the control's resources.
 */
using System.Windows;

namespace Facilities
{
    /// <summary>
    /// Pelbevia.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Pelbevia : BaseAnimation
    {
        /// <summary>
        /// Points at the PelbeviaModel instance declared as the "model" resource in the XAML,
        /// so values pushed here reach whatever reads that same resource. It stays null until the
        /// constructor's lookup has run.
        /// </summary>
        private PelbeviaModel model;

        #region Properties

        /// <summary>
        /// CLR wrapper for the SV dependency property, defaulting to an empty string; XAML and
        /// bindings go through the registered property, not this getter and setter, so extra logic
        /// placed here would be skipped on those paths.
        /// </summary>
        public string SV
        {
            get { return (string) GetValue(IsSVproperty); }
            set { SetValue(IsSVproperty, value); }
        }

        public string PV
        {
            get { return (string) GetValue(IsPVproperty); }
            set { SetValue(IsPVproperty, value); }
        }

        /// <summary>
        /// The boiler and pump flags default to false. The model only sees a value after it first
        /// differs from that default, so the model keeps its own starting state until then.
        /// </summary>
        public bool BoilerA
        {
            get { return (bool) GetValue(IsBoilerA); }
            set { SetValue(IsBoilerA, value); }
        }

        public bool BoilerB
        {
            get { return (bool) GetValue(IsBoilerB); }
            set { SetValue(IsBoilerB, value); }
        }

        public bool PumpA
        {
            get { return (bool) GetValue(IsPumpA); }
            set { SetValue(IsPumpA, value); }
        }

        public bool PumpB
        {
            get { return (bool) GetValue(IsPumpB); }
            set { SetValue(IsPumpB, value); }
        }

        public bool PumpC
        {
            get { return (bool) GetValue(IsPumpC); }
            set { SetValue(IsPumpC, value); }
        }

        /// <summary>
        /// Alarm flags for each pump and boiler, forwarded to the model member of the same name by
        /// the matching callback in the Changed region.
        /// </summary>
        public bool AlarmPumpA
        {
            get { return (bool)GetValue(IsAlarmPumpA); }
            set { SetValue(IsAlarmPumpA, value); }
        }

        public bool AlarmPumpB
        {
            get { return (bool)GetValue(IsAlarmPumpB); }
            set { SetValue(IsAlarmPumpB, value); }
        }

        public bool AlarmPumpC
        {
            get { return (bool)GetValue(IsAlarmPumpC); }
            set { SetValue(IsAlarmPumpC, value); }
        }

        public bool AlarmBoiler1
        {
            get { return (bool)GetValue(IsAlarmBoiler1); }
            set { SetValue(IsAlarmBoiler1, value); }
        }

        public bool AlarmBoiler2
        {
            get { return (bool)GetValue(IsAlarmBoiler2); }
            set { SetValue(IsAlarmBoiler2, value); }
        }

        /// <summary>
        /// The four alarm icon flags follow the same wrapper-to-callback-to-model path as the other
        /// booleans.
        /// </summary>
        public bool AlarmIcon1
        {
            get { return (bool)GetValue(IsAlarmIcon1); }
            set { SetValue(IsAlarmIcon1, value); }
        }

        public bool AlarmIcon2
        {
            get { return (bool)GetValue(IsAlarmIcon2); }
            set { SetValue(IsAlarmIcon2, value); }
        }

        public bool AlarmIcon3
        {
            get { return (bool)GetValue(IsAlarmIcon3); }
            set { SetValue(IsAlarmIcon3, value); }
        }

        public bool AlarmIcon4
        {
            get { return (bool)GetValue(IsAlarmIcon4); }
            set { SetValue(IsAlarmIcon4, value); }
        }
        #endregion

        #region Attached Property

        /// <summary>
        /// Each registration ties the string name, which must equal the CLR wrapper's name for XAML
        /// and bindings to resolve it, to a bool default of false and one changed callback.
        /// Registering a second property under an existing name on this type throws when the class
        /// is first used.
        /// </summary>
        public static readonly DependencyProperty IsPumpA =
            DependencyProperty.Register("PumpA", typeof(bool), typeof(Pelbevia), new FrameworkPropertyMetadata(false, OnIsPumpAPropertyChanged));

        public static readonly DependencyProperty IsPumpB =
            DependencyProperty.Register("PumpB", typeof(bool), typeof(Pelbevia), new FrameworkPropertyMetadata(false, OnIsPumpBPropertyChanged));

        public static readonly DependencyProperty IsPumpC =
            DependencyProperty.Register("PumpC", typeof(bool), typeof(Pelbevia), new FrameworkPropertyMetadata(false, OnIsPumpCPropertyChanged));

        public static readonly DependencyProperty IsBoilerA =
            DependencyProperty.Register("BoilerA", typeof(bool), typeof(Pelbevia), new FrameworkPropertyMetadata(false, OnIsBoilerAPropertyChanged));

        public static readonly DependencyProperty IsBoilerB =
            DependencyProperty.Register("BoilerB", typeof(bool), typeof(Pelbevia), new FrameworkPropertyMetadata(false, OnIsBoilerBPropertyChanged));

        public static readonly DependencyProperty IsAlarmPumpA =
            DependencyProperty.Register("AlarmPumpA", typeof(bool), typeof(Pelbevia), new FrameworkPropertyMetadata(false, OnIsAlarmPumpAPropertyChanged));

        public static readonly DependencyProperty IsAlarmPumpB =
            DependencyProperty.Register("AlarmPumpB", typeof(bool), typeof(Pelbevia), new FrameworkPropertyMetadata(false, OnIsAlarmPumpBPropertyChanged));

        public static readonly DependencyProperty IsAlarmPumpC =
            DependencyProperty.Register("AlarmPumpC", typeof(bool), typeof(Pelbevia), new FrameworkPropertyMetadata(false, OnIsAlarmPumpCPropertyChanged));

        public static readonly DependencyProperty IsAlarmBoiler1 =
            DependencyProperty.Register("AlarmBoiler1", typeof(bool), typeof(Pelbevia), new FrameworkPropertyMetadata(false, OnIsAlarmBoiler1PropertyChanged));

        public static readonly DependencyProperty IsAlarmBoiler2 =
            DependencyProperty.Register("AlarmBoiler2", typeof(bool), typeof(Pelbevia), new FrameworkPropertyMetadata(false, OnIsAlarmBoiler2PropertyChanged));

        public static readonly DependencyProperty IsAlarmIcon1 =
            DependencyProperty.Register("AlarmIcon1", typeof(bool), typeof(Pelbevia), new FrameworkPropertyMetadata(false, OnIsAlarmIcon1PropertyChanged));

        public static readonly DependencyProperty IsAlarmIcon2 =
            DependencyProperty.Register("AlarmIcon2", typeof(bool), typeof(Pelbevia), new FrameworkPropertyMetadata(false, OnIsAlarmIcon2PropertyChanged));

        public static readonly DependencyProperty IsAlarmIcon3 =
            DependencyProperty.Register("AlarmIcon3", typeof(bool), typeof(Pelbevia), new FrameworkPropertyMetadata(false, OnIsAlarmIcon3PropertyChanged));

        public static readonly DependencyProperty IsAlarmIcon4 =
            DependencyProperty.Register("AlarmIcon4", typeof(bool), typeof(Pelbevia), new FrameworkPropertyMetadata(false, OnIsAlarmIcon4PropertyChanged));

        /// <summary>
        /// Both text properties default to an empty string, so the model's SV and PV keep whatever
        /// they started with until a non-empty value (or any other changed value) is assigned.
        /// </summary>
        public static readonly DependencyProperty IsSVproperty =
        DependencyProperty.Register("SV", typeof(string), typeof(Pelbevia),
            new FrameworkPropertyMetadata("", IsSVPropertyChanged));

        public static readonly DependencyProperty IsPVproperty =
        DependencyProperty.Register("PV", typeof(string), typeof(Pelbevia),
            new FrameworkPropertyMetadata("", IsPVPropertyChanged));

        #endregion

        #region Changed

        /// <summary>
        /// Each changed callback copies the new value straight onto the model. The cast with "as"
        /// assumes the callback is only ever raised on a Pelbevia, and the registrations below
        /// guarantee that for these properties. The callback fires only when the value actually
        /// changes, so setting a property to its current value never reaches the model.
        /// </summary>
        private static void IsSVPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The "as" cast yields null only if d is not a Pelbevia. The dereference on the next
            // line also needs model already assigned, which happens only after InitializeComponent
            // returns in the constructor.
            var ctl = d as Pelbevia;
            ctl.model.SV = (string)e.NewValue;
        }

        private static void IsPVPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = d as Pelbevia;
            // Writes the new value onto the same model instance as SV, so readers of the shared
            // resource see both values without going through this control.
            ctl.model.PV = (string)e.NewValue;
        }

        /// <summary>
        /// Boiler callbacks copy the new bool into the matching model member with no checks or
        /// transformation: setting BoilerA to true makes model.BoilerA true.
        /// </summary>
        private static void OnIsBoilerAPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = d as Pelbevia;
            ctl.model.BoilerA = (bool)e.NewValue;
        }

        private static void OnIsBoilerBPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = d as Pelbevia;
            ctl.model.BoilerB = (bool)e.NewValue;
        }

        private static void OnIsPumpAPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = d as Pelbevia;
            ctl.model.PumpA = (bool)e.NewValue;
        }

        private static void OnIsPumpBPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = d as Pelbevia;
            ctl.model.PumpB = (bool)e.NewValue;
        }

        private static void OnIsPumpCPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = d as Pelbevia;
            ctl.model.PumpC = (bool)e.NewValue;
        }

        /// <summary>
        /// Pump alarm callbacks, one per pump A, B and C, each writing only its own model member.
        /// </summary>
        private static void OnIsAlarmPumpAPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = d as Pelbevia;
            ctl.model.AlarmPumpA = (bool)e.NewValue;
        }

        private static void OnIsAlarmPumpBPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = d as Pelbevia;
            ctl.model.AlarmPumpB = (bool)e.NewValue;
        }

        private static void OnIsAlarmPumpCPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = d as Pelbevia;
            ctl.model.AlarmPumpC = (bool)e.NewValue;
        }

        private static void OnIsAlarmBoiler1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = d as Pelbevia;
            ctl.model.AlarmBoiler1 = (bool)e.NewValue;
        }

        private static void OnIsAlarmBoiler2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = d as Pelbevia;
            ctl.model.AlarmBoiler2 = (bool)e.NewValue;
        }

        /// <summary>
        /// Icon alarm callbacks, one per icon 1 to 4, each writing only its own model member.
        /// </summary>
        private static void OnIsAlarmIcon1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = d as Pelbevia;
            ctl.model.AlarmIcon1 = (bool)e.NewValue;
        }

        private static void OnIsAlarmIcon2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = d as Pelbevia;
            ctl.model.AlarmIcon2 = (bool)e.NewValue;
        }

        private static void OnIsAlarmIcon3PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = d as Pelbevia;
            ctl.model.AlarmIcon3 = (bool)e.NewValue;
        }

        private static void OnIsAlarmIcon4PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = d as Pelbevia;
            ctl.model.AlarmIcon4 = (bool)e.NewValue;
        }
        #endregion

        #region Constructor

        /// <summary>
        /// The order of the three steps matters, because the callbacks above dereference model.
        /// </summary>
        public Pelbevia()
        {
            // Loads the XAML, which creates the resources that include the "model" entry; before
            // this call the resource lookup below would not find it.
            InitializeComponent();
            // The "as" cast leaves model null if the "model" entry is not a PelbeviaModel, and
            // every later property change would then throw a NullReferenceException in its
            // callback.
            model = Resources["model"] as PelbeviaModel;
            // Runs after InitializeComponent, so StaticResource lookups made while the XAML loaded
            // could not see the language keys; only DynamicResource references pick them up once
            // the dictionary is merged.
            SetLanguage();
        }
        #endregion

        #region Method

        /// <summary>
        /// Returns the same instance the callbacks write to, so a caller can read the state pushed
        /// through the dependency properties; it is null under the same conditions as the lookup in
        /// the constructor.
        /// </summary>
        public PelbeviaModel GetModel()
        {
            return model;
        }

        /// <summary>
        /// Called once per control instance from the constructor, so each Pelbevia gets its own
        /// merged copy of the language dictionary reference.
        /// </summary>
        private void SetLanguage()
        {
            // Adds the dictionary returned by the shared XLang instance to this control's own
            // merged dictionaries, so resource keys from it resolve for this control and its
            // children without touching application-wide resources.
            Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }
        #endregion
    }
}
