using System.Collections.Generic;
using OfficeOpenXml;
using Common;
using Common.ExcelDraw;
using XProtocol.DetailView;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// What XProtocolManager asks of every protocol handler
    /// (PT_*). One handler decodes the polled replies of one controller model: alarms, running
    /// and warning state, trend logging and summaries, the Excel and print reports, the polling
    /// frames, the detail view, the controller item and the floor-plan panel. The additional and
    /// temporary data members are served by BaseProcessProtocolData's virtuals.
    /// </summary>
    public interface IProcessProtocolData
    {
        string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value);

        int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items);
        bool CheckControllerIsRunning(Controller controller, byte[] data);
        bool CheckControllerIsWarning(Controller controller, byte[] data);

        void TrendDataLogging(Controller controller);
        TrendLogItems SummaryTrendData(Controller controller);
        int GetTrendDataItems(Controller controller, List<string> items);
        ushort GetTrendDataItemAddress(int index);

        bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log);
        ExcelTrendGroup ExcelExportTemplate(Controller controller);

        int GetPollingDataCount();
        byte[] GetPollingData(byte id, int index);
        bool CheckRecvData(Controller controller, byte[] packet, int length);

        int GetPrintPageWidth();
        void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo);

        BaseDetailView GetDetailView(Controller controller);
        XControls.ControllerItem GetControllerItem(Controller controller);
        void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller);
        void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet);
        void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet);

        void RunControl(Controller controller, bool bRun);
        void SetClock(Controller controller);

        void InitAdditionalData(Controller controller);
        void IgnoreDBAdditionalData(Controller controller);
        void SetAdditionalData(Controller controller, string key, object data);
        string GetAdditionalData(Controller controller, string key);
        void SetTempVariableData(Controller controller, string key, string data);
        string GetTempVariableData(Controller controller, string key);
        void ClearTempVariableData(Controller controller);
    }

    /// <summary>
    /// New file content: a handler whose detail view gates settings by the logged-in user's
    /// authority. XProtocolManager hands the current authority on before opening the view.
    /// </summary>
    public interface IProcessProtocolHasUserAuth
    {
        void SetUserAuth(UserAuthority auth);
    }
}
