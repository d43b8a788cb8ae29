using System;

namespace Common
{
    /// <summary>
    /// Base of the items handed to data logging: what kind of record it is and when it was made.
    /// </summary>
    public class BaseDataLoggingItem
    {
        public DataLogType _logType;
        public DateTime _time;

        public BaseDataLoggingItem(DataLogType log_type)
        {
            _logType = log_type;
            _time = DateTime.Now;
        }
    }
}
