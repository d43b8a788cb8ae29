/*
 * Plays the sb_Run storyboard from this control's markup while IsRun is true and stops it when
 * IsRun becomes false. The property callback routes each change into Run or Stop, and both check
 * the shared bRun flag, so the storyboard is only started or stopped when the state actually
 * flips.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
	/// <summary>
	/// Interaction logic for evaporator4.xaml
	/// </summary>
	public partial class Evaporator4 : HVACControl
	{
		public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(Evaporator4), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

		private Storyboard sb;
		private bool bRun;

		public bool IsRun
		{
			get { return (bool)GetValue(IsRunProperty); }
			set { SetValue(IsRunProperty, value); }
		}

		public Evaporator4()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which loads the resources that hold sb_Run.
			sb = (Storyboard)Resources["sb_Run"];
		}

		private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var me = d as Evaporator4;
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
				sb.Begin();
				bRun = true;
			}
		}

		public override void Stop()
		{
			if (bRun == true)
			{
				sb.Stop();
				bRun = false;
			}
		}
	}
}
