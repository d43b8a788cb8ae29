namespace XProtocol.Schedule
{
	public class ScheduleDefines
	{


		/// <summary>
		/// 스케줄 종류
		/// </summary>
		public enum SCHEDULE_TYPE : int
		{
			/// <summary>
			/// 기본 스케줄
			/// </summary>
			MAIN = 0,

			/// <summary>
			/// 예약 스케줄
			/// </summary>
			RESERVATION = 1
		}

		/// <summary>
		/// 스케줄 기간 설정 
		/// 일단위, 주단위, 월단위
		/// </summary>
		public enum SCHEDULE_RANGE : int
		{
			/// <summary>
			/// NONE means the dialog was closed without choosing a range. The values from DAY
			/// onward follow the button rows: apply day, week, month, then remove day, week, month.
			/// </summary>
			NONE = -1,
			DAY = 0,
			WEEK = 1,
			FULL = 2,
			REMOVE = 3,
			REMOVE_WEEK = 4,
			REMOVE_ALL = 5,
		}

		/// <summary>
		/// 강제 기능 ON/OFF
		/// </summary>
		public enum SCHEDULE_FORCED_ONOFF : int
		{
			/// <summary>
			/// NONE means no forced action was chosen.
			/// </summary>
			NONE = -1,
			ON = 0,
			OFF = 1
		}

		/// <summary>
		/// 스케줄 제어 On/Off 상태
		/// </summary>
		public enum SCHEDULE_CONTROL_STATE : int
		{
			NONE = -1,
			ON = 0,
			OFF = 1
		}

		/// <summary>
		/// 스케줄 설정시에 발생하는 에러
		/// </summary>
		public enum SCHEDULE_SETTING_ERROR : int
		{
			/// <summary>
			/// 성공
			/// </summary>
			OK = 0,

			/// <summary>
			/// 유효하지 않은 컨트롤러
			/// </summary>
			INVALID_CONTROLLER = 1,

			/// <summary>
			/// 스케줄데이터 없음
			/// </summary>
			NOT_EXISTS_SCHEDULE_DATA = 2
		}
	}
}
