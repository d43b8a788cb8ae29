/*
 * Animates the third pipe variant: setting IsRun to true begins the "sb_Flow" storyboard from the
 * control's resources, and setting it to false stops it. The bRun field prevents a second Begin or
 * Stop.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// Pipe3.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Pipe3 : HVACControl
    {
        /// <summary>
        /// Defaults to false, and assigning the same value again raises no callback, so nothing
        /// restarts.
        /// </summary>
        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(Pipe3), new FrameworkPropertyMetadata(OnIsRunPropertyChanged));
        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }
        private Storyboard sb;
        private bool bRun;
        public Pipe3()
        {
            InitializeComponent();
            sb = this.Resources["sb_Flow"] as Storyboard;
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Pipe3 s = d as Pipe3;
            bool bRun = (bool)e.NewValue;
            if (bRun)
                s.Run();
            else
                s.Stop();
        }

        public override void Run()
        {
            // Without this check, a second Run would call Begin again and restart the animation
            // from its beginning.
            if (!bRun)
            {
                sb.Begin();
                bRun = true;
            }
        }

        public override void Stop()
        {
            if (bRun)
            {
                sb.Stop();
                bRun = false;
            }
        }
    }
}
