/*
 * Exposes a unit's state as dependency properties and copies each change into a JalmenexCDUModel
 * instance taken from the XAML resources. IsRun, four IsComp flags, three IsConFan flags and four
 * alarm flags are bools. CurHP, SetHP, CurLP and SetLP are strings passed through unchanged. Each
 * property has its own static change callback that casts the sender and writes exactly one model
 * property of the same name. The control never reads model back, so data flows only from the
 * properties to the model. None of the HVACControl hooks are overridden here, so calling Run or
 * Stop on this control has no effect.
 */
using HVACControlLibrary.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
	/// <summary>
	/// JalmenexCDU.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class JalmenexCDU : HVACControl
	{
		public bool IsRun
		{
			get { return (bool)GetValue(IsRunProperty); }
			set { SetValue(IsRunProperty, value); }
		}
		/// <summary>
		/// Registered with no explicit default, so the value starts at false. The callback runs
		/// only on a change, so setting IsRun to false on a new control never reaches model.IsRun,
		/// which keeps whatever value the model starts with.
		/// </summary>
		public static readonly DependencyProperty IsRunProperty =
			DependencyProperty.Register("IsRun", typeof(bool), typeof(JalmenexCDU), new FrameworkPropertyMetadata(OnIsRunPropertyChanged));

		/// <summary>
		/// The four compressor flags are independent of each other and of IsRun, so a compressor
		/// flag can be true while IsRun is false.
		/// </summary>
		public bool IsComp1
		{
			get { return (bool)GetValue(IsComp1Property); }
			set { SetValue(IsComp1Property, value); }
		}
		public static readonly DependencyProperty IsComp1Property =
			DependencyProperty.Register("IsComp1", typeof(bool), typeof(JalmenexCDU), new FrameworkPropertyMetadata(OnIsComp1PropertyChanged));

		public bool IsComp2
		{
			get { return (bool)GetValue(IsComp2Property); }
			set { SetValue(IsComp2Property, value); }
		}
		public static readonly DependencyProperty IsComp2Property =
			DependencyProperty.Register("IsComp2", typeof(bool), typeof(JalmenexCDU), new FrameworkPropertyMetadata(OnIsComp2PropertyChanged));

		public bool IsComp3
		{
			get { return (bool)GetValue(IsComp3Property); }
			set { SetValue(IsComp3Property, value); }
		}
		public static readonly DependencyProperty IsComp3Property =
			DependencyProperty.Register("IsComp3", typeof(bool), typeof(JalmenexCDU), new FrameworkPropertyMetadata(OnIsComp3PropertyChanged));

		public bool IsComp4
		{
			get { return (bool)GetValue(IsComp4Property); }
			set { SetValue(IsComp4Property, value); }
		}
		public static readonly DependencyProperty IsComp4Property =
			DependencyProperty.Register("IsComp4", typeof(bool), typeof(JalmenexCDU), new FrameworkPropertyMetadata(OnIsComp4PropertyChanged));

		/// <summary>
		/// The three IsConFan flags follow the same pattern, each mapped to the model property of
		/// the same name.
		/// </summary>
		public bool IsConFan1
		{
			get { return (bool)GetValue(IsConFan1Property); }
			set { SetValue(IsConFan1Property, value); }
		}
		public static readonly DependencyProperty IsConFan1Property =
			DependencyProperty.Register("IsConFan1", typeof(bool), typeof(JalmenexCDU), new FrameworkPropertyMetadata(OnIsConFan1PropertyChanged));

		public bool IsConFan2
		{
			get { return (bool)GetValue(IsConFan2Property); }
			set { SetValue(IsConFan2Property, value); }
		}
		public static readonly DependencyProperty IsConFan2Property =
			DependencyProperty.Register("IsConFan2", typeof(bool), typeof(JalmenexCDU), new FrameworkPropertyMetadata(OnIsConFan2PropertyChanged));

		public bool IsConFan3
		{
			get { return (bool)GetValue(IsConFan3Property); }
			set { SetValue(IsConFan3Property, value); }
		}
		public static readonly DependencyProperty IsConFan3Property =
			DependencyProperty.Register("IsConFan3", typeof(bool), typeof(JalmenexCDU), new FrameworkPropertyMetadata(OnIsConFan3PropertyChanged));

		/// <summary>
		/// The alarm flags are set independently and are never combined into one alarm state here.
		/// </summary>
		public bool IsCompAlarm
		{
			get { return (bool)GetValue(IsCompAlarmProperty); }
			set { SetValue(IsCompAlarmProperty, value); }
		}
		public static readonly DependencyProperty IsCompAlarmProperty =
			DependencyProperty.Register("IsCompAlarm", typeof(bool), typeof(JalmenexCDU), new FrameworkPropertyMetadata(OnIsCompAlarmPropertyChanged));


		public bool IsLPAlarm
		{
			get { return (bool)GetValue(IsLPAlarmProperty); }
			set { SetValue(IsLPAlarmProperty, value); }
		}
		public static readonly DependencyProperty IsLPAlarmProperty =
			DependencyProperty.Register("IsLPAlarm", typeof(bool), typeof(JalmenexCDU), new FrameworkPropertyMetadata(OnIsLPAlarmPropertyChanged));


		public bool IsHPAlarm
		{
			get { return (bool)GetValue(IsHPAlarmProperty); }
			set { SetValue(IsHPAlarmProperty, value); }
		}
		public static readonly DependencyProperty IsHPAlarmProperty =
			DependencyProperty.Register("IsHPAlarm", typeof(bool), typeof(JalmenexCDU), new FrameworkPropertyMetadata(OnIsHPAlarmPropertyChanged));


		public bool IsConFanAlarm
		{
			get { return (bool)GetValue(IsConFanAlarmProperty); }
			set { SetValue(IsConFanAlarmProperty, value); }
		}
		public static readonly DependencyProperty IsConFanAlarmProperty =
			DependencyProperty.Register("IsConFanAlarm", typeof(bool), typeof(JalmenexCDU), new FrameworkPropertyMetadata(OnIsConFanAlarmPropertyChanged));

		/// <summary>
		/// CurHP and the other three text properties default to null. They reach the model as raw
		/// strings, with no parsing, range check or formatting. An empty string and null count as
		/// different values, so switching between them does fire the callback.
		/// </summary>
		public string CurHP
		{
			get { return (string)GetValue(CurHPProperty); }
			set { SetValue(CurHPProperty, value); }
		}
		public static readonly DependencyProperty CurHPProperty =
			DependencyProperty.Register("CurHP", typeof(string), typeof(JalmenexCDU), new FrameworkPropertyMetadata(OnCurHPPropertyChanged));

		public string SetHP
		{
			get { return (string)GetValue(SetHPProperty); }
			set { SetValue(SetHPProperty, value); }
		}
		public static readonly DependencyProperty SetHPProperty =
			DependencyProperty.Register("SetHP", typeof(string), typeof(JalmenexCDU), new FrameworkPropertyMetadata(OnSetHPPropertyChanged));

		public string CurLP
		{
			get { return (string)GetValue(CurLPProperty); }
			set { SetValue(CurLPProperty, value); }
		}
		public static readonly DependencyProperty CurLPProperty =
			DependencyProperty.Register("CurLP", typeof(string), typeof(JalmenexCDU), new FrameworkPropertyMetadata(OnCurLPPropertyChanged));

		public string SetLP
		{
			get { return (string)GetValue(SetLPProperty); }
			set { SetValue(SetLPProperty, value); }
		}
		public static readonly DependencyProperty SetLPProperty =
			DependencyProperty.Register("SetLP", typeof(string), typeof(JalmenexCDU), new FrameworkPropertyMetadata(OnSetLPPropertyChanged));

		public JalmenexCDU()
		{
			InitializeComponent();

			// This runs after InitializeComponent because that call loads the XAML resources. The
			// XAML must declare a resource keyed "model" of type JalmenexCDUModel, since the as
			// cast yields null for a missing key or another type and the callbacks below rely on
			// model being set.
			model = Resources["model"] as JalmenexCDUModel;
		}

		/// <summary>
		/// Holds the same object stored in the resource dictionary, so the callbacks' writes land
		/// on the instance the markup can reach through that key.
		/// </summary>
		JalmenexCDUModel model;

		/// <summary>
		/// These callbacks are registered with JalmenexCDU as owner, so the cast finds this control
		/// or a subclass. WPF invokes them only when the effective value changes, so assigning the
		/// same value twice leaves model untouched.
		/// </summary>
		private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as JalmenexCDU;
			// The registered type guarantees that NewValue unboxes to a bool.
			doj.model.IsRun = (bool)e.NewValue;
		}


		private static void OnIsComp1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as JalmenexCDU;
			// The compressor callbacks differ only in their target property. Adding a compressor
			// needs a new property, a registration and a callback shaped like this one.
			doj.model.IsComp1 = (bool)e.NewValue;
		}


		private static void OnIsComp2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as JalmenexCDU;
			doj.model.IsComp2 = (bool)e.NewValue;
		}


		private static void OnIsComp3PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as JalmenexCDU;
			doj.model.IsComp3 = (bool)e.NewValue;
		}


		private static void OnIsComp4PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as JalmenexCDU;
			doj.model.IsComp4 = (bool)e.NewValue;
		}


		private static void OnIsConFan1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as JalmenexCDU;
			// The fan callbacks copy the flag as is, with no check against IsRun.
			doj.model.IsConFan1 = (bool)e.NewValue;
		}


		private static void OnIsConFan2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as JalmenexCDU;
			doj.model.IsConFan2 = (bool)e.NewValue;
		}


		private static void OnIsConFan3PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as JalmenexCDU;
			doj.model.IsConFan3 = (bool)e.NewValue;
		}


		private static void OnIsCompAlarmPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as JalmenexCDU;
			// Setting an alarm flag to false clears only the model's matching flag and leaves the
			// other alarms as they are.
			doj.model.IsCompAlarm = (bool)e.NewValue;
		}


		private static void OnIsLPAlarmPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as JalmenexCDU;
			doj.model.IsLPAlarm = (bool)e.NewValue;
		}


		private static void OnIsHPAlarmPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as JalmenexCDU;
			doj.model.IsHPAlarm = (bool)e.NewValue;
		}


		private static void OnIsConFanAlarmPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as JalmenexCDU;
			doj.model.IsConFanAlarm = (bool)e.NewValue;
		}


		private static void OnCurHPPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as JalmenexCDU;
			// NewValue is null when CurHP is cleared or reset to its default, and that null is
			// written to the model unchanged.
			doj.model.CurHP = (string)e.NewValue;
		}


		private static void OnSetHPPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as JalmenexCDU;
			// SetHP is copied separately from CurHP, and the two are never compared here.
			doj.model.SetHP = (string)e.NewValue;
		}


		private static void OnCurLPPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as JalmenexCDU;
			doj.model.CurLP = (string)e.NewValue;
		}


		private static void OnSetLPPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var doj = d as JalmenexCDU;
			// This is the last of the one-to-one copies; model.SetLP changes only when SetLP
			// itself changes.
			doj.model.SetLP = (string)e.NewValue;
		}
	}
}
