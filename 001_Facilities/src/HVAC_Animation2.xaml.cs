/*
 * Mirrors a smaller set of HVAC states onto an HVAC_AnimationModel taken from the control's
 * resources, using the same pattern as HVAC_Animation. Eleven properties cover the supply fan run
 * flag, the damper flag, the cooling, heating and humidifier flags, their count texts and the
 * flags that show those counts. Each property has a registered dependency property, a wrapper and
 * a static callback that copies the new value to the model member of the same name. There is no
 * IsRunRF or IsShowRF here, so those model members get no value from this control. The model is
 * fetched after InitializeComponent, since every callback writes through that field.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Facilities
{
    public partial class HVAC_Animation2 : BaseAnimation
    {
        #region HVAC_Animation 영역
        /// <summary>
        ///  HVAC_Animation의 필드 영역
        /// </summary>
        public static readonly DependencyProperty IsRunSFProperty = DependencyProperty.Register("IsRunSF", typeof(bool), typeof(HVAC_Animation2), new FrameworkPropertyMetadata(false, OnIsRunSFPropertyChanged));
        /// <summary>
        /// Registration is keyed on both name and owner type, so these names can repeat those of
        /// HVAC_Animation without clashing. Each name must still match its wrapper below, because
        /// XAML and bindings resolve the property by that string.
        /// </summary>
        public static readonly DependencyProperty IsOpenDamperProperty = DependencyProperty.Register("IsOpenDamper", typeof(bool), typeof(HVAC_Animation2), new FrameworkPropertyMetadata(false, OnIsOpenDamperPropertyChanged));
        public static readonly DependencyProperty IsCoolingProperty = DependencyProperty.Register("IsCooling", typeof(bool), typeof(HVAC_Animation2), new FrameworkPropertyMetadata(false, OnIsCoolingPropertyChanged));
        public static readonly DependencyProperty IsHeatingProperty = DependencyProperty.Register("IsHeating", typeof(bool), typeof(HVAC_Animation2), new FrameworkPropertyMetadata(false, OnIsHeatingPropertyChanged));
        public static readonly DependencyProperty IsHumiProperty = DependencyProperty.Register("IsHumi", typeof(bool), typeof(HVAC_Animation2), new FrameworkPropertyMetadata(false, OnIsHumiPropertyChanged));
        /// <summary>
        /// Count texts default to "0" and pass to the model unparsed. Setting "0" again on a fresh
        /// control changes nothing, so no callback runs; a change to "3" sends the text "3".
        /// </summary>
        public static readonly DependencyProperty CountCoolingProperty = DependencyProperty.Register("CountCooling", typeof(string), typeof(HVAC_Animation2), new FrameworkPropertyMetadata("0", OnCountCoolingPropertyChanged));
        public static readonly DependencyProperty CountHeatingProperty = DependencyProperty.Register("CountHeating", typeof(string), typeof(HVAC_Animation2), new FrameworkPropertyMetadata("0", OnCountHeatingPropertyChanged));
        public static readonly DependencyProperty CountHumiProperty = DependencyProperty.Register("CountHumi", typeof(string), typeof(HVAC_Animation2), new FrameworkPropertyMetadata("0", OnCountHumiPropertyChanged));
        public static readonly DependencyProperty ShowCountCoolingProperty = DependencyProperty.Register("ShowCountCooling", typeof(bool), typeof(HVAC_Animation2), new FrameworkPropertyMetadata(false, OnShowCountCoolingPropertyChanged));
        public static readonly DependencyProperty ShowCountHeatingProperty = DependencyProperty.Register("ShowCountHeating", typeof(bool), typeof(HVAC_Animation2), new FrameworkPropertyMetadata(false, OnShowCountHeatingPropertyChanged));
        public static readonly DependencyProperty ShowCountHumiProperty = DependencyProperty.Register("ShowCountHumi", typeof(bool), typeof(HVAC_Animation2), new FrameworkPropertyMetadata(false, OnShowCountHumiPropertyChanged));

        /// <summary>
        /// The shared target of all eleven callbacks, set once in the constructor from the resource
        /// keyed "model".
        /// </summary>
        HVAC_AnimationModel model;

        /// <summary>
        ///  HVAC_Animation의 속성 영역
        /// </summary>
        public bool IsRunSF
        {
            // Bindings and XAML bypass these wrappers and call SetValue directly, so the model is
            // updated in the callbacks rather than here.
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
        private static void OnIsRunSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The static callback gets the changed object as d and casts it back to this type to
            // reach its model field.
            HVAC_Animation2 animation = d as HVAC_Animation2;
            // Forwards the new value without a null check on the model, so the resource lookup in
            // the constructor must have succeeded before any property changes from its default.
            animation.model.IsRunSF = (bool)e.NewValue;
        }

        private static void OnIsOpenDamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation2 animation = d as HVAC_Animation2;
            animation.model.IsOpenDamper = (bool)e.NewValue;
        }
        private static void OnIsCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation2 animation = d as HVAC_Animation2;
            animation.model.IsCooling = (bool)e.NewValue;
        }

        private static void OnIsHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation2 animation = d as HVAC_Animation2;
            animation.model.IsHeating = (bool)e.NewValue;
        }

        private static void OnIsHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation2 animation = d as HVAC_Animation2;
            animation.model.IsHumi = (bool)e.NewValue;
        }

        private static void OnCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation2 animation = d as HVAC_Animation2;
            // Strings are passed through untouched; a null assigned here reaches the model as
            // null.
            animation.model.CountCooling = (string)e.NewValue;
        }

        private static void OnCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation2 animation = d as HVAC_Animation2;
            animation.model.CountHeating = (string)e.NewValue;
        }

        private static void OnCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation2 animation = d as HVAC_Animation2;
            animation.model.CountHumi = (string)e.NewValue;
        }

        private static void OnShowCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation2 animation = d as HVAC_Animation2;
            // The show flag and the count text are forwarded separately, so one can change without
            // the other on the model.
            animation.model.ShowCountCooling = (bool)e.NewValue;
        }

        private static void OnShowCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation2 animation = d as HVAC_Animation2;
            animation.model.ShowCountHeating = (bool)e.NewValue;
        }

        private static void OnShowCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation2 animation = d as HVAC_Animation2;
            animation.model.ShowCountHumi = (bool)e.NewValue;
        }



        public HVAC_Animation2()
        {
            // Builds the control from its XAML, including the resources the next line reads.
            InitializeComponent();

            // The key "model" must exist and hold an HVAC_AnimationModel. Otherwise the as cast
            // yields null, and the callbacks dereference the field.
            model = this.Resources["model"] as HVAC_AnimationModel;
        }
        #endregion
    }
}
