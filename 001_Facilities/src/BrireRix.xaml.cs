/*
 * Bridges 25 WPF dependency properties to a BrireRixModel instance held in the control's own
 * resources: eight string values AO1 to AO8, eight damper states (A1 to A4 and C1 to C4), four
 * zone temperatures plus OATemp, and four zone humidity values. Each property has the same three
 * parts: a static registration, a CLR wrapper over GetValue/SetValue, and a static change callback
 * that copies the new value into the model member of the same name. The constructor loads the
 * markup, looks up the model under the key "model" and then merges the language dictionary. The
 * callbacks depend on that lookup having succeeded, and GetModel hands the same model instance to
 * outside callers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;


namespace Facilities
{
    public partial class BrireRix : BaseAnimation
    {
        #region // Dependency Property //

        /// <summary>
        /// Registered under the name "AO1", which is the name XAML and bindings use; the field name
        /// plays no part in that. The "0%" default stays inside the dependency property, because
        /// WPF does not raise the change callback for a default value, so the model keeps its own
        /// starting value until AO1 is first set to something different.
        /// </summary>
        public static readonly DependencyProperty IsAO1property = DependencyProperty.Register("AO1", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0%", IsAO1PropertyChanged));

        public string AO1
        {
            // GetValue returns the effective value, so values supplied by bindings, styles or
            // animations come back here too, not only values set through this setter.
            get => (string)GetValue(IsAO1property);
            // Bindings and XAML set the dependency property directly without going through this
            // setter, so logic placed here would be skipped; the forwarding to the model lives in
            // the callback for that reason.
            set => SetValue(IsAO1property, value);
        }

        /// <summary>
        /// WPF calls this only when the effective value actually changes. Setting AO1 to "42%"
        /// twice in a row runs it once, so the model sees each distinct value once.
        /// </summary>
        private static void IsAO1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property is registered with BrireRix as its owner type, so d is the BrireRix
            // whose value changed, and the as-cast yields that instance.
            BrireRix control = d as BrireRix;

            // Writes into the model found by the constructor, so this relies on model already
            // being assigned, which the constructor does right after InitializeComponent.
            control.model.AO1 = (string)e.NewValue;
        }

        public static readonly DependencyProperty IsAO2property = DependencyProperty.Register("AO2", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0%", IsAO2PropertyChanged));

        public string AO2
        {
            get => (string)GetValue(IsAO2property);
            set => SetValue(IsAO2property, value);
        }

        private static void IsAO2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.AO2 = (string)e.NewValue;
        }

        public static readonly DependencyProperty IsAO3property = DependencyProperty.Register("AO3", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0%", IsAO3PropertyChanged));

        public string AO3
        {
            get => (string)GetValue(IsAO3property);
            set => SetValue(IsAO3property, value);
        }

        private static void IsAO3PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.AO3 = (string)e.NewValue;
        }
        /// <summary>
        /// AO4 follows the same pattern as AO1. Adding an AO9 would need a registration, a wrapper,
        /// a callback and a matching AO9 member on BrireRixModel, because the callback writes to
        /// the model member of the same name.
        /// </summary>
        public static readonly DependencyProperty IsAO4property = DependencyProperty.Register("AO4", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0%", IsAO4PropertyChanged));

        public string AO4
        {
            get => (string)GetValue(IsAO4property);
            set => SetValue(IsAO4property, value);
        }

        private static void IsAO4PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.AO4 = (string)e.NewValue;
        }
        public static readonly DependencyProperty IsAO5property = DependencyProperty.Register("AO5", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0%", IsAO5PropertyChanged));

        public string AO5
        {
            get => (string)GetValue(IsAO5property);
            set => SetValue(IsAO5property, value);
        }

        private static void IsAO5PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.AO5 = (string)e.NewValue;
        }
        public static readonly DependencyProperty IsAO6property = DependencyProperty.Register("AO6", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0%", IsAO6PropertyChanged));

        public string AO6
        {
            get => (string)GetValue(IsAO6property);
            set => SetValue(IsAO6property, value);
        }

        private static void IsAO6PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.AO6 = (string)e.NewValue;
        }
        public static readonly DependencyProperty IsAO7property = DependencyProperty.Register("AO7", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0%", IsAO7PropertyChanged));

        public string AO7
        {
            get => (string)GetValue(IsAO7property);
            set => SetValue(IsAO7property, value);
        }

        private static void IsAO7PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.AO7 = (string)e.NewValue;
        }
        public static readonly DependencyProperty IsAO8property = DependencyProperty.Register("AO8", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0%", IsAO8PropertyChanged));

        public string AO8
        {
            get => (string)GetValue(IsAO8property);
            set => SetValue(IsAO8property, value);
        }
        
        private static void IsAO8PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.AO8 = (string)e.NewValue;
        }

        //A1 댐퍼 상태값
        public static readonly DependencyProperty IsA1Damperproperty = DependencyProperty.Register("A1Damper", typeof(bool), typeof(BrireRix),
            new FrameworkPropertyMetadata(false, OnIsA1DamperPropertyChanged));

        /// <summary>
        /// A bool damper state that defaults to false. As with the strings, the default is never
        /// copied into the model; only later changes such as false to true reach it.
        /// </summary>
        public bool A1Damper
        {
            get => (bool)GetValue(IsA1Damperproperty);
            set => SetValue(IsA1Damperproperty, value);
        }

        private static void OnIsA1DamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            // The unboxing cast holds because the property was registered with typeof(bool), and
            // WPF rejects a value of any other type in SetValue before a callback can run.
            control.model.A1Damper = (bool)e.NewValue;
        }

        //A2 댐퍼 상태값
        public static readonly DependencyProperty IsA2Damperproperty = DependencyProperty.Register("A2Damper", typeof(bool), typeof(BrireRix),
            new FrameworkPropertyMetadata(false, OnIsA2DamperPropertyChanged));

        public bool A2Damper
        {
            get => (bool)GetValue(IsA2Damperproperty);
            set => SetValue(IsA2Damperproperty, value);
        }

        private static void OnIsA2DamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.A2Damper = (bool)e.NewValue;
        }

        //A3 댐퍼 상태값
        public static readonly DependencyProperty IsA3Damperproperty = DependencyProperty.Register("A3Damper", typeof(bool), typeof(BrireRix),
            new FrameworkPropertyMetadata(false, OnIsA3DamperPropertyChanged));

        public bool A3Damper
        {
            get => (bool)GetValue(IsA3Damperproperty);
            set => SetValue(IsA3Damperproperty, value);
        }

        private static void OnIsA3DamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.A3Damper = (bool)e.NewValue;
        }

        //A4 댐퍼 상태값
        public static readonly DependencyProperty IsA4Damperproperty = DependencyProperty.Register("A4Damper", typeof(bool), typeof(BrireRix),
            new FrameworkPropertyMetadata(false, OnIsA4DamperPropertyChanged));

        public bool A4Damper
        {
            get => (bool)GetValue(IsA4Damperproperty);
            set => SetValue(IsA4Damperproperty, value);
        }

        private static void OnIsA4DamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.A4Damper = (bool)e.NewValue;
        }



        
        //C1 댐퍼 상태값
        public static readonly DependencyProperty IsC1Damperproperty = DependencyProperty.Register("C1Damper", typeof(bool), typeof(BrireRix),
            new FrameworkPropertyMetadata(false, OnIsC1DamperPropertyChanged));

        /// <summary>
        /// The C dampers mirror the A dampers one to one: C1Damper goes to model.C1Damper, and so
        /// on through C4.
        /// </summary>
        public bool C1Damper
        {
            get => (bool)GetValue(IsC1Damperproperty);
            set => SetValue(IsC1Damperproperty, value);
        }

        private static void OnIsC1DamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.C1Damper = (bool)e.NewValue;
        }

        //C2 댐퍼 상태값
        public static readonly DependencyProperty IsC2Damperproperty = DependencyProperty.Register("C2Damper", typeof(bool), typeof(BrireRix),
            new FrameworkPropertyMetadata(false, OnIsC2DamperPropertyChanged));

        public bool C2Damper
        {
            get => (bool)GetValue(IsC2Damperproperty);
            set => SetValue(IsC2Damperproperty, value);
        }

        private static void OnIsC2DamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.C2Damper = (bool)e.NewValue;
        }

        //C3 댐퍼 상태값
        public static readonly DependencyProperty IsC3Damperproperty = DependencyProperty.Register("C3Damper", typeof(bool), typeof(BrireRix),
            new FrameworkPropertyMetadata(false, OnIsC3DamperPropertyChanged));

        public bool C3Damper
        {
            get => (bool)GetValue(IsC3Damperproperty);
            set => SetValue(IsC3Damperproperty, value);
        }

        private static void OnIsC3DamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.C3Damper = (bool)e.NewValue;
        }

        //C4 댐퍼 상태값
        public static readonly DependencyProperty IsC4Damperproperty = DependencyProperty.Register("C4Damper", typeof(bool), typeof(BrireRix),
            new FrameworkPropertyMetadata(false, OnIsC4DamperPropertyChanged));

        public bool C4Damper
        {
            get => (bool)GetValue(IsC4Damperproperty);
            set => SetValue(IsC4Damperproperty, value);
        }

        private static void OnIsC4DamperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.C4Damper = (bool)e.NewValue;
        }


        //1존 온도
        public static readonly DependencyProperty IsTemp1property = DependencyProperty.Register("Temp1", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0.0℃", OnIsTemp1PropertyChanged));

        /// <summary>
        /// Temperatures arrive as preformatted text such as "23.5℃". Nothing here parses the text
        /// or checks the unit, so the model receives the string exactly as it was given.
        /// </summary>
        public string Temp1
        {
            get => (string)GetValue(IsTemp1property);
            set => SetValue(IsTemp1property, value);
        }

        private static void OnIsTemp1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.Temp1 = (string)e.NewValue;
        }
        
        //2존 온도
        public static readonly DependencyProperty IsTemp2property = DependencyProperty.Register("Temp2", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0.0℃", OnIsTemp2PropertyChanged));

        public string Temp2
        {
            get => (string)GetValue(IsTemp2property);
            set => SetValue(IsTemp2property, value);
        }

        private static void OnIsTemp2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.Temp2 = (string)e.NewValue;
        }

        //3존 온도
        public static readonly DependencyProperty IsTemp3property = DependencyProperty.Register("Temp3", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0.0℃", OnIsTemp3PropertyChanged));

        public string Temp3
        {
            get => (string)GetValue(IsTemp3property);
            set => SetValue(IsTemp3property, value);
        }

        private static void OnIsTemp3PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.Temp3 = (string)e.NewValue;
        }

        //4존 온도
        public static readonly DependencyProperty IsTemp4property = DependencyProperty.Register("Temp4", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0.0℃", OnIsTemp4PropertyChanged));

        public string Temp4
        {
            get => (string)GetValue(IsTemp4property);
            set => SetValue(IsTemp4property, value);
        }

        private static void OnIsTemp4PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.Temp4 = (string)e.NewValue;
        }


        /// <summary>
        /// OATemp has no zone number, but it uses the same "0.0℃" default and the same forwarding
        /// as Temp1 to Temp4.
        /// </summary>
        public static readonly DependencyProperty IsOATempproperty = DependencyProperty.Register("OATemp", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0.0℃", OnIsOATempPropertyChanged));

        public string OATemp
        {
            get => (string)GetValue(IsOATempproperty);
            set => SetValue(IsOATempproperty, value);
        }

        private static void OnIsOATempPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.OATemp = (string)e.NewValue;
        }

        //1존 습도
        public static readonly DependencyProperty IsHumi1property = DependencyProperty.Register("Humi1", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0.0%", OnIsHumi1PropertyChanged));

        /// <summary>
        /// Humidity defaults to "0.0%" with one decimal place, unlike the AO defaults of "0%".
        /// Either way the text passes through to the model unchanged.
        /// </summary>
        public string Humi1
        {
            get => (string)GetValue(IsHumi1property);
            set => SetValue(IsHumi1property, value);
        }

        private static void OnIsHumi1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.Humi1 = (string)e.NewValue;
        }

        //2존 습도
        public static readonly DependencyProperty IsHumi2property = DependencyProperty.Register("Humi2", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0.0%", OnIsHumi2PropertyChanged));

        public string Humi2
        {
            get => (string)GetValue(IsHumi2property);
            set => SetValue(IsHumi2property, value);
        }

        private static void OnIsHumi2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.Humi2 = (string)e.NewValue;
        }


        //3존 습도
        public static readonly DependencyProperty IsHumi3property = DependencyProperty.Register("Humi3", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0.0%", OnIsHumi3PropertyChanged));

        public string Humi3
        {
            get => (string)GetValue(IsHumi3property);
            set => SetValue(IsHumi3property, value);
        }

        private static void OnIsHumi3PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.Humi3 = (string)e.NewValue;
        }


        //4존 습도
        public static readonly DependencyProperty IsHumi4property = DependencyProperty.Register("Humi4", typeof(string), typeof(BrireRix), new FrameworkPropertyMetadata("0.0%", OnIsHumi4PropertyChanged));

        public string Humi4
        {
            get => (string)GetValue(IsHumi4property);
            set => SetValue(IsHumi4property, value);
        }

        private static void OnIsHumi4PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRix control = d as BrireRix;

            control.model.Humi4 = (string)e.NewValue;
        }

        #endregion // Dependency Property //

    }

    public partial class BrireRix : BaseAnimation
    {
        /// <summary>
        /// Not created in code: this is the instance declared in the control's resources, so the
        /// callbacks write to the same object that GetModel returns.
        /// </summary>
        BrireRixModel model;
        public BrireRix()
        {
            // Resources declared in the control's markup exist only after InitializeComponent has
            // loaded it, which is why the model lookup comes after this call.
            InitializeComponent();
            // The as-cast yields null if no entry has the key "model" or the entry is of another
            // type, and every change callback would then fail when it dereferences model.
            model = Resources["model"] as BrireRixModel;
            // Runs after the model lookup. The merged dictionary only adds lookup sources and does
            // not replace the "model" entry already fetched.
            SetLanguage();
        }

        /// <summary>
        /// Returns the same instance the callbacks update, so a caller sees values set through the
        /// dependency properties without having to copy them.
        /// </summary>
        public BrireRixModel GetModel()
        {
            return model;
        }

        private void SetLanguage()
        {
            // Adds the dictionary returned by the XLanguage singleton to this control's merged
            // dictionaries, so its keys resolve in resource lookups from the control's markup.
            // Each new BrireRix adds it again to its own Resources.
            Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }
    }
}
