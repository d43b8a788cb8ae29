using System.Windows;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// SolenoidValve4.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SolenoidValve4 : HVACControl
    {
        Storyboard sbRun;
        /// <summary>
        /// Whether this control began sbRun. It pairs every Begin with one Stop, and IsRun is not
        /// updated by direct calls.
        /// </summary>
        bool bRun;

        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(SolenoidValve4), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

        /// <summary>
        /// SolenoidValve의 구동시 상태를 확인할수 있는 PROPERTY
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
        /// SolenoidValve의 기본 생성자
        /// </summary>
        public SolenoidValve4()
        {
            InitializeComponent();
            // Must come after InitializeComponent, which is what puts sb_Run into Resources.
            sbRun = (Storyboard)this.Resources["sb_Run"];
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property is registered on SolenoidValve4, so the cast is expected to succeed.
            // The callback fires only on a real change.
            var pT = d as SolenoidValve4;
            var isRun = (bool)e.NewValue;
            if (isRun)
                pT.Run();
            else
                pT.Stop();
        }

        /// <summary>
        /// Property로 구동시 구동부분을 담당하는 함수
        /// </summary>
        public override void Run()
        {
            // Begin on an active storyboard restarts it, so the flag makes repeated Run calls
            // no-ops.
            if (!bRun)
            {
                sbRun.Begin();
                bRun = true;
            }
        }

        /// <summary>
        /// Property로 구동시 정지부분을 담당하는 함수
        /// </summary>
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
