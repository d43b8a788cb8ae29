/*
 * A bindable model of one controller tile. It holds a converter and controller id, a name, up to
 * four named readings each with its own visibility flag, and the warning, connected, running,
 * defrosting, defrost-indicator and schedule-control flags. Each property setter stores its value
 * and then raises PropertyChanged with the property's own name, so a bound view refreshes one
 * field at a time. The constructors write the fields directly, and their nShowValueCount argument
 * turns on the first N readings. InitDataForNoReply blanks the four current readings but keeps
 * their names and all the flags.
 */
using System.ComponentModel;

namespace XControls
{
	/// <summary>
	/// The constructors never raise PropertyChanged with effect. No handler can be attached before
	/// construction ends, so even the constructors that set ShowDefrosting through the property
	/// raise nothing.
	/// </summary>
	public class ControllerItem : INotifyPropertyChanged
	{
		/// <summary>
		/// Item kinds passed, cast to int, as nShowValueCount: the value is the number of leading
		/// readings the kind shows.
		/// </summary>
		public enum EN_CONTROLLER_ITEM_TYPE
		{
			/// <summary>
			/// Passing 4 selects the switch case that sets all four IsShowValue flags to true.
			/// </summary>
			EN_CONTROLLER_ITEM_TYPE_TEMPER_HUMI = 4
		}

		/// <summary>
		/// Tile forms passed, cast to int, as nShowValueCount like EN_CONTROLLER_ITEM_TYPE: Normal
		/// is the plain tile of two readings.
		/// </summary>
		public enum FontIndex
		{
			/// <summary>
			/// Passing 2 shows Value1 and Value2 and hides Value3 and Value4.
			/// </summary>
			Normal = 2
		}

		#region 成员变量
		/// <summary>
		/// Kept as a ushort rather than a byte, unlike _controllerID, so it can hold 0 to 65535.
		/// </summary>
		private ushort _converterID;
		/// <summary>
		/// A byte, so ids range from 0 to 255.
		/// </summary>
		private byte _controllerID;
		private string _controllerName;

		// 压缩机
		// 冷却水出口
		// 冷却水入口
		// 电子膨胀阀
		// 制冷温度
		// 除霜
		private string _value1Name;
		/// <summary>
		/// The text shown for the first reading. InitDataForNoReply resets it to an empty string,
		/// but _value1Name is kept.
		/// </summary>
		private string _value1Current;
		/// <summary>
		/// Set by the nShowValueCount switch in the constructors, or later through IsShowValue1.
		/// </summary>
		private bool _bShowValue1;

		// 排气压力
		// 冷冻水出口
		// 冷冻水入口
		// 热泵开度
		private string _value2Name;
		/// <summary>
		/// Cleared to empty by InitDataForNoReply, like the other current values.
		/// </summary>
		private string _value2Current;
		private bool _bShowValue2;

		// 除霜
		// 吸气压力
		// 加热温度
		// 主回路 
		private string _value3Name;
		/// <summary>
		/// Empty when built with the two-reading constructor.
		/// </summary>
		private string _value3Current;
		private bool _bShowValue3;

		// 加湿
		// Block Current
		private string _value4Name;
		/// <summary>
		/// Empty when built with the two- or three-reading constructors.
		/// </summary>
		private string _value4Current;
		private bool _bShowValue4;

		/// <summary>
		/// The state flags below all start false in the default constructor.
		/// </summary>
		private bool _isWarning;
		private bool _isConnected;
		private bool _isRunning;
		/// <summary>
		/// Whether the unit is defrosting. _showDefrosting separately decides whether the defrost
		/// indicator is shown at all.
		/// </summary>
		private bool _isDefrosting;
		/// <summary>
		/// True only in the constructors that take bDefrosting. The 15-argument overload and the
		/// chains that reach it leave it false.
		/// </summary>
		private bool _showDefrosting;
		/// <summary>
		/// Assigned only by the 17-argument constructor, the copy constructor and the setter. The
		/// 15- and 16-argument overloads leave it at the default false.
		/// </summary>
		private bool _schedulecontrol;
		#endregion
		#region INotifyPropertyChange的使用
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// With no handler attached, nothing is raised and setters only store the value. The info
		/// argument must match the property name for bindings to refresh.
		/// </summary>
		protected void OnPropertyChanged(string info)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
		#endregion
		#region 构造函数
		/// <summary>
		/// Strings start empty rather than null, and every visibility flag is false, so a default
		/// item shows no readings.
		/// </summary>
		public ControllerItem()
		{
			_converterID = 0;
			_controllerID = 0;
			_controllerName = string.Empty;

			_value1Name = string.Empty;
			_value1Current = string.Empty;
			_bShowValue1 = false;

			_value2Name = string.Empty;
			_value2Current = string.Empty;
			_bShowValue2 = false;

			_value3Name = string.Empty;
			_value3Current = string.Empty;
			_bShowValue3 = false;

			_value4Name = string.Empty;
			_value4Current = string.Empty;
			_bShowValue4 = false;

			_isWarning = false;
			_isConnected = false;
			_isRunning = false;
			_isDefrosting = false;
			_showDefrosting = false;
			_schedulecontrol = false;
		}

		/// <summary>
		/// Copies every field from the source. A null source throws NullReferenceException on the
		/// first read. Handlers on the source's PropertyChanged are not copied, so the new item
		/// starts with no subscribers.
		/// </summary>
		public ControllerItem(ControllerItem controllerItem)
		{
			_converterID = controllerItem.ConverterID;
			_controllerID = controllerItem.ControllerID;
			_controllerName = controllerItem.ControllerName;
			_value1Name = controllerItem.Value1Name;
			_value1Current = controllerItem.Value1Current;
			_bShowValue1 = controllerItem.IsShowValue1;
			_value2Name = controllerItem.Value2Name;
			_value2Current = controllerItem.Value2Current;
			_bShowValue2 = controllerItem.IsShowValue2;
			_value3Name = controllerItem.Value3Name;
			_value3Current = controllerItem.Value3Current;
			_bShowValue3 = controllerItem.IsShowValue3;
			_value4Name = controllerItem.Value4Name;
			_value4Current = controllerItem.Value4Current;
			_bShowValue4 = controllerItem.IsShowValue4;
			_isWarning = controllerItem.IsWarning;
			_isConnected = controllerItem.IsConnected;
			_isRunning = controllerItem.IsRunning;
			_isDefrosting = controllerItem.IsDefrosting;
			// Reads the source's private field directly, which is allowed because both objects are
			// of this class.
			_showDefrosting = controllerItem._showDefrosting;
			_schedulecontrol = controllerItem.ScheduleControl;
		}
        #region with schedule control
        /// <summary>
        /// The full form. It is the only one that sets schedule control, and it shows the defrost
        /// indicator whatever bDefrosting is.
        /// </summary>
        public ControllerItem(ushort converter_id,
		byte controller_id,
		string controllerName,
		string value1Name, string value1Current,
		string value2Name, string value2Current,
		string value3Name, string value3Current,
		string value4Name, string value4Current,
		int nShowValueCount,
		bool bWarning,
		bool bConnected,
		bool bRunning,
        bool bDefrosting,
		bool schedulecontrol)
		{
			_converterID = converter_id;
			_controllerID = controller_id;
			_controllerName = controllerName;
			// ScheduleControl is assigned here; the 15- and 16-argument overloads never assign it.
			_schedulecontrol = schedulecontrol;
			_value1Name = value1Name;
			_value1Current = value1Current;
			_value2Name = value2Name;
			_value2Current = value2Current;
			_value3Name = value3Name;
			_value3Current = value3Current;
			_value4Name = value4Name;
			_value4Current = value4Current;
			_isWarning = bWarning;
			_isConnected = bConnected;
			_isRunning = bRunning;
            _isDefrosting = bDefrosting;
            // Goes through the property, but no handler can exist yet, so only the field changes.
            ShowDefrosting = true;

			// Turns on the first N readings in order. With 3, Value1 to Value3 are shown and
			// Value4 is hidden. Any value outside 1 to 4, such as 0, 5 or -1, falls to default and
			// hides all four.
			switch (nShowValueCount)
			{
				case 1:
					_bShowValue1 = true;
					_bShowValue2 = false;
					_bShowValue3 = false;
					_bShowValue4 = false;
					break;
				case 2:
					_bShowValue1 = true;
					_bShowValue2 = true;
					_bShowValue3 = false;
					_bShowValue4 = false;
					break;
				case 3:
					_bShowValue1 = true;
					_bShowValue2 = true;
					_bShowValue3 = true;
					_bShowValue4 = false;
					break;
				case 4:
					_bShowValue1 = true;
					_bShowValue2 = true;
					_bShowValue3 = true;
					_bShowValue4 = true;
					break;
				default:
					_bShowValue1 = false;
					_bShowValue2 = false;
					_bShowValue3 = false;
					_bShowValue4 = false;
					break;
			}
		}
        #endregion
        #region no schedule and no  showdefrosting
        /// <summary>
        /// Defrosting and the defrost indicator are both forced false, and schedule control keeps
        /// its default false. The shorter constructors end up here.
        /// </summary>
        public ControllerItem(ushort converter_id,
			byte controller_id,
			string controllerName,
			string value1Name, string value1Current,
			string value2Name, string value2Current,
			string value3Name, string value3Current,
			string value4Name, string value4Current,
			int nShowValueCount,
			bool bWarning,
			bool bConnected,
			bool bRunning)
		{
			_converterID = converter_id;
			_controllerID = controller_id;
			_controllerName = controllerName;
			_value1Name = value1Name;
			_value1Current = value1Current;
			_value2Name = value2Name;
			_value2Current = value2Current;
			_value3Name = value3Name;
			_value3Current = value3Current;
			_value4Name = value4Name;
			_value4Current = value4Current;
			_isWarning = bWarning;
			_isConnected = bConnected;
			_isRunning = bRunning;
			// A unit built with this overload starts with no defrost state and no indicator.
			_isDefrosting = false;
            _showDefrosting = false;

			// Same mapping as the full constructor: 1 to 4 show that many leading readings, and
			// anything else hides every reading.
			switch (nShowValueCount)
			{
				case 1:
					_bShowValue1 = true;
					_bShowValue2 = false;
					_bShowValue3 = false;
					_bShowValue4 = false;
					break;
				case 2:
					_bShowValue1 = true;
					_bShowValue2 = true;
					_bShowValue3 = false;
					_bShowValue4 = false;
					break;
				case 3:
					_bShowValue1 = true;
					_bShowValue2 = true;
					_bShowValue3 = true;
					_bShowValue4 = false;
					break;
				case 4:
					_bShowValue1 = true;
					_bShowValue2 = true;
					_bShowValue3 = true;
					_bShowValue4 = true;
					break;
				default:
					_bShowValue1 = false;
					_bShowValue2 = false;
					_bShowValue3 = false;
					_bShowValue4 = false;
					break;
			}

		}
        #endregion
        #region no schedule control
		/// <summary>
		/// Like the full constructor except schedule control, which keeps the default false. The
		/// defrost indicator is shown here too.
		/// </summary>
		public ControllerItem(ushort converter_id,
		byte controller_id,
		string controllerName,
		string value1Name, string value1Current,
		string value2Name, string value2Current,
		string value3Name, string value3Current,
		string value4Name, string value4Current,
		int nShowValueCount,
		bool bWarning,
		bool bConnected,
		bool bRunning,
		bool bDefrosting)
		{
			_converterID = converter_id;
			_controllerID = controller_id;
			_controllerName = controllerName;
			_value1Name = value1Name;
			_value1Current = value1Current;
			_value2Name = value2Name;
			_value2Current = value2Current;
			_value3Name = value3Name;
			_value3Current = value3Current;
			_value4Name = value4Name;
			_value4Current = value4Current;
			_isWarning = bWarning;
			_isConnected = bConnected;
			_isRunning = bRunning;
            _isDefrosting = bDefrosting;
            // Set through the property, as in the full constructor; no subscriber can exist yet.
            ShowDefrosting = true;

			// Same mapping: with 2, only Value1 and Value2 are shown, and a count of 0 hides all
			// readings.
			switch (nShowValueCount)
			{
				case 1:
					_bShowValue1 = true;
					_bShowValue2 = false;
					_bShowValue3 = false;
					_bShowValue4 = false;
					break;
				case 2:
					_bShowValue1 = true;
					_bShowValue2 = true;
					_bShowValue3 = false;
					_bShowValue4 = false;
					break;
				case 3:
					_bShowValue1 = true;
					_bShowValue2 = true;
					_bShowValue3 = true;
					_bShowValue4 = false;
					break;
				case 4:
					_bShowValue1 = true;
					_bShowValue2 = true;
					_bShowValue3 = true;
					_bShowValue4 = true;
					break;
				default:
					_bShowValue1 = false;
					_bShowValue2 = false;
					_bShowValue3 = false;
					_bShowValue4 = false;
					break;
			}

		}
#endregion
		#region shorter forms
		/// <summary>
		/// Without the state flags: warning, connected and running start false, and the defrost
		/// indicator is hidden, as in the overload without bDefrosting.
		/// </summary>
		public ControllerItem(ushort converter_id,
			byte controller_id,
			string controllerName,
			string value1Name, string value1Current,
			string value2Name, string value2Current,
			string value3Name, string value3Current,
			string value4Name, string value4Current,
			int nShowValueCount,
			bool bWarning = false,
			bool bConnected = false)
			: this(converter_id, controller_id, controllerName, value1Name, value1Current,
				  value2Name, value2Current, value3Name, value3Current, value4Name, value4Current,
				  nShowValueCount, bWarning, bConnected, false)
		{
		}

		/// <summary>
		/// Four readings and no count: all four are shown.
		/// </summary>
		public ControllerItem(ushort converter_id,
			byte controller_id,
			string controllerName,
			string value1Name, string value1Current,
			string value2Name, string value2Current,
			string value3Name, string value3Current,
			string value4Name, string value4Current)
			: this(converter_id, controller_id, controllerName, value1Name, value1Current,
				  value2Name, value2Current, value3Name, value3Current, value4Name, value4Current, 4)
		{
		}

		/// <summary>
		/// Three readings: the first three are shown, the fourth is empty and hidden.
		/// </summary>
		public ControllerItem(ushort converter_id,
			byte controller_id,
			string controllerName,
			string value1Name, string value1Current,
			string value2Name, string value2Current,
			string value3Name, string value3Current)
			: this(converter_id, controller_id, controllerName, value1Name, value1Current,
				  value2Name, value2Current, value3Name, value3Current, string.Empty, string.Empty, 3)
		{
		}

		/// <summary>
		/// Two readings: the first two are shown, the others are empty and hidden.
		/// </summary>
		public ControllerItem(ushort converter_id,
			byte controller_id,
			string controllerName,
			string value1Name, string value1Current,
			string value2Name, string value2Current)
			: this(converter_id, controller_id, controllerName, value1Name, value1Current,
				  value2Name, value2Current, string.Empty, string.Empty, string.Empty, string.Empty, 2)
		{
		}
		#endregion
		#endregion
		#region 属性值
		// 这个值是 PDU 值，可能会大于 255
		public ushort ConverterID
		{
			// Returns the stored value as is; this class does no range check.
			get
			{
				return _converterID;
			}
			// Raises PropertyChanged on every assignment, even when the new value equals the old
			// one.
			set
			{
				_converterID = value;
				OnPropertyChanged("ConverterID");
			}
		}
		/// <summary>
		/// Values above 255 cannot be assigned without an explicit cast, because the type is byte.
		/// </summary>
		public byte ControllerID
		{
			get
			{
				return _controllerID;
			}
			set
			{
				_controllerID = value;
                OnPropertyChanged("ControllerID");
			}
		}
		/// <summary>
		/// No null check: null is stored and reported like any other value.
		/// </summary>
		public string ControllerName
		{
			get
			{
				return _controllerName;
			}
			set
			{
				_controllerName = value;
                OnPropertyChanged("ControllerName");
			}
		}

		#region Value1
		public string Value1Name
		{
			get
			{
				return _value1Name;
			}
			set
			{
				_value1Name = value;
                OnPropertyChanged("Value1Name");
			}
		}
		/// <summary>
		/// The setter raises only Value1Current. IsShowValue1 is unchanged, so an empty but visible
		/// reading stays visible.
		/// </summary>
		public string Value1Current
		{
			get
			{
				return _value1Current;
			}
			set
			{
				_value1Current = value;
                OnPropertyChanged("Value1Current");
			}
		}
		#endregion
		#region Value2
		public string Value2Name
		{
			get
			{
				return _value2Name;
			}
			set
			{
				_value2Name = value;
                OnPropertyChanged("Value2Name");
			}
		}
		public string Value2Current
		{
			get
			{
				return _value2Current;
			}
			set
			{
				_value2Current = value;
                OnPropertyChanged("Value2Current");
			}
		}
		#endregion

		#region Value3
		public string Value3Name
		{
			get
			{
				return _value3Name;
			}
			set
			{
				_value3Name = value;
                OnPropertyChanged("Value3Name");
			}
		}
		public string Value3Current
		{
			get
			{
				return _value3Current;
			}
			set
			{
				_value3Current = value;
                OnPropertyChanged("Value3Current");
			}
		}
		#endregion

		#region Value4
		public string Value4Name
		{
			get
			{
				return _value4Name;
			}
			set
			{
				_value4Name = value;
                OnPropertyChanged("Value4Name");
			}
		}
		public string Value4Current
		{
			get
			{
				return _value4Current;
			}
			set
			{
				_value4Current = value;
                OnPropertyChanged("Value4Current");
			}
        }
        #endregion
        #region IsShowValue1 IsShowValue2 IsShowValue3 IsShowValue4

        /// <summary>
        /// The constructors set the four flags together as a leading run. Setting them one by one
        /// here can show a later reading while an earlier one is hidden.
        /// </summary>
        public bool IsShowValue1
        {
            get
            {
                return _bShowValue1;
            }
            set
            {
                _bShowValue1 = value;
                OnPropertyChanged("IsShowValue1");
            }
        }

        public bool IsShowValue2
        {
            get
            {
                return _bShowValue2;
            }
            set
            {
                _bShowValue2 = value;
                OnPropertyChanged("IsShowValue2");
            }
        }

        public bool IsShowValue3
        {
            get
            {
                return _bShowValue3;
            }
            set
            {
                _bShowValue3 = value;
                OnPropertyChanged("IsShowValue3");
            }
        }

        public bool IsShowValue4
        {
            get
            {
                return _bShowValue4;
            }
            set
            {
                _bShowValue4 = value;
                OnPropertyChanged("IsShowValue4");
            }
        }

        #endregion
        #region IsWarning
        /// <summary>
        /// Stored and reported only; this class does not derive it from the readings or the other
        /// flags.
        /// </summary>
        public bool IsWarning
		{
			get
			{
				return _isWarning;
			}
			set
			{
				_isWarning = value;
                OnPropertyChanged("IsWarning");
			}
		}
		#endregion
		#region IsConnected
		/// <summary>
		/// Independent of the readings: InitDataForNoReply does not change it.
		/// </summary>
		public bool IsConnected
		{
			get
			{
				return _isConnected;
			}
			set
			{
				_isConnected = value;
				OnPropertyChanged("IsConnected");
			}
		}
		#endregion
		#region IsRunning
		public bool IsRunning
		{
			get
			{
				return _isRunning;
			}
			set
			{
				_isRunning = value;
				OnPropertyChanged("IsRunning");
			}
		}
		#endregion
		#region IsDefrosting
        /// <summary>
        /// Changing it does not touch ShowDefrosting; a view needs both to know whether to show the
        /// defrost state and whether to show the indicator.
        /// </summary>
        public bool IsDefrosting
        {
            get
            {
                return _isDefrosting;
            }
            set
            {
                _isDefrosting = value;
                OnPropertyChanged("IsDefrosting");
            }
        }
		#endregion
		#region ShowDefrosting
		/// <summary>
		/// Whether the defrost indicator appears at all, separate from IsDefrosting. The
		/// constructors taking bDefrosting set it true, and the 15-argument overload sets it false.
		/// </summary>
		public bool ShowDefrosting
		{
			get
			{
				return _showDefrosting;
			}
			set
			{
                _showDefrosting = value;
                OnPropertyChanged("ShowDefrosting");
			}
        }
        #endregion

        /// <summary>
        /// Only the 17-argument constructor, the copy constructor or this setter can make it true.
        /// </summary>
        public bool ScheduleControl
        {
            get
            {
                return _schedulecontrol;
            }
            set
            {
                _schedulecontrol = value;
                OnPropertyChanged("ScheduleControl");
            }
        }

        /// <summary>
        /// Clears the four current readings through their properties, so subscribers get four
        /// PropertyChanged events in order, Value1Current to Value4Current. Names, visibility flags
        /// and state flags stay as they were. It is virtual, so a derived class can replace or
        /// extend this reset.
        /// </summary>
        public virtual void InitDataForNoReply()
        {
            Value1Current = string.Empty;
            Value2Current = string.Empty;
            Value3Current = string.Empty;
            Value4Current = string.Empty;
        }
        #endregion
    }

}
