/*
 * Monitors and controls a two-unit automatic-switchover controller over Modbus holding registers
 * 200 to 233. The controller is read with a single function 0x03 poll, and each reply is buffered
 * by CheckRecvData. The buffered data is then read at fixed register addresses: 207 for the
 * operating mode, 208 to 211 for settings, 227 for the run and unit-state bits, and 228 for the
 * warning bits. These values feed the floor-plan item, the warning list and the running and
 * warning flags. Writes go through XProtocolManager: a bit change on register 227 for run/stop,
 * and a function 16 block at register 200 for the clock. The Excel, trend and log-print members
 * return empty defaults.
 */
using Common;
using Newtonsoft.Json;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Facilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XControls;
using XLanguage;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;
using Util;
using System.Windows;
using XProtocol.DetailView;
using System.Windows.Controls;

namespace XProtocol.ProcessProtocol
{
    class PT_DDC400R_BRINEBEX_AUTOSWITCH_V100 : BaseProcessProtocolData
        , IProcessProtocolData
    {

        #region Singleton Pattern
        /// <summary>
        /// Marked volatile so that the unlocked first check in Instance() never sees a partly
        /// constructed object.
        /// </summary>
        private static volatile PT_DDC400R_BRINEBEX_AUTOSWITCH_V100 _instance = null;
        private static object syncRoot = new object();

        public static PT_DDC400R_BRINEBEX_AUTOSWITCH_V100 Instance()
        {
            if (_instance == null)
            {
                // Double-checked locking: the second null test inside the lock stops two threads
                // that both passed the first test from each creating an instance.
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_DDC400R_BRINEBEX_AUTOSWITCH_V100();
                }
            }

            return _instance;
        }
        #endregion

        private PT_DDC400R_BRINEBEX_AUTOSWITCH_V100()
        {
            // A single read covers registers 200 to 233, because 34 registers from 200 end at 233,
            // and every address used below lies in that range.
            this._polling = new List<PollingItem>();
            this._polling.Add(new PollingItem()
            {
                Index = 1,
                Function = 0x03,
                StartAddress = 200,
                Quantity = 34
            });
        }

        #region Utility
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string ret = string.Empty;

            // Only addresses 207 to 211 produce text; any other address returns the empty string.
            switch (address)
            {
                case 207:
                    // Mode codes 0 to 4 each map to a fixed label. Any other code at 207 leaves
                    // ret empty.
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "1호기");
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "2호기");
                    else if (value == 2) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "동시운전");
                    else if (value == 3) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "수동입력");
                    else if (value == 4) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "자동절체");
                    break;
                case 208:
                case 209:
                case 210:
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 211:
                    // Zero at 211 is shown as the "unused" resource text instead of a number. Any
                    // other value is printed with its unit, so a value of 5 gives "5" followed by
                    // itemUnit.
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return ret;
        }

        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1, which tells callers apart from a count of zero
            // warnings.
            if (items == null) return -1;
            items.Clear();

            // Bit 0 of register 228 adds key 0 and bit 1 adds key 1. For example, a register value
            // of 3 adds both entries and returns 2.
            int warning = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            if ((warning & 0x01) > 0) items.Add(0, "1호기 점검");
            if ((warning >> 1 & 0x01) > 0) items.Add(1, "2호기 점검");

            return items.Count();
        }

        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int position = Util.CalAddress.mGetConverterAddressPos(227);
            // Running depends only on bit 0 of the byte after register 227's position in the
            // buffer.
            if ((data[position + 1] & 0x01) > 0) return true;

            return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int position = Util.CalAddress.mGetConverterAddressPos(228);
            // Tests four bytes starting at register 228, so any nonzero bit in registers 228 or
            // 229 counts as a warning.
            if (data[position] > 0 ||
                data[position + 1] > 0 ||
                data[position + 2] > 0 ||
                data[position + 3] > 0)
                return true;

            return false;
        }

        #endregion

        #region Excel
        /* Daily Print */
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Nothing is written to the sheet, and success is always reported.
            return true;
        }

        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {

        }

        protected void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
        }
        #endregion

        #region Trend View & Trend Logger
        /* Trend View */
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            return null;
        }

        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for every index, because no trend items are defined.
            ushort ret = 0xFFFF;

            return ret;
        }

        /* Trend Logging Manager */
        public void TrendDataLogging(Common.Controller controller)
        {
        }

        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            return null;
        }
        #endregion

        #region Polling and Interface with Floor Plan
        public int GetPollingDataCount()
        {
            // With exactly one polling item this returns -1, not 1, so for this protocol it always
            // returns -1.
            return this._polling.Count == 1 ? -1 : this._polling.Count;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            // An index at or past the end of the list returns null.
            if (index < this._polling.Count)
                return MakePollingData(id, this._polling[index].Function, this._polling[index].StartAddress, this._polling[index].Quantity);

            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Expected reply length is the data bytes plus 5 framing bytes. For 34 registers that
            // is 34 * 2 + 5 = 73.
            int packetsize = (this._polling[controller.DataBufferingCount].Quantity * 2) + 5;

            // DataBufferingCount picks the polling item whose reply is expected, and it also
            // decides how the frame is buffered.
            if (controller.DataBufferingCount == 0)
            {
                // On the first frame, a correctly sized reply is buffered from offset 0 with
                // length - 2. The method still falls through and returns false.
                if (length == packetsize)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // On later frames, a correctly sized reply is buffered from offset 3 with length -
                // 3, and true is returned. A reply of any other size clears the buffer.
                if (length == packetsize)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }
        #endregion

        #region Log Print
        /* Log Print */
        public int GetPrintPageWidth()
        {
            return 0;
        }

        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
        }
        #endregion

        #region DetailView
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers receive a view that is
            // ready to show.
            BaseDetailView view = new DV_DDC400R_BRINEBEX_AUTOSWITCH_V100(controller);
            view.InitializeUI();
            return view;
        }
        #endregion

        #region Floor Plan View

		public ControllerItem GetControllerItem(Common.Controller controller)
		{
			// Four label and value pairs match the count of 4 passed after them, and the trailing
			// three flags are all false.
			return new ControllerItem(
			controller.ConverterID, controller.ID, controller.Name,
			"운전모드", "",
			"1호기상태", "",
			"2호기상태", "",
			"절체시간", "",
			4,
			false,
			false,
			false);
		}

		public void NoReplyForControllerItem(ControllerItem item, Controller controller)
		{
			// When no reply arrives, the item's displayed values are reset.
			item.InitDataForNoReply();
		}

		public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
		{
			short value;
			int res = CalAddress.mGetConverterAddrToInt16(packet, 207);
			// Codes 0 to 4 set the mode label. Any other code leaves Value1Current unchanged from
			// the previous update.
			if (res == 0)      item.Value1Current = "1호기";
			else if (res == 1) item.Value1Current = "2호기";
			else if (res == 2) item.Value1Current = "동시운전";
			else if (res == 3) item.Value1Current = "수동입력";
			else if (res == 4) item.Value1Current = "절체운전";

			res = CalAddress.mGetConverterAddrToInt16(packet, 227);
			// Bits 1 and 2 of register 227 give the ON/OFF state of the two units. For example, a
			// register value of 6 shows both as ON.
			item.Value2Current = ((res >> 1 & 0x01) > 0) ? "ON" : "OFF";
			item.Value3Current = ((res >> 2 & 0x01) > 0) ? "ON" : "OFF";

			value = CalAddress.mGetConverterAddrToInt16(packet, 208);
			// Zero at 208 shows a fixed text. Any other value is formatted with a suffix, so 3
			// becomes "3" followed by that suffix.
			if (value == 0)
				item.Value4Current = "사용안함";
			else
				item.Value4Current = string.Format("{0}일", value);

			item.IsShowValue1 = true;
			item.IsShowValue2 = true;
			item.IsShowValue3 = true;
			item.IsShowValue4 = true;
			item.ShowDefrosting = false;
      
			// The running and warning flags are copied from the controller, not read from this
			// packet. The item is marked connected because a packet arrived.
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
		}



		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Panel drawing is handed to the shared floor-plan process singleton.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        public void RunControl(Controller controller, bool bRun)
        {
            // Sets or clears bit 1 of register 227 through the manager, using "Run" and "Stop" as
            // the change labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 227, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            DateTime time = System.DateTime.Now;
            // Writes six registers from 200 to 205 in the order hour, minute, second, day, month,
            // year. The year is sent minus 2000, so a four-digit year becomes two digits.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] { time.Hour, time.Minute, time.Second, time.Day, time.Month, time.Year - 2000 });
            // If no packet could be built, no command is queued.
            if (packet == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
    }
}
