/*
 * Copies one unit's state into a JalmenexUCDual_2Model instance taken from the XAML resources;
 * every property name carries the suffix 2. There are ten bool flags covering run, fan, cool,
 * heat, defrost, alarms, remote stop, door and lock, plus two string temperature values. Each
 * property has its own static callback that writes only the model property of the same name. The
 * control never reads model back. None of the HVACControl hooks are overridden, so Run, Stop and
 * the others do nothing on this control.
 */
using HVACControlLibrary.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
	/// <summary>
	/// JalmenexUCDual_2.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class JalmenexUCDual_2 : HVACControl
	{
		public bool IsRun2
		{
			get { return (bool)GetValue(IsRun2Property); }
			set { SetValue(IsRun2Property, value); }
		}
		/// <summary>
		/// With no explicit default the value starts at false. Setting false on a new control fires
		/// no callback, so model.IsRun2 keeps its own starting value until the first real change.
		/// </summary>
		public static readonly DependencyProperty IsRun2Property =
            DependencyProperty.Register("IsRun2", typeof(bool), typeof(JalmenexUCDual_2), new FrameworkPropertyMetadata(OnIsRun2PropertyChanged));

		public bool IsFan2
		{
			get { return (bool)GetValue(IsFan2Property); }
			set { SetValue(IsFan2Property, value); }
		}
		public static readonly DependencyProperty IsFan2Property =
            DependencyProperty.Register("IsFan2", typeof(bool), typeof(JalmenexUCDual_2), new FrameworkPropertyMetadata(OnIsFan2PropertyChanged));

		/// <summary>
		/// IsCool2 and IsHeat2 are independent, and nothing here stops both from being true at
		/// once.
		/// </summary>
		public bool IsCool2
		{
			get { return (bool)GetValue(IsCool2Property); }
			set { SetValue(IsCool2Property, value); }
		}
		public static readonly DependencyProperty IsCool2Property =
            DependencyProperty.Register("IsCool2", typeof(bool), typeof(JalmenexUCDual_2), new FrameworkPropertyMetadata(OnIsCool2PropertyChanged));

		public bool IsHeat2
		{
			get { return (bool)GetValue(IsHeat2Property); }
			set { SetValue(IsHeat2Property, value); }
		}
		public static readonly DependencyProperty IsHeat2Property =
            DependencyProperty.Register("IsHeat2", typeof(bool), typeof(JalmenexUCDual_2), new FrameworkPropertyMetadata(OnIsHeat2PropertyChanged));

		public bool IsDefrost2
		{
			get { return (bool)GetValue(IsDefrost2Property); }
			set { SetValue(IsDefrost2Property, value); }
		}
		public static readonly DependencyProperty IsDefrost2Property =
            DependencyProperty.Register("IsDefrost2", typeof(bool), typeof(JalmenexUCDual_2), new FrameworkPropertyMetadata(OnIsDefrost2PropertyChanged));

		/// <summary>
		/// IsAlarm2 and IsSystemAlarm2 are separate properties with separate model targets, and
		/// neither one sets the other.
		/// </summary>
		public bool IsAlarm2
		{
			get { return (bool)GetValue(IsAlarm2Property); }
			set { SetValue(IsAlarm2Property, value); }
		}
		public static readonly DependencyProperty IsAlarm2Property =
            DependencyProperty.Register("IsAlarm2", typeof(bool), typeof(JalmenexUCDual_2), new FrameworkPropertyMetadata(OnIsAlarm2PropertyChanged));

		/// <summary>
		/// IsRemoteStop2 is only copied to the model and does not change IsRun2.
		/// </summary>
		public bool IsRemoteStop2
		{
			get { return (bool)GetValue(IsRemoteStop2Property); }
			set { SetValue(IsRemoteStop2Property, value); }
		}
		public static readonly DependencyProperty IsRemoteStop2Property =
            DependencyProperty.Register("IsRemoteStop2", typeof(bool), typeof(JalmenexUCDual_2), new FrameworkPropertyMetadata(OnIsRemoteStop2PropertyChanged));

		public bool IsSystemAlarm2
		{
			get { return (bool)GetValue(IsSystemAlarm2Property); }
			set { SetValue(IsSystemAlarm2Property, value); }
		}
		public static readonly DependencyProperty IsSystemAlarm2Property =
            DependencyProperty.Register("IsSystemAlarm2", typeof(bool), typeof(JalmenexUCDual_2), new FrameworkPropertyMetadata(OnIsSystemAlarm2PropertyChanged));

		public bool IsDoorOpen2
		{
			get { return (bool)GetValue(IsDoorOpen2Property); }
			set { SetValue(IsDoorOpen2Property, value); }
		}
		public static readonly DependencyProperty IsDoorOpen2Property =
            DependencyProperty.Register("IsDoorOpen2", typeof(bool), typeof(JalmenexUCDual_2), new FrameworkPropertyMetadata(OnIsDoorOpen2PropertyChanged));

		/// <summary>
		/// IsLock2 does not block changes to any other property here; every setter stays writable.
		/// </summary>
		public bool IsLock2
		{
			get { return (bool)GetValue(IsLock2Property); }
			set { SetValue(IsLock2Property, value); }
		}
		public static readonly DependencyProperty IsLock2Property =
            DependencyProperty.Register("IsLock2", typeof(bool), typeof(JalmenexUCDual_2), new FrameworkPropertyMetadata(OnIsLock2PropertyChanged));

		/// <summary>
		/// CurTemp2 and SetTemp2 default to null and reach the model as raw text, with no number
		/// parsing. Switching between null and an empty string counts as a change and fires the
		/// callback.
		/// </summary>
		public string CurTemp2
		{
			get { return (string)GetValue(CurTemp2Property); }
			set { SetValue(CurTemp2Property, value); }
		}
		public static readonly DependencyProperty CurTemp2Property =
            DependencyProperty.Register("CurTemp2", typeof(string), typeof(JalmenexUCDual_2), new FrameworkPropertyMetadata(OnCurTemp2PropertyChanged));

		public string SetTemp2
		{
			get { return (string)GetValue(SetTemp2Property); }
			set { SetValue(SetTemp2Property, value); }
		}
		public static readonly DependencyProperty SetTemp2Property =
            DependencyProperty.Register("SetTemp2", typeof(string), typeof(JalmenexUCDual_2), new FrameworkPropertyMetadata(OnSetTemp2PropertyChanged));

		public JalmenexUCDual_2()
		{
			InitializeComponent();

			// This must follow InitializeComponent, which loads the resources. A missing "model"
			// key or a resource of another type leaves model null, and the callbacks depend on it
			// being set.
			model = Resources["model"] as JalmenexUCDual_2Model;
		}

        /// <summary>
        /// Refers to the same instance held in Resources, so the callbacks update the object the
        /// markup can reach through the "model" key.
        /// </summary>
        JalmenexUCDual_2Model model;

		/// <summary>
		/// This is registered for JalmenexUCDual_2 only, so d is always this control. The callback
		/// fires only on an actual value change and copies the new value into model.
		/// </summary>
		private static void OnIsRun2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            var doj = d as JalmenexUCDual_2;
            doj.model.IsRun2 = (bool)e.NewValue;
		}


		private static void OnIsFan2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            var doj = d as JalmenexUCDual_2;
            doj.model.IsFan2 = (bool)e.NewValue;
		}


		private static void OnIsCool2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            var doj = d as JalmenexUCDual_2;
            // Each callback unboxes NewValue to the type given at registration, here bool.
            doj.model.IsCool2 = (bool)e.NewValue;
		}


		private static void OnIsHeat2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            var doj = d as JalmenexUCDual_2;
            // Turning IsHeat2 on does not clear model.IsCool2, because each flag is copied alone.
            doj.model.IsHeat2 = (bool)e.NewValue;
		}


		private static void OnIsDefrost2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            var doj = d as JalmenexUCDual_2;
            doj.model.IsDefrost2 = (bool)e.NewValue;
		}


		private static void OnIsAlarm2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            var doj = d as JalmenexUCDual_2;
            doj.model.IsAlarm2 = (bool)e.NewValue;
		}


		private static void OnIsRemoteStop2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            var doj = d as JalmenexUCDual_2;
            doj.model.IsRemoteStop2 = (bool)e.NewValue;
		}


		private static void OnIsSystemAlarm2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            var doj = d as JalmenexUCDual_2;
            // Clearing IsSystemAlarm2 leaves model.IsAlarm2 untouched.
            doj.model.IsSystemAlarm2 = (bool)e.NewValue;
		}


		private static void OnIsDoorOpen2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            var doj = d as JalmenexUCDual_2;
            doj.model.IsDoorOpen2 = (bool)e.NewValue;
		}


		private static void OnIsLock2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            var doj = d as JalmenexUCDual_2;
            doj.model.IsLock2 = (bool)e.NewValue;
		}


		private static void OnCurTemp2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            var doj = d as JalmenexUCDual_2;
            // A null NewValue is written to model.CurTemp2 as is.
            doj.model.CurTemp2 = (string)e.NewValue;
		}


		private static void OnSetTemp2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            var doj = d as JalmenexUCDual_2;
            // SetTemp2 is never compared with CurTemp2 here; each is copied separately.
            doj.model.SetTemp2 = (string)e.NewValue;
		}
	}
}
