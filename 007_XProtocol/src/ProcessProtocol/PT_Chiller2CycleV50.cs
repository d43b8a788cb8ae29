/*
 * Describes one chiller controller type to the rest of the program: it turns written setting
 * addresses into change-log text, decodes run and warning bits from polled status bytes, collects
 * per-interval temperature statistics, and writes daily logs to Excel sheets and printed pages.
 * Trend values travel under addresses 233 and 234, so SummaryTrendData, ExcelExportTemplate,
 * GetTrendDataItemAddress, the Excel writer and PrintLogData must all keep using the same pair.
 * TrendDataLogging is called repeatedly to accumulate samples, then SummaryTrendData reads the
 * totals and clears the controller's logging buffer. Bit 0 of recent_data[24] chooses whether the
 * two temperature labels read as indoor/real or outlet/inlet wherever labels are shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using XControls;
using XLanguage;
using XProtocol.FPContainer;
using XProtocol.DetailView;
using System.Windows.Controls;
using OfficeOpenXml;
using System.Windows;
using System.Windows.Media;
using Microsoft.Win32;
using Util;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no fields of its own besides the singleton pair, so all per-controller state lives
    /// on the Controller passed into each method.
    /// </summary>
    class PT_Chiller2CycleV50 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// Marked volatile so a thread reading it outside the lock sees a fully constructed
        /// instance.
        /// </summary>
        private static volatile PT_Chiller2CycleV50 _instance = null;    // for DualCore Chiller
        private static object syncRoot = new System.Object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from each constructing one.
        /// </summary>
        public static PT_Chiller2CycleV50 Instance()    // for DualCore Chiller
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_Chiller2CycleV50();
                }
            }
            return _instance;
        }
        #endregion Singleton

        /// <summary>
        /// Builds the log line for a setting written to the given address; addresses not listed
        /// fall to default and return string.Empty.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;
            switch (address)
            {
                // Plain numeric settings: for itemName "Set", value 7.5 and unit "℃" the result is
                // "Set <changed text> : 7.5℃".
                case 200: // 온도
                case 201:
                case 204:
                case 205:
                case 206:
                case 207:
                case 208:
                case 211:
                case 217:
                case 218:
                case 220:
                case 221:
                case 225:
                case 226:
                case 227:
                case 228:
                case 230: // 온도
                    {
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // A value of 0 is shown as the "unused" text instead of a number.
                case 202:
                    if (value == 0)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // A value of 0 is shown as LP, and here the "changed" text comes before the item
                // name.
                case 203:
                    if (value == 0)
                    {
                        str = string.Format("{0} {1} : LP", Res2Str("changed"), itemName);
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 209:
                // Zero maps to the stop text; any nonzero value maps to run.
                case 210: // 1/2 Comp. 작동조건
                    {
                        str = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("stop") : Res2Str("run"));
                    }
                    break;
                case 212: // 순환수사용방식
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("warmingup") : Res2Str("freeze_protection"));
                    }
                    break;
                // Values up to and including 1.9 show as unused; 1.9 gives "unused", while 2.0
                // gives "2" followed by the unit.
                case 213: // VSD Start Delay Time
                case 214:
                    {
                        if (value <= 1.9)
                        {
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;
                // Same rule as address 202: zero means unused, anything else is printed with its
                // unit.
                case 215:
                case 216:
                    {
                        if (value == 0)
                        {
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;
                // Zero selects auto, any nonzero value manual.
                case 219: // Sequence Control Type
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("auto") : Res2Str("manual"));
                    }
                    break;
                // Zero selects sequencial_switching, any nonzero value integral_shift.
                case 229: // Staging Type
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("sequencial_switching") : Res2Str("integral_shift"));
                    }
                    break;
                default: break;
            }
            return str;
        }

        /// <summary>
        /// Rebuilds items from warning bytes 68 and 67, keying each active bit to a fixed index
        /// from 0 to 15 so the same warning always has the same key. Returns -1 when items is null,
        /// otherwise the number of active warnings; data must be at least 69 bytes long.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;
            // Clearing first drops warnings from the previous packet and keeps Add from throwing
            // on a key already present.
            items.Clear();

            // Byte 68 carries the first group of warning bits.
            ushort putPos = 68;
            if ((data[putPos] & 0x01) > 0)        // 1번압축기
                items.Add(0, Res2Str("comp2"));
            if ((data[putPos] & 0x02) > 0)        // 저압차단1
                items.Add(1, "LP1");
            if ((data[putPos] & 0x04) > 0)        // 냉수펌프
                items.Add(2, Res2Str("pump"));
            if ((data[putPos] & 0x08) > 0)        // 2번압축기
                items.Add(3, Res2Str("comp1"));
            if ((data[putPos] & 0x10) > 0)        // 오일리턴펌프
                items.Add(4, Res2Str("rp"));

            // Bit 0x20 of byte 68 is shared by two warnings; bit 0 of byte 52 decides whether it
            // is reported under key 5 or key 6, so at most one of those keys is ever present.
            if ((data[52] & 0x01) > 0)
            {
                if ((data[putPos] & 0x20) > 0)        // 냉각수펌프
                    items.Add(5, Res2Str("water_circulation"));
            }
            else
            {
                if ((data[putPos] & 0x20) > 0)        // 냉각탑팬
                    items.Add(6, Res2Str("op"));
            }
            if ((data[putPos] & 0x40) > 0)        // 온도센서
                items.Add(7, Res2Str("temper_sensor"));
            if ((data[putPos] & 0x80) > 0)        // 저압차단2
                items.Add(8, "LP2");

            // Byte 67 carries the second group; its bit 0x80 is not mapped to any item.
            putPos = 67;
            if ((data[putPos] & 0x01) > 0)        // 저온도보호
                items.Add(9, Res2Str("low_temper"));
            if ((data[putPos] & 0x02) > 0)        // 저압1차단불안정
                items.Add(10, Res2Str("lp1_unstable"));
            if ((data[putPos] & 0x04) > 0)        // 저압2차단불안정
                items.Add(11, Res2Str("lp2_unstable"));
            if ((data[putPos] & 0x08) > 0)        // 센서불량
                items.Add(12, Res2Str("room_temp_sensor"));
            if ((data[putPos] & 0x10) > 0)        // 과냉각이변
                items.Add(13, Res2Str("supercooling"));
            if ((data[putPos] & 0x20) > 0)        // 응축기
                items.Add(14, Res2Str("condenser"));
            if ((data[putPos] & 0x40) > 0)        // 고온도차단
                items.Add(15, Res2Str("high_temper"));

            // LINQ Count() on the dictionary, equal to the number of active warnings just added.
            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of byte 66 alone.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[66] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Any nonzero bit in byte 67 or 68 counts as a warning, including bits CheckWarningData
        /// does not map to an item.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[67] > 0 || data[68] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Called once per sample: folds the current temperatures into loggingDataForStatus slots 0
        /// and 1, which SummaryTrendData later reads. Raw values are tenths of a degree, so 235
        /// becomes 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double trendData = controller.recent_data[33] * 0.1;    // recent_data[33] : 실내온도
            // Log for Indoor Temper
            if (controller.loggingDataForStatus[0].count == 0)
            {
                // The first sample of an interval seeds max, min and sum, so no sentinel starting
                // values are needed.
                controller.loggingDataForStatus[0].max = trendData;
                controller.loggingDataForStatus[0].min = trendData;
                controller.loggingDataForStatus[0].sum = trendData;
            }
            else
            {
                // Later samples only widen the range and add to the sum; count rises on both
                // paths, giving the divisor for the average.
                if (trendData > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = trendData;
                if (trendData < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = trendData;
                controller.loggingDataForStatus[0].sum += trendData;
            }
            controller.loggingDataForStatus[0].count++;

            // The second temperature is sampled only while bit 1 of recent_data[24] is set.
            if ((controller.recent_data[24] & 0x2) > 0)     // recent_data[34] : 입구온도	
            {
                trendData = controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = trendData;
                    controller.loggingDataForStatus[1].min = trendData;
                    controller.loggingDataForStatus[1].sum = trendData;
                }
                else
                {
                    if (trendData > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = trendData;
                    if (trendData < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = trendData;
                    controller.loggingDataForStatus[1].sum += trendData;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
            {
                // Resetting count discards slot 1 for this interval, so SummaryTrendData skips it,
                // and the next qualifying sample reseeds max, min and sum.
                controller.loggingDataForStatus[1].count = 0;
            }
        }

        /// <summary>
        /// Turns the accumulated statistics into trend items: address 233 from slot 0 and 234 from
        /// slot 1, each with max, avg and min rounded to one decimal plus a setting value. A slot
        /// with count 0 adds no item.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems trendLog = new TrendLogItems(controller);
            // 실내온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // The count > 0 guard above prevents division by zero; for example a sum of 70.6
                // over 3 samples gives 23.533, rounded to 23.5.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // The setting shown next to the slot 0 statistics is recent_data[0] scaled by 0.1.
                trendLog.AddTrendItem(233, max, avg, min, controller.recent_data[0] * 0.1, true);   // recent_data[0] : 냉수설정온도
            }
            // 입구온도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                // Slot 1 uses recent_data[25], scaled the same way, as its setting value.
                trendLog.AddTrendItem(234, max, avg, min, controller.recent_data[25] * 0.1, true);  // recent_data[25] : 냉수입구 기본설정온도
            }
            // Runs only after both slots are read, and the interval start time is reset with it,
            // so the next TrendDataLogging calls begin a fresh interval.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLog;
        }

        /// <summary>
        /// Writes one controller's block starting at datum, first the layout and then the values,
        /// and advances datum by 4 so the next controller's block follows. Any exception returns
        /// false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForChiller2Cycle29Daily(ws, datum, controller.Name);
                ExcelPrintDataForChiller2Cycle29Daily(ws, datum, log);

                // Reached only when both writers finish without throwing.
                datum += 4; // 4줄 배치
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes two trend groups for export, each pairing a setting series (true) with a
        /// measured series (false) for address 233 or 234; the group titles follow bit 0 of
        /// recent_data[24].
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            bool bInDoorTemp = (controller.recent_data[24] & 0x01) > 0 ? true : false;
            string sTemp1 = (bInDoorTemp) ? Res2Str("indoor_temp") : Res2Str("outlet_temper");      // recent_data[24] : 설정(0) 실내(1) 출수(2) 환수(3)
            string sTemp2 = (bInDoorTemp) ? Res2Str("real_temp") : Res2Str("inlet_temper");

            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(
                controller.Name,
                new ExcelDraw.ExcelTrenditems[]
                {
                    new ExcelDraw.ExcelTrenditems(sTemp1,
                        new ExcelDraw.ExcelTrenditem[]
                        {
                            new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 233, true),
                            new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 233, false)
                        }
                        ),
                    new ExcelDraw.ExcelTrenditems(sTemp2,
                        new ExcelDraw.ExcelTrenditem[]
                        {
                            new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 234, true),
                            new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 234, false)
                        }
                        )
                });

            return group;
        }

        /// <summary>
        /// EPPlus GetAddress takes (row, column) and (fromRow, fromColumn, toRow, toColumn), so
        /// datum is a column here and the local named row also holds column numbers. The block
        /// spans columns datum to datum+3: row 4 holds the controller name, row 5 the group labels,
        /// row 6 the setting/measure headers, and records run down from row 7.
        /// </summary>
        private void ExcelBaseLayoutForChiller2Cycle29Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string sAddress = string.Empty;
            // Controller name merged across row 4, columns datum to datum+3.
            row = datum + 3; // 컨트롤러 명 (4칸)
            sAddress = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row ++; // 정보 row 표시 (2줄)
            // "temper" label merged across row 5, columns datum and datum+1.
            sAddress = ExcelCellBase.GetAddress(5, datum, 5, row); // 온도 (2줄 merge)
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            int col = 5; // 실내온도 (1줄 merge)
            row++;
            // row becomes datum+2 before the call and datum+3 inside it, so "room_temp" is merged
            // across row 5, columns datum+2 and datum+3.
            sAddress = ExcelCellBase.GetAddress(col, row, col, ++row);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("room_temp"));

            row = datum;
            // Row 6 headers alternate setting and measure across the four columns, using
            // excelCellColor5 for setting and excelCellColor6 for measure.
            sAddress = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row + 1).Width = 6.63;

            sAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row + 1).Width = 6.63;

            sAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row + 1).Width = 6.63;

            sAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row + 1).Width = 6.63;

            row = datum + 3;

            // Thin outline around rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT over the block's
            // four columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), 
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 3;
            sAddress = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[sAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[sAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 3;
            sAddress = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[sAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            // Range is rows 6 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, columns datum+1 and datum+2;
            // its dotted left and right edges separate each setting column from its measure
            // column.
            sAddress = ExcelCellBase.GetAddress(4 + 1 + 1, ++row, 4 + 1 + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);    // Divider Line
            ws.Cells[sAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[sAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            row = datum;
            row += 1;
            // Thin right edge on column datum+1 from row 5 down, splitting the two temperature
            // groups.
            sAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = datum + 3;
            // Dotted lines under record rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the last
            // record row keeps the thin outline instead, which is why the loop stops one short.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                sAddress = ExcelCellBase.GetAddress(i + 6 + 1, datum, i + 6 + 1, row);
                ws.Cells[sAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills record i into row i + 7: address 233 in columns datum (guide) and datum+1 (avg),
        /// address 234 in datum+2 and datum+3. Records whose bSet is false stay blank, and each
        /// array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForChiller2Cycle29Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            string sAddress = string.Empty;

            row = datum;
            row += 1; // set
            // A missing address leaves its two columns blank.
            if (logValues.ContainsKey(233))
            {
                Common.LogValue[] item = null;
                if (logValues.TryGetValue(233, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (item[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 6 + 1, datum);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].guide);
                                sAddress = ExcelCellBase.GetAddress(i + 6 + 1, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a by-value copy, so shifting it by 2 moves only this method to the second
            // column pair and leaves the caller's datum untouched.
            datum += 2;
            row = datum + 1;
            if (logValues.ContainsKey(234))
            {
                Common.LogValue[] item = null;
                if (logValues.TryGetValue(234, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (item[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 6 + 1, datum);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].guide);
                                sAddress = ExcelCellBase.GetAddress(i + 6 + 1, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Label order matches GetTrendDataItemAddress: index 0 is address 233, index 1 is 234.
        /// Returns -1 when items is null, otherwise 2.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();
            bool bInDoorTemp = (controller.recent_data[24] & 0x01) > 0 ? true : false;
            string sTemp1 = (bInDoorTemp) ? Res2Str("indoor_temp") : Res2Str("outlet_temper");      // recent_data[24] : 설정(0) 실내(1) 출수(2) 환수(3)
            string sTemp2 = (bInDoorTemp) ? Res2Str("real_temp") : Res2Str("inlet_temper");
            items.Add(sTemp1);
            items.Add(sTemp2);
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0 or 1.
            ushort address = 0xFFFF;
            switch (index)
            {
                case 0:
                    address = 233;
                    break;
                case 1:
                    address = 234;
                    break;
                default:
                    break;
            }
            return address;
        }

        #region For ADS
        /// <summary>
        /// Returns -1; in this region GetPollingData returns null and CheckRecvData returns false
        /// for every input.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)    // compare to send packet
        {
            return false;
        }
        #endregion For ADS

        #region For Printing Log Data
        /// <summary>
        /// 200 equals the four 50-unit columns PrintLogData draws side by side.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws one page: a 30-high name row, a label row, a setting/measure header row, then
        /// itemCount rows 20 high in two column pairs 100 wide. PageNo is taken as 1-based; page
        /// DAILY_REPORT_PAGE_COUNT uses the shorter final-page count.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            int itemCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                itemCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Converts to a zero-based page so record index is i + PageNo *
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE; page 2 starts at record
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. PageNo 0 stays 0, so pages 0 and 1 both start at
            // record 0.
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            bool bInDoorTemp = (controller.recent_data[24] & 0x01) > 0 ? true : false;
            string sTemp1 = (bInDoorTemp) ? Res2Str("indoor_temp") : Res2Str("outlet_temper");      // recent_data[24] : 설정(0) 실내(1) 출수(2) 환수(3)
            string sTemp2 = (bInDoorTemp) ? Res2Str("real_temp") : Res2Str("inlet_temper");
            DrawTextWithRect(sTemp1, g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(sTemp2, g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // Remembers the first record row so the second pair can be drawn in the same rows.
            int tempTop = topOffset;
            if (logValues.ContainsKey(233))
            {
                Common.LogValue[] item = null;
                if (logValues.TryGetValue(233, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < itemCount; i++)
                        {
                            if (item[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(item[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(item[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Records without bSet are drawn as empty boxes so the grid stays
                                // complete.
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
                // With no data for address 233, every row of the first pair is drawn empty.
                for (int i = 0; i < itemCount; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            // Back to the first record row; the second pair is drawn at x offsets 100 and 150.
            topOffset = tempTop;
            if (logValues.ContainsKey(234))
            {
                Common.LogValue[] item = null;
                if (logValues.TryGetValue(234, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < itemCount; i++)
                        {
                            if (item[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(item[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(item[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, topOffset, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 150, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // With no data for address 234, every row of the second pair is drawn empty.
                for (int i = 0; i < itemCount; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 150, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }
        #endregion

        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialized before it is returned, so callers receive it ready to show.
            BaseDetailView view = new DetailView.DV_Chiller2CycleV50(controller);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Labels follow the same recent_data[24] bit 0 rule as the trend and print code.
            bool bInDoorTemp = (controller.recent_data[24] & 0x01) > 0 ? true : false;
            string sTemp1 = (bInDoorTemp) ? Res2Str("indoor_temp") : Res2Str("outlet_temper");      // recent_data[24] : 설정(0) 실내(1) 출수(2) 환수(3)
            string sTemp2 = (bInDoorTemp) ? Res2Str("real_temp") : Res2Str("inlet_temper");
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, sTemp1, "", sTemp2, "", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // With no reply, the item's displayed values are reset by the item itself; the
            // controller is not used.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads the main temperature from packet bytes 69 (high) and 70 (low); swapping them lets
        /// BitConverter, on a little-endian machine such as x86, read a big-endian signed value.
        /// Bytes 0x00, 0xEB give 235, shown as "23.5℃"; 0xFF, 0xF6 give -10, shown as "-1.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tempData = new byte[2];
            tempData[0] = packet[70];
            tempData[1] = packet[69];
            Int16 val16 = BitConverter.ToInt16(tempData, 0);
            item.Value1Current = string.Format("{0:F1}℃", val16 * 0.1);
            // The second temperature, bytes 71 (high) and 72 (low), is decoded and shown only
            // while bit 1 of packet[52] is set.
            if ((packet[52] & 0x02) > 0)
            {
                tempData[0] = packet[72];
                tempData[1] = packet[71];
                val16 = BitConverter.ToInt16(tempData, 0);
                item.Value2Current = string.Format("{0:F1}℃", val16 * 0.1);
                item.IsShowValue2 = true;
            }
            else
                item.IsShowValue2 = false;
            // Running and warning flags are copied from the controller rather than decoded from
            // this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to a shared updater singleton.
            FPPProcess.FPP_CHDDC2012SV290001.Instance.UpdateFPP(panel, controller, packet);
        }

        #region For Event Handling
        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop are sent through XProtocolManager as a bit change on address 231,
            // passing 1, the requested state and the Run/Stop texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 231, 1, bRun, "Run", "Stop");   // recent_data[19] : Bit0(운전/정지)
        }

        /// <summary>
        /// Does nothing for this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
        #endregion For Event Handling
    }
}
