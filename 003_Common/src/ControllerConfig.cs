/*
 * Declares interfaces for getting a COM port or TCP port number, byte-backed enums for user
 * authority and log types, and a struct pairing guide and average values with a set flag.
 */
using System.Xml.Serialization;


namespace Common
{
    #region interface

    public interface IUseSerial
    {
        int GetCOMPort();
    }

    public interface IUseTCP
    {
        int GetPort();
    }
    #endregion interface

    #region enum
    public enum UserAuthority : byte
    {
        OPERATOR,
        NORMAL,
        ADMIN
    }

    public enum DataLogType : byte
    {
        LOGTYPE_NONE,
        LOGTYPE_TREND,
        LOGTYPE_CONTROLLING,
        LOGTYPE_UPDATE_TREND,
        /// <summary>
        /// Takes value 3, the same as LOGTYPE_UPDATE_TREND, so the two compare equal.
        /// </summary>
        LOGTYPE_WARNING = 3
    }
    #endregion enum

    #region struct
    public struct LogValue
    {
        public double guide;
        public double avg;
        public bool bSet;
    }
    #endregion struct
}
