/*
 * Presents unit states as WPF dependency properties, each pushed one way into a model object
 * fetched from the control's XAML resources. When a property's effective value changes, WPF
 * invokes its static callback, which writes the new value onto the same-named member of model. The
 * constructor loads the XAML first and then resolves model, and all callbacks depend on that
 * order. Compared with the heat-pump control it adds a damper flag and has no EC properties, but
 * the forwarding pattern is the same.
 */
using System.Windows;
using System.Windows.Controls;

namespace Facilities
{
    /// <summary>
    /// HVAC_Brivito_Animation.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class HVAC_Brivito_Animation : BaseAnimation
    {

        #region . 생성자 .
        public HVAC_Brivito_Animation()
        {
            // Must precede the lookup below, because the resource dictionary holding "model" is
            // populated by loading the XAML.
            InitializeComponent();

            // If no resource keyed "model" of type HVAC_Brivito_AnimationModel exists, the as-cast
            // leaves model null and every later property change fails inside its callback.
            model = this.Resources["model"] as HVAC_Brivito_AnimationModel;
        }
        #endregion

        /// <summary>
        /// Shared target of all callbacks on this instance; the code in this class only writes to
        /// it and never reads from it.
        /// </summary>
        HVAC_Brivito_AnimationModel model;

        #region . 의존성 속성 - set, get .
        /// <summary>
        /// Wrappers stay minimal because XAML and bindings call SetValue on the registered property
        /// directly, bypassing these setters; put side effects in the callbacks.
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
        /// <summary>
        /// Only this control has the damper flag; its value reaches model.IsOpenDamper through
        /// OnIsOpenDamperPropertyChanged.
        /// </summary>
        public bool IsOpenDamper
        {
            get { return (bool)GetValue(IsOpenDamperProperty); }
            set { SetValue(IsOpenDamperProperty, value); }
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
        /// <summary>
        /// Counts are strings defaulting to "0" and are passed to the model without parsing, so any
        /// text, including null, is accepted.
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
        /// <summary>
        /// Visibility of each count is a separate flag defaulting to false, so setting a count does
        /// not by itself turn its display flag on in the model.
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

        #region .. DependencyProperty  ..

        /// <summary>
        /// Registration order does not matter to WPF, but each name string must match its wrapper
        /// and each callback must exist below. Defaults are not delivered to callbacks, so the
        /// model starts with its own values until a property first changes.
        /// </summary>
        public static readonly DependencyProperty IsRunRFProperty = DependencyProperty.Register("IsRunRF", typeof(bool), typeof(HVAC_Brivito_Animation), new FrameworkPropertyMetadata(false, OnIsRunRFPropertyChanged));
        /// <summary>
        /// Default true means this flag reaches the model only once it is set to false; setting
        /// true on a fresh control leaves the model untouched.
        /// </summary>
        public static readonly DependencyProperty IsShowRFProperty = DependencyProperty.Register("IsShowRF", typeof(bool), typeof(HVAC_Brivito_Animation), new FrameworkPropertyMetadata(true, OnIsShowRFPropertyChanged));

        public static readonly DependencyProperty IsRunSFProperty = DependencyProperty.Register("IsRunSF", typeof(bool), typeof(HVAC_Brivito_Animation), new FrameworkPropertyMetadata(false, OnIsRunSFPropertyChanged));
        public static readonly DependencyProperty IsOpenDamperProperty = DependencyProperty.Register("IsOpenDamper", typeof(bool), typeof(HVAC_Brivito_Animation), new FrameworkPropertyMetadata(false, OnIsOpenDamperPropertyChanged));
        
        public static readonly DependencyProperty IsCoolingProperty = DependencyProperty.Register("IsCooling", typeof(bool), typeof(HVAC_Brivito_Animation), new FrameworkPropertyMetadata(false, OnIsCoolingPropertyChanged));
        public static readonly DependencyProperty IsHeatingProperty = DependencyProperty.Register("IsHeating", typeof(bool), typeof(HVAC_Brivito_Animation), new FrameworkPropertyMetadata(false, OnIsHeatingPropertyChanged));
        public static readonly DependencyProperty IsHumiProperty = DependencyProperty.Register("IsHumi", typeof(bool), typeof(HVAC_Brivito_Animation), new FrameworkPropertyMetadata(false, OnIsHumiPropertyChanged));

        /// <summary>
        /// Example: CountHumi = "2" on a new control differs from "0", so
        /// OnCountHumiPropertyChanged runs and model.CountHumi becomes "2"; a second CountHumi =
        /// "2" raises nothing.
        /// </summary>
        public static readonly DependencyProperty CountCoolingProperty = DependencyProperty.Register("CountCooling", typeof(string), typeof(HVAC_Brivito_Animation), new FrameworkPropertyMetadata("0", OnCountCoolingPropertyChanged));
        public static readonly DependencyProperty CountHeatingProperty = DependencyProperty.Register("CountHeating", typeof(string), typeof(HVAC_Brivito_Animation), new FrameworkPropertyMetadata("0", OnCountHeatingPropertyChanged));
        public static readonly DependencyProperty CountHumiProperty = DependencyProperty.Register("CountHumi", typeof(string), typeof(HVAC_Brivito_Animation), new FrameworkPropertyMetadata("0", OnCountHumiPropertyChanged));

        public static readonly DependencyProperty ShowCountCoolingProperty = DependencyProperty.Register("ShowCountCooling", typeof(bool), typeof(HVAC_Brivito_Animation), new FrameworkPropertyMetadata(false, OnShowCountCoolingPropertyChanged));
        public static readonly DependencyProperty ShowCountHeatingProperty = DependencyProperty.Register("ShowCountHeating", typeof(bool), typeof(HVAC_Brivito_Animation), new FrameworkPropertyMetadata(false, OnShowCountHeatingPropertyChanged));
        public static readonly DependencyProperty ShowCountHumiProperty = DependencyProperty.Register("ShowCountHumi", typeof(bool), typeof(HVAC_Brivito_Animation), new FrameworkPropertyMetadata(false, OnShowCountHumiPropertyChanged));
        #endregion
        #region .. DependencyProperty - 이벤트 핸들러. ..
        /// <summary>
        /// Static callbacks serve all instances. d is the instance whose value changed, and by the
        /// time this runs GetValue already returns e.NewValue.
        /// </summary>
        private static void OnIsRunRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Brivito_Animation aniBase = d as HVAC_Brivito_Animation;

            // The cast and member access are unguarded, so d must be this control type and model
            // must already be set.
            aniBase.model.IsRunRF = (bool)e.NewValue;
        }
        private static void OnIsShowRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Brivito_Animation aniBase = d as HVAC_Brivito_Animation;

            aniBase.model.IsShowRF = (bool)e.NewValue;
        }

        private static void OnIsRunSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Brivito_Animation aniBase = d as HVAC_Brivito_Animation;

            aniBase.model.IsRunSF = (bool)e.NewValue;
        }
        /// <summary>
        /// Example: IsOpenDamper going from false to true yields one call with e.NewValue true,
        /// setting model.IsOpenDamper; returning to false yields a second call with false.
        /// </summary>
        private static void OnIsOpenDamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Brivito_Animation aniBase = d as HVAC_Brivito_Animation;

            aniBase.model.IsOpenDamper = (bool)e.NewValue;
        }

        private static void OnIsCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Brivito_Animation aniBase = d as HVAC_Brivito_Animation;

            aniBase.model.IsCooling = (bool)e.NewValue;
        }

        private static void OnIsHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Brivito_Animation aniBase = d as HVAC_Brivito_Animation;

            aniBase.model.IsHeating = (bool)e.NewValue;
        }
        private static void OnIsHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Brivito_Animation aniBase = d as HVAC_Brivito_Animation;

            aniBase.model.IsHumi = (bool)e.NewValue;
        }

        /// <summary>
        /// Forwards the text unchanged; no numeric check is made here.
        /// </summary>
        private static void OnCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Brivito_Animation aniBase = d as HVAC_Brivito_Animation;

            aniBase.model.CountCooling=(string)e.NewValue;
        }
        private static void OnCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Brivito_Animation aniBase = d as HVAC_Brivito_Animation;

            aniBase.model.CountHeating=(string)e.NewValue;
        }
        private static void OnCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Brivito_Animation aniBase = d as HVAC_Brivito_Animation;

            aniBase.model.CountHumi=(string)e.NewValue;
        }

        /// <summary>
        /// Updates only the model's cooling visibility flag; the count text travels through
        /// OnCountCoolingPropertyChanged.
        /// </summary>
        private static void OnShowCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Brivito_Animation aniBase = d as HVAC_Brivito_Animation;

            aniBase.model.ShowCountCooling=(bool)e.NewValue;
        }
        private static void OnShowCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Brivito_Animation aniBase = d as HVAC_Brivito_Animation;

            aniBase.model.ShowCountHeating=(bool)e.NewValue;
        }
        /// <summary>
        /// Final callback. Adding a property means a wrapper, a registration and a callback like
        /// this one, plus a writable member on the model.
        /// </summary>
        private static void OnShowCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Brivito_Animation aniBase = d as HVAC_Brivito_Animation;

            aniBase.model.ShowCountHumi=(bool)e.NewValue;
        }
        #endregion
        #endregion




    }
}
