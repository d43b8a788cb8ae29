/*
 * Animates the exhaust flow arrow by beginning sb_Run when IsRun becomes true and stopping it when
 * IsRun becomes false. OnIsRunPropertyChanged forwards the new value to Run or Stop. The shared
 * bRun flag makes each of them act only on a real change of state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
	/// <summary>
	/// Interaction logic for FlowArrowExhaust.xaml
	/// </summary>
	public partial class FlowArrowExhaust : HVACControl
	{
		public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(FlowArrowExhaust), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

		private Storyboard sbRun;
		private bool bRun;

		public bool IsRun
		{
			get { return (bool)GetValue(IsRunProperty); }
			set { SetValue(IsRunProperty, value); }
		}

		public FlowArrowExhaust()
		{
			InitializeComponent();
			sbRun = (Storyboard)Resources["sb_Run"];
		}

		/// <summary>
		/// Fires only when the IsRun value actually changes, because the dependency property system
		/// skips the callback when the new value equals the old one.
		/// </summary>
		private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var me = d as FlowArrowExhaust;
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
