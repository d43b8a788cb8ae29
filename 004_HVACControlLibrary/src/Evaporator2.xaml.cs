/*
 * Drives a second evaporator graphic whose single storyboard, sb_Run, is looked up from resources
 * once in the constructor and then started or stopped as IsRun changes. Run and Stop can also be
 * called directly, and bRun makes each of them act only on a real state change.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    public partial class Evaporator2 : HVACControl
    {
        public static readonly DependencyProperty IsRunProperty =
                               DependencyProperty.Register("IsRun", typeof(bool), typeof(Evaporator2),
                               new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

        Storyboard sbRun;

        bool bRun;

        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }
        public Evaporator2()
        {
            this.InitializeComponent();

            sbRun = (Storyboard)Resources["sb_Run"];
        }

        /// <summary>
        /// A change to false calls Stop, which halts sbRun and, under default storyboard behaviour,
        /// returns the animated values to their base state.
        /// </summary>
        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Evaporator2 ctrl = (d as Evaporator2);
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
            if (bRun == true)
            {
                sbRun.Stop();
                bRun = false;
            }
        }
    }
}
