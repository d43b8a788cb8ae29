/*
 * Adapts one chiller model to the host's protocol interface. It decodes run, alarm and temperature
 * fields from a polled register buffer, accumulates and summarizes temperature statistics for
 * trend logs, renders a daily report into Excel sheets and printed pages, and builds the list
 * item, detail view and run/stop control. Register numbers come from the nested address enum, and
 * CalAddress maps them to byte positions in the packet. TrendDataLogging runs per sample against
 * the controller's first logging slot, and SummaryTrendData later reads that slot and clears it.
 * Callers share one instance from Instance(), and its own polling and receive hooks return -1,
 * null and false.
 */
using Common;
using MVVMBase;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XControls;
using XProtocol.FPPProcess;
using static System.Linq.Enumerable;
using XProtocol.FPContainer;
using Util;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    public class PT_ChillerSS3301DFV101 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Register addresses the handler reads, as DV_ChillerSS3301DFV101Model reads them: 216 run
        /// state (bit 0), 217 alarm bits, 218 current temperature in tenths.
        /// </summary>
        private static class ControllerAddress
        {
            /// <summary>
            /// These values are cast to int for CalAddress byte-position lookups and to ushort as
            /// keys into log dictionaries, trend items and Excel series, so changing one moves
            /// every reader of that register at once.
            /// </summary>
            public enum PT_ChillerSS3301DFV101 { RunStop = 216, Warning = 217, TemperatureCurrent = 218 }
        }

        #region Base
        /// <summary>
        /// Marked volatile so a thread taking the unlocked fast path in Instance() sees the
        /// instance only after its construction is complete.
        /// </summary>
        private static volatile PT_ChillerSS3301DFV101 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both saw null from each constructing one.
        /// </summary>
        public static PT_ChillerSS3301DFV101 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) 
                        _instance = new PT_ChillerSS3301DFV101();
                }
            }
            return _instance;
        }
        #endregion

        #region Parent Interface IProcessProtocolData Method
        /// <summary>
        /// Builds the log text for a written control value. Addresses 201-203 and 211 always give
        /// "name changed : valueunit". Addresses 204 and 206-209 give "OFF" when the value is 0,
        /// and 205 gives "OFF" only at -30. Any other address, 210 included, returns an empty
        /// string. For example, address 205 with -20 and unit "℃" yields "name &lt;changed text&gt;
        /// : -20℃", while -30 yields "OFF".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;
            switch(address)
            {
                case 201:
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 202:
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 203:
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 204:
                    if (value == 0)
                        result = "OFF";
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 205:
                    if (value == -30)
                        result = "OFF";
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 206:
                    if (value == 0)
                        result = "OFF";
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 207:
                    if (value == 0)
                        result = "OFF";
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 208:
                    if (value == 0)
                        result = "OFF";
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209:
                    if (value == 0)
                        result = "OFF";
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 211:
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                default:
                    break;
            }
            return result;
        }

        #region WARNING ITEM > controllerItem.Warning
        /// <summary>
        /// Refills items with one entry per set alarm bit, keyed 0 to 4 for masks 0x01 through
        /// 0x10, and returns the entry count, or -1 when items is null. For example, a tested byte
        /// of 0x05 adds keys 0 and 2 and returns 2. Other bits are not listed, so the count can be
        /// 0 while CheckControllerIsWarning reports true.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            // CalAddress turns the register number into a byte offset in data, and only the byte
            // at offset +1 is tested below.
            int baseAddress = CalAddress.mGetConverterAddressPos((int)ControllerAddress.PT_ChillerSS3301DFV101.Warning);
            
            if ((data[baseAddress + 1] & 0x01) > 0)
                items.Add(0, Res2Str("pump"));
            if ((data[baseAddress + 1] & 0x02) > 0)
                items.Add(1, Res2Str("comp"));
            if ((data[baseAddress + 1] & 0x04) > 0)
                items.Add(2, Res2Str("water_circulation"));
            if ((data[baseAddress + 1] & 0x08) > 0)
                items.Add(3, Res2Str("high_temper"));
            if ((data[baseAddress + 1] & 0x10) > 0)
                items.Add(4, Res2Str("sensor"));

            return items.Count();
        }
        #endregion

        #region RUNNING > controllerItem.IsRunning
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int baseAddress = CalAddress.mGetConverterAddressPos((int)ControllerAddress.PT_ChillerSS3301DFV101.RunStop);
            // Only bit 0 of the byte after the register's start decides the running state; the
            // other bits and the first byte are ignored.
            bool bRun = (data[baseAddress + 1] & 0x01) > 0 ? true : false;
            return bRun;
        }
        #endregion 

        #region WARNING > controllerItem.IsWarning
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int baseAddress = CalAddress.mGetConverterAddressPos((int)ControllerAddress.PT_ChillerSS3301DFV101.Warning);
            // Any nonzero bit in either byte of the alarm register raises the flag, including bits
            // that CheckWarningData gives no name.
            return data[baseAddress] > 0 || data[baseAddress + 1] > 0;
        }
        #endregion 

        #region Summary Trend Data
        /// <summary>
        /// Called once per sample, it scales the raw value by 0.1 and folds it into slot 0. The
        /// first sample after a reset (count 0) seeds max, min and sum, so comparisons never start
        /// from default zeros. For example, raw 215 then 199 gives max 21.5, min 19.9, sum 41.4 and
        /// count 2.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double tempData = controller.recent_data[18] * 0.1;
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = tempData;
                controller.loggingDataForStatus[0].min = tempData;
                controller.loggingDataForStatus[0].sum = tempData;
            }
            else
            {
                if (tempData > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = tempData;
                if (tempData < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = tempData;
                controller.loggingDataForStatus[0].sum += tempData;
            }
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Turns the accumulated slot into one trend item keyed by TemperatureCurrent, with max,
        /// min and average rounded to one decimal. Continuing the example, 41.4 / 2 gives an
        /// average of 20.7. With count 0 no item is added, but the buffer is still cleared and the
        /// interval start still reset.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxD = 0.0;
            double minD = 0.0;
            double avg = 0.0;
            TrendLogItems trendLogItems = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxD = controller.loggingDataForStatus[0].max;
                maxD = Math.Round(maxD, 1);
                minD = controller.loggingDataForStatus[0].min;
                minD = Math.Round(minD, 1);
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                trendLogItems.AddTrendItem((ushort)ControllerAddress.PT_ChillerSS3301DFV101.TemperatureCurrent, maxD, avg, minD, controller.recent_data[1] * 0.1, true);
            }

            // This reset runs after every summary, so each returned item covers only the samples
            // logged since the previous call, starting at first_data_logging_time.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return trendLogItems;
        }
        #endregion

        #region Excel Export

        /// <summary>
        /// Draws this controller's two-column block starting at column datum, then advances datum
        /// by 2 so the next block lands to its right. Any exception from layout or data returns
        /// false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log);
                datum += 2;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Describes the export chart as one temperature group with two series, both bound to the
        /// TemperatureCurrent key and told apart by their boolean flag.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            ExcelDraw.ExcelTrendGroup excelTrendGroup = new ExcelDraw.ExcelTrendGroup(controller.Name,
                       new ExcelDraw.ExcelTrenditems[] {
                           new ExcelDraw.ExcelTrenditems(
                               Res2Str("temper"),
                               new ExcelDraw.ExcelTrenditem[] {
                                   new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)ControllerAddress.PT_ChillerSS3301DFV101.TemperatureCurrent, true),
                                   new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)ControllerAddress.PT_ChillerSS3301DFV101.TemperatureCurrent, false),
                               })
                       }
            );
            return excelTrendGroup;
        }
        /// <summary>
        /// Lays out the daily block across columns datum and datum+1: row 4 holds the merged
        /// controller name, row 5 the merged temperature header, row 6 the setting and measure
        /// headers, and rows 7 through 6+DAILY_REPORT_TOTAL_RECORD_COUNT the data. For example,
        /// datum 3 puts the name in C4:D4.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int subDatum = 0;
            string cellAddress = string.Empty;

            subDatum = datum + 1;
            cellAddress = ExcelCellBase.GetAddress(4, datum, 4, subDatum);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            subDatum = datum;
            subDatum++;
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, subDatum);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            //첫번째 라인 : 설정값, 측정값
            subDatum = datum;
            cellAddress = ExcelCellBase.GetAddress(6, subDatum);
            SetExcelText(ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Both columns are set to the same width so the setting and measured values line up in
            // equal cells.
            ws.Column(subDatum).Width = 6.63;
            subDatum++;
            cellAddress = ExcelCellBase.GetAddress(6, subDatum);
            SetExcelText(ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(subDatum).Width = 6.63;

            //보더라인 외곽선
            subDatum = datum + 1;
            // The thin outline encloses the whole block, from the name row down to the last data
            // row, across both columns.
            SetBorderAround(ws
                    , ExcelCellBase.GetAddress(4, datum)
                    , ExcelCellBase.GetAddress(4, subDatum)
                    , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum)
                    , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, subDatum), ExcelBorderStyle.Thin);
            subDatum = datum + 1;
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, subDatum);
            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            subDatum = datum;
            subDatum++;
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6, subDatum);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // The dotted right edge on the left column separates setting values from measured
            // values from the header row through the data rows.
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            subDatum = Convert.ToChar(datum + 1);
            // The loop stops one row short, so the last data row keeps the thin bottom edge of the
            // outline instead of a dotted one.
            for (int n = 0; n < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; n++) {
                cellAddress = ExcelCellBase.GetAddress(n + 7, datum, n + 7, subDatum);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// For each record slot with bSet, writes guide into the left column and avg into the right
        /// column at row x+7. Unset slots stay blank with only the layout borders. The array must
        /// hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, because an index past its end
        /// throws and ExcelPrintData then returns false.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            string cellAddress = string.Empty;
            int subDatum = 0;

            subDatum = datum;
            subDatum++;
            if (logValues.ContainsKey((ushort)ControllerAddress.PT_ChillerSS3301DFV101.TemperatureCurrent))
            {
                LogValue[] itemLogValues = null;
                if (logValues.TryGetValue((ushort)ControllerAddress.PT_ChillerSS3301DFV101.TemperatureCurrent, out itemLogValues))
                {
                    if (itemLogValues != null)
                    {
                        for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT; x++)
                        {
                            if (itemLogValues[x].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(x + 7, datum);
                                SetExcelText(ws, cellAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, itemLogValues[x].guide);    //설정

                                cellAddress = ExcelCellBase.GetAddress(x + 7, subDatum);
                                SetExcelText(ws, cellAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, itemLogValues[x].avg);    //측정
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Trend Logging
        /// <summary>
        /// Offers a single trend item, temperature, at index 0, which matches the one index
        /// GetTrendDataItemAddress maps. It returns 1, or -1 when items is null.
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
        /// Index 0 maps to the temperature register, and any other index returns ushort.MaxValue.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort w = ushort.MaxValue;
            switch (index)
            {
                case 0:
                    w = (ushort)ControllerAddress.PT_ChillerSS3301DFV101.TemperatureCurrent;
                    break;
                default:
                    break;
            }
            return w;
        }
        #endregion 

        #region Polling everytime
        public int GetPollingDataCount()
        {
            return -1;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        #endregion

        #region Protocol > All Modeule Inf Reading See above by Notice.
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion

        #region Print Log
        /// <summary>
        /// The width of 100 matches the two 50-wide columns that PrintLogData draws side by side.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }
        /// <summary>
        /// Prints one page of the daily log as a name row, a header row, a setting/measure row,
        /// then 20-high record rows starting at y = 140 (70 + 30 + 20 + 20). The page equal to
        /// DAILY_REPORT_PAGE_COUNT prints DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows, and every
        /// other page prints DAILY_REPORT_RECORD_COUNT_PER_PAGE rows.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, System.Collections.Generic.Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();
            int totalCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                totalCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // A nonzero page number is made zero-based here, so pages 0 and 1 both start at record
            // 0, and page 2 starts at record DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            if (logValues.ContainsKey((ushort)ControllerAddress.PT_ChillerSS3301DFV101.TemperatureCurrent)) {
                LogValue[] itemLogValues = null;
                if (logValues.TryGetValue((ushort)ControllerAddress.PT_ChillerSS3301DFV101.TemperatureCurrent, out itemLogValues)) {
                    if (itemLogValues != null) {
                        for (int n = 0; n < totalCount; n++) {
                            // Set records show guide and avg as text, and unset ones still get two
                            // empty boxes, so the grid keeps its shape row by row.
                            if (itemLogValues[(n) + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet) {
                                DrawTextWithRect(itemLogValues[(n) + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(itemLogValues[(n) + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else {
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else {
                // With no temperature log at all, every row is drawn as empty boxes, so the page
                // keeps the same height and grid.
                for (int n = 0; n < totalCount; n++) {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }
        #endregion

        #region Detail View
        /// <summary>
        /// The view's UI is initialized here before it is returned, so callers receive a ready
        /// DV_ChillerSS3301DFV101 typed as BaseDetailView.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView ResultValue = new DV_ChillerSS3301DFV101(controller);
            (ResultValue as DV_ChillerSS3301DFV101).InitializeUI();
            return ResultValue;
        }
        #endregion

        #region Controller Item
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The item starts with the text "-0℃", which UpdateUIForControllerItem replaces with
            // the measured temperature once a packet arrives.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃"
                        , "", "", "", "", "", "", 1
                        , false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // The register is read as a signed 16-bit value in tenths of a degree. For example,
            // raw 225 shows "22.5℃" and raw -35 shows "-3.5℃".
            Int16 valueInt16 = CalAddress.mGetConverterAddrToInt16(packet, (int)ControllerAddress.PT_ChillerSS3301DFV101.TemperatureCurrent);
            item.Value1Current = string.Format("{0:F1}℃", (valueInt16 * 0.1));
            // The running and warning flags are copied from the controller rather than decoded
            // from this packet, so they reflect whatever the controller last stored.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        #region Floorplanpanel
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to the shared BaseFPPProcess, and nothing specific to
            // this model is applied here.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Control
        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop both go through XProtocolManager as a bit change on the RunStop
            // register, whose bit 0 is the one CheckControllerIsRunning reads back. The "Run" and
            // "Stop" labels name the two states for the log.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)ControllerAddress.PT_ChillerSS3301DFV101.RunStop, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
        }
        #endregion
        #endregion
    }
}
