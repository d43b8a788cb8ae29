using System.Windows;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// ArrowPipe2.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ArrowPipe2 : HVACControl
    {
        /// <summary>
        /// Taken from the sb_Flow resource, unlike the sb_Run key the other animated controls use.
        /// </summary>
        Storyboard sb;

        /// <summary>
        /// 흐름의 구동 여부를 확인할 수 있는 PROPERTY
        /// </summary>
        public bool bRun { get; private set; }

        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(ArrowPipe2), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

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
        /// arrowpipe2의 base 생성자
        /// </summary>
        public ArrowPipe2()
        {
            InitializeComponent();

            // Resources are filled by InitializeComponent, so this lookup has to follow it.
            sb = (Storyboard)this.Resources["sb_Flow"];
        }

        /// <summary>
        /// Fires only when IsRun actually changes, so the default false never calls Stop.
        /// </summary>
        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pT = d as ArrowPipe2;
            var isRun = (bool)e.NewValue;
            if (isRun)
                pT.Run();
            else
                pT.Stop();
        }

        /// <summary>
        /// Property 로 구동시 흐름의 구동 부분을 담당하는 함수
        /// </summary>
        public override void Run()
        {
            // Guarding Begin keeps the flow from restarting at its first frame on a repeated Run.
            if (!bRun)
            {
                sb.Begin();
                bRun = true;
            }
        }

        /// <summary>
        /// Property 로 구동시 흐름의 정지 부분을 담당하는 함수
        /// </summary>
        public override void Stop()
        {
            if (bRun)
            {
                // Stop returns the animated arrows to their values from before Run.
                sb.Stop();
                bRun = false;
            }
        }
    }
}
