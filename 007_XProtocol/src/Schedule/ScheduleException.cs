/*
 * Exception that carries a SCHEDULE_SETTING_ERROR code in ErrorMessage; its base message stays at
 * the default.
 */
namespace XProtocol.Schedule
{
	/// <summary>
	/// Schedule 익업션
	/// </summary>
	public class ScheduleException : System.Exception
	{
		public ScheduleDefines.SCHEDULE_SETTING_ERROR ErrorMessage { get; private set; }

		public ScheduleException(ScheduleDefines.SCHEDULE_SETTING_ERROR msg)
		{
			this.ErrorMessage = msg;
		}
	}

}
