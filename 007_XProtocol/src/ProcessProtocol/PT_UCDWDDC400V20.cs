/*
 * Handles the process protocol for a controller with three temperature units, reached through one
 * lazily created shared instance. Raw packets drive the status checks (a running bit and per-unit
 * warning bits), the list-item text and the floor-plan panel. TrendDataLogging accumulates max,
 * min, sum and count per unit from the controller's recent_data. SummaryTrendData turns those
 * totals into trend items keyed 293, 294 and 295 and then clears the buffer, so the two must be
 * called in that order. The same three keys link the trend item list, the Excel template, the
 * daily Excel block and the printed report, which all lay out a setting/measure pair per unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using XControls;
using Facilities;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// The Excel colours, fonts, alignments, DAILY_REPORT_TOTAL_RECORD_COUNT and the drawing
    /// helpers used below are not declared in this class, so they come from
    /// BaseProcessProtocolData.
    /// </summary>
    public class PT_UCDWDDC400V20 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// volatile ensures that a thread passing the outer null check without the lock sees a
        /// fully constructed object.
        /// </summary>
        private static volatile PT_UCDWDDC400V20 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking. The first null test skips the lock once the instance exists, and
        /// the second test inside the lock stops two threads that both saw null from each creating
        /// an instance.
        /// </summary>
        public static PT_UCDWDDC400V20 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_UCDWDDC400V20();
                }
            }
            return _instance;
        }
        #endregion Singleton

        #region GetControllingString
        /// <summary>
        /// Builds the log text for a setting change written to a register address. Addresses are
        /// grouped by how value is shown: as a number with its unit, as a two-state label chosen by
        /// value == 0, or as one of three fixed labels. Any address not listed, and any unlisted
        /// value in the three-label group, returns an empty string. Example: address 210, value
        /// 25.5, unit "℃" gives itemName, then Res2Str("changed"), then " : 25.5℃".
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strText = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 207:
                case 208:
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                case 214:
                case 215:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 231:
                case 232:
                case 233:
                case 298:
                case 299:
                case 300:
                    // The value is printed with the default double formatting, so 25 prints as
                    // "25" and 25.5 as "25.5".
                    strText = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 224:
                case 225:
                case 226:
                    // Zero selects the fixed Korean literal; any nonzero value selects the
                    // Res2Str("used") resource.
                    strText = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "사용안함" : Res2Str("used")));
                    break;
                case 227:
                    // Both labels here are fixed Korean literals and do not go through Res2Str.
                    strText = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "개별" : "평균"));
                    break;
                case 228:
                case 229:
                case 230:
                    strText = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "사용안함" : Res2Str("used")));
                    break;
                case 234:
                case 235:
                case 236:
                    // Zero selects the Res2Str("auto") text; any other value selects
                    // Res2Str("manual").
                    strText = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? Res2Str("auto") : Res2Str("manual")));
                    break;
                case 237:
                case 238:
                case 239:
                case 240:
                case 241:
                case 242:
                    // This is an exact double comparison with 1.9. A value that only comes close,
                    // such as 1.9000001, is printed as a number with its unit instead.
                    if (value == (double)1.9)
                        strText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strText = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 243:
                case 244:
                case 245:
                    // Only 0, 1 and 2 get a label. Any other value falls through and leaves
                    // strText empty.
                    if (value == (double)0)
                        strText = string.Format("{0} 변경 : 자연", itemName);
                    else if (value == (double)1)
                        strText = string.Format("{0} 변경 : 히터", itemName);
                    else if (value == (double)2)
                        strText = string.Format("{0} 변경 : 살수", itemName);
                    break;
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                case 279:
                case 280:
                case 281:
                    // Zero maps to the Res2Str("a_cp") text and any other value to
                    // Res2Str("b_cp").
                    strText = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? Res2Str("a_cp") : Res2Str("b_cp")));
                    break;
                case 297:
                    strText = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "사용안함" : Res2Str("used")));
                    break;
                default:
                    break;
            }

            // The empty string is the result for every address or value that no case handles.
            return strText;
        }
        #endregion GetControllingString

        /// <summary>
        /// Fills items with one entry per active warning bit and returns how many were added, or -1
        /// when items is null. Each unit's bits are tested only when its enable value in
        /// controller.recent_data (28, 29 or 30) is positive. Keys 0–17 are unique across units, so
        /// Add never sees a duplicate. Example: unit 1 enabled and data[182] = 0x09 sets bits 0 and
        /// 3, which add keys 0 and 3 and return 2.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // The dictionary is cleared first, so it holds only this call's warnings and stale
            // entries cannot trigger a duplicate-key exception.
            items.Clear();

            // Unit 1 uses bits 0, 3 and 6 of data[182] and bits 1, 4 and 5 of data[181].
            if (controller.recent_data[28] > 0)
            {
                if ((data[182] & (1 << 0)) > 0) items.Add(0, "FAN1점검");
                if ((data[182] & (1 << 3)) > 0) items.Add(3, "PUMP1점검");
                if ((data[182] & (1 << 6)) > 0) items.Add(6, "CDU1점검");
                if ((data[181] & (1 << 1)) > 0) items.Add(9, "온도센서1점검");
                if ((data[181] & (1 << 4)) > 0) items.Add(12, "저온점검1");
                if ((data[181] & (1 << 5)) > 0) items.Add(13, "고온점검1");
            }
            // Unit 2 uses bits 1, 4 and 7 of data[182] and bits 1, 4 and 7 shifted into positions
            // 2, 6 and 7 of data[181], as listed below.
            if (controller.recent_data[29] > 0)
            {
                if ((data[182] & (1 << 1)) > 0) items.Add(1, "FAN2점검");
                if ((data[182] & (1 << 4)) > 0) items.Add(4, "PUMP2점검");
                if ((data[182] & (1 << 7)) > 0) items.Add(7, "CDU2점검");
                if ((data[181] & (1 << 2)) > 0) items.Add(10, "온도센서2점검");
                if ((data[181] & (1 << 6)) > 0) items.Add(14, "저온점검2");
                if ((data[181] & (1 << 7)) > 0) items.Add(15, "고온점검2");
            }
            // Unit 3 is the only unit with bits in data[184] (bits 0 and 1). Its other bits are 2
            // and 5 of data[182] and 0 and 3 of data[181].
            if (controller.recent_data[30] > 0)
            {
                if ((data[182] & (1 << 2)) > 0) items.Add(2, "FAN3점검");
                if ((data[182] & (1 << 5)) > 0) items.Add(5, "PUMP3점검");
                if ((data[181] & (1 << 0)) > 0) items.Add(8, "CDU3점검");
                if ((data[181] & (1 << 3)) > 0) items.Add(11, "온도센서3점검");
                if ((data[184] & (1 << 0)) > 0) items.Add(16, "저온점검3");
                if ((data[184] & (1 << 1)) > 0) items.Add(17, "고온점검3");
            }

            return items.Count();
        }

        #region CheckControllerIsRunning
        /// <summary>
        /// The controller counts as running exactly when bit 0 of data[180] is set. The controller
        /// argument is not read.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            if ((data[180] & (1 << 0)) > 0)
            {
                return true;
            }

            return false;
        }
        #endregion CheckControllerIsRunning

        #region CheckControllerIsWarning
        /// <summary>
        /// Applies the same bit sets as CheckWarningData as masks, but gates each unit on packet
        /// bytes 60, 62 and 64 instead of recent_data. The masks expand as follows: 73 = bits 0, 3,
        /// 6 and 50 = bits 1, 4, 5 for unit 1; 146 = bits 1, 4, 7 and 196 = bits 2, 6, 7 for unit
        /// 2; 36 = bits 2, 5, then 9 = bits 0, 3 and 3 = bits 0, 1 of data[184] for unit 3.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            byte bWarning = 0;

            if (data[60] > 0)
            {
                if ((data[182] & 73) > 0  || (data[181] & 50) > 0 )
                {
                    bWarning |= 1;
                }
            }
            if (data[62] > 0)
            {
                if ((data[182] & 146) > 0 || (data[181] & 196) > 0)
                {
                    bWarning |= 1;
                }
            }
            if (data[64] > 0)
            {
                if ((data[182] & 36) > 0 || (data[181] & 9) > 0 || (data[184] & 3) > 0)
                {
                    bWarning |= 1;
                }
            }

            // bWarning is only ever OR-ed with 1, so any single unit with a masked bit set makes
            // the result true.
            if (bWarning > 0) return true;

            return false;
        }
        #endregion CheckControllerIsWarning

        /// <summary>
        /// Adds one temperature sample per unit to controller.loggingDataForStatus slots 0–2, each
        /// scaled by 0.1. When recent_data[27] is 0, units 1–3 read recent_data 93, 94 and 95.
        /// Otherwise all three slots receive the same recent_data[96] value. The first sample in a
        /// slot (count 0) sets max, min and sum outright instead of comparing, so old values left
        /// in the slot are not mixed in.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double fTemperature;

            // UCD 1st
            if (controller.recent_data[27] == 0)
            {
                // Example: a raw value of 235 becomes 23.5. The multiplication by 0.1 is done in
                // double, so the result is not truncated.
                fTemperature = controller.recent_data[93] * 0.1;
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = fTemperature;
                    controller.loggingDataForStatus[0].min = fTemperature;
                    controller.loggingDataForStatus[0].sum = fTemperature;
                }
                else
                {
                    if (fTemperature > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = fTemperature;
                    if (fTemperature < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = fTemperature;
                    controller.loggingDataForStatus[0].sum += fTemperature;
                }
                controller.loggingDataForStatus[0].count += 1;
            }
            else
            {
                // In this branch the same source value is logged for every unit, so the three
                // slots hold identical statistics.
                fTemperature = controller.recent_data[96] * 0.1;
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = fTemperature;
                    controller.loggingDataForStatus[0].min = fTemperature;
                    controller.loggingDataForStatus[0].sum = fTemperature;
                }
                else
                {
                    if (fTemperature > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = fTemperature;
                    if (fTemperature < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = fTemperature;
                    controller.loggingDataForStatus[0].sum += fTemperature;
                }
                controller.loggingDataForStatus[0].count += 1;
            }

            // UCD 2nd
            if (controller.recent_data[27] == 0)
            {
                fTemperature = controller.recent_data[94] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = fTemperature;
                    controller.loggingDataForStatus[1].min = fTemperature;
                    controller.loggingDataForStatus[1].sum = fTemperature;
                }
                else
                {
                    if (fTemperature > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = fTemperature;
                    if (fTemperature < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = fTemperature;
                    controller.loggingDataForStatus[1].sum += fTemperature;
                }
                controller.loggingDataForStatus[1].count += 1;
            }
            else
            {
                fTemperature = controller.recent_data[96] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = fTemperature;
                    controller.loggingDataForStatus[1].min = fTemperature;
                    controller.loggingDataForStatus[1].sum = fTemperature;
                }
                else
                {
                    if (fTemperature > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = fTemperature;
                    if (fTemperature < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = fTemperature;
                    controller.loggingDataForStatus[1].sum += fTemperature;
                }
                controller.loggingDataForStatus[1].count += 1;
            }

            // UCD 3rd
            if (controller.recent_data[27] == 0)
            {
                fTemperature = controller.recent_data[95] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = fTemperature;
                    controller.loggingDataForStatus[2].min = fTemperature;
                    controller.loggingDataForStatus[2].sum = fTemperature;
                }
                else
                {
                    if (fTemperature > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = fTemperature;
                    if (fTemperature < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = fTemperature;
                    controller.loggingDataForStatus[2].sum += fTemperature;
                }
                controller.loggingDataForStatus[2].count += 1;
            }
            else
            {
                fTemperature = controller.recent_data[96] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = fTemperature;
                    controller.loggingDataForStatus[2].min = fTemperature;
                    controller.loggingDataForStatus[2].sum = fTemperature;
                }
                else
                {
                    if (fTemperature > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = fTemperature;
                    if (fTemperature < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = fTemperature;
                    controller.loggingDataForStatus[2].sum += fTemperature;
                }
                controller.loggingDataForStatus[2].count += 1;
            }
        }

        /// <summary>
        /// Turns the accumulated per-unit statistics into a TrendLogItems object, then resets the
        /// accumulation window. A slot with count 0 adds no item, so a unit that was never sampled
        /// is left out instead of causing a division by zero. The values passed to AddTrendItem are
        /// in the order max, avg, min, then recent_data[0], [1] or [2] scaled by 0.1, under keys
        /// 293, 294 and 295.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            Common.TrendLogItems log = new Common.TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Example: sum 70.5 over count 3 gives 23.5, which is then rounded to one decimal
                // place like max and min.
                avg = (double)(controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);
                log.AddTrendItem(293, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);
                avg = Math.Round(avg, 1);
                log.AddTrendItem(294, max, avg, min, controller.recent_data[1] * 0.1, true);
            }
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count);
                avg = Math.Round(avg, 1);
                log.AddTrendItem(295, max, avg, min, controller.recent_data[2] * 0.1, true);
            }
                  
            // The buffer is cleared and the start time reset only after all three slots are read.
            // Clearing earlier would lose this period's statistics.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return log;
        }

        /// <summary>
        /// Writes one controller's six-column block to the daily sheet and moves the shared datum
        /// cursor six columns to the right for the next controller. The cursor moves only on
        /// success. Any exception from layout or data writing returns false and leaves datum where
        /// it was, although some cells may already be written.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                // In EPPlus, GetAddress takes row then column, so datum is a column index. The
                // layout fills rows 4 through 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across columns
                // datum to datum+5.
                ExcelBaseLayoutForUCDW400_20Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUCDW400_20Daily(worksheet, datum, log);

                datum += 6;
            }
            catch
            {
                return false;
            }

            return true;
        }

        #region ExecelExportTemplate

        /// <summary>
        /// Describes the Excel trend chart: one group titled with the controller name and three
        /// series. Each series has a setting entry (true) and a measure entry (false) on the same
        /// key, 293, 294 or 295, matching the keys written by SummaryTrendData.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string title = controller.Name;
            Common.ExcelDraw.ExcelTrenditems[] items = new Common.ExcelDraw.ExcelTrenditems[]
            {
                new Common.ExcelDraw.ExcelTrenditems("1호기 온도", new Common.ExcelDraw.ExcelTrenditem[]{ new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 293, true), new Common.ExcelDraw.ExcelTrenditem( Res2Str("measure"), 293, false ) } ),
                new Common.ExcelDraw.ExcelTrenditems("2호기 온도", new Common.ExcelDraw.ExcelTrenditem[]{ new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 294, true), new Common.ExcelDraw.ExcelTrenditem( Res2Str("measure"), 294, false ) } ),
                new Common.ExcelDraw.ExcelTrenditems("3호기 온도", new Common.ExcelDraw.ExcelTrenditem[]{ new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 295, true), new Common.ExcelDraw.ExcelTrenditem( Res2Str("measure"), 295, false ) } ),
            };
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup( title, items );

            return group;
        }

        #endregion ExecelExportTemplate

        #region Excel functions

        /// <summary>
        /// Draws the header and borders for one controller's block. Row 4 is the controller name
        /// merged over all six columns. Row 5 holds the unit titles, each merged over a column
        /// pair. Row 6 alternates setting and measure headers and sets every column to width 6.63.
        /// Record rows start at 7. Despite its name, row holds a column index in most steps here.
        /// </summary>
        private void ExcelBaseLayoutForUCDW400_20Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row = 0;
            string address = string.Empty;

            row = datum + 5;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);
            row = datum + 0;
            row += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "1호기 온도");
            row += 1;
            // Arguments are evaluated left to right, so row is used before ++row bumps it. With
            // row = datum+2 this merges columns datum+2 to datum+3 and leaves row at datum+3.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "2호기 온도");
            row += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "3호기 온도");

            // Starting at column datum, each ++row moves one column right, giving setting in
            // even-offset columns and measure in odd-offset columns.
            row = datum;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + 5;
            // Outlines the whole block, from row 4 to the last record row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, over columns datum to datum+5.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(4, row),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            row = datum + 5;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row = datum;
            row += 5;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Dotted left edges on columns datum+1, datum+3 and datum+5 separate setting from
            // measure inside each unit pair, from the header row down.
            row = datum + 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            row += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            row += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Thin left edges on columns datum+2 and datum+4 separate the unit pairs, starting at
            // the unit-title row 5.
            row = datum + 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum + 5;
            // Puts a dotted line under record rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            // The last record row gets no dotted bottom.
            for (int cc = 0; cc < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); cc++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(cc + 6 + 1, datum, cc + 6 + 1, row);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows for each unit key that has values. The guide value goes into the
        /// unit's setting column and avg into the measure column, at row cc + 7 for record cc. Only
        /// entries with bSet are written, so gaps stay blank. Each array needs at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries, or indexing throws, which ExcelPrintData turns
        /// into false. datum is a local copy, so moving it here does not affect the caller.
        /// </summary>
        private void ExcelPrintDataForUCDW400_20Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row = 0;
            string address = string.Empty;

            // row is the measure column, one to the right of the setting column held in datum.
            row = datum;
            row++;
            Common.LogValue[] values;
            if (logValues.ContainsKey(293))
            {
                values = null;
                if (logValues.TryGetValue(293, out values))
                {
                    if (values != null)
                    {
                        for (int cc = 0; cc < DAILY_REPORT_TOTAL_RECORD_COUNT; cc++)
                        {
                            if (values[cc].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(cc + 6 + 1, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[cc].guide);
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(cc + 6 + 1, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[cc].avg);
                            }
                        }
                    }
                }
            }
            // Moves to the next unit's column pair: datum+2 for setting and datum+3 for measure.
            datum += 2;
            row = datum + 1;
            if (logValues.ContainsKey(294))
            {
                values = null;
                if (logValues.TryGetValue(294, out values))
                {
                    if (values != null)
                    {
                        for (int cc = 0; cc < DAILY_REPORT_TOTAL_RECORD_COUNT; cc++)
                        {
                            if (values[cc].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(cc + 6 + 1, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[cc].guide);
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(cc + 6 + 1, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[cc].avg);
                            }
                        }
                    }
                }
            }
            // Third pair: setting in the original datum+4 and measure in datum+5.
            datum += 2;
            row = datum + 1;
            if (logValues.ContainsKey(295))
            {
                values = null;
                if (logValues.TryGetValue(295, out values))
                {
                    if (values != null)
                    {
                        for (int cc = 0; cc < DAILY_REPORT_TOTAL_RECORD_COUNT; cc++)
                        {
                            if (values[cc].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(cc + 6 + 1, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[cc].guide);
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(cc + 6 + 1, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[cc].avg);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Trend data

        /// <summary>
        /// Returns the three trend labels in the same index order that GetTrendDataItemAddress maps
        /// to keys, or -1 when items is null. The list is cleared first, so it always ends with
        /// exactly three entries.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            items.Add("1호기 온도");
            items.Add("2호기 온도");
            items.Add("3호기 온도");

            return items.Count();
        }

        /// <summary>
        /// Maps trend index 0, 1 and 2 to keys 293, 294 and 295. Any other index returns
        /// UInt16.MaxValue, which matches none of those keys.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = UInt16.MaxValue;

            if (index == 0) address = 293;
            else if (index == 1) address = 294;
            else if (index == 2) address = 295;

            return address;
        }

        #endregion

        #region Polling
        /// <summary>
        /// Returns -1 for the polling count. GetPollingData returns null for any id and index.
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

        /// <summary>
        /// Returns false for every packet without reading it.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        #region Report
        /// <summary>
        /// 300 is three unit columns of 100 each, and each of those is a setting and a measure
        /// sub-column of 50. PrintLogData sizes its title and columns to fit this width.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 300;
        }

        /// <summary>
        /// Draws the printed report for one controller from topOffset 70. It draws a 30-high title
        /// across the page width, a 20-high row of unit headings 100 wide each, and a 20-high row
        /// of setting/measure sub-headings 50 wide each. It then lets PrintLogDataItem draw each
        /// unit's values under its pair of columns.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;

            int fixedWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, fixedWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect("1호기온도", g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기온도", g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기온도", g, mNormalFont, leftOffset + 200, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int calculatedBottom = topOffset;

            // bFP is set to true before every call, so leftOffset always advances by 100, one
            // setting/measure pair. This keeps each unit's values under its own headings.
            bool bFP = true;
            PrintLogDataItem(g, 293, logValues, leftOffset, topOffset, bFP, PageNo);
            leftOffset += bFP ? (50 * 2) : 50;
            bFP = true;
            PrintLogDataItem(g, 294, logValues, leftOffset, topOffset, bFP, PageNo);
            leftOffset += bFP ? (50 * 2) : 50;
            bFP = true;
            PrintLogDataItem(g, 295, logValues, leftOffset, topOffset, bFP, PageNo);
        }
        #endregion

        /// <summary>
        /// Builds the detail view for the controller and runs InitializeUI before handing it back,
        /// so callers get a view whose UI is already set up.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            DetailView.BaseDetailView view = new DV_UCDWDDC400V20(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        #region Item
        /// <summary>
        /// Creates the list entry with the three unit labels and "-0℃" placeholders.
        /// UpdateUIForControllerItem replaces these with live values when packets arrive.
        /// </summary>
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                "1호기 온도", "-0℃", "2호기 온도", "-0℃", "3호기 온도", "-0℃", "", "", 3, false, false, false);
        }

        /// <summary>
        /// Resets the item through InitDataForNoReply when the controller does not answer. The
        /// controller argument is not used.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Shows each unit's temperature only when its packet flag (60, 62 or 64) is positive. When
        /// packet[58] is 0, each unit reads its own two-byte value. Otherwise every visible unit
        /// shows the shared value at 195/196. The bytes are swapped into byteData, so on a
        /// little-endian host the lower packet offset is the high byte. Example: packet[189] = 0x00
        /// and packet[190] = 0xEB give 235, shown as "23.5℃". 0xFF then 0xF6 gives -10, shown as
        /// "-1.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] byteData = new byte[2];
            short iData = 0;

            if (packet[60] > 0)
            {
                item.IsShowValue1 = true;
                if (packet[58] == 0)
                {
                    byteData[0] = packet[190];
                    byteData[1] = packet[189];
                }
                else
                {
                    byteData[0] = packet[196];
                    byteData[1] = packet[195];
                }
                // ToInt16 keeps the sign, so readings below zero display as negative temperatures
                // and not as large positive numbers.
                iData = BitConverter.ToInt16(byteData, 0);
                item.Value1Current = string.Format("{0:F1}℃", iData * 0.1);
            }
            else
            {
                item.IsShowValue1 = false;
            }
            if (packet[62] > 0)
            {
                item.IsShowValue2 = true;
                if (packet[58] == 0)
                {
                    byteData[0] = packet[192];
                    byteData[1] = packet[191];
                }
                else
                {
                    byteData[0] = packet[196];
                    byteData[1] = packet[195];
                }
                iData = BitConverter.ToInt16(byteData, 0);
                item.Value2Current = string.Format("{0:F1}℃", iData * 0.1);
            }
            else
            {
                item.IsShowValue2 = false;
            }
            if (packet[64] > 0)
            {
                item.IsShowValue3 = true;
                if (packet[58] == 0)
                {
                    byteData[0] = packet[194];
                    byteData[1] = packet[193];
                }
                else
                {
                    byteData[0] = packet[196];
                    byteData[1] = packet[195];
                }
                iData = BitConverter.ToInt16(byteData, 0);
                item.Value3Current = string.Format("{0:F1}℃", iData * 0.1);
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // Running and warning states are copied from the controller object, not decoded from
            // this packet. Receiving a packet is treated as proof of connection.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        /// <summary>
        /// Passes the packet unchanged to the shared floor-plan handler, which updates the panel.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            FPP_UCDDC400V200001.Instance.UpdateFPP(panel, controller, packet);
        }

        #region Functions
        /// <summary>
        ///   냉각시스템 제어단위 RUN/STOP
        /// </summary>
        /// <param name="controller">제어기 개체</param>
        /// <param name="bRun"> true : RUN, false : STOP</param>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Delegates to the shared XProtocolManager, passing the Res2Str("run_handling") label,
            // register 288, 1 and bRun, with "Run" and "Stop" as the texts for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 288, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
        #endregion Functions

    }
}
