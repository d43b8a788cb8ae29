/*
 * Turns an eight-channel sensor board's raw status bytes and cached register values into the
 * texts, alarms, trend statistics, Excel blocks, printouts and tile values the rest of the program
 * shows. Instance() hands out one shared instance, and the per-board data it reads and writes is
 * on the Controller passed in: mainly recent_data, loggingDataForStatus and the "MC8PT" dictionary
 * of eight sensor names. Channel i maps to sensor key "S{i+1}", to bit i of a status byte and to
 * trend address 222 + i, so alarms, trend logs, sheets, printouts and tiles line up by that index.
 * InitAdditionalData or SetAdditionalData must have stored the "MC8PT" dictionary before most
 * other methods run, because they index it directly. TrendDataLogging gathers per-channel samples,
 * and SummaryTrendData later reduces them to max, average and min and clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using System.Windows.Controls;
using Util;
using System.Windows;
using XControls;
using Newtonsoft.Json;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Newtonsoft.Json.Linq;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields of its own, so the single instance can serve every controller of
    /// this kind; the board data comes in through parameters.
    /// </summary>
    public class PT_THObserveBoard_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes sure a thread that reads the field without taking the lock sees either
        /// null or a fully built instance.
        /// </summary>
        private static volatile PT_THObserveBoard_V100 _instance = null;
        /// <summary>
        /// Lock object used only to guard the one-time creation in Instance().
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check under the lock stops two threads that both saw null from creating two
        /// instances.
        /// </summary>
        public static PT_THObserveBoard_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_THObserveBoard_V100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log text for a setting change at a register address. It returns an empty
        /// string for any address outside the listed cases, and for 272–279 when value is not 0, 1
        /// or 2, so callers must treat an empty result as no message.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string retStr = string.Empty;

            switch (address) {
                // For addresses 248 and 249, zero is shown as the "unused" resource text. Any
                // other value is printed with its unit, e.g. value 5 and unit "s" give the item
                // name, the "changed" text and ": 5s".
                case 248:
                case 249:
                    if(value == 0)
                        retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Addresses 250–257 also treat zero specially, but they use a fixed literal
                // message rather than resource strings, so this text does not follow the language
                // resources.
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                    if (value == 0)
                        retStr = String.Format("{0} 변경 : 지연없음", itemName);
                    else
                        retStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Addresses 272–279 hold a channel mode code: 0 gives the "unused" text, 1 the
                // "temper" text and 2 the "humi" text. Any other code matches no branch and leaves
                // retStr empty.
                case 272:
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                case 279:
                    if (value == 0)
                        retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    break;

                // Addresses 280–303 have no special value; every value is printed with its unit.
                case 280:
                case 281:
                case 282:
                case 283:
                case 284:
                case 285:
                case 286:
                case 287:
                case 288:
                case 289:
                case 290:
                case 291:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                case 299:
                case 300:
                case 301:
                case 302:
                case 303:
    
                    retStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 304:
                case 305:
                case 306:
                case 307:
                case 308:
                case 309:
                case 310:
                case 311:
                case 312:
                case 313:
                case 314:
                case 315:
                case 316:
                case 317:
                case 318:
                case 319:

                    // Addresses 304–319 use -50.1 rather than zero as the value shown as "unused".
                    // The comparison is an exact double comparison, so only a value equal to the
                    // literal -50.1 takes this branch.
                    if(value == -50.1)
                        retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            return retStr;
        }

        /// <summary>
        /// Rebuilds items with one text per active alarm bit and returns how many there are, or -1
        /// when items is null. Keys are fixed per alarm: 0–7 are high alarms from byte 94, 8–15 low
        /// alarms from byte 93 and 16–23 sensor alarms from byte 96, with bit i always meaning
        /// channel i.
        /// </summary>
        public Int32 CheckWarningData(Controller controller, byte[] data, Dictionary<Int32, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first means the result reflects only this packet, and since each key 0–23
            // is then added at most once, Add never meets a duplicate key.
            items.Clear();

            // Throws if the controller has no "MC8PT" entry or if that entry lacks one of S1–S8,
            // so InitAdditionalData must already have run for this controller.
            Dictionary<string, string> mc8pt = (Dictionary<string, string>)controller.additional_List["MC8PT"];
            ushort address = 94;
            // The reading in the text comes from controller.recent_data, not from data. Register
            // 22 + i holds the channel value in tenths and register 72 + i its mode, with mode 2
            // shown as "%" and any other mode as "℃". Example: recent_data[22] = 253 and
            // recent_data[72] = 1 give "..., 25.3℃".
            if ((data[address] & 0x01) > 0)
                items.Add(0, String.Format("{0} {1}, {2:F1}{3}", mc8pt["S1"], Res2Str("max_alarm"), controller.recent_data[22] * 0.1, (controller.recent_data[72] == 2) ? "%" : "℃"));

            if ((data[address] & 0x02) > 0)
                items.Add(1, String.Format("{0} {1}, {2:F1}{3}", mc8pt["S2"], Res2Str("max_alarm"), controller.recent_data[23] * 0.1, (controller.recent_data[73] == 2) ? "%" : "℃"));

            if ((data[address] & 0x04) > 0)
                items.Add(2, String.Format("{0} {1}, {2:F1}{3}", mc8pt["S3"], Res2Str("max_alarm"), controller.recent_data[24] * 0.1, (controller.recent_data[74] == 2) ? "%" : "℃"));

            if ((data[address] & 0x08) > 0)
                items.Add(3, String.Format("{0} {1}, {2:F1}{3}", mc8pt["S4"], Res2Str("max_alarm"), controller.recent_data[25] * 0.1, (controller.recent_data[75] == 2) ? "%" : "℃"));

            if ((data[address] & 0x10) > 0)
                items.Add(4, String.Format("{0} {1}, {2:F1}{3}", mc8pt["S5"], Res2Str("max_alarm"), controller.recent_data[26] * 0.1, (controller.recent_data[76] == 2) ? "%" : "℃"));

            if ((data[address] & 0x20) > 0)
                items.Add(5, String.Format("{0} {1}, {2:F1}{3}", mc8pt["S6"], Res2Str("max_alarm"), controller.recent_data[27] * 0.1, (controller.recent_data[77] == 2) ? "%" : "℃"));

            if ((data[address] & 0x40) > 0)
                items.Add(6, String.Format("{0} {1}, {2:F1}{3}", mc8pt["S7"], Res2Str("max_alarm"), controller.recent_data[28] * 0.1, (controller.recent_data[78] == 2) ? "%" : "℃"));

            if ((data[address] & 0x80) > 0)
                items.Add(7, String.Format("{0} {1}, {2:F1}{3}", mc8pt["S8"], Res2Str("max_alarm"), controller.recent_data[29] * 0.1, (controller.recent_data[79] == 2) ? "%" : "℃"));

            // Same eight channels and the same value and mode registers, now for the low-alarm
            // bits, shifted to keys 8–15.
            address = 93;
            if((data[address] & 0x01) > 0)
                items.Add(8, String.Format("{0} {1}, {2:F1}{3}", mc8pt["S1"], Res2Str("min_alarm"), controller.recent_data[22] * 0.1, (controller.recent_data[72] == 2) ? "%" : "℃"));

            if ((data[address] & 0x02) > 0)
                items.Add(9, String.Format("{0} {1}, {2:F1}{3}", mc8pt["S2"], Res2Str("min_alarm"), controller.recent_data[23] * 0.1, (controller.recent_data[73] == 2) ? "%" : "℃"));

            if ((data[address] & 0x04) > 0)
                items.Add(10, String.Format("{0} {1}, {2:F1}{3}", mc8pt["S3"], Res2Str("min_alarm"), controller.recent_data[24] * 0.1, (controller.recent_data[74] == 2) ? "%" : "℃"));

            if ((data[address] & 0x08) > 0)
                items.Add(11, String.Format("{0} {1}, {2:F1}{3}", mc8pt["S4"], Res2Str("min_alarm"), controller.recent_data[25] * 0.1, (controller.recent_data[75] == 2) ? "%" : "℃"));

            if ((data[address] & 0x10) > 0)
                items.Add(12, String.Format("{0} {1}, {2:F1}{3}", mc8pt["S5"], Res2Str("min_alarm"), controller.recent_data[26] * 0.1, (controller.recent_data[76] == 2) ? "%" : "℃"));

            if ((data[address] & 0x20) > 0)
                items.Add(13, String.Format("{0} {1}, {2:F1}{3}", mc8pt["S6"], Res2Str("min_alarm"), controller.recent_data[27] * 0.1, (controller.recent_data[77] == 2) ? "%" : "℃"));

            if ((data[address] & 0x40) > 0)
                items.Add(14, String.Format("{0} {1}, {2:F1}{3}", mc8pt["S7"], Res2Str("min_alarm"), controller.recent_data[28] * 0.1, (controller.recent_data[78] == 2) ? "%" : "℃"));

            if ((data[address] & 0x80) > 0)
                items.Add(15, String.Format("{0} {1}, {2:F1}{3}", mc8pt["S8"], Res2Str("min_alarm"), controller.recent_data[29] * 0.1, (controller.recent_data[79] == 2) ? "%" : "℃"));

            // Sensor-alarm entries carry no reading, only the sensor name and the alarm text.
            address = 96;
            if ((data[address] & 0x01) > 0)
                items.Add(16, String.Format("{0} {1}", mc8pt["S1"], Res2Str("sensor_alarm")));

            if ((data[address] & 0x02) > 0)
                items.Add(17, String.Format("{0} {1}", mc8pt["S2"], Res2Str("sensor_alarm")));

            if ((data[address] & 0x04) > 0)
                items.Add(18, String.Format("{0} {1}", mc8pt["S3"], Res2Str("sensor_alarm")));

            if ((data[address] & 0x08) > 0)
                items.Add(19, String.Format("{0} {1}", mc8pt["S4"], Res2Str("sensor_alarm")));

            if ((data[address] & 0x10) > 0)
                items.Add(20, String.Format("{0} {1}", mc8pt["S5"], Res2Str("sensor_alarm")));

            if ((data[address] & 0x20) > 0)
                items.Add(21, String.Format("{0} {1}", mc8pt["S6"], Res2Str("sensor_alarm")));

            if ((data[address] & 0x40) > 0)
                items.Add(22, String.Format("{0} {1}", mc8pt["S7"], Res2Str("sensor_alarm")));

            if ((data[address] & 0x80) > 0)
                items.Add(23, String.Format("{0} {1}", mc8pt["S8"], Res2Str("sensor_alarm")));

            // The count equals the number of set bits across bytes 93, 94 and 96, so it ranges
            // from 0 to 24.
            return items.Count();
        }

        /// <summary>
        /// The run state is bit 0 of byte 92; the other bits of that byte are ignored here.
        /// </summary>
        public Boolean CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[92] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Any nonzero byte among 93 to 96 counts as a warning. This includes byte 95, which
        /// CheckWarningData does not turn into an item, so this can return true while that method
        /// returns 0.
        /// </summary>
        public Boolean CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Called once per sample. It folds each channel's current reading into
        /// controller.loggingDataForStatus[i], which SummaryTrendData later reduces and clears.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            Double cv;
            Byte status;

            for ( int index = 0; index < 8; index++ )
            {
                // status selects bit i, so channel 0 tests 0x01 and channel 7 tests 0x80. A
                // channel is sampled only when its mode register 72 + i is above zero and its bit
                // in register 46 is clear.
                status = (byte)(1 << index);
                //정상 값과 센서 이상이 아닐 경우에만 로깅하도록 추가
                if (controller.recent_data[72 + index] > 0 && (controller.recent_data[46] & status) == 0)
                {
                    // Register values are in tenths, so 253 becomes 25.3.
                    cv = controller.recent_data[22 + index] * 0.1;

                    // The first sample after a reset seeds max, min and sum instead of comparing
                    // them with stale values. A skipped sample sets count back to 0, so the next
                    // good sample starts a fresh run, and everything gathered before the gap drops
                    // out of the summary.
                    if (controller.loggingDataForStatus[index].count == 0)
                    {
                        controller.loggingDataForStatus[index].max = cv;
                        controller.loggingDataForStatus[index].min = cv;
                        controller.loggingDataForStatus[index].sum = cv;
                    }
                    else
                    {
                        if (cv > controller.loggingDataForStatus[index].max)
                            controller.loggingDataForStatus[index].max = cv;

                        if (cv < controller.loggingDataForStatus[index].min)
                            controller.loggingDataForStatus[index].min = cv;

                        controller.loggingDataForStatus[index].sum += cv;
                    }
                    // count is the divisor for the average in SummaryTrendData, so it must grow
                    // only when sum did.
                    controller.loggingDataForStatus[index].count++;
                }
                else
                    controller.loggingDataForStatus[index].count = 0;
            }
        }

        /// <summary>
        /// Produces one trend item per channel that gathered at least one sample since the last
        /// summary, at address 222 + i, with max, average and min rounded to one decimal. Channels
        /// with count 0 are left out rather than reported as zero.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems r_items = new TrendLogItems(controller);

            for (int index = 0; index < 8; index++)
            {
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    max = controller.loggingDataForStatus[index].max;
                    max = Math.Round(max, 1);

                    min = controller.loggingDataForStatus[index].min;
                    min = Math.Round(min, 1);

                    // Example: samples 25.3, 25.5 and 25.1 give sum 75.9 and count 3, so avg 25.3,
                    // max 25.5 and min 25.1. count is above zero in this branch, so the division
                    // never divides by zero.
                    avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    avg = Math.Round(avg, 1);

                    // The values are passed in the order max, avg, min, which differs from the
                    // max, min, sum fields of the buffer.
                    r_items.AddTrendItem((ushort)(222 + index), max, avg, min, 0, false);
                }
            }
            // Clearing the buffer and restamping the start time close the interval, so each call
            // summarizes only the samples logged since the previous call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return r_items;
        }

        /// <summary>
        /// Writes one eight-column block for this controller starting at column datum and, on
        /// success, advances datum by 8 so the next block starts right after it. Any exception
        /// returns false and leaves datum unchanged, for example a missing sensor name or a log
        /// array shorter than DAILY_REPORT_TOTAL_RECORD_COUNT. Cells written before the failure
        /// stay on the sheet.
        /// </summary>
        public Boolean ExcelPrintData(ExcelWorksheet worksheet, ref Int32 datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // The step of 8 matches the eight channel columns that both helpers lay out.
                datum += 8;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Draws the frame of the daily block. ExcelCellBase.GetAddress takes the row before the
        /// column, so datum here is a column. Row 4 over columns datum to datum + 7 holds the
        /// controller name, rows 5–6 of each column hold a sensor name, and rows 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT hold the records. timelineRow is used as a column index.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, Int32 datum, Controller controller)
        {
            if (ws == null)
                return;

            if (controller == null)
                return;

            Dictionary<string, string> mc8pt = (Dictionary<string, string>)controller.additional_List["MC8PT"];

            Int32 timelineRow;
            string str = string.Empty;

            // Merges row 4 across the eight channel columns; for example, datum 3 gives the range
            // C4:J4.
            timelineRow = datum + 7;
            str = ExcelCellBase.GetAddress(4, datum, 4, timelineRow);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controller.Name);

            // Each channel column gets rows 5 and 6 merged and filled with its sensor name, moving
            // one column right per channel.
            timelineRow = datum;
            str = ExcelCellBase.GetAddress(5, timelineRow, 6, timelineRow);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mc8pt["S1"]);
            timelineRow++;

            str = ExcelCellBase.GetAddress(5, timelineRow, 6, timelineRow);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mc8pt["S2"]);
            timelineRow++;

            str = ExcelCellBase.GetAddress(5, timelineRow, 6, timelineRow);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mc8pt["S3"]);
            timelineRow++;

            str = ExcelCellBase.GetAddress(5, timelineRow, 6, timelineRow);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mc8pt["S4"]);
            timelineRow++;

            str = ExcelCellBase.GetAddress(5, timelineRow, 6, timelineRow);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mc8pt["S5"]);
            timelineRow++;

            str = ExcelCellBase.GetAddress(5, timelineRow, 6, timelineRow);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mc8pt["S6"]);
            timelineRow++;

            str = ExcelCellBase.GetAddress(5, timelineRow, 6, timelineRow);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mc8pt["S7"]);
            timelineRow++;

            str = ExcelCellBase.GetAddress(5, timelineRow, 6, timelineRow);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mc8pt["S8"]);

            // Thin outer border around the whole block; the four addresses are its corners, from
            // row 4 to the last record row and from column datum to datum + 7.
            timelineRow = datum + 7;

            ///Border Around
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, timelineRow), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, timelineRow), ExcelBorderStyle.Thin);


            // Rows 5–6 across the block get thin top and bottom lines that set the name band off
            // from the records.
            timelineRow = datum + 7;
            str = ExcelCellBase.GetAddress(5, datum, 6, timelineRow);
            ws.Cells[str].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //Border Inside of Channel items
            timelineRow = datum;
            // Dotted right borders on rows 5 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT separate the
            // channel columns. Only the first seven columns get one, because the eighth column's
            // right side is the outer border.
            str = ExcelCellBase.GetAddress(5, timelineRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, timelineRow);
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            timelineRow++;
            str = ExcelCellBase.GetAddress(5, timelineRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, timelineRow);
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            timelineRow++;
            str = ExcelCellBase.GetAddress(5, timelineRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, timelineRow);
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            timelineRow++;
            str = ExcelCellBase.GetAddress(5, timelineRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, timelineRow);
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            timelineRow++;
            str = ExcelCellBase.GetAddress(5, timelineRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, timelineRow);
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            timelineRow++;
            str = ExcelCellBase.GetAddress(5, timelineRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, timelineRow);
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            timelineRow++;
            str = ExcelCellBase.GetAddress(5, timelineRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, timelineRow);
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // The char holds the code datum + 7 and converts back to that number where GetAddress
            // expects an int, so it names the block's last column.
            char searchCharPos = Convert.ToChar(datum + 7);

            // Draws dotted lines across the block under each record row except the last, whose
            // bottom is the outer border; the rows run from 7 to 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                str = ExcelCellBase.GetAddress(i + 7, datum, i + 7, searchCharPos);
                ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows with the average of each logged slot: channel i goes to column
        /// datum + i and slot n to row n + 7. Only slots with bSet true are written, so slots with
        /// no data stay blank. A channel with no entry or with a null array is skipped.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, Int32 datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            Int32 position;
            string address = string.Empty;
            for (int cidx = 0; cidx < 8; cidx++)
            {
                position = datum + cidx;
                UInt16 addr = (UInt16)(222 + cidx);
                if (logValues.ContainsKey(addr))
                {
                    LogValue[] value = null;
                    if (logValues.TryGetValue(addr, out value))
                    {
                        if (value != null)
                        {
                            // The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
                            // entries; a shorter one throws, and ExcelPrintData reports that as
                            // false.
                            for (int lidx = 0; lidx < DAILY_REPORT_TOTAL_RECORD_COUNT; lidx++)
                            {
                                if (value[lidx].bSet == true)
                                {
                                    address = ExcelCellBase.GetAddress(lidx + 7, position);
                                    SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[lidx].avg);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Describes the export columns for this controller. It returns one group titled with the
        /// controller name and eight items 10 wide, each pairing a sensor name with its trend
        /// address 222–229, the same addresses SummaryTrendData writes.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Dictionary<string, string> mc8pt = (Dictionary<string, string>)controller.additional_List["MC8PT"];
            Common.ExcelDraw.ExcelTrendGroup r_items = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, new Common.ExcelDraw.ExcelTrenditems[]
            {
                new Common.ExcelDraw.ExcelTrenditems(mc8pt["S1"], 222) {horizontalWidth = 10.0},
                new Common.ExcelDraw.ExcelTrenditems(mc8pt["S2"], 223) {horizontalWidth = 10.0},
                new Common.ExcelDraw.ExcelTrenditems(mc8pt["S3"], 224) {horizontalWidth = 10.0},
                new Common.ExcelDraw.ExcelTrenditems(mc8pt["S4"], 225) {horizontalWidth = 10.0},
                new Common.ExcelDraw.ExcelTrenditems(mc8pt["S5"], 226) {horizontalWidth = 10.0},
                new Common.ExcelDraw.ExcelTrenditems(mc8pt["S6"], 227) {horizontalWidth = 10.0},
                new Common.ExcelDraw.ExcelTrenditems(mc8pt["S7"], 228) {horizontalWidth = 10.0},
                new Common.ExcelDraw.ExcelTrenditems(mc8pt["S8"], 229) {horizontalWidth = 10.0},
            });

            return r_items;
        }

        /// <summary>
        /// Fills items with the eight sensor names in channel order and returns 8, or -1 for a null
        /// list; position i pairs with GetTrendDataItemAddress(i).
        /// </summary>
        public Int32 GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            Dictionary<string, string> mc8pt = (Dictionary<string, string>)controller.additional_List["MC8PT"];
            items.Add(mc8pt["S1"]);
            items.Add(mc8pt["S2"]);
            items.Add(mc8pt["S3"]);
            items.Add(mc8pt["S4"]);
            items.Add(mc8pt["S5"]);
            items.Add(mc8pt["S6"]);
            items.Add(mc8pt["S7"]);
            items.Add(mc8pt["S8"]);

            return items.Count();
        }

        /// <summary>
        /// Maps a list position to its trend address, 222 + index for 0–7. Any other index returns
        /// UInt16.MaxValue, so callers must check for that value.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(Int32 index)
        {
            UInt16 value = UInt16.MaxValue;

            if (index == 0) value = 222;
            else if (index == 1) value = 223;
            else if (index == 2) value = 224;
            else if (index == 3) value = 225;
            else if (index == 4) value = 226;
            else if (index == 5) value = 227;
            else if (index == 6) value = 228;
            else if (index == 7) value = 229;

            return value;
        }

        /// <summary>
        /// This board offers no polling frames: the count is -1, GetPollingData returns null for
        /// any index, and CheckRecvData accepts no packet.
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
        /// 400 equals eight channel columns of 50 each, the widths PrintLogData uses.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 400;
        }

        /// <summary>
        /// Draws this controller's section of a printed page. It draws a 30-high title with the
        /// controller name across the full width, then a 20-high row of sensor names and a 20-high
        /// row of "measure" labels with 50-wide cells, then each channel's log column below them.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int printWidth = GetPrintPageWidth();
            Dictionary<string, string> mc8pt = (Dictionary<string, string>)controller.additional_List["MC8PT"];

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, printWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(mc8pt["S1"], g, mNormalFont, leftOffset + (50 * 0), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(mc8pt["S2"], g, mNormalFont, leftOffset + (50 * 1), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(mc8pt["S3"], g, mNormalFont, leftOffset + (50 * 2), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(mc8pt["S4"], g, mNormalFont, leftOffset + (50 * 3), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(mc8pt["S5"], g, mNormalFont, leftOffset + (50 * 4), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(mc8pt["S6"], g, mNormalFont, leftOffset + (50 * 5), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(mc8pt["S7"], g, mNormalFont, leftOffset + (50 * 6), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(mc8pt["S8"], g, mNormalFont, leftOffset + (50 * 7), topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 0), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 1), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 2), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 3), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 4), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 5), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 6), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 7), topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int tempTopOffset = topOffset;

            // ch follows the header order, so the column under sensor S{i+1} prints trend address
            // 222 + i.
            UInt16[] ch = new UInt16[] { 222, 223, 224, 225, 226, 227, 228, 229 };

            // Each column restarts at the same top offset while leftOffset steps 50 to the right.
            // leftOffset is a value parameter, so the caller's offset is unchanged.
            for (int i = 0; i < 8; i++)
            {
                topOffset = tempTopOffset;
                PrintLogDataItem(g, ch[i], logValues, leftOffset, topOffset, false, PageNo);
                leftOffset += 50;
            }
        }

        /// <summary>
        /// Creates the detail view and calls InitializeUI before returning it, so callers receive a
        /// view that is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_THObserveBoardV100(controller);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Builds the summary tile with the eight sensor names and "0℃" as starting values; real
        /// readings arrive later through UpdateUIForControllerItem.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            Dictionary<string, string> mc8pt = (Dictionary<string, string>)controller.additional_List["MC8PT"];
            XControls.ControllerItem item = new MC8PTControllerItem(controller.ConverterID, controller.ID, controller.Name,
                mc8pt["S1"], "0℃",        //온도
                mc8pt["S2"], "0℃",
                mc8pt["S3"], "0℃",
                mc8pt["S4"], "0℃",        
                4, 
                mc8pt["S5"], "0℃",
                mc8pt["S6"], "0℃",
                mc8pt["S7"], "0℃",        
                mc8pt["S8"], "0℃",
                false, false, false);

            return item;
        }

        /// <summary>
        /// Only an MC8PTControllerItem is reset; any other item type is ignored.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            XControls.MC8PTControllerItem tempControllerItem = item as XControls.MC8PTControllerItem;
            if (tempControllerItem != null)
            {
                tempControllerItem.InitDataForNoReply();
            }
        }

        /// <summary>
        /// Refreshes the tile from a raw packet; items of any other type are ignored. For channel
        /// i, byte 148 + 2i is the mode (0 unused, 2 shown as "%", any other mode as "℃"). Bytes 47
        /// + 2i and 48 + 2i hold the reading in tenths as a big-endian signed 16-bit value, and bit
        /// i of byte 96 marks a sensor alarm.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item1, Controller controller, byte[] packet)
        {

            XControls.MC8PTControllerItem item = item1 as XControls.MC8PTControllerItem;

            if (item == null)
                return;

            Byte[] buffer = new Byte[2];
            Int16 tval_int = 0;
            Double tval_double = 0;
            string tstr = string.Empty;

            int address1;
            int address2;

            byte status = 0x01;
            string status1;

            for (int i = 0; i < 8; i++)
            {
                address1 = 148 + (i * 2);
                address2 = 48 + (i * 2);
                status1 = "℃";
                status = (byte)(1 << i);

                // Either an unused channel or a sensor alarm shows "-" instead of a reading.
                if (packet[address1] == 0 || (packet[96] & status) > 0)  //해당 채널 사용하지 않음
                {
                    tstr = "-";
                }
                else
                {
                    if (packet[address1] == 2)
                        status1 = "%";

                    // The bytes are swapped into buffer so that BitConverter, on a little-endian
                    // host, reads the pair high byte first. For channel 0, packet[47] = 0x00 and
                    // packet[48] = 0xFD give 253 and "25.3℃"; 0xFF and 0xCE give -50 and "-5℃".
                    buffer[0] = packet[address2];
                    buffer[1] = packet[address2 - 1];
                    tval_int = BitConverter.ToInt16(buffer, 0);
                    tval_double = ((double)tval_int * 0.1);
                    tstr = tval_double.ToString() + status1;
                }

                // The channel index picks the matching Value{n}Current property, so channel 0 sets
                // Value1Current.
                switch(i)
                {
                    case 0:
                        item.Value1Current = tstr;
                        break;
                    case 1:
                        item.Value2Current = tstr;
                        break;
                    case 2:
                        item.Value3Current = tstr;
                        break;
                    case 3:
                        item.Value4Current = tstr;
                        break;
                    case 4:
                        item.Value5Current = tstr;
                        break;
                    case 5:
                        item.Value6Current = tstr;
                        break;
                    case 6:
                        item.Value7Current = tstr;
                        break;
                    case 7:
                        item.Value8Current = tstr;
                        break;
                }
            }

            // All eight values stay visible; unused channels display "-" rather than being hidden.
            item.IsShowValue1 = true;
            item.IsShowValue2 = true;
            item.IsShowValue3 = true;
            item.IsShowValue4 = true;
            item.IsShowValue5 = true;
            item.IsShowValue6 = true;
            item.IsShowValue7 = true;
            item.IsShowValue8 = true;

            // The running and warning flags come from the controller's stored state, not from this
            // packet, and IsConnected is set true on every update.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;

        }

        /// <summary>
        /// Hands floor-plan updates to the shared FPP_THObserveV100001 instance, which receives the
        /// same panel, controller and packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_THObserveV100001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Stores default sensor names under "MC8PT" so that every S1–S8 lookup elsewhere succeeds
        /// before the user has named the sensors.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            Dictionary<string, string> mc8pt = new Dictionary<string, string>();
            mc8pt.Add("S1", "Sensor1 Name");
            mc8pt.Add("S2", "Sensor2 Name");
            mc8pt.Add("S3", "Sensor3 Name");
            mc8pt.Add("S4", "Sensor4 Name");
            mc8pt.Add("S5", "Sensor5 Name");
            mc8pt.Add("S6", "Sensor6 Name");
            mc8pt.Add("S7", "Sensor7 Name");
            mc8pt.Add("S8", "Sensor8 Name");

            UpdateDictionaryValue(controller.additional_List, "MC8PT", mc8pt);
        }

        /// <summary>
        /// Accepts the sensor names as a JSON object string with keys S1–S8 and ignores any other
        /// key. data must be a string, and a missing name makes GetValue return null so the
        /// ToString call throws.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            if (key == "MC8PT")
            {
                JObject mc8pt = JObject.Parse((string)data);
                Dictionary<string, string> dic_value;
                // An existing dictionary is updated in place, so code holding a reference to it
                // sees the new names; otherwise a new one is built and stored.
                if (controller.additional_List.ContainsKey(key))
                {
                    dic_value = (Dictionary<string, string>)controller.additional_List[key];
                    dic_value["S1"] = mc8pt.GetValue("S1").ToString();
                    dic_value["S2"] = mc8pt.GetValue("S2").ToString();
                    dic_value["S3"] = mc8pt.GetValue("S3").ToString();
                    dic_value["S4"] = mc8pt.GetValue("S4").ToString();
                    dic_value["S5"] = mc8pt.GetValue("S5").ToString();
                    dic_value["S6"] = mc8pt.GetValue("S6").ToString();
                    dic_value["S7"] = mc8pt.GetValue("S7").ToString();
                    dic_value["S8"] = mc8pt.GetValue("S8").ToString();
                }
                else
                {
                    dic_value = new Dictionary<string, string>();
                    dic_value.Add("S1", mc8pt.GetValue("S1").ToString());
                    dic_value.Add("S2", mc8pt.GetValue("S2").ToString());
                    dic_value.Add("S3", mc8pt.GetValue("S3").ToString());
                    dic_value.Add("S4", mc8pt.GetValue("S4").ToString());
                    dic_value.Add("S5", mc8pt.GetValue("S5").ToString());
                    dic_value.Add("S6", mc8pt.GetValue("S6").ToString());
                    dic_value.Add("S7", mc8pt.GetValue("S7").ToString());
                    dic_value.Add("S8", mc8pt.GetValue("S8").ToString());
                    UpdateDictionaryValue(controller.additional_List, key, dic_value);
                }
            }
        }

        /// <summary>
        /// Serializes the sensor names to compact JSON in the form SetAdditionalData accepts, e.g.
        /// {"S1":"Sensor1 Name",...}. Any other key, or a key with no stored entry, gives an empty
        /// string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                if (key == "MC8PT")
                {
                    Dictionary<string, string> mc8pt = (Dictionary<string, string>)controller.additional_List[key];
                    JObject dic_object = new JObject();
                    dic_object.Add("S1", mc8pt["S1"]);
                    dic_object.Add("S2", mc8pt["S2"]);
                    dic_object.Add("S3", mc8pt["S3"]);
                    dic_object.Add("S4", mc8pt["S4"]);
                    dic_object.Add("S5", mc8pt["S5"]);
                    dic_object.Add("S6", mc8pt["S6"]);
                    dic_object.Add("S7", mc8pt["S7"]);
                    dic_object.Add("S8", mc8pt["S8"]);
                    return dic_object.ToString(Formatting.None);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Passes the run or stop request to XProtocolManager.ChangeBit for address 0xF4 with bRun,
        /// along with the "run_handling" resource text and the "Run"/"Stop" labels.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)0xF4, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
