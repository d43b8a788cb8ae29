/*
 * Switches between two images, heaterON and heaterOFF, as the IsRun property turns true or false.
 * Run hides the off image and shows the on one; Stop does the reverse. The bRun flag makes
 * repeated calls do nothing, and also covers direct calls to Run or Stop that leave IsRun
 * unchanged.
 */
using System.Windows;

namespace HVACControlLibrary
{
    /// <summary>
    /// KProtectHeater.xaml 的互動邏輯
    /// </summary>
    public partial class KProtectHeater : HVACControl
    {
        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(KProtectHeater), new FrameworkPropertyMetadata(OnIsRunPropertyChanged));
        /// <summary>
        /// Starts false, so a Stop before any Run leaves the images as the markup set them.
        /// </summary>
        bool bRun = false;
        public KProtectHeater()
        {
            InitializeComponent();
        }
        public bool IsRun
        {
            get
            {
                return (bool)GetValue(IsRunProperty);
            }
            set
            {
                SetValue(IsRunProperty, value);
            }
        }
        /// <summary>
        /// Not raised for the initial default of false; only a real change of IsRun reaches Run or
        /// Stop.
        /// </summary>
        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            KProtectHeater obj = d as KProtectHeater;
            bool isRun = (bool)e.NewValue;
            if (isRun)
            {
                obj.Run();
            }
            else
            {
                obj.Stop();
            }
        }
        public override void Run()
        {
            if (bRun == false)
            {
                heaterOFF.Visibility = Visibility.Hidden;
                heaterON.Visibility = Visibility.Visible;
                bRun = true;
            }
        }
        public override void Stop()
        {
            if (bRun == true)
            {
                heaterON.Visibility = Visibility.Hidden;
                heaterOFF.Visibility = Visibility.Visible;
                bRun = false;
            }
        }
    }
}
