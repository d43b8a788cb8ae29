using System.Windows;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// Compressor3.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Compressor3 : HVACControl
    {
        Storyboard sbRun;
        /// <summary>
        /// Set by Run and cleared by Stop. It is not kept in step with IsRun when those are called
        /// directly.
        /// </summary>
        bool bRun;

        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(Compressor3), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

        /// <summary>
        /// 콤프레셔 성상을 확인할 수 있는 PROPERTY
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
        /// 콤프레셔의 기본 생성자
        /// </summary>
        public Compressor3()
        {
            InitializeComponent();
            // The lookup needs the resources that InitializeComponent creates, so it must run
            // after it.
            sbRun = (Storyboard)this.Resources["sb_Run"];
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // IsRunProperty is registered with Compressor3 as owner, so this cast is expected to
            // succeed.
            var pT = d as Compressor3;
            var isRun = (bool)e.NewValue;
            if (isRun)
                pT.Run();
            else
                pT.Stop();
        }

        /// <summary>
        /// Property가 변경됨에 따른 구동 부분을 담당하는 함수
        /// </summary>
        public override void Run()
        {
            // Skipping Begin while already running avoids restarting the animation from its first
            // frame.
            if(!bRun)
            {
                sbRun.Begin();
                bRun = true;
            }
        }

        /// <summary>
        /// Property가 변경됨에 따른 정지 부분을 담당하는 함수
        /// </summary>
        public override void Stop()
        {
            if(bRun)
            {
                // Stop ends the animation and returns its targets to their values from before
                // animating.
                sbRun.Stop();
                bRun = false;
            }
        }
    }
}
