/*
 * Keeps a private model object from the control's XAML resources in step with twenty bindable
 * properties: thirteen strings and seven bool flags. Each dependency property has a static change
 * callback that writes the new value to the model member of the same name. Values move one way,
 * from bindings into the model, and nothing here reads the model back or sets the dependency
 * properties itself. Because the model sits in a private field, code outside the class changes it
 * through these properties. The constructor loads the XAML first and then fetches the model, so a
 * property change before that point would find the field null.
 */
using System.Windows;

using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// HVAC_TELTEZA.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class HVAC_TELTEZA : BaseAnimation
    {
        #region DependencyProperty

        /// <summary>
        /// The string properties default to string.Empty. A callback fires only when the value
        /// changes, so the model receives nothing for a property until it is set to something other
        /// than its default.
        /// </summary>
        public static readonly DependencyProperty TempProperty = DependencyProperty.Register("Temp", typeof(string), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnTempPropertyChanged)));
        public string Temp
        {
            get { return (string)GetValue(TempProperty); }
            set { SetValue(TempProperty, value); }
        }

        /// <summary>
        /// Temp and Setting_Temp are forwarded independently; nothing here compares them or derives
        /// one from the other.
        /// </summary>
        public static readonly DependencyProperty Setting_TempProperty = DependencyProperty.Register("Setting_Temp", typeof(string), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnSetting_TempPropertyChanged)));
        public string Setting_Temp
        {
            get { return (string)GetValue(Setting_TempProperty); }
            set { SetValue(Setting_TempProperty, value); }
        }

        /// <summary>
        /// Humi and Setting_Humi go to separate model members, and neither is computed from the
        /// other.
        /// </summary>
        public static readonly DependencyProperty HumiProperty = DependencyProperty.Register("Humi", typeof(string), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnHumiPropertyChanged)));
        public string Humi
        {
            get { return (string)GetValue(HumiProperty); }
            set { SetValue(HumiProperty, value); }
        }

        public static readonly DependencyProperty Setting_HumiProperty = DependencyProperty.Register("Setting_Humi", typeof(string), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnSetting_HumiPropertyChanged)));
        public string Setting_Humi
        {
            get { return (string)GetValue(Setting_HumiProperty); }
            set { SetValue(Setting_HumiProperty, value); }
        }

        /// <summary>
        /// The damper values are strings rather than numbers, so a value such as "45" reaches the
        /// model unparsed. No range or format check happens anywhere in this class.
        /// </summary>
        public static readonly DependencyProperty OADamperProperty = DependencyProperty.Register("OADamper", typeof(string), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnOADamperPropertyChanged)));
        public string OADamper
        {
            get { return (string)GetValue(OADamperProperty); }
            set { SetValue(OADamperProperty, value); }
        }

        public static readonly DependencyProperty RADamperProperty = DependencyProperty.Register("RADamper", typeof(string), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnRADamperPropertyChanged)));
        public string RADamper
        {
            get { return (string)GetValue(RADamperProperty); }
            set { SetValue(RADamperProperty, value); }
        }

        public static readonly DependencyProperty EADamperProperty = DependencyProperty.Register("EADamper", typeof(string), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnEADamperPropertyChanged)));
        public string EADamper
        {
            get { return (string)GetValue(EADamperProperty); }
            set { SetValue(EADamperProperty, value); }
        }

        public static readonly DependencyProperty ByPassDamperProperty = DependencyProperty.Register("ByPassDamper", typeof(string), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnByPassDamperPropertyChanged)));
        public string ByPassDamper
        {
            get { return (string)GetValue(ByPassDamperProperty); }
            set { SetValue(ByPassDamperProperty, value); }
        }

        /// <summary>
        /// Humi1 and Humi2 are independent of Humi. Their callbacks write to separate model
        /// members, so updating one leaves the other two as they were.
        /// </summary>
        public static readonly DependencyProperty Humi1Property = DependencyProperty.Register("Humi1", typeof(string), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnHumi1PropertyChanged)));
        public string Humi1
        {
            get { return (string)GetValue(Humi1Property); }
            set { SetValue(Humi1Property, value); }
        }

        public static readonly DependencyProperty Humi2Property = DependencyProperty.Register("Humi2", typeof(string), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnHumi2PropertyChanged)));
        public string Humi2
        {
            get { return (string)GetValue(Humi2Property); }
            set { SetValue(Humi2Property, value); }
        }

        /// <summary>
        /// SFInverter and EFInverter are strings like the other readings. The bool IsSF further
        /// down is a separate property, and setting one does not change the other.
        /// </summary>
        public static readonly DependencyProperty SFInverterProperty = DependencyProperty.Register("SFInverter", typeof(string), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnSFInverterPropertyChanged)));
        public string SFInverter
        {
            get { return (string)GetValue(SFInverterProperty); }
            set { SetValue(SFInverterProperty, value); }
        }

        public static readonly DependencyProperty EFInverterProperty = DependencyProperty.Register("EFInverter", typeof(string), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnEFInverterPropertyChanged)));
        public string EFInverter
        {
            get { return (string)GetValue(EFInverterProperty); }
            set { SetValue(EFInverterProperty, value); }
        }

        /// <summary>
        /// AirVolume is the last string property. Like the others it defaults to empty and is
        /// passed through as written.
        /// </summary>
        public static readonly DependencyProperty AirVolumeProperty = DependencyProperty.Register("AirVolume", typeof(string), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(OnAirVolumePropertyChanged)));
        public string AirVolume
        {
            get { return (string)GetValue(AirVolumeProperty); }
            set { SetValue(AirVolumeProperty, value); }
        }

        /// <summary>
        /// The bool flags default to false, so the model sees a flag only once it first becomes
        /// true. IsCooling, IsHeating, IsHumi and IsDehumi are independent: setting several of them
        /// true at once is forwarded as is, with nothing here making them exclusive.
        /// </summary>
        public static readonly DependencyProperty IsCoolingProperty = DependencyProperty.Register("IsCooling", typeof(bool), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsCoolingPropertyChanged)));
        public bool IsCooling
        {
            get { return (bool)GetValue(IsCoolingProperty); }
            set { SetValue(IsCoolingProperty, value); }
        }

        public static readonly DependencyProperty IsHeatingProperty = DependencyProperty.Register("IsHeating", typeof(bool), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsHeatingPropertyChanged)));
        public bool IsHeating
        {
            get { return (bool)GetValue(IsHeatingProperty); }
            set { SetValue(IsHeatingProperty, value); }
        }

        public static readonly DependencyProperty IsHumiProperty = DependencyProperty.Register("IsHumi", typeof(bool), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsHumiPropertyChanged)));
        public bool IsHumi
        {
            get { return (bool)GetValue(IsHumiProperty); }
            set { SetValue(IsHumiProperty, value); }
        }

        public static readonly DependencyProperty IsDehumiProperty = DependencyProperty.Register("IsDehumi", typeof(bool), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsDehumiPropertyChanged)));
        public bool IsDehumi
        {
            get { return (bool)GetValue(IsDehumiProperty); }
            set { SetValue(IsDehumiProperty, value); }
        }

        /// <summary>
        /// IsAlarm is forwarded like the other flags; this class attaches no further reaction to
        /// it.
        /// </summary>
        public static readonly DependencyProperty IsAlarmProperty = DependencyProperty.Register("IsAlarm", typeof(bool), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsAlarmPropertyChanged)));
        public bool IsAlarm
        {
            get { return (bool)GetValue(IsAlarmProperty); }
            set { SetValue(IsAlarmProperty, value); }
        }

        public static readonly DependencyProperty IsSFProperty = DependencyProperty.Register("IsSF", typeof(bool), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsSFPropertyChanged)));
        public bool IsSF
        {
            get { return (bool)GetValue(IsSFProperty); }
            set { SetValue(IsSFProperty, value); }
        }

        public static readonly DependencyProperty IsRFProperty = DependencyProperty.Register("IsRF", typeof(bool), typeof(HVAC_TELTEZA), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsRFPropertyChanged)));
        public bool IsRF
        {
            get { return (bool)GetValue(IsRFProperty); }
            set { SetValue(IsRFProperty, value); }
        }



        private static void OnTempPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // These callbacks are registered only on this type, so d is always an HVAC_TELTEZA.
            // SetValue rejects values of the wrong type, so the NewValue casts hold. A null string
            // is forwarded as null.
            var owner = d as HVAC_TELTEZA;
            // The field is private, so outside code reaches the model's Temp only by setting or
            // binding this control's Temp property.
            owner.model.Temp = (string)e.NewValue;
        }
        private static void OnSetting_TempPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.Setting_Temp = (string)e.NewValue;
        }
        private static void OnHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.Humi = (string)e.NewValue;
        }
        private static void OnSetting_HumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.Setting_Humi = (string)e.NewValue;
        }
        private static void OnOADamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.OADamper = (string)e.NewValue;
        }
        private static void OnRADamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.RADamper = (string)e.NewValue;
        }
        private static void OnEADamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.EADamper = (string)e.NewValue;
        }
        private static void OnByPassDamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.ByPassDamper = (string)e.NewValue;
        }
        private static void OnHumi1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.Humi1 = (string)e.NewValue;
        }
        private static void OnHumi2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.Humi2 = (string)e.NewValue;
        }
        private static void OnSFInverterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.SFInverter = (string)e.NewValue;
        }
        private static void OnEFInverterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.EFInverter = (string)e.NewValue;
        }
        private static void OnAirVolumePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.AirVolume = (string)e.NewValue;
        }
        /// <summary>
        /// The bool callbacks run on every change, including a change back to false, so the model
        /// sees both the on and the off transitions.
        /// </summary>
        private static void OnIsCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.IsCooling = (bool)e.NewValue;
        }
        private static void OnIsHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.IsHeating = (bool)e.NewValue;
        }
        private static void OnIsHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.IsHumi = (bool)e.NewValue;
        }
        private static void OnIsDehumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.IsDehumi = (bool)e.NewValue;
        }
        private static void OnIsAlarmPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.IsAlarm = (bool)e.NewValue;
        }
        private static void OnIsSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.IsSF = (bool)e.NewValue;
        }
        /// <summary>
        /// Last of the twenty callbacks. A new mirrored property needs a registration, a CLR
        /// wrapper and a callback of this shape, plus a member with the same name on
        /// HVAC_TELTEZAModel.
        /// </summary>
        private static void OnIsRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as HVAC_TELTEZA;
            owner.model.IsRF = (bool)e.NewValue;
        }




        #endregion

        /// <summary>
        /// Unlike HVAC_Animation4, which exposes its model through a public property, this control
        /// keeps the model in a private field. The constructor assigns it, and every callback above
        /// reads it without a null check.
        /// </summary>
        private HVAC_TELTEZAModel model;

        public HVAC_TELTEZA()
        {
            // InitializeComponent builds the resource dictionary declared in the XAML, so the
            // lookup that follows has to come after it.
            InitializeComponent();
            // The key and the HVAC_TELTEZAModel type must match the XAML declaration. Otherwise
            // the as-cast yields null and the first property change throws in its callback.
            model = this.Resources["model"] as HVAC_TELTEZAModel;
        }
    }
}
