/*
 * Starts and stops the storyboard keyed sb_Run, taken from this control's XAML resources, as the
 * bool IsRun property changes. A bRun flag records whether the storyboard was begun, so repeated
 * Run or repeated Stop calls have no further effect.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// Fan8.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Fan8 : HVACControl
    {
        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }

        /// <summary>
        /// No default value is given, so IsRun starts false. WPF raises the callback only when the
        /// value really changes, so nothing animates until IsRun first becomes true.
        /// </summary>
        public static readonly DependencyProperty IsRunProperty =
            DependencyProperty.Register("IsRun", typeof(bool), typeof(Fan8), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));
        Storyboard sbRun;
        bool bRun;

        static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Fan8 fan = d as Fan8;

            bool val = (bool)e.NewValue;
            if (val)
            {
                fan.Run();
            }
            else
            {
                fan.Stop();
            }
        }

        public Fan8()
        {
            InitializeComponent();

            sbRun = this.Resources["sb_Run"] as Storyboard;
        }

        /// <summary>
        /// Run and Stop are public overrides and can be called directly. Doing so updates bRun but
        /// not IsRun, so bRun, not IsRun, records whether the animation is active.
        /// </summary>
        public override void Run()
        {
            if (!bRun)
            {
                sbRun.Begin();
                bRun = true;
            }
        }

        public override void Stop()
        {
            if (bRun)
            {
                sbRun.Stop();
                bRun = false;
            }
        }
    }
}
