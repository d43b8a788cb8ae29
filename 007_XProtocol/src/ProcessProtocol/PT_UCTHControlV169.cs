/*
 * Turns one controller model's raw status bytes and logged values into change messages, alarm
 * lists, trend statistics, an Excel daily-report block and a printed page, and one lazily created
 * instance serves every controller. TrendDataLogging adds one scaled sample per call to four
 * accumulators held in controller.loggingDataForStatus. SummaryTrendData turns those accumulators
 * into a TrendLogItems record keyed by addresses 217, 218, 223 and 229, then clears them, so it
 * must follow at least one logging call to report anything. ExcelPrintData first draws a fixed
 * six-column layout, then fills it from the per-address log arrays, then moves the caller's column
 * cursor on. UpdateUIForControllerItem decodes signed big-endian 16-bit words in tenths straight
 * from the packet.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XLanguage;
using Common.ExcelDraw;
using static XLanguage.XLang;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller fields; every counter and buffer it touches lives on the Controller
    /// passed in, so the single shared instance can serve any number of controllers.
    /// </summary>
    public class PT_UCTHControlV169 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread taking the unlocked null check in Instance sees a fully
        /// constructed object rather than a partly published reference.
        /// </summary>
        private static volatile PT_UCTHControlV169 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check, taken under the lock, stops two threads that both saw null from each
        /// creating an instance.
        /// </summary>
        public static PT_UCTHControlV169 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_UCTHControlV169();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log text for a value written to a register address; the address alone picks
        /// the format, and any address not listed below falls through with an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string retValue = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 205:
                case 207:
                case 214:
                case 221:
                case 222:
                    retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Values above 1.9 are shown with their unit and anything at or below it counts as
                // off; for example 2 gives "name changed : 2unit", while 1 or 0 gives the OFF
                // text.
                case 206:
                case 231:
                    if (value > 1.9)
                    {
                        retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        retValue = string.Format("{0} 변경 : OFF", itemName);
                    }
                    break;

                // Only an exact 0 selects the first resource text; every other value, including
                // fractions, selects the second.
                case 208:
                    retValue = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? Res2Str("natural"): Res2Str("heater")));
                    break;

                // Here 0 means off; any other value is printed with its unit, e.g. 5 with unit
                // "min" becomes "5min".
                case 210:
                    retValue = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "OFF" : value.ToString() + itemUnit));
                    break;

                case 211:
                    retValue = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "항상ON" : Res2Str("interlock2")));
                    break;

                // For this address 0 prints the literal LP instead of OFF; nonzero values are
                // printed with their unit as for 210 and 213.
                case 212:
                    retValue = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "LP" : value.ToString() + itemUnit));
                    break;

                case 213:
                    retValue = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "OFF" : value.ToString() + itemUnit));
                    break;

                // These four addresses are treated as on/off flags: 0 gives a fixed text and any
                // nonzero value gives the "used" resource text.
                case 224:
                case 225:
                case 226:
                case 227:
                    retValue = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "사용안함" : Res2Str("used")));
                    break;

            }

            return retValue;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit and returns how many were added, or -1 when
        /// items is null. The keys 0 to 9 are fixed per bit, so a given alarm keeps the same key
        /// whichever other bits are set, and clearing first means Add never meets a duplicate key.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            // Byte 36 maps bits 0x02, 0x04, 0x10, 0x20, 0x40 and 0x80 to keys 0 to 5; bits 0x01
            // and 0x08 are not read. For example data[36] = 0x44 yields keys 1 and 4.
            UInt16 Offset = 36;
            if ((data[Offset] & 0x02) > 0) items.Add(0, "FAN 경보");
            if ((data[Offset] & 0x04) > 0) items.Add(1, "COMP1 경보");
            if ((data[Offset] & 0x10) > 0) items.Add(2, "LP1 경보");
            if ((data[Offset] & 0x20) > 0) items.Add(3, "제습 경보");
            if ((data[Offset] & 0x40) > 0) items.Add(4, Res2Str("alarm_high_temper"));
            if ((data[Offset] & 0x80) > 0) items.Add(5, "하한경보");

            // Byte 35 maps only its low four bits to keys 6 to 9; with data[36] = 0x44 and
            // data[35] = 0x09 the method returns 4.
            Offset = 35;
            if ((data[Offset] & 0x01) > 0) items.Add(6, "온/습도센서경보");
            if ((data[Offset] & 0x02) > 0) items.Add(7, "품온센서경보");
            if ((data[Offset] & 0x04) > 0) items.Add(8, "토출가스온도센서경보");
            if ((data[Offset] & 0x08) > 0) items.Add(9, Res2Str("alarm_low_temper"));

            return items.Count();
        }

        /// <summary>
        /// The running state is taken from bit 0x01 of byte 34 alone; the other bits of that byte
        /// are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            if ((data[34] & 0x01) > 0) return true;

            return false;
        }

        /// <summary>
        /// Any set bit in byte 35 or 36 counts as a warning, which is a wider test than the
        /// specific bits CheckWarningData turns into named items.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            if (data[35] > 0 || data[36] > 0) return true;

            return false;
        }

        /// <summary>
        /// Takes one sample per call from recent_data indexes 17, 18, 23 and 29, scales each by 0.1
        /// and folds it into accumulator slots 0 to 3 in that order; a raw 253 becomes 25.3. The
        /// slot order must match the reads in SummaryTrendData.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double value = controller.recent_data[17] * 0.1;

            // A count of 0, as left by ClearLoggingBuffer, means this is the first sample of the
            // period, so it seeds max, min and sum instead of being compared with values from an
            // earlier period.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // The count rises in both branches; SummaryTrendData divides sum by it to get the
            // average.
            controller.loggingDataForStatus[0].count++;

            value = controller.recent_data[18] * 0.1;

            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;

            value = controller.recent_data[23] * 0.1;

            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = value;
                controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = value;
                if (value < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum += value;
            }
            controller.loggingDataForStatus[2].count++;

            value = controller.recent_data[29] * 0.1;

            if (controller.loggingDataForStatus[3].count == 0)
            {
                controller.loggingDataForStatus[3].max = value;
                controller.loggingDataForStatus[3].min = value;
                controller.loggingDataForStatus[3].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = value;
                if (value < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = value;
                controller.loggingDataForStatus[3].sum += value;
            }
            controller.loggingDataForStatus[3].count++;
        }

        /// <summary>
        /// Summarises the period since the last call: each slot with samples becomes one trend item
        /// with max, average and min rounded to one decimal, using slot 0 for 217, 1 for 218, 2 for
        /// 223 and 3 for 229.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems log = new TrendLogItems(controller);
            // The count guard prevents a division by zero; a slot with no samples simply adds no
            // item, so that address is missing from the returned log.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // For example a sum of 75.9 over a count of 3 gives 25.3; the average is computed
                // from the unrounded sum before rounding.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Temperature and humidity also pass a current value from recent_data indexes 0
                // and 7 scaled by 0.1, plus a true flag; the items for 223 and 229 pass neither.
                log.AddTrendItem(217, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                log.AddTrendItem(218, max, avg, min, controller.recent_data[7] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                log.AddTrendItem(223, max, avg, min);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);

                log.AddTrendItem(229, max, avg, min);
            }

            // Clearing only after all four slots have been read starts a fresh period for the next
            // TrendDataLogging call, and the timestamp below marks when that period began.
            controller.ClearLoggingBuffer();

            controller.first_data_logging_time = DateTime.Now;

            return log;
        }

        /// <summary>
        /// Draws the layout and then the values for one controller, and on success moves datum, the
        /// first worksheet column of the block, six columns right for the next controller. Any
        /// exception from either step is swallowed and reported as false, and datum is then left
        /// unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUCTHControl169Daily(worksheet, datum, controller.Name);

                ExcelPrintDataForUCTHControl169Daily(worksheet, datum, log);

                datum += 6;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns: temperature and humidity each get a setting and a measure
        /// column bound to 217 and 218, with the setting one flagged true, while 223 and 229 get
        /// one column each with fixed widths of 10 and 13.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string controllerName = controller.Name;

            ExcelTrenditems[] eachItems = new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 217, true), new ExcelTrenditem(Res2Str("measure"), 217) } ),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 218, true), new ExcelTrenditem(Res2Str("measure"), 218) } ),
                new ExcelTrenditems("품온온도", 223){ horizontalWidth = 10},
                new ExcelTrenditems("토출가스온도", 229){ horizontalWidth = 13 },
            };

            ExcelTrendGroup log = new ExcelTrendGroup(controllerName,
                    eachItems
                    );

            return log;
        }

        /// <summary>
        /// EPPlus GetAddress takes the row first, so here datum and every "currentRow" value are
        /// column numbers: the block spans columns datum to datum+5, row 4 holds the name, row 5
        /// the item names, row 6 the setting/measure labels, and rows 7 to
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT hold the records.
        /// </summary>
        private void ExcelBaseLayoutForUCTHControl169Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int currentRow;

            string cellAddress = string.Empty;

            #region Area 1 : Controller Name
            // Controller Name
            currentRow = datum + 5;

            // Merges row 4 across all six columns of the block so the controller name heads the
            // whole group.
            cellAddress = ExcelCellBase.GetAddress(4, datum, 4, currentRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, string.Empty, true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);


            // Temperature, huemidity names
            currentRow = datum; currentRow++;

            // Temperature spans the first two columns of row 5, above its setting and measure
            // columns.
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, currentRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // humi
            int prefixColumnCountForUCTHControl169 = 5;
            // from_row is datum+2 and to_row becomes datum+3, so humidity covers the next two
            // columns, and currentRow is left at datum+3 for the steps below.
            int from_row = (currentRow + 1), to_row = (currentRow += 2);

            cellAddress = ExcelCellBase.GetAddress(prefixColumnCountForUCTHControl169, from_row, prefixColumnCountForUCTHControl169, to_row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));


            // 토출가스온도
            ++currentRow;
            // Discharge gas temperature takes column datum+4, merged down rows 5 and 6 because it
            // has no setting/measure split, and that column is widened to 13.
            cellAddress = ExcelCellBase.GetAddress(prefixColumnCountForUCTHControl169, currentRow, prefixColumnCountForUCTHControl169 + 1, currentRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출가스온도");
            ws.Column(currentRow).Width = 13;


            // 품온온도
            ++currentRow;
            // Product temperature takes the last column, datum+5, merged over rows 5 and 6 and
            // widened to 11.
            cellAddress = ExcelCellBase.GetAddress(prefixColumnCountForUCTHControl169, currentRow, prefixColumnCountForUCTHControl169 + 1, currentRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor12, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "품온온도");
            ws.Column(currentRow).Width = 11;
            #endregion

            #region Area 2 : Temperature, humidity, displays of IN/OUT
            // Row 6 labels columns datum to datum+3 as setting, measure, setting, measure,
            // matching the two merged headers above, each column set to width 6.63.
            currentRow = datum;

            cellAddress = ExcelCellBase.GetAddress(6, currentRow);
            SetExcelText(ws, cellAddress, 9f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(currentRow).Width = 6.63;

            // measure
            cellAddress = ExcelCellBase.GetAddress(6, ++currentRow);
            SetExcelText(ws, cellAddress, 9f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(currentRow).Width = 6.63;

            // setting
            cellAddress = ExcelCellBase.GetAddress(6, ++currentRow);
            SetExcelText(ws, cellAddress, 9f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(currentRow).Width = 6.63;

            // measure
            cellAddress = ExcelCellBase.GetAddress(6, ++currentRow);
            SetExcelText(ws, cellAddress, 9f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(currentRow).Width = 6.63;
            #endregion

            #region surround box and border
            currentRow = datum + 5;

            // Passes the four corner cells of the block, rows 4 to
            // 6+DAILY_REPORT_TOTAL_RECORD_COUNT over columns datum to datum+5, for a thin border
            // around it.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, currentRow),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow),
                ExcelBorderStyle.Thin);

            currentRow = datum + 5;
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, currentRow);
            // A thin top and bottom on row 5 separate the item names from the name row and from
            // the label row.
            ws.Cells[cellAddress].Style.Border.Top.Style = ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            currentRow = datum;
            currentRow += 3;
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6, currentRow);
            // Underlines the setting/measure labels in row 6 for the four split columns only.
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted left borders on columns datum+1 and datum+3, from row 6 down, split each
            // setting column from its measure column.
            currentRow = datum + 1;
            cellAddress = ExcelCellBase.GetAddress(6, currentRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            currentRow += 2;
            cellAddress = ExcelCellBase.GetAddress(6, currentRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // boundary line
            currentRow = datum + 2;
            // Thin left borders on columns datum+2, datum+4 and datum+5, from row 5 down, separate
            // the four item groups.
            cellAddress = ExcelCellBase.GetAddress(5, currentRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            currentRow += 2;
            cellAddress = ExcelCellBase.GetAddress(5, currentRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ++currentRow;
            cellAddress = ExcelCellBase.GetAddress(5, currentRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            currentRow = datum + 5;
            // Dots the bottom of each record row except the last, rows 7 to
            // 5+DAILY_REPORT_TOTAL_RECORD_COUNT, since the surrounding box border already closes
            // the last row.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, currentRow);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion
        }

        /// <summary>
        /// Fills record rows 7 onward of the block; datum is a copy here, so moving it does not
        /// affect the caller. Each array is indexed up to DAILY_REPORT_TOTAL_RECORD_COUNT, so a
        /// shorter array throws, which ExcelPrintData turns into false.
        /// </summary>
        private void ExcelPrintDataForUCTHControl169Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int currentRow;

            string cellAddress = string.Empty;

            #region temp
            // Temperature writes guide into column datum and avg into column datum+1, under the
            // setting and measure labels.
            currentRow = datum; currentRow++;
            LogValue[] logs = null;

            if (logValues.ContainsKey(217))
            {
                logs = null;
                if (logValues.TryGetValue(217, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            // Records without bSet are skipped, leaving those cells as the layout
                            // drew them.
                            if (logs[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cellAddress, 8f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].guide);

                                cellAddress = ExcelCellBase.GetAddress(i + 7, currentRow);
                                SetExcelText(ws, cellAddress, 8f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion

            #region humi
            // Moving datum by two puts humidity's guide in column datum+2 and its avg in datum+3,
            // the humidity setting and measure columns.
            datum += 2; currentRow = datum + 1;
            if (logValues.ContainsKey(218))
            {
                logs = null;
                if (logValues.TryGetValue(218, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (logs[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cellAddress, 8f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].guide);

                                cellAddress = ExcelCellBase.GetAddress(i + 7, currentRow);
                                SetExcelText(ws, cellAddress, 8f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion

            #region 토출가스온도 logs
            // currentRow now reaches datum+4 in the original numbering, the discharge gas column,
            // which receives only avg values.
            ++currentRow;
            if (logValues.ContainsKey(229))
            {
                logs = null;
                if (logValues.TryGetValue(229, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (logs[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, currentRow);
                                SetExcelText(ws, cellAddress, 8f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion

            #region 품온온도 logs
            // The product temperature column is the last one, datum+5, and also receives only avg.
            ++currentRow;
            if (logValues.ContainsKey(223))
            {
                logs = null;
                if (logValues.TryGetValue(223, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (logs[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, currentRow);
                                SetExcelText(ws, cellAddress, 8f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion
        }


        /// <summary>
        /// Lists the four trend names in the same order as the indexes GetTrendDataItemAddress
        /// accepts; returns 4, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("품온온도");
            items.Add("토출가스온도");

            return items.Count();
        }

        /// <summary>
        /// Maps indexes 0 to 3 to addresses 217, 218, 223 and 229; any other index, including
        /// negatives, returns UInt16.MaxValue as a no-match value.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = UInt16.MaxValue;
            if (index == 0) address = 217;
            else if (index == 1) address = 218;
            else if (index == 2) address = 223;
            else if (index == 3) address = 229;

            return address;
        }

        /// <summary>
        /// These three members return fixed values: -1, null and false, whatever the arguments.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 300 is the sum of the printed column widths: 100 for temperature, 100 for humidity and
        /// 50 each for the two single-value items.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 300;
        }

        /// <summary>
        /// Draws the controller name at top 70 across the full width, then a 20-high item row and a
        /// 20-high setting/measure row, and then hands each address to PrintLogDataItem starting
        /// below the headers.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;

            int areaWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, areaWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("품온온도", g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int initTopOffset = topOffset;
            bool bAlwaysPrint = true;

            // After each item, leftOffset advances 100 when bAlwaysPrint is true and 50 when it is
            // false, matching the header widths drawn above; the order 217, 218, 229, 223 follows
            // the header order of discharge then product temperature.
            PrintLogDataItem(g, 217, logValues, leftOffset, topOffset, bAlwaysPrint, PageNo);
            leftOffset += (bAlwaysPrint ? 100 : 50);

            bAlwaysPrint = true;
            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, bAlwaysPrint, PageNo);
            leftOffset += (bAlwaysPrint ? 100 : 50);

            bAlwaysPrint = false;
            PrintLogDataItem(g, 229, logValues, leftOffset, topOffset, bAlwaysPrint, PageNo);
            leftOffset += (bAlwaysPrint ? 100 : 50);

            bAlwaysPrint = false;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, bAlwaysPrint, PageNo);
        }

        /// <summary>
        /// InitializeUI is called here, so the caller receives a view that is already built.
        /// </summary>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView detailView = new DV_UCTHControlV169(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Seeds the list item with four label and placeholder text pairs;
        /// UpdateUIForControllerItem overwrites the value texts once packets arrive.
        /// </summary>
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%", "품온온도", "-0℃", "토출가스온도", "-0℃", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Each value is a signed 16-bit word stored high byte first, so the bytes are swapped into
        /// word before BitConverter reads it on a little-endian machine. For example packet[37] =
        /// 0x00 and packet[38] = 0xFD give 253, shown as "25.3℃", and 0xFF then 0x9C give -100,
        /// shown as "-10.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] word = new byte[2];
            word[0] = packet[38];
            word[1] = packet[37];
            short temp = BitConverter.ToInt16(word, 0);
            item.Value1Current = string.Format("{0:F1}℃", (temp * 0.1));

            word[0] = packet[40];
            word[1] = packet[39];
            temp = BitConverter.ToInt16(word, 0);
            item.Value2Current = string.Format("{0:F1}%", (temp * 0.1));

            // Values 3 and 4 are decoded and shown only when their enable bytes, packet[58] and
            // packet[60], are nonzero; otherwise they are hidden and their previous text is left
            // untouched.
            if (packet[58] > 0)
            {
                item.IsShowValue3 = true;
                word[0] = packet[50];
                word[1] = packet[49];
                temp = BitConverter.ToInt16(word, 0);
                item.Value3Current = string.Format("{0:F1}℃", (temp * 0.1));
            }
            else
            {
                item.IsShowValue3 = false;
            }

            if (packet[60] > 0)
            {
                item.IsShowValue4 = true;
                word[0] = packet[62];
                word[1] = packet[61];
                temp = BitConverter.ToInt16(word, 0);
                item.Value4Current = string.Format("{0:F1}℃", (temp * 0.1));
            }
            else
            {
                item.IsShowValue4 = false;
            }

            // Running and warning come from the controller's stored flags, not from this packet,
            // and IsConnected is set because a packet has arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// The floor-plan panel is updated by a separate shared instance that receives the same
        /// packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            FPP_UCDDC201THC1SV169001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Run and stop go through the shared protocol manager as a bit change on address 215, with
        /// "Run" and "Stop" as the two state labels.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }

    }
}
