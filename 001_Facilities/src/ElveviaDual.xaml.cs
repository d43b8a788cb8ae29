/*
 * A WPF control for two units (A and B) that exposes fan, compressor, run-state and text readings
 * as dependency properties and copies every change into an ElveviaDualModel instance. The
 * constructor fetches that model from the control's own resources under the key "model", so it can
 * be referenced from XAML and returned by GetModel. Each change callback writes one model member,
 * except the two run-state callbacks, which also recompute the shared PressureRun flag. Text
 * values such as temperatures are passed through unchanged, and a language dictionary is merged
 * into the resources after the model is found.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Facilities
{
    /// <summary>
    /// Interaction logic for Elveviadual.xaml
    /// </summary>
    public partial class ElveviaDual : BaseAnimation
    {
        /// <summary>
        /// Default false. WPF does not call the change callback for a metadata default, so
        /// model.FanA keeps whatever the model starts with until IsFanA actually changes.
        /// </summary>
        public static readonly DependencyProperty IsFanAproperty = DependencyProperty.Register("IsFanA", typeof(bool), typeof(ElveviaDual), new FrameworkPropertyMetadata(false, OnIsFanAPropertyChanged));
        /// <summary>
        /// XAML bindings and styles call GetValue and SetValue directly through the registered
        /// name, so logic added to this wrapper's setter would not run for bound values; put it in
        /// the callback.
        /// </summary>
        public bool IsFanA
        {
            get => (bool)GetValue(IsFanAproperty);
            set => SetValue(IsFanAproperty, value);
        }

        public static readonly DependencyProperty IsFanBproperty = DependencyProperty.Register("IsFanB", typeof(bool), typeof(ElveviaDual), new FrameworkPropertyMetadata(false, OnIsFanBPropertyChanged));
        public bool IsFanB
        {
            get => (bool)GetValue(IsFanBproperty);
            set => SetValue(IsFanBproperty, value);
        }
        public static readonly DependencyProperty IsCompAproperty = DependencyProperty.Register("IsCompA", typeof(bool), typeof(ElveviaDual), new FrameworkPropertyMetadata(false, OnIsCompAPropertyChanged));
        public bool IsCompA
        {
            get => (bool)GetValue(IsCompAproperty);
            set => SetValue(IsCompAproperty, value);
        }

        public static readonly DependencyProperty IsCompBproperty = DependencyProperty.Register("IsCompB", typeof(bool), typeof(ElveviaDual), new FrameworkPropertyMetadata(false, OnIsCompBPropertyChanged));
        public bool IsCompB
        {
            get => (bool)GetValue(IsCompBproperty);
            set => SetValue(IsCompBproperty, value);
        }
        public static readonly DependencyProperty IsRunStateAproperty = DependencyProperty.Register("IsRunStateA", typeof(bool), typeof(ElveviaDual), new FrameworkPropertyMetadata(false, OnIsRunStateAPropertyChanged));
        public bool IsRunStateA
        {
            get => (bool)GetValue(IsRunStateAproperty);
            set => SetValue(IsRunStateAproperty, value);
        }

        public static readonly DependencyProperty IsRunStateBproperty = DependencyProperty.Register("IsRunStateB", typeof(bool), typeof(ElveviaDual), new FrameworkPropertyMetadata(false, OnIsRunStateBPropertyChanged));
        public bool IsRunStateB
        {
            get => (bool)GetValue(IsRunStateBproperty);
            set => SetValue(IsRunStateBproperty, value);
        }
        /// <summary>
        /// The default "0.0℃" is display text. Nothing here parses or formats it: any string set,
        /// unit included, is handed to the model as it is.
        /// </summary>
        public static readonly DependencyProperty IsTempAproperty = DependencyProperty.Register("IsTempA", typeof(string), typeof(ElveviaDual), new FrameworkPropertyMetadata("0.0℃", OnIsTempAPropertyChanged));
        public string IsTempA
        {
            get => (string)GetValue(IsTempAproperty);
            set => SetValue(IsTempAproperty, value);
        }

        public static readonly DependencyProperty IsTempBproperty = DependencyProperty.Register("IsTempB", typeof(string), typeof(ElveviaDual), new FrameworkPropertyMetadata("0.0℃", OnIsTempBPropertyChanged));
        public string IsTempB
        {
            get => (string)GetValue(IsTempBproperty);
            set => SetValue(IsTempBproperty, value);
        }
        /// <summary>
        /// Run time is also plain text, defaulting to "0H"; the B value goes to its own model
        /// member, and neither value is checked.
        /// </summary>
        public static readonly DependencyProperty IsRunTimeAproperty = DependencyProperty.Register("IsRunTimeA", typeof(string), typeof(ElveviaDual), new FrameworkPropertyMetadata("0H", OnIsRunTimeAPropertyChanged));
        public string IsRunTimeA
        {
            get => (string)GetValue(IsRunTimeAproperty);
            set => SetValue(IsRunTimeAproperty, value);
        }

        public static readonly DependencyProperty IsRunTimeBproperty = DependencyProperty.Register("IsRunTimeB", typeof(string), typeof(ElveviaDual), new FrameworkPropertyMetadata("0H", OnIsRunTimeBPropertyChanged));
        public string IsRunTimeB
        {
            get => (string)GetValue(IsRunTimeBproperty);
            set => SetValue(IsRunTimeBproperty, value);
        }
        /// <summary>
        /// The registered and wrapper name is "IsPress", while the field and callback carry an A.
        /// There is a single pressure value, and it ends up in model.PressureA.
        /// </summary>
        public static readonly DependencyProperty IsPressAproperty = DependencyProperty.Register("IsPress", typeof(string), typeof(ElveviaDual), new FrameworkPropertyMetadata("0.0bar", OnIsPressAPropertyChanged));
        public string IsPress
        {
            get => (string)GetValue(IsPressAproperty);
            set => SetValue(IsPressAproperty, value);
        }
        public static readonly DependencyProperty IsCurrentAproperty = DependencyProperty.Register("IsCurrentA", typeof(string), typeof(ElveviaDual), new FrameworkPropertyMetadata("0A", OnIsCurrentAPropertyChanged));
        public string IsCurrentA
        {
            get => (string)GetValue(IsCurrentAproperty);
            set => SetValue(IsCurrentAproperty, value);
        }

        public static readonly DependencyProperty IsCurrentBproperty = DependencyProperty.Register("IsCurrentB", typeof(string), typeof(ElveviaDual), new FrameworkPropertyMetadata("0A", OnIsCurrentBPropertyChanged));
        public string IsCurrentB
        {
            get => (string)GetValue(IsCurrentBproperty);
            set => SetValue(IsCurrentBproperty, value);
        }

        #region
        /// <summary>
        /// Every callback here casts d with as. The properties are registered with ElveviaDual as
        /// owner, so d is this control, and the cast needs model to be set, which the constructor
        /// does before any later property change.
        /// </summary>
        private static void OnIsFanAPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ElveviaDual control = d as ElveviaDual;
            control.model.FanA = (bool)e.NewValue;
        }
        private static void OnIsFanBPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ElveviaDual control = d as ElveviaDual;
            control.model.FanB = (bool)e.NewValue;
        }
        private static void OnIsCompAPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ElveviaDual control = d as ElveviaDual;

            control.model.CompA = (bool)e.NewValue;
        }

        private static void OnIsCompBPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ElveviaDual control = d as ElveviaDual;

            control.model.CompB = (bool)e.NewValue;
        }

        private static void OnIsRunStateAPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ElveviaDual control = d as ElveviaDual;
            control.model.RunStateA = (bool)e.NewValue;
            // PressureRun is rebuilt from both stored states, so the order of updates does not
            // matter. With A true and B false it is true; when A then drops to false it becomes
            // false only because B is still false.
            control.model.PressureRun = control.model.RunStateA || control.model.RunStateB;
        }

        private static void OnIsRunStateBPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ElveviaDual control = d as ElveviaDual;
            control.model.RunStateB = (bool)e.NewValue;
            // Same OR as the A callback, run after RunStateB is stored, so both paths leave
            // PressureRun consistent with the two flags.
            control.model.PressureRun = control.model.RunStateA || control.model.RunStateB;
        }

        private static void OnIsTempAPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ElveviaDual control = d as ElveviaDual;
            control.model.TempA = (string)e.NewValue;
        }

        private static void OnIsTempBPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ElveviaDual control = d as ElveviaDual;
            control.model.TempB = (string)e.NewValue;
        }

        private static void OnIsRunTimeAPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ElveviaDual control = d as ElveviaDual;
            control.model.RunTimeA = (string)e.NewValue;
        }

        private static void OnIsRunTimeBPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ElveviaDual control = d as ElveviaDual;
            control.model.RunTimeB = (string)e.NewValue;
        }

        private static void OnIsPressAPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ElveviaDual control = d as ElveviaDual;
            control.model.PressureA = (string)e.NewValue;
        }

        private static void OnIsCurrentAPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ElveviaDual control = d as ElveviaDual;
            control.model.CurrentA = (string)e.NewValue;
        }

        private static void OnIsCurrentBPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ElveviaDual control = d as ElveviaDual;
            control.model.CurrentB = (string)e.NewValue;

        }
        #endregion
        #region Constructor
        /// <summary>
        /// InitializeComponent has to run first, because it loads the XAML resources that hold
        /// "model". If that key is missing or has another type, as returns null and every change
        /// callback would dereference a null model.
        /// </summary>
        public ElveviaDual()
        {
            InitializeComponent();
            model = Resources["model"] as ElveviaDualModel;
            SetLanguage();
        }
        #endregion
        /// <summary>
        /// The same object is stored in Resources under "model", so anything in the XAML that uses
        /// that resource sees the values the callbacks write.
        /// </summary>
        private ElveviaDualModel model;
        /// <summary>
        /// Returns the shared instance. Writes made directly to it skip the dependency properties,
        /// which keep their old values.
        /// </summary>
        public ElveviaDualModel GetModel() { return model; }

        private void SetLanguage()
        {
            // Appends the dictionary from XLanguage.XLang.Instance. WPF looks up keys declared
            // directly in this control's resources before merged dictionaries, so a local entry
            // wins over a language entry with the same key.
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }
    }
}
