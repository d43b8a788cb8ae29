/*
 * Base control that gives each device a shared set of empty virtual hooks. Calling a hook that a
 * subclass does not override does nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
	public class HVACControl : UserControl
	{
		#region "WBS Function"

		public virtual void Run()
		{ }
		public virtual void Stop()
		{ }

		public virtual void RunDef()
		{ }

		public virtual void StopDef()
		{ }

		public virtual void RunHeat()
		{ }

		public virtual void StopHeat()
		{ }

		public virtual void RunAlarm()
		{ }

		public virtual void StopAlarm()
		{ }

		#endregion
	}
}
