using System.Windows;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// Heater2.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Heater2 : HVACControl
    {
        Storyboard sbRun;
        /// <summary>
        /// True only between a Run that began sbRun and the next Stop. Keeps Begin and Stop calls
        /// paired.
        /// </summary>
        bool bRun;

        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(Heater2), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

        /// <summary>
        /// Heater의 구동여부를 확인할수 있는 property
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
        /// Heater의 기본 생성자
        /// </summary>
        public Heater2()
        {
            InitializeComponent();
            // This depends on InitializeComponent having loaded the XAML resources, so the order
            // matters.
            sbRun = (Storyboard)this.Resources["sb_Run"];
        }

        /// <summary>
        /// Only a real change of IsRun reaches this callback. The initial false never calls Stop.
        /// </summary>
        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pT = d as Heater2;
            var isRun = (bool)e.NewValue;
            if (isRun)
                pT.Run();
            else
                pT.Stop();
        }

        /// <summary>
        /// Property로 Control 구동시 구동 부분을 담당하는 함수
        /// </summary>
        public override void Run()
        {
            // Begin on an active storyboard restarts it, so the flag keeps a second Run from
            // jumping back.
            if (!bRun)
            {
                sbRun.Begin();
                bRun = true;
            }
        }
        /// <summary>
        /// Property로 Control 구동시 정지를 담당하는 함수
        /// </summary>
        public override void Stop()
        {
            if (bRun)
            {
                // Stopping the storyboard returns the animated properties to their values from
                // before Run.
                sbRun.Stop();
                bRun = false;
            }
        }
    }
}
