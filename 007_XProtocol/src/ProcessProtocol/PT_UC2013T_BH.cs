/*
 * Turns one controller type's raw register bytes into what the application shows, logs, prints and
 * exports: alarm lists, run and warning flags, three live readings (indoor temperature, indoor
 * humidity, brine temperature) and messages for changed settings. Callers get one shared object
 * through Instance() and pass it a Controller with its byte data. TrendDataLogging is called
 * repeatedly to build min, max and sum in the controller's loggingDataForStatus slots 0 to 2.
 * SummaryTrendData then turns those slots into TrendLogItems and clears them. The three series use
 * keys 0xFB, 0xFC and 0xFD in the trend, Excel and print paths, so those keys must stay matched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XControls;
using Common;
using Facilities;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common.ExcelDraw;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    public class PT_UC2013T_BH : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Holds the lazily created shared instance. It is volatile so a thread outside the lock
        /// never sees a half-built object.
        /// </summary>
        private static volatile PT_UC2013T_BH _instance = null;
        /// <summary>
        /// Lock object used only by Instance() to guard the first creation.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking. The outer null test skips the lock once the object exists. The
        /// inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PT_UC2013T_BH Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC2013T_BH();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log text for a setting written to a register address. Any address not listed,
        /// such as 221 or 230, returns the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                // These addresses always print the plain numeric value with its unit, for example
                // value 25 and unit "℃" give "<itemName> <changed> : 25℃".
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 206:
                case 207:
                case 208:
                case 209:
                case 210:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 222:
                case 231:
                case 232:
                case 233:
                case 234:
                case 235:
                case 236:
                case 237:
                case 238:
                    result = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                // For these three addresses a value of 0 means the setting is switched off, so the
                // localized "unused" text replaces the number.
                case 205:
                case 211:
                case 212:
                    if (value == 0) result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else result = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                // Only 0 and 1 have a text here. Any other value leaves result empty, so the
                // caller gets an empty string.
                case 213:
                    if (value == 0) result = "제상방식 변경 : 자연";
                    else if (value == 1) result = "제상방식 변경 : 핫가스";
                    break;
                // Any non-zero value is reported as auto, not only 1.
                case 214:
                    result = $"{itemName} 변경 : {(value == 0 ? Res2Str("manual") : Res2Str("auto"))}";
                    break;
                // Zero gets a fixed "LP" text; every other value is printed with its unit as on
                // the numeric addresses.
                case 215:
                    if (value == 0) result = $"{itemName} 변경 : LP";
                    else result = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit and returns how many there are, or -1 when
        /// items is null. Keys 0–7 come from byte 88 (bit 0x01 → key 0 up to 0x80 → key 7) and keys
        /// 8–13 from byte 87. For example, data[88] = 0x05 and data[87] = 0x02 yield keys 0, 2 and
        /// 9, and the method returns 3. data must hold at least 89 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Clearing first means the Add calls below can never meet a key left from an earlier
            // call.
            items.Clear();
            ushort address = 88;
            if ((data[address] & 0x01) > 0) items.Add(0, "FAN 경보");
            if ((data[address] & 0x02) > 0) items.Add(1, "COMP 경보");
            if ((data[address] & 0x04) > 0) items.Add(2, "LP 경보");
            if ((data[address] & 0x08) > 0) items.Add(3, "HP 경보");
            if ((data[address] & 0x10) > 0) items.Add(4, "물순환 경보");
            if ((data[address] & 0x20) > 0) items.Add(5, "브라인펌프 경보");
            if ((data[address] & 0x40) > 0) items.Add(6, "순환 펌프");
            if ((data[address] & 0x80) > 0) items.Add(7, Res2Str("alarm_low_temper"));

            // Byte 87 is checked after byte 88, and only its low six bits map to entries. Bits
            // 0x40 and 0x80 produce no item.
            address = 87;
            if ((data[address] & 0x01) > 0) items.Add(8, Res2Str("alarm_high_temper"));
            if ((data[address] & 0x02) > 0) items.Add(9, Res2Str("lp_unstable"));
            if ((data[address] & 0x04) > 0) items.Add(10, "실내온/습도센서경보");
            if ((data[address] & 0x08) > 0) items.Add(11, "브라인센서경보");
            if ((data[address] & 0x10) > 0) items.Add(12, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[address] & 0x20) > 0) items.Add(13, "실내습도센서경보");

            return items.Count();
        }

        /// <summary>
        /// Looks only at bit 0 of byte 86. Any other bits in that byte do not affect the result.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            //운전상태
            //운전 : 1
            //정지 : 0
            if ((data[86] & 0x01) > 0) return true;
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // True when any bit of byte 87 or 88 is set. This includes the two upper bits of byte
            // 87 that CheckWarningData gives no entry for.
            if (data[87] > 0 || data[88] > 0) return true;
            return false;
        }

        /// <summary>
        /// Adds one sample of each of the three series to the running statistics. Raw words 51, 52
        /// and 53 of recent_data are scaled by 0.1, so a raw 235 becomes 23.5. A slot whose count
        /// is 0 is seeded with that value as max, min and sum, so the first sample never has to be
        /// compared with stale or zero limits.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            value = controller.recent_data[51] * 0.1;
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
            // count is raised after the update, so the next call takes the comparison branch.
            // SummaryTrendData divides by this count.
            controller.loggingDataForStatus[0].count++;

            // Slot 1 follows the same seed-or-update rule, fed from recent_data[52].
            value = controller.recent_data[52] * 0.1;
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

            // Slot 2 is fed from recent_data[53].
            value = controller.recent_data[53] * 0.1;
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
        }

        /// <summary>
        /// Turns the accumulated statistics into one trend record per series and then resets the
        /// buffers. Only slots with count &gt; 0 add an item, so division by zero cannot occur, and
        /// an empty period returns an items object with no entries for those series. The average is
        /// sum / count rounded to one decimal. For example, sum 70.5 over 3 samples gives 23.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double valMax = 0;
            double valMin = 0;
            double valAvg = 0;

            TrendLogItems items = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                valMax = controller.loggingDataForStatus[0].max;
                valMax = Math.Round(valMax, 1);
                valMin = controller.loggingDataForStatus[0].min;
                valMin = Math.Round(valMin, 1);
                valAvg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                valAvg = Math.Round(valAvg, 1);

                // Slot 0 is stored under key 0xFB together with recent_data[0] × 0.1. That is a
                // different word from the recent_data[51] that fed the statistics.
                items.AddTrendItem(0x00FB, valMax, valAvg, valMin, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                valMax = controller.loggingDataForStatus[1].max;
                valMax = Math.Round(valMax, 1);
                valMin = controller.loggingDataForStatus[1].min;
                valMin = Math.Round(valMin, 1);
                valAvg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                valAvg = Math.Round(valAvg, 1);

                // Slot 1 goes under 0xFC with recent_data[1] × 0.1.
                items.AddTrendItem(0x00FC, valMax, valAvg, valMin, controller.recent_data[1] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                valMax = controller.loggingDataForStatus[2].max;
                valMax = Math.Round(valMax, 1);
                valMin = controller.loggingDataForStatus[2].min;
                valMin = Math.Round(valMin, 1);
                valAvg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                valAvg = Math.Round(valAvg, 1);

                // Slot 2 goes under 0xFD. Its extra value comes from recent_data[7], not
                // recent_data[2].
                items.AddTrendItem(0x00FD, valMax, valAvg, valMin, controller.recent_data[7] * 0.1, true);
            }

            // The reset happens whether or not any item was added, so each summary covers only
            // samples logged since the previous summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        /// <summary>
        /// Draws one controller's six-column block of the daily sheet, starting at column datum,
        /// and moves datum on by 6 so the next controller's block sits to the right. Any exception
        /// from layout or data writing is swallowed and reported as false. In that case datum is
        /// not advanced.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUC2013TBHV10Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC2013TBHV10Daily(worksheet, datum, log);
                datum += 6;
            }
            catch { return false; }

            return true;
        }

        /// <summary>
        /// Describes the three export groups in the same order and with the same keys (0xFB, 0xFC,
        /// 0xFD) as the trend data. Each group has a "setting" entry flagged true and a "measure"
        /// entry flagged false for the same key.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string trendGroupName = controller.Name;
            ExcelTrenditems[] trendItemGroup = new ExcelTrenditems[] {
                new ExcelTrenditems(
                    "실내온도",
                    new ExcelTrenditem[] {
                        new ExcelTrenditem(Res2Str("setting"), 0xFB, true),
                        new ExcelTrenditem(Res2Str("measure"), 0xFB, false),
                    }),
                 new ExcelTrenditems(
                    "실내습도",
                    new ExcelTrenditem[] {
                        new ExcelTrenditem(Res2Str("setting"), 0xFC, true),
                        new ExcelTrenditem(Res2Str("measure"), 0xFC, false),
                    }),
                     new ExcelTrenditems(
                    "브라인온도",
                    new ExcelTrenditem[] {
                        new ExcelTrenditem(Res2Str("setting"), 0xFD, true),
                        new ExcelTrenditem(Res2Str("measure"), 0xFD, false),
                    })};

            ExcelTrendGroup items = new ExcelTrendGroup(trendGroupName, trendItemGroup);
            return items;
        }

        /// <summary>
        /// Draws headers and borders for a block spanning columns datum to datum + 5 and rows 4 to
        /// 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. Row 4 holds the controller name, row 5 the three
        /// two-column group titles, row 6 the setting/measure labels, and data starts at row 7.
        /// GetAddress takes row first, then column.
        /// </summary>
        private void ExcelBaseLayoutForUC2013TBHV10Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int xRight;
            string cell = string.Empty;
            // The name cell is merged across all six columns of the block.
            xRight = datum + 5;
            cell = ExcelCellBase.GetAddress(4, datum, 4, xRight);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            xRight = datum; xRight += 1;
            cell = ExcelCellBase.GetAddress(5, datum, 5, xRight);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            xRight += 1;
            // C# evaluates arguments left to right, so the start column is read before xRight += 1
            // runs. With datum = 2 this merges columns 4–5 and leaves xRight at 5.
            cell = ExcelCellBase.GetAddress(5, xRight, 5, xRight += 1);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            xRight += 1;
            // Same pattern for the third group. With datum = 2 it covers columns 6–7 and ends with
            // xRight = datum + 5.
            cell = ExcelCellBase.GetAddress(5, xRight, 5, xRight += 1);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "브라인온도");

            // Row 6 alternates setting and measure labels over the six columns. Here xRight += 1
            // inside the call moves to the next column before the address is built, and the same
            // column's width is then set to 6.63.
            xRight = datum;
            cell = ExcelCellBase.GetAddress(6, xRight);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(xRight).Width = 6.63;
            cell = ExcelCellBase.GetAddress(6, xRight += 1);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(xRight).Width = 6.63;
            cell = ExcelCellBase.GetAddress(6, xRight += 1);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(xRight).Width = 6.63;
            cell = ExcelCellBase.GetAddress(6, xRight += 1);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(xRight).Width = 6.63;
            cell = ExcelCellBase.GetAddress(6, xRight += 1);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(xRight).Width = 6.63;
            cell = ExcelCellBase.GetAddress(6, xRight += 1);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(xRight).Width = 6.63;

            xRight = datum + 5;
            // Outer thin frame from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, xRight),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, xRight), ExcelBorderStyle.Thin);

            xRight = datum + 5;
            cell = ExcelCellBase.GetAddress(5, datum, 5, xRight);
            // Thin lines above and below the group title row separate it from the name row and the
            // label row.
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            xRight = datum;
            xRight += 5;
            cell = ExcelCellBase.GetAddress(6, datum, 6, xRight);
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted left edges at datum + 1, + 3 and + 5 split each group's setting column from
            // its measure column, from row 6 to the last data row.
            xRight = datum + 1;
            cell = ExcelCellBase.GetAddress(6, xRight, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, xRight);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            xRight += 2;
            cell = ExcelCellBase.GetAddress(6, xRight, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, xRight);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            xRight += 2;
            cell = ExcelCellBase.GetAddress(6, xRight, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, xRight);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin left edges at datum + 2 and + 4 mark group boundaries and start one row higher,
            // at row 5, so they also split the group titles.
            xRight = datum + 2;
            cell = ExcelCellBase.GetAddress(5, xRight, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, xRight);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            xRight += 2;
            cell = ExcelCellBase.GetAddress(5, xRight, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, xRight);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Dotted bottoms go under rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT only. The last
            // data row gets its bottom edge from the outer frame drawn above.
            xRight = datum + 5;
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, xRight);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the logged values into the block laid out above. For each key, record i goes to
        /// row i + 7, with its guide in the setting column and its avg in the measure column beside
        /// it. Records whose bSet is false leave their cells blank. Each array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries. datum is a local copy, so moving it here does
        /// not affect the caller.
        /// </summary>
        private void ExcelPrintDataForUC2013TBHV10Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int xRight;
            string cell = string.Empty;

            // For 0xFB the setting column is datum and the measure column is datum + 1.
            xRight = datum;
            xRight++;
            if (logValues.ContainsKey(0xFB))
            {
                LogValue[] vals = null;
                if (logValues.TryGetValue(0xFB, out vals))
                {
                    if (vals != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (vals[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].guide);
                                cell = ExcelCellBase.GetAddress(i + 7, xRight);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to the humidity group, two columns to the right, matching the layout's column
            // order.
            datum += 2;
            xRight = datum; xRight++;
            if (logValues.ContainsKey(0xFC))
            {
                LogValue[] vals = null;
                if (logValues.TryGetValue(0xFC, out vals))
                {
                    if (vals != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (vals[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].guide);
                                cell = ExcelCellBase.GetAddress(i + 7, xRight);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                            }
                        }
                    }
                }
            }

            // The brine group starts at the original datum + 4.
            datum += 2;
            xRight = datum; xRight++;
            if (logValues.ContainsKey(0xFD))
            {
                LogValue[] vals = null;
                if (logValues.TryGetValue(0xFD, out vals))
                {
                    if (vals != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (vals[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].guide);
                                cell = ExcelCellBase.GetAddress(i + 7, xRight);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the three series names in index order 0, 1, 2, which GetTrendDataItemAddress
        /// maps to 0xFB, 0xFC and 0xFD. Returns -1 if items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add("실내온도");
            items.Add("실내습도");
            items.Add("브라인온도");

            return items.Count();
        }

        /// <summary>
        /// Any index outside 0–2, including negative values, gives 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;
            if (index == 0) address = 0xFB;
            else if (index == 1) address = 0xFC;
            else if (index == 2) address = 0xFD;
            return address;
        }

        public int GetPollingDataCount()
        {
            // A negative count is returned and GetPollingData returns null.
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Every packet is reported as not accepted by this check.
            return false;
        }

        //데이터 로그 인쇄////////////////////////////////////////////////////////////////////////////////    
        public int GetPrintPageWidth()
        {
            // 300 equals the three 100-wide column groups drawn by PrintLogData.
            return 300;
        }

        /// <summary>
        /// Prints a controller name row 30 high at y = 70, then a 20-high group title row, then a
        /// 20-high setting/measure label row. Values for each series start below these rows at y =
        /// 140. Each group is 100 wide and split into two 50-wide halves.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, pageWidth, 30, mSFAlignmentCenter);

            //여기서부터 그림
            y += 30;
            DrawTextWithRect("실내온도", g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("실내습도", g, mNormalFont, leftOffset + 100, y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("브라인온도", g, mNormalFont, leftOffset + 200, y, 100, 20, mSFAlignmentCenter);

            y += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, y, 50, 20, mSFAlignmentCenter);

            y += 20;

            // drawAB is set to true before each call, so leftOffset always moves by 100. With
            // leftOffset 20 the series start at 20, 120 and 220, under their titles.
            int oldY = y;
            bool drawAB = true;

            PrintLogDataItem(g, 0x00FB, logValues, leftOffset, y, drawAB, PageNo);
            leftOffset += drawAB ? 100 : 50;
            drawAB = true;
            PrintLogDataItem(g, 0x00FC, logValues, leftOffset, y, drawAB, PageNo);
            leftOffset += drawAB ? 100 : 50;
            drawAB = true;
            PrintLogDataItem(g, 0x00FD, logValues, leftOffset, y, drawAB, PageNo);
        }

        /// <summary>
        /// Builds the detail view for this controller and calls InitializeUI before returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DetailView.DV_UC2013T_BH(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Creates the list entry for the three readings with placeholder texts ("-0℃", "-0%").
        /// These stay until UpdateUIForControllerItem writes real values.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                    "실내온도", "-0℃",
                    "실내습도", "-0%",
                    "브라인온도", "-0℃",
                    "", "", 3, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads three signed 16-bit words stored high byte first at packet offsets 105–106,
        /// 107–108 and 109–110, and shows each scaled by 0.1 with one decimal. The bytes are
        /// swapped into addr because BitConverter reads them in the machine's order, which is low
        /// byte first on little-endian hardware. For example, packet[105] = 0x00 and packet[106] =
        /// 0xEB give 235, shown as "23.5℃". 0xFF 0x38 gives -200, shown as "-20.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] addr = new byte[2];
            addr[0] = packet[106];
            addr[1] = packet[105];
            short d = BitConverter.ToInt16(addr, 0);
            item.Value1Current = string.Format("{0:F1}℃", d * 0.1);

            addr[0] = packet[108];
            addr[1] = packet[107];
            d = BitConverter.ToInt16(addr, 0);
            item.Value2Current = string.Format("{0:F1}%", d * 0.1);

            addr[0] = packet[110];
            addr[1] = packet[109];
            d = BitConverter.ToInt16(addr, 0);
            item.Value3Current = string.Format("{0:F1}℃", d * 0.1);

            // Run and warning flags are copied from the controller, not decoded from this packet.
            // Receiving a packet at all marks the item connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The floor plan update is delegated in full to the shared BaseFPPProcess.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Hands the start/stop request to XProtocolManager as a bit change on address 0xF1,
            // passing 1, the requested state, and the "Run"/"Stop" labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xF1, 1, bRun, "Run", "Stop");
            return;
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
