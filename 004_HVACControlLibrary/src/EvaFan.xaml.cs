/*
 * Spins an evaporator fan graphic by running the sb_Run storyboard while IsRun is true and
 * stopping it when IsRun becomes false. The property callback routes changes into Run and Stop,
 * and bRun keeps Begin from restarting an animation that is already running.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    public partial class EvaFan : HVACControl
    {
        public static readonly DependencyProperty IsRunProperty =
                               DependencyProperty.Register("IsRun", typeof(bool), typeof(EvaFan),
                               new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

        Storyboard sbRun;
        bool bRun;

        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }
        public EvaFan()
        {
            InitializeComponent();

            sbRun = (Storyboard)Resources["sb_Run"];
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EvaFan ctrl = (d as EvaFan);
            bool run = (bool)e.NewValue;

            if (run)
                ctrl.Run();
            else
                ctrl.Stop();
        }

        public override void Run()
        {
            // Without this guard, a second Run would call Begin again and restart the spin from
            // its first frame.
            if (bRun == false)
            {
                sbRun.Begin();
                bRun = true;
            }
        }

        public override void Stop()
        {
            if (bRun == true)
            {
                sbRun.Stop();
                bRun = false;
            }
        }
    }
}
