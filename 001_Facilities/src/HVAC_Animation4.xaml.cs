/*
 * Keeps a model object from the control's XAML resources in step with fifteen bindable properties.
 * Each dependency property has a static change callback that copies the new value to the model
 * member of the same name. Values move one way, from whoever sets or binds the control's
 * properties into the model. Nothing in this class reads the model back or writes the dependency
 * properties itself. The constructor must load the XAML before it fetches the model, and until
 * that fetch succeeds any property change would reach a null Model.
 */
using System.Windows;

using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// HVAC_Animation4.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class HVAC_Animation4 : BaseAnimation
    {
        #region DependencyProperty

        /// <summary>
        /// Defaults to false. WPF raises the callback only when the effective value actually
        /// changes, so setting false on a fresh control never reaches the model, and the model
        /// keeps its own initial state until a true arrives. Every other registration below follows
        /// this same pattern.
        /// </summary>
        public static readonly DependencyProperty IsRunSFProperty = DependencyProperty.Register("IsRunSF", typeof(bool), typeof(HVAC_Animation4), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsRunSFPropertyChanged)));
        public bool IsRunSF
        {
            get { return (bool)GetValue(IsRunSFProperty); }
            set { SetValue(IsRunSFProperty, value); }
        }

        /// <summary>
        /// Forwarded to Model.IsRunRF on its own, with no link to IsRunSF, so the two flags can
        /// take any combination of values as far as this class is concerned.
        /// </summary>
        public static readonly DependencyProperty IsRunRFProperty = DependencyProperty.Register("IsRunRF", typeof(bool), typeof(HVAC_Animation4), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsRunRFPropertyChanged)));
        public bool IsRunRF
        {
            get { return (bool)GetValue(IsRunRFProperty); }
            set { SetValue(IsRunRFProperty, value); }
        }

        /// <summary>
        /// IsShowRF is separate from IsRunRF; both pass through unchanged and neither is derived
        /// from the other here.
        /// </summary>
        public static readonly DependencyProperty IsShowRFProperty = DependencyProperty.Register("IsShowRF", typeof(bool), typeof(HVAC_Animation4), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsShowRFPropertyChanged)));
        public bool IsShowRF
        {
            get { return (bool)GetValue(IsShowRFProperty); }
            set { SetValue(IsShowRFProperty, value); }
        }

        /// <summary>
        /// The stage flags IsPreCooling, IsAfterCooling, IsHeating and IsHumi each match a Count
        /// and a ShowCount property below, but only by name. No callback in this class touches more
        /// than one model member.
        /// </summary>
        public static readonly DependencyProperty IsPreCoolingProperty = DependencyProperty.Register("IsPreCooling", typeof(bool), typeof(HVAC_Animation4), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsPreCoolingPropertyChanged)));
        public bool IsPreCooling
        {
            get { return (bool)GetValue(IsPreCoolingProperty); }
            set { SetValue(IsPreCoolingProperty, value); }
        }

        public static readonly DependencyProperty IsAfterCoolingProperty = DependencyProperty.Register("IsAfterCooling", typeof(bool), typeof(HVAC_Animation4), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsAfterCoolingPropertyChanged)));
        public bool IsAfterCooling
        {
            get { return (bool)GetValue(IsAfterCoolingProperty); }
            set { SetValue(IsAfterCoolingProperty, value); }
        }

        public static readonly DependencyProperty IsHeatingProperty = DependencyProperty.Register("IsHeating", typeof(bool), typeof(HVAC_Animation4), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsHeatingPropertyChanged)));
        public bool IsHeating
        {
            get { return (bool)GetValue(IsHeatingProperty); }
            set { SetValue(IsHeatingProperty, value); }
        }

        public static readonly DependencyProperty IsHumiProperty = DependencyProperty.Register("IsHumi", typeof(bool), typeof(HVAC_Animation4), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsHumiPropertyChanged)));
        public bool IsHumi
        {
            get { return (bool)GetValue(IsHumiProperty); }
            set { SetValue(IsHumiProperty, value); }
        }

        /// <summary>
        /// The counts are strings defaulting to "0" and are forwarded without parsing or
        /// validation, so a value such as "3" or "abc" reaches the model exactly as given. Because
        /// the default is already "0", assigning "0" to a fresh control raises no callback.
        /// </summary>
        public static readonly DependencyProperty CountPreCoolingProperty = DependencyProperty.Register("CountPreCooling", typeof(string), typeof(HVAC_Animation4), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountPreCoolingPropertyChanged)));
        public string CountPreCooling
        {
            get { return (string)GetValue(CountPreCoolingProperty); }
            set { SetValue(CountPreCoolingProperty, value); }
        }

        public static readonly DependencyProperty CountAfterCoolingProperty = DependencyProperty.Register("CountAfterCooling", typeof(string), typeof(HVAC_Animation4), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountAfterCoolingPropertyChanged)));
        public string CountAfterCooling
        {
            get { return (string)GetValue(CountAfterCoolingProperty); }
            set { SetValue(CountAfterCoolingProperty, value); }
        }

        public static readonly DependencyProperty CountHeatingProperty = DependencyProperty.Register("CountHeating", typeof(string), typeof(HVAC_Animation4), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountHeatingPropertyChanged)));
        public string CountHeating
        {
            get { return (string)GetValue(CountHeatingProperty); }
            set { SetValue(CountHeatingProperty, value); }
        }

        public static readonly DependencyProperty CountHumiProperty = DependencyProperty.Register("CountHumi", typeof(string), typeof(HVAC_Animation4), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountHumiPropertyChanged)));
        public string CountHumi
        {
            get { return (string)GetValue(CountHumiProperty); }
            set { SetValue(CountHumiProperty, value); }
        }

        /// <summary>
        /// Whether a count is shown is a separate bool, so a count can change while it is hidden;
        /// the model receives each value independently.
        /// </summary>
        public static readonly DependencyProperty ShowCountPreCoolingProperty = DependencyProperty.Register("ShowCountPreCooling", typeof(bool), typeof(HVAC_Animation4), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountPreCoolingPropertyChanged)));
        public bool ShowCountPreCooling
        {
            get { return (bool)GetValue(ShowCountPreCoolingProperty); }
            set { SetValue(ShowCountPreCoolingProperty, value); }
        }

        public static readonly DependencyProperty ShowCountAfterCoolingProperty = DependencyProperty.Register("ShowCountAfterCooling", typeof(bool), typeof(HVAC_Animation4), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountAfterCoolingPropertyChanged)));
        public bool ShowCountAfterCooling
        {
            get { return (bool)GetValue(ShowCountAfterCoolingProperty); }
            set { SetValue(ShowCountAfterCoolingProperty, value); }
        }

        public static readonly DependencyProperty ShowCountHeatingProperty = DependencyProperty.Register("ShowCountHeating", typeof(bool), typeof(HVAC_Animation4), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountHeatingPropertyChanged)));
        public bool ShowCountHeating
        {
            get { return (bool)GetValue(ShowCountHeatingProperty); }
            set { SetValue(ShowCountHeatingProperty, value); }
        }

        public static readonly DependencyProperty ShowCountHumiProperty = DependencyProperty.Register("ShowCountHumi", typeof(bool), typeof(HVAC_Animation4), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountHumiPropertyChanged)));
        public bool ShowCountHumi
        {
            get { return (bool)GetValue(ShowCountHumiProperty); }
            set { SetValue(ShowCountHumiProperty, value); }
        }

        /// <summary>
        /// The as-cast assumes the object is this control; for any other DependencyObject, owner
        /// would be null and the next line would throw. The unboxing cast holds because the
        /// property is registered as bool and SetValue rejects values of other types.
        /// </summary>
        private static void OnIsRunSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation4;
            owner.Model.IsRunSF = (bool)e.NewValue;
        }
        private static void OnIsRunRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation4;
            owner.Model.IsRunRF = (bool)e.NewValue;
        }
        private static void OnIsShowRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation4;
            owner.Model.IsShowRF = (bool)e.NewValue;
        }
        private static void OnIsPreCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation4;
            owner.Model.IsPreCooling = (bool)e.NewValue;
        }
        private static void OnIsAfterCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation4;
            owner.Model.IsAfterCooling = (bool)e.NewValue;
        }
        private static void OnIsHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation4;
            owner.Model.IsHeating = (bool)e.NewValue;
        }
        private static void OnIsHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation4;
            owner.Model.IsHumi = (bool)e.NewValue;
        }
        /// <summary>
        /// Works the same way as the bool callbacks, but casts to string, so a null assigned to
        /// CountPreCooling reaches the model as null rather than as "0".
        /// </summary>
        private static void OnCountPreCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation4;
            owner.Model.CountPreCooling = (string)e.NewValue;
        }
        private static void OnCountAfterCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation4;
            owner.Model.CountAfterCooling = (string)e.NewValue;
        }
        private static void OnCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation4;
            owner.Model.CountHeating = (string)e.NewValue;
        }
        private static void OnCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation4;
            owner.Model.CountHumi = (string)e.NewValue;
        }
        private static void OnShowCountPreCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation4;
            owner.Model.ShowCountPreCooling = (bool)e.NewValue;
        }
        private static void OnShowCountAfterCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation4;
            owner.Model.ShowCountAfterCooling = (bool)e.NewValue;
        }
        private static void OnShowCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation4;
            owner.Model.ShowCountHeating = (bool)e.NewValue;
        }
        /// <summary>
        /// Last of the fifteen callbacks. A new mirrored property needs a registration, a CLR
        /// wrapper and a callback of this shape, plus a member with the same name on
        /// HVAC_Animation4Model.
        /// </summary>
        private static void OnShowCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation4;
            owner.Model.ShowCountHumi = (bool)e.NewValue;
        }




        #endregion

        /// <summary>
        /// Outside code can read the model, but the private setter means only this class assigns
        /// it. The callbacks above dereference it without a null check.
        /// </summary>
        public HVAC_Animation4Model Model { get; private set; }

        public HVAC_Animation4()
        {
            // InitializeComponent loads the XAML, including the resource dictionary that holds the
            // "model" entry, so it must run before the lookup on the next line.
            InitializeComponent();
            // If the "model" resource is not an HVAC_Animation4Model, the as-cast gives null and
            // the first property change throws a NullReferenceException in its callback.
            Model = this.Resources["model"] as HVAC_Animation4Model;
        }
    }
}
