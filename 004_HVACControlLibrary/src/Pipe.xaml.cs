/*
 * Animates flow in a pipe: changing the IsRun dependency property calls Run or Stop, which begin
 * or stop the "sb_Flow" storyboard from the control's resources. Here the running flag is a public
 * read-only property, so callers can check whether the animation was begun.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// Pipe.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Pipe : HVACControl
    {
        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(Pipe), new FrameworkPropertyMetadata(OnIsRunPropertyChanged));
        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }

        /// <summary>
        /// Only Run and Stop set this, and it stays false until Run is first called, either through
        /// IsRun or directly.
        /// </summary>
        public bool bRun { get; private set; }

        private Storyboard sb;
        public Pipe()
        {
            InitializeComponent();
            sb = this.Resources["sb_Flow"] as Storyboard;
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Pipe s = d as Pipe;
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
            if (bRun)
            {
                sb.Stop();
                bRun = false;
            }
        }
    }
}
