using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Screw compressor converter (SEWON), V100. Its registers start at 0 and are read with
    /// Util_SCSEWONSCREW100001 positions (3 + 2 * address): version/format 0..1, ROM number 2, type
    /// and compressor count 3, option bits 4, 6 and 7, pressure settings 8..12 (thousandths of a
    /// MPa), 13, temperatures 14..17 (tenths), times 18/19 and the frequency limits 20..23
    /// (high/low bytes). One poll reads 0..23. The view's model (DV_SCSEWONSCREW100001Model) is not
    /// in the sources, so the live values have no register here yet.
    /// </summary>
    class PT_SCSEWONSCREW100001 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Double-checked locking: the outer check skips the lock once built, and the inner check
        /// stops two threads that both saw null from each building an instance.
        /// </summary>
        public static PT_SCSEWONSCREW100001 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCSEWONSCREW100001();
                }
            }
            return _instance;
        }

        private static volatile PT_SCSEWONSCREW100001 _instance = null;
        private static object syncRoot = new object();

        private PT_SCSEWONSCREW100001()
        {
            _mi = new List<MeasurementItem>();

        }

        /// <summary>
        /// Position of a register in the polled image (recent_data index; byte position is 3 + 2 *
        /// index). The polling steps below are laid end to end in this order. -1 for a register
        /// that is not polled.
        /// </summary>
        private static int ImageIndex(int address)
        {
            if (address >= 0 && address < 24) return 0 + (address - 0);
            return -1;
        }

        /// <summary>
        /// Builds the control-history text for a value written to one of the registers the detail
        /// view sets. Any other address gives an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string message = string.Empty;
            switch (address)
            {
                case 2:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                    message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            return message;
        }

        /// <summary>
        /// No alarm register is known for this model.
        /// Returns -1 when items is null, otherwise the number of alarms found.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();


            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // No run/stop state is known in this register map, so the converter is not reported as
            // running.
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // No alarm register is known for this model, so no warning is reported.
            return false;
        }

        /// <summary>
        /// Adds one sample per measurement item (slot = its place in _mi).
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // No measured value is known for this model, so nothing is logged.
        }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems tr_items = new TrendLogItems(controller);

            int dataIndex = 0;
            foreach (MeasurementItem i in _mi)
            {
                // The set value is read in the same scale as the measured one. A slot with no
                // samples since the last summary adds nothing (see StatTrendData).
                double setValue = i.UseSettingValue ? controller.recent_data[ImageIndex(i.SettingAddress)] * i.Multiply : 0;
                StatTrendData(controller, tr_items, i.Address, dataIndex, MultiplyToRoundNumber(i.Multiply), setValue, i.UseSettingValue);
                dataIndex++;
            }

            //clear data
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tr_items;
        }

        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                //Base Layout 
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log); //Data
                // datum moves on by the number of slots the block used (2 for an item with a set
                // value, else 1), so the next controller starts right after this one.
                foreach (MeasurementItem i in _mi)
                {
                    if (i.UseSettingValue == true)
                        datum += 2;
                    else
                        datum += 1;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup();

            group.GroupTitle = controller.Name;

            ExcelTrenditems items = null;

            foreach (MeasurementItem i in _mi)
            {
                if (i.UseSettingValue)
                {
                    items = new ExcelTrenditems(i.Name, new ExcelTrenditem(Res2Str("measure"), i.Address, false), new ExcelTrenditem(Res2Str("setting"), i.Address, true));
                }
                else
                {
                    items = new ExcelTrenditems(i.Name, new ExcelTrenditem(Res2Str("measure"), i.Address, false));
                }
                group.list.Add(items);
            }

            return group;
        }

        /// <summary>
        /// EPPlus GetAddress takes (row, column), so datum is a column. Items run across columns,
        /// rows 4 to 6 are the headers, and time records start at row 7.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName) //Name
        {
            if (ws == null)
                return;
            int rowDatum = 0;
            string addr = string.Empty;

            int rows = 0;
            MeasurementItem i;
            foreach (MeasurementItem item in _mi)
            {
                i = item;
                rows += i.UseSettingValue ? 2 : 1;
            }
            // rows becomes the offset of the block's last column. For the single temperature item:
            // 2 slots, rows = 1, so the name spans columns datum to datum+1.
            rows--;

            rowDatum = datum + rows;

            addr = ExcelCellBase.GetAddress(4, datum, 4, rowDatum);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, string.Empty, true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rowDatum = datum;
            foreach (MeasurementItem item in _mi)
            {
                i = item;
                // For an item with a set value, the pre-increment makes the merge cover two
                // columns and leaves rowDatum on the second one.
                addr = ExcelCellBase.GetAddress(5, rowDatum, 5, (i.UseSettingValue ? ++rowDatum : rowDatum));
                ws.Cells[addr].Merge = true;
                SetExcelText(ws, addr, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, i.Name);
                rowDatum++;
            }

            rowDatum = datum;
            foreach (MeasurementItem item in _mi)
            {
                i = item;
                if (i.UseSettingValue == true)
                {
                    addr = ExcelCellBase.GetAddress(6, rowDatum);
                    SetExcelText(ws, addr, 9, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    // The setting column comes before the measure column. The print layout uses
                    // the same order.
                    ws.Column(rowDatum).Width = 9;
                    rowDatum++;
                }
                addr = ExcelCellBase.GetAddress(6, rowDatum);
                SetExcelText(ws, addr, 9, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(rowDatum).Width = 9;
                rowDatum++;
            }

            ////////////////////////
            // set border
            rowDatum = datum + rows;

            SetBorderAround(ws,
                            ExcelCellBase.GetAddress(4, datum),
                            ExcelCellBase.GetAddress(4, rowDatum),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowDatum),
                            ExcelBorderStyle.Thin);

            rowDatum = datum + rows;

            addr = ExcelCellBase.GetAddress(5, datum, 5, rowDatum);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowDatum = datum;
            rowDatum += rows;

            addr = ExcelCellBase.GetAddress(6, datum, 6, rowDatum);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            rowDatum = datum;
            addr = ExcelCellBase.GetAddress(6, rowDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowDatum);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column before datum puts rowDatum on each item's last column, which
            // gets a solid right border. A two-column item also gets a dotted line between its
            // columns.
            rowDatum = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                i = item;
                rowDatum = i.UseSettingValue ? rowDatum + 2 : rowDatum + 1;

                addr = ExcelCellBase.GetAddress(5, rowDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowDatum);
                ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                if (i.UseSettingValue)
                    ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            //Time Border
            rowDatum = datum + rows;

            // Dotted separators between time rows. There are one fewer than the record count
            // because the outer border closes the last row.
            for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; count++)
            {
                addr = ExcelCellBase.GetAddress(7 + count, datum, 7 + count, rowDatum);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            // Column advance must match ExcelBaseLayoutForDaily, or values would not sit under
            // their headers.
            foreach (var i in _mi)
            {
                ExcelPrintLogValues(ws, logValues, i.Address, datum, i.UseSettingValue);
                if (i.UseSettingValue == true)
                    datum += 2;
                else
                    datum += 1;
            }
        }

        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            foreach (MeasurementItem i in _mi)
            {
                items.Add(i.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // An out-of-range index returns ushort.MaxValue instead of throwing.
            if (_mi.Count <= index)
                return ushort.MaxValue;

            return _mi[index].Address;
        }


        public int GetPollingDataCount()
        {
            // Must equal the number of steps in GetPollingData and CheckRecvData.
            return 1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            switch (index)
            {
                // (id, function code, start register, register count)
                case 0: return MakePollingData(id, 3, 0, 24);
            }

            return null;
        }

        /// <summary>
        /// Each step accepts only its own reply length: 3 header bytes, 2 per register, 2 CRC bytes.
        /// The first reply keeps its header, so the image reads with CalAddress positions; the
        /// others add only their data. A reply out of order or of the wrong length drops the
        /// buffered round.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0 && length == 53)      // 0..23
            {
                controller.BufferingData(packet, 0, length - 2);
                return true;
            }
            else
            {
                controller.ClearDataBuffer();
            }

            return false;
        }

        public int GetPrintPageWidth()
        {
            int pageWidth = 0;
            foreach (MeasurementItem i in _mi)
            {
                // The widths must match the 50/100 widths used by PrintLogData.
                if (i.UseSettingValue)
                    pageWidth += 100;
                else
                    pageWidth += 50;
            }
            return pageWidth;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int hOffset = 0;
            int topOffset = 70;

            int pageWidth = GetPrintPageWidth();
            int normalWidth, settingWidth;
            normalWidth = 50;
            settingWidth = normalWidth * 2;
            int lineHeight = 20;

            //Title
            int titleHeight = 30;
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, titleHeight, mSFAlignmentCenter);
            topOffset += titleHeight;

            //Item name

            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem i = item;
                if (i.UseSettingValue)
                {
                    DrawTextWithRect(i.Name, g, mNormalFont, leftOffset + hOffset, topOffset, settingWidth, lineHeight, mSFAlignmentCenter);
                    hOffset += settingWidth;
                }
                else
                {
                    DrawTextWithRect(i.Name, g, mNormalFont, leftOffset + hOffset, topOffset, normalWidth, lineHeight, mSFAlignmentCenter);
                    hOffset += normalWidth;
                }
            }

            topOffset += lineHeight;
            hOffset = 0;

            //Setting/Measure
            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem i = item;
                if (i.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + hOffset, topOffset, normalWidth, lineHeight, mSFAlignmentCenter);
                    hOffset += normalWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + hOffset, topOffset, normalWidth, lineHeight, mSFAlignmentCenter);
                    hOffset += normalWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + hOffset, topOffset, normalWidth, lineHeight, mSFAlignmentCenter);
                    hOffset += normalWidth;
                }
            }

            topOffset += lineHeight;

            int tempTop = topOffset;
            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem i = item;
                // leftOffset is advanced per item, so each column of values lines up under the
                // header drawn with hOffset.
                PrintLogDataItem(g, i.Address, logValues, leftOffset, topOffset, i.UseSettingValue, PageNo);
                if (i.UseSettingValue)
                    leftOffset += settingWidth;
                else
                    leftOffset += normalWidth;
            }
        }


        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_SCSEWONSCREW100001(controller);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Values show "-" until the first reply arrives.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "", "", "", "", "", "", "", "", 0, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short value;

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // No run/stop register is known for this converter, so the call does nothing.
        }

        public void SetClock(Controller controller)
        {
            // The converter keeps no clock that the program sets, so the call does nothing.
        }
    }
}
