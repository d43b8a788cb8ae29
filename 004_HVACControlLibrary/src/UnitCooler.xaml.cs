/*
 * Drives a unit cooler graphic's animation from the IsRun dependency property. Each change to
 * IsRun reaches OnIsRunPropertyChanged, which calls Run for true and Stop for false. These begin
 * or stop the sb_Run storyboard loaded from the control's resources, and bRun keeps either call
 * from acting twice in a row.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// UnitCooler.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UnitCooler : HVACControl
    {
        Storyboard sbRun;
        bool bRun;

        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(UnitCooler), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

        /// <summary>
        /// Unit cooler 의 작동 여부를 판단할 수 있는 PROPERTY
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
       /// unit cooler 의 기본 생성자
       /// </summary>
       public UnitCooler()
        {
            InitializeComponent();
            sbRun = (Storyboard)this.Resources["sb_Run"];
        }

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pT = d as UnitCooler;
            var isRun = (bool)e.NewValue;
            if (isRun)
                pT.Run();
            else
                pT.Stop();
        }

        /// <summary>
        /// Run and Stop are public, so calling them directly changes the animation and bRun without
        /// updating IsRun.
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
            // This guard makes Stop do nothing before the first Run or right after a previous
            // Stop.
            if (bRun)
            {
                sbRun.Stop();
                bRun = false;
            }
        }
    }
}
