using System;
using Util;
using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// Value type, so a copy read from a list or dictionary must be written back for changes to
    /// sms_send_time, occur_count or the flags to persist.
    /// </summary>
    public struct WarningInfo
    {
        public int warning_sn;
        public DateTime sms_send_time; // 최종 sms 전송 시간. 이 시간과 지금 시간의 차이가 설정한 주기보다 큰 경우에만 sms를 보낸다.
        public DateTime occur_time; // 최종 warning 발생 시간.
        /// <summary>
        /// Starts at zero by default, so the first request counts from zero.
        /// </summary>
        public int occur_count; // intterupt에 의한 하나의 request가 아니라, ischtserver 데몬에 의한 다중 requiest 일때 
                                // 하나의 request로 만들기 위한 count
        public bool bShowText;
        public bool bOccured; // warning이 발생했는가? 발생하지 않았더라도 0.0.0.0파일에 기록된 경우 새로 시작할 때 warn 알람을 눌러줘야 한다
        public bool bSMSSent; // sms가 보내진 후 시간 체크를 해야 한다. 따라서 그 flag 값. application에서는 이것을 체크할 필요가 없다. 내부 용도이다.
        public string warning_msg;
    }

    /// <summary>
    /// Reference type, unlike WarningInfo, so edits through any reference are seen by every holder.
    /// </summary>
    public class WarningItem
    {
        public bool _bOccur; // warning 발생 여부
        public string _comment;
        public int _index;
        public int _sn; // warning sn
        public bool _bSyncCompleted; // sms 전송 성공 후 주기를 기다려야 하므로 동기화 완료 표시 필요

        public WarningItem(bool bOccur, string comment, int index, int sn, bool bSyncCompleted)
        {
            _bOccur = bOccur;
            _comment = comment;
            _index = index;
            _sn = sn;
            _bSyncCompleted = bSyncCompleted;
        }
    }

    /// <summary>
    /// Occur and clear times are kept as preformatted strings, so no date arithmetic or sorting by
    /// time is done on these fields.
    /// </summary>
    public struct WarningLogItem
    {
        int _nIndex;
        string _szControllerName;
        string _szOccurTime;
        string _szClearTime;
        string _szComment;
        
        public int Index
        {
            get => _nIndex;
            set => _nIndex = value;
        }

        public string ControllerName
        {
            get => _szControllerName;
            set => _szControllerName = value;
        }

        public string OccurTime
        {
            get => _szOccurTime;
            set => _szOccurTime = value;
        }

        public string ClearTime
        {
            get => _szClearTime;
            set => _szClearTime = value;
        }

        public string Comment
        {
            get => _szComment;
            set => _szComment = value;
        }
    }

    /// <summary>
    /// Holds only time and message, with no serial number.
    /// </summary>
    public struct ReStartWarningInfo
    {
        public DateTime occur_time;
        public string warning_msg;
    }
}
