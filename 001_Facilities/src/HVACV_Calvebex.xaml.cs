/*
 * A WPF control showing six fans, SF1–SF2 and EF1–EF4, each with a run flag, an alarm flag and a
 * fan-speed text, for eighteen dependency properties in all. Each property has a static change
 * callback that copies the new value into one matching member of an HVAC_CalvebexModel. That model
 * is the object declared in the control's resources under "model" and fetched in the constructor,
 * so the callbacks rely on the constructor having run. No value is combined, converted or checked:
 * bools and strings reach the model exactly as set. The constructor also merges a language
 * dictionary into the resources.
 */
using System.Windows;
using System.Windows.Controls;

namespace Facilities
{
    /// <summary>
    /// Interaction logic for HVACV_Calvebex.xaml
    /// </summary>
    public partial class HVACV_Calvebex : BaseAnimation
    {
        /// <summary>
        /// InitializeComponent loads the XAML, including the "model" resource, so it must come
        /// before the lookup. The as cast gives null if the key is missing or of another type, and
        /// the callbacks below all dereference model.
        /// </summary>
        public HVACV_Calvebex()
        {
            InitializeComponent();
            model = Resources["model"] as HVAC_CalvebexModel;
            SetLanguage();
        }

        #region Properties-SF1   
        /// <summary>
        /// Run flag for SF1, default false. Because WPF skips the callback for the default value,
        /// model.Run_SF1 keeps its own start value until IsRunSF1 is first set to true.
        /// </summary>
        public static readonly DependencyProperty IsRunSFP1roperty = DependencyProperty.Register("IsRunSF1", typeof(bool), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata(false, OnIsRunSF1PropertyChanged));
        /// <summary>
        /// Only code calls this wrapper; bindings go through the registered name "IsRunSF1"
        /// straight to the property system.
        /// </summary>
        public bool IsRunSF1
        {
            get => (bool)GetValue(IsRunSFP1roperty);
            set => SetValue(IsRunSFP1roperty, value);
        }

        /// <summary>
        /// WPF calls this only when the effective value changes, so setting true twice writes to
        /// the model once.
        /// </summary>
        private static void OnIsRunSF1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.Run_SF1 = (bool)e.NewValue;
        }

        /// <summary>
        /// Alarm flag for SF1, stored separately from the run flag; no rule here ties the two
        /// together, so a unit can be flagged as both running and alarmed.
        /// </summary>
        public static readonly DependencyProperty IsAlarmSFP1roperty = DependencyProperty.Register("IsAlarmSF1", typeof(bool), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata(false, OnIsAlarmSF1PropertyChanged));
        public bool IsAlarmSF1
        {
            get => (bool)GetValue(IsAlarmSFP1roperty);
            set => SetValue(IsAlarmSFP1roperty, value);
        }

        private static void OnIsAlarmSF1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.Alarm_SF1 = (bool)e.NewValue;
        }

        /// <summary>
        /// Fan speed is plain text, defaulting to "0%". Strings compare by value, so setting "45%"
        /// twice in a row fires the callback only once.
        /// </summary>
        public static readonly DependencyProperty IsFanSpeedSFP1roperty = DependencyProperty.Register("IsFanSpeedSF1", typeof(string), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata("0%", OnIsFanSpeedSF1PropertyChanged));
        public string IsFanSpeedSF1
        {
            get => (string)GetValue(IsFanSpeedSFP1roperty);
            set => SetValue(IsFanSpeedSFP1roperty, value);
        }

        /// <summary>
        /// Copies the text unchanged into FanSpeed_SF1; nothing here checks for a percent sign or a
        /// range.
        /// </summary>
        private static void OnIsFanSpeedSF1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.FanSpeed_SF1 = (string)e.NewValue;
        }

        #endregion
        #region Properties-SF2
        /// <summary>
        /// The SF2 block repeats the SF1 pattern and writes the _SF2 members. When copying a block,
        /// the registered name, callback and model member must all be changed together: registering
        /// the same name twice on this type throws while the type initializes.
        /// </summary>
        public static readonly DependencyProperty IsRunSFP2roperty = DependencyProperty.Register("IsRunSF2", typeof(bool), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata(false, OnIsRunSF2PropertyChanged));
        public bool IsRunSF2
        {
            get => (bool)GetValue(IsRunSFP2roperty);
            set => SetValue(IsRunSFP2roperty, value);
        }

        /// <summary>
        /// Writes only Run_SF2; the SF1 values are untouched.
        /// </summary>
        private static void OnIsRunSF2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.Run_SF2 = (bool)e.NewValue;
        }

        public static readonly DependencyProperty IsAlarmSFP2roperty = DependencyProperty.Register("IsAlarmSF2", typeof(bool), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata(false, OnIsAlarmSF2PropertyChanged));
        public bool IsAlarmSF2
        {
            get => (bool)GetValue(IsAlarmSFP2roperty);
            set => SetValue(IsAlarmSFP2roperty, value);
        }

        private static void OnIsAlarmSF2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.Alarm_SF2 = (bool)e.NewValue;
        }

        public static readonly DependencyProperty IsFanSpeedSFP2roperty = DependencyProperty.Register("IsFanSpeedSF2", typeof(string), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata("0%", OnIsFanSpeedSF2PropertyChanged));
        public string IsFanSpeedSF2
        {
            get => (string)GetValue(IsFanSpeedSFP2roperty);
            set => SetValue(IsFanSpeedSFP2roperty, value);
        }

        private static void OnIsFanSpeedSF2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.FanSpeed_SF2 = (string)e.NewValue;
        }
        #endregion
        #region Properties-EF1
        /// <summary>
        /// EF1 starts the four EF units, each with the same three properties and defaults as the SF
        /// units.
        /// </summary>
        public static readonly DependencyProperty IsRunEFP1roperty = DependencyProperty.Register("IsRunEF1", typeof(bool), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata(false, OnIsRunEF1PropertyChanged));
        public bool IsRunEF1
        {
            get => (bool)GetValue(IsRunEFP1roperty);
            set => SetValue(IsRunEFP1roperty, value);
        }

        /// <summary>
        /// Writes Run_EF1. Like the rest, it assumes d is an HVACV_Calvebex, which holds because
        /// this type is the registered owner.
        /// </summary>
        private static void OnIsRunEF1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.Run_EF1 = (bool)e.NewValue;
        }

        public static readonly DependencyProperty IsAlarmEFP1roperty = DependencyProperty.Register("IsAlarmEF1", typeof(bool), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata(false, OnIsAlarmEF1PropertyChanged));
        public bool IsAlarmEF1
        {
            get => (bool)GetValue(IsAlarmEFP1roperty);
            set => SetValue(IsAlarmEFP1roperty, value);
        }

        private static void OnIsAlarmEF1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.Alarm_EF1 = (bool)e.NewValue;
        }

        public static readonly DependencyProperty IsFanSpeedEFP1roperty = DependencyProperty.Register("IsFanSpeedEF1", typeof(string), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata("0%", OnIsFanSpeedEF1PropertyChanged));
        public string IsFanSpeedEF1
        {
            get => (string)GetValue(IsFanSpeedEFP1roperty);
            set => SetValue(IsFanSpeedEFP1roperty, value);
        }

        private static void OnIsFanSpeedEF1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.FanSpeed_EF1 = (string)e.NewValue;
        }
        #endregion
        #region Properties-EF2
        /// <summary>
        /// EF2 block; its fields, such as IsRunEFP2roperty, follow the naming of the other blocks,
        /// and the wrapper must use the field of its own block.
        /// </summary>
        public static readonly DependencyProperty IsRunEFP2roperty = DependencyProperty.Register("IsRunEF2", typeof(bool), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata(false, OnIsRunEF2PropertyChanged));
        public bool IsRunEF2
        {
            get => (bool)GetValue(IsRunEFP2roperty);
            set => SetValue(IsRunEFP2roperty, value);
        }

        private static void OnIsRunEF2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.Run_EF2 = (bool)e.NewValue;
        }

        public static readonly DependencyProperty IsAlarmEFP2roperty = DependencyProperty.Register("IsAlarmEF2", typeof(bool), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata(false, OnIsAlarmEF2PropertyChanged));
        public bool IsAlarmEF2
        {
            get => (bool)GetValue(IsAlarmEFP2roperty);
            set => SetValue(IsAlarmEFP2roperty, value);
        }

        private static void OnIsAlarmEF2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.Alarm_EF2 = (bool)e.NewValue;
        }

        public static readonly DependencyProperty IsFanSpeedEFP2roperty = DependencyProperty.Register("IsFanSpeedEF2", typeof(string), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata("0%", OnIsFanSpeedEF2PropertyChanged));
        public string IsFanSpeedEF2
        {
            get => (string)GetValue(IsFanSpeedEFP2roperty);
            set => SetValue(IsFanSpeedEFP2roperty, value);
        }

        private static void OnIsFanSpeedEF2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.FanSpeed_EF2 = (string)e.NewValue;
        }
        #endregion
        #region Properties-EF3
        /// <summary>
        /// EF3 block; a wrapper that points at another block's field would read and write that
        /// block's value instead.
        /// </summary>
        public static readonly DependencyProperty IsRunEFP3roperty = DependencyProperty.Register("IsRunEF3", typeof(bool), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata(false, OnIsRunEF3PropertyChanged));
        public bool IsRunEF3
        {
            get => (bool)GetValue(IsRunEFP3roperty);
            set => SetValue(IsRunEFP3roperty, value);
        }

        private static void OnIsRunEF3PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.Run_EF3 = (bool)e.NewValue;
        }

        public static readonly DependencyProperty IsAlarmEFP3roperty = DependencyProperty.Register("IsAlarmEF3", typeof(bool), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata(false, OnIsAlarmEF3PropertyChanged));
        public bool IsAlarmEF3
        {
            get => (bool)GetValue(IsAlarmEFP3roperty);
            set => SetValue(IsAlarmEFP3roperty, value);
        }

        private static void OnIsAlarmEF3PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.Alarm_EF3 = (bool)e.NewValue;
        }

        public static readonly DependencyProperty IsFanSpeedEFP3roperty = DependencyProperty.Register("IsFanSpeedEF3", typeof(string), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata("0%", OnIsFanSpeedEF3PropertyChanged));
        public string IsFanSpeedEF3
        {
            get => (string)GetValue(IsFanSpeedEFP3roperty);
            set => SetValue(IsFanSpeedEFP3roperty, value);
        }

        private static void OnIsFanSpeedEF3PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.FanSpeed_EF3 = (string)e.NewValue;
        }
        #endregion
        #region Properties-EF4
        /// <summary>
        /// EF4 is the last block and follows the same pattern, writing the _EF4 members.
        /// </summary>
        public static readonly DependencyProperty IsRunEFP4roperty = DependencyProperty.Register("IsRunEF4", typeof(bool), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata(false, OnIsRunEF4PropertyChanged));
        public bool IsRunEF4
        {
            get => (bool)GetValue(IsRunEFP4roperty);
            set => SetValue(IsRunEFP4roperty, value);
        }

        private static void OnIsRunEF4PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.Run_EF4 = (bool)e.NewValue;
        }

        public static readonly DependencyProperty IsAlarmEFP4roperty = DependencyProperty.Register("IsAlarmEF4", typeof(bool), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata(false, OnIsAlarmEF4PropertyChanged));
        public bool IsAlarmEF4
        {
            get => (bool)GetValue(IsAlarmEFP4roperty);
            set => SetValue(IsAlarmEFP4roperty, value);
        }

        private static void OnIsAlarmEF4PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.Alarm_EF4 = (bool)e.NewValue;
        }

        /// <summary>
        /// As with the other fan speeds, the "0%" default appears on the property but reaches the
        /// model only after a real change.
        /// </summary>
        public static readonly DependencyProperty IsFanSpeedEFP4roperty = DependencyProperty.Register("IsFanSpeedEF4", typeof(string), typeof(HVACV_Calvebex), new FrameworkPropertyMetadata("0%", OnIsFanSpeedEF4PropertyChanged));
        public string IsFanSpeedEF4
        {
            get => (string)GetValue(IsFanSpeedEFP4roperty);
            set => SetValue(IsFanSpeedEFP4roperty, value);
        }

        private static void OnIsFanSpeedEF4PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVACV_Calvebex control = d as HVACV_Calvebex;
            control.model.FanSpeed_EF4 = (string)e.NewValue;
        }
        #endregion
        /// <summary>
        /// The instance taken from Resources["model"] in the constructor and shared with anything
        /// in the XAML that uses that resource.
        /// </summary>
        private HVAC_CalvebexModel model;
        /// <summary>
        /// Exposes the shared model. Changes written straight to it bypass the dependency
        /// properties, so those keep showing their previous values.
        /// </summary>
        public HVAC_CalvebexModel GetModel() { return model; }

        private void SetLanguage()
        {
            // Appends the language dictionary. Keys defined directly in this control's resources
            // are looked up before it, so a local entry overrides a language entry with the same
            // key.
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }
    }
}
