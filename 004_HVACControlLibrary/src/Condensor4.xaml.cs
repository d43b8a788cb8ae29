/*
 * Animates a condenser graphic. Setting the IsRun dependency property, from code or a binding,
 * calls Run or Stop, which begin or stop the sb_Run storyboard. The constructor fetches that
 * storyboard from the control's resources. The private bRun flag records whether the storyboard
 * has been started, so repeated calls in the same state do nothing.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// Condensor4.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Condensor4 : HVACControl
    {
        Storyboard sbRun;
        /// <summary>
        /// Tracks storyboard state apart from IsRun. Run and Stop check it so that Begin is not
        /// called again on a started storyboard and Stop is not repeated.
        /// </summary>
        bool bRun;

        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(Condensor4), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

        /// <summary>
        /// Condensor의 작동여부를 확인할 수 있는 PROPERTY
        /// </summary>
        public bool IsRun
        {
            get
            {
                return (bool)GetValue(IsRunProperty);
            }
            set
            {
                SetValue(IsRunProperty, value);
            }
        }
        /// <summary>
        /// Condensor 의 기본 생성자
        /// </summary>
        public Condensor4()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which loads the resources that hold sb_Run.
            sbRun = (Storyboard)this.Resources["sb_Run"];
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pT = d as Condensor4;
            var isRun = (bool)e.NewValue;
            if (isRun)
                pT.Run();
            else
                pT.Stop();
        }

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
