/*
 * Animates flow in the red pipe: when the IsRun dependency property changes, its static callback
 * casts the sender to RedPipe and calls Run or Stop. These begin or stop the "sb_Flow" storyboard
 * from the control's resources.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// redpipe.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RedPipe : HVACControl
    {
        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(RedPipe), new FrameworkPropertyMetadata(OnIsRunPropertyChanged));
        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }
        private Storyboard sb;
        /// <summary>
        /// Tracks whether the storyboard was begun; Run and Stop check it, so each acts only on a
        /// change of state.
        /// </summary>
        private bool bRun;
        public RedPipe()
        {
            InitializeComponent();
            sb = this.Resources["sb_Flow"] as Storyboard;
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RedPipe s = d as RedPipe;
            bool bRun = (bool)e.NewValue;
            // e.NewValue is a bool because the property is registered with that type.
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
