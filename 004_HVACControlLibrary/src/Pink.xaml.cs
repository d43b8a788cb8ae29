/*
 * Animates flow in the pink pipe: a change of the IsRun dependency property calls Run or Stop,
 * which begin or stop the "sb_Flow" storyboard looked up in the control's resources. The bRun
 * field makes a repeated call to either method do nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// pinkpipe.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PinkPipe : HVACControl
    {
        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(PinkPipe), new FrameworkPropertyMetadata(OnIsRunPropertyChanged));
        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }
        private Storyboard sb;
        private bool bRun;
        public PinkPipe()
        {
            InitializeComponent();
            // The key must match a Storyboard in the XAML resources; otherwise sb is null and the
            // first Run throws.
            sb = this.Resources["sb_Flow"] as Storyboard;
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PinkPipe s = d as PinkPipe;
            bool bRun = (bool)e.NewValue;
            if (bRun)
                s.Run();
            else
                s.Stop();
        }

        public override void Run()
        {
            // A direct call changes only this flag and not IsRun, so the two values can disagree.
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
