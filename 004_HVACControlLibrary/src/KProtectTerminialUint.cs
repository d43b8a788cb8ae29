/*
 * Starts the storyboard resource sb_Run when IsRun becomes true and stops it when IsRun becomes
 * false. Run and Stop check the bRun flag first, so a second Run leaves the running storyboard
 * alone and a Stop while idle does nothing. Direct calls to Run or Stop share the same flag as the
 * property callback.
 */
using System.Windows;
using System.Windows.Media.Animation;



namespace HVACControlLibrary
{
    /// <summary>
    /// KProtectTerminialUint.xaml 的互動邏輯
    /// </summary>
    public partial class KProtectTerminialUint : HVACControl
    {
        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(KProtectTerminialUint), new FrameworkPropertyMetadata(OnIsRunPropertyChanged));

        Storyboard sbRun;
        bool bRun = false;

        public KProtectTerminialUint()
        {
            InitializeComponent();
            // Fetched once, after InitializeComponent has loaded the resources; every Run reuses
            // it.
            sbRun = (Storyboard)(this.Resources["sb_Run"]);
        }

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
        /// WPF raises this only on an actual change of IsRun, so the default false calls nothing.
        /// </summary>
        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            KProtectTerminialUint obj = d as KProtectTerminialUint;
            bool isRun = (bool)e.NewValue;
            if (isRun)
            {
                obj.Run();
            }
            else
            {
                obj.Stop();
            }
        }
        public override void Run()
        {
            if (bRun == false)
            {
                sbRun.Begin();
                bRun = true;
            }
        }
        public override void Stop()
        {
            if (bRun == true)
            {
                sbRun.Stop();
                bRun = false;
            }
        }
    }
}
