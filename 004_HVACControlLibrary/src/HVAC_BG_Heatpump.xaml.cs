/*
 * A WPF heat-pump display control whose dependency properties mirror the same-named properties of
 * an HVAC_BG_HeatpumpModel fetched from its XAML resources under the key "model". A binding or
 * code sets a dependency property, WPF raises its change callback, and the callback copies the new
 * value onto the model, leaving any further effect to the model. The model reference is taken in
 * the constructor right after InitializeComponent, and every callback dereferences it, so changes
 * are forwarded only once that assignment has run. Values flow one way, from the control to the
 * model; nothing here reads the model back.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    public partial class HVAC_BG_Heatpump : HVACControl
    {
        #region DependencyProperty

        /// <summary>
        /// IsRunRF defaults to false. WPF raises the callback only on an actual change, so a
        /// default is never pushed to the model: setting false on a fresh control does nothing
        /// there, while setting true forwards true.
        /// </summary>
        public static readonly DependencyProperty IsRunRFProperty = DependencyProperty.Register("IsRunRF", typeof(bool), typeof(HVAC_BG_Heatpump), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsRunRFPropertyChanged)));

        /// <summary>
        /// CLR wrapper only; bindings and XAML call SetValue directly and skip it, so any reaction
        /// belongs in the callback, not here.
        /// </summary>
        public bool IsRunRF
        {
            get { return (bool)GetValue(IsRunRFProperty); }
            set { SetValue(IsRunRFProperty, value); }
        }

        /// <summary>
        /// IsShowRF is the only flag here that defaults to true; setting it true at start leaves
        /// the model untouched, and only a change to false is forwarded.
        /// </summary>
        public static readonly DependencyProperty IsShowRFProperty = DependencyProperty.Register("IsShowRF", typeof(bool), typeof(HVAC_BG_Heatpump), new FrameworkPropertyMetadata(true, new PropertyChangedCallback(OnIsShowRFPropertyChanged)));

        public bool IsShowRF
        {
            get { return (bool)GetValue(IsShowRFProperty); }
            set { SetValue(IsShowRFProperty, value); }
        }

        /// <summary>
        /// IsRunSF, like the IsOn and ShowCount flags below, defaults to false and forwards only
        /// changes.
        /// </summary>
        public static readonly DependencyProperty IsRunSFProperty = DependencyProperty.Register("IsRunSF", typeof(bool), typeof(HVAC_BG_Heatpump), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsRunSFPropertyChanged)));

        public bool IsRunSF
        {
            get { return (bool)GetValue(IsRunSFProperty); }
            set { SetValue(IsRunSFProperty, value); }
        }

        public static readonly DependencyProperty IsOnCoolingProperty = DependencyProperty.Register("IsOnCooling", typeof(bool), typeof(HVAC_BG_Heatpump), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOnCoolingPropertyChanged)));

        public bool IsOnCooling
        {
            get { return (bool)GetValue(IsOnCoolingProperty); }
            set { SetValue(IsOnCoolingProperty, value); }
        }

        public static readonly DependencyProperty IsOnHeatingProperty = DependencyProperty.Register("IsOnHeating", typeof(bool), typeof(HVAC_BG_Heatpump), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOnHeatingPropertyChanged)));

        public bool IsOnHeating
        {
            get { return (bool)GetValue(IsOnHeatingProperty); }
            set { SetValue(IsOnHeatingProperty, value); }
        }

        public static readonly DependencyProperty IsOnHumiProperty = DependencyProperty.Register("IsOnHumi", typeof(bool), typeof(HVAC_BG_Heatpump), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOnHumiPropertyChanged)));

        public bool IsOnHumi
        {
            get { return (bool)GetValue(IsOnHumiProperty); }
            set { SetValue(IsOnHumiProperty, value); }
        }

        public static readonly DependencyProperty IsOnECProperty = DependencyProperty.Register("IsOnEC", typeof(bool), typeof(HVAC_BG_Heatpump), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOnECPropertyChanged)));

        public bool IsOnEC
        {
            get { return (bool)GetValue(IsOnECProperty); }
            set { SetValue(IsOnECProperty, value); }
        }

        /// <summary>
        /// The counts are strings defaulting to "0" and are passed on without parsing, so any text,
        /// or null, reaches the model as given. Assigning "0" first does not invoke the callback,
        /// since the value is unchanged.
        /// </summary>
        public static readonly DependencyProperty CountCoolingProperty = DependencyProperty.Register("CountCooling", typeof(string), typeof(HVAC_BG_Heatpump), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountCoolingPropertyChanged)));

        public string CountCooling
        {
            get { return (string)GetValue(CountCoolingProperty); }
            set { SetValue(CountCoolingProperty, value); }
        }

        public static readonly DependencyProperty CountHeatingProperty = DependencyProperty.Register("CountHeating", typeof(string), typeof(HVAC_BG_Heatpump), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountHeatingPropertyChanged)));

        public string CountHeating
        {
            get { return (string)GetValue(CountHeatingProperty); }
            set { SetValue(CountHeatingProperty, value); }
        }

        public static readonly DependencyProperty CountHumiProperty = DependencyProperty.Register("CountHumi", typeof(string), typeof(HVAC_BG_Heatpump), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountHumiPropertyChanged)));

        public string CountHumi
        {
            get { return (string)GetValue(CountHumiProperty); }
            set { SetValue(CountHumiProperty, value); }
        }

        public static readonly DependencyProperty CountECProperty = DependencyProperty.Register("CountEC", typeof(string), typeof(HVAC_BG_Heatpump), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountECPropertyChanged)));

        public string CountEC
        {
            get { return (string)GetValue(CountECProperty); }
            set { SetValue(CountECProperty, value); }
        }

        /// <summary>
        /// Each ShowCount flag shares its suffix with a Count property but is forwarded separately
        /// from it; the two can change in either order.
        /// </summary>
        public static readonly DependencyProperty ShowCountCoolingProperty = DependencyProperty.Register("ShowCountCooling", typeof(bool), typeof(HVAC_BG_Heatpump), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountCoolingPropertyChanged)));

        public bool ShowCountCooling
        {
            get { return (bool)GetValue(ShowCountCoolingProperty); }
            set { SetValue(ShowCountCoolingProperty, value); }
        }

        public static readonly DependencyProperty ShowCountHeatingProperty = DependencyProperty.Register("ShowCountHeating", typeof(bool), typeof(HVAC_BG_Heatpump), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountHeatingPropertyChanged)));

        public bool ShowCountHeating
        {
            get { return (bool)GetValue(ShowCountHeatingProperty); }
            set { SetValue(ShowCountHeatingProperty, value); }
        }

        public static readonly DependencyProperty ShowCountHumiProperty = DependencyProperty.Register("ShowCountHumi", typeof(bool), typeof(HVAC_BG_Heatpump), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountHumiPropertyChanged)));

        public bool ShowCountHumi
        {
            get { return (bool)GetValue(ShowCountHumiProperty); }
            set { SetValue(ShowCountHumiProperty, value); }
        }

        public static readonly DependencyProperty ShowCountECProperty = DependencyProperty.Register("ShowCountEC", typeof(bool), typeof(HVAC_BG_Heatpump), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountECPropertyChanged)));

        public bool ShowCountEC
        {
            get { return (bool)GetValue(ShowCountECProperty); }
            set { SetValue(ShowCountECProperty, value); }
        }

        #endregion

        #region DependencyPropertyChanged

        /// <summary>
        /// Registered for this owner type, so d is an HVAC_BG_Heatpump or subclass and the as-cast
        /// yields the control itself.
        /// </summary>
        private static void OnIsRunRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_Heatpump control = d as HVAC_BG_Heatpump;
            // The unboxed new value overwrites the model's flag; the old value in e is not used.
            control.model.IsRunRF = (bool)e.NewValue;
        }

        private static void OnIsShowRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_Heatpump control = d as HVAC_BG_Heatpump;
            // Only a transition arrives here, so the model holds its own initial IsShowRF until
            // this property first changes.
            control.model.IsShowRF = (bool)e.NewValue;
        }

        private static void OnIsRunSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_Heatpump control = d as HVAC_BG_Heatpump;
            control.model.IsRunSF = (bool)e.NewValue;
        }

        /// <summary>
        /// Cooling, heating, humi and EC each have an IsOn flag, a Count text and a ShowCount flag,
        /// all forwarded independently; the control does not tie them together or check for
        /// conflicting states.
        /// </summary>
        private static void OnIsOnCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_Heatpump control = d as HVAC_BG_Heatpump;
            control.model.IsOnCooling = (bool)e.NewValue;
        }

        private static void OnIsOnHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_Heatpump control = d as HVAC_BG_Heatpump;
            control.model.IsOnHeating = (bool)e.NewValue;
        }

        private static void OnIsOnHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_Heatpump control = d as HVAC_BG_Heatpump;
            control.model.IsOnHumi = (bool)e.NewValue;
        }

        private static void OnIsOnECPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_Heatpump control = d as HVAC_BG_Heatpump;
            // IsOnEC and CountEC have no counterparts in HVAC_BG_OACooling; this model type
            // carries them.
            control.model.IsOnEC = (bool)e.NewValue;
        }

        private static void OnCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_Heatpump control = d as HVAC_BG_Heatpump;
            // The cast to string accepts null, so clearing CountCooling passes null straight to
            // the model.
            control.model.CountCooling = (string)e.NewValue;
        }

        private static void OnCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_Heatpump control = d as HVAC_BG_Heatpump;
            control.model.CountHeating = (string)e.NewValue;
        }

        private static void OnCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_Heatpump control = d as HVAC_BG_Heatpump;
            control.model.CountHumi = (string)e.NewValue;
        }

        private static void OnCountECPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_Heatpump control = d as HVAC_BG_Heatpump;
            control.model.CountEC = (string)e.NewValue;
        }

        /// <summary>
        /// Toggling a ShowCount flag does not touch the count value already on the model.
        /// </summary>
        private static void OnShowCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_Heatpump control = d as HVAC_BG_Heatpump;
            control.model.ShowCountCooling = (bool)e.NewValue;
        }

        private static void OnShowCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_Heatpump control = d as HVAC_BG_Heatpump;
            control.model.ShowCountHeating = (bool)e.NewValue;
        }

        private static void OnShowCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_Heatpump control = d as HVAC_BG_Heatpump;
            control.model.ShowCountHumi = (bool)e.NewValue;
        }

        private static void OnShowCountECPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_Heatpump control = d as HVAC_BG_Heatpump;
            // Adding a property follows this pattern: register it with a callback that casts d and
            // assigns the same-named model member.
            control.model.ShowCountEC = (bool)e.NewValue;
        }

        #endregion

        /// <summary>
        /// The model instance declared in this control's XAML resources; the as-cast leaves it null
        /// if the resource under "model" is not an HVAC_BG_HeatpumpModel.
        /// </summary>
        private HVAC_BG_HeatpumpModel model;

        /// <summary>
        /// No model values are set here, so the model starts with its own defaults rather than the
        /// dependency-property defaults above.
        /// </summary>
        public HVAC_BG_Heatpump()
        {
            this.InitializeComponent();

            // Comes after InitializeComponent, which loads the XAML resources this lookup reads.
            model = this.Resources["model"] as HVAC_BG_HeatpumpModel;
        }
    }
}
