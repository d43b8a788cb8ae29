/*
 * Mirrors seven boolean dependency properties one-to-one onto same-named properties of an
 * HVACControl2Model found in the control's XAML resources. A host sets or binds the public
 * properties, and WPF then invokes the matching static callback. That callback casts the sender
 * back to HVACControl2 and copies the new value onto that instance's model. The model is looked up
 * once in the constructor after InitializeComponent, and every callback depends on that lookup
 * having succeeded.
 */
using HVACControlLibrary.ViewModels;
using System.Windows;


namespace HVACControlLibrary
{
    public partial class HVACControl2 : HVACControl
    {
        /// <summary>
        /// Each flag defaults to false, and WPF calls the callback only when the effective value
        /// changes. The model is therefore not written until a value other than false arrives, and
        /// until then it keeps whatever its resource declared.
        /// </summary>
        public static readonly DependencyProperty IsRunRFProperty = DependencyProperty.Register(
            "IsRunRF",
            typeof(bool),
            typeof(HVACControl2),
            new FrameworkPropertyMetadata(false, OnIsRunRFPropertyChanged)
            );
        public static readonly DependencyProperty IsRunSFProperty = DependencyProperty.Register(
            "IsRunSF",
            typeof(bool),
            typeof(HVACControl2),
            new FrameworkPropertyMetadata(false, OnIsRunSFPropertyChanged)
            );

        public static readonly DependencyProperty IsCoolingProperty = DependencyProperty.Register(
            "IsCooling",
            typeof(bool),
            typeof(HVACControl2),
            new FrameworkPropertyMetadata(false, OnIsCoolingPropertyChanged)
            );
        public static readonly DependencyProperty IsHeatingProperty = DependencyProperty.Register(
            "IsHeating",
            typeof(bool),
            typeof(HVACControl2),
            new FrameworkPropertyMetadata(false, OnIsHeatingPropertyChanged)
            );
        public static readonly DependencyProperty IsHumiProperty = DependencyProperty.Register(
            "IsHumi",
            typeof(bool),
            typeof(HVACControl2),
            new FrameworkPropertyMetadata(false, OnIsHumiPropertyChanged)
            );

        /// <summary>
        /// The IsShow flags travel the same path as the running-state flags; this code-behind
        /// treats visibility and operation alike.
        /// </summary>
        public static readonly DependencyProperty IsShowRFProperty = DependencyProperty.Register(
            "IsShowRF",
            typeof(bool),
            typeof(HVACControl2),
            new FrameworkPropertyMetadata(false, OnIsShowRFPropertyChanged)
            );

        public static readonly DependencyProperty IsShowHumiProperty = DependencyProperty.Register(
            "IsShowHumi",
            typeof(bool),
            typeof(HVACControl2),
            new FrameworkPropertyMetadata(false, OnIsShowHumiPropertyChanged)
            );

        /// <summary>
        /// Shared by every callback on this instance; assigned once in the constructor and never
        /// replaced.
        /// </summary>
        private HVACControl2Model model;

        
        public bool IsRunRF
        {
            get { return (bool)GetValue(IsRunRFProperty); }
            set { SetValue(IsRunRFProperty, value); }
        }
        public bool IsRunSF
        {
            get { return (bool)GetValue(IsRunSFProperty); }
            set { SetValue(IsRunSFProperty, value); }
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
        public bool IsShowRF
        {
            get { return (bool)GetValue(IsShowRFProperty); }
            set { SetValue(IsShowRFProperty, value); }
        }
        public bool IsShowHumi
        {
            get { return (bool)GetValue(IsShowHumiProperty); }
            set { SetValue(IsShowHumiProperty, value); }
        }

        /// <summary>
        /// Example: setting IsRunRF to true on a control whose value is false triggers this once
        /// with NewValue true, and model.IsRunRF becomes true; setting true again does nothing.
        /// </summary>
        private static void OnIsRunRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as HVACControl2;
            me.model.IsRunRF = (bool)e.NewValue;
        }

        private static void OnIsRunSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as HVACControl2;
            me.model.IsRunSF = (bool)e.NewValue;
        }

        private static void OnIsCoolingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as HVACControl2;
            me.model.IsCooling = (bool)e.NewValue;
        }

        private static void OnIsHeatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as HVACControl2;
            me.model.IsHeating = (bool)e.NewValue;
        }

        private static void OnIsHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as HVACControl2;
            me.model.IsHumi = (bool)e.NewValue;
        }

        private static void OnIsShowRFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as HVACControl2;
            me.model.IsShowRF = (bool)e.NewValue;
        }

        private static void OnIsShowHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as HVACControl2;
            me.model.IsShowHumi = (bool)e.NewValue;
        }

        /// <summary>
        /// InitializeComponent must run first because it creates the resource dictionary holding
        /// "model". If that entry is missing or of another type, the as-cast leaves model null and
        /// any later flag change throws NullReferenceException.
        /// </summary>
        public HVACControl2()
        {
            InitializeComponent();
            model = this.Resources["model"] as HVACControl2Model;
        }
    }
}
