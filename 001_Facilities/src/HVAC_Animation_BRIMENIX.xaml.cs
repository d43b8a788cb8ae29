/*
 * Exposes bindable settings on an animated control and copies every change into a model object
 * declared in the control's own resources. Nine dependency properties follow one pattern: four run
 * flags, three counts held as text, and three flags for showing those counts. The CLR wrapper
 * reads and writes the dependency property, and a static change callback casts the owner and
 * copies the new value onto the model member with the same name. The view keeps no other state of
 * its own, so whatever the visual shows is driven entirely through that model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Facilities
{
    /// <summary>
    /// HVAC_Animation_BRIMENIX.xaml 的交互逻辑
    /// </summary>
    public partial class HVAC_Animation_BRIMENIX : BaseAnimation
    {
        #region DependencyProperty

        #region DependencyProperty_IsRunSF

        /// <summary>
        /// Defaults to false, and WPF runs the change callback only when the value actually
        /// changes, so the initial false is never pushed to the model; the model keeps its own
        /// starting value until the first real change.
        /// </summary>
        public static readonly DependencyProperty IsRunSFProperty
            = DependencyProperty.Register("IsRunSF",
            typeof(bool), typeof(HVAC_Animation_BRIMENIX),
            new FrameworkPropertyMetadata(false, OnIsRunSFPropertyChanged));

        /// <summary>
        /// Static because property metadata can only reference a static callback; d is the control
        /// instance whose value changed, which is how the callback reaches that instance's model.
        /// </summary>
        private static void OnIsRunSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as HVAC_Animation_BRIMENIX;
            view.model.IsRunSF = (bool)e.NewValue;
        }

        /// <summary>
        /// The wrapper must stay limited to GetValue and SetValue, because XAML and bindings set
        /// the dependency property directly and skip the wrapper; any extra reaction belongs in the
        /// change callback.
        /// </summary>
        public bool IsRunSF
        {
            get { return (bool)GetValue(IsRunSFProperty); }
            set { SetValue(IsRunSFProperty, value); }
        }

        #endregion DependencyProperty_IsRunSF

        #region DependencyProperty_IsCooling

        public static readonly DependencyProperty IsCoolingProperty
            = DependencyProperty.Register("IsCooling",
            typeof(bool), typeof(HVAC_Animation_BRIMENIX),
            new FrameworkPropertyMetadata(false, OnIsCoolingPropertyChanged));

        /// <summary>
        /// Same forwarding as IsRunSF: the new value is unboxed from object to bool and copied onto
        /// the model.
        /// </summary>
        private static void OnIsCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as HVAC_Animation_BRIMENIX;
            view.model.IsCooling = (bool)e.NewValue;
        }

        public bool IsCooling
        {
            get { return (bool)GetValue(IsCoolingProperty); }
            set { SetValue(IsCoolingProperty, value); }
        }

        #endregion DependencyProperty_IsCooling

        #region DependencyProperty_IsHeating

        public static readonly DependencyProperty IsHeatingProperty
            = DependencyProperty.Register("IsHeating",
            typeof(bool), typeof(HVAC_Animation_BRIMENIX),
            new FrameworkPropertyMetadata(false, OnIsHeatingPropertyChanged));

        /// <summary>
        /// Each flag is forwarded on its own; nothing here stops IsHeating and IsCooling from both
        /// being true, and any such combination reaches the model unchanged.
        /// </summary>
        private static void OnIsHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as HVAC_Animation_BRIMENIX;
            view.model.IsHeating = (bool)e.NewValue;
        }

        public bool IsHeating
        {
            get { return (bool)GetValue(IsHeatingProperty); }
            set { SetValue(IsHeatingProperty, value); }
        }

        #endregion DependencyProperty_IsHeating

        #region DependencyProperty_IsHumi

        /// <summary>
        /// This IsHumi is a bool flag on this control; the counts below carry their values
        /// separately as text.
        /// </summary>
        public static readonly DependencyProperty IsHumiProperty
            = DependencyProperty.Register("IsHumi",
            typeof(bool), typeof(HVAC_Animation_BRIMENIX),
            new FrameworkPropertyMetadata(false, OnIsHumiPropertyChanged));

        private static void OnIsHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as HVAC_Animation_BRIMENIX;
            view.model.IsHumi = (bool)e.NewValue;
        }

        public bool IsHumi
        {
            get { return (bool)GetValue(IsHumiProperty); }
            set { SetValue(IsHumiProperty, value); }
        }

        #endregion DependencyProperty_IsHumi

        #region DependencyProperty_CountCooling

        /// <summary>
        /// Registered as string with default "0", so the value is neither parsed nor checked here;
        /// setting CountCooling to "3" hands the model exactly the string "3".
        /// </summary>
        public static readonly DependencyProperty CountCoolingProperty
            = DependencyProperty.Register("CountCooling",
            typeof(string), typeof(HVAC_Animation_BRIMENIX),
            new FrameworkPropertyMetadata("0", OnCountCoolingPropertyChanged));

        /// <summary>
        /// A null set on the property is cast as null and passed through to the model unchanged.
        /// </summary>
        private static void OnCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as HVAC_Animation_BRIMENIX;
            view.model.CountCooling = (string)e.NewValue;
        }

        public string CountCooling
        {
            get { return (string)GetValue(CountCoolingProperty); }
            set { SetValue(CountCoolingProperty, value); }
        }

        #endregion DependencyProperty_CountCooling

        #region DependencyProperty_CountHeating

        public static readonly DependencyProperty CountHeatingProperty
            = DependencyProperty.Register("CountHeating",
            typeof(string), typeof(HVAC_Animation_BRIMENIX),
            new FrameworkPropertyMetadata("0", OnCountHeatingPropertyChanged));

        /// <summary>
        /// Same text forwarding as CountCooling, with the same "0" default that is never sent to
        /// the model until the value first changes.
        /// </summary>
        private static void OnCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as HVAC_Animation_BRIMENIX;
            view.model.CountHeating = (string)e.NewValue;
        }

        public string CountHeating
        {
            get { return (string)GetValue(CountHeatingProperty); }
            set { SetValue(CountHeatingProperty, value); }
        }

        #endregion DependencyProperty_CountHeating

        #region DependencyProperty_CountHumi

        public static readonly DependencyProperty CountHumiProperty
            = DependencyProperty.Register("CountHumi",
            typeof(string), typeof(HVAC_Animation_BRIMENIX),
            new FrameworkPropertyMetadata("0", OnCountHumiPropertyChanged));

        private static void OnCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as HVAC_Animation_BRIMENIX;
            view.model.CountHumi = (string)e.NewValue;
        }

        public string CountHumi
        {
            get { return (string)GetValue(CountHumiProperty); }
            set { SetValue(CountHumiProperty, value); }
        }

        #endregion DependencyProperty_CountHumi

        #region DependencyProperty_ShowCountCooling

        /// <summary>
        /// The show flags are independent of the run flags and counts; setting ShowCountCooling
        /// does not alter IsCooling or CountCooling.
        /// </summary>
        public static readonly DependencyProperty ShowCountCoolingProperty
            = DependencyProperty.Register("ShowCountCooling",
            typeof(bool), typeof(HVAC_Animation_BRIMENIX),
            new FrameworkPropertyMetadata(false, OnShowCountCoolingPropertyChanged));

        private static void OnShowCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as HVAC_Animation_BRIMENIX;
            view.model.ShowCountCooling = (bool)e.NewValue;
        }

        public bool ShowCountCooling
        {
            get { return (bool)GetValue(ShowCountCoolingProperty); }
            set { SetValue(ShowCountCoolingProperty, value); }
        }

        #endregion DependencyProperty_ShowCountCooling

        #region DependencyProperty_ShowCountHeating

        public static readonly DependencyProperty ShowCountHeatingProperty
            = DependencyProperty.Register("ShowCountHeating",
            typeof(bool), typeof(HVAC_Animation_BRIMENIX),
            new FrameworkPropertyMetadata(false, OnShowCountHeatingPropertyChanged));

        private static void OnShowCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as HVAC_Animation_BRIMENIX;
            view.model.ShowCountHeating = (bool)e.NewValue;
        }

        public bool ShowCountHeating
        {
            get { return (bool)GetValue(ShowCountHeatingProperty); }
            set { SetValue(ShowCountHeatingProperty, value); }
        }

        #endregion DependencyProperty_ShowCountHeating

        #region DependencyProperty_ShowCountHumi

        public static readonly DependencyProperty ShowCountHumiProperty
            = DependencyProperty.Register("ShowCountHumi",
            typeof(bool), typeof(HVAC_Animation_BRIMENIX),
            new FrameworkPropertyMetadata(false, OnShowCountHumiPropertyChanged));

        /// <summary>
        /// Last of the forwarding callbacks; like the others it assumes model was already assigned
        /// by the constructor.
        /// </summary>
        private static void OnShowCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as HVAC_Animation_BRIMENIX;
            view.model.ShowCountHumi = (bool)e.NewValue;
        }

        public bool ShowCountHumi
        {
            get { return (bool)GetValue(ShowCountHumiProperty); }
            set { SetValue(ShowCountHumiProperty, value); }
        }

        #endregion DependencyProperty_ShowCountHumi

        #endregion DependencyProperty

        /// <summary>
        /// The one object every callback writes to; it is the instance stored in this control's
        /// resources under the key "model", not a separate copy.
        /// </summary>
        HVAC_Animation_BRIMENIXModel model;

        public HVAC_Animation_BRIMENIX()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the resource dictionary is built there. The
            // as cast gives null if the "model" entry is missing or of another type.
            model = Resources["model"] as HVAC_Animation_BRIMENIXModel;
        }
    }
}
