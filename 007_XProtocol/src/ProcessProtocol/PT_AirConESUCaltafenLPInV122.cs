/*
 * Implements the protocol hooks for one controller type that reports a temperature and a humidity:
 * it decodes alarm and run bits from a converter data buffer, accumulates trend samples, and
 * renders daily-report blocks to Excel and to printed pages. The class is stateless apart from its
 * singleton, and all per-controller state lives on the Controller passed in (recent_data,
 * loggingDataForStatus). TrendDataLogging must run repeatedly before SummaryTrendData, which reads
 * the accumulators and then clears them. Addresses 269 (temperature) and 270 (humidity) link the
 * trend summary, the Excel template, the Excel and print renderers and the list-view update. The
 * class also formats setting-change messages, builds the detail view and forwards run commands
 * through the protocol manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.DetailView;
using XControls;
using System.Windows;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Common;
using Common.ExcelDraw;
namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Singleton protocol handler; the shared drawing, Excel styling, Res2Str lookup and report
    /// constants come from BaseProcessProtocolData.
    /// </summary>
    class PT_AirConESUCaltafenLPInV122 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Lazily creates the single instance with double-checked locking. The outer null test
        /// avoids taking the lock once the instance exists. The inner test stops two threads that
        /// both passed the outer test from each constructing an instance.
        /// </summary>
        public static PT_AirConESUCaltafenLPInV122 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AirConESUCaltafenLPInV122();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Maps alarm bits to keyed, localised messages and returns how many were found. It returns
        /// -1 only when items is null. Because the dictionary is cleared first, each key is added
        /// at most once and Add cannot throw on a duplicate.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();


            // mGetConverterAddressPos turns register 256 into a byte offset in data. The byte
            // after that offset supplies keys 0–7 (masks 1 to 128), and the byte at the offset
            // supplies keys 8–15. For example, 0x05 in data[index + 1] yields keys 0 and 2.
            int index = Util.CalAddress.mGetConverterAddressPos(256);

            if ((data[index + 1] & 1) > 0)
            {
                items.Add(0, Res2Str("air_blower_alarm"));
            }
            if ((data[index + 1] & 2) > 0)
            {
                items.Add(1, Res2Str("comp1_alarm"));
            }
            if ((data[index + 1] & 4) > 0)
            {
                items.Add(2, Res2Str("comp2_alarm"));
            }
            if ((data[index + 1] & 8) > 0)
            {
                items.Add(3, Res2Str("temper_sensor_alarm"));
            }
            if ((data[index + 1] & 16) > 0)
            {
                items.Add(4, Res2Str("humi_sensor_alarm"));
            }
            if ((data[index + 1] & 32) > 0)
            {
                items.Add(5, Res2Str("wl"));
            }
            if ((data[index + 1] & 64) > 0)
            {
                items.Add(6, Res2Str("alarm_low_temper"));
            }
            if ((data[index + 1] & 128) > 0)
            {
                items.Add(7, Res2Str("alarm_high_temper"));
            }

            if ((data[index] & 1) > 0)
            {
                items.Add(8, Res2Str("low_humi_alarm"));
            }
            if ((data[index] & 2) > 0)
            {
                items.Add(9, Res2Str("high_humi_alarm"));
            }
            if ((data[index] & 4) > 0)
            {
                // Keys 10 and 11 use fixed text rather than a Res2Str lookup, so they are not
                // localised.
                items.Add(10, "LP1"); // 오류
            }
            if ((data[index] & 8) > 0)
            {
                items.Add(11, "LP2"); // 오류
            }
            if ((data[index] & 16) > 0)
            {
                items.Add(12, Res2Str("lp1_unstable"));
            }
            if ((data[index] & 32) > 0)
            {
                items.Add(13, Res2Str("lp2_unstable"));
            }
            if ((data[index] & 64) > 0)
            {
                items.Add(14, Res2Str("halon"));
            }
            if ((data[index] & 128) > 0)
            {
                items.Add(15, Res2Str("heater_alarm"));
            }

            // Register 257 contributes only bits 1–7 of the byte after its offset, as keys 16–22.
            // Bit 0 of that byte and the whole byte at the offset are not mapped to any item.
            index = Util.CalAddress.mGetConverterAddressPos(257);

            if ((data[index + 1] & 2) > 0)
            {
                items.Add(16, Res2Str("current_sensor_alarm"));
            }
            if ((data[index + 1] & 4) > 0)
            {
                items.Add(17, Res2Str("drain_check_3"));
            }
            if ((data[index + 1] & 8) > 0)
            {
                items.Add(18, Res2Str("humidifier_overcurrent"));
            }
            if ((data[index + 1] & 16) > 0)
            {
                items.Add(19, Res2Str("water_supply_alarm_p"));
            }
            if ((data[index + 1] & 32) > 0)
            {
                items.Add(20, Res2Str("water_level_meter_check"));
            }
            if ((data[index + 1] & 64) > 0)
            {
                items.Add(21, Res2Str("water_supply_alarm_e"));
            }
            if ((data[index + 1] & 128) > 0)
            {
                items.Add(22, Res2Str("humidifier_alarm"));
            }

            // For registers 276 and 277 only bit 0 of the second byte is tested, giving keys 105
            // and 101. These keys sit well above the 0–22 range used for the other alarms.
            index = Util.CalAddress.mGetConverterAddressPos(276) + 1;

            if ((data[index] & 1) > 0)
            {
                items.Add(105, Res2Str("remote_stop"));
            }

            index = Util.CalAddress.mGetConverterAddressPos(277) + 1;

            if ((data[index] & 1) > 0)
            {
                items.Add(101, Res2Str("halon_stop"));
            }

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0 of the second byte of register 255, the same register that
            // RunControl writes.
            int index = Util.CalAddress.mGetConverterAddressPos(255) + 1;

            if ((data[index] & 1) > 0)
            {
                return true;
            }

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit in registers 256, 257, 276 or 277 counts as a warning. This includes
            // bits that CheckWarningData does not turn into items, so this method can return true
            // while CheckWarningData returns 0.
            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 256) > 0
                || Util.CalAddress.mGetConverterAddrToUInt16(data, 257) > 0
                || Util.CalAddress.mGetConverterAddrToUInt16(data, 276) > 0
                || Util.CalAddress.mGetConverterAddrToUInt16(data, 277) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds one sample each of recent_data[69] and recent_data[70], both scaled by 0.1, into
        /// accumulator slots 0 and 1. Every call raises each slot's count by one. SummaryTrendData
        /// later turns these accumulators into max, min and average.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = 0;

            // The raw value is in tenths. For example, 231 becomes 23.1.
            value = controller.recent_data[69];
            value *= 0.1;

            // The first sample after a clear (count 0) seeds max, min and sum, so stale values
            // from an earlier period never leak into the comparison.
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

                // Worked example: samples of 23.1 and then 23.5 leave max 23.5, min 23.1, sum 46.6
                // and count 2.
                controller.loggingDataForStatus[0].sum += (value);
            }

            controller.loggingDataForStatus[0].count++;

            // This block repeats the same accumulation for the second value, using slot 1.
            value = controller.recent_data[70];
            value *= 0.1;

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

                controller.loggingDataForStatus[1].sum += (value);
            }

            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Converts the accumulators into trend items keyed 269 and 270 and then resets the
        /// buffers, so each summary covers only the samples since the previous one. A slot with no
        /// samples produces no item, so the result can hold zero, one or two items.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxValue = 0;
            double minValue = 0;
            double avgValue = 0;

            TrendLogItems trendData = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxValue = controller.loggingDataForStatus[0].max;
                // Math.Round with one digit uses the default midpoint-to-even rounding.
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);
                // Average is sum / count. With the example above, 46.6 / 2 gives 23.3.
                avgValue = ((double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count);
                avgValue = Math.Round(avgValue, 1);

                // The fifth argument is recent_data[0] scaled by 0.1, not one of the accumulated
                // values.
                trendData.AddTrendItem((ushort)269, maxValue, avgValue, minValue, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxValue = controller.loggingDataForStatus[1].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[1].min;
                minValue = Math.Round(minValue, 1);
                avgValue = ((double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);
                avgValue = Math.Round(avgValue, 1);

                // Same as the temperature item, but the fifth argument is taken from
                // recent_data[1].
                trendData.AddTrendItem((ushort)270, maxValue, avgValue, minValue, controller.recent_data[1] * 0.1, true);
            }

            // Clearing and restamping the start time must follow the reads above, or the summary
            // would be computed from emptied buffers.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendData;
        }

        /// <summary>
        /// Draws one controller's block at column datum and then fills it. Any exception from
        /// either step is swallowed and reported as false. datum advances by 4 only on success,
        /// because each controller occupies four columns: temperature setting and measure, then
        /// humidity setting and measure.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);

                datum = datum + 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns: a temperature group and a humidity group, each with a
        /// setting item and a measure item on the same address (269 or 270). The two items of a
        /// pair differ only in their label and the boolean flag.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string title = controller.Name;
            ExcelTrendGroup excelTrendGroup = null;

            excelTrendGroup = new ExcelTrendGroup(title, new ExcelTrenditems[]
                {
                   new ExcelTrenditems(Res2Str("temper"), 
                       new ExcelTrenditem[]{
                             new ExcelTrenditem(Res2Str("setting"), (ushort)269, true), 
                             new ExcelTrenditem(Res2Str("measure"), (ushort)269, false),
                   }), 
                   new ExcelTrenditems(Res2Str("humi"),
                       new ExcelTrenditem[]{
                             new ExcelTrenditem(Res2Str("setting"), (ushort)270, true), 
                             new ExcelTrenditem(Res2Str("measure"), (ushort)270, false),
                   }), 
                }
            );

            return excelTrendGroup;
        }

        /// <summary>
        /// Draws the static frame of one controller block. In EPPlus, GetAddress takes row first,
        /// then column. Rows 4–6 hold the headers, rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT
        /// hold the records, and columns datum to datum + 3 hold the block. With datum = 1, the
        /// controller name spans A4:D4.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int r = 0;
            string str = string.Empty;

            // Name

            r = datum + 3;
            // Row 4, columns datum through datum + 3, merged for the controller name.
            str = ExcelCellBase.GetAddress(4, datum, 4, r);
            ws.Cells[str].Merge = true;

            SetExcelText(ws, str, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // Temper , Humi

            r = datum;
            r++;

            // Row 5, columns datum and datum + 1, merged for the temperature header.
            str = ExcelCellBase.GetAddress(5, datum, 5, r);
            ws.Cells[str].Merge = true;

            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            var c = 5;

            var r4 = r + 1;

            r = r4;

            r++;

            // Row 5, columns datum + 2 and datum + 3, merged for the humidity header.
            str = ExcelCellBase.GetAddress(c, r4, 5, r);
            ws.Cells[str].Merge = true;

            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // From here r counts columns, not rows. The four row-6 labels go left to right as
            // setting, measure, setting, measure, and each of the four columns gets the same
            // width.
            r = datum;

            str = ExcelCellBase.GetAddress(6, r);

            SetExcelText(ws, str, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(r).Width = 6.63;

            str = ExcelCellBase.GetAddress(6, ++r);


            SetExcelText(ws, str, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(r).Width = 6.63;

            str = ExcelCellBase.GetAddress(6, ++r);

            SetExcelText(ws, str, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(r).Width = 6.63;

            str = ExcelCellBase.GetAddress(6, ++r);

            SetExcelText(ws, str, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(r).Width = 6.63;

            // Around Border

            r = datum + 3;

            // The four corners span row 4 to the last record row (6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT), across the block's four columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, r), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, r), ExcelBorderStyle.Thin);

            r = datum + 3;

            str = ExcelCellBase.GetAddress(5, datum, 5, r);
            // Row 5 gets thin top and bottom borders under the group headers.
            ws.Cells[str].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            r = datum;

            r += 3;

            str = ExcelCellBase.GetAddress(6, datum, 6, r);
            ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            r = datum;

            var c6 = 6;
            int r7 = r + 1;

            r = r7;

            r++;

            // This sets dotted left and right borders on columns datum + 1 and datum + 2 from row
            // 6 down. That splits each setting column from its measure column, and also marks the
            // edge between the two groups.
            str = ExcelCellBase.GetAddress(c6, r7, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, r);
            ws.Cells[str].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            r = datum;

            r++;

            // This runs after the dotted step above, so the thin right border of column datum + 1
            // (rows 5 to the end) replaces the dotted one there and separates temperature from
            // humidity.
            str = ExcelCellBase.GetAddress(5, r, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, r);
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // 그리드 라인

            r = datum + 3;

            // The loop runs DAILY_REPORT_TOTAL_RECORD_COUNT - 1 times, drawing dotted bottom edges
            // on rows 7 to 5 + count. The last record row keeps the bottom edge set by the outer
            // border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                str = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, r);
                ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each set record into row i + 7: the guide value goes under a "setting" column and
        /// the avg value under the matching "measure" column. Unset records leave their cells
        /// empty. datum is a local copy here, so changing it does not affect the caller.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int r = 0;
            string str = string.Empty;

            r = datum;

            r++;

            // Temperature records go into columns datum (guide) and datum + 1 (avg). The log array
            // must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries. A shorter array throws,
            // and the public wrapper turns that into false.
            if (logValues.ContainsKey(269)) // pv
            {
                var log = new LogValue[DAILY_REPORT_TOTAL_RECORD_COUNT];
                if (logValues.TryGetValue(269, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet == true)
                            {
                                str = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, str, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].guide);
                                str = ExcelCellBase.GetAddress(i + 7, r);
                                SetExcelText(ws, str, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }

            // Shifting by two moves the same write pattern onto the humidity columns, datum + 2
            // and datum + 3.
            datum += 2;

            r = datum + 1;
            if (logValues.ContainsKey(270)) // pv
            {
                var log = new LogValue[DAILY_REPORT_TOTAL_RECORD_COUNT];
                if (logValues.TryGetValue(270, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet == true)
                            {
                                str = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, str, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].guide);
                                str = ExcelCellBase.GetAddress(7 + i, r);
                                SetExcelText(ws, str, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the list in the same index order that GetTrendDataItemAddress maps: 0 is
        /// temperature, 1 is humidity. Returns -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        /// <summary>
        /// Index 0 maps to 269 and index 1 to 270. Any other index returns ushort.MaxValue, which
        /// callers can treat as "no address".
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = ushort.MaxValue;

            switch (index)
            {
                case 0:
                    address = 269;
                    break;
                case 1:
                    address = 270;
                    break;
            }

            return address;
        }

        /// <summary>
        /// Builds the log text for a setting change at the given register. An address not listed,
        /// or a value outside the accepted range for its case, leaves the result as an empty
        /// string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string bufString = string.Empty;

            #region 설정값 변경

            switch (address)
            {
                // These registers always print the raw value followed by the unit. This format
                // puts two spaces before the "changed" text, where the other cases use one.
                case 200: // ODT
                case 201: // ODT1
                case 202: // ODT2
                case 203: // ODT3
                case 204: // OD_OT
                case 205: // OD_OT1
                case 211: // FAS
                case 213: // TDG
                case 214: // TDH
                case 215: // FAM
                case 226: // LPPT
                case 227: // LPTD
                case 254: // RIFS
                    bufString = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 206:   // ODT0
                case 207:   // ODT01
                case 208:   // ODT02
                case 209:   // ODT03
                case 210:   // ODT_I
                case 212:   // FAM_A
                case 216:   // FAM_TOD
                case 217:   // FAM_I
                case 218:   // FAM_E1
                case 219:   // FAM_E2
                case 220:   // FAM_O
                case 221:   // FAM_U
                case 222:   // FAM_O2
                case 223:   // FAM_HO
                case 248:   // FAM_L165
                case 250:   // FAM_L175
                case 252:   // FAM_L145
                case 253:   // FAM_FRZ
                    // Zero means the setting is off and prints the "unused" text instead of a
                    // number.
                    if (value == 0)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        bufString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 225:
                    // 0 prints 220V, 1 prints 380V and 2 prints 400V. Every other value, including
                    // 3 or a negative number, falls through to 440V.
                    bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                        (value == 0 ? "220V" : (value == 1 ? "380V" : (value == 2 ? "400V" : "440V"))));
                    break;

                case 228:
                    bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? Res2Str("electrode") : Res2Str("heat_type")));
                    break;

                case 229: // 가습 단계
                    // Only 0 to 2 produce text. For example, a value of 3 returns an empty string.
                    if (value == 0)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value > 0 && value < 3)
                        bufString = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                case 230: // 냉방 단계
                    // The accepted range depends on the controller's current recent_data[78]. When
                    // it is 1, values 1–2 are valid; when it is 2, values 1–5 are valid. Any other
                    // recent_data[78] value yields an empty string, whatever the value is.
                    if (controller.recent_data[78] == 1)
                    {
                        if (value == 0)
                            bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value > 0 && value < 3)
                            bufString = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    }
                    else if (controller.recent_data[78] == 2)
                    {
                        if (value == 0)
                            bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value > 0 && value < 6)
                            bufString = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    }

                    break;

                case 231: // 재열 단계
                    // Values 0 to 5 produce text, and anything else returns an empty string.
                    if (value == 0)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value > 0 && value < 6)
                        bufString = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                case 232: // 제습 단계
                    // Value 1 prints only the "step" word, without the number.
                    if (value == 0)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;

                case 233: // 실내습도 제어방식
                case 234: // 실내습도 HD-Drift[%RH] 가산방식
                    if (value == 0)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else if (value == 1)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;

                case 247:   // TDLL_W
                case 249:   // FAM_L145s
                    // -20.1 marks the setting as unused. The test is exact double equality, so the
                    // incoming value must equal that literal exactly to match.
                    if (value == -20.1)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        bufString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 251:   // FAM_USE
                    if (value == 0)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                case 275:   // DEFM
                    if (value == 0)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else if (value == 2)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    break;

                case 280:   // CLM
                    // Values 0 to 4 each select a different operating-mode label, and any other
                    // value returns an empty string.
                    if (value == 0)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("isothermal_isohumidity"));
                    else if (value == 1)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    else if (value == 2)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    else if (value == 3)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi_mode"));
                    else if (value == 4)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_mode"));
                    break;


                case 281:   // FUL
                    if (value == 0)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
                    else if (value == 1)
                        bufString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("local"));
                    break;
            }
            #endregion 설정값 변경

            return bufString;
        }

        /// <summary>
        /// The three polling hooks do no work for this controller type and return fixed values: -1,
        /// null and false.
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
        /// 200 points is two 100-wide groups of 50-wide setting and measure cells, matching the
        /// column offsets used in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100 * 2;
        }

        /// <summary>
        /// Prints one page's rows for temperature (x offsets 0 and 50) and humidity (x offsets 100
        /// and 150) below a 30-high name bar and two 20-high header rows. Each record row is 20
        /// high and starts at y = 70 + 30 + 20 + 20 = 140. Unset records, and missing log keys, are
        /// drawn as empty boxes so the grid stays complete.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int r = 70;

            #region 설정치
            var w = GetPrintPageWidth();

            var c = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // PageNo is compared before it is converted, so it is 1-based here. Only the last page
            // uses the final-page record count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
            {
                c = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            }
            #endregion 설정치

            // Converts to a 0-based page index. A PageNo of 0 is left as 0, so it prints the same
            // records as page 1.
            if (PageNo != 0)
                PageNo -= 1;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, r, w, 30, mSFAlignmentCenter);

            r += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset + 0, r, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, r, 100, 20, mSFAlignmentCenter);

            r += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 0, r, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, r, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, r, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, r, 50, 20, mSFAlignmentCenter);

            r += 20;

            // The y position where the first record row starts is saved so the humidity columns
            // can restart at the same y position as the temperature columns.
            var firstOpenR = r;

            {
                if (logValues.ContainsKey(269)) // pv
                {
                    var log = new LogValue[DAILY_REPORT_TOTAL_RECORD_COUNT];
                    if (logValues.TryGetValue(269, out log))
                    {
                        if (log != null)
                        {
                            for (int i = 0; i < c; i++)
                            {
                                // The record index is i + page ×
                                // DAILY_REPORT_RECORD_COUNT_PER_PAGE. For example, printed page 2
                                // becomes PageNo 1 and starts at record
                                // DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                                if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                                {
                                    DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, r, 50, 20, mSFAlignmentCenter);
                                    DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, r, 50, 20, mSFAlignmentCenter);
                                }
                                else
                                {
                                    g.DrawRectangle(Pens.Black, leftOffset, r, 50, 20);
                                    g.DrawRectangle(Pens.Black, leftOffset + 50, r, 50, 20);
                                }

                                r += 20;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < c; i++)
                    {
                        g.DrawRectangle(Pens.Black, leftOffset, r, 50, 20);
                        g.DrawRectangle(Pens.Black, leftOffset + 50, r, 50, 20);

                        r += 20;
                    }
                }
            }

            // Resetting r lines the humidity rows up with the temperature rows drawn above.
            r = firstOpenR;

            {
                if (logValues.ContainsKey(270)) // pv
                {
                    var log = new LogValue[DAILY_REPORT_TOTAL_RECORD_COUNT];
                    if (logValues.TryGetValue(270, out log))
                    {
                        if (log != null)
                        {
                            for (int i = 0; i < c; i++)
                            {
                                if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                                {
                                    DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, r, 50, 20, mSFAlignmentCenter);
                                    DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, r, 50, 20, mSFAlignmentCenter);
                                }
                                else
                                {
                                    g.DrawRectangle(Pens.Black, leftOffset + 100, r, 50, 20);
                                    g.DrawRectangle(Pens.Black, leftOffset + 150, r, 50, 20);
                                }

                                r += 20;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < c; i++)
                    {
                        g.DrawRectangle(Pens.Black, leftOffset + 100, r, 50, 20);
                        g.DrawRectangle(Pens.Black, leftOffset + 150, r, 50, 20);

                        r += 20;
                    }
                }
            }
        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before returning, so the caller receives a view that is already
            // built.
            DetailView.BaseDetailView dv = new DV_AirConESUCaltafenLPInV122(controller, controller.Name);
            dv.InitializeUI();

            return dv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with the "-℃" and "-%" placeholders, which stay until
            // UpdateUIForControllerItem replaces them with live readings.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "-℃",
                Res2Str("humi"), "-%",
                "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // The counterpart to UpdateUIForControllerItem, used when the controller did not
            // answer.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] bytes = new byte[2];
            Int16 value = 0;

            // Registers 269 and 270 are read as signed 16-bit tenths, so negative readings display
            // correctly. For example, a raw -52 shows as "-5.2℃" and a raw 455 shows as "45.5%".
            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 269);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 270);
            item.Value2Current = string.Format("{0:F1}%", value * 0.1);

            // The running and warning flags are copied from the controller rather than decoded
            // from this packet. Receiving a packet is what marks the item as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Changes a bit of register 255, the same register CheckControllerIsRunning reads, and
            // passes "Run"/"Stop" as the text for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)255, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        /// <summary>
        /// volatile ensures that another thread seeing a non-null _instance also sees a fully
        /// constructed object. The double-checked locking in Instance relies on this.
        /// </summary>
        private static volatile PT_AirConESUCaltafenLPInV122 _instance = null;
        /// <summary>
        /// Lock object used only by Instance while creating the singleton.
        /// </summary>
        private static object syncRoot = new object();
    }
}
