/*
 * Exposes a set of WPF dependency properties and copies each change into a model object kept in
 * the control's own resources, and turns button clicks into plain .NET events. A value set by
 * code, binding or style reaches the property system, which calls the matching static callback.
 * That callback finds the control instance and writes the new value into the model property of the
 * same name, so anything reading that model sees the latest value. The constructor must load the
 * markup before it looks up the model, because every callback relies on that model. Each click
 * handler forwards its sender to one of six events and passes null event arguments.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
namespace Facilities
{
    public partial class HVAC_Animation3 : BaseAnimation
    {
        /// <summary>
        /// Model instance taken from the control's resources in the constructor. Every
        /// property-changed callback writes into it, so it must be non-null before any dependency
        /// property moves off its default.
        /// </summary>
        private HVAC_Animation3Model model;

        #region [Event Handler]

        /// <summary>
        /// Raised only by btnRAOpeningRate_Click, with the clicked element as sender and null
        /// arguments. Subscribers should read nothing from the EventArgs parameter.
        /// </summary>
        public event EventHandler OnRAOpeningRate;
        /// <summary>
        /// Raised only by btnOAOpeningRate_Click. OAOpeningRate itself is never touched by the
        /// click, so a subscriber that wants to change it must set the property, which then reaches
        /// the model through its callback.
        /// </summary>
        public event EventHandler OnOAOpeningRate;
        /// <summary>
        /// The SA opening rate is split into A and B variants, each with its own event, button
        /// handler and dependency property.
        /// </summary>
        public event EventHandler OnSAOpeningRate_A;
        public event EventHandler OnSAOpeningRate_B;
        /// <summary>
        /// Raised by btnRAAirBlower_Click. No dependency property shares this name; RAFan and
        /// IsRunRF reach the model only through their callbacks and raise nothing.
        /// </summary>
        public event EventHandler OnRAAirBlower;
        public event EventHandler OnSAAirBlower;
        #endregion
        /// <summary>
        /// Builds the visual tree first, then caches the model so the static callbacks can reach it
        /// through the instance.
        /// </summary>
        public HVAC_Animation3()
        {
            // InitializeComponent loads the markup that fills the Resources dictionary. Looking up
            // "model" before this call would find nothing.
            this.InitializeComponent();
            // The as cast yields null, not an exception, when the key is missing or holds another
            // type. In that case the first property callback throws a NullReferenceException when
            // it writes to owner.model.
            this.model = this.Resources["model"] as HVAC_Animation3Model;
        }

        #region [Property]
        /// <summary>
        /// The CLR wrapper only calls GetValue and SetValue. Bindings and styles go straight to the
        /// property system and skip the wrapper, so any reaction to a change belongs in the
        /// callback, not in this setter.
        /// </summary>
        public string OPMode
        {
            get { return (string)GetValue(OPModeProperty); }
            set { SetValue(OPModeProperty, value); }
        }
        /// <summary>
        /// Registered with an empty-string default and OnOPModePropertyChanged. WPF runs the
        /// callback only when the effective value changes, never for the default itself, so the
        /// model keeps its own initial value until the first real change.
        /// </summary>
        public static readonly DependencyProperty OPModeProperty =
        DependencyProperty.Register("OPMode", typeof(string), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnOPModePropertyChanged)));

        /// <summary>
        /// EAOpeningRate has no matching event or button handler here; it only flows into the
        /// model.
        /// </summary>
        public int EAOpeningRate
        {
            get { return (int)GetValue(EAOpeningRateProperty); }
            set { SetValue(EAOpeningRateProperty, value); }
        }
        /// <summary>
        /// Example: setting EAOpeningRate from 0 to 35 calls the callback with NewValue 35, and
        /// model.EAOpeningRate becomes 35. Setting 35 again calls nothing. No range check exists,
        /// so -5 or 250 pass through unchanged.
        /// </summary>
        public static readonly DependencyProperty EAOpeningRateProperty =
        DependencyProperty.Register("EAOpeningRate", typeof(int), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(0, new PropertyChangedCallback(OnEAOpeningRatePropertyChanged)));

        public int RAOpeningRate
        {
            get { return (int)GetValue(RAOpeningRateProperty); }
            set { SetValue(RAOpeningRateProperty, value); }
        }
        public static readonly DependencyProperty RAOpeningRateProperty =
        DependencyProperty.Register("RAOpeningRate", typeof(int), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(0, new PropertyChangedCallback(OnRAOpeningRatePropertyChanged)));

        /// <summary>
        /// MAOpeningRate, like EAOpeningRate, is fed to the model only and has no click event.
        /// </summary>
        public int MAOpeningRate
        {
            get { return (int)GetValue(MAOpeningRateProperty); }
            set { SetValue(MAOpeningRateProperty, value); }
        }
        public static readonly DependencyProperty MAOpeningRateProperty =
        DependencyProperty.Register("MAOpeningRate", typeof(int), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(0, new PropertyChangedCallback(OnMAOpeningRatePropertyChanged)));

        public int OAOpeningRate
        {
            get { return (int)GetValue(OAOpeningRateProperty); }
            set { SetValue(OAOpeningRateProperty, value); }
        }
        public static readonly DependencyProperty OAOpeningRateProperty =
        DependencyProperty.Register("OAOpeningRate", typeof(int), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(0, new PropertyChangedCallback(OnOAOpeningRatePropertyChanged)));

        public int SA_AOpeningRate
        {
            get { return (int)GetValue(SA_AOpeningRateProperty); }
            set { SetValue(SA_AOpeningRateProperty, value); }
        }
        public static readonly DependencyProperty SA_AOpeningRateProperty =
        DependencyProperty.Register("SA_AOpeningRate", typeof(int), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(0, new PropertyChangedCallback(OnSA_AOpeningRatePropertyChanged)));

        public int SA_BOpeningRate
        {
            get { return (int)GetValue(SA_BOpeningRateProperty); }
            set { SetValue(SA_BOpeningRateProperty, value); }
        }
        public static readonly DependencyProperty SA_BOpeningRateProperty =
        DependencyProperty.Register("SA_BOpeningRate", typeof(int), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(0, new PropertyChangedCallback(OnSA_BOpeningRatePropertyChanged)));

        /// <summary>
        /// RAFan and SAFan are ints, while IsRunRF and IsRunSF below are separate bools. Each
        /// reaches the model through its own callback, and nothing in this class keeps the pairs
        /// consistent.
        /// </summary>
        public int RAFan
        {
            get { return (int)GetValue(RAFanProperty); }
            set { SetValue(RAFanProperty, value); }
        }
        public static readonly DependencyProperty RAFanProperty =
        DependencyProperty.Register("RAFan", typeof(int), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(0, new PropertyChangedCallback(OnRAFanPropertyChanged)));

        public int SAFan
        {
            get { return (int)GetValue(SAFanProperty); }
            set { SetValue(SAFanProperty, value); }
        }
        public static readonly DependencyProperty SAFanProperty =
        DependencyProperty.Register("SAFan", typeof(int), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(0, new PropertyChangedCallback(OnSAFanPropertyChanged)));

        /// <summary>
        /// The bool flags default to false, so setting one to false before any true value raises no
        /// callback and leaves the model unchanged.
        /// </summary>
        public bool IsRunSF
        {
            get { return (bool)GetValue(IsRunSFProperty); }
            set { SetValue(IsRunSFProperty, value); }
        }
        public static readonly DependencyProperty IsRunSFProperty =
        DependencyProperty.Register("IsRunSF", typeof(bool), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsRunSFPropertyChanged)));

        public bool IsRunRF
        {
            get { return (bool)GetValue(IsRunRFProperty); }
            set { SetValue(IsRunRFProperty, value); }
        }
        public static readonly DependencyProperty IsRunRFProperty =
        DependencyProperty.Register("IsRunRF", typeof(bool), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsRunRFPropertyChanged)));

        public bool IsRunHeatExchange
        {
            get { return (bool)GetValue(IsRunHeatExchangeProperty); }
            set { SetValue(IsRunHeatExchangeProperty, value); }
        }
        public static readonly DependencyProperty IsRunHeatExchangeProperty =
        DependencyProperty.Register("IsRunHeatExchange", typeof(bool), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsRunHeatExchangePropertyChanged)));

        public bool IsOnHumi1
        {
            get { return (bool)GetValue(IsOnHumi1Property); }
            set { SetValue(IsOnHumi1Property, value); }
        }
        public static readonly DependencyProperty IsOnHumi1Property =
        DependencyProperty.Register("IsOnHumi1", typeof(bool), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOnHumi1PropertyChanged)));

        public bool IsOnHumi2
        {
            get { return (bool)GetValue(IsOnHumi2Property); }
            set { SetValue(IsOnHumi2Property, value); }
        }
        public static readonly DependencyProperty IsOnHumi2Property =
        DependencyProperty.Register("IsOnHumi2", typeof(bool), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOnHumi2PropertyChanged)));

        /// <summary>
        /// The Temp and Humi values are strings, so the control does no parsing, rounding or unit
        /// handling. Whatever text the caller sets goes to the model as is.
        /// </summary>
        public string OATemp
        {
            get { return (string)GetValue(OATempProperty); }
            set { SetValue(OATempProperty, value); }
        }
        /// <summary>
        /// The default is string.Empty, but null is still accepted. Changing "" to null runs the
        /// callback with NewValue null, and the model receives null.
        /// </summary>
        public static readonly DependencyProperty OATempProperty =
        DependencyProperty.Register("OATemp", typeof(string), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnOATempPropertyChanged)));

        public string OAHumi
        {
            get { return (string)GetValue(OAHumiProperty); }
            set { SetValue(OAHumiProperty, value); }
        }
        public static readonly DependencyProperty OAHumiProperty =
        DependencyProperty.Register("OAHumi", typeof(string), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnOAHumiPropertyChanged)));

        public string SATemp
        {
            get { return (string)GetValue(SATempProperty); }
            set { SetValue(SATempProperty, value); }
        }
        public static readonly DependencyProperty SATempProperty =
        DependencyProperty.Register("SATemp", typeof(string), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnSATempPropertyChanged)));

        public string SAHumi
        {
            get { return (string)GetValue(SAHumiProperty); }
            set { SetValue(SAHumiProperty, value); }
        }
        public static readonly DependencyProperty SAHumiProperty =
        DependencyProperty.Register("SAHumi", typeof(string), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnSAHumiPropertyChanged)));

        public string EATemp
        {
            get { return (string)GetValue(EATempProperty); }
            set { SetValue(EATempProperty, value); }
        }
        public static readonly DependencyProperty EATempProperty =
        DependencyProperty.Register("EATemp", typeof(string), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnEATempPropertyChanged)));

        public string EAHumi
        {
            get { return (string)GetValue(EAHumiProperty); }
            set { SetValue(EAHumiProperty, value); }
        }
        public static readonly DependencyProperty EAHumiProperty =
        DependencyProperty.Register("EAHumi", typeof(string), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnEAHumiPropertyChanged)));

        public string RATemp
        {
            get { return (string)GetValue(RATempProperty); }
            set { SetValue(RATempProperty, value); }
        }
        public static readonly DependencyProperty RATempProperty =
        DependencyProperty.Register("RATemp", typeof(string), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnRATempPropertyChanged)));

        public string RAHumi
        {
            get { return (string)GetValue(RAHumiProperty); }
            set { SetValue(RAHumiProperty, value); }
        }
        public static readonly DependencyProperty RAHumiProperty =
        DependencyProperty.Register("RAHumi", typeof(string), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnRAHumiPropertyChanged)));

        public string MATemp
        {
            get { return (string)GetValue(MATempProperty); }
            set { SetValue(MATempProperty, value); }
        }
        public static readonly DependencyProperty MATempProperty =
        DependencyProperty.Register("MATemp", typeof(string), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnMATempPropertyChanged)));

        public string MAHumi
        {
            get { return (string)GetValue(MAHumiProperty); }
            set { SetValue(MAHumiProperty, value); }
        }
        public static readonly DependencyProperty MAHumiProperty =
        DependencyProperty.Register("MAHumi", typeof(string), typeof(HVAC_Animation3), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnMAHumiPropertyChanged)));
        // Value Changed CallBack
        private static void OnOPModePropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // Every callback follows this pattern: d is the instance whose property changed,
            // because each property is registered with this class as owner type. The static method
            // may read the private model field because it sits in the same class.
            var owner = d as HVAC_Animation3;
            // The cast on NewValue cannot fail here, because the property system rejects values
            // that are not of the registered type before any callback runs.
            owner.model.OPMode = (string)e.NewValue;
        }
        private static void OnEAOpeningRatePropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            // The unboxing cast to int matches the registered type int; registering the property
            // as another numeric type would make this line throw.
            owner.model.EAOpeningRate = (int)e.NewValue;
        }
        private static void OnRAOpeningRatePropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.RAOpeningRate = (int)e.NewValue;
        }
        private static void OnMAOpeningRatePropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.MAOpeningRate = (int)e.NewValue;
        }
        private static void OnOAOpeningRatePropertyChanged(DependencyObject d,
           DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.OAOpeningRate = (int)e.NewValue;
        }
        private static void OnSA_AOpeningRatePropertyChanged(DependencyObject d,
           DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.SA_AOpeningRate = (int)e.NewValue;
        }
        private static void OnSA_BOpeningRatePropertyChanged(DependencyObject d,
           DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.SA_BOpeningRate = (int)e.NewValue;
        }
        private static void OnRAFanPropertyChanged(DependencyObject d,
           DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            // RAFan goes to model.RAFan only; the RA air blower button and its event are unrelated
            // to this value in this class.
            owner.model.RAFan = (int)e.NewValue;
        }
        private static void OnSAFanPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.SAFan = (int)e.NewValue;
        }
        private static void OnIsRunSFPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            // Since callbacks run only on change, toggling IsRunSF true then false sends exactly
            // two writes to the model.
            owner.model.IsRunSF = (bool)e.NewValue;
        }
        private static void OnIsRunRFPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.IsRunRF = (bool)e.NewValue;
        }
        private static void OnIsRunHeatExchangePropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.IsRunHeatExchange = (bool)e.NewValue;
        }
        private static void OnIsOnHumi1PropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.IsOnHumi1 = (bool)e.NewValue;
        }
        private static void OnIsOnHumi2PropertyChanged(DependencyObject d,
           DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.IsOnHumi2 = (bool)e.NewValue;
        }
        private static void OnOATempPropertyChanged(DependencyObject d,
         DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            // Each value crosses one level only: dependency property to model. Changes made
            // directly on the model do not flow back into these properties.
            owner.model.OATemp = (string)e.NewValue;
        }
        private static void OnOAHumiPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.OAHumi = (string)e.NewValue;
        }
        private static void OnSATempPropertyChanged(DependencyObject d,
           DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.SATemp = (string)e.NewValue;
        }
        private static void OnSAHumiPropertyChanged(DependencyObject d,
           DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.SAHumi = (string)e.NewValue;
        }
        private static void OnEATempPropertyChanged(DependencyObject d,
           DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.EATemp = (string)e.NewValue;
        }
        private static void OnEAHumiPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.EAHumi = (string)e.NewValue;
        }
        private static void OnRATempPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.RATemp = (string)e.NewValue;
        }
        private static void OnRAHumiPropertyChanged(DependencyObject d,
          DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.RAHumi = (string)e.NewValue;
        }
        private static void OnMATempPropertyChanged(DependencyObject d,
         DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            owner.model.MATemp = (string)e.NewValue;
        }
        private static void OnMAHumiPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_Animation3;
            // This is the last callback; every registered property has exactly one callback here,
            // and each writes one model member.
            owner.model.MAHumi = (string)e.NewValue;
        }
        #endregion
        /// <summary>
        /// The six click handlers share one shape: check for subscribers, then raise with the
        /// original sender. They set no property and touch no model.
        /// </summary>
        private void btnRAOpeningRate_Click(object sender, RoutedEventArgs e)
        {
            // Skips raising when nothing is subscribed, since invoking a null delegate would
            // throw.
            if (OnRAOpeningRate != null)
            {
                // Passes null rather than EventArgs.Empty, so a handler that dereferences e will
                // throw.
                OnRAOpeningRate(sender, null);
            }
        }
        /// <summary>
        /// Forwards a click to OnRAAirBlower the same way. Any change to the fan state must come
        /// back through RAFan or IsRunRF.
        /// </summary>
        private void btnRAAirBlower_Click(object sender, RoutedEventArgs e)
        {
            if (OnRAAirBlower != null)
            {
                OnRAAirBlower(sender, null);
            }
        }
        /// <summary>
        /// Forwards a click to OnOAOpeningRate with the clicked element as sender, so one
        /// subscriber can tell which element was pressed if it is shared.
        /// </summary>
        private void btnOAOpeningRate_Click(object sender, RoutedEventArgs e)
        {
            if (OnOAOpeningRate != null)
            {
                OnOAOpeningRate(sender, null);
            }
        }
        /// <summary>
        /// Raises OnSAOpeningRate_A. It is kept apart from the B handler so each variant can have
        /// its own subscriber.
        /// </summary>
        private void btnSAOpeningRate_A_Click(object sender, RoutedEventArgs e)
        {
            if (OnSAOpeningRate_A != null)
            {
                OnSAOpeningRate_A(sender, null);
            }
        }
        /// <summary>
        /// Raises OnSAOpeningRate_B with null arguments; the matching property, SA_BOpeningRate, is
        /// updated only by callers setting it.
        /// </summary>
        private void btnSAOpeningRate_B_Click(object sender, RoutedEventArgs e)
        {
            if (OnSAOpeningRate_B != null)
            {
                OnSAOpeningRate_B(sender, null);
            }
        }
        /// <summary>
        /// Raises OnSAAirBlower, the last of the six events. With no subscriber, the click has no
        /// effect at all.
        /// </summary>
        private void btnSAAirBlower_Click(object sender, RoutedEventArgs e)
        {
            if (OnSAAirBlower != null)
            {
                OnSAAirBlower(sender, null);
            }
        }
    }
}
