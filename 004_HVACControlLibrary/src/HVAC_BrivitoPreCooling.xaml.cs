/*
 * Binds a WPF control's public run, visibility, damper and count values to a model object declared
 * in its XAML resources. It follows the same pattern as HVAC_BG_BRIMENIX but adds three flags.
 * Each dependency property carries a default value and a static changed callback. When a value
 * changes, WPF invokes that callback, which writes the new value onto the matching member of the
 * model. The constructor loads the XAML first and then takes the model from the "model" resource,
 * and no callback may run before that point, since each callback uses the field without checking
 * it. Apart from the property values and that one model reference, the control keeps no state.
 */
using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    public partial class HVAC_BrivitoPreCooling
    {
        /// <summary>
        /// Assigned once in the constructor. It is null before that, and it stays null if the
        /// "model" resource is absent or is not an HVAC_BrivitoPreCoolingModel, because the cast
        /// uses as.
        /// </summary>
        private HVAC_BrivitoPreCoolingModel model = null;

        /// <summary>
        /// IsRunRF, IsShowRF and IsOpenDamper exist only on this control; the other properties
        /// match HVAC_BG_BRIMENIX one for one. The registered name must match the CLR wrapper's name, or
        /// XAML and bindings will not find it.
        /// </summary>
        public static readonly DependencyProperty IsRunRFProperty =
            DependencyProperty.Register("IsRunRF", typeof(bool), typeof(HVAC_BrivitoPreCooling), new FrameworkPropertyMetadata(false, OnIsRunRFPropertyChanged));

        /// <summary>
        /// IsShowRF is the only property here whose default is true. Callbacks fire only on a
        /// change, so on a fresh control setting true raises nothing, and the first call that
        /// reaches the model carries false.
        /// </summary>
        public static readonly DependencyProperty IsShowRFProperty =
            DependencyProperty.Register("IsShowRF", typeof(bool), typeof(HVAC_BrivitoPreCooling), new FrameworkPropertyMetadata(true, OnIsShowRFPropertyChanged));

        public static readonly DependencyProperty IsRunSFProperty =
            DependencyProperty.Register("IsRunSF", typeof(bool), typeof(HVAC_BrivitoPreCooling), new FrameworkPropertyMetadata(false, OnIsRunSFPropertyChanged));

        /// <summary>
        /// No callback reads or adjusts another property. IsOpenDamper true with IsRunRF and
        /// IsRunSF both false is therefore passed to the model exactly as given.
        /// </summary>
        public static readonly DependencyProperty IsOpenDamperProperty =
            DependencyProperty.Register("IsOpenDamper", typeof(bool), typeof(HVAC_BrivitoPreCooling), new FrameworkPropertyMetadata(false, OnIsOpenDamperPropertyChanged));

        public static readonly DependencyProperty IsOnCoolingProperty =
            DependencyProperty.Register("IsOnCooling", typeof(bool), typeof(HVAC_BrivitoPreCooling), new FrameworkPropertyMetadata(false, OnIsOnCoolingPropertyChanged));

        public static readonly DependencyProperty IsOnHeatingProperty =
            DependencyProperty.Register("IsOnHeating", typeof(bool), typeof(HVAC_BrivitoPreCooling), new FrameworkPropertyMetadata(false, OnIsOnHeatingPropertyChanged));

        public static readonly DependencyProperty IsOnHumiProperty =
            DependencyProperty.Register("IsOnHumi", typeof(bool), typeof(HVAC_BrivitoPreCooling), new FrameworkPropertyMetadata(false, OnIsOnHumiPropertyChanged));

        /// <summary>
        /// Counts are strings with a default of "0". They are copied without parsing or range
        /// checks, so any text, "" or null reaches the model.
        /// </summary>
        public static readonly DependencyProperty CountCoolingProperty =
            DependencyProperty.Register("CountCooling", typeof(string), typeof(HVAC_BrivitoPreCooling), new FrameworkPropertyMetadata("0", OnCountCoolingPropertyChanged));

        public static readonly DependencyProperty CountHeatingProperty =
            DependencyProperty.Register("CountHeating", typeof(string), typeof(HVAC_BrivitoPreCooling), new FrameworkPropertyMetadata("0", OnCountHeatingPropertyChanged));

        public static readonly DependencyProperty CountHumiProperty =
            DependencyProperty.Register("CountHumi", typeof(string), typeof(HVAC_BrivitoPreCooling), new FrameworkPropertyMetadata("0", OnCountHumiPropertyChanged));

        /// <summary>
        /// The three ShowCount flags default to false. They are set separately from the counts they
        /// go with; changing one never changes the other.
        /// </summary>
        public static readonly DependencyProperty ShowCountCoolingProperty =
            DependencyProperty.Register("ShowCountCooling", typeof(bool), typeof(HVAC_BrivitoPreCooling), new FrameworkPropertyMetadata(false, OnShowCountCoolingPropertyChanged));

        public static readonly DependencyProperty ShowCountHeatingProperty =
            DependencyProperty.Register("ShowCountHeating", typeof(bool), typeof(HVAC_BrivitoPreCooling), new FrameworkPropertyMetadata(false, OnShowCountHeatingPropertyChanged));

        public static readonly DependencyProperty ShowCountHumiProperty =
            DependencyProperty.Register("ShowCountHumi", typeof(bool), typeof(HVAC_BrivitoPreCooling), new FrameworkPropertyMetadata(false, OnShowCountHumiPropertyChanged));

        /// <summary>
        /// The wrapper only forwards to GetValue or SetValue. Bindings and XAML set values through
        /// IsRunRFProperty and skip this accessor, so any extra logic belongs in the changed
        /// callback instead.
        /// </summary>
        public bool IsRunRF
        {
            get { return (bool)GetValue(IsRunRFProperty); }
            set { SetValue(IsRunRFProperty, value); }
        }

        public bool IsShowRF
        {
            get { return (bool)GetValue(IsShowRFProperty); }
            set { SetValue(IsShowRFProperty, value); }
        }

        public bool IsRunSF
        {
            get { return (bool)GetValue(IsRunSFProperty); }
            set { SetValue(IsRunSFProperty, value); }
        }

        public bool IsOpenDamper
        {
            get { return (bool)GetValue(IsOpenDamperProperty); }
            set { SetValue(IsOpenDamperProperty, value); }
        }

        public bool IsOnCooling
        {
            get { return (bool)GetValue(IsOnCoolingProperty); }
            set { SetValue(IsOnCoolingProperty, value); }
        }

        public bool IsOnHeating
        {
            get { return (bool)GetValue(IsOnHeatingProperty); }
            set { SetValue(IsOnHeatingProperty, value); }
        }

        public bool IsOnHumi
        {
            get { return (bool)GetValue(IsOnHumiProperty); }
            set { SetValue(IsOnHumiProperty, value); }
        }

        public string CountCooling
        {
            get { return (string)GetValue(CountCoolingProperty); }
            set { SetValue(CountCoolingProperty, value); }
        }

        public string CountHeating
        {
            get { return (string)GetValue(CountHeatingProperty); }
            set { SetValue(CountHeatingProperty, value); }
        }

        public string CountHumi
        {
            get { return (string)GetValue(CountHumiProperty); }
            set { SetValue(CountHumiProperty, value); }
        }

        public bool ShowCountCooling
        {
            get { return (bool)GetValue(ShowCountCoolingProperty); }
            set { SetValue(ShowCountCoolingProperty, value); }
        }

        public bool ShowCountHeating
        {
            get { return (bool)GetValue(ShowCountHeatingProperty); }
            set { SetValue(ShowCountHeatingProperty, value); }
        }

        public bool ShowCountHumi
        {
            get { return (bool)GetValue(ShowCountHumiProperty); }
            set { SetValue(ShowCountHumiProperty, value); }
        }

        /// <summary>
        /// Copies the unboxed new value to model.IsRunRF. The old value in e is not used, and no
        /// other model member is touched.
        /// </summary>
        private static void OnIsRunRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property is registered on this control type, so d is always an
            // HVAC_BrivitoPreCooling and the cast gives an instance.
            var c = d as HVAC_BrivitoPreCooling;
            c.model.IsRunRF = (bool)e.NewValue;
        }

        /// <summary>
        /// With the true default, this usually runs first when IsShowRF is cleared, and it then
        /// sets model.IsShowRF to false. Setting true again afterwards runs it once more and copies
        /// true.
        /// </summary>
        private static void OnIsShowRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as HVAC_BrivitoPreCooling;
            c.model.IsShowRF = (bool)e.NewValue;
        }

        private static void OnIsRunSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as HVAC_BrivitoPreCooling;
            c.model.IsRunSF = (bool)e.NewValue;
        }

        /// <summary>
        /// Example: when IsOpenDamper goes from false to true, model.IsOpenDamper becomes true.
        /// Repeating SetValue(true) raises no further callback, so the model is written once.
        /// </summary>
        private static void OnIsOpenDamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as HVAC_BrivitoPreCooling;
            c.model.IsOpenDamper = (bool)e.NewValue;
        }

        private static void OnIsOnCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as HVAC_BrivitoPreCooling;
            c.model.IsOnCooling = (bool)e.NewValue;
        }

        private static void OnIsOnHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as HVAC_BrivitoPreCooling;
            c.model.IsOnHeating = (bool)e.NewValue;
        }

        private static void OnIsOnHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as HVAC_BrivitoPreCooling;
            c.model.IsOnHumi = (bool)e.NewValue;
        }

        /// <summary>
        /// Unlike the flags, the count is a reference value. The model receives the same string
        /// instance that was set on the control.
        /// </summary>
        private static void OnCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as HVAC_BrivitoPreCooling;
            c.model.CountCooling = (string)e.NewValue;
        }

        private static void OnCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as HVAC_BrivitoPreCooling;
            c.model.CountHeating = (string)e.NewValue;
        }
        private static void OnCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as HVAC_BrivitoPreCooling;
            c.model.CountHumi = (string)e.NewValue;
        }

        private static void OnShowCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as HVAC_BrivitoPreCooling;
            c.model.ShowCountCooling = (bool)e.NewValue;
        }
        private static void OnShowCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as HVAC_BrivitoPreCooling;
            c.model.ShowCountHeating = (bool)e.NewValue;
        }

        /// <summary>
        /// The last of the callbacks. Like the rest, it returns nothing and signals nothing back to
        /// the control; the model member is its only effect.
        /// </summary>
        private static void OnShowCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as HVAC_BrivitoPreCooling;
            c.model.ShowCountHumi = (bool)e.NewValue;
        }
        /// <summary>
        /// The order of the two steps below is required. Loading the XAML creates the resources,
        /// and the model must be fetched before a binding or caller changes any property, or a
        /// callback would write through a null field.
        /// </summary>
        public HVAC_BrivitoPreCooling()
        {
            InitializeComponent();
            // This is the only place model is set. Every callback on this instance afterwards
            // writes to this one object.
            model = (this.Resources["model"] as HVAC_BrivitoPreCoolingModel);
        }
    }
}
