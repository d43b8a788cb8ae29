/*
 * Presents an alarm board controller to the rest of the program through a single, lazily created
 * shared instance. Most interface members return fixed values (false, null, -1, an empty string or
 * ushort.MaxValue) or do nothing. The working path is the UI path. GetControllerItem builds an
 * AlarmBoardControllerItem, and NoReplyForControllerItem resets it. UpdateUIForControllerItem
 * copies fifteen alarm states from a received packet into it. Floor plan updates are handed to the
 * shared BaseFPPProcess.
 */
using Common;
using Facilities;
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;

namespace XProtocol.ProcessProtocol
{
    public class PT_AlarmBoardV200 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile so that the reference written inside the lock is seen by threads doing the
        /// unlocked first check.
        /// </summary>
        private static volatile PT_AlarmBoardV200 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both saw null from each creating one.
        /// </summary>
        public static PT_AlarmBoardV200 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AlarmBoardV200();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Empties the caller's dictionary and returns its count, so a non-null dictionary always
        /// yields 0 and a null one yields -1.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            return items.Count();
        }

        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            return false;
        }

        public void TrendDataLogging(Controller controller) { }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            return null;
        }

        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller,
            Dictionary<ushort, LogValue[]> log)
        {
            return true;
        }

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        { return null; }
        
        private void ExcelBaseLayoutForAirConV278Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
        }

        private void ExcelPrintDataForAirConV278Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
        }

        /// <summary>
        /// Same pattern as CheckWarningData: the list is cleared, giving 0, or -1 when it is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            return items.Count();
        }

        /// <summary>
        /// The index is ignored, and every call returns ushort.MaxValue.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = ushort.MaxValue;

            return address;
        }

        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address,
            double value)
        {
            string retVal = string.Empty;

            return retVal;
        }

        /// <summary>
        /// Returns -1 as the polling data count.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        public int GetPrintPageWidth()
        {
            return (int)(0);
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues,
            int leftOffset, int PageNo)
        {
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            return null;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            return new AlarmBoardControllerItem(controller.ConverterID, controller.ID, controller.Name, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Items of any other type are left untouched.
            if (item is AlarmBoardControllerItem cItem)
                cItem.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Items that are not alarm boards are neither updated nor marked connected.
            if (!(item is AlarmBoardControllerItem cItem)) return;

            // Alarm n is read from packet[2 + 2n]: alarm 1 uses byte 4 and alarm 15 uses byte 32,
            // and the odd bytes in between are not read. Any nonzero byte means on. A packet
            // shorter than 33 bytes throws IndexOutOfRangeException.
            cItem.IsAlarm1On = ((int)packet[4]) > 0;
            cItem.IsAlarm2On = ((int)packet[6]) > 0;
            cItem.IsAlarm3On = ((int)packet[8]) > 0;
            cItem.IsAlarm4On = ((int)packet[10]) > 0;
            cItem.IsAlarm5On = ((int)packet[12]) > 0;
            cItem.IsAlarm6On = ((int)packet[14]) > 0;
            cItem.IsAlarm7On = ((int)packet[16]) > 0;
            cItem.IsAlarm8On = ((int)packet[18]) > 0;
            cItem.IsAlarm9On = ((int)packet[20]) > 0;
            cItem.IsAlarm10On = ((int)packet[22]) > 0;
            cItem.IsAlarm11On = ((int)packet[24]) > 0;
            cItem.IsAlarm12On = ((int)packet[26]) > 0;
            cItem.IsAlarm13On = ((int)packet[28]) > 0;
            cItem.IsAlarm14On = ((int)packet[30]) > 0;
            cItem.IsAlarm15On = ((int)packet[32]) > 0;

            // This line is reached only after all fifteen reads succeed, so a short packet throws
            // before the item is marked connected.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Passes the panel, controller and packet unchanged to the shared floor plan
            // processor.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
