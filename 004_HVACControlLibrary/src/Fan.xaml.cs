/*
 * Spins the fan with one of two storyboards from its markup, sb_Run or sb_ReverseRun, and
 * IsReverse picks which one when Run starts. IsRun drives Run and Stop through its change
 * callback. Frame passes through SetFrame, which sets the key time of the first key frame in both
 * storyboards. The bRun flag and the cached time keep each action from repeating when the value
 * has not changed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
	/// <summary>
	/// Interaction logic for fan.xaml
	/// </summary>
	public partial class Fan : HVACControl
	{
		public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(Fan), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));
		public static readonly DependencyProperty FrameProperty = DependencyProperty.Register("Frame", typeof(int), typeof(Fan), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnSpeedPropertyChanged)));

		private bool bRun;
		/// <summary>
		/// Read only in Run, so changing IsReverse while the fan runs takes effect only after the
		/// next Stop and Run.
		/// </summary>
		private bool bReverse;
		private Storyboard sbRun;
		private Storyboard sbReverseRun;

		public bool IsRun
		{
			get { return (bool)GetValue(IsRunProperty); }
			set { SetValue(IsRunProperty, value); }
		}

		public int Frame
		{
			get { return (int)GetValue(FrameProperty); }
			set { SetValue(FrameProperty, value); }
		}

		public bool IsReverse { get { return bReverse; } set { bReverse = value; } }

		/// <summary>
		/// Last key time applied by SetFrame. Because it starts at 500, a first call with 500
		/// leaves the key frames as the markup set them.
		/// </summary>
		private int time = 500;

		public Fan()
		{
			this.InitializeComponent();
			sbReverseRun = (Storyboard)Resources["sb_ReverseRun"];
			sbRun = (Storyboard)Resources["sb_Run"];

		}

		private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var me = d as Fan;
			var v = (bool)e.NewValue;

			if (v)
				me.Run();
			else
				me.Stop();
		}

		private static void OnSpeedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var me = d as Fan;
			var speed = (int)e.NewValue;

			me.SetFrame(speed);
		}
		public void SetFrame(int milliseconds)
		{
			if (time != milliseconds)
			{
				time = milliseconds;
				var da = (DoubleAnimationUsingKeyFrames)sbRun.Children[0];
				var skf = (SplineDoubleKeyFrame)da.KeyFrames[0];
				skf.KeyTime = KeyTime.FromTimeSpan(new TimeSpan(0, 0, 0, 0, milliseconds));
				da = (DoubleAnimationUsingKeyFrames)sbReverseRun.Children[0];
				skf = (SplineDoubleKeyFrame)da.KeyFrames[0];
				skf.KeyTime = KeyTime.FromTimeSpan(new TimeSpan(0, 0, 0, 0, milliseconds));
			}
		}

		public override void Run()
		{
			if (bRun == false)
			{
				if (bReverse == true)
					sbReverseRun.Begin();
				else
					sbRun.Begin();
				bRun = true;
			}
		}

		public override void Stop()
		{
			if (bRun == true)
			{
				// Both storyboards are stopped because IsReverse may have changed since Run chose
				// which one to begin.
				sbReverseRun.Stop();
				sbRun.Stop();
				bRun = false;
			}
		}
	}
}
