/*
 * Plays the sb_Run storyboard from the control's resources while the bindable IsRun property is
 * true. A change to IsRun calls Run or Stop, and both check the bRun flag, so a repeated start or
 * stop does nothing. Speed rescales the storyboard's playback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    public partial class AirBlower : HVACControl
    {
        public static readonly DependencyProperty IsRunProperty =
            DependencyProperty.Register("IsRun", typeof(bool), typeof(AirBlower),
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
        /// <summary>
        /// Looked up once in the constructor, so sb_Run must be defined in the XAML resources
        /// before Run, Stop or Speed is used.
        /// </summary>
        Storyboard sbRun;
        /// <summary>
        /// Records whether Run has started the storyboard; Run and Stop can be called directly, so
        /// this flag can differ from IsRun.
        /// </summary>
        bool bRun;
        public AirBlower() : base()
        {
            InitializeComponent();
            sbRun = (Storyboard)this.Resources["sb_Run"];
        }
        static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AirBlower us = d as AirBlower;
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
        /// A ratio of 2 plays the storyboard twice as fast, and 0.5 plays it at half speed.
        /// </summary>
        public void Speed(double speed)
        {
            sbRun.SetSpeedRatio(speed);
        }
   
 
      }
}
