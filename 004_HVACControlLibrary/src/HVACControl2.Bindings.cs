/*
 * Registers the WPF dependency properties that a view sets or binds on this partial HVACControl2,
 * and gives each one a CLR wrapper. Each static field below is created once, in textual order,
 * when the type is first used, and stores its value in the property system of each HVACControl2
 * instance rather than in a field. Each wrapper only forwards to GetValue or SetValue, so a value
 * read from code is whatever the property system holds at that moment: a local value, a bound
 * value, or the registered default. No callbacks, coercion or validation are attached, so nothing
 * in this part reacts when a value changes.
 */
using System.Windows;

namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: the inputs the HVACDDC478 (Comp3Step AI8AO8) detail view binds on its HVACControl2:
    /// IsPublic (from the is_guide resource), ControllerKind (the controller the drawing stands for) and one
    /// MotionValue property per digital input/output or value that moves the drawing. The view binds them to its
    /// model, so the values are kept as the model gives them.
    /// </summary>
    public partial class HVACControl2
    {
        /// <summary>
        /// Registered as bool with a default of false, so an instance with nothing set or bound
        /// reads false, not null. The name passed to Register must match the IsPublic wrapper
        /// exactly, because XAML and bindings find the property by that name. Registering the same
        /// name twice for HVACControl2 throws during type initialization, and the class then cannot
        /// be used at all.
        /// </summary>
        public static readonly DependencyProperty IsPublicProperty = DependencyProperty.Register("IsPublic", typeof(bool), typeof(HVACControl2), new FrameworkPropertyMetadata(false));
        /// <summary>
        /// Typed string with a null default, so code that reads ControllerKind before anything is
        /// bound gets null and must handle it before calling string methods.
        /// </summary>
        public static readonly DependencyProperty ControllerKindProperty = DependencyProperty.Register("ControllerKind", typeof(string), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Each MotionValue property is registered as object with a null default, so the property
        /// system accepts any value type the model gives, such as bool, int, double or string,
        /// without converting it. Whatever reads these values, such as triggers or converters, must
        /// handle that type and must also handle null when nothing is bound.
        /// </summary>
        public static readonly DependencyProperty MotionValueDI90Property = DependencyProperty.Register("MotionValueDI90", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDI91Property = DependencyProperty.Register("MotionValueDI91", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// The DI names are unrelated keys, not a numeric range. DI92 to DI99, DI111 and DI112 have
        /// no property, so a view can bind only the exact names registered here.
        /// </summary>
        public static readonly DependencyProperty MotionValueDI100Property = DependencyProperty.Register("MotionValueDI100", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDI101Property = DependencyProperty.Register("MotionValueDI101", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDI102Property = DependencyProperty.Register("MotionValueDI102", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDI103Property = DependencyProperty.Register("MotionValueDI103", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDI104Property = DependencyProperty.Register("MotionValueDI104", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDI105Property = DependencyProperty.Register("MotionValueDI105", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDI106Property = DependencyProperty.Register("MotionValueDI106", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDI107Property = DependencyProperty.Register("MotionValueDI107", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDI108Property = DependencyProperty.Register("MotionValueDI108", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDI109Property = DependencyProperty.Register("MotionValueDI109", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDI110Property = DependencyProperty.Register("MotionValueDI110", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDI113Property = DependencyProperty.Register("MotionValueDI113", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// The DO registrations are not in numeric order. The order has no effect, because each
        /// registration is found by its name and not by its position.
        /// </summary>
        public static readonly DependencyProperty MotionValueDO9Property = DependencyProperty.Register("MotionValueDO9", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDO8Property = DependencyProperty.Register("MotionValueDO8", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDO5Property = DependencyProperty.Register("MotionValueDO5", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDO4Property = DependencyProperty.Register("MotionValueDO4", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDO7Property = DependencyProperty.Register("MotionValueDO7", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDO6Property = DependencyProperty.Register("MotionValueDO6", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDO3Property = DependencyProperty.Register("MotionValueDO3", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDO11Property = DependencyProperty.Register("MotionValueDO11", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValueDO10Property = DependencyProperty.Register("MotionValueDO10", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// These properties are registered the same way as the DI and DO ones: object typed, null
        /// by default, and with no change callback. A new one copies this line with a unique name
        /// and adds a matching wrapper.
        /// </summary>
        public static readonly DependencyProperty MotionValue_SecondOpenDamperProperty = DependencyProperty.Register("MotionValue_SecondOpenDamper", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_SecondHotWavierProperty = DependencyProperty.Register("MotionValue_SecondHotWavier", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_SecondPumpStartProperty = DependencyProperty.Register("MotionValue_SecondPumpStart", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_SecondHalonLamp1Property = DependencyProperty.Register("MotionValue_SecondHalonLamp1", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_SecondHalonLamp2Property = DependencyProperty.Register("MotionValue_SecondHalonLamp2", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// There are three separate registrations, one per compressor index. A fourth compressor
        /// would need its own field and wrapper, because nothing here builds these properties from
        /// a count.
        /// </summary>
        public static readonly DependencyProperty MotionValue_OsType_COMP_1Property = DependencyProperty.Register("MotionValue_OsType_COMP_1", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_OsType_COMP_2Property = DependencyProperty.Register("MotionValue_OsType_COMP_2", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_OsType_COMP_3Property = DependencyProperty.Register("MotionValue_OsType_COMP_3", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_SecondHumiProperty = DependencyProperty.Register("MotionValue_SecondHumi", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_SecondHeatProperty = DependencyProperty.Register("MotionValue_SecondHeat", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_SecondCoolProperty = DependencyProperty.Register("MotionValue_SecondCool", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// There is no range or type check on MotionValue_Direction. Any object assigned to it is
        /// stored and returned unchanged.
        /// </summary>
        public static readonly DependencyProperty MotionValue_DirectionProperty = DependencyProperty.Register("MotionValue_Direction", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// The PERCENT values are stored as given, with no clamping. A value of 150 or -5 reaches
        /// the view unchanged, and so does a string such as "50", so any limit must be applied by
        /// the model or by whatever reads the value.
        /// </summary>
        public static readonly DependencyProperty MotionValue_OA_PERCENTProperty = DependencyProperty.Register("MotionValue_OA_PERCENT", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_EA_PERCENTProperty = DependencyProperty.Register("MotionValue_EA_PERCENT", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_RA_PERCENTProperty = DependencyProperty.Register("MotionValue_RA_PERCENT", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_SA_PERCENTProperty = DependencyProperty.Register("MotionValue_SA_PERCENT", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_SF_PERCENTProperty = DependencyProperty.Register("MotionValue_SF_PERCENT", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_RF_PERCENTProperty = DependencyProperty.Register("MotionValue_RF_PERCENT", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_MF_PERCENTProperty = DependencyProperty.Register("MotionValue_MF_PERCENT", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// The registered default is a single null value shared by all instances. This is harmless
        /// here because null cannot be changed.
        /// </summary>
        public static readonly DependencyProperty MotionValue_WarningMinuteProperty = DependencyProperty.Register("MotionValue_WarningMinute", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_S_MIN_MIDProperty = DependencyProperty.Register("MotionValue_S_MIN_MID", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_H_HEA_MIDProperty = DependencyProperty.Register("MotionValue_H_HEA_MID", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// The three RUNTIME properties are independent. Setting one does not affect the others or
        /// any other property in this file.
        /// </summary>
        public static readonly DependencyProperty MotionValue_COMP1_RUNTIMEProperty = DependencyProperty.Register("MotionValue_COMP1_RUNTIME", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_COMP2_RUNTIMEProperty = DependencyProperty.Register("MotionValue_COMP2_RUNTIME", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty MotionValue_COMP3_RUNTIMEProperty = DependencyProperty.Register("MotionValue_COMP3_RUNTIME", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// The last registration. Fields run in textual order, but no registration here depends on
        /// another, so adding a field at the end is enough.
        /// </summary>
        public static readonly DependencyProperty MotionValue_ANALOG_USEProperty = DependencyProperty.Register("MotionValue_ANALOG_USE", typeof(object), typeof(HVACControl2), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// A binding or style sets IsPublic through IsPublicProperty and does not call this
        /// wrapper. Any logic added to the setter would therefore run only for assignments made in
        /// code, not for values coming from XAML.
        /// </summary>
        public bool IsPublic
        {
            // The cast to bool cannot fail. The default is false, and SetValue rejects anything
            // that is not a bool: setting an int 1 throws ArgumentException instead of being
            // stored as true.
            get { return (bool)GetValue(IsPublicProperty); }
            // Calling SetValue from code creates a local value. If IsPublic was bound one-way,
            // that local value replaces the binding, and later model changes no longer reach this
            // property.
            set { SetValue(IsPublicProperty, value); }
        }

        /// <summary>
        /// SetValue accepts a string or null for ControllerKind. Setting any other type throws
        /// ArgumentException, because the property was registered as string.
        /// </summary>
        public string ControllerKind
        {
            // Returns null until a value is set or bound, because the registered default is null.
            get { return (string)GetValue(ControllerKindProperty); }
            set { SetValue(ControllerKindProperty, value); }
        }

        /// <summary>
        /// Every MotionValue wrapper below follows the same pattern: it returns the effective
        /// value, or null when unset, and stores the value passed in. Because the property type is
        /// object, any value passes the type check.
        /// </summary>
        public object MotionValueDI90
        {
            // The value read here may be a bound value rather than one set through this setter. A
            // value set in code and then read back is therefore not guaranteed to match a value
            // pushed later by a binding.
            get { return GetValue(MotionValueDI90Property); }
            // Setting a value in code replaces a one-way binding on this property. If the view
            // still needs to follow its model, assign the model's value instead of calling this
            // setter.
            set { SetValue(MotionValueDI90Property, value); }
        }

        public object MotionValueDI91
        {
            get { return GetValue(MotionValueDI91Property); }
            set { SetValue(MotionValueDI91Property, value); }
        }

        /// <summary>
        /// This wrapper has the same behaviour as MotionValueDI90. Only the property name changes.
        /// </summary>
        public object MotionValueDI100
        {
            get { return GetValue(MotionValueDI100Property); }
            set { SetValue(MotionValueDI100Property, value); }
        }

        public object MotionValueDI101
        {
            get { return GetValue(MotionValueDI101Property); }
            set { SetValue(MotionValueDI101Property, value); }
        }

        public object MotionValueDI102
        {
            get { return GetValue(MotionValueDI102Property); }
            set { SetValue(MotionValueDI102Property, value); }
        }

        public object MotionValueDI103
        {
            get { return GetValue(MotionValueDI103Property); }
            set { SetValue(MotionValueDI103Property, value); }
        }

        public object MotionValueDI104
        {
            get { return GetValue(MotionValueDI104Property); }
            set { SetValue(MotionValueDI104Property, value); }
        }

        public object MotionValueDI105
        {
            get { return GetValue(MotionValueDI105Property); }
            set { SetValue(MotionValueDI105Property, value); }
        }

        public object MotionValueDI106
        {
            get { return GetValue(MotionValueDI106Property); }
            set { SetValue(MotionValueDI106Property, value); }
        }

        public object MotionValueDI107
        {
            get { return GetValue(MotionValueDI107Property); }
            set { SetValue(MotionValueDI107Property, value); }
        }

        public object MotionValueDI108
        {
            get { return GetValue(MotionValueDI108Property); }
            set { SetValue(MotionValueDI108Property, value); }
        }

        public object MotionValueDI109
        {
            get { return GetValue(MotionValueDI109Property); }
            set { SetValue(MotionValueDI109Property, value); }
        }

        public object MotionValueDI110
        {
            get { return GetValue(MotionValueDI110Property); }
            set { SetValue(MotionValueDI110Property, value); }
        }

        public object MotionValueDI113
        {
            get { return GetValue(MotionValueDI113Property); }
            set { SetValue(MotionValueDI113Property, value); }
        }

        /// <summary>
        /// The DO wrappers follow the registration order above, not numeric order. Reading or
        /// setting one never touches any other property.
        /// </summary>
        public object MotionValueDO9
        {
            // Returns null when neither a binding nor a setter has given a value, so code that
            // reads it must not cast it to bool directly.
            get { return GetValue(MotionValueDO9Property); }
            set { SetValue(MotionValueDO9Property, value); }
        }

        public object MotionValueDO8
        {
            get { return GetValue(MotionValueDO8Property); }
            set { SetValue(MotionValueDO8Property, value); }
        }

        public object MotionValueDO5
        {
            get { return GetValue(MotionValueDO5Property); }
            set { SetValue(MotionValueDO5Property, value); }
        }

        public object MotionValueDO4
        {
            get { return GetValue(MotionValueDO4Property); }
            set { SetValue(MotionValueDO4Property, value); }
        }

        public object MotionValueDO7
        {
            get { return GetValue(MotionValueDO7Property); }
            set { SetValue(MotionValueDO7Property, value); }
        }

        public object MotionValueDO6
        {
            get { return GetValue(MotionValueDO6Property); }
            set { SetValue(MotionValueDO6Property, value); }
        }

        public object MotionValueDO3
        {
            get { return GetValue(MotionValueDO3Property); }
            set { SetValue(MotionValueDO3Property, value); }
        }

        public object MotionValueDO11
        {
            get { return GetValue(MotionValueDO11Property); }
            set { SetValue(MotionValueDO11Property, value); }
        }

        public object MotionValueDO10
        {
            get { return GetValue(MotionValueDO10Property); }
            set { SetValue(MotionValueDO10Property, value); }
        }

        /// <summary>
        /// Reading and writing go only through the field registered above. Renaming the property
        /// means changing both the Register name string and this wrapper name together.
        /// </summary>
        public object MotionValue_SecondOpenDamper
        {
            get { return GetValue(MotionValue_SecondOpenDamperProperty); }
            set { SetValue(MotionValue_SecondOpenDamperProperty, value); }
        }

        public object MotionValue_SecondHotWavier
        {
            get { return GetValue(MotionValue_SecondHotWavierProperty); }
            set { SetValue(MotionValue_SecondHotWavierProperty, value); }
        }

        public object MotionValue_SecondPumpStart
        {
            get { return GetValue(MotionValue_SecondPumpStartProperty); }
            set { SetValue(MotionValue_SecondPumpStartProperty, value); }
        }

        public object MotionValue_SecondHalonLamp1
        {
            get { return GetValue(MotionValue_SecondHalonLamp1Property); }
            set { SetValue(MotionValue_SecondHalonLamp1Property, value); }
        }

        public object MotionValue_SecondHalonLamp2
        {
            get { return GetValue(MotionValue_SecondHalonLamp2Property); }
            set { SetValue(MotionValue_SecondHalonLamp2Property, value); }
        }

        /// <summary>
        /// The three compressor wrappers return the same object that was stored, so the type is
        /// whatever the model supplied.
        /// </summary>
        public object MotionValue_OsType_COMP_1
        {
            get { return GetValue(MotionValue_OsType_COMP_1Property); }
            set { SetValue(MotionValue_OsType_COMP_1Property, value); }
        }

        public object MotionValue_OsType_COMP_2
        {
            get { return GetValue(MotionValue_OsType_COMP_2Property); }
            set { SetValue(MotionValue_OsType_COMP_2Property, value); }
        }

        public object MotionValue_OsType_COMP_3
        {
            get { return GetValue(MotionValue_OsType_COMP_3Property); }
            set { SetValue(MotionValue_OsType_COMP_3Property, value); }
        }

        public object MotionValue_SecondHumi
        {
            get { return GetValue(MotionValue_SecondHumiProperty); }
            set { SetValue(MotionValue_SecondHumiProperty, value); }
        }

        public object MotionValue_SecondHeat
        {
            get { return GetValue(MotionValue_SecondHeatProperty); }
            set { SetValue(MotionValue_SecondHeatProperty, value); }
        }

        public object MotionValue_SecondCool
        {
            get { return GetValue(MotionValue_SecondCoolProperty); }
            set { SetValue(MotionValue_SecondCoolProperty, value); }
        }

        public object MotionValue_Direction
        {
            get { return GetValue(MotionValue_DirectionProperty); }
            set { SetValue(MotionValue_DirectionProperty, value); }
        }

        /// <summary>
        /// No percentage conversion happens here. The value 0.5 stays 0.5, and the value 50 stays
        /// 50.
        /// </summary>
        public object MotionValue_OA_PERCENT
        {
            get { return GetValue(MotionValue_OA_PERCENTProperty); }
            set { SetValue(MotionValue_OA_PERCENTProperty, value); }
        }

        public object MotionValue_EA_PERCENT
        {
            get { return GetValue(MotionValue_EA_PERCENTProperty); }
            set { SetValue(MotionValue_EA_PERCENTProperty, value); }
        }

        public object MotionValue_RA_PERCENT
        {
            get { return GetValue(MotionValue_RA_PERCENTProperty); }
            set { SetValue(MotionValue_RA_PERCENTProperty, value); }
        }

        public object MotionValue_SA_PERCENT
        {
            get { return GetValue(MotionValue_SA_PERCENTProperty); }
            set { SetValue(MotionValue_SA_PERCENTProperty, value); }
        }

        public object MotionValue_SF_PERCENT
        {
            get { return GetValue(MotionValue_SF_PERCENTProperty); }
            set { SetValue(MotionValue_SF_PERCENTProperty, value); }
        }

        public object MotionValue_RF_PERCENT
        {
            get { return GetValue(MotionValue_RF_PERCENTProperty); }
            set { SetValue(MotionValue_RF_PERCENTProperty, value); }
        }

        public object MotionValue_MF_PERCENT
        {
            get { return GetValue(MotionValue_MF_PERCENTProperty); }
            set { SetValue(MotionValue_MF_PERCENTProperty, value); }
        }

        /// <summary>
        /// MotionValue_WarningMinute stores the value as given. This part does no counting or time
        /// arithmetic with it.
        /// </summary>
        public object MotionValue_WarningMinute
        {
            get { return GetValue(MotionValue_WarningMinuteProperty); }
            set { SetValue(MotionValue_WarningMinuteProperty, value); }
        }

        public object MotionValue_S_MIN_MID
        {
            get { return GetValue(MotionValue_S_MIN_MIDProperty); }
            set { SetValue(MotionValue_S_MIN_MIDProperty, value); }
        }

        public object MotionValue_H_HEA_MID
        {
            get { return GetValue(MotionValue_H_HEA_MIDProperty); }
            set { SetValue(MotionValue_H_HEA_MIDProperty, value); }
        }

        /// <summary>
        /// The RUNTIME wrappers return the stored object with no unit conversion. The model decides
        /// whether the value is in hours, minutes or something else.
        /// </summary>
        public object MotionValue_COMP1_RUNTIME
        {
            get { return GetValue(MotionValue_COMP1_RUNTIMEProperty); }
            set { SetValue(MotionValue_COMP1_RUNTIMEProperty, value); }
        }

        public object MotionValue_COMP2_RUNTIME
        {
            get { return GetValue(MotionValue_COMP2_RUNTIMEProperty); }
            set { SetValue(MotionValue_COMP2_RUNTIMEProperty, value); }
        }

        public object MotionValue_COMP3_RUNTIME
        {
            get { return GetValue(MotionValue_COMP3_RUNTIMEProperty); }
            set { SetValue(MotionValue_COMP3_RUNTIMEProperty, value); }
        }

        /// <summary>
        /// MotionValue_ANALOG_USE follows the same rules as the other MotionValue wrappers: object
        /// typed, null when unset, and a setter that replaces a one-way binding.
        /// </summary>
        public object MotionValue_ANALOG_USE
        {
            get { return GetValue(MotionValue_ANALOG_USEProperty); }
            // Setting MotionValue_ANALOG_USE to null is allowed. A read then returns null, just as
            // it does when the property has never been set.
            set { SetValue(MotionValue_ANALOG_USEProperty, value); }
        }
    }
}
