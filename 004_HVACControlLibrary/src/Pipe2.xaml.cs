/*
 * Animates the second pipe variant: the change callback of the IsRun dependency property calls Run
 * or Stop, which begin or stop the "sbRun" storyboard from the control's resources.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// Pipe2.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Pipe2 : HVACControl
    {
        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(Pipe2), new FrameworkPropertyMetadata(OnIsRunPropertyChanged));
        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }
        private Storyboard sb;
        private bool bRun;
        public Pipe2()
        {
            InitializeComponent();
            // This control's resource key is "sbRun", not "sb_Flow" or "sb_Run" as in the other
            // controls.
            sb = this.Resources["sbRun"] as Storyboard;
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Pipe2 s = d as Pipe2;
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
                sb.Begin();
                bRun = true;
            }
        }

        public override void Stop()
        {
            // Stop halts the storyboard only if Run began it, so stopping an idle pipe does
            // nothing.
            if (bRun)
            {
                sb.Stop();
                bRun = false;
            }
        }
    }
}
