/*
 * Drives a defrost indicator animation: the sb_Run storyboard from the control's XAML resources
 * starts and stops as IsRun changes, or when Run and Stop are called directly. The private bRun
 * flag, not IsRun, decides whether a call acts, so repeated Run or Stop calls are ignored.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    public partial class Defrost : HVACControl
    {
        /// <summary>
        /// The default is false, so the callback fires only when the value actually changes;
        /// setting true and then false calls Run and then Stop.
        /// </summary>
        public static readonly DependencyProperty IsRunProperty =
                               DependencyProperty.Register("IsRun", typeof(bool), typeof(Defrost),
                               new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

        Storyboard sb;
        bool bRun;

        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }
        public Defrost()
        {
            this.InitializeComponent();

            sb = (Storyboard)Resources["sb_Run"];
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Defrost ctrl = (d as Defrost);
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
                sb.Begin();
                bRun = true;
            }
        }

        public override void Stop()
        {
            if (bRun == true)
            {
                sb.Stop();
                bRun = false;
            }
        }
    }
}
