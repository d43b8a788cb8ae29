/*
 * Exposes eight bindable dependency properties on a pre-cooling animation control and forwards
 * each new value into a model object taken from the XAML resource named "model". Values flow one
 * way: a binding or setter changes the dependency property, WPF calls the matching static change
 * callback, and the callback copies the value onto the model property of the same name. The
 * constructor must run InitializeComponent before it reads the resource, because the model only
 * exists once the XAML is loaded. Every callback relies on that field already being set.
 */
using System.Windows;

namespace Facilities {

    public partial class HVAC_PreCoolingAni : BaseAnimation {

        /// <summary>
        /// Model instance declared in the control's XAML resources. Every change callback below
        /// writes into it, so it has to be resolved in the constructor before any property change
        /// reaches a callback.
        /// </summary>
        private HVAC_PreCoolingAniModel model;

        /// <summary>
        /// Mirrors into model.IsRunSF. Like the other bool properties here it defaults to false,
        /// and WPF only calls the callback when the effective value changes. Assigning false to a
        /// fresh control therefore never reaches the callback and leaves the model's own value
        /// untouched.
        /// </summary>
        public bool IsRunSF {
            get { return (bool)GetValue(IsRunSFProperty); }
            set { SetValue(IsRunSFProperty, value); }
        }

        public static readonly DependencyProperty IsRunSFProperty =
            DependencyProperty.Register("IsRunSF", typeof(bool), typeof(HVAC_PreCoolingAni), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsRunSFPropertyChanged)));
        /// <summary>
        /// Every callback in this class follows the same pattern: cast the sender back to this
        /// control, unbox the new value to the property's declared type, and copy it onto the model
        /// property with the same name.
        /// </summary>
        private static void OnIsRunSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            HVAC_PreCoolingAni animationControl = d as HVAC_PreCoolingAni;
            animationControl.model.IsRunSF = (bool)e.NewValue;
        }

        /// <summary>
        /// IsPreCooling, IsPreHeating, IsAfterCooling and IsAfterHeating are independent flags.
        /// Nothing here coerces them or keeps them mutually exclusive, so any combination is passed
        /// through to the model as set.
        /// </summary>
        public bool IsPreCooling {
            get { return (bool)GetValue(IsPreCoolingProperty); }
            set { SetValue(IsPreCoolingProperty, value); }
        }

        public static readonly DependencyProperty IsPreCoolingProperty =
            DependencyProperty.Register("IsPreCooling", typeof(bool), typeof(HVAC_PreCoolingAni), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsPreCoolingPropertyChanged)));
        private static void OnIsPreCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            HVAC_PreCoolingAni animationControl = d as HVAC_PreCoolingAni;
            animationControl.model.IsPreCooling = (bool)e.NewValue;
        }


        public bool IsPreHeating {
            get { return (bool)GetValue(IsPreHeatingProperty); }
            set { SetValue(IsPreHeatingProperty, value); }
        }

        public static readonly DependencyProperty IsPreHeatingProperty =
            DependencyProperty.Register("IsPreHeating", typeof(bool), typeof(HVAC_PreCoolingAni), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsPreHeatingPropertyChanged)));
        private static void OnIsPreHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            HVAC_PreCoolingAni animationControl = d as HVAC_PreCoolingAni;
            animationControl.model.IsPreHeating = (bool)e.NewValue;
        }

        public bool IsAfterCooling {
            get { return (bool)GetValue(IsAfterCoolingProperty); }
            set { SetValue(IsAfterCoolingProperty, value); }
        }

        public static readonly DependencyProperty IsAfterCoolingProperty =
            DependencyProperty.Register("IsAfterCooling", typeof(bool), typeof(HVAC_PreCoolingAni), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsAfterCoolingPropertyChanged)));
        private static void OnIsAfterCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            HVAC_PreCoolingAni animationControl = d as HVAC_PreCoolingAni;
            animationControl.model.IsAfterCooling = (bool)e.NewValue;
        }

        public bool IsAfterHeating {
            get { return (bool)GetValue(IsAfterHeatingProperty); }
            set { SetValue(IsAfterHeatingProperty, value); }
        }

        public static readonly DependencyProperty IsAfterHeatingProperty =
            DependencyProperty.Register("IsAfterHeating", typeof(bool), typeof(HVAC_PreCoolingAni), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsAfterHeatingPropertyChanged)));
        private static void OnIsAfterHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            HVAC_PreCoolingAni animationControl = d as HVAC_PreCoolingAni;
            animationControl.model.IsAfterHeating = (bool)e.NewValue;
        }

        /// <summary>
        /// The counter is a string that defaults to "0" rather than a number. The callback passes
        /// it to the model unchanged, without parsing or validating it, so any text a binding
        /// supplies is what the model receives.
        /// </summary>
        public string CountPreCooling {
            get { return (string)GetValue(CountPreCoolingProperty); }
            set { SetValue(CountPreCoolingProperty, value); }
        }

        public static readonly DependencyProperty CountPreCoolingProperty =
            DependencyProperty.Register("CountPreCooling", typeof(string), typeof(HVAC_PreCoolingAni), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountPreCoolingPropertyChanged)));
        private static void OnCountPreCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            HVAC_PreCoolingAni animationControl = d as HVAC_PreCoolingAni;
            animationControl.model.CountPreCooling = (string)e.NewValue;
        }

        public string CountAfterCooling {
            get { return (string)GetValue(CountAfterCoolingProperty); }
            set { SetValue(CountAfterCoolingProperty, value); }
        }

        public static readonly DependencyProperty CountAfterCoolingProperty =
            DependencyProperty.Register("CountAfterCooling", typeof(string), typeof(HVAC_PreCoolingAni), new FrameworkPropertyMetadata("0", new PropertyChangedCallback(OnCountAfterCoolingPropertyChanged)));
        private static void OnCountAfterCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            HVAC_PreCoolingAni animationControl = d as HVAC_PreCoolingAni;
            animationControl.model.CountAfterCooling = (string)e.NewValue;
        }

        /// <summary>
        /// The visibility of each counter is its own bool flag, separate from the count text.
        /// Setting a count does not turn on its display, and hiding a count does not clear it.
        /// </summary>
        public bool ShowCountPreCooling {
            get { return (bool)GetValue(ShowCountPreCoolingProperty); }
            set { SetValue(ShowCountPreCoolingProperty, value); }
        }

        public static readonly DependencyProperty ShowCountPreCoolingProperty =
            DependencyProperty.Register("ShowCountPreCooling", typeof(bool), typeof(HVAC_PreCoolingAni), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountPreCoolingPropertyChanged)));
        private static void OnShowCountPreCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            HVAC_PreCoolingAni animationControl = d as HVAC_PreCoolingAni;
            animationControl.model.ShowCountPreCooling = (bool)e.NewValue;
        }

        public bool ShowCountAfterCooling {
            get { return (bool)GetValue(ShowCountAfterCoolingProperty); }
            set { SetValue(ShowCountAfterCoolingProperty, value); }
        }

        public static readonly DependencyProperty ShowCountAfterCoolingProperty =
            DependencyProperty.Register("ShowCountAfterCooling", typeof(bool), typeof(HVAC_PreCoolingAni), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnShowCountAfterCoolingPropertyChanged)));
        private static void OnShowCountAfterCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            HVAC_PreCoolingAni animationControl = d as HVAC_PreCoolingAni;
            animationControl.model.ShowCountAfterCooling = (bool)e.NewValue;
        }

        /// <summary>
        /// InitializeComponent creates the resource dictionary, so the model lookup must come after
        /// it. The as-cast yields null if no "model" resource exists or if it has another type.
        /// </summary>
        public HVAC_PreCoolingAni() {
            this.InitializeComponent();
            this.model = this.Resources["model"] as HVAC_PreCoolingAniModel;
        }
    }
}
