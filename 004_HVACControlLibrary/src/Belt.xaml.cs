/*
 * Runs a belt animation stored as sb_Run in the control's resources and driven by the bindable
 * IsRun property. A change to IsRun calls Run for true and Stop for false. Both check bRun, so
 * starting a running belt or stopping a stopped one has no effect.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    public partial class Belt : HVACControl
    {
        public static readonly DependencyProperty IsRunProperty =
            DependencyProperty.Register("IsRun", typeof(bool), typeof(Belt),
            new FrameworkPropertyMetadata(OnIsRunPropertyChanged));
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
        Storyboard sbRun;
        bool bRun;
        public Belt() : base()
        {
            InitializeComponent();
            sbRun = (Storyboard)this.Resources["sb_Run"];
        }
        /// <summary>
        /// Only the new value is used: true maps to Run and false to Stop. Both can also be called
        /// directly without changing IsRun.
        /// </summary>
        static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Belt us = d as Belt;
            bool value = (bool)e.NewValue;
            if (value == true)
            {
                us.Run();
            }
            else
            {
                us.Stop();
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
            if (bRun)
            {
                sbRun.Stop();
                bRun = false;
            }
        }
        /// <summary>
        /// Changes the storyboard's playback rate; for example, 1.5 makes one cycle take two thirds
        /// of its normal time.
        /// </summary>
        public void Speed(double speed)
        {
            sbRun.SetSpeedRatio(speed);
        }
    }
}
