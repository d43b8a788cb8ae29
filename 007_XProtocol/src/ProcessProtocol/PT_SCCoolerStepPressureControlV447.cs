/*
 * Turns a controller's raw register data into operator text, alarm lists, trend statistics, Excel
 * and printed daily reports, and list-view values. Callers share one instance through Instance().
 * The check and update methods decode live packets. TrendDataLogging adds samples for three
 * channels (LP, HP or control temperature, and discharge temperature) to
 * controller.loggingDataForStatus, and SummaryTrendData later rounds them, emits them and clears
 * the buffer. Those three channels are keyed by addresses 254, 255 and 256 in the trend summary,
 * trend item list, Excel template, daily sheet and printout, so all of these must keep the same
 * key order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements IProcessProtocolData on top of BaseProcessProtocolData, whose helpers Res2Str,
    /// SetExcelText, DrawTextWithRect, the fonts and the cell colors are used throughout.
    /// </summary>
    public class PT_SCCoolerStepPressureControlV447 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Double-checked locking. The unlocked test avoids taking syncRoot on every call. The
        /// second test inside the lock stops two threads that both saw null from each creating an
        /// instance.
        /// </summary>
        public static PT_SCCoolerStepPressureControlV447 Instance()
        {
            if (null == _instance)
            {
                lock (syncRoot)
                {
                    if (null == _instance)
                    {
                        _instance = new PT_SCCoolerStepPressureControlV447();
                    }
                }
            }

            return _instance;
        }
        /// <summary>
        /// Builds the log message for a setting written to a register address. Most addresses print
        /// the number with its unit, and enumerated settings map the value to a label. An address
        /// not listed in any case returns an empty string. Example: address 200, value 5.5 and unit
        /// "℃" give itemName, the localized "changed" text, then " : 5.5℃".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string sMsg = string.Empty;
            switch (address)
            {
                // Plain numeric settings: the value uses default double formatting and is followed
                // directly by the unit, with no space between them.
                case 200:
                case 201:
                case 202:
                case 203:
                case 205:
                case 206:
                case 207:
                case 208:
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
                case 224:
                case 225:
                case 227:
                case 237:
                case 239:
                case 246:
                case 258:
                case 261:
                case 262:
                case 263:
                case 264:
                    {
                        sMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // For these two addresses zero means the function is off, so the "unused" label
                // replaces the number. Any nonzero value is shown like a plain numeric setting.
                case 223:
                case 242:
                    {
                        if (value == 0)
                        {
                            sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            sMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;
                // Zero selects the pressure label and any other value selects the temperature
                // label. This case and the other fixed-label cases put a Korean literal before the
                // colon instead of the localized "changed" text.
                case 204:
                    {
                        sMsg = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("pressure") : (Res2Str("temper")));
                    }
                    break;
                case 209:
                    {
                        sMsg = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("standard") : (Res2Str("auto")));
                    }
                    break;
                // Values 0 to 7 each pick one label. Values 2, 6 and 7 print fixed text, while the
                // others go through Res2Str. The value is a double compared with ==, so 1.5 or 8
                // matches no branch and the message stays empty.
                case 210:
                    {
                        if (value == 0)
                        {
                            sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mitsubishi"));
                        }
                        else if (value == 1)
                        {
                            sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hitachi"));
                        }
                        else if (value == 2)
                        {
                            sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "REF");
                        }
                        else if (value == 3)
                        {
                            sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("roltech"));
                        }
                        else if (value == 4)
                        {
                            sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fusheng"));
                        }
                        else if (value == 5)
                        {
                            sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hanbell"));
                        }
                        else if (value == 6)
                        {
                            sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), ("HSN"));
                        }
                        else if (value == 7)
                        {
                            sMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), ("CSH"));
                        }
                    }
                    break;
                // Shared on/off formatting for these four addresses: zero shows "unused" and
                // anything else shows "used".
                case 211:
                case 235:
                case 243:
                case 247:
                    {
                        sMsg = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("unused") : (Res2Str("used")));
                    }
                    break;
                // Pressure-range setting. Zero always shows -1~9Bar. A nonzero value shows
                // -1~50Bar when ProtocolKey equals the one key tested here, and -1~35Bar for every
                // other key. UpdateUIForControllerItem picks 0.01 scaling when address 245 reads
                // zero.
                case 245:
                    {
                        if(controller.ProtocolKey == "SCDDC400RSTEPPRESSUREV547001")
                            sMsg = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "-1~9Bar" : ("-1~50Bar"));
                        else
                            sMsg = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "-1~9Bar" : ("-1~35Bar"));
                    }
                    break;
            }
            return sMsg;
        }
        /// <summary>
        /// Decodes the two alarm bytes into numbered entries and returns how many were found, or -1
        /// when items is null. The list is cleared first, so it holds only the current alarms. Each
        /// code is added at most once, so Add never meets a duplicate key. data must be long enough
        /// to reach the position CalAddress gives for address 249, plus one.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (null == items)
            {
                return (-1);
            }
            items.Clear();

            // The byte one past address 249's position carries codes 0 to 7, lowest bit first.
            // Example: 0x05 here and 0x80 in the previous byte give codes 0, 2 and 15, and the
            // method returns 3.
            int address = CalAddress.mGetConverterAddressPos(249) + 1;
            if ((data[address] & 0x01) > 0)
            {
                items.Add((int)0, Res2Str("hp_alarm"));
            }
            if ((data[address] & 0x02) > 0)
            {
                items.Add((int)1, Res2Str("lp_alarm"));
            }
            if ((data[address] & 0x04) > 0)
            {
                items.Add((int)2, Res2Str("condenser"));
            }
            if ((data[address] & 0x08) > 0)
            {
                items.Add((int)3, Res2Str("water_flow"));
            }
            if ((data[address] & 0x10) > 0)
            {
                items.Add((int)4, Res2Str("comp_overcurrent"));
            }
            if ((data[address] & 0x20) > 0)
            {
                items.Add((int)5, Res2Str("oil_dp"));
            }
            if ((data[address] & 0x40) > 0)
            {
                items.Add((int)6, Res2Str("lp_sensor"));
            }
            if ((data[address] & 0x80) > 0)
            {
                items.Add((int)7, Res2Str("hp_sensor"));
            }

            // Steps back to the other byte at address 249's position, which carries codes 8 to 15,
            // again lowest bit first.
            address--;
            if ((data[address] & 0x01) > 0)
            {
                items.Add((int)8, Res2Str("op_sensor"));
            }
            if ((data[address] & 0x02) > 0)
            {
                items.Add((int)9, Res2Str("control_sensor"));
            }
            if ((data[address] & 0x04) > 0)
            {
                items.Add((int)10, Res2Str("discharge_sensor"));
            }
            if ((data[address] & 0x08) > 0)
            {
                items.Add((int)11, Res2Str("refrigerant"));
            }
            if ((data[address] & 0x10) > 0)
            {
                items.Add((int)12, Res2Str("hp_switch"));
            }
            if ((data[address] & 0x20) > 0)
            {
                items.Add((int)13, Res2Str("oil_level"));
            }
            if ((data[address] & 0x40) > 0)
            {
                items.Add((int)14, Res2Str("rp"));
            }
            if ((data[address] & 0x80) > 0)
            {
                items.Add((int)15, Res2Str("discharge_high_temp"));
            }

            return items.Count();
        }
        /// <summary>
        /// Running is bit 0 of byte 100 of the raw data. The other bits of that byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[100] & 0x01) > 0)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Uses the same two bytes as CheckWarningData and returns true when either byte is
        /// nonzero. So for a non-null list it is true exactly when CheckWarningData would return a
        /// positive count. The prefix decrement moves to the lower byte only when the first test
        /// fails.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(249) + 1;
            if (data[address] > 0)
            {
                return true;
            }
            else if (data[--address] > 0)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Adds one sample per channel from controller.recent_data to the running statistics in
        /// loggingDataForStatus slots 0, 1 and 2, which SummaryTrendData reads and then clears.
        /// Example for slot 1: raw 235 then 241 become 23.5 and 24.1, giving max 24.1, min 23.5,
        /// sum 47.6 and count 2.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            int loggingDataIndex = 0;
            // The LP sensor range setting in recent_data[45] picks the divisor. A raw 123 becomes
            // 1.23 when the setting is zero (-1~9Bar), or 12.3 otherwise.
            var lp_decimal_place = 10.0;
            if (controller.recent_data[45] == 0)
            {
                lp_decimal_place = 100.0;
            }

            {
                // Slot 0 is the LP channel that SummaryTrendData reports under key 254, scaled by
                // the divisor chosen above.
                value = controller.recent_data[54] / lp_decimal_place;
                // A count of zero means the slot holds no samples yet. The value must then
                // overwrite max, min and sum instead of being compared with or added to them.
                if (controller.loggingDataForStatus[loggingDataIndex].count == 0)
                {
                    controller.loggingDataForStatus[loggingDataIndex].max = value;
                    controller.loggingDataForStatus[loggingDataIndex].min = value;
                    controller.loggingDataForStatus[loggingDataIndex].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[loggingDataIndex].max)
                        controller.loggingDataForStatus[loggingDataIndex].max = value;

                    if (value < controller.loggingDataForStatus[loggingDataIndex].min)
                        controller.loggingDataForStatus[loggingDataIndex].min = value;

                    controller.loggingDataForStatus[loggingDataIndex].sum += value;
                }

                controller.loggingDataForStatus[loggingDataIndex].count++;
            }
            loggingDataIndex++;
            {
                // Slot 1 reads recent_data[55] and always scales by 0.1, whatever the range
                // setting.
                value = controller.recent_data[55] * 0.1;
                if (controller.loggingDataForStatus[loggingDataIndex].count == 0)
                {
                    controller.loggingDataForStatus[loggingDataIndex].max = value;
                    controller.loggingDataForStatus[loggingDataIndex].min = value;
                    controller.loggingDataForStatus[loggingDataIndex].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[loggingDataIndex].max)
                        controller.loggingDataForStatus[loggingDataIndex].max = value;

                    if (value < controller.loggingDataForStatus[loggingDataIndex].min)
                        controller.loggingDataForStatus[loggingDataIndex].min = value;

                    controller.loggingDataForStatus[loggingDataIndex].sum += value;
                }

                controller.loggingDataForStatus[loggingDataIndex].count++;
            }
            loggingDataIndex++;
            {
                // Slot 2 reads recent_data[56], also at 0.1. loggingDataForStatus therefore needs
                // at least three entries.
                value = controller.recent_data[56] * 0.1;
                if (controller.loggingDataForStatus[loggingDataIndex].count == 0)
                {
                    controller.loggingDataForStatus[loggingDataIndex].max = value;
                    controller.loggingDataForStatus[loggingDataIndex].min = value;
                    controller.loggingDataForStatus[loggingDataIndex].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[loggingDataIndex].max)
                        controller.loggingDataForStatus[loggingDataIndex].max = value;

                    if (value < controller.loggingDataForStatus[loggingDataIndex].min)
                        controller.loggingDataForStatus[loggingDataIndex].min = value;

                    controller.loggingDataForStatus[loggingDataIndex].sum += value;
                }

                controller.loggingDataForStatus[loggingDataIndex].count++;
            }
        }
        /// <summary>
        /// Turns the accumulated statistics into one TrendLogItems entry per channel, keyed 254,
        /// 255 and 256, passing max, average and min in that order with a trailing zero. A channel
        /// with no samples is skipped rather than reported as zeros. ClearLoggingBuffer and the
        /// reset of first_data_logging_time run only after all three slots have been read.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double logMin = 0d;
            double logMax = 0d;
            double logAvg = 0d;
            TrendLogItems trendLog = new TrendLogItems(controller);

            // LP is rounded to two decimals when the LP sensor range setting is zero, matching the
            // divisor of 100 used while logging. The other channels always keep one decimal.
            int decimalPlus = 1;
            // The precision comes from recent_data[45] at summary time, not from the setting in
            // effect when each sample was logged.
            if (controller.recent_data[45] == 0)
            {
                decimalPlus = 2;
            }

            int loggingDataIndex = 0;
            if (controller.loggingDataForStatus[loggingDataIndex].count > 0)
            {
                logMax = controller.loggingDataForStatus[loggingDataIndex].max;
                logMax = Math.Round(logMax, decimalPlus);

                logMin = controller.loggingDataForStatus[loggingDataIndex].min;
                logMin = Math.Round(logMin, decimalPlus);

                // The average is sum divided by count. count is known to be positive here, so the
                // division never divides by zero. Example: sum 47.6 and count 2 give 23.8.
                logAvg = (double)controller.loggingDataForStatus[loggingDataIndex].sum / (double)controller.loggingDataForStatus[loggingDataIndex].count;
                logAvg = Math.Round(logAvg, decimalPlus);
                trendLog.AddTrendItem(254, logMax, logAvg, logMin, 0);
            }

            loggingDataIndex = 1;
            if (controller.loggingDataForStatus[loggingDataIndex].count > 0)
            {
                logMax = controller.loggingDataForStatus[loggingDataIndex].max;
                logMax = Math.Round(logMax, 1);

                logMin = controller.loggingDataForStatus[loggingDataIndex].min;
                logMin = Math.Round(logMin, 1);

                logAvg = (double)controller.loggingDataForStatus[loggingDataIndex].sum / (double)controller.loggingDataForStatus[loggingDataIndex].count;
                logAvg = Math.Round(logAvg, 1);
                trendLog.AddTrendItem(255, logMax, logAvg, logMin, 0);
            }

            loggingDataIndex = 2;
            if (controller.loggingDataForStatus[loggingDataIndex].count > 0)
            {
                logMax = controller.loggingDataForStatus[loggingDataIndex].max;
                logMax = Math.Round(logMax, 1);

                logMin = controller.loggingDataForStatus[loggingDataIndex].min;
                logMin = Math.Round(logMin, 1);

                logAvg = (double)controller.loggingDataForStatus[loggingDataIndex].sum / (double)controller.loggingDataForStatus[loggingDataIndex].count;
                logAvg = Math.Round(logAvg, 1);
                trendLog.AddTrendItem(256, logMax, logAvg, logMin, 0);
            }

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLog;
        }
        /// <summary>
        /// Writes one controller's daily block: layout first, then values. datum is the first
        /// column of the block and advances by three, one column per channel, only when both steps
        /// finish. Any exception is swallowed and reported as false, and datum is then left
        /// unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 3;

            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Describes the three exported trend columns by keys 254, 255 and 256. The middle label
        /// depends on the connection and on recent_data[4]. Disconnected gives the combined
        /// HP/control temperature label, zero gives HP, and any other value gives control
        /// temperature.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrenditems hpItem;
            if (!controller.IsConnected)
            {
                hpItem = new ExcelTrenditems("HP/" + Res2Str("control_temper"), 255) { horizontalWidth = 13 };
            }
            else if (controller.recent_data[4] == 0)
            {
                hpItem = new ExcelTrenditems("HP", 255);
            }
            else
            {
                hpItem = new ExcelTrenditems(Res2Str("control_temper"), 255) { horizontalWidth = 10 };
            }

            ExcelTrendGroup ExcelGroup = new ExcelTrendGroup(
                controller.Name,
                new ExcelTrenditems[]
                {
                    new ExcelTrenditems("LP", 254),
                    hpItem,
                    new ExcelTrenditems(Res2Str("discharge_temper"), 256) { horizontalWidth = 13 },
                });

            return ExcelGroup;
        }
        /// <summary>
        /// Draws the block header and borders. EPPlus GetAddress takes row before column, so datum
        /// is a column. Row 4 holds the controller name merged across columns datum to datum+2.
        /// Rows 5 and 6 are merged in each column for the three channel labels, and record values
        /// fill row 7 onward.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, Controller controller)
        {
            if (null == ws)
            {
                return;
            }

            int toPoint = 0;
            string alphaPoint = string.Empty;

            toPoint = datum + 2;
            alphaPoint = ExcelCellBase.GetAddress(4, datum, 4, toPoint);
            ws.Cells[alphaPoint].Merge = true;

            SetExcelText(ws, alphaPoint, 10f, "", true, ref excelFontColor, ref excelCellColor,
                 OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                 controller.Name);

            toPoint = datum;
            alphaPoint = ExcelCellBase.GetAddress(5, datum, 6, toPoint);
            ws.Cells[alphaPoint].Merge = true;

            SetExcelText(ws, alphaPoint, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                 OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                 "LP");

            // Here c is passed as the row and r as the column, so c stays 5 while r moves one
            // column right for each label.
            int c = 5;
            int r = toPoint + 1;
            toPoint = r;
            alphaPoint = ExcelCellBase.GetAddress(c, r, 6, toPoint);
            ws.Cells[alphaPoint].Merge = true;

            // Same three-way label choice as ExcelExportTemplate, so the sheet header and the
            // exported template agree.
            if (!controller.IsConnected)
            {
                SetExcelText(ws, alphaPoint, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                 OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                 "HP/" + Res2Str("control_temper"));
            }
            else if (controller.recent_data[4] == 0)
            {
                SetExcelText(ws, alphaPoint, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                 OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                 "HP");
            }
            else
            {
                SetExcelText(ws, alphaPoint, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                 OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                 Res2Str("control_temper"));
            }

            c = 5;
            r = toPoint + 1;
            toPoint = r;
            alphaPoint = ExcelCellBase.GetAddress(c, r, 6, toPoint);
            ws.Cells[alphaPoint].Merge = true;

            SetExcelText(ws, alphaPoint, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                 OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                 Res2Str("discharge_temper"));

            toPoint = datum + 2;
            // The outer box runs from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across the
            // three columns. That is the last value row, since values start at row 7. Example:
            // with a count of 24 the box would end at row 30.
            this.SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, toPoint),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, toPoint), ExcelBorderStyle.Thin);

            toPoint = datum + 2;
            alphaPoint = ExcelCellBase.GetAddress(5, datum, 5, toPoint);
            ws.Cells[alphaPoint].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[alphaPoint].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            toPoint = datum; toPoint += 2;
            // A thin line under row 6 separates the merged labels from the first value row.
            alphaPoint = ExcelCellBase.GetAddress(6, datum, 6, toPoint);
            ws.Cells[alphaPoint].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // The middle column datum+1 gets thin left and right lines from row 5 down to the last
            // record row, splitting the three channels.
            alphaPoint = ExcelCellBase.GetAddress(5, datum + 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 1);
            ws.Cells[alphaPoint].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[alphaPoint].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            alphaPoint = ExcelCellBase.GetAddress(5, datum + 2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 2);
            ws.Cells[alphaPoint].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            toPoint = datum + 2;
            // Dotted lines under every record row except the last, whose bottom edge is already
            // drawn by the outer box. The loop therefore runs count minus one times.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                alphaPoint = ExcelCellBase.GetAddress(i + 7, datum, i + 7, toPoint);
                ws.Cells[alphaPoint].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each recorded slot's average for channels 254, 255 and 256 into columns datum,
        /// datum+1 and datum+2, at row 7 plus the slot index. Slots whose bSet is false stay blank,
        /// and a missing or null array leaves its whole column blank. Each array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries, because the loop indexes that far.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (null == ws)
            {
                return;
            }
            if (null == logValues)
            {
                return;
            }

            int toPoint;
            string alphaPoint = string.Empty;

            toPoint = datum;
            {
                LogValue[] items = null;
                if (logValues.ContainsKey(254))
                {
                    if (logValues.TryGetValue(254, out items))
                    {
                        if (null != items)
                        {
                            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                            {
                                if (items[i].bSet)
                                {
                                    alphaPoint = ExcelCellBase.GetAddress(i + 7, toPoint);

                                    SetExcelText(ws, alphaPoint, 8f, "", false, ref excelFontColor, ref excelCellColor2,
OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
items[i].avg);
                                }
                            }
                        }
                    }
                }
            }

            // Moves one column right for channel 255.
            toPoint++;
            {
                LogValue[] items = null;
                if (logValues.ContainsKey(255))
                {
                    if (logValues.TryGetValue(255, out items))
                    {
                        if (null != items)
                        {
                            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                            {
                                if (items[i].bSet)
                                {
                                    alphaPoint = ExcelCellBase.GetAddress(i + 7, toPoint);

                                    SetExcelText(ws, alphaPoint, 8f, "", false, ref excelFontColor, ref excelCellColor2,
OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
items[i].avg);
                                }
                            }
                        }
                    }
                }
            }

            // Moves one column right for channel 256, the last column of the block.
            toPoint++;
            {
                LogValue[] items = null;
                if (logValues.ContainsKey(256))
                {
                    if (logValues.TryGetValue(256, out items))
                    {
                        if (null != items)
                        {
                            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                            {
                                if (items[i].bSet)
                                {
                                    alphaPoint = ExcelCellBase.GetAddress(i + 7, toPoint);

                                    SetExcelText(ws, alphaPoint, 8f, "", false, ref excelFontColor, ref excelCellColor2,
OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
items[i].avg);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the trend channel names in display order and returns the count, or -1
        /// for a null list. The middle name uses the same connection and recent_data[4] test as the
        /// reports. Here only 0 and 1 add a name, so any other value leaves two entries.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (null == items)
            {
                return (-1);
            }
            items.Clear();

            items.Add("LP");
            if (!controller.IsConnected)
            {
                items.Add("HP/" + Res2Str("control_temper"));
            }
            else
            {
                if (controller.recent_data[4] == 0)
                {
                    items.Add("HP");
                }
                else if (controller.recent_data[4] == 1)
                {
                    items.Add(Res2Str("control_temper"));
                }
            }
            items.Add(Res2Str("discharge_temper"));

            return items.Count();
        }
        /// <summary>
        /// Maps a position in the trend list to its channel address: 0 gives 254, 1 gives 255, 2
        /// gives 256, and any other index gives 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xffff;

            if (index == 0)
            {
                address = 254;
            }
            else if (index == 1)
            {
                address = 255;
            }
            else if (index == 2)
            {
                address = 256;
            }

            return address;
        }
        /// <summary>
        /// Callers get no polling frames from this class. The count is -1, GetPollingData returns
        /// null, and CheckRecvData accepts no packet.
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
        /// <summary>
        /// 150 is the three print columns of 50 each that PrintLogData lays out.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 150;
        }
        /// <summary>
        /// Draws a printed block starting 70 units down. It holds the controller name across the
        /// full width in a 30-high band, a 20-high row of channel labels, a 20-high row of
        /// "measure" captions, then each channel's values from PrintLogDataItem. The columns sit at
        /// leftOffset, leftOffset+50 and leftOffset+100.
        /// </summary>
        public void PrintLogData(
            Graphics g,
            Controller controller,
            Dictionary<ushort, LogValue[]> logValues,
            int leftOffset,
            int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("LP"), g, mNormalFont, leftOffset, topOffset,
                    50, 20,
                    mSFAlignmentCenter);

            // The middle label follows the Excel header choice, except that a connected controller
            // with recent_data[4] other than 0 or 1 gets no label in this cell.
            if (!controller.IsConnected)
            {
                DrawTextWithRect("HP/" + Res2Str("control_temper"), g, mNormalFont, leftOffset + 50, topOffset,
             50, 20,
             mSFAlignmentCenter);
            }
            else if (controller.recent_data[4] == 0)
            {
                DrawTextWithRect("HP", g, mNormalFont, leftOffset + 50, topOffset,
            50, 20,
            mSFAlignmentCenter);
            }
            else if (controller.recent_data[4] == 1)
            {
                DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset + 50, topOffset,
            50, 20,
            mSFAlignmentCenter);
            }

            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 100, topOffset,
            50, 20,
            mSFAlignmentCenter);

            topOffset += 20;

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset,
                    50, 20,
                    mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset,
              50, 20,
              mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset,
              50, 20,
              mSFAlignmentCenter);

            topOffset += 20;

            // bDouble is false before each column, so leftOffset advances by 50 each time and the
            // value columns line up under the 50-wide headers.
            int saveOffset = topOffset;
            bool bDouble = false;  // 두배폭
            PrintLogDataItem(g, 254, logValues, leftOffset, topOffset, bDouble, PageNo);
            leftOffset += bDouble ? 100 : 50;

            bDouble = false;  // 두배폭
            PrintLogDataItem(g, 255, logValues, leftOffset, topOffset, bDouble, PageNo);
            leftOffset += bDouble ? 100 : 50;

            bDouble = false;  // 두배폭
            PrintLogDataItem(g, 256, logValues, leftOffset, topOffset, bDouble, PageNo);
        }
        /// <summary>
        /// Returns a new detail view for this controller on every call, already initialized with
        /// InitializeUI.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_SCCoolerStepPressureV447(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Creates the list-view item with four labeled slots showing placeholder values.
        /// UpdateUIForControllerItem later overwrites the values and may rename slot 2.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                            "LP", "-0Bar", // LP 1
                            "HP", "-0Bar", // HP 2
                            Res2Str("discharge_temper"), "-0℃", // 토출온도 3
                            Res2Str("current_step"), "", // Step 4
                            4, false, false, false);
            return item;
        }

        /// <summary>
        /// On no reply, the item resets its own data. Nothing here changes controller state.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Decodes one packet into the list-view item. Readings are read as signed 16-bit values
        /// and scaled by 0.1 or 0.01, so negative pressures keep their sign. Example: raw -50 at
        /// address 254 with address 245 zero gives "-0.50Bar"; with 245 nonzero, raw 123 gives
        /// "12.3Bar".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tBytes = new byte[2];
            Int16 tValue;

            tValue = (Int16)(CalAddress.mGetConverterAddrToInt16(packet, 254));
            if (CalAddress.mGetConverterAddrToUInt16(packet, 245) == 0)
            {
                item.Value1Current = string.Format("{0:F2}Bar", (double)((double)tValue * 0.01));
            }
            else
            {
                item.Value1Current = string.Format("{0:F1}Bar", (double)((double)tValue * 0.1));
            }

            // Address 204 decides slot 2. Zero shows HP in bar; anything else renames the slot to
            // control temperature and shows degrees. Both use 0.1 scaling.
            tValue = (Int16)(CalAddress.mGetConverterAddrToInt16(packet, 255));
            if (CalAddress.mGetConverterAddrToUInt16(packet, 204) == 0)
            {
                item.Value2Name = "HP";
                item.Value2Current = string.Format("{0:F1}Bar", (double)((double)tValue * 0.1));
            }
            else
            {
                item.Value2Name = Res2Str("control_temper");
                item.Value2Current = string.Format("{0:F1}℃", (double)((double)tValue * 0.1));
            }

            tValue = (Int16)(CalAddress.mGetConverterAddrToInt16(packet, 256));
            item.Value3Current = string.Format("{0:F1}℃", (double)((double)tValue * 0.1));

            // The step number at address 257 becomes a label. For steps 1 to 3 the text depends on
            // the address-204 flag; for example, step 2 reads 40% when the flag is zero and 50%
            // otherwise. A value outside 0 to 4 leaves Value4Current as it was.
            tValue = (Int16)(CalAddress.mGetConverterAddrToInt16(packet, 257));
            switch (tValue)
            {
                case 0:
                    {
                        item.Value4Current = Res2Str("waiting");
                    }
                    break;
                case 1:
                    {
                        if (CalAddress.mGetConverterAddrToUInt16(packet, 204) == 0)
                        {
                            item.Value4Current = Res2Str("running");
                        }
                        else
                        {
                            item.Value4Current = "25%";
                        }
                    }
                    break;
                case 2:
                    {
                        if (CalAddress.mGetConverterAddrToUInt16(packet, 204) == 0)
                        {
                            item.Value4Current = "40%";
                        }
                        else
                        {
                            item.Value4Current = "50%";
                        }
                    }
                    break;
                case 3:
                    {
                        if (CalAddress.mGetConverterAddrToUInt16(packet, 204) == 0)
                        {
                            item.Value4Current = "70%";
                        }
                        else
                        {
                            item.Value4Current = "75%";
                        }
                    }
                    break;
                case 4:
                    {
                        item.Value4Current = "100%";
                    }
                    break;
            };
            // Running and warning come from the controller's stored flags, not from this packet.
            // Connected is set to true because a packet was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        /// <summary>
        /// Floor-plan panel updates are handed to the FPP singleton's UpdateFPP with the same
        /// panel, controller and packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.FPP_SCDDC400STEPPRESSUREV447001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Sends run or stop by changing a bit at address 248 through XProtocolManager's ChangeBit.
        /// bRun chooses the state, and the last two strings label the two states.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 248, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
        }

        #region [ Class Singletone ]
        /// <summary>
        /// Shared instance and lock object behind Instance(). The field is volatile, so the
        /// unlocked read in Instance() sees the reference written inside the lock.
        /// </summary>
        static volatile PT_SCCoolerStepPressureControlV447 _instance = null;
        static object syncRoot = new Object();
        #endregion [ Class Singletone ]
    }
}
