/*
 * Adapts one controller model that reports CO2, temperature and humidity to the shared
 * process-protocol interface used by the rest of the program. Readings arrive as packets addressed
 * by register, with items at 100 to 102 and a warning register at 103. The class turns them into
 * list-row text, per-interval trend statistics, an Excel daily-report block and a printed page.
 * TrendDataLogging fills the controller's three logging slots, and SummaryTrendData reduces them
 * to rounded trend items and then empties them, so per interval the first feeds the second. Every
 * report path keeps the same item order: 100 CO2, 101 temperature, 102 humidity.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using HVACControlLibrary;
using Util;
using Common.ExcelDraw;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XControls;

namespace XProtocol.ProcessProtocol
{
    class PT_STHC250V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Single shared instance; volatile so a thread that skips the lock in Instance sees a
        /// fully built object.
        /// </summary>
        private static volatile PT_STHC250V100 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer test avoids taking the lock once the instance exists,
        /// and the inner test stops two threads that both passed the outer test from each creating
        /// one.
        /// </summary>
        public static PT_STHC250V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_STHC250V100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Fills items with at most one alarm text under key 0 and returns its count, so the result
        /// is 0 or 1, or -1 when no dictionary is given; any earlier contents are discarded first.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            
            // Reads register 103 from the packet, with 100 passed as the base address the packet
            // starts at; the same read and comparison are repeated in CheckControllerIsWarning, so
            // both must change together.
            ushort value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)103, (ushort)100);
            if (value == 49)
                items.Add(0, Res2Str("temper_humi_sensor_alarm"));

            return items.Count();
        }

        /// <summary>
        /// Running state here depends only on the connection; the packet is not inspected.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            return controller.IsConnected;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            ushort value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)103, (ushort)100);
            if (value == 49)
                return true;

            return false;
        }

        /// <summary>
        /// Folds the latest three readings into the controller's running statistics, one slot per
        /// item. The first sample after a clear seeds max, min and sum; later samples widen max and
        /// min and add to sum, and count rises every time. Temperature and humidity are scaled by
        /// 0.1, so a raw 235 is logged as 23.5, while CO2 is logged unscaled.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = (double) controller.recent_data[0];
            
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

            value = (double)controller.recent_data[1] * 0.1;

            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = value;

                if (value < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = value;

                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;

            value = (double)controller.recent_data[2] * 0.1;

            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = value;
                controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[2].max)
                    controller.loggingDataForStatus[2].max = value;

                if (value < controller.loggingDataForStatus[2].min)
                    controller.loggingDataForStatus[2].min = value;

                controller.loggingDataForStatus[2].sum += value;
            }
            controller.loggingDataForStatus[2].count++;
        }

        /// <summary>
        /// Turns the accumulated slots into trend items at addresses 100, 101 and 102, skipping any
        /// slot whose count is zero, so fewer than three items can come back. Max and min are
        /// rounded to one decimal and the average is sum over count, rounded the same way: a sum of
        /// 70.5 over 3 samples gives 23.5. The count check also keeps the division from running on
        /// zero.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max, min, avg = 0;

            TrendLogItems loggingItems = new TrendLogItems(controller);

            int nLogIdx = 0;
            if (controller.loggingDataForStatus[nLogIdx].count > 0)
            {
                max = (double)controller.loggingDataForStatus[nLogIdx].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[nLogIdx].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[nLogIdx].sum / controller.loggingDataForStatus[nLogIdx].count;
                avg = Math.Round(avg, 1);
                loggingItems.AddTrendItem((ushort)100, max, avg, min, 0);
            }
            ++nLogIdx;
            if (controller.loggingDataForStatus[nLogIdx].count > 0)
            {
                max = (double)controller.loggingDataForStatus[nLogIdx].max ;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[nLogIdx].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[nLogIdx].sum / controller.loggingDataForStatus[nLogIdx].count;
                avg = Math.Round(avg, 1);
                loggingItems.AddTrendItem((ushort)101, max, avg, min, 0);
            }
            ++nLogIdx;
            if (controller.loggingDataForStatus[nLogIdx].count > 0)
            {
                max = (double)controller.loggingDataForStatus[nLogIdx].max ;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[nLogIdx].min ;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[nLogIdx].sum / controller.loggingDataForStatus[nLogIdx].count;
                avg = Math.Round(avg, 1);
                loggingItems.AddTrendItem((ushort)102, max, avg, min, 0);
            }
            // Clearing here and restarting the interval clock means each call summarises only the
            // samples logged since the previous call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return loggingItems;
        }

        /// <summary>
        /// Draws one controller's block into the daily-report sheet and moves datum past it. datum
        /// is a column index, and each controller takes three columns, one per item, so the next
        /// block starts three columns to the right. On any exception the method returns false and
        /// leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);
                datum += 3;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Column order and addresses here match the header order drawn by ExcelBaseLayout and the
        /// keys read by ExcelPrintData.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup template = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
                new ExcelTrenditems("CO2", (UInt16)100){horizontalWidth = 10},
                new ExcelTrenditems(Res2Str("temper"), (UInt16)101){horizontalWidth = 10},
                new ExcelTrenditems(Res2Str("humi"), (UInt16)102){horizontalWidth = 10},
            });

            return template;
        }

        /// <summary>
        /// Draws the fixed frame for one controller. Because EPPlus GetAddress takes the row first,
        /// row 4 holds the controller name merged across the three columns, rows 5 and 6 hold each
        /// item's merged header, and records fill rows 7 onward. In this method the variable named
        /// row carries a column number.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string cellAddress = string.Empty;

            row = datum + 2;
            // Controller name spans row 4 over columns datum to datum+2.
            cellAddress = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            // Each item header merges rows 5 and 6 in its own column; the column widths set
            // alongside give every item column width 10.
            cellAddress = ExcelCellBase.GetAddress(5, datum, 6, datum);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "CO2");
            ws.Column(row).Width = 10;

            row++;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            ws.Column(row).Width = 10;

            row++;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));
            ws.Column(row).Width = 10;

            row = datum + 2;
            // Outer thin frame from row 4 to the last record row, 6 plus the record count, across
            // the block's three columns.
            SetBorderAround(ws,
                            ExcelCellBase.GetAddress(4, datum),
                            ExcelCellBase.GetAddress(4, row),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                            ExcelBorderStyle.Thin
                            );

            row = datum + 2;
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 2;
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            // The post-increment inside the call uses the current column as both ends of the range
            // and then steps to the next, so these three calls give a right border to columns
            // datum, datum+1 and datum+2 from row 5 to the last record row.
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row++);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row++);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row++);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = datum + 2;
            // Dotted separators under every record row but the last; the last row's bottom edge
            // comes from the outer frame instead.
            for (int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; col++)
            {
                cellAddress = ExcelCellBase.GetAddress(col + 7, datum, col + 7, row);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each record's average down its item's column, record i at row i+7. Records whose
        /// bSet is false leave the cell blank. Each array is indexed up to
        /// DAILY_REPORT_TOTAL_RECORD_COUNT, so it must hold at least that many entries.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int row = 0;
            string cellAddress = string.Empty;

            row = datum;

            if (logValues.ContainsKey((UInt16)100))
            {
                LogValue[] logValue = null;
                if (logValues.TryGetValue((UInt16)100, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }

            // The column advances even when the previous address is missing, so every item stays
            // under its own header.
            row++;

            if (logValues.ContainsKey((UInt16)101))
            {
                LogValue[] logValue = null;
                if (logValues.TryGetValue((UInt16)101, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }

            row++;

            if (logValues.ContainsKey((UInt16)102))
            {
                LogValue[] logValue = null;
                if (logValues.TryGetValue((UInt16)102, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns 3 after filling items with the display names in trend order, or -1 when no list
        /// is given; index positions here match GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<String> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add("CO2");
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend item index to its register address; for example index 1 gives 101, and any
        /// index outside 0 to 2 gives 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 0xFFFF;
            if (index == 0)
                address = 100;
            else if (index == 1)
                address = 101;
            else if (index == 2)
                address = 102;

            return address;
        }

        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            return string.Empty;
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

        /// <summary>
        /// Also the width of the controller name band in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 600;
        }

        /// <summary>
        /// Lays out one printed column group from a top offset of 70: the name band at 70 (30
        /// high), item headers at 100, "measure" labels at 120, and values from 140. Each item
        /// takes a 50-wide column, so the three items start at leftOffset, +50 and +100.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;

            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect("CO2", g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            int valueTop = topOffset;
            PrintLogDataItem(g, (ushort)100, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)101, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)102, logValues, leftOffset, topOffset, false, PageNo);
        }

        /// <summary>
        /// The view's UI is initialised before it is handed back, so callers receive it ready to
        /// show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_STHC250V100(controller);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Describes a list row with three values and their units, in the same item order as the
        /// trend and report paths.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "CO2", "ppm", Res2Str("temper"), "℃", Res2Str("humi"), "%",
                                        "", "", 3, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads the three signed registers from the packet, based at 100. CO2 is shown as a whole
        /// number; temperature and humidity are tenths shown with one decimal, so a raw 235 becomes
        /// "23.5℃" and a raw -50 becomes "-5.0℃". IsConnected is set true because a reply packet
        /// has arrived, while the running and warning flags are copied from the controller's own
        /// state.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 value;
            ushort offset = 100;

            value = (Int16)CalAddress.mGetConverterAddrToInt16(packet, (ushort)100, offset);
            item.Value1Current = string.Format("{0}ppm", value);

            value = CalAddress.mGetConverterAddrToInt16(packet, (ushort)101, offset);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, (ushort)102, offset);
            item.Value3Current = string.Format("{0:F1}%", value * 0.1);
            
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan display is delegated to the shared floor-plan processor with the raw packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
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
