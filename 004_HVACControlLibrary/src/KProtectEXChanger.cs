/*
 * Plays the storyboard resource sb_Run when the IsRun property turns true and stops it when IsRun
 * turns false. The bRun flag stops repeated Run or Stop calls from restarting the storyboard or
 * stopping it again.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// KProtectEXChanger.xaml 的互動邏輯
    /// </summary>
    public partial class KProtectEXChanger : HVACControl
    {
        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(KProtectEXChanger), new FrameworkPropertyMetadata(OnIsRunPropertyChanged));

        Storyboard sbRun;
        bool bRun = false;

        public KProtectEXChanger()
        {
            InitializeComponent();
            // Read after InitializeComponent, which loads the control's resources.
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
        /// Called only when IsRun changes value, so the default false does not trigger Stop.
        /// </summary>
        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            KProtectEXChanger obj = d as KProtectEXChanger;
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
                // Begins the storyboard as controllable and scoped to this control, which is what
                // lets Stop(this) below halt it.
                sbRun.Begin(this, true);
                bRun = true;
            }
        }
        public override void Stop()
        {
            if (bRun == true)
            {
                sbRun.Stop(this);
                bRun = false;
            }
        }
    }
}
