/*
 * Adapts one controller type to the shared process-protocol interface. It turns the latest polled
 * register bytes into six trend values and keeps a running max, min, sum and count for each. It
 * then renders those values to the live controller list, daily Excel sheets, printed pages and
 * trend summaries. Six item slots tie every method together, keyed by addresses 2, 4, 6, 8, 10 and
 * 12; the first two are decoded as 32-bit integers and the other four as ABCD-ordered floats.
 * TrendDataLogging is called once per sample and must run before SummaryTrendData, which reads the
 * accumulators and then clears them. The polling, control, clock and warning hooks return fixed
 * values or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Common;
using Common.ExcelDraw;

using Util;
using Facilities;
using XControls;

using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

using XLanguage;

using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from what it inherits, so one shared instance serves every controller of
    /// this type; all per-controller state lives on the Controller passed into each method.
    /// </summary>
    internal class PT_ParticleLabcoR203 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that the unlocked null check in Instance cannot see a reference to an
        /// object whose construction has not finished.
        /// </summary>
        private static volatile PT_ParticleLabcoR203 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Uses double-checked locking: the outer check skips the lock once the instance exists,
        /// and the inner check stops two threads that both passed the outer check from creating two
        /// instances.
        /// </summary>
        public static PT_ParticleLabcoR203 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_ParticleLabcoR203();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Returns an empty message for every input, so writes to this controller produce no
        /// informational text.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strInformationMessage = string.Empty;

            return strInformationMessage;
        }

        /// <summary>
        /// Returns -1 when no dictionary is supplied. Otherwise the dictionary is emptied and its
        /// count, which is always 0, is returned, so callers see no warning items for this
        /// protocol.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Clearing first stops stale entries from an earlier controller showing up as warnings
            // of this one.
            items.Clear();

            return items.Count();
        }

        /// <summary>
        /// Reports the controller as running no matter what bytes arrive.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data) { return true; }

        /// <summary>
        /// Reports no warning no matter what bytes arrive.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data) { return false; }

        /// <summary>
        /// Folds the newest sample of each of the six items into controller.loggingDataForStatus.
        /// Slot 0 to slot 5 match addresses 2 to 12 in steps of 2. For each slot, the first sample
        /// after a clear (count 0) seeds max, min and sum; later samples widen max or min and add
        /// to sum. Example for one slot: samples 3, 7, 5 give max 7, min 3, sum 15 and count 3.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Address 2 is read as a 32-bit integer, and the result is held in a double so all six
            // slots share one accumulator type.
            double fValue = CalAddress.mGetConverterAddrToInt32(controller.byte_recent_data, 0, 2);
            // Seeding from the first sample matters: with a cleared max and min of 0, comparing
            // alone would keep 0 as the minimum whenever every sample is positive.
            if (0 == controller.loggingDataForStatus[0].count)
            {
                controller.loggingDataForStatus[0].max = fValue;
                controller.loggingDataForStatus[0].min = fValue;
                controller.loggingDataForStatus[0].sum = fValue;
            }
            else
            {
                if (fValue > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = fValue;
                if (fValue < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = fValue;
                controller.loggingDataForStatus[0].sum += fValue;
            }
            // The count rises on both branches, so after n calls it equals n and serves as the
            // divisor for the average in SummaryTrendData.
            controller.loggingDataForStatus[0].count++;

            // Address 4 is also read as a 32-bit integer, matching the second value shown in
            // UpdateUIForControllerItem.
            fValue = CalAddress.mGetConverterAddrToInt32(controller.byte_recent_data, 0, 4);
            if (0 == controller.loggingDataForStatus[1].count)
            {
                controller.loggingDataForStatus[1].max = fValue;
                controller.loggingDataForStatus[1].min = fValue;
                controller.loggingDataForStatus[1].sum = fValue;
            }
            else
            {
                if (fValue > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = fValue;
                if (fValue < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = fValue;
                controller.loggingDataForStatus[1].sum += fValue;
            }
            controller.loggingDataForStatus[1].count++;

            // Addresses 6 through 12 are decoded as ABCD-ordered floats rather than integers. Each
            // address advances by 2, so each value spans two registers.
            fValue = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, 0, 6);
            if (0 == controller.loggingDataForStatus[2].count)
            {
                controller.loggingDataForStatus[2].max = fValue;
                controller.loggingDataForStatus[2].min = fValue;
                controller.loggingDataForStatus[2].sum = fValue;
            }
            else
            {
                if (fValue > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = fValue;
                if (fValue < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = fValue;
                controller.loggingDataForStatus[2].sum += fValue;
            }
            controller.loggingDataForStatus[2].count++;

            fValue = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, 0, 8);
            if (0 == controller.loggingDataForStatus[3].count)
            {
                controller.loggingDataForStatus[3].max = fValue;
                controller.loggingDataForStatus[3].min = fValue;
                controller.loggingDataForStatus[3].sum = fValue;
            }
            else
            {
                if (fValue > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = fValue;
                if (fValue < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = fValue;
                controller.loggingDataForStatus[3].sum += fValue;
            }
            controller.loggingDataForStatus[3].count++;

            fValue = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, 0, 10);
            if (0 == controller.loggingDataForStatus[4].count)
            {
                controller.loggingDataForStatus[4].max = fValue;
                controller.loggingDataForStatus[4].min = fValue;
                controller.loggingDataForStatus[4].sum = fValue;
            }
            else
            {
                if (fValue > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = fValue;
                if (fValue < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = fValue;
                controller.loggingDataForStatus[4].sum += fValue;
            }
            controller.loggingDataForStatus[4].count++;

            fValue = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, 0, 12);
            if (0 == controller.loggingDataForStatus[5].count)
            {
                controller.loggingDataForStatus[5].max = fValue;
                controller.loggingDataForStatus[5].min = fValue;
                controller.loggingDataForStatus[5].sum = fValue;
            }
            else
            {
                if (fValue > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = fValue;
                if (fValue < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = fValue;
                controller.loggingDataForStatus[5].sum += fValue;
            }
            controller.loggingDataForStatus[5].count++;
        }

        /// <summary>
        /// Turns the accumulated samples into one max/avg/min row per item, tagged with the item
        /// address. A slot with no samples since the last clear is skipped, so the result can hold
        /// anywhere from zero to six rows. Example: max 7, min 3, sum 15, count 4 gives avg 3.75,
        /// added as (address, 7, 3.75, 3).
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems items = new TrendLogItems(controller);

            // The count check skips empty slots and also rules out dividing by zero in the
            // average.
            if (0 < controller.loggingDataForStatus[0].count)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 2);
                // Both operands are converted to double, so the average keeps its fraction and is
                // then rounded to two decimals like max and min.
                avg = Convert.ToDouble(controller.loggingDataForStatus[0].sum) / Convert.ToDouble(controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 2);
                items.AddTrendItem(2, max, avg, min);
            }

            if (0 < controller.loggingDataForStatus[1].count)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 2);
                avg = Convert.ToDouble(controller.loggingDataForStatus[1].sum) / Convert.ToDouble(controller.loggingDataForStatus[1].count);
                avg = Math.Round(avg, 2);
                items.AddTrendItem(4, max, avg, min);
            }

            if (0 < controller.loggingDataForStatus[2].count)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 2);
                avg = Convert.ToDouble(controller.loggingDataForStatus[2].sum) / Convert.ToDouble(controller.loggingDataForStatus[2].count);
                avg = Math.Round(avg, 2);
                items.AddTrendItem(6, max, avg, min);
            }

            if (0 < controller.loggingDataForStatus[3].count)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 2);
                avg = Convert.ToDouble(controller.loggingDataForStatus[3].sum) / Convert.ToDouble(controller.loggingDataForStatus[3].count);
                avg = Math.Round(avg, 2);
                items.AddTrendItem(8, max, avg, min);
            }

            if (0 < controller.loggingDataForStatus[4].count)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 2);
                avg = Convert.ToDouble(controller.loggingDataForStatus[4].sum) / Convert.ToDouble(controller.loggingDataForStatus[4].count);
                avg = Math.Round(avg, 2);
                items.AddTrendItem(10, max, avg, min);
            }

            if (0 < controller.loggingDataForStatus[5].count)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 2);
                avg = Convert.ToDouble(controller.loggingDataForStatus[5].sum) / Convert.ToDouble(controller.loggingDataForStatus[5].count);
                avg = Math.Round(avg, 2);
                items.AddTrendItem(12, max, avg, min);
            }

            // The buffer is cleared only after all six slots have been read. Clearing earlier
            // would lose the period's data, and not clearing would let the next summary mix in old
            // samples.
            controller.ClearLoggingBuffer();

            // Marks the start of the next logging period now that the accumulators are empty
            // again.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes this controller's block into a daily report sheet, starting at column datum. It
        /// draws the frame and headers first, then fills in the values. On success datum moves 6
        /// columns forward, one per item, so the next controller's block starts right after this
        /// one. Any exception is swallowed and gives false, with datum left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                this.ExcelBaseLayoutForTHSensorDaily(worksheet, datum, controller.Name);
                this.ExcelPrintDataForTHSensorDaily(worksheet, datum, log);

                // The 6 must match the six item columns laid out by
                // ExcelBaseLayoutForTHSensorDaily, or neighbouring controller blocks would overlap
                // or leave gaps.
                datum += 6;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the six exportable trend items as label and address pairs. The addresses must
        /// match the keys used in SummaryTrendData and GetTrendDataItemAddress so that exported
        /// values land under the right label.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name,
                                                       new ExcelTrenditems[] { new ExcelTrenditems("입자수(0.3㎛)", 2),
                                                                            new ExcelTrenditems("입자수(0.5㎛)", 4),
                                                                            new ExcelTrenditems("온도(Sensor1)", 6),
                                                                            new ExcelTrenditems("습도(Sensor2)", 8),
                                                                            new ExcelTrenditems("데이터(Sensor3)", 10),
                                                                            new ExcelTrenditems("데이터(Sensor4)", 12),
                                                                           });
            return group;
        }

        /// <summary>
        /// Lays out a six-column block whose first column is datum. Row 4 holds the merged
        /// controller name, rows 5 to 6 hold one merged header per item, and data rows start at row
        /// 7. Example: datum 2 gives a name spanning columns 2 to 7 and headers in columns 2, 3, 4,
        /// 5, 6 and 7.
        /// </summary>
        private void ExcelBaseLayoutForTHSensorDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (null == ws) return;

            int column;

            string strCellPos = string.Empty;

            // Controller Name
            column = datum + 5;
            // EPPlus GetAddress takes (fromRow, fromColumn, toRow, toColumn), so this covers row 4
            // from column datum to datum + 5.
            strCellPos = ExcelCellBase.GetAddress(4, datum, 4, column);
            ws.Cells[strCellPos].Merge = true;
            SetExcelText(ws, strCellPos, 10, "", true, ref excelFontColor, ref excelCellColor,
                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            // Column(n) in EPPlus is 1-based, so column + 1 sets the width of the column after the
            // one just written.
            ws.Column(column + 1).Width = 15;

            column = datum;
            // Each item header spans rows 5 and 6 in a single column, and each uses its own cell
            // colour.
            strCellPos = ExcelCellBase.GetAddress(5, datum, 6, column);
            ws.Cells[strCellPos].Merge = true;
            SetExcelText(ws, strCellPos, 10, "", false, ref excelFontColor, ref excelCellColor3,
                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "입자수(0.3㎛)");
            ws.Column(column + 1).Width = 15;

            column++;
            strCellPos = ExcelCellBase.GetAddress(5, column, 6, column);
            ws.Cells[strCellPos].Merge = true;
            SetExcelText(ws, strCellPos, 10, "", false, ref excelFontColor, ref excelCellColor2,
                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "입자수(0.5㎛)");
            ws.Column(column + 1).Width = 15;

            column++;
            strCellPos = ExcelCellBase.GetAddress(5, column, 6, column);
            ws.Cells[strCellPos].Merge = true;
            SetExcelText(ws, strCellPos, 10, "", false, ref excelFontColor, ref excelCellColor5,
                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "온도(Sensor1)");
            ws.Column(column + 1).Width = 15;

            column++;
            strCellPos = ExcelCellBase.GetAddress(5, column, 6, column);
            ws.Cells[strCellPos].Merge = true;
            SetExcelText(ws, strCellPos, 10, "", false, ref excelFontColor, ref excelCellColor6,
                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "습도(Sensor2)");
            ws.Column(column + 1).Width = 15;

            column++;
            strCellPos = ExcelCellBase.GetAddress(5, column, 6, column);
            ws.Cells[strCellPos].Merge = true;
            SetExcelText(ws, strCellPos, 10, "", false, ref excelFontColor, ref excelCellColor7,
                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "데이터(Sensor3)");
            ws.Column(column + 1).Width = 15;

            column++;
            strCellPos = ExcelCellBase.GetAddress(5, column, 6, column);
            ws.Cells[strCellPos].Merge = true;
            SetExcelText(ws, strCellPos, 10, "", false, ref excelFontColor, ref excelCellColor8,
                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "데이터(Sensor4)");
            ws.Column(column + 1).Width = 15;


            column = datum + 5;

            // The outer frame runs from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across the block's six columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, column),
                            ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, column),
                            ExcelBorderStyle.Thin);

            column = datum + 5;
            strCellPos = ExcelCellBase.GetAddress(5, datum, 6, column);
            // Solid lines above and below the header rows set the headers apart from both the name
            // row and the data rows.
            ws.Cells[strCellPos].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strCellPos].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            strCellPos = ExcelCellBase.GetAddress(5, datum, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[strCellPos].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            column = System.Convert.ToChar(datum + 5);
            // Dotted separators go under every data row but the last, covering rows 7 to 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT; the last row's bottom edge comes from the outer
            // frame.
            for (int nRecord = 0; nRecord < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; nRecord++)
            {
                strCellPos = ExcelCellBase.GetAddress(nRecord + 7, datum, nRecord + 7, column);
                ws.Cells[strCellPos].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows of the block. The local named row is in fact the column index: it
        /// starts at datum and rises by one per item, so address 2 fills column datum and address
        /// 12 fills column datum + 5. Record n goes to sheet row n + 7, right under the headers. A
        /// missing address or a null array leaves that column blank, but the column is still used.
        /// </summary>
        private void ExcelPrintDataForTHSensorDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (null == ws) return;

            if (null == logValues) return;

            string strCellPos = string.Empty;

            int row = datum;

            // Each item array is indexed from 0 to DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so it must
            // hold at least that many entries.
            if (logValues.ContainsKey(2))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(2, out items))
                {
                    if (null != items)
                    {
                        for (int nRecord = 0; nRecord < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; nRecord++)
                        {
                            // Only records flagged as set are written, so periods with no logged
                            // data stay empty instead of showing zero.
                            if (items[nRecord].bSet)
                            {
                                strCellPos = ExcelCellBase.GetAddress(nRecord + 7, row);
                                SetExcelText(ws, strCellPos, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[nRecord].avg);
                            }
                        }
                    }
                }
            }
            // The column moves forward even when the address is absent, so each item keeps its
            // fixed column under its header.
            row++;

            if (logValues.ContainsKey(4))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(4, out items))
                {
                    if (null != items)
                    {
                        for (int nRecord = 0; nRecord < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; nRecord++)
                        {
                            if (items[nRecord].bSet)
                            {
                                strCellPos = ExcelCellBase.GetAddress(nRecord + 7, row);
                                SetExcelText(ws, strCellPos, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[nRecord].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(6))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(6, out items))
                {
                    if (null != items)
                    {
                        for (int nRecord = 0; nRecord < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; nRecord++)
                        {
                            if (items[nRecord].bSet)
                            {
                                strCellPos = ExcelCellBase.GetAddress(nRecord + 7, row);
                                SetExcelText(ws, strCellPos, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[nRecord].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(8))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(8, out items))
                {
                    if (null != items)
                    {
                        for (int nRecord = 0; nRecord < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; nRecord++)
                        {
                            if (items[nRecord].bSet)
                            {
                                strCellPos = ExcelCellBase.GetAddress(nRecord + 7, row);
                                SetExcelText(ws, strCellPos, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[nRecord].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(10))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(10, out items))
                {
                    if (null != items)
                    {
                        for (int nRecord = 0; nRecord < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; nRecord++)
                        {
                            if (items[nRecord].bSet)
                            {
                                strCellPos = ExcelCellBase.GetAddress(nRecord + 7, row);
                                SetExcelText(ws, strCellPos, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[nRecord].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(12))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(12, out items))
                {
                    if (null != items)
                    {
                        for (int nRecord = 0; nRecord < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; nRecord++)
                        {
                            if (items[nRecord].bSet)
                            {
                                strCellPos = ExcelCellBase.GetAddress(nRecord + 7, row);
                                SetExcelText(ws, strCellPos, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[nRecord].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the list with the six item labels in address order. Returns -1 for a null list and
        /// otherwise 6. The list index used here is the index GetTrendDataItemAddress expects.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add("입자수(0.3㎛)");
            items.Add("입자수(0.5㎛)");
            items.Add("온도(Sensor1)");
            items.Add("습도(Sensor2)");
            items.Add("데이터(Sensor3)");
            items.Add("데이터(Sensor4)");

            return items.Count();
        }

        /// <summary>
        /// Maps a list index from GetTrendDataItems to its register address, 2 * (index + 1) for
        /// indexes 0 to 5. Example: index 3 gives 8. Any other index returns 65535, which matches
        /// none of the item addresses.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort adr = 65535;
            if (0 == index) adr = 2;
            else if (1 == index) adr = 4;
            else if (2 == index) adr = 6;
            else if (3 == index) adr = 8;
            else if (4 == index) adr = 10;
            else if (5 == index) adr = 12;

            return adr;
        }
        /// <summary>
        /// Returns -1 and GetPollingData returns null, so this protocol offers no polling requests
        /// of its own.
        /// </summary>
        public int GetPollingDataCount() { return -1; }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// Rejects every received packet for this protocol.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length) { return false; }

        /// <summary>
        /// Sets the page width that PrintLogData uses for the controller-name band.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Draws a printed log section from top offset 70: a 30-pixel name band, a 20-pixel row of
        /// item headers placed 50 pixels apart, and a 20-pixel row of two measure labels. It then
        /// prints the logged values for addresses 2 and 4 in two columns, starting at the same top.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int nTop = 70;
            int nWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, nTop, nWidth, 30, mSFAlignmentCenter);
            nTop += 30;

            DrawTextWithRect("입자수(0.3㎛)", g, mNormalFont, leftOffset, nTop, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("입자수(0.5㎛)", g, mNormalFont, leftOffset + 50, nTop, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("온도(Sensor1)", g, mNormalFont, leftOffset + 100, nTop, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("습도(Sensor2)", g, mNormalFont, leftOffset + 150, nTop, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("데이터(Sensor3)", g, mNormalFont, leftOffset + 200, nTop, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("데이터(Sensor4)", g, mNormalFont, leftOffset + 250, nTop, 100, 20, mSFAlignmentCenter);
            nTop += 20;

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, nTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, nTop, 50, 20, mSFAlignmentCenter);
            nTop += 20;

            // Keeps the top of the data area after the three header bands. The two
            // PrintLogDataItem calls below use that same top.
            int nStoredTop = nTop;
            bool bDrawRect = false;

            PrintLogDataItem(g, 2, logValues, leftOffset, nTop, bDrawRect, PageNo);
            // With bDrawRect false the second column starts 50 pixels to the right. Example:
            // leftOffset 0 puts address 2 at x = 0 and address 4 at x = 50.
            leftOffset += (bDrawRect ? 100 : 50);
            bDrawRect = false;
            PrintLogDataItem(g, 4, logValues, leftOffset, nTop, bDrawRect, PageNo);
        }
        /// <summary>
        /// Creates the detail view for this controller and initializes its UI before returning it,
        /// so callers get a view that is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_PARTICLELABCOR203(controller);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Builds the row for the live controller list with two labelled value columns. Those
        /// columns match Value1Current and Value2Current, which UpdateUIForControllerItem fills
        /// from addresses 2 and 4.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                      "입자수(0.3㎛)", "", "입자수(0.5㎛)", "", "", "", "", "", 2,
                                      false, false, false);
        }

        /// <summary>
        /// When the controller does not reply, the item's shown data is reset by InitDataForNoReply
        /// and nothing is taken from the controller.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Decodes addresses 2 and 4 of the packet as 32-bit integers and shows them as plain
        /// decimal strings in the two value columns. The same decoding feeds slots 0 and 1 in
        /// TrendDataLogging.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];

            int iValue = CalAddress.mGetConverterAddrToInt32(packet, 0, 2);
            item.Value1Current = string.Format("{0}", iValue);
            iValue = CalAddress.mGetConverterAddrToInt32(packet, 0, 4);
            item.Value2Current = string.Format("{0}", iValue);

            // Receiving a packet marks the item as running and connected. The warning flag is
            // copied from the controller rather than worked out from the packet.
            item.IsRunning = true;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Hands floor-plan updates to the shared BaseFPPProcess instance, so this protocol adds no
        /// floor-plan logic of its own.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Run/stop commands and clock setting do nothing for this controller type.
        /// </summary>
        public void RunControl(Controller controller, bool bRun) { }

        public void SetClock(Controller controller) { }
    }
}
