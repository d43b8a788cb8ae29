/*
 * Adapts one controller type, which reports a pressure and a nitrogen concentration, to the shared
 * protocol interface: it decodes status and warning bits, gathers trend statistics, and fills
 * grid, floor-plan, Excel and print views. Raw readings come from converter addresses 211
 * (pressure, in tenths) and 212 (concentration), which double as trend item keys throughout.
 * TrendDataLogging is called per sample to fold values into two slots of
 * controller.loggingDataForStatus. SummaryTrendData then turns those slots into max/avg/min items
 * and clears the buffer, starting a new period. The Excel path draws a two-column block per
 * controller and advances the caller's position so blocks stack.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Common;

namespace XProtocol.ProcessProtocol
{
    public class PT_NitroPressurePellaRixNS_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton pattern

        /// <summary>
        /// Marked volatile so a thread that sees a non-null reference outside the lock also sees a
        /// fully constructed object.
        /// </summary>
        private static volatile PT_NitroPressurePellaRixNS_V100 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the first null test avoids locking once created, and the second,
        /// inside the lock, stops two racing threads from each building an instance.
        /// </summary>
        public static PT_NitroPressurePellaRixNS_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_NitroPressurePellaRixNS_V100(); //lazy iniialization
                }
            }

            return _instance;
        }

        #endregion

        /// <summary>
        /// Returns -1 for a null list, otherwise the number of active warnings (0 to 9); keys 0 to
        /// 8 are fixed per bit, so a given warning keeps its key whatever else is set.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps the later Add calls from throwing on keys left from a previous
            // call.
            items.Clear();

            int warning_index = Util.CalAddress.mGetConverterAddressPos(235);

            // The second byte of the warning word carries bits 0x01, 0x04, 0x08, 0x40 and 0x80;
            // bits 0x02, 0x10 and 0x20 produce no entry.
            if ((data[warning_index + 1] & 0x01) > 0)
                items.Add(0, Res2Str("discharge_temper_sensor"));

            if ((data[warning_index + 1] & 0x04) > 0)
                items.Add(1, Res2Str("pressure"));

            if ((data[warning_index + 1] & 0x08) > 0)
                items.Add(2, Res2Str("nitrogen"));

            if ((data[warning_index + 1] & 0x40) > 0)
                items.Add(3, Res2Str("low_temper"));

            if ((data[warning_index + 1] & 0x80) > 0)
                items.Add(4, Res2Str("high_temper"));

            // The first byte supplies the low nibble only, bits 0x01 to 0x08.
            if ((data[warning_index + 0] & 0x01) > 0)
                items.Add(5, Res2Str("lp"));

            if ((data[warning_index + 0] & 0x02) > 0)
                items.Add(6, Res2Str("hp"));

            if ((data[warning_index + 0] & 0x04) > 0)
                items.Add(7, Res2Str("low_concentration"));

            if ((data[warning_index + 0] & 0x08) > 0)
                items.Add(8, Res2Str("high_concentration"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0x01 of the first byte at address 234; other bits there are ignored.
            int index = Util.CalAddress.mGetConverterAddressPos(234);

            if ((data[index + 0] & 0x01) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int index = Util.CalAddress.mGetConverterAddressPos(235);

            // Tests whole bytes, so any set bit counts, including bits that CheckWarningData does
            // not turn into an entry.
            if (data[index + 0] > 0 || data[index + 1] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Folds one sample of recent_data[data_index] into statistics slot index; when bUse is
        /// false the count is reset to 0, so the next enabled sample restarts max, min and sum
        /// instead of mixing with older values.
        /// </summary>
        private void SumTrend(Controller controller, int data_index, int index, bool bUse)
        {
            if (bUse)
            {
                // Raw pressure values are in tenths; for example, 75 becomes 7.5. Concentration is raw ppm.
                double d = (double)controller.recent_data[data_index] * (data_index == 12 ? 1.0 : 0.1);

                // With count 0 the first sample seeds max, min and sum, so stale values from an
                // earlier run never survive.
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = d;
                    controller.loggingDataForStatus[index].min = d;
                    controller.loggingDataForStatus[index].sum = d;
                }
                else
                {
                    if (d > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = d;

                    if (d < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = d;

                    controller.loggingDataForStatus[index].sum += d;
                }

                // Example: raw 75 then 81 at index 11 give 7.5 and 8.1, so max 8.1, min 7.5, sum
                // 15.6, count 2.
                controller.loggingDataForStatus[index].count++;
            }
            else
                controller.loggingDataForStatus[index].count = 0;
        }

        public void TrendDataLogging(Controller controller)
        {
            // Slot order 0 = pressure, 1 = concentration must match the order SummaryTrendData
            // reads them in.
            int index = 0;

            // recent_data[41] and [42] gate each reading; while the gate is 0 the slot stays
            // reset.
            SumTrend(controller, 11, index++, (controller.recent_data[41] > 0));        // FUNC_PRESSURE_1 (LOCAL)
            SumTrend(controller, 12, index++, (controller.recent_data[42] > 0));        // FUNC_CONCENTRATION_1 (LOCAL)
        }

        /// <summary>
        /// A slot with no samples adds no trend item, so the result can hold zero, one or two
        /// items; the buffer is cleared and the period start reset in every case.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double ncMax = 0;
            double ncMin = 0;
            double ncAvg = 0;
            TrendLogItems trendItems = new TrendLogItems(controller);
            int index = 0;

            // 압력
            if (controller.loggingDataForStatus[index].count > 0)
            {
                ncMax = controller.loggingDataForStatus[index].max;
                ncMax = Math.Round((double)ncMax, 1);

                ncMin = controller.loggingDataForStatus[index].min;
                ncMin = Math.Round((double)ncMin, 1);

                // Continuing the SumTrend example, 15.6 / 2 gives 7.8; pressure max, min and
                // average are all rounded to one decimal.
                ncAvg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                ncAvg = Math.Round((double)ncAvg, 1);

                // Address 211 keys the pressure trend; the same key is used by the Excel template,
                // the Excel data and the print routine.
                trendItems.AddTrendItem(211, ncMax, ncAvg, ncMin, 0, false);
            }
            index++;

            // Nitrogen
            if (controller.loggingDataForStatus[index].count > 0)
            {
                // Concentration max and min are stored unrounded; only the average is rounded to a
                // whole number.
                ncMax = controller.loggingDataForStatus[index].max;
                ncMin = controller.loggingDataForStatus[index].min;

                ncAvg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                ncAvg = Math.Round((double)ncAvg, 0);

                trendItems.AddTrendItem(212, ncMax, ncAvg, ncMin, 0, false);
            }

            // Clearing here ends the period, so every sample is counted in exactly one summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }

        /// <summary>
        /// Returns false if anything inside throws, including a values array shorter than
        /// DAILY_REPORT_TOTAL_RECORD_COUNT; datum moves forward by 2 only on success, leaving room
        /// for the next controller's block.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);
                // The block takes positions datum and datum + 1, one per reading.
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }


        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup trendEx = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[]{
                    new ExcelDraw.ExcelTrenditems(Res2Str("pressure"), 211),
                    new ExcelDraw.ExcelTrenditems(Res2Str("nitrogen"), 212)
                }
            );

            return trendEx;
        }

        /// <summary>
        /// EPPlus GetAddress takes the row first, so datum and the variable named row pick columns
        /// here, while 4, 5, 6 and times + 7 pick rows: row 4 holds the name, rows 5 and 6 the
        /// headers, and records start at row 7.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            //==============================================================
            // Title 
            //==============================================================

            int row = 0;
            string address = string.Empty;

            row = datum + 1;
            // The name cell spans columns datum and datum + 1 on row 4.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            // Column datum, rows 5 to 6, is the pressure header.
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("pressure"));

            row++;
            // Column datum + 1, rows 5 to 6, is the nitrogen header.
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("nitrogen"));

            //==============================================================
            // 전체 라인 설정
            //==============================================================

            row = datum + 1;
            // The outline runs from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across
            // both columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            //==============================================================
            // COL 중간 라인
            //==============================================================                
            row = datum + 1;
            // Thin lines above and below the header band in rows 5 and 6.
            address = ExcelCellBase.GetAddress(5, datum, 6, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //==============================================================
            // ROW 중간 라인
            //==============================================================
            row = datum;
            // A right border down column datum separates the pressure column from the nitrogen
            // column for the whole height.
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            //==============================================================
            // DATE PER HOUR 중간 라인
            //==============================================================
            row = datum + 1;
            // Dotted separators go under every record except the last, whose bottom edge is the
            // thin outline.
            for (int times = 0; times < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; times++)
            {
                address = ExcelCellBase.GetAddress(times + 7, datum, times + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the avg of each record whose bSet is true; unset records stay blank, and a
        /// missing or null array for an address leaves its whole column empty.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int tagRow = datum - 1;
            string address = string.Empty;

            // tagRow starts one above datum, so the values are written to rows datum and datum+1,
            // matching the layout.
            tagRow++;

            LogValue[] values;
            if (logValues.ContainsKey(211))
            {
                values = null;

                if (logValues.TryGetValue(211, out values))
                {
                    if (values != null)
                    {
                        for (int times = 0; times < DAILY_REPORT_TOTAL_RECORD_COUNT; times++)
                        {
                            if (values[times].bSet == true)
                            {
                                // Record times goes to row times + 7, the first record row below
                                // the headers.
                                address = ExcelCellBase.GetAddress(times + 7, tagRow);

                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                    values[times].avg);
                            }
                        }
                    }
                }
            }

            // Moves to the second column of the block for the nitrogen values.
            tagRow++;

            if (logValues.ContainsKey(212))
            {
                values = null;

                if (logValues.TryGetValue(212, out values))
                {
                    if (values != null)
                    {
                        for (int times = 0; times < DAILY_REPORT_TOTAL_RECORD_COUNT; times++)
                        {
                            if (values[times].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(times + 7, tagRow);

                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                    values[times].avg);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Item order must match GetTrendDataItemAddress: index 0 is pressure (211), index 1
        /// nitrogen (212).
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("pressure"));
            items.Add(Res2Str("nitrogen"));

            return items.Count;
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 or 1 returns 0xffff.
            ushort addr = 0xffff;

            switch (index)
            {
                case 0: addr = 211; break;
                case 1: addr = 212; break;
            }

            return addr;
        }

        /// <summary>
        /// Builds the history text for a setting change; any address not listed returns an empty
        /// string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string s = string.Empty;

            switch (address)
            {
                case 239:
                    // A value of 0 at address 239 reads as pressure mode, any other value as
                    // nitrogen.
                    s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0.0 ? Res2Str("pressure") : Res2Str("nitrogen"));
                    break;

                case 247:
                case 248:
                    s = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 262:
                case 263:
                    // For 262 and 263 the value -1.1 is shown as unused instead of a number; exact
                    // equality is used, so only that exact double matches.
                    if (value == -1.1)
                        s = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        s = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 264:
                case 265:
                    // For 264 and 265 the unused marker is -1.0 instead.
                    if (value == -1.0)
                        s = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        s = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return s;
        }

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
            // 100 equals the two 50-wide columns drawn by PrintLogData.
            return 100;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int height;

            // Layout: name band from y 70 to 100, headers from 100 to 140, and data items begin at
            // 140.
            height = 70;

            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, height, width, 30, mSFAlignmentCenter);
            height += 30;

            DrawTextWithRect(Res2Str("pressure"), g, mNormalFont, leftOffset, height, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("nitrogen"), g, mNormalFont, leftOffset + 50, height, 50, 40, mSFAlignmentCenter);
            height += 40;

            int orgheight = height;

            bool isMerged = false;
            // isMerged is false at this point, so the offset advances 50 and the nitrogen column
            // sits directly right of pressure.
            PrintLogDataItem(g, 211, logValues, leftOffset, height, isMerged, PageNo); leftOffset += isMerged ? 100 : 50;
            isMerged = false;
            PrintLogDataItem(g, 212, logValues, leftOffset, height, isMerged, PageNo);
        }

        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_NitroPressurePellaRixNS_V100(controller);
            detailView.InitializeUI();
            return detailView;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The list tile starts labelled as pressure with a "-bar" placeholder until
            // UpdateUIForControllerItem fills in a reading.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("pressure"), "-bar", "", "", "", "", "", "", 1, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] addrByte = new byte[2];

            // The mode at address 238 decides which single reading the tile shows: 0 gives
            // pressure, any other value gives nitrogen.
            short FUNC_SELECTED_MODE = Util.CalAddress.mGetConverterAddrToInt16(packet, 238);

            if (FUNC_SELECTED_MODE == 0)  // pressure
            {
                // FUNC_PRESSURE_1 (LOCAL)
                short value = Util.CalAddress.mGetConverterAddrToInt16(packet, 211);

                item.Value1Name = Res2Str("pressure");
                // Raw tenths are scaled and shown with one decimal, so 75 becomes "7.5bar".
                item.Value1Current = string.Format("{0:F1}bar", (double)value * 0.1);
            }
            else // nitrogen
            {
                // FUNC_CONCENTRATION_1 (LOCAL)
                short value = Util.CalAddress.mGetConverterAddrToInt16(packet, 212);

                item.Value1Name = Res2Str("nitrogen");
                // Concentration is shown as the raw integer, so 350 becomes "350ppm".
                item.Value1Current = string.Format("{0}ppm", value);
            }

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // A packet was received, so the tile is marked connected; NoReplyForControllerItem
            // handles the no-reply case.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.FPP_NitroPressurePellaRixNS_V100.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Passes address 244 and mask 0x0100 to ChangeBit, with bRun choosing between the
            // "Run" and "Stop" labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244 /*ADDRESS_RUN_MODE*/, 0x0100, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
