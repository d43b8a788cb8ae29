using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// Fan4.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Fan4 : HVACControl
    {
        /// <summary>
        /// Looked up once from the XAML resources; Run, Stop and Speed all act on this same
        /// storyboard.
        /// </summary>
        Storyboard sbRun;
        /// <summary>
        /// Records whether this control began sbRun. Calling Run or Stop directly does not change
        /// IsRun.
        /// </summary>
        bool bRun;

        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(Fan4), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

        /// <summary>
        /// Fan 의 구동 여부를 판단할 수 있는 PROPERTY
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
        /// Fan 의 기본 생성자
        /// </summary>
        public Fan4()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which loads the resources that hold sb_Run.
            sbRun = (Storyboard)this.Resources["sb_Run"];
        }

        /// <summary>
        /// IsRun Property 값이 변경될때 Fan의 구동여부를 판단하는 함수
        /// </summary>
        /// <param name="d">dependency object</param>
        /// <param name="e">event argument</param>
        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback fires only when the value changes, so the default false never calls
            // Stop.
            var pT = d as Fan4;
            var isRun = (bool)e.NewValue;
            if (isRun)
                pT.Run();
            else
                pT.Stop();
        }
        /// <summary>
        /// Property 로 구동시 Fan 구동 함수
        /// </summary>
        public override void Run()
        {
            // Begin on a running storyboard would restart it from the start, so a repeated Run is
            // ignored.
            if (!bRun)
            {
                sbRun.Begin();
                bRun = true;
            }
        }

        /// <summary>
        /// Property 로 구동시 Fan 을 중지하는 함수
        /// </summary>
        public override void Stop()
        {
            if (bRun)
            {
                sbRun.Stop();
                bRun = false;
            }
        }

        /// <summary>
        /// Fan 구동의 속도를 조정하는 함수
        /// </summary>
        /// <param name="speed"> 구동속도</param>
        public void Speed(Double speed)
        {
            // Multiplies the animation rate: 2 runs twice as fast and 0.5 at half speed.
            sbRun.SetSpeedRatio(speed);
        }
    }
}
