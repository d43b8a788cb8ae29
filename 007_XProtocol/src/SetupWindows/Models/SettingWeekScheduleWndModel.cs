/*
 * Stores one weekday row of a weekly schedule: a day label, an on/off flag and two start–finish
 * windows held as hour and minute pairs. The properties read and write slot 0 or 1 of the backing
 * arrays without notifying. Update sets everything at once and then raises one change
 * notification.
 */
using XControls;

namespace XProtocol.SetupWindows.Models
{
	class SettingWeekScheduleWndModel : BaseNotifyPropertyChanged
	{
		// 요일
		private string _days;
		// Use / Not Use
		private bool _bUse;
		// Start 1, 2
		private int[] start_hours = new int[2];
		/// <summary>
		/// Index 0 backs the first window and index 1 the second; nothing checks the range, so any
		/// int is stored as given.
		/// </summary>
		private int[] start_mins = new int[2];
		// Finish 1, 2
		private int[] fin_hours = new int[2];
		private int[] fin_mins = new int[2];

		public string Days
		{
			get { return _days; }
			set { _days = value; }
		}

		public bool Use
		{
			get { return _bUse; }
			set { _bUse = value; }
		}

		public int Start1Hour
		{
			get { return start_hours[0]; }
			set { start_hours[0] = value; }
		}
		public int Start2Hour
		{
			get { return start_hours[1]; }
			set { start_hours[1] = value; }
		}
		public int Start1Min
		{
			get { return start_mins[0]; }
			set { start_mins[0] = value; }
		}
		public int Start2Min
		{
			get { return start_mins[1]; }
			set { start_mins[1] = value; }
		}
		public int Fin1Hour
		{
			get { return fin_hours[0]; }
			set { fin_hours[0] = value; }
		}
		public int Fin2Hour
		{
			get { return fin_hours[1]; }
			set { fin_hours[1] = value; }
		}
		public int Fin1Min
		{
			get { return fin_mins[0]; }
			set { fin_mins[0] = value; }
		}
		public int Fin2Min
		{
			get { return fin_mins[1]; }
			set { fin_mins[1] = value; }
		}
        // 메소드
        public void Update(string days,bool bUse,int start1_hour, int start1_min, int fin1_hour, int fin1_min, int start2_hour, int start2_min, int fin2_hour, int fin2_min)
        {
			// Arguments arrive as the whole first window (start hour, start minute, finish hour,
			// finish minute) and then the second, unlike the properties, which are grouped by
			// start and finish.
			_days = days;
			_bUse = bUse;
			start_hours[0] = start1_hour;
			start_mins[0] = start1_min;
			fin_hours[0] = fin1_hour;
			fin_mins[0] = fin1_min;
			start_hours[1] = start2_hour;
			start_mins[1] = start2_min;
			fin_hours[1] = fin2_hour;
			fin_mins[1] = fin2_min;
            NotifyPropertyChanged("");
        }  
	}
}
