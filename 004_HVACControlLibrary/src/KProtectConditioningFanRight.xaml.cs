/*
 * Drives the storyboard keyed sb_Run from the IsRun dependency property: true begins it and false
 * stops it. A bRun flag tracks whether the storyboard was begun, so repeated Run or Stop calls do
 * nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// KProtectConditioningFanRight.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class KProtectConditioningFanRight : HVACControl
    {
        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }

        /// <summary>
        /// No default value is given, so IsRun starts false. Because change callbacks fire only on
        /// real changes, the animation stays idle until IsRun first becomes true.
        /// </summary>
        public static readonly DependencyProperty IsRunProperty =
            DependencyProperty.Register("IsRun", typeof(bool), typeof(KProtectConditioningFanRight), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));
        Storyboard sbRun;
        bool bRun;

        static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            KProtectConditioningFanRight fan = d as KProtectConditioningFanRight;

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

        public KProtectConditioningFanRight()
        {
            InitializeComponent();

            // The XAML must define a Storyboard under the key sb_Run. The lookup comes after
            // InitializeComponent, which loads those resources.
            sbRun = this.Resources["sb_Run"] as Storyboard;
        }

        /// <summary>
        /// Run and Stop can also be called directly. That changes bRun but not IsRun, so the two
        /// can disagree.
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
