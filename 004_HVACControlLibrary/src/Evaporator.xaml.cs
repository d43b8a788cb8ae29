/*
 * Animates an evaporator with three storyboards and an alarm colour. sb_Run follows IsRun through
 * Run and Stop, guarded by bRun. sb_Run_Left and sb_Run_Right are started and stopped separately
 * by index through SelectRun and SelectStop, with no guard. SetAlarm switches the fill of bgRect
 * between the BR1 and BRRED brushes.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    public partial class Evaporator : HVACControl
    {
        public static readonly DependencyProperty IsRunProperty =
                               DependencyProperty.Register("IsRun", typeof(bool), typeof(Evaporator),
                               new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

        Storyboard sb;
        Storyboard sb_Left, sb_Right;
        /// <summary>
        /// Both flags start false, and SetAlarm returns early when the state is unchanged. So a
        /// first SetAlarm(false) leaves bgRect with whatever fill the XAML gives it.
        /// </summary>
        bool bRun, bAlarm;

        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }
        public Evaporator()
        {
            this.InitializeComponent();

            sb = (Storyboard)Resources["sb_Run"];
            sb_Left = (Storyboard)Resources["sb_Run_Left"];
            sb_Right = (Storyboard)Resources["sb_Run_Right"];
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Evaporator ctrl = (d as Evaporator);
            bool run = (bool)e.NewValue;

            if (run)
                ctrl.Run();
            else
                ctrl.Stop();
        }

        public override void Run()
        {
            if(bRun == false)
            {
                sb.Begin();
                bRun = true;
            }
        }

        public void SetAlarm(bool on)
        {
            if (bAlarm == on) return;
            Brush br1 = (Brush)Resources["BR1"];
            Brush br2 = (Brush)Resources["BRRED"];
            bgRect.Fill = on ? br2 : br1;
            bAlarm = on;
        }

        /// <summary>
        /// Index 0 starts the left storyboard and 1 starts the right; any other value does nothing.
        /// Calling it again restarts that animation, since it keeps no running flag.
        /// </summary>
        public void SelectRun(int nIdx)
        {
            if(nIdx == 0)
            {
                sb_Left.Begin();
            }
            else if(nIdx == 1)
            {
                sb_Right.Begin();
            }
        }

        public override void Stop()
        {
            if(bRun == true)
            {
                sb.Stop();
                bRun = false;
            }
        }

        public void SelectStop(int nIdx)
        {
            if (nIdx == 0)
            {
                sb_Left.Stop();
            }
            else if (nIdx == 1)
            {
                sb_Right.Stop();
            }
        }
    }
}
