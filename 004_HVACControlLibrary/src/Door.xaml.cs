/*
 * Animates a door that opens on Run and closes on Stop, driven either directly or through the
 * IsRun dependency property. The constructor loads two storyboards from resources: sb_Run plays
 * the opening and sb_Return plays the closing. bRun records which of the two was last started, so
 * each direction plays once per change.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// Door.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Door : HVACControl
    {
        public static readonly DependencyProperty IsRunProperty =
                               DependencyProperty.Register("IsRun", typeof(bool), typeof(Door),
                               new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

        Storyboard sbRun;
        Storyboard sbReturn;
        bool bRun;

        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }
        public Door()
        {
            InitializeComponent();

            sbRun = (Storyboard)Resources["sb_Run"];
            sbReturn = (Storyboard)Resources["sb_Return"];
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Door ctrl = (d as Door);
            bool run = (bool)e.NewValue;

            if (run)
                ctrl.Run();
            else
                ctrl.Stop();
        }

        public override void Run()
        {
            if (bRun == false)
            {
                sbRun.Begin();
                bRun = true;
            }
        }

        public override void Stop()
        {
            // Stopping plays the return animation rather than halting sbRun, so the door animates
            // back to its start instead of snapping there.
            if (bRun == true)
            {
                sbReturn.Begin();
                bRun = false;
            }
        }
    }
}
