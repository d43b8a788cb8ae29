/*
 * Animates the oil cooler: when the IsRun dependency property changes, its callback calls Run or
 * Stop, which begin or stop the "sb_Run" storyboard from the control's resources. The bRun field
 * remembers whether the storyboard is running, so calling Run or Stop twice does nothing the
 * second time.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// OilCooler.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OilCooler : HVACControl
    {
        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(OilCooler), new FrameworkPropertyMetadata(OnIsRunPropertyChanged));
        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }

        private Storyboard sbRun;
        private bool bRun;
        public OilCooler()
        {
            InitializeComponent();
            sbRun = this.Resources["sb_Run"] as Storyboard;
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            OilCooler s = d as OilCooler;
            // This local holds the new property value; it shadows the instance field that Run and
            // Stop check and is separate from it.
            bool bRun = (bool)e.NewValue;
            if (bRun)
                s.Run();
            else
                s.Stop();
        }

        public override void Run()
        {
            if (!bRun)
            {
                sbRun.Begin();
                bRun = true;
            }
        }

        public override void Stop()
        {
            if (bRun)
            {
                sbRun.Stop();
                bRun = false;
            }
        }
    }
}
