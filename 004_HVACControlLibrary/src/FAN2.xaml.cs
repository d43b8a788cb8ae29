/*
 * Animates the fan by starting the sb_Run storyboard when IsRun goes true and stopping it when
 * IsRun goes false. The change callback calls Run or Stop, and both check bRun first, so repeated
 * calls in the same direction do nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
	/// <summary>
	/// Interaction logic for FAN2.xaml
	/// </summary>
	public partial class FAN2 : HVACControl
	{
		public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(FAN2), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

		private Storyboard sbRun;
		/// <summary>
		/// Records whether sbRun was begun; calling Run or Stop directly changes it without
		/// changing IsRun.
		/// </summary>
		private bool bRun;

		public bool IsRun
		{
			get { return (bool)GetValue(IsRunProperty); }
			set { SetValue(IsRunProperty, value); }
		}

		public FAN2()
		{
			InitializeComponent();
			sbRun = (Storyboard)Resources["sb_Run"];
		}

		private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var me = d as FAN2;
			var v = (bool)e.NewValue;
			if (v)
				me.Run();
			else
				me.Stop();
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
