/*
 * Drives the motor's run animation: a change of the IsRun dependency property starts or stops the
 * "sb_Run" storyboard loaded from the control's resources, and Speed scales its playback rate. The
 * bRun flag tracks whether the storyboard was begun, so a repeated Run or Stop call does nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// Motor.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Motor : HVACControl
    {
        /// <summary>
        /// Defaults to false, and the callback runs only when the value actually changes.
        /// </summary>
        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(Motor), new FrameworkPropertyMetadata(OnIsRunPropertyChanged));
        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }
        private Storyboard sbRun;
        private bool bRun;
        public Motor()
        {
            InitializeComponent();
            sbRun = this.Resources["sb_Run"] as Storyboard;
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Motor s = d as Motor;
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

        /// <summary>
        /// A value of 2 plays the animation twice as fast, and 0.5 plays it at half speed.
        /// </summary>
        public void Speed(double speed)
        {
            sbRun.SetSpeedRatio(speed);
        }

    }
}
