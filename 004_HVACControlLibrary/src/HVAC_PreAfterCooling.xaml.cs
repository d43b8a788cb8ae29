/*
 * Exposes fifteen dependency properties and copies every change into an HVAC_PreAfterCoolingModel
 * kept in the XAML resources under the key model. Each property has its own static change
 * callback, which casts the sender back to this control and assigns the new value to the model
 * member of the same name. The model therefore holds the last value set on the control for each of
 * these properties. The constructor fetches the model after InitializeComponent has loaded the
 * resources, and every callback reads through that field. No value is converted or checked on the
 * way through.
 */
using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// HVAC_PreAfterCooling.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class HVAC_PreAfterCooling : HVACControl
    {
        /// <summary>
        /// Assigned once in the constructor from the resource keyed model. The as cast leaves it
        /// null if that resource is absent or of another type, and every change callback below
        /// dereferences it.
        /// </summary>
        HVAC_PreAfterCoolingModel model;

        /// <summary>
        /// Like every wrapper in this class, the setter only writes the dependency property. The
        /// copy to the model happens in the registered callback, which also runs when a value
        /// arrives through a binding, style or animation that skips this setter.
        /// </summary>
        public bool IsRunSF
        {
            get { return (bool)GetValue(IsRunSFProperty); }
            set { SetValue(IsRunSFProperty, value); }
        }

        public bool IsRunRF
        {
            get { return (bool)GetValue(IsRunRFProperty); }
            set { SetValue(IsRunRFProperty, value); }
        }

        /// <summary>
        /// IsShowRF is forwarded like the run flags. Apart from passing it to the model, this class
        /// does nothing else with it.
        /// </summary>
        public bool IsShowRF
        {
            get { return (bool)GetValue(IsShowRFProperty); }
            set { SetValue(IsShowRFProperty, value); }
        }

        public bool IsPreCooling
        {
            get { return (bool)GetValue(IsPreCoolingProperty); }
            set { SetValue(IsPreCoolingProperty, value); }
        }

        public bool IsAfterCooling
        {
            get { return (bool)GetValue(IsAfterCoolingProperty); }
            set { SetValue(IsAfterCoolingProperty, value); }
        }

        /// <summary>
        /// The code sets no relation between IsHeating, IsHumi and the cooling flags, so any
        /// combination of them can be true at once.
        /// </summary>
        public bool IsHeating
        {
            get { return (bool)GetValue(IsHeatingProperty); }
            set { SetValue(IsHeatingProperty, value); }
        }

        public bool IsHumi
        {
            get { return (bool)GetValue(IsHumiProperty); }
            set { SetValue(IsHumiProperty, value); }
        }

        /// <summary>
        /// Counts travel as text, not numbers. Whatever string is set, including null or a
        /// non-numeric value, reaches the model unchanged.
        /// </summary>
        public string CountPreCooling
        {
            get { return (string)GetValue(CountPreCoolingProperty); }
            set { SetValue(CountPreCoolingProperty, value); }
        }

        public string CountAfterCooling
        {
            get { return (string)GetValue(CountAfterCoolingProperty); }
            set { SetValue(CountAfterCoolingProperty, value); }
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

        public bool ShowCountPreCooling
        {
            get { return (bool)GetValue(ShowCountPreCoolingProperty); }
            set { SetValue(ShowCountPreCoolingProperty, value); }
        }

        public bool ShowCountAfterCooling
        {
            get { return (bool)GetValue(ShowCountAfterCoolingProperty); }
            set { SetValue(ShowCountAfterCoolingProperty, value); }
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
        /// All boolean properties default to false. Because the callback fires only when the
        /// effective value differs from the old one, assigning false to a fresh control never
        /// reaches the model, and the model keeps its own starting values until the first real
        /// change.
        /// </summary>
        public static readonly DependencyProperty IsRunSFProperty =
            DependencyProperty.Register("IsRunSF", typeof(bool), typeof(HVAC_PreAfterCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsRunSFPropertyChanged)));

        public static readonly DependencyProperty IsRunRFProperty =
            DependencyProperty.Register("IsRunRF", typeof(bool), typeof(HVAC_PreAfterCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsRunRFPropertyChanged)));

        public static readonly DependencyProperty IsShowRFProperty =
            DependencyProperty.Register("IsShowRF", typeof(bool), typeof(HVAC_PreAfterCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsShowRFPropertyChanged)));

        public static readonly DependencyProperty IsPreCoolingProperty =
            DependencyProperty.Register("IsPreCooling", typeof(bool), typeof(HVAC_PreAfterCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsPreCoolingPropertyChanged)));

        public static readonly DependencyProperty IsAfterCoolingProperty =
            DependencyProperty.Register("IsAfterCooling", typeof(bool), typeof(HVAC_PreAfterCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsAfterCoolingPropertyChanged)));

        public static readonly DependencyProperty IsHeatingProperty =
            DependencyProperty.Register("IsHeating", typeof(bool), typeof(HVAC_PreAfterCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsHeatingPropertyChanged)));

        public static readonly DependencyProperty IsHumiProperty =
            DependencyProperty.Register("IsHumi", typeof(bool), typeof(HVAC_PreAfterCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsHumiPropertyChanged)));

        /// <summary>
        /// The four count properties default to the string "0". As with the booleans, setting "0"
        /// on a new control raises no callback, so the model's count is left untouched.
        /// </summary>
        public static readonly DependencyProperty CountPreCoolingProperty =
            DependencyProperty.Register("CountPreCooling", typeof(string), typeof(HVAC_PreAfterCooling), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountPreCoolingPropertyChanged)));

        public static readonly DependencyProperty CountAfterCoolingProperty =
            DependencyProperty.Register("CountAfterCooling", typeof(string), typeof(HVAC_PreAfterCooling), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountAfterCoolingPropertyChanged)));

        public static readonly DependencyProperty CountHeatingProperty =
            DependencyProperty.Register("CountHeating", typeof(string), typeof(HVAC_PreAfterCooling), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountHeatingPropertyChanged)));

        public static readonly DependencyProperty CountHumiProperty =
            DependencyProperty.Register("CountHumi", typeof(string), typeof(HVAC_PreAfterCooling), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountHumiPropertyChanged)));

        public static readonly DependencyProperty ShowCountPreCoolingProperty =
            DependencyProperty.Register("ShowCountPreCooling", typeof(bool), typeof(HVAC_PreAfterCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountPreCoolingPropertyChanged)));

        public static readonly DependencyProperty ShowCountAfterCoolingProperty =
            DependencyProperty.Register("ShowCountAfterCooling", typeof(bool), typeof(HVAC_PreAfterCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountAfterCoolingPropertyChanged)));

        public static readonly DependencyProperty ShowCountHeatingProperty =
            DependencyProperty.Register("ShowCountHeating", typeof(bool), typeof(HVAC_PreAfterCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountHeatingPropertyChanged)));

        public static readonly DependencyProperty ShowCountHumiProperty =
            DependencyProperty.Register("ShowCountHumi", typeof(bool), typeof(HVAC_PreAfterCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountHumiPropertyChanged)));



        /// <summary>
        /// Every callback follows one pattern: cast the sender with as, then copy NewValue into the
        /// matching model property. The property is registered on this type, so d is expected to be
        /// this control.
        /// </summary>
        static void OnIsRunSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreAfterCooling c = d as HVAC_PreAfterCooling;

            c.model.IsRunSF = (bool)e.NewValue;
        }

        static void OnIsRunRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreAfterCooling c = d as HVAC_PreAfterCooling;

            c.model.IsRunRF = (bool)e.NewValue;
        }

        static void OnIsShowRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreAfterCooling c = d as HVAC_PreAfterCooling;

            c.model.IsShowRF = (bool)e.NewValue;
        }

        static void OnIsPreCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreAfterCooling c = d as HVAC_PreAfterCooling;

            c.model.IsPreCooling = (bool)e.NewValue;
        }

        static void OnIsAfterCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreAfterCooling c = d as HVAC_PreAfterCooling;

            c.model.IsAfterCooling = (bool)e.NewValue;
        }

        static void OnIsHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreAfterCooling c = d as HVAC_PreAfterCooling;

            // The value is unboxed straight to bool, which matches the type the property was
            // registered with.
            c.model.IsHeating = (bool)e.NewValue;
        }

        static void OnIsHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreAfterCooling c = d as HVAC_PreAfterCooling;

            c.model.IsHumi = (bool)e.NewValue;
        }

        /// <summary>
        /// The string is forwarded as it is. Nothing here parses or formats it.
        /// </summary>
        static void OnCountPreCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreAfterCooling c = d as HVAC_PreAfterCooling;

            c.model.CountPreCooling = (string)e.NewValue;
        }

        static void OnCountAfterCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreAfterCooling c = d as HVAC_PreAfterCooling;

            c.model.CountAfterCooling = (string)e.NewValue;
        }

        static void OnCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreAfterCooling c = d as HVAC_PreAfterCooling;

            c.model.CountHeating = (string)e.NewValue;
        }

        static void OnCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreAfterCooling c = d as HVAC_PreAfterCooling;

            c.model.CountHumi = (string)e.NewValue;
        }

        /// <summary>
        /// The ShowCount flags are copied separately from the counts, so setting a count and
        /// showing it are independent changes. For example, CountHeating = "3" with
        /// ShowCountHeating left false still sets the model's CountHeating to "3".
        /// </summary>
        static void OnShowCountPreCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreAfterCooling c = d as HVAC_PreAfterCooling;

            c.model.ShowCountPreCooling = (bool)e.NewValue;
        }

        static void OnShowCountAfterCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreAfterCooling c = d as HVAC_PreAfterCooling;

            c.model.ShowCountAfterCooling = (bool)e.NewValue;
        }

        static void OnShowCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreAfterCooling c = d as HVAC_PreAfterCooling;

            c.model.ShowCountHeating = (bool)e.NewValue;
        }

        static void OnShowCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreAfterCooling c = d as HVAC_PreAfterCooling;

            c.model.ShowCountHumi = (bool)e.NewValue;
        }




        /// <summary>
        /// An instance created from markup runs this constructor before its attribute and binding
        /// values are applied. So model is assigned before the first callback can fire.
        /// </summary>
        public HVAC_PreAfterCooling()
        {
            InitializeComponent();

            // This must follow InitializeComponent, because the resources come from the XAML that
            // call loads; a lookup before it would find nothing under the key model.
            model = this.Resources["model"] as HVAC_PreAfterCoolingModel;
        }
    }
}
