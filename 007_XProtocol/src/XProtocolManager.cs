/*
 * Keeps one lazily created, shared protocol manager whose private constructor loads the library
 * version, product items, process protocols and FPP protocol data, in that order, into
 * dictionaries exposed to callers. Its public events let outside code handle value and command
 * writes to controllers, with the signatures of the delegates declared here. It also forwards
 * resource lookups to the language singleton.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using HVACControlLibrary;
using Util;
using XLanguage;

namespace XProtocol
{
    public partial class XProtocolManager
    {
        #region Member
        public event SetValueForControllerDelegate onSetValueForControllerNonMovePollingPointerHandler;
        public event SetValueForControllerDelegate onSetValueForControllerHandler;
        public event SetValueForControllerDelegate2 onSetValueForControllerHandler2;
        public event SetContinuousValueForControllerDelegate onSetContinuousValueForControllerHandler;
        public event InsertControllingDataDelegate onInsertControllingDataHandler;
        public event SetCommandForControllerDelegate onSetCommandForControllerHandler;
        public event SetCommandForControllerDelegate2 onSetCommandForControllerHandler2;
        public event SetupChangeAdditionalInfoDelegate onSetupChangeAdditionalInfoHandler;
        public event SetCommandForControllerDelegate onSetCommandForControllerNonMovePollingPointerHandler;
        public Dictionary<string, ProductItem> ProductItems { get; private set; }
        /// <summary>
        /// Stays null until the constructor creates it, just before LoadProcessProtocol runs.
        /// </summary>
        private Dictionary<string, ProcessProtocol.IProcessProtocolData> ProcessList = null;
        public string Version;
        public string LastUpdated;
        public int VersionNumber;
        public System.Windows.Window Owner = null;
        public Dictionary<string, FPPProcess.ProtocolTSO> ProtocolTSOList { get; private set; }
        public string DisplayErrMsg = string.Empty;
        public double DataSavingCycle = 10d;
        public int RealtimeGraphWidth = 5;
        public XLanguage.LanguageEnum Lang = XLanguage.LanguageEnum.ENGLISH;
        public int DailyReportSavingPeriod = 10;
        /// <summary>
        /// Height of one printed report row, in the same units as the handlers' print layouts
        /// (their CELL_HEIGHT).
        /// </summary>
        public const int PRINT_ROW_HEIGHT = 20;
        #endregion

        #region Singleton
        /// <summary>
        /// Each dictionary is created right before its loader is called, so every loader runs
        /// against an existing, empty collection. Because the constructor is private, Instance() is
        /// the only way to get a manager.
        /// </summary>
        private XProtocolManager()
        {
            LoadLibraryVersion();

            ProductItems = new Dictionary<string, ProductItem>();
            LoadProductItems();

            ProcessList = new Dictionary<string, ProcessProtocol.IProcessProtocolData>();
            LoadProcessProtocol();

            ProtocolTSOList = new Dictionary<string, FPPProcess.ProtocolTSO>();
            LoadFPP();
        }

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both saw null from each building a manager and
        /// running the loaders twice.
        /// </summary>
        public static XProtocolManager Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new XProtocolManager();
                }
            }

            return _instance;
        }

        #endregion

        /// <summary>
        /// Simply delegates to the XLang singleton, so lookups follow that object's current state
        /// rather than this manager's Lang field.
        /// </summary>
        public string Res2Str(string key)
        {
            return XLanguage.XLang.Instance.Res2Str(key);
        }

        #region Delegate

        public delegate bool SetValueForControllerDelegate(UInt16 converter_id, byte controller_id, UInt16 address, double value);
        public delegate bool SetValueForControllerDelegate2(Common.Controller controller, UInt16 address, double value, string itemName, string itemUnit, double multiply, byte set_type);
        /// <summary>
        /// Extends the single-value write with an end address and a value count for writing across
        /// a range.
        /// </summary>
        public delegate bool SetContinuousValueForControllerDelegate(Common.Controller controller, UInt16 address, double value, string itemName, string itemUnit, double multiply, byte set_type, UInt16 end_address, int value_count);
        public delegate bool SetupChangeAdditionalInfoDelegate(Common.Controller controller, string key);

        #endregion

        /// <summary>
        /// Static, so protocol keys can be registered before Instance() has built the manager.
        /// </summary>
        public static void AddNSProtocol(string protocol_key)
        {
            NSList.Add(protocol_key);
        }
    }
}
