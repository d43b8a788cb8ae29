/*
 * View model that keeps four schedule steps in five parallel arrays, where index 0 to 3 stands for
 * step 1 to 4. The StepN properties and the index-based Set methods write the same slots. Neither
 * raises change notifications, so Update must follow a batch of writes for bound views to show the
 * new values.
 */
namespace XProtocol.Schedule
{
	public class ScheduleDayItemWndModel : XControls.BaseNotifyPropertyChanged
	{
		/// <summary>
		/// Fixes the length of every array. Indices passed to the Set methods must be 0 to MAX_STEP
		/// - 1, or IndexOutOfRangeException is thrown.
		/// </summary>
		private const int MAX_STEP = 4;

		private bool[] _use = new bool[MAX_STEP];
		private int[] _startHour = new int[MAX_STEP];
		private int[] _startMin = new int[MAX_STEP];
		private int[] _finishHour = new int[MAX_STEP];
		private int[] _finishMin = new int[MAX_STEP];

		/// <summary>
		/// Each StepN property maps to slot N - 1 of its array. Writing one does not notify
		/// bindings until Update runs.
		/// </summary>
		public bool UseStep1
		{
			get { return _use[0]; }
			set { _use[0] = value; }
		}

		public bool UseStep2
		{
			get { return _use[1]; }
			set { _use[1] = value; }
		}

		public bool UseStep3
		{
			get { return _use[2]; }
			set { _use[2] = value; }
		}

		public bool UseStep4
		{
			get { return _use[3]; }
			set { _use[3] = value; }
		}

		public int Step1StartHour
		{
			get { return _startHour[0]; }
			set { _startHour[0] = value; }
		}

		public int Step2StartHour
		{
			get { return _startHour[1]; }
			set { _startHour[1] = value; }
		}

		public int Step3StartHour
		{
			get { return _startHour[2]; }
			set { _startHour[2] = value; }
		}

		public int Step4StartHour
		{
			get { return _startHour[3]; }
			set { _startHour[3] = value; }
		}

		public int Step1StartMin
		{
			get { return _startMin[0]; }
			set { _startMin[0] = value; }
		}

		public int Step2StartMin
		{
			get { return _startMin[1]; }
			set { _startMin[1] = value; }
		}

		public int Step3StartMin
		{
			get { return _startMin[2]; }
			set { _startMin[2] = value; }
		}

		public int Step4StartMin
		{
			get { return _startMin[3]; }
			set { _startMin[3] = value; }
		}

		public int Step1FinishHour
		{
			get { return _finishHour[0]; }
			set { _finishHour[0] = value; }
		}

		public int Step2FinishHour
		{
			get { return _finishHour[1]; }
			set { _finishHour[1] = value; }
		}

		public int Step3FinishHour
		{
			get { return _finishHour[2]; }
			set { _finishHour[2] = value; }
		}

		public int Step4FinishHour
		{
			get { return _finishHour[3]; }
			set { _finishHour[3] = value; }
		}

		public int Step1FinishMin
		{
			get { return _finishMin[0]; }
			set { _finishMin[0] = value; }
		}

		public int Step2FinishMin
		{
			get { return _finishMin[1]; }
			set { _finishMin[1] = value; }
		}

		public int Step3FinishMin
		{
			get { return _finishMin[2]; }
			set { _finishMin[2] = value; }
		}

		public int Step4FinishMin
		{
			get { return _finishMin[3]; }
			set { _finishMin[3] = value; }
		}

		public void Update()
		{
			// An empty property name is the INotifyPropertyChanged convention for "all properties
			// changed", so one call refreshes every StepN binding at once.
			this.NotifyPropertyChanged("");
		}

		/// <summary>
		/// index is 0-based, so step 1 is index 0.
		/// </summary>
		public void SetUseStep(int index, bool value)
		{
			_use[index] = value;
		}

		public void SetStartHour(int index, int value)
		{
			_startHour[index] = value;
		}

		public void SetStartMin(int index, int value)
		{
			_startMin[index] = value;
		}

		public void SetFinishHour(int index, int value)
		{
			_finishHour[index] = value;
		}

		public void SetFinishMin(int index, int value)
		{
			_finishMin[index] = value;
		}
	}
}
