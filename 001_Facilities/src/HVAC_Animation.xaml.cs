/*
 * Exposes the states of an HVAC diagram as bindable WPF dependency properties and mirrors each
 * change onto an HVAC_AnimationModel object taken from the control's resources. Thirteen
 * properties cover the fan run and visibility flags, the damper flag, the cooling, heating and
 * humidifier flags, their count texts and the flags that show those counts. Each property has a
 * registered dependency property, a CLR wrapper and a static change callback. When a binding,
 * style or caller changes a value, WPF calls the callback, which copies the new value onto the
 * model member of the same name. The constructor fetches the model after InitializeComponent, and
 * every callback writes through that field.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Facilities
{
    public partial class HVAC_Animation : BaseAnimation
    {
        #region HVAC_Animation 영역
        /// <summary>
        ///  HVAC_Animation의 필드 영역
        /// </summary>
        /// 
        public static readonly DependencyProperty IsRunRFProperty = DependencyProperty.Register("IsRunRF", typeof(bool), typeof(HVAC_Animation), new FrameworkPropertyMetadata(false, OnIsRunRFPropertyChanged));
        /// <summary>
        /// Unlike the other flags, this one defaults to true. Change callbacks fire only when the
        /// effective value changes, so assigning true leaves the model untouched and only a switch
        /// to false reaches it.
        /// </summary>
        public static readonly DependencyProperty IsShowRFProperty = DependencyProperty.Register("IsShowRF", typeof(bool), typeof(HVAC_Animation), new FrameworkPropertyMetadata(true, OnIsShowRFPropertyChanged));
        /// <summary>
        /// Each Register call's name string must match its wrapper property below. XAML and
        /// bindings look the property up by that name and then call SetValue directly.
        /// </summary>
        public static readonly DependencyProperty IsRunSFProperty = DependencyProperty.Register("IsRunSF", typeof(bool), typeof(HVAC_Animation), new FrameworkPropertyMetadata(false, OnIsRunSFPropertyChanged));
        public static readonly DependencyProperty IsOpenDamperProperty = DependencyProperty.Register("IsOpenDamper", typeof(bool), typeof(HVAC_Animation), new FrameworkPropertyMetadata(false, OnIsOpenDamperPropertyChanged));
        public static readonly DependencyProperty IsCoolingProperty = DependencyProperty.Register("IsCooling", typeof(bool), typeof(HVAC_Animation), new FrameworkPropertyMetadata(false, OnIsCoolingPropertyChanged));
        public static readonly DependencyProperty IsHeatingProperty = DependencyProperty.Register("IsHeating", typeof(bool), typeof(HVAC_Animation), new FrameworkPropertyMetadata(false, OnIsHeatingPropertyChanged));
        public static readonly DependencyProperty IsHumiProperty = DependencyProperty.Register("IsHumi", typeof(bool), typeof(HVAC_Animation), new FrameworkPropertyMetadata(false, OnIsHumiPropertyChanged));
        /// <summary>
        /// The counts are plain strings with a default of "0" and go to the model unchanged, with
        /// no parsing or range check. For example, "12" arrives as the text "12", and setting "0"
        /// on a fresh control triggers no callback because the value does not change.
        /// </summary>
        public static readonly DependencyProperty CountCoolingProperty = DependencyProperty.Register("CountCooling", typeof(string), typeof(HVAC_Animation), new FrameworkPropertyMetadata("0", OnCountCoolingPropertyChanged));
        public static readonly DependencyProperty CountHeatingProperty = DependencyProperty.Register("CountHeating", typeof(string), typeof(HVAC_Animation), new FrameworkPropertyMetadata("0", OnCountHeatingPropertyChanged));
        public static readonly DependencyProperty CountHumiProperty = DependencyProperty.Register("CountHumi", typeof(string), typeof(HVAC_Animation), new FrameworkPropertyMetadata("0", OnCountHumiPropertyChanged));
        public static readonly DependencyProperty ShowCountCoolingProperty = DependencyProperty.Register("ShowCountCooling", typeof(bool), typeof(HVAC_Animation), new FrameworkPropertyMetadata(false, OnShowCountCoolingPropertyChanged));
        public static readonly DependencyProperty ShowCountHeatingProperty = DependencyProperty.Register("ShowCountHeating", typeof(bool), typeof(HVAC_Animation), new FrameworkPropertyMetadata(false, OnShowCountHeatingPropertyChanged));
        public static readonly DependencyProperty ShowCountHumiProperty = DependencyProperty.Register("ShowCountHumi", typeof(bool), typeof(HVAC_Animation), new FrameworkPropertyMetadata(false, OnShowCountHumiPropertyChanged));

        /// <summary>
        /// The model object that receives every forwarded value. It is assigned once in the
        /// constructor from the resource keyed "model" and is shared by all thirteen callbacks of
        /// this instance.
        /// </summary>
        HVAC_AnimationModel model;

        /// <summary>
        ///  HVAC_Animation의 속성 영역
        /// </summary>
        public bool IsRunRF
        {
            // The wrappers only read and write the dependency property. Any logic added here would
            // be skipped when the value comes from a binding or XAML, which is why forwarding to
            // the model lives in the change callbacks instead.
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
        ///  HVAC_Animation의 이벤트 영역
        /// </summary>
        private static void OnIsRunRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callbacks are static and shared by every instance, so the instance is recovered
            // by casting d, the object whose property changed.
            HVAC_Animation animation = d as HVAC_Animation;
            // Copies the new value straight to the model. The field is read without a null check,
            // so it must already hold the resource by the time any of these properties moves away
            // from its default.
            animation.model.IsRunRF = (bool)e.NewValue;
        }

        private static void OnIsShowRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation animation = d as HVAC_Animation;
            animation.model.IsShowRF = (bool)e.NewValue;
        }

        private static void OnIsRunSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation animation = d as HVAC_Animation;
            animation.model.IsRunSF = (bool)e.NewValue;
        }

        private static void OnIsOpenDamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation animation = d as HVAC_Animation;
            animation.model.IsOpenDamper = (bool)e.NewValue;
        }
        private static void OnIsCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation animation = d as HVAC_Animation;
            animation.model.IsCooling = (bool)e.NewValue;
        }

        private static void OnIsHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation animation = d as HVAC_Animation;
            animation.model.IsHeating = (bool)e.NewValue;
        }

        private static void OnIsHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation animation = d as HVAC_Animation;
            animation.model.IsHumi = (bool)e.NewValue;
        }

        private static void OnCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation animation = d as HVAC_Animation;
            // The text is stored as is; a null assigned to CountCooling reaches the model as null.
            animation.model.CountCooling = (string)e.NewValue;
        }

        private static void OnCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation animation = d as HVAC_Animation;
            animation.model.CountHeating = (string)e.NewValue;
        }

        private static void OnCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation animation = d as HVAC_Animation;
            animation.model.CountHumi = (string)e.NewValue;
        }

        private static void OnShowCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation animation = d as HVAC_Animation;
            // The show flag and the count text are forwarded independently, so either can change
            // without touching the other on the model.
            animation.model.ShowCountCooling = (bool)e.NewValue;
        }

        private static void OnShowCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation animation = d as HVAC_Animation;
            animation.model.ShowCountHeating = (bool)e.NewValue;
        }

        private static void OnShowCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation animation = d as HVAC_Animation;
            animation.model.ShowCountHumi = (bool)e.NewValue;
        }



        public HVAC_Animation()
        {
            // Builds the control from its XAML, including the resource dictionary, which has to
            // exist before the lookup below.
            InitializeComponent();

            // The key "model" must exist and hold an HVAC_AnimationModel. Otherwise the as cast
            // gives null, and the callbacks dereference this field.
            model = this.Resources["model"] as HVAC_AnimationModel;
        }
        #endregion
    }
}
