/*
 * A WPF display control that forwards its dependency properties to an HVAC_BGModel taken from its
 * XAML resources under "model". It carries the IsRunSF flag and the cooling, heating and humi
 * groups, each an IsOn flag, a Count text and a ShowCount flag, but, unlike HVAC_BG_Heatpump, no
 * RF or EC properties, and it uses the HVAC_BGModel type. Each change callback writes the new
 * value onto the same-named model property; nothing is read back from the model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    public partial class HVAC_BG_OACooling : HVACControl
    {
        #region DependencyProperty

        /// <summary>
        /// IsRunSF defaults to false; as with every property here the callback fires only when the
        /// value changes, so this default is never written to the model.
        /// </summary>
        public static readonly DependencyProperty IsRunSFProperty = DependencyProperty.Register("IsRunSF", typeof(bool), typeof(HVAC_BG_OACooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsRunSFPropertyChanged)));

        /// <summary>
        /// CLR wrapper only; bindings call SetValue directly, so any reaction must live in the
        /// callback.
        /// </summary>
        public bool IsRunSF
        {
            get { return (bool)GetValue(IsRunSFProperty); }
            set { SetValue(IsRunSFProperty, value); }
        }

        /// <summary>
        /// The three IsOn flags are independent; setting cooling and heating both true is passed on
        /// as is.
        /// </summary>
        public static readonly DependencyProperty IsOnCoolingProperty = DependencyProperty.Register("IsOnCooling", typeof(bool), typeof(HVAC_BG_OACooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOnCoolingPropertyChanged)));

        public bool IsOnCooling
        {
            get { return (bool)GetValue(IsOnCoolingProperty); }
            set { SetValue(IsOnCoolingProperty, value); }
        }

        public static readonly DependencyProperty IsOnHeatingProperty = DependencyProperty.Register("IsOnHeating", typeof(bool), typeof(HVAC_BG_OACooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOnHeatingPropertyChanged)));

        public bool IsOnHeating
        {
            get { return (bool)GetValue(IsOnHeatingProperty); }
            set { SetValue(IsOnHeatingProperty, value); }
        }

        public static readonly DependencyProperty IsOnHumiProperty = DependencyProperty.Register("IsOnHumi", typeof(bool), typeof(HVAC_BG_OACooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOnHumiPropertyChanged)));

        public bool IsOnHumi
        {
            get { return (bool)GetValue(IsOnHumiProperty); }
            set { SetValue(IsOnHumiProperty, value); }
        }

        /// <summary>
        /// Count properties are strings defaulting to "0"; no parsing or range check happens, so
        /// the model receives the exact text, null included.
        /// </summary>
        public static readonly DependencyProperty CountCoolingProperty = DependencyProperty.Register("CountCooling", typeof(string), typeof(HVAC_BG_OACooling), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountCoolingPropertyChanged)));

        public string CountCooling
        {
            get { return (string)GetValue(CountCoolingProperty); }
            set { SetValue(CountCoolingProperty, value); }
        }

        public static readonly DependencyProperty CountHeatingProperty = DependencyProperty.Register("CountHeating", typeof(string), typeof(HVAC_BG_OACooling), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountHeatingPropertyChanged)));

        public string CountHeating
        {
            get { return (string)GetValue(CountHeatingProperty); }
            set { SetValue(CountHeatingProperty, value); }
        }

        public static readonly DependencyProperty CountHumiProperty = DependencyProperty.Register("CountHumi", typeof(string), typeof(HVAC_BG_OACooling), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountHumiPropertyChanged)));

        public string CountHumi
        {
            get { return (string)GetValue(CountHumiProperty); }
            set { SetValue(CountHumiProperty, value); }
        }

        /// <summary>
        /// ShowCount flags are forwarded separately from the counts they share a suffix with.
        /// </summary>
        public static readonly DependencyProperty ShowCountCoolingProperty = DependencyProperty.Register("ShowCountCooling", typeof(bool), typeof(HVAC_BG_OACooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountCoolingPropertyChanged)));

        public bool ShowCountCooling
        {
            get { return (bool)GetValue(ShowCountCoolingProperty); }
            set { SetValue(ShowCountCoolingProperty, value); }
        }

        public static readonly DependencyProperty ShowCountHeatingProperty = DependencyProperty.Register("ShowCountHeating", typeof(bool), typeof(HVAC_BG_OACooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountHeatingPropertyChanged)));

        public bool ShowCountHeating
        {
            get { return (bool)GetValue(ShowCountHeatingProperty); }
            set { SetValue(ShowCountHeatingProperty, value); }
        }

        public static readonly DependencyProperty ShowCountHumiProperty = DependencyProperty.Register("ShowCountHumi", typeof(bool), typeof(HVAC_BG_OACooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountHumiPropertyChanged)));

        public bool ShowCountHumi
        {
            get { return (bool)GetValue(ShowCountHumiProperty); }
            set { SetValue(ShowCountHumiProperty, value); }
        }

        #endregion

        #region DependencyPropertyChanged

        /// <summary>
        /// d is an HVAC_BG_OACooling or subclass, since the property is registered for that owner;
        /// the callback then depends on the constructor having assigned model.
        /// </summary>
        private static void OnIsRunSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_OACooling control = d as HVAC_BG_OACooling;
            // Overwrites the model flag; the previous value in e is ignored.
            control.model.IsRunSF = (bool)e.NewValue;
        }

        private static void OnIsOnCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_OACooling control = d as HVAC_BG_OACooling;
            control.model.IsOnCooling = (bool)e.NewValue;
        }

        /// <summary>
        /// Heating forwarding mirrors cooling; neither callback inspects the other flag.
        /// </summary>
        private static void OnIsOnHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_OACooling control = d as HVAC_BG_OACooling;
            control.model.IsOnHeating = (bool)e.NewValue;
        }

        private static void OnIsOnHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_OACooling control = d as HVAC_BG_OACooling;
            control.model.IsOnHumi = (bool)e.NewValue;
        }

        private static void OnCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_OACooling control = d as HVAC_BG_OACooling;
            // Passes the string unchanged, so formatting such as leading zeros reaches the model
            // intact.
            control.model.CountCooling = (string)e.NewValue;
        }

        private static void OnCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_OACooling control = d as HVAC_BG_OACooling;
            control.model.CountHeating = (string)e.NewValue;
        }

        private static void OnCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_OACooling control = d as HVAC_BG_OACooling;
            control.model.CountHumi = (string)e.NewValue;
        }

        private static void OnShowCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_OACooling control = d as HVAC_BG_OACooling;
            // Only a transition reaches this line, so the model keeps its own initial
            // ShowCountCooling until this property first changes.
            control.model.ShowCountCooling = (bool)e.NewValue;
        }

        private static void OnShowCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_OACooling control = d as HVAC_BG_OACooling;
            control.model.ShowCountHeating = (bool)e.NewValue;
        }

        private static void OnShowCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_BG_OACooling control = d as HVAC_BG_OACooling;
            // Last forwarder; a new property would follow the same register, wrap and forward
            // pattern.
            control.model.ShowCountHumi = (bool)e.NewValue;
        }

        #endregion

        /// <summary>
        /// Typed as HVAC_BGModel, not HVAC_BG_HeatpumpModel; the as-cast leaves it null if the
        /// "model" resource has a different type.
        /// </summary>
        private HVAC_BGModel model;

        public HVAC_BG_OACooling()
        {
            // Loads the XAML, including the resources read on the next line.
            this.InitializeComponent();

            // The constructor sets no model values, so the dependency-property defaults above are
            // never copied to it.
            model = this.Resources["model"] as HVAC_BGModel;
        }
    }
}
