/*
 * Plays or stops the "sb_Run" storyboard from the control's resources. It is driven either by the
 * IsRun dependency property or by direct Run and Stop calls, and bRun prevents repeated starts or
 * stops.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
	/// <summary>
	/// Compressor4.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class Compressor4 : HVACControl
	{
		public bool IsRun
		{
			get { return (bool)GetValue(IsRunProperty); }
			set { SetValue(IsRunProperty, value); }
		}
		public static readonly DependencyProperty IsRunProperty =
			DependencyProperty.Register("IsRun", typeof(bool), typeof(Compressor4), new FrameworkPropertyMetadata(OnIsRunPropertyChanged));

		public Compressor4()
		{
			InitializeComponent();

			sbRun = (Storyboard)Resources["sb_Run"];
		}

		private Storyboard sbRun;
		/// <summary>
		/// Tracks whether sbRun was started here. Direct Run or Stop calls do not update IsRun, so
		/// the two can differ.
		/// </summary>
		private bool bRun;

		private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as Compressor4;
			var bVal = (bool)e.NewValue;
			if (bVal)
				doj.Run();
			else
				doj.Stop();
		}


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
			if (bRun)
			{
				sbRun.Stop();
				bRun = false;
			}
		}
	}
}
