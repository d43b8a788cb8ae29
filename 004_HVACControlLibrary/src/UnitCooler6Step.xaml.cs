/*
 * Drives a unit cooler control. The IsRun dependency property starts or stops the sb_Run
 * storyboard through Run and Stop, and SetUnitEnable swaps the fan images for disabled ones.
 */
namespace HVACControlLibrary
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// UnitCooler6Step.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UnitCooler6Step : HVACControl
    {
		public bool IsRun
		{
			get { return (bool)GetValue(IsRunProperty); }
			set { SetValue(IsRunProperty, value); }
		}

		public static readonly DependencyProperty IsRunProperty =
			DependencyProperty.Register("IsRun", typeof(bool), typeof(UnitCooler6Step), 
			new FrameworkPropertyMetadata(OnIsRunPropertyChanged));

		private System.Windows.Media.Animation.Storyboard sbRun;
		/// <summary>
		/// Tracks whether sbRun is playing, so repeated Run or Stop calls do nothing instead of
		/// restarting or stopping the storyboard again.
		/// </summary>
		private bool bRun = false;

		public UnitCooler6Step()
        {
            this.InitializeComponent();

			// The lookup has to come after InitializeComponent, because the control's XAML
			// resources are loaded there.
			sbRun = (System.Windows.Media.Animation.Storyboard)this.Resources["sb_Run"];
        }

		private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// Run and Stop are called directly here, so changing IsRun and calling them in code
			// share the same bRun guard.
			UnitCooler6Step m = d as UnitCooler6Step;
			bool newValue = (bool)e.NewValue;
			if (newValue)
				m.Run();
			else
				m.Stop();
		}

		public override void Run()
		{
			if(!bRun)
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

		public void SetUnitEnable(bool enable)
		{
			// Enabling shows image and image2 and collapses the disabled images, and disabling
			// does the reverse, so one set is visible at a time.
			if (enable)
			{
				imgfan1_disabled.Visibility = Visibility.Collapsed;
				imgfan2_disabled.Visibility = Visibility.Collapsed;
				image.Visibility = Visibility.Visible;
				image2.Visibility = Visibility.Visible;
			}
			else
			{
				imgfan1_disabled.Visibility = Visibility.Visible;
				imgfan2_disabled.Visibility = Visibility.Visible;
				image.Visibility = Visibility.Collapsed;
				image2.Visibility = Visibility.Collapsed;
			}
		}
	}
}
