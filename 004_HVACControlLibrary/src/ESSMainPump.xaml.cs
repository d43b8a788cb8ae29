/*
 * Spins the pump's wheel graphic while the pump is running, driven by the bindable IsRun property.
 * A change to IsRun calls Run when it becomes true and Stop when it becomes false. Run and Stop
 * start or stop the sb_Run storyboard taken from the control's resources. The bRun flag makes
 * repeated calls harmless.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// ESSMainPump.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ESSMainPump : HVACControl
    {
        /// <summary>
        /// ESSMainPump.xaml에 대한 상호 작용 논리
        /// </summary>
        public ESSMainPump()
        {
            InitializeComponent();

            // The lookup must follow InitializeComponent, because that call loads the XAML
            // resources holding sb_Run.
            sbRun = (Storyboard)this.Resources["sb_Run"]; // 휠 회전 스토리보드
        }

        private Storyboard sbRun;

        #region Dependency Properties

        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }
        public static readonly DependencyProperty IsRunProperty =
            DependencyProperty.Register("IsRun", typeof(bool), typeof(ESSMainPump), new FrameworkPropertyMetadata(OnIsRunPropertyChanged));
        #endregion

        private bool bRun = false;

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ESSMainPump ctrl = d as ESSMainPump;
            // WPF raises this callback only when the stored value really changes, so setting true
            // twice calls Run once.
            bool flow = (bool)e.NewValue;

            if (flow)
            {
                ctrl.Run();
            }

            else
            {
                ctrl.Stop();
            }
        }

        public override void Run()
        {
            // Without this guard, a second Begin would restart the wheel animation from its first
            // frame.
            if (!bRun)
            {
                this.sbRun.Begin();
                this.bRun = true;
            }
        }

        public override void Stop()
        {
            if(bRun)
            {
                this.sbRun.Stop();
                this.bRun = false;
            }
        }
    }
}
