/*
 * Exposes fan state as WPF dependency properties and forwards IsRun and IsShow changes into a
 * FanModel taken from the control's own XAML resources. Each change callback is static, so it
 * casts the sender back to EF and writes the new value onto that instance's model. The model field
 * is filled in the constructor right after InitializeComponent, which loads the resource
 * dictionary, so a change that reaches a callback before then finds model null.
 */
using HVACControlLibrary.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    public partial class EF : HVACControl
    {
        /// <summary>
        /// Registered without an explicit default, so the type default false applies and the
        /// callback fires only when a set value differs from the current one.
        /// </summary>
        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register(
            "IsRun",
            typeof(bool),
            typeof(EF),
            new FrameworkPropertyMetadata(OnIsRunPropertyChanged));
        public static readonly DependencyProperty IsShowProperty = DependencyProperty.Register(
            "IsShow",
            typeof(bool),
            typeof(EF),
            new FrameworkPropertyMetadata(OnIsShowPropertyChanged));

        public static readonly DependencyProperty FrameProperty = DependencyProperty.Register(
      "Frame",
      typeof(int),
      typeof(EF),
      new FrameworkPropertyMetadata(OnSpeedPropertyChanged));

        private FanModel model;

        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }


        public bool IsShow             
        {
            get { return (bool)GetValue(IsShowProperty); }
            set { SetValue(IsShowProperty, value); }
        }

        public int Frame
        {
            get { return (int)GetValue(FrameProperty); }
            set { SetValue(FrameProperty, value); }
        }

        public EF()
        {
            InitializeComponent();
            model = this.Resources["model"] as FanModel;
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as EF;
            me.model.IsRun = (bool)e.NewValue;
        }

    
        private static void OnSpeedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var newVale = (int)e.NewValue;
        }

        private static void OnIsShowPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as EF;
            me.model.IsShow = (bool)e.NewValue;
        }

    }
}
