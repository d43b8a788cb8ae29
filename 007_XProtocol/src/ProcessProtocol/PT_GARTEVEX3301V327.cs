/*
 * Implements the handling for one controller type: it reads status and settings from a received
 * packet through CalAddress register positions and turns them into warning lists, running and
 * warning flags, list-row text and change-log messages. It also sends run and stop commands, keeps
 * per-interval trend statistics, and lays out the daily records stored under address 217 for Excel
 * export and for printing. One shared instance from Instance() serves every controller, so all
 * per-controller state lives on the Controller objects. For each interval, TrendDataLogging must
 * be called once per sample before SummaryTrendData, which reads the totals and then clears the
 * buffer.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using System.Resources;

namespace XProtocol.ProcessProtocol
{
    public class PT_GARTEVEX3301V327 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton

        /// <summary>
        /// Marked volatile so that a thread skipping the lock in Instance() sees a fully
        /// constructed object and not a half-published reference.
        /// </summary>
        private static volatile PT_GARTEVEX3301V327 _instance = null;
        private static object syncRoot = new Object();
        #pragma warning disable CA1000
        /// <summary>
        /// Uses double-checked locking: the outer null test avoids taking the lock once the
        /// instance exists, and the inner test stops two threads that both passed the outer test
        /// from each creating an instance.
        /// </summary>
        public static PT_GARTEVEX3301V327 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301V327();
                }
            }
            return _instance;
        }
        #pragma warning restore CA1000
        #endregion

        #region Protocol 처리

        /// <summary>
        /// Builds the change-log text for a write to a setting address by choosing a format per
        /// address. Addresses not listed here return an empty string. For addresses 208, 209 and
        /// 211, values other than 0 or 1 return the bare text "unknown" without the item name.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;
            switch (address)
            {
                // These addresses always print the raw value followed by the unit, with no special
                // cases.
                case 200:
                case 201:
                case 203:
                case 204:
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // A value of exactly 0 is logged as the localized "unused" text; any other value,
                // including negatives, is printed with its unit.
                case 202:
                case 210:
                case 213:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 205:
                case 206:
                case 207:
                    // The cut-off is strictly above 0.4. For example, 0.4 logs as "unused" and 0.5
                    // logs as "0.5" plus the unit.
                    if (value > 0.4)
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;
                case 208:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else
                        str = "unknown";
                    break;
                case 209:
                    if (value == 0)
                        str = string.Format("{0} {1} : OFF", itemName, Res2Str("changed"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : ON", itemName, Res2Str("changed"));
                    else
                        str = "unknown";
                    break;
                case 211:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("continued"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    else
                        str = "unknown";
                    break;
                // A value of 0 is shown as the literal "LP" rather than a number.
                case 212:
                    if (value == 0)
                        str = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            return str;
        }

        /// <summary>
        /// Rebuilds the caller's dictionary with one localized alarm text per set bit in the word
        /// at address 216 and returns how many were found, or -1 when items is null. For example,
        /// if the second byte is 0x31, bits 0, 4 and 5 add keys 0, 1 and 2, and the method returns
        /// 3.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // The dictionary is cleared first, so stale alarms from an earlier packet never remain
            // and Add cannot hit a duplicate key.
            items.Clear();
            int addr = CalAddress.mGetConverterAddressPos(216);
            if ((data[addr + 1] & (1)) > 0)
                items.Add(0, Res2Str("sensor_alarm"));

            if ((data[addr + 1] & (1 << 4)) > 0)
                items.Add(1, Res2Str("alarm_low_temper"));

            if ((data[addr + 1] & (1 << 5)) > 0)
                items.Add(2, Res2Str("alarm_high_temper"));

            if ((data[addr + 1] & (1 << 6)) > 0)
                items.Add(3, Res2Str("alarm_comp"));

            if ((data[addr + 1] & (1 << 7)) > 0)
                items.Add(4, Res2Str("fan_alarm"));

            // This is the only alarm taken from the first byte of the word. The keys are fixed (0
            // to 5), so the caller can tell the alarms apart by key rather than by text.
            if ((data[addr] & (1 << 4)) > 0)
                items.Add(5, Res2Str("lp_alarm"));

            return items.Count();
        }

        /// <summary>
        /// Reports running when bit 0 of the second byte at address 215 is set.
        /// UpdateUIForControllerItem reads bit 1 of the same byte for defrosting.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(215);
            return (data[addr + 1] & (1)) > 0;
        }

        /// <summary>
        /// Tests every bit of both bytes at address 216. Any nonzero bit counts, including bits
        /// CheckWarningData does not map, so this can return true while that method lists nothing.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(216);
            return (data[addr] > 0 || data[addr + 1] > 0);
        }

        #endregion

        #region Trend 처리
        /// <summary>
        /// Adds one sample, scaled by 0.1, to the running statistics in slot 0. The first sample
        /// after a clear seeds max, min and sum. For example, raw values 250 then 260 give max
        /// 26.0, min 25.0, sum 51.0 and count 2.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = controller.recent_data[17] * 0.1;
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = value;

                if (value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = value;

                controller.loggingDataForStatus[0].sum += value;
            }
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Closes the current interval. When at least one sample was logged, it adds an item for
        /// address 217 holding the max, average and min rounded to one decimal, plus a current
        /// value scaled from recent_data[0]. Continuing the example, the average is 51.0 / 2 =
        /// 25.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double value = 0;
            double min = 0, avg = 0, cur;
            TrendLogItems items = new TrendLogItems(controller);
            // The count test also guards the division below. With no samples, no trend item is
            // added, but the buffer is still cleared and the start time is reset.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                value = controller.loggingDataForStatus[0].max;
                value = Math.Round(value, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                avg = (controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);

                cur = controller.recent_data[0] * 0.1;

                items.AddTrendItem(217, value, avg, min, cur, true);
            }
            // Clearing the buffer and stamping a new start time begins the next interval, so each
            // interval is summarized only once.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;

            return items;
        }
        #endregion

        #region Excel Export
        /// <summary>
        /// Writes the header block and the daily values for this controller starting at row datum.
        /// Only after both succeed does it move datum down by 2 rows, one for each of the setting
        /// and measure rows. Any exception returns false and leaves datum unchanged, so the caller
        /// can tell a failed block apart.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                #region Base Layout
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                #endregion

                datum += 2;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the export chart as one temperature group with two series, both on address
        /// 217. The boolean marks the setting series apart from the measured one, matching the flag
        /// SummaryTrendData passes to AddTrendItem.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, new Common.ExcelDraw.ExcelTrenditems[] {
                            new Common.ExcelDraw.ExcelTrenditems (Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[] {
                                new Common.ExcelDraw.ExcelTrenditem (Res2Str("setting"), 217, true),
                                new Common.ExcelDraw.ExcelTrenditem (Res2Str("measure"), 217, false)
                            })
                        });

            return group;
        }

        /// <summary>
        /// Draws the fixed part of a two-row block starting at row datum. Column 4 holds the merged
        /// controller name and column 5 the merged "temper" label. Column 6 holds "setting" on the
        /// first row and "measure" on the second, and the record cells run to the right of it,
        /// followed by the borders. A null worksheet writes nothing.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            string cellAddr = string.Empty;
            int end;

            end = datum + 1;
            cellAddr = ExcelCellBase.GetAddress(4, datum, 4, end);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", true, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelFontColor, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            end = datum + 1;
            cellAddr = ExcelCellBase.GetAddress(5, datum, 5, end);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelFontColor, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            int row = datum;
            cellAddr = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, cellAddr, 9, "", false, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelFontColor, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row + 1).Width = 6.63;

            cellAddr = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddr, 9, "", false, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelFontColor, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row + 1).Width = 6.63;

            // Border
            end = datum + 1;
            // A thin outline around the whole block, from column 4 to the last record column over
            // both rows.
            SetBorderAround(ws,
            ExcelCellBase.GetAddress(4, datum),
            ExcelCellBase.GetAddress(4, end),
            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, end),
            ExcelBorderStyle.Thin);

            end = datum + 1;
            cellAddr = ExcelCellBase.GetAddress(5, datum, 5, end);
            ws.Cells[cellAddr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            end = datum;
            end++;
            cellAddr = ExcelCellBase.GetAddress(6, datum, 6, end);
            ws.Cells[cellAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Daily Record Border
            cellAddr = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[cellAddr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAddr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, System.Convert.ToChar(datum + 1));
                ws.Cells[cellAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record cells to the right of column 6 from the log stored under key 217. Each
        /// set record puts its guide value in row datum, under "setting", and its avg in the next
        /// row, under "measure". Records without bSet leave their cells empty. The array must hold
        /// at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row = 0;
            string cellAddr = string.Empty;

            row = datum;
            row++;

            #region DataLog Information
            if (logValues.ContainsKey(217))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(217, out values))
                {
                    if (values != null)
                    {
                        for (int datalog = 0; datalog < XProtocol.ProcessProtocol.BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; datalog++)
                        {
                            if (values[datalog].bSet)
                            {
                                cellAddr = ExcelCellBase.GetAddress(datalog + 7, datum);
                                SetExcelText(ws, cellAddr, 8, "", false, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelFontColor, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[datalog].guide);
                                cellAddr = ExcelCellBase.GetAddress(datalog + 7, row);
                                SetExcelText(ws, cellAddr, 8, "", false, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelFontColor, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[datalog].avg);
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion

        #region TrendChart
        /// <summary>
        /// Returns the names of the chartable series, here only the temperature one, or -1 when
        /// items is null. The list position is the index that GetTrendDataItemAddress takes.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend series index to its register address. Index 0 gives 217, and any other
        /// index gives 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;
            switch (index)
            {
                case 0:
                    address = 217;
                    break;
            }

            return address;
        }
        #endregion

        #region Polling Data
        /// <summary>
        /// This type returns a count of -1 here, and GetPollingData returns null for every id and
        /// index.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        #endregion

        #region Process Data Packet
        /// <summary>
        /// Returns false for every packet, whatever its content or length.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion

        #region Controller Log
        /// <summary>
        /// The printed column is 100 units wide, which matches the two 50-unit cells drawn per row
        /// in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Draws one page's column for this controller: a name header, the temperature, setting and
        /// measure labels, then one 20-unit row per record. Each row shows the guide and avg of a
        /// set record, or empty boxes when the record is unset or when the log has no key 217.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int printpagewidth = GetPrintPageWidth();
            int daily_print_record_count = XProtocol.ProcessProtocol.BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The last page, where PageNo equals DAILY_REPORT_PAGE_COUNT, uses its own record
            // count so the final page can hold fewer rows.
            if (PageNo == XProtocol.ProcessProtocol.BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT)
                daily_print_record_count = XProtocol.ProcessProtocol.BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Page numbers arrive 1-based, while the record offset below is 0-based. For example,
            // page 2 becomes 1, so the page starts at record DAILY_REPORT_RECORD_COUNT_PER_PAGE. A
            // page number of 0 is left as 0 and also starts at record 0.
            if (PageNo != 0)
                PageNo--;

            // Data Print
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, printpagewidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            if (logValues.ContainsKey(217))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(217, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < daily_print_record_count; i++)
                        {
                            if (values[i + PageNo * XProtocol.ProcessProtocol.BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * XProtocol.ProcessProtocol.BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * XProtocol.ProcessProtocol.BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < daily_print_record_count; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }
        #endregion

        /// <summary>
        /// InitializeUI runs before the view is returned, so the caller receives a view that is
        /// ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView item = new DV_GARTEVEX3301V327(controller);
            item.InitializeUI();
            return item;
        }

        #region ControlItem

        /// <summary>
        /// Defines the list row for this controller. The label and unit pairs are, in order,
        /// current temperature with setting, deviation, high temperature and low temperature.
        /// UpdateUIForControllerItem fills Value1Current to Value4Current in the same order.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("temper") + " / " + Res2Str("setting"),
                "℃ / ℃",
                Res2Str("deviation"),
                "℃",
                Res2Str("high_temper"),
                "℃",
                Res2Str("low_temper"),
                "℃",
                4,
                false,
                false,
                false,
                false);

            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Refreshes the list row from a packet. Raw 16-bit values are scaled by 0.1 and shown with
        /// one decimal; for example, a raw 253 at address 217 shows as 25.3℃.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 read_data;
            string str = string.Empty;

            // UI update
            item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃", CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 200) * 0.1);
            read_data = CalAddress.mGetConverterAddrToInt16(packet, 201);
            item.Value2Current = string.Format("{0:F1}℃", read_data * 0.1);

            read_data = CalAddress.mGetConverterAddrToInt16(packet, 206);
            // Raw values of 9 or less show as "unused", so 10 is the smallest that displays
            // (1.0℃).
            if (read_data > 9)
                str = string.Format("{0:F1}℃", read_data * 0.1);
            else
                str = Res2Str("unused");

            item.Value3Current = str;

            read_data = CalAddress.mGetConverterAddrToInt16(packet, 205);
            // The low-temperature cut-off is higher: 19 or less shows "unused", so 20 (2.0℃) is
            // the smallest displayed.
            if (read_data > 19)
                str = string.Format("{0:F1}℃", read_data * 0.1);
            else
                str = Res2Str("unused");

            item.Value4Current = str;

            int addr = CalAddress.mGetConverterAddressPos(215);
            item.IsDefrosting = (packet[addr + 1] & (1 << 1)) > 0;
            // Running and warning come from the controller's stored state, not from this packet.
            // Only defrosting is read directly here.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Connected is set to true because a packet was received; NoReplyForControllerItem
            // resets the row when a reply is missing.
            item.IsConnected = true;
        }
        #endregion

        #region FloorPlanPanel
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The floor-plan panel is handled by the shared BaseFPPProcess instance rather than by
            // code specific to this type.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Command
        #region RunControl
        public void RunControl(Controller controller, bool bRun)
        {

            // Sends a bit change on address 215 through the protocol manager, with bRun choosing
            // between the "Run" and "Stop" labels and the localized action name.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
        }
        #endregion
        #region SetClock
        public void SetClock(Controller controller)
        {
        }
        #endregion

        #endregion
    }
}
