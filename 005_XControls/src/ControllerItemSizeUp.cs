/*
 * Extends a controller item with a fifth and sixth name/current-value pair plus two visibility
 * flags, each exposed as a property whose setter reports the change through the base class's
 * OnPropertyChanged so bound views refresh. The constructors leave the extra pairs empty, copy
 * them from another item, or take them along with the arguments forwarded to the base constructor.
 * InitDataForNoReply clears the readings when no reply arrives.
 */
namespace XControls
{
	/// <summary>
	/// ControllerItem을 상속한 클래스
	/// 각각의 컨트롤러에 대한 정보를 저장하는 역할을 하는 클래스이고, Source에 등록되어서 화면에 표시된다.
	/// </summary>
	public class ControllerItemSizeUp : ControllerItem
	{
		/// <summary>
		/// Backing fields for the extra pairs; the parameterless constructor starts all four as
		/// empty strings rather than null.
		/// </summary>
		private string _value5Name, _value5Current, _value6Name, _value6Current;
        /// <summary>
        /// Both flags start false and no constructor sets them, so values 5 and 6 stay hidden until
        /// IsShowValue5 or IsShowValue6 is assigned.
        /// </summary>
        private bool _bShowValue5, _bShowValue6;

        public ControllerItemSizeUp()
		{
			_value5Name = string.Empty;
			_value5Current = string.Empty;
			_value6Name = string.Empty;
			_value6Current = string.Empty;
		}

		/// <summary>
		/// The base copy constructor copies the shared state first; only the four extra strings are
		/// then read from the source item.
		/// </summary>
		public ControllerItemSizeUp(ControllerItemSizeUp item)
			: base(item)
		{
			_value5Name = item.Value5Name;
			_value5Current = item.Value5Current;
			_value6Name = item.Value6Name;
			_value6Current = item.Value6Current;
		}

		public ControllerItemSizeUp(ushort converter_id, byte controller_id, string controllerName,
			   string value1Name, string value1Current,
			   string value2Name, string value2Current,
			   string value3Name, string value3Current,
			   string value4Name, string value4Current,
			   int nShowValueCount,
			   string value5Name, string value5Current,
			   string value6Name, string value6Current,
			   bool bWarning = false, bool bConnected = false, bool bRunning = false)
			: base(converter_id, controller_id, controllerName, value1Name, value1Current,
				  value2Name, value2Current, value3Name, value3Current,
				  value4Name, value4Current, nShowValueCount, bWarning, bConnected, bRunning)
		{
			_value5Name = value5Name;
			_value5Current = value5Current;
			_value6Name = value6Name;
			_value6Current = value6Current;
		}

		public string Value5Name
		{
			get { return _value5Name; }
			set
			{
				_value5Name = value;
				// Raised on every assignment, even when the new value equals the old one.
				OnPropertyChanged("Value5Name");
			}
		}

		public string Value5Current
		{
			get { return _value5Current; }
			set
			{
				_value5Current = value;
				OnPropertyChanged("Value5Current");
			}
		}

		public string Value6Name
		{
			get { return _value6Name; }
			set
			{
				_value6Name = value;
				OnPropertyChanged("Value6Name");
			}
		}

		public string Value6Current
		{
			get { return _value6Current; }
			set
			{
				_value6Current = value;
				OnPropertyChanged("Value6Current");
			}
		}

		public bool IsShowValue5
		{
			get { return _bShowValue5; }
			set
			{
				_bShowValue5 = value;
				OnPropertyChanged("IsShowValue5");
			}
		}

		public bool IsShowValue6
		{
			get { return _bShowValue6; }
			set
			{
				_bShowValue6 = value;
				OnPropertyChanged("IsShowValue6");
			}
		}

		public override void InitDataForNoReply()
		{
			// The base reset runs first; only the current values of pairs 5 and 6 are cleared
			// here, and their names are kept.
			base.InitDataForNoReply();
			Value5Current = string.Empty;
			Value6Current = string.Empty;
		}
	}
}
