/*
 * Exposes one schematic control's readings and on/off states as WPF dependency properties and
 * mirrors every change into a BrireRixnewModel held by the control. There are forty-two
 * properties: eighteen strings (AO1–AO8, OPMode, Temp1–Temp4, OATemp, Humi1–Humi4) and twenty-four
 * bool flags (the FAN, Damper and OAFAN groups). When WPF sees a property's value change, that
 * property's static callback copies the new value to the model member of the same name. The
 * constructor loads the markup, then takes the model from the control's resources, then merges the
 * language dictionary. Every callback needs the model to be assigned by that point.
 */
using HVACControlLibrary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Facilities
{
    /// <summary>
    /// BrireRixnew.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class BrireRixnew : BaseAnimation, IComponentConnector
    {
        /// <summary>
        /// Target of every property-changed callback below, assigned once in the constructor from
        /// the "model" resource. The callbacks dereference it without a null check, so it must be
        /// non-null before any of the registered properties changes value. GetModel hands out this
        /// same instance, so outside code and the callbacks write to one shared object.
        /// </summary>
        private BrireRixnewModel model;

        /// <summary>
        /// The string passed to Register ("AO1") must stay identical to the CLR wrapper's name (AO1
        /// below), because XAML attributes and bindings find the property by that registered name.
        /// The default "0%" is only what GetValue returns before anything is set. WPF does not
        /// raise the callback for a default, so the model starts from its own values until the
        /// first real change.
        /// </summary>
        public static readonly DependencyProperty IsAO1property =
           DependencyProperty.Register("AO1", typeof(string), typeof(BrireRixnew),
               new FrameworkPropertyMetadata("0%", new PropertyChangedCallback(IsAO1PropertyChanged)));

        public static readonly DependencyProperty IsAO2property =
           DependencyProperty.Register("AO2", typeof(string), typeof(BrireRixnew),
               new FrameworkPropertyMetadata("0%", new PropertyChangedCallback(IsAO2PropertyChanged)));

        public static readonly DependencyProperty IsAO3property =
           DependencyProperty.Register("AO3", typeof(string), typeof(BrireRixnew),
               new FrameworkPropertyMetadata("0%", new PropertyChangedCallback(IsAO3PropertyChanged)));

        public static readonly DependencyProperty IsAO4property =
           DependencyProperty.Register("AO4", typeof(string), typeof(BrireRixnew),
               new FrameworkPropertyMetadata("0%", new PropertyChangedCallback(IsAO4PropertyChanged)));

        public static readonly DependencyProperty IsAO5property =
           DependencyProperty.Register("AO5", typeof(string), typeof(BrireRixnew),
               new FrameworkPropertyMetadata("0%", new PropertyChangedCallback(IsAO5PropertyChanged)));

        public static readonly DependencyProperty IsAO6property =
           DependencyProperty.Register("AO6", typeof(string), typeof(BrireRixnew),
               new FrameworkPropertyMetadata("0%", new PropertyChangedCallback(IsAO6PropertyChanged)));

        public static readonly DependencyProperty IsAO7property =
           DependencyProperty.Register("AO7", typeof(string), typeof(BrireRixnew),
               new FrameworkPropertyMetadata("0%", new PropertyChangedCallback(IsAO7PropertyChanged)));

        public static readonly DependencyProperty IsAO8property =
           DependencyProperty.Register("AO8", typeof(string), typeof(BrireRixnew),
               new FrameworkPropertyMetadata("0%", new PropertyChangedCallback(IsAO8PropertyChanged)));

        /// <summary>
        /// The default "unknown" works like the "0%" defaults above. Reading OPMode before any
        /// assignment yields "unknown", but model.OPMode receives nothing until a different value
        /// is set.
        /// </summary>
        public static readonly DependencyProperty IsOPModeproperty =
          DependencyProperty.Register("OPMode", typeof(string), typeof(BrireRixnew),
              new FrameworkPropertyMetadata("unknown", new PropertyChangedCallback(IsOPModePropertyChanged)));

        /// <summary>
        /// Start of the bool flags, all defaulting to false. Setting one to false first changes
        /// nothing and fires no callback. The first true assignment is the earliest point at which
        /// the model member is written.
        /// </summary>
        public static readonly DependencyProperty IsAO1FANproperty =
        DependencyProperty.Register("AO1FAN", typeof(bool), typeof(BrireRixnew),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsAO1FANPropertyChanged)));

        public static readonly DependencyProperty IsAO2FANproperty =
        DependencyProperty.Register("AO2FAN", typeof(bool), typeof(BrireRixnew),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsAO2FANPropertyChanged)));

        public static readonly DependencyProperty IsAO3FANproperty =
        DependencyProperty.Register("AO3FAN", typeof(bool), typeof(BrireRixnew),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsAO3FANPropertyChanged)));

        public static readonly DependencyProperty IsAO4FANproperty =
        DependencyProperty.Register("AO4FAN", typeof(bool), typeof(BrireRixnew),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsAO4FANPropertyChanged)));

        public static readonly DependencyProperty IsAO5FANproperty =
        DependencyProperty.Register("AO5FAN", typeof(bool), typeof(BrireRixnew),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsAO5FANPropertyChanged)));

        public static readonly DependencyProperty IsAO6FANproperty =
        DependencyProperty.Register("AO6FAN", typeof(bool), typeof(BrireRixnew),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsAO6FANPropertyChanged)));

        public static readonly DependencyProperty IsAO7FANproperty =
        DependencyProperty.Register("AO7FAN", typeof(bool), typeof(BrireRixnew),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsAO7FANPropertyChanged)));

        public static readonly DependencyProperty IsAO8FANproperty =
        DependencyProperty.Register("AO8FAN", typeof(bool), typeof(BrireRixnew),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsAO8FANPropertyChanged)));

        /// <summary>
        /// The OA and EA Damper flags, four of each, follow the same bool pattern as the FAN flags.
        /// Each one maps one-to-one to its own model member.
        /// </summary>
        public static readonly DependencyProperty IsOA1Damperproperty =
        DependencyProperty.Register("OA1Damper", typeof(bool), typeof(BrireRixnew),
        new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOA1DamperPropertyChanged)));

        public static readonly DependencyProperty IsOA2Damperproperty =
        DependencyProperty.Register("OA2Damper", typeof(bool), typeof(BrireRixnew),
        new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOA2DamperPropertyChanged)));

        public static readonly DependencyProperty IsOA3Damperproperty =
        DependencyProperty.Register("OA3Damper", typeof(bool), typeof(BrireRixnew),
        new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOA3DamperPropertyChanged)));

        public static readonly DependencyProperty IsOA4Damperproperty =
        DependencyProperty.Register("OA4Damper", typeof(bool), typeof(BrireRixnew),
        new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOA4DamperPropertyChanged)));

        public static readonly DependencyProperty IsEA1Damperproperty =
        DependencyProperty.Register("EA1Damper", typeof(bool), typeof(BrireRixnew),
        new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsEA1DamperPropertyChanged)));

        public static readonly DependencyProperty IsEA2Damperproperty =
        DependencyProperty.Register("EA2Damper", typeof(bool), typeof(BrireRixnew),
        new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsEA2DamperPropertyChanged)));

        public static readonly DependencyProperty IsEA3Damperproperty =
        DependencyProperty.Register("EA3Damper", typeof(bool), typeof(BrireRixnew),
        new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsEA3DamperPropertyChanged)));

        public static readonly DependencyProperty IsEA4Damperproperty =
        DependencyProperty.Register("EA4Damper", typeof(bool), typeof(BrireRixnew),
        new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsEA4DamperPropertyChanged)));

        /// <summary>
        /// The OAFAN flags come in two series, suffix _1 (this one and the next three) and suffix
        /// _2. Each of the eight is registered and forwarded independently.
        /// </summary>
        public static readonly DependencyProperty IsOAFAN1_1property =
        DependencyProperty.Register("OAFAN1_1", typeof(bool), typeof(BrireRixnew),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOAFAN1_1PropertyChanged)));

        public static readonly DependencyProperty IsOAFAN2_1property =
        DependencyProperty.Register("OAFAN2_1", typeof(bool), typeof(BrireRixnew),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOAFAN2_1PropertyChanged)));

        public static readonly DependencyProperty IsOAFAN3_1property =
        DependencyProperty.Register("OAFAN3_1", typeof(bool), typeof(BrireRixnew),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOAFAN3_1PropertyChanged)));

        public static readonly DependencyProperty IsOAFAN4_1property =
        DependencyProperty.Register("OAFAN4_1", typeof(bool), typeof(BrireRixnew),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOAFAN4_1PropertyChanged)));

        /// <summary>
        /// The first of the _2 series. Although the names pair up with the _1 series, nothing here
        /// links OAFAN1_2 to OAFAN1_1, so setting one leaves the other untouched.
        /// </summary>
        public static readonly DependencyProperty IsOAFAN1_2property =
        DependencyProperty.Register("OAFAN1_2", typeof(bool), typeof(BrireRixnew),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOAFAN1_2PropertyChanged)));

        public static readonly DependencyProperty IsOAFAN2_2property =
        DependencyProperty.Register("OAFAN2_2", typeof(bool), typeof(BrireRixnew),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOAFAN2_2PropertyChanged)));

        public static readonly DependencyProperty IsOAFAN3_2property =
        DependencyProperty.Register("OAFAN3_2", typeof(bool), typeof(BrireRixnew),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOAFAN3_2PropertyChanged)));

        public static readonly DependencyProperty IsOAFAN4_2property =
        DependencyProperty.Register("OAFAN4_2", typeof(bool), typeof(BrireRixnew),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsOAFAN4_2PropertyChanged)));

        /// <summary>
        /// The Temp values are plain strings with a unit suffix in the default ("0.0℃"). No parsing
        /// or number formatting happens in this control. Whatever text is set, including null, is
        /// passed to the model as it is.
        /// </summary>
        public static readonly DependencyProperty IsTemp1property =
        DependencyProperty.Register("Temp1", typeof(string), typeof(BrireRixnew),
        new FrameworkPropertyMetadata("0.0℃", new PropertyChangedCallback(OnIsTemp1PropertyChanged)));

        public static readonly DependencyProperty IsTemp2property =
        DependencyProperty.Register("Temp2", typeof(string), typeof(BrireRixnew),
        new FrameworkPropertyMetadata("0.0℃", new PropertyChangedCallback(OnIsTemp2PropertyChanged)));

        public static readonly DependencyProperty IsTemp3property =
        DependencyProperty.Register("Temp3", typeof(string), typeof(BrireRixnew),
        new FrameworkPropertyMetadata("0.0℃", new PropertyChangedCallback(OnIsTemp3PropertyChanged)));

        public static readonly DependencyProperty IsTemp4property =
        DependencyProperty.Register("Temp4", typeof(string), typeof(BrireRixnew),
        new FrameworkPropertyMetadata("0.0℃", new PropertyChangedCallback(OnIsTemp4PropertyChanged)));

        /// <summary>
        /// OATemp shares the Temp defaults and handling but stands outside the numbered Temp1–Temp4
        /// series.
        /// </summary>
        public static readonly DependencyProperty IsOATempproperty =
        DependencyProperty.Register("OATemp", typeof(string), typeof(BrireRixnew),
        new FrameworkPropertyMetadata("0.0℃", new PropertyChangedCallback(OnIsOATempPropertyChanged)));

        /// <summary>
        /// The Humi defaults carry a percent suffix ("0.0%"), unlike the "0%" of the AO values.
        /// Like the others, this default never reaches the model by itself.
        /// </summary>
        public static readonly DependencyProperty IsHumi1property =
        DependencyProperty.Register("Humi1", typeof(string), typeof(BrireRixnew),
        new FrameworkPropertyMetadata("0.0%", new PropertyChangedCallback(OnIsHumi1PropertyChanged)));

        public static readonly DependencyProperty IsHumi2property =
        DependencyProperty.Register("Humi2", typeof(string), typeof(BrireRixnew),
        new FrameworkPropertyMetadata("0.0%", new PropertyChangedCallback(OnIsHumi2PropertyChanged)));

        public static readonly DependencyProperty IsHumi3property =
        DependencyProperty.Register("Humi3", typeof(string), typeof(BrireRixnew),
        new FrameworkPropertyMetadata("0.0%", new PropertyChangedCallback(OnIsHumi3PropertyChanged)));

        public static readonly DependencyProperty IsHumi4property =
        DependencyProperty.Register("Humi4", typeof(string), typeof(BrireRixnew),
        new FrameworkPropertyMetadata("0.0%", new PropertyChangedCallback(OnIsHumi4PropertyChanged)));

        private static void IsAO1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast always succeeds, because the property is registered only for BrireRixnew.
            BrireRixnew schematic = d as BrireRixnew;
            // Example: a binding sets AO1 to "45%". The stored value changes from "0%", so WPF
            // calls this method with NewValue "45%", and model.AO1 becomes "45%". Setting "45%"
            // again raises no callback. If model were still null, which happens when the "model"
            // resource is missing or of another type, this line would throw
            // NullReferenceException.
            schematic.model.AO1 = (string)e.NewValue;
        }

        private static void IsAO2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            // Every callback follows this two-step shape: cast the sender, then assign to the
            // matching model member. A new property needs all three pieces (the registration, this
            // kind of callback, and the model member) kept under the same name.
            schematic.model.AO2 = (string)e.NewValue;
        }

        private static void IsAO3PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.AO3 = (string)e.NewValue;
        }

        private static void IsAO4PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.AO4 = (string)e.NewValue;
        }

        private static void IsAO5PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.AO5 = (string)e.NewValue;
        }

        private static void IsAO6PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.AO6 = (string)e.NewValue;
        }

        private static void IsAO7PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.AO7 = (string)e.NewValue;
        }

        private static void IsAO8PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.AO8 = (string)e.NewValue;
        }

        private static void IsOPModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            // The string cast accepts null, so assigning OPMode = null passes null to the model
            // rather than falling back to "unknown".
            schematic.model.OPMode = (string)e.NewValue;
        }

        private static void OnIsAO1FANPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            // The bool cast cannot see null here. The property is registered as bool, and WPF
            // rejects values of any other type before this callback runs.
            schematic.model.AO1FAN = (bool)e.NewValue;
        }

        private static void OnIsAO2FANPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.AO2FAN = (bool)e.NewValue;
        }

        private static void OnIsAO3FANPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.AO3FAN = (bool)e.NewValue;
        }

        private static void OnIsAO4FANPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.AO4FAN = (bool)e.NewValue;
        }

        private static void OnIsAO5FANPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.AO5FAN = (bool)e.NewValue;
        }

        private static void OnIsAO6FANPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.AO6FAN = (bool)e.NewValue;
        }

        private static void OnIsAO7FANPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.AO7FAN = (bool)e.NewValue;
        }

        private static void OnIsAO8FANPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.AO8FAN = (bool)e.NewValue;
        }

        private static void OnIsOA1DamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            // Changing a damper flag only updates the model. No code in this class writes other
            // flags or values in response.
            schematic.model.OA1Damper = (bool)e.NewValue;
        }

        private static void OnIsOA2DamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.OA2Damper = (bool)e.NewValue;
        }

        private static void OnIsOA3DamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.OA3Damper = (bool)e.NewValue;
        }

        private static void OnIsOA4DamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.OA4Damper = (bool)e.NewValue;
        }

        private static void OnIsEA1DamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.EA1Damper = (bool)e.NewValue;
        }

        private static void OnIsEA2DamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.EA2Damper = (bool)e.NewValue;
        }

        private static void OnIsEA3DamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.EA3Damper = (bool)e.NewValue;
        }

        private static void OnIsEA4DamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.EA4Damper = (bool)e.NewValue;
        }

        private static void OnIsOAFAN1_1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            // The callback fires on the UI thread that owns this control, because WPF dependency
            // properties can be set only from that thread. The model write therefore happens on
            // that thread as well.
            schematic.model.OAFAN1_1 = (bool)e.NewValue;
        }

        private static void OnIsOAFAN2_1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.OAFAN2_1 = (bool)e.NewValue;
        }

        private static void OnIsOAFAN3_1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.OAFAN3_1 = (bool)e.NewValue;
        }

        private static void OnIsOAFAN4_1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.OAFAN4_1 = (bool)e.NewValue;
        }

        private static void OnIsOAFAN1_2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.OAFAN1_2 = (bool)e.NewValue;
        }

        private static void OnIsOAFAN2_2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.OAFAN2_2 = (bool)e.NewValue;
        }

        private static void OnIsOAFAN3_2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.OAFAN3_2 = (bool)e.NewValue;
        }

        private static void OnIsOAFAN4_2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.OAFAN4_2 = (bool)e.NewValue;
        }

        private static void OnIsTemp1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            // Temp1 is stored as text, so a value such as "21.5℃" reaches model.Temp1 unchanged.
            // No range check or conversion is applied.
            schematic.model.Temp1 = (string)e.NewValue;
        }

        private static void OnIsTemp2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.Temp2 = (string)e.NewValue;
        }

        private static void OnIsTemp3PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.Temp3 = (string)e.NewValue;
        }

        private static void OnIsTemp4PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.Temp4 = (string)e.NewValue;
        }

        private static void OnIsOATempPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.OATemp = (string)e.NewValue;
        }

        private static void OnIsHumi1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            // Humi1 follows the Temp pattern exactly: string in, same string to the model, with no
            // validation of the percent suffix or the number.
            schematic.model.Humi1 = (string)e.NewValue;
        }

        private static void OnIsHumi2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.Humi2 = (string)e.NewValue;
        }

        private static void OnIsHumi3PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            schematic.model.Humi3 = (string)e.NewValue;
        }

        private static void OnIsHumi4PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixnew schematic = d as BrireRixnew;
            // This is the last of the forty-two forwarding callbacks. Each registered property has
            // exactly one of them, and none of them reads any other property.
            schematic.model.Humi4 = (string)e.NewValue;
        }

        /// <summary>
        /// The CLR wrappers only call GetValue and SetValue. XAML and bindings set the dependency
        /// property directly and skip these accessors, so any logic placed in a setter here would
        /// be bypassed; that logic belongs in the callbacks.
        /// </summary>
        public string AO1
        {
            get { return (string)GetValue(IsAO1property); }
            // Assigning through this setter reaches IsAO1PropertyChanged only when the new value
            // differs from the current one. Example: AO1 = "0%" on a fresh control leaves the
            // model untouched.
            set { SetValue(IsAO1property, value); }
        }

        public string AO2
        {
            get { return (string)GetValue(IsAO2property); }
            set { SetValue(IsAO2property, value); }
        }

        public string AO3
        {
            get { return (string)GetValue(IsAO3property); }
            set { SetValue(IsAO3property, value); }
        }

        public string AO4
        {
            get { return (string)GetValue(IsAO4property); }
            set { SetValue(IsAO4property, value); }
        }

        public string AO5
        {
            get { return (string)GetValue(IsAO5property); }
            set { SetValue(IsAO5property, value); }
        }

        public string AO6
        {
            get { return (string)GetValue(IsAO6property); }
            set { SetValue(IsAO6property, value); }
        }

        public string AO7
        {
            get { return (string)GetValue(IsAO7property); }
            set { SetValue(IsAO7property, value); }
        }

        public string AO8
        {
            get { return (string)GetValue(IsAO8property); }
            set { SetValue(IsAO8property, value); }
        }

        /// <summary>
        /// Reading OPMode returns the dependency property's value, not model.OPMode. Writes made
        /// directly to the model through GetModel are never copied back here, so the two can
        /// differ.
        /// </summary>
        public string OPMode
        {
            get { return (string)GetValue(IsOPModeproperty); }
            set { SetValue(IsOPModeproperty, value); }
        }

        /// <summary>
        /// The bool wrappers unbox the stored value. Because the default is false, the getter
        /// always returns a bool even before any assignment.
        /// </summary>
        public bool AO1FAN
        {
            get { return (bool)GetValue(IsAO1FANproperty); }
            set { SetValue(IsAO1FANproperty, value); }
        }

        public bool AO2FAN
        {
            get { return (bool)GetValue(IsAO2FANproperty); }
            set { SetValue(IsAO2FANproperty, value); }
        }

        public bool AO3FAN
        {
            get { return (bool)GetValue(IsAO3FANproperty); }
            set { SetValue(IsAO3FANproperty, value); }
        }

        public bool AO4FAN
        {
            get { return (bool)GetValue(IsAO4FANproperty); }
            set { SetValue(IsAO4FANproperty, value); }
        }

        public bool AO5FAN
        {
            get { return (bool)GetValue(IsAO5FANproperty); }
            set { SetValue(IsAO5FANproperty, value); }
        }

        public bool AO6FAN
        {
            get { return (bool)GetValue(IsAO6FANproperty); }
            set { SetValue(IsAO6FANproperty, value); }
        }

        public bool AO7FAN
        {
            get { return (bool)GetValue(IsAO7FANproperty); }
            set { SetValue(IsAO7FANproperty, value); }
        }

        public bool AO8FAN
        {
            get { return (bool)GetValue(IsAO8FANproperty); }
            set { SetValue(IsAO8FANproperty, value); }
        }

        /// <summary>
        /// The damper wrappers follow the same rules as the FAN ones: the getter reads the
        /// dependency property, and the model is updated only on a real change.
        /// </summary>
        public bool OA1Damper
        {
            get { return (bool)GetValue(IsOA1Damperproperty); }
            set { SetValue(IsOA1Damperproperty, value); }
        }

        public bool OA2Damper
        {
            get { return (bool)GetValue(IsOA2Damperproperty); }
            set { SetValue(IsOA2Damperproperty, value); }
        }

        public bool OA3Damper
        {
            get { return (bool)GetValue(IsOA3Damperproperty); }
            set { SetValue(IsOA3Damperproperty, value); }
        }

        public bool OA4Damper
        {
            get { return (bool)GetValue(IsOA4Damperproperty); }
            set { SetValue(IsOA4Damperproperty, value); }
        }

        public bool EA1Damper
        {
            get { return (bool)GetValue(IsEA1Damperproperty); }
            set { SetValue(IsEA1Damperproperty, value); }
        }

        public bool EA2Damper
        {
            get { return (bool)GetValue(IsEA2Damperproperty); }
            set { SetValue(IsEA2Damperproperty, value); }
        }

        public bool EA3Damper
        {
            get { return (bool)GetValue(IsEA3Damperproperty); }
            set { SetValue(IsEA3Damperproperty, value); }
        }

        public bool EA4Damper
        {
            get { return (bool)GetValue(IsEA4Damperproperty); }
            set { SetValue(IsEA4Damperproperty, value); }
        }

        /// <summary>
        /// The OAFAN wrappers expose each of the eight flags separately. No combined or derived
        /// flag for the pairs exists in this class.
        /// </summary>
        public bool OAFAN1_1
        {
            get { return (bool)GetValue(IsOAFAN1_1property); }
            set { SetValue(IsOAFAN1_1property, value); }
        }

        public bool OAFAN2_1
        {
            get { return (bool)GetValue(IsOAFAN2_1property); }
            set { SetValue(IsOAFAN2_1property, value); }
        }

        public bool OAFAN3_1
        {
            get { return (bool)GetValue(IsOAFAN3_1property); }
            set { SetValue(IsOAFAN3_1property, value); }
        }

        public bool OAFAN4_1
        {
            get { return (bool)GetValue(IsOAFAN4_1property); }
            set { SetValue(IsOAFAN4_1property, value); }
        }

        public bool OAFAN1_2
        {
            get { return (bool)GetValue(IsOAFAN1_2property); }
            set { SetValue(IsOAFAN1_2property, value); }
        }

        public bool OAFAN2_2
        {
            get { return (bool)GetValue(IsOAFAN2_2property); }
            set { SetValue(IsOAFAN2_2property, value); }
        }

        public bool OAFAN3_2
        {
            get { return (bool)GetValue(IsOAFAN3_2property); }
            set { SetValue(IsOAFAN3_2property, value); }
        }

        public bool OAFAN4_2
        {
            get { return (bool)GetValue(IsOAFAN4_2property); }
            set { SetValue(IsOAFAN4_2property, value); }
        }

        /// <summary>
        /// Temp1 here and model.Temp1 hold the same text after any change made through the
        /// property. Before the first change, the getter returns "0.0℃", while the model holds
        /// whatever it was created with.
        /// </summary>
        public string Temp1
        {
            get { return (string)GetValue(IsTemp1property); }
            set { SetValue(IsTemp1property, value); }
        }

        public string Temp2
        {
            get { return (string)GetValue(IsTemp2property); }
            set { SetValue(IsTemp2property, value); }
        }

        public string Temp3
        {
            get { return (string)GetValue(IsTemp3property); }
            set { SetValue(IsTemp3property, value); }
        }

        public string Temp4
        {
            get { return (string)GetValue(IsTemp4property); }
            set { SetValue(IsTemp4property, value); }
        }

        public string OATemp
        {
            get { return (string)GetValue(IsOATempproperty); }
            set { SetValue(IsOATempproperty, value); }
        }

        /// <summary>
        /// The Humi wrappers follow the Temp wrappers. A caller that compares values should read
        /// the model if it may also have been written through GetModel.
        /// </summary>
        public string Humi1
        {
            get { return (string)GetValue(IsHumi1property); }
            set { SetValue(IsHumi1property, value); }
        }

        public string Humi2
        {
            get { return (string)GetValue(IsHumi2property); }
            set { SetValue(IsHumi2property, value); }
        }

        public string Humi3
        {
            get { return (string)GetValue(IsHumi3property); }
            set { SetValue(IsHumi3property, value); }
        }

        public string Humi4
        {
            get { return (string)GetValue(IsHumi4property); }
            set { SetValue(IsHumi4property, value); }
        }

        /// <summary>
        /// The order of steps matters: InitializeComponent must load the markup and its resources
        /// before the "model" lookup can find anything, and the lookup must finish before any
        /// property changes value.
        /// </summary>
        public BrireRixnew()
        {
            // Loads this control's markup, including the Resources that hold the "model" entry.
            // Any change to the properties above while this call runs would reach a callback while
            // model is still null.
            InitializeComponent();
            // The as-cast returns null instead of throwing when the "model" entry is absent or is
            // another type. The failure would then appear only later, in the first callback that
            // fires, not here.
            model = this.Resources["model"] as BrireRixnewModel;
            // Runs after the model lookup, so adding the language dictionary cannot affect which
            // object is found under "model".
            SetLanguage();
        }

        /// <summary>
        /// Returns the instance that the callbacks write to, not a copy. Callers can read the
        /// latest forwarded values from it. Changes they make to it do not flow back into this
        /// control's dependency properties.
        /// </summary>
        public BrireRixnewModel GetModel()
        {
            // The result is null if the constructor's lookup failed. Callers that cannot be sure
            // the resource exists should check for null.
            return model;
        }

        /// <summary>
        /// Called once per control, from the constructor. Each call appends another dictionary, and
        /// a later merged dictionary wins over an earlier one for the same key.
        /// </summary>
        private void SetLanguage()
        {
            // The dictionary is merged into this control's Resources after the markup has loaded.
            // Keys defined directly in Resources still take precedence over merged ones.
            // StaticResource references already resolved during InitializeComponent will not pick
            // up these entries, while DynamicResource references will.
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }
    }
}
