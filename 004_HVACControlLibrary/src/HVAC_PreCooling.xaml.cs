/*
 * Exposes nine dependency properties and copies each change into the HVAC_PreCoolingModel stored
 * in the XAML resources under the key model. The model therefore reflects the last values set on
 * the control. Each property has its own static callback that casts the sender and assigns
 * NewValue to the model member with the same name. The constructor obtains the model after
 * InitializeComponent, and all callbacks rely on that field.
 */
using System.Windows;

namespace HVACControlLibrary
{
    /// <summary>
    /// HVAC_PreCooling.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class HVAC_PreCooling : HVACControl
    {
        /// <summary>
        /// This is null if the model resource is missing or of another type. Every callback below
        /// reads through it.
        /// </summary>
        HVAC_PreCoolingModel model;

        /// <summary>
        /// The setter only writes the dependency property. The model update happens in
        /// OnIsRunSFPropertyChanged, which also fires for values from bindings or styles that
        /// bypass this wrapper.
        /// </summary>
        public bool IsRunSF
        {
            get { return (bool)GetValue(IsRunSFProperty); }
            set { SetValue(IsRunSFProperty, value); }
        }

        public bool IsPreCooling
        {
            get { return (bool)GetValue(IsPreCoolingProperty); }
            set { SetValue(IsPreCoolingProperty, value); }
        }

        /// <summary>
        /// IsPreHeating and IsAfterHeating are properties separate from the cooling flags. Nothing
        /// here keeps them exclusive, so cooling and heating can both be true at once.
        /// </summary>
        public bool IsPreHeating
        {
            get { return (bool)GetValue(IsPreHeatingProperty); }
            set { SetValue(IsPreHeatingProperty, value); }
        }

        public bool IsAfterCooling
        {
            get { return (bool)GetValue(IsAfterCoolingProperty); }
            set { SetValue(IsAfterCoolingProperty, value); }
        }

        public bool IsAfterHeating
        {
            get { return (bool)GetValue(IsAfterHeatingProperty); }
            set { SetValue(IsAfterHeatingProperty, value); }
        }

        /// <summary>
        /// Count text is forwarded verbatim, including null or non-numeric strings.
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



        /// <summary>
        /// Booleans default to false. Since the callback fires only on a real change, a new control
        /// never pushes false to the model, which keeps its own starting values until the first
        /// change.
        /// </summary>
        public static readonly DependencyProperty IsRunSFProperty =
            DependencyProperty.Register("IsRunSF", typeof(bool), typeof(HVAC_PreCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsRunSFPropertyChanged)));

        public static readonly DependencyProperty IsPreCoolingProperty =
            DependencyProperty.Register("IsPreCooling", typeof(bool), typeof(HVAC_PreCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsPreCoolingPropertyChanged)));

        public static readonly DependencyProperty IsPreHeatingProperty =
            DependencyProperty.Register("IsPreHeating", typeof(bool), typeof(HVAC_PreCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsPreHeatingPropertyChanged)));

        public static readonly DependencyProperty IsAfterCoolingProperty =
            DependencyProperty.Register("IsAfterCooling", typeof(bool), typeof(HVAC_PreCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsAfterCoolingPropertyChanged)));

        public static readonly DependencyProperty IsAfterHeatingProperty =
            DependencyProperty.Register("IsAfterHeating", typeof(bool), typeof(HVAC_PreCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsAfterHeatingPropertyChanged)));

        /// <summary>
        /// The default is "0"; assigning "0" again to a fresh control raises no callback, so the
        /// model's count is not touched.
        /// </summary>
        public static readonly DependencyProperty CountPreCoolingProperty =
            DependencyProperty.Register("CountPreCooling", typeof(string), typeof(HVAC_PreCooling), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountPreCoolingPropertyChanged)));

        public static readonly DependencyProperty CountAfterCoolingProperty =
            DependencyProperty.Register("CountAfterCooling", typeof(string), typeof(HVAC_PreCooling), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountAfterCoolingPropertyChanged)));

        public static readonly DependencyProperty ShowCountPreCoolingProperty =
            DependencyProperty.Register("ShowCountPreCooling", typeof(bool), typeof(HVAC_PreCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountPreCoolingPropertyChanged)));

        public static readonly DependencyProperty ShowCountAfterCoolingProperty =
            DependencyProperty.Register("ShowCountAfterCooling", typeof(bool), typeof(HVAC_PreCooling), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountAfterCoolingPropertyChanged)));




        /// <summary>
        /// The callback casts with as and then assigns. The property is registered on this type, so
        /// d is expected to be this control.
        /// </summary>
        static void OnIsRunSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreCooling c = d as HVAC_PreCooling;

            c.model.IsRunSF = (bool)e.NewValue;
        }

        static void OnIsPreCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreCooling c = d as HVAC_PreCooling;

            c.model.IsPreCooling = (bool)e.NewValue;
        }

        /// <summary>
        /// A change to the pre-heating flag reaches only the model's IsPreHeating; the cooling
        /// values in the model are left as they were.
        /// </summary>
        static void OnIsPreHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreCooling c = d as HVAC_PreCooling;

            c.model.IsPreHeating = (bool)e.NewValue;
        }

        static void OnIsAfterCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreCooling c = d as HVAC_PreCooling;

            c.model.IsAfterCooling = (bool)e.NewValue;
        }

        static void OnIsAfterHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreCooling c = d as HVAC_PreCooling;

            c.model.IsAfterHeating = (bool)e.NewValue;
        }

        /// <summary>
        /// No parsing is done: for example, CountPreCooling = "12" sets the model's CountPreCooling
        /// to the same string "12".
        /// </summary>
        static void OnCountPreCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreCooling c = d as HVAC_PreCooling;

            c.model.CountPreCooling = (string)e.NewValue;
        }

        static void OnCountAfterCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreCooling c = d as HVAC_PreCooling;

            c.model.CountAfterCooling = (string)e.NewValue;
        }

        /// <summary>
        /// Showing a count is a flag separate from the count itself. Changing ShowCountPreCooling
        /// leaves the model's CountPreCooling as it was.
        /// </summary>
        static void OnShowCountPreCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreCooling c = d as HVAC_PreCooling;

            c.model.ShowCountPreCooling = (bool)e.NewValue;
        }

        /// <summary>
        /// This is the last of the nine forwarders, and it follows the same cast-and-assign
        /// pattern.
        /// </summary>
        static void OnShowCountAfterCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_PreCooling c = d as HVAC_PreCooling;

            c.model.ShowCountAfterCooling = (bool)e.NewValue;
        }




        /// <summary>
        /// Instances created from markup run this before property and binding values are applied,
        /// so model is set before any callback.
        /// </summary>
        public HVAC_PreCooling()
        {
            InitializeComponent();

            // The lookup follows InitializeComponent because the resources come from the XAML that
            // call loads.
            model = this.Resources["model"] as HVAC_PreCoolingModel;
        }
    }
}
