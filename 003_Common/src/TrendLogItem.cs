/*
 * TrendLogItem holds one tag's max, average and min and an optional guide value, with its
 * server-sync flag starting false. TrendLogItems groups such items for one controller as a
 * LOGTYPE_TREND logging item. UpdateTrendItem carries a converter ID, controller ID, tag address
 * and query string as a LOGTYPE_UPDATE_TREND item.
 */
using System.Collections.Generic;

namespace Common
{
    #region TrendLog 정보
    public class TrendLogItem
    {
        public ushort _tagAddress;
        public double _max;
        public double _avg;
        public double _min;
        public double _guide;
        /// <summary>
        /// When this is false, _guide is still stored but flagged as unused.
        /// </summary>
        public bool _bUseGuide;
        public bool _bServerSynCompleted;

        public TrendLogItem(ushort tag_address, double max, double avg, double min, double guide, bool bUseGuide)
        {
            _tagAddress = tag_address;
            _max = max;
            _avg = avg;
            _min = min;            
            _guide = guide;
            _bUseGuide = bUseGuide;

            // Every new item starts unsynchronised. Nothing in this class sets the flag to true.
            _bServerSynCompleted = false;
        }
    }

    public class TrendLogItems : BaseDataLoggingItem
    {//저장 요청에 대한 item. Converter와 Controller 정보, Time을 함께 분배한다.
        public Controller _controller;
        public List<TrendLogItem> _trends;

        public TrendLogItems(Controller controller)
            : base(DataLogType.LOGTYPE_TREND)
        {
            _controller = controller;
            _trends = new List<TrendLogItem>();
        }

        /// <summary>
        /// Items are appended in call order, and a repeated tag address adds a second entry rather
        /// than replacing the first.
        /// </summary>
        public void AddTrendItem(ushort tag_address, double max, double avg, double min, double guide, bool bUseGuide)
        {
            _trends.Add(new TrendLogItem(tag_address, max, avg, min, guide, bUseGuide));
        }

        ~TrendLogItems()
        {
            // The finalizer empties the list when the collector reclaims the object.
            _trends.Clear();
        }
    }
    #endregion

    public class UpdateTrendItem : BaseDataLoggingItem
    {//Data 업데이트 요청에 대한 트랜드 아이템. Converter와 Controller 정보, tag가 들어 있다.
        public ushort _converterID;
        public byte _controllerID;
        public ushort _tagAddress;
        /// <summary>
        /// Kept as given, with no checking or escaping here.
        /// </summary>
        public string _query;

        public UpdateTrendItem(ushort converter_id, byte controller_id, ushort tagAddress, string query)
            : base(DataLogType.LOGTYPE_UPDATE_TREND)
        {
            _converterID = converter_id;
            _controllerID = controller_id;
            _tagAddress = tagAddress;
            _query = query;
        }
    }
}
