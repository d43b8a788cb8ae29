/*
 * Exposes a set of heat-pump display states as WPF dependency properties and forwards each change
 * into a model object kept in the control's own XAML resources. A caller or binding sets a
 * property such as IsCooling, and WPF stores the value. Only when the effective value actually
 * changes does WPF invoke the matching static callback, which copies the new value onto the
 * same-named member of model. The constructor must load the XAML before looking up that model, and
 * every callback relies on that lookup having succeeded. Values flow one way only: nothing here
 * reads the model back into the properties.
 */
using System.Windows;
using System.Windows.Controls;

namespace Facilities
{
    /// <summary>
    /// HVAC_Animation_Heatpump.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class HVAC_Animation_Heatpump : BaseAnimation
    {
                #region . 의존성 속성 - set, get .
        /// <summary>
        /// The CLR wrappers only call GetValue and SetValue. XAML attribute setting and data
        /// binding go straight to the dependency property, so extra work placed here would be
        /// skipped; it belongs in the change callbacks below.
        /// </summary>
        public bool IsRunRF
        {
            get { return (bool)GetValue(IsRunRFProperty); }
            set { SetValue(IsRunRFProperty, value); }
        }
        /// <summary>
        /// Unlike the other flags this one defaults to true (see its registration), so reading it
        /// before anything is set returns true.
        /// </summary>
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

        public bool IsCooling
        {
            get { return (bool)GetValue(IsCoolingProperty); }
            set { SetValue(IsCoolingProperty, value); }
        }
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

        public bool IsEC
        {
            get { return (bool)GetValue(IsECProperty); }
            set { SetValue(IsECProperty, value); }
        }


        /// <summary>
        /// Counts are carried as text rather than numbers and default to "0"; the getter's as-cast
        /// returns null when the stored value is null.
        /// </summary>
        public string CountCooling
        {
            get { return GetValue(CountCoolingProperty) as string; }
            set { SetValue(CountCoolingProperty, value); }
        }
        public string CountHeating
        {
            get { return GetValue(CountHeatingProperty) as string; }
            set { SetValue(CountHeatingProperty, value); }
        }
        public string CountHumi
        {
            get { return GetValue(CountHumiProperty) as string; }
            set { SetValue(CountHumiProperty, value); }
        }

        public string CountEC
        {
            get { return GetValue(CountECProperty) as string; }
            set { SetValue(CountECProperty, value); }
        }


        /// <summary>
        /// These flags are separate from the count text; each defaults to false and is forwarded to
        /// the model on its own, so a count can change while its flag stays off.
        /// </summary>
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

        public bool ShowCountEC
        {
            get { return (bool)GetValue(ShowCountECProperty); }
            set { SetValue(ShowCountECProperty, value); }
        }

        #region .. DependencyProperty  ..

        /// <summary>
        /// Each registration supplies the name used by XAML and bindings, the value type, this
        /// class as owner, a default and the change callback. WPF does not call the callback for
        /// the default itself, so the model keeps its own starting value for a member until the
        /// property is first set to something different from this default.
        /// </summary>
        public static readonly DependencyProperty IsRunRFProperty = DependencyProperty.Register("IsRunRF", typeof(bool), typeof(HVAC_Animation_Heatpump), new FrameworkPropertyMetadata(false, OnIsRunRFPropertyChanged));
        /// <summary>
        /// Default true: setting IsShowRF to true on a fresh control raises no callback, and only a
        /// change to false first reaches model.IsShowRF.
        /// </summary>
        public static readonly DependencyProperty IsShowRFProperty = DependencyProperty.Register("IsShowRF", typeof(bool), typeof(HVAC_Animation_Heatpump), new FrameworkPropertyMetadata(true, OnIsShowRFPropertyChanged));
        public static readonly DependencyProperty IsRunSFProperty = DependencyProperty.Register("IsRunSF", typeof(bool), typeof(HVAC_Animation_Heatpump), new FrameworkPropertyMetadata(false, OnIsRunSFPropertyChanged));

        public static readonly DependencyProperty IsCoolingProperty = DependencyProperty.Register("IsCooling", typeof(bool), typeof(HVAC_Animation_Heatpump), new FrameworkPropertyMetadata(false, OnIsCoolingPropertyChanged));
        public static readonly DependencyProperty IsHeatingProperty = DependencyProperty.Register("IsHeating", typeof(bool), typeof(HVAC_Animation_Heatpump), new FrameworkPropertyMetadata(false, OnIsHeatingPropertyChanged));
        public static readonly DependencyProperty IsHumiProperty = DependencyProperty.Register("IsHumi", typeof(bool), typeof(HVAC_Animation_Heatpump), new FrameworkPropertyMetadata(false, OnIsHumiPropertyChanged));
        public static readonly DependencyProperty IsECProperty = DependencyProperty.Register("IsEC", typeof(bool), typeof(HVAC_Animation_Heatpump), new FrameworkPropertyMetadata(false, OnIsECPropertyChanged));

        /// <summary>
        /// Example: on a fresh control, CountCooling = "0" equals the default and is not forwarded,
        /// whereas CountCooling = "3" triggers OnCountCoolingPropertyChanged and sets
        /// model.CountCooling to "3".
        /// </summary>
        public static readonly DependencyProperty CountCoolingProperty = DependencyProperty.Register("CountCooling", typeof(string), typeof(HVAC_Animation_Heatpump), new FrameworkPropertyMetadata("0", OnCountCoolingPropertyChanged));
        public static readonly DependencyProperty CountHeatingProperty = DependencyProperty.Register("CountHeating", typeof(string), typeof(HVAC_Animation_Heatpump), new FrameworkPropertyMetadata("0", OnCountHeatingPropertyChanged));
        public static readonly DependencyProperty CountHumiProperty = DependencyProperty.Register("CountHumi", typeof(string), typeof(HVAC_Animation_Heatpump), new FrameworkPropertyMetadata("0", OnCountHumiPropertyChanged));
        public static readonly DependencyProperty CountECProperty = DependencyProperty.Register("CountEC", typeof(string), typeof(HVAC_Animation_Heatpump), new FrameworkPropertyMetadata("0", OnCountECPropertyChanged));

        public static readonly DependencyProperty ShowCountCoolingProperty = DependencyProperty.Register("ShowCountCooling", typeof(bool), typeof(HVAC_Animation_Heatpump), new FrameworkPropertyMetadata(false, OnShowCountCoolingPropertyChanged));
        public static readonly DependencyProperty ShowCountHeatingProperty = DependencyProperty.Register("ShowCountHeating", typeof(bool), typeof(HVAC_Animation_Heatpump), new FrameworkPropertyMetadata(false, OnShowCountHeatingPropertyChanged));
        public static readonly DependencyProperty ShowCountHumiProperty = DependencyProperty.Register("ShowCountHumi", typeof(bool), typeof(HVAC_Animation_Heatpump), new FrameworkPropertyMetadata(false, OnShowCountHumiPropertyChanged));
        public static readonly DependencyProperty ShowCountECProperty = DependencyProperty.Register("ShowCountEC", typeof(bool), typeof(HVAC_Animation_Heatpump), new FrameworkPropertyMetadata(false, OnShowCountECPropertyChanged));
        #endregion
        #region .. DependencyProperty - 이벤트 핸들러. ..
        /// <summary>
        /// Callbacks are static and shared by every instance of the control. d identifies which
        /// instance changed, and e.NewValue is already the stored value, so the model is updated
        /// after the property itself.
        /// </summary>
        private static void OnIsRunRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_Heatpump aniBase = d as HVAC_Animation_Heatpump;

            // Requires that d is this control type and that the constructor has assigned model,
            // since both are dereferenced directly.
            aniBase.model.IsRunRF = (bool)e.NewValue;
        }
        private static void OnIsShowRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_Heatpump aniBase = d as HVAC_Animation_Heatpump;

            aniBase.model.IsShowRF = (bool)e.NewValue;
        }

        private static void OnIsRunSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_Heatpump aniBase = d as HVAC_Animation_Heatpump;

            aniBase.model.IsRunSF = (bool)e.NewValue;
        }

        private static void OnIsCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_Heatpump aniBase = d as HVAC_Animation_Heatpump;

            // Example: IsCooling changing from false to true calls this with e.NewValue true,
            // which becomes model.IsCooling; setting true again raises no further call.
            aniBase.model.IsCooling = (bool)e.NewValue;
        }

        private static void OnIsHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_Heatpump aniBase = d as HVAC_Animation_Heatpump;

            aniBase.model.IsHeating = (bool)e.NewValue;
        }
        private static void OnIsHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_Heatpump aniBase = d as HVAC_Animation_Heatpump;

            aniBase.model.IsHumi = (bool)e.NewValue;
        }
        private static void OnIsECPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_Heatpump aniBase = d as HVAC_Animation_Heatpump;

            aniBase.model.IsEC = (bool)e.NewValue;
        }


        /// <summary>
        /// The string is forwarded unchanged, including null or non-numeric text; no parsing
        /// happens here.
        /// </summary>
        private static void OnCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_Heatpump aniBase = d as HVAC_Animation_Heatpump;

            aniBase.model.CountCooling=(string)e.NewValue;
        }
        private static void OnCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_Heatpump aniBase = d as HVAC_Animation_Heatpump;

            aniBase.model.CountHeating=(string)e.NewValue;
        }
        private static void OnCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_Heatpump aniBase = d as HVAC_Animation_Heatpump;

            aniBase.model.CountHumi=(string)e.NewValue;
        }
        private static void OnCountECPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_Heatpump aniBase = d as HVAC_Animation_Heatpump;

            aniBase.model.CountEC=(string)e.NewValue;
        }


        /// <summary>
        /// Forwards only the visibility flag; the matching CountCooling text is updated separately
        /// by its own callback.
        /// </summary>
        private static void OnShowCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_Heatpump aniBase = d as HVAC_Animation_Heatpump;

            aniBase.model.ShowCountCooling=(bool)e.NewValue;
        }
        private static void OnShowCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_Heatpump aniBase = d as HVAC_Animation_Heatpump;

            aniBase.model.ShowCountHeating=(bool)e.NewValue;
        }
        private static void OnShowCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_Heatpump aniBase = d as HVAC_Animation_Heatpump;

            aniBase.model.ShowCountHumi=(bool)e.NewValue;
        }

        /// <summary>
        /// Last of the forwarding callbacks. Any new dependency property needs both a registration
        /// above and a callback of this shape, plus a matching settable member on the model.
        /// </summary>
        private static void OnShowCountECPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_Heatpump aniBase = d as HVAC_Animation_Heatpump;

            aniBase.model.ShowCountEC=(bool)e.NewValue;
        }
        #endregion
        #endregion


        #region . 생성자 .
        public HVAC_Animation_Heatpump()
        {
            // InitializeComponent parses the XAML and fills this.Resources, so it must run before
            // the lookup below; reversing the two leaves model null.
            InitializeComponent();

            // The XAML must declare a resource keyed "model" of type HVAC_Animation_HeatpumpModel.
            // Otherwise the as-cast yields null and the callbacks fail on their first use of
            // model.
            model = this.Resources["model"] as HVAC_Animation_HeatpumpModel;
        }
        #endregion

        /// <summary>
        /// The model instance this control writes to is taken from its resource dictionary rather
        /// than created in code, so the object declared in the XAML is the one the callbacks
        /// update.
        /// </summary>
        HVAC_Animation_HeatpumpModel model;

    }
}
