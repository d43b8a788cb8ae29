/*
 * Drives a looping storyboard animation from a bool dependency property that bindings or code can
 * set. A change to IsRun reaches the static change callback, which calls Run for true and Stop for
 * false. Run and Stop check the private bRun flag, so Begin and Stop only act when the running
 * state really changes. The storyboard is read from the control's resources in the constructor, so
 * a resource keyed "sb_Run" must exist in the XAML before the control can be built.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace HVACControlLibrary
{
    /// <summary>
    /// SDHumidifier.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SDHumidifier : HVACControl
    {
        #region Register Property

        /// <summary>
        /// No default value is given, so IsRun starts as false, and the callback fires only when
        /// the value actually changes, so an initial false never calls Stop.
        /// </summary>
        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(SDHumidifier), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

        #endregion

        #region Constructor

        public SDHumidifier()
        {
            // The XAML resources only exist after this call, so the storyboard lookup must come
            // after it.
            InitializeComponent();

            // 외부에서 Storyboard를 제어할 수 없기 때문에 Code-Behind에서 인스턴스 추출
            this.sbRun = (Storyboard)this.Resources["sb_Run"];
        }

        #endregion

        #region Field

        private Storyboard sbRun = null;
        /// <summary>
        /// Mirrors whether sbRun has been begun, so that repeated Run calls do not restart the
        /// animation from its first frame.
        /// </summary>
        private bool bRun = false;

        #endregion

        #region Property

        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }

        #endregion

        #region Method

        /// <summary>
        /// IsRun이 바뀔 때마다 CallBack 함수가 호출
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property is registered with SDHumidifier as owner, which is why the callback
            // casts d to this type.
            SDHumidifier control = d as SDHumidifier;
            bool value = (bool)e.NewValue;

            if (value == true)
                control.Run();
            else
                control.Stop();
        }

        /// <summary>
        /// Run Animation
        /// </summary>
        public override void Run()
        {
            // Begin is skipped while already running, and the flag is set only after Begin so the
            // next Stop knows there is something to halt.
            if (this.bRun == false)
            {
                this.sbRun.Begin();

                this.bRun = true;
            }
        }

        public override void Stop()
        {
            // Stop on a storyboard that never began is avoided, and clearing the flag lets a later
            // Run begin it again.
            if (this.bRun == true)
            {
                this.sbRun.Stop();

                this.bRun = false;
            }
        }

        #endregion
    }
}
