/*
 * Bridges ten WPF dependency properties on an animation control to an HVAC_AnimationModel instance
 * held in the control's resources. There are four bool run flags (IsRunSF, IsCooling, IsHeating,
 * IsHumi), three count strings and three bool flags that pair with those counts. Every property
 * has a registration, a CLR wrapper and a static callback that copies each changed value into the
 * model member of the same name. The constructor only loads the markup and looks up the model, and
 * the callbacks depend on that lookup having returned an HVAC_AnimationModel.
 */
using System.Windows;

namespace Facilities
{
    public partial class HVAC_Animation_OACooling : BaseAnimation
    {
        #region // Dependency Property // 

        /// <summary>
        /// Defaults to false. WPF does not invoke the callback for a default value, so the model's
        /// IsRunSF keeps its own initial state until the property is first set to true.
        /// </summary>
        public static readonly DependencyProperty IsRunSFProperty = DependencyProperty.Register("IsRunSF", typeof(bool), typeof(HVAC_Animation_OACooling),
            new FrameworkPropertyMetadata(false, OnIsRunSFPropertyChanged));

        public bool IsRunSF
        {
            get => (bool)GetValue(IsRunSFProperty);
            set => SetValue(IsRunSFProperty, value);
        }

        private static void OnIsRunSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_OACooling control = d as HVAC_Animation_OACooling;

            // Forwarding happens only here, so a value that reaches the dependency property
            // through a binding still updates the model even though the CLR setter is bypassed.
            control.model.IsRunSF = (bool)e.NewValue;
        }

        /// <summary>
        /// IsCooling, IsHeating and IsHumi are separate properties with separate model members;
        /// nothing here stops more than one of them from being true at the same time.
        /// </summary>
        public static readonly DependencyProperty IsCoolingProperty = DependencyProperty.Register("IsCooling", typeof(bool), typeof(HVAC_Animation_OACooling),
           new FrameworkPropertyMetadata(false, OnIsCoolingPropertyChanged));

        public bool IsCooling
        {
            get => (bool)GetValue(IsCoolingProperty);
            set => SetValue(IsCoolingProperty, value);
        }
        private static void OnIsCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_OACooling control = d as HVAC_Animation_OACooling;

            control.model.IsCooling = (bool)e.NewValue;
        }

        public static readonly DependencyProperty IsHeatingProperty = DependencyProperty.Register("IsHeating", typeof(bool), typeof(HVAC_Animation_OACooling), new FrameworkPropertyMetadata(false, OnIsHeatingPropertyChanged));

        public bool IsHeating
        {
            get => (bool)GetValue(IsHeatingProperty);
            set => SetValue(IsHeatingProperty, value);
        }
        private static void OnIsHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_OACooling control = d as HVAC_Animation_OACooling;

            control.model.IsHeating = (bool)e.NewValue;
        }

        public static readonly DependencyProperty IsHumiProperty = DependencyProperty.Register("IsHumi", typeof(bool), typeof(HVAC_Animation_OACooling), new FrameworkPropertyMetadata(false, OnIsHumiPropertyChanged));

        public bool IsHumi
        {
            get => (bool)GetValue(IsHumiProperty);
            set => SetValue(IsHumiProperty, value);
        }
        private static void OnIsHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_OACooling control = d as HVAC_Animation_OACooling;

            control.model.IsHumi = (bool)e.NewValue;
        }

        //Count
        public static readonly DependencyProperty CountCoolingProperty = DependencyProperty.Register("CountCooling", typeof(string), typeof(HVAC_Animation_OACooling), new FrameworkPropertyMetadata("0", OnCountCoolingPropertyChanged));

        /// <summary>
        /// A count held as text with a default of "0". It is not parsed, so setting "12" hands the
        /// model the string "12", and non-numeric text is passed along just as readily.
        /// </summary>
        public string CountCooling
        {
            get => (string)GetValue(CountCoolingProperty);
            set => SetValue(CountCoolingProperty, value);
        }

        private static void OnCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_OACooling control = d as HVAC_Animation_OACooling;

            control.model.CountCooling = (string)e.NewValue;
        }

        //Count
        public static readonly DependencyProperty CountHeatingProperty = DependencyProperty.Register("CountHeating", typeof(string), typeof(HVAC_Animation_OACooling), new FrameworkPropertyMetadata("0", OnCountHeatingPropertyChanged));

        public string CountHeating
        {
            get => (string)GetValue(CountHeatingProperty);
            set => SetValue(CountHeatingProperty, value);
        }

        private static void OnCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_OACooling control = d as HVAC_Animation_OACooling;

            control.model.CountHeating = (string)e.NewValue;
        }


        //Count
        public static readonly DependencyProperty CountHumiProperty = DependencyProperty.Register("CountHumi", typeof(string), typeof(HVAC_Animation_OACooling), new FrameworkPropertyMetadata("0", OnCountHumiPropertyChanged));

        public string CountHumi
        {
            get => (string)GetValue(CountHumiProperty);
            set => SetValue(CountHumiProperty, value);
        }

        private static void OnCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_OACooling control = d as HVAC_Animation_OACooling;

            control.model.CountHumi = (string)e.NewValue;
        }

        //bool
        public static readonly DependencyProperty ShowCountCoolingProperty = DependencyProperty.Register("ShowCountCooling", typeof(bool), typeof(HVAC_Animation_OACooling),
            new FrameworkPropertyMetadata(false, OnShowCountCoolingPropertyChanged));

        /// <summary>
        /// Independent of CountCooling: changing either one runs only its own callback, so the flag
        /// and the count reach the model separately and in whatever order they are set.
        /// </summary>
        public bool ShowCountCooling
        {
            get => (bool)GetValue(ShowCountCoolingProperty);
            set => SetValue(ShowCountCoolingProperty, value);
        }

        private static void OnShowCountCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_OACooling control = d as HVAC_Animation_OACooling;

            control.model.ShowCountCooling = (bool)e.NewValue;
        }

        //bool
        public static readonly DependencyProperty ShowCountHeatingProperty = DependencyProperty.Register("ShowCountHeating", typeof(bool), typeof(HVAC_Animation_OACooling),
            new FrameworkPropertyMetadata(false, OnShowCountHeatingPropertyChanged));

        public bool ShowCountHeating
        {
            get => (bool)GetValue(ShowCountHeatingProperty);
            set => SetValue(ShowCountHeatingProperty, value);
        }

        private static void OnShowCountHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_OACooling control = d as HVAC_Animation_OACooling;

            control.model.ShowCountHeating = (bool)e.NewValue;
        }


        //bool
        public static readonly DependencyProperty ShowCountHumiProperty = DependencyProperty.Register("ShowCountHumi", typeof(bool), typeof(HVAC_Animation_OACooling),
            new FrameworkPropertyMetadata(false, OnShowCountHumiPropertyChanged));

        public bool ShowCountHumi
        {
            get => (bool)GetValue(ShowCountHumiProperty);
            set => SetValue(ShowCountHumiProperty, value);
        }

        /// <summary>
        /// Repeats the forwarding pattern; like the others it runs only on a real change, so
        /// setting ShowCountHumi to false while it is already false does nothing.
        /// </summary>
        private static void OnShowCountHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HVAC_Animation_OACooling control = d as HVAC_Animation_OACooling;

            control.model.ShowCountHumi = (bool)e.NewValue;
        }

        #endregion // Dependency Property //
    }

    public partial class HVAC_Animation_OACooling : BaseAnimation
    {
        /// <summary>
        /// Holds the resource instance found by the constructor rather than a new model. Every
        /// callback in this class writes through this field.
        /// </summary>
        HVAC_AnimationModel model;
        public HVAC_Animation_OACooling()
        {
            InitializeComponent();
            // The as-cast yields null if the "model" resource is missing or of another type.
            // Unlike BrireRix, no language dictionary is merged here.
            model = Resources["model"] as HVAC_AnimationModel;
        }
    }
}
