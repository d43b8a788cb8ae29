using System.Windows;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// ArrowPipe.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ArrowPipe : HVACControl
    {
        Storyboard sb;
        /// <summary>
        /// Readable from outside as the true animation state. Unlike IsRun, it also follows direct
        /// Run and Stop calls.
        /// </summary>
        public bool bRun { get; private set; }

        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(ArrowPipe), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

        /// <summary>
        /// 흐름의 구동 여부를 확인할 수 있는 PROPERTY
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
        /// arrowpipe의 base 생성자
        /// </summary>
        public ArrowPipe()
        {
            InitializeComponent();

            // This control uses the key sb_Flow, not sb_Run. The lookup must come after
            // InitializeComponent loads the resources.
            sb  = (Storyboard)this.Resources["sb_Flow"];
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pT = d as ArrowPipe;
            var isRun = (bool)e.NewValue;
            // The callback runs only on a change, so the default false never calls Stop.
            if (isRun)
                pT.Run();
            else
                pT.Stop();
        }

        /// <summary>
        /// Property 로 구동시 화살표 구동을 담당
        /// </summary>
        public override void Run()
        {
            // A second Begin would restart the arrow flow from its first frame, so it is skipped
            // while running.
            if (!bRun)
            {
                sb.Begin();
                bRun = true;
            }
        }

        /// <summary>
        /// Property 로 구동시 화살표의 구동을 멈추는 함수
        /// </summary>
        public override void Stop()
        {
            if(bRun)
            {
                // Stop returns the arrows to their positions from before the flow started.
                sb.Stop();
                bRun = false;
            }
        }
    }
}
