/*
 * Adapts one heat-pump controller model to the program's common protocol interface. It reads
 * running and warning state from the controller's raw data bytes, turns setting writes into log
 * text, and keeps running max, min and sum figures for temperature and humidity, which it later
 * folds into trend items. It also lays out the daily report both in an Excel sheet and on a
 * printed page. The running figures live on the controller in loggingDataForStatus, not in this
 * object; TrendDataLogging must feed them sample by sample before SummaryTrendData reads and
 * clears them. Trend addresses 261 (temperature) and 262 (humidity) tie the trend, Excel and print
 * paths together.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;
using System.Drawing;
namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Excel and print helpers such as SetExcelText, DrawTextWithRect, the fonts, the cell colors
    /// and the report record counts are used unqualified, so they come from
    /// BaseProcessProtocolData.
    /// </summary>
    public class PT_HPDDC400RSylenixInverse_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that the unlocked first check in Instance() sees a fully published
        /// object.
        /// </summary>
        private static volatile PT_HPDDC400RSylenixInverse_V100 _instance = null;
        private static object syncRoot = new object();
        public static PT_HPDDC400RSylenixInverse_V100 Instance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test under syncRoot stops two threads that both saw null from each
            // creating one.
            if (_instance == null) lock (syncRoot) if (_instance == null) _instance = new PT_HPDDC400RSylenixInverse_V100();
            return _instance;
        }
        /// <summary>
        /// Builds the log line for a setting write, and the address picks how value is shown.
        /// Addresses in the first group show the raw value with its unit, so itemName X, value 25
        /// and unit ℃ give "X &lt;changed&gt; : 25℃". An address that is not matched, or a value
        /// that a branch has no case for, returns the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string log = string.Empty;
            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 206:
                case 207:
                case 220:
                case 221:
                case 222:
                case 223:
                case 224:
                case 234:
                case 265:
                case 266:
                    log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 204:
                case 208:
                case 212:
                case 213:
                case 214:
                case 236:
                case 263:
                case 268:
                    // For these addresses zero means the item is switched off, so the localized
                    // unused text replaces the number; any other value prints as number plus unit.
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 215:
                case 216:
                case 217:
                case 218:
                case 219:
                    // Only 0, 1 and 2 are handled, and a value of 3 or more leaves log empty; the
                    // texts for 1 and 2 are hard-coded strings rather than Res2Str lookups.
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        log = string.Format("{0} 변경 : 1스텝", itemName);
                    else if (value == 2)
                        log = string.Format("{0} 변경 : 2스텝", itemName);
                    break;
                // A two-state choice written with hard-coded text; values other than 0 and 1 give
                // an empty string.
                case 235:
                    if (value == 0)
                        log = string.Format("{0} 변경 : A접점", itemName);
                    else if (value == 1)
                        log = string.Format("{0} 변경 : B접점", itemName);
                    break;
                case 237:
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        log = string.Format("{0} 변경 : 사용", itemName);
                    break;
                // Any non-zero value, not only 1, selects the second text.
                case 209:
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                    else
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 264:
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("reverse_cycle"));
                    break;
                case 267:
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    break;
                // These addresses drop through to default with no text, so their writes produce an
                // empty log string.
                case 205:
                case 210:
                case 211:
                case 225:
                case 226:
                case 227:
                case 228:
                case 229:
                case 230:
                case 231:
                case 232:
                case 233:

                default:
                    break;

            }
            return log;
        }

        /// <summary>
        /// Fills items with one entry per set warning bit, keyed 0 to 8, and returns how many were
        /// added; a null list returns -1. Bits are read from bytes 86, 85 and 84 of data. Clearing
        /// items first keeps repeated calls from piling up or throwing on duplicate keys.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();
            ushort AddrBase = 86;
            if ((data[AddrBase] & (1 << 0)) > 0) items.Add(0, "송풍기 점검");
            if ((data[AddrBase] & (1 << 1)) > 0) items.Add(1, "콤프1 점검");
            if ((data[AddrBase] & (1 << 2)) > 0) items.Add(2, "콤프2 점검");
            if ((data[AddrBase] & (1 << 3)) > 0) items.Add(3, "온도센서 점검");
            if ((data[AddrBase] & (1 << 4)) > 0) items.Add(4, "습도센서 이상");
            // Bit 5 of byte 86 is skipped and bit 6 maps to key 5, so the keys stay contiguous
            // while the bits do not.
            if ((data[AddrBase] & (1 << 6)) > 0) items.Add(5, "누수점검 이상");
            AddrBase = 85;
            if ((data[AddrBase] & (1 << 1)) > 0) items.Add(6, "고온 점검");
            AddrBase = 84;
            if ((data[AddrBase] & (1 << 4)) > 0) items.Add(7, "급수 점검");
            if ((data[AddrBase] & (1 << 5)) > 0) items.Add(8, "수위봉결선 확인");

            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of byte 82 alone: 0x01 or 0x03 gives true, and 0x02 gives false.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[82] & (1 << 0)) > 0) return true;
            else return false;
        }

        /// <summary>
        /// Reports a warning whenever any of bytes 83 to 86 is non-zero. This is wider than
        /// CheckWarningData, so byte 83 and the bits that method does not decode still raise the
        /// flag but add no item to its list.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[86] > 0 || data[85] > 0 || data[84] > 0 || data[83] > 0) return true;
            else return false;
        }

        /// <summary>
        /// Folds one sample of each reading into the controller's running figures: slot 0 takes
        /// recent_data[61] and slot 1 takes recent_data[62], each scaled by 0.1, so a raw 253
        /// becomes 25.3. The first sample after a clear (count 0) seeds max, min and sum, so
        /// leftover values are never compared against.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double val;
            int index = 0;//temp
            val = controller.recent_data[61] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            // count rises on both paths, so after n calls it equals n and SummaryTrendData can
            // divide sum by it.
            controller.loggingDataForStatus[index].count++;

            index = 1;//humi
            val = controller.recent_data[62] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            controller.loggingDataForStatus[index].count++;
        }

        /// <summary>
        /// Turns the running figures into trend items and then resets them; a slot with count 0
        /// adds no item. Samples 25.0, 25.3 and 25.0 give max 25.3, min 25.0 and sum 75.3, so avg
        /// is 75.3 / 3 = 25.1 after rounding to one decimal.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems items = new TrendLogItems(controller);
            int index = 0;//temp
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // The fifth argument is recent_data[0] scaled by 0.1 (recent_data[1] for
                // humidity), read at summary time rather than taken from the buffered samples.
                items.AddTrendItem(261, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            index = 1;//humi
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(262, max, avg, min, controller.recent_data[1] * 0.1, true);
            }

            // Clearing after both slots are read starts the next interval at count 0, so the next
            // TrendDataLogging seeds fresh values; the start time is reset to match.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Draws the frame and then the values for one controller in four worksheet columns
        /// starting at column datum. It then moves datum on by 4 so the next controller's block
        /// sits beside this one. Any exception in either step is swallowed and reported as false,
        /// and datum is not advanced in that case.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                datum += 4;
            }
            catch { return false; }


            return true;
        }

        /// <summary>
        /// Describes the same two trend addresses for export: each group pairs a setting entry
        /// (true) with a measured entry (false) for 261 and 262.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string grpTitle = controller.Name;
            ExcelTrendGroup grp = new ExcelTrendGroup(grpTitle,
                new ExcelTrenditems(Res2Str("temper"),new ExcelTrenditem(Res2Str("setting"), 261, true), new ExcelTrenditem(Res2Str("measure"), 261, false)),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem(Res2Str("setting"), 262, true), new ExcelTrenditem(Res2Str("measure"), 262, false))
                );
            return grp;
        }

        /// <summary>
        /// Draws the empty report grid across columns datum to datum+3. Row 4 holds the merged
        /// controller name, row 5 the temperature and humidity group headers, row 6 the four
        /// sub-headers, and rows 7 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT the data cells. GetAddress
        /// takes the row first and the column second.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            string addr = string.Empty;
            int dataum2;

            //add control name
            dataum2 = datum + 3;
            addr = ExcelCellBase.GetAddress(4, datum, 4, dataum2);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10.0f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //add column header
            dataum2 = datum + 0;
            // dataum2 becomes datum+1, so the temperature header spans the first two columns and
            // the humidity header the next two.
            dataum2++;
            addr = ExcelCellBase.GetAddress(5, datum, 5, dataum2);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            addr = ExcelCellBase.GetAddress(5, dataum2 + 1, 5, dataum2 + 2);
            ws.Cells[addr].Merge = true;
            // The humidity header is a hard-coded string, while the temperature header comes from
            // Res2Str.
            SetExcelText(ws, addr, 10.0f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "습도");

            dataum2 = datum;
            addr = ExcelCellBase.GetAddress(6, dataum2);
            SetExcelText(ws, addr, 9.0f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "설정");
            // Each of the four columns is fixed at width 6.63.
            ws.Column(dataum2).Width = 6.63;
            dataum2++;
            addr = ExcelCellBase.GetAddress(6, dataum2);
            SetExcelText(ws, addr, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "측정");
            ws.Column(dataum2).Width = 6.63;
            dataum2++;
            addr = ExcelCellBase.GetAddress(6, dataum2);
            SetExcelText(ws, addr, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "설정");
            ws.Column(dataum2).Width = 6.63;
            dataum2++;
            addr = ExcelCellBase.GetAddress(6, dataum2);
            SetExcelText(ws, addr, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "측정");
            ws.Column(dataum2).Width = 6.63;
            //add border around
            dataum2 = datum + 3;
            // The outer thin border runs from row 4 down to the last data row, which also closes
            // the bottom of the final record.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, dataum2), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, dataum2), ExcelBorderStyle.Thin);

            //add cell line
            //merge header cell
            dataum2 = datum + 3;
            addr = ExcelCellBase.GetAddress(5, datum, 5, dataum2);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            dataum2 = datum;
            dataum2 += 3;
            addr = ExcelCellBase.GetAddress(6, datum, 6, dataum2);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted lines inside each group split setting from measured: a left border on column
            // datum+1 and a right border on column datum+2.
            dataum2 = datum + 1;
            addr = ExcelCellBase.GetAddress(6, dataum2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, dataum2);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            int tmp = 6;
            dataum2 = datum + 2;
            addr = ExcelCellBase.GetAddress(tmp, dataum2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, dataum2);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // A thin right border on datum+1, from row 5 down, separates the temperature pair from
            // the humidity pair.
            dataum2 = datum + 1;
            addr = ExcelCellBase.GetAddress(5, dataum2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, dataum2);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            dataum2 = datum + 3;
            // Stops one short of the record count, so the last data row keeps the outer thin
            // border instead of a dotted one; with a count of N it dots rows 7 to N+5.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, dataum2);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the logged values into the grid. For each record index i whose bSet is true, the
        /// row is 7+i, guide goes to the setting column and avg to the measured column. Temperature
        /// (261) fills columns datum and datum+1, and humidity (262) fills datum+2 and datum+3. A
        /// missing key or a null array leaves those cells blank. Indexes run up to
        /// DAILY_REPORT_TOTAL_RECORD_COUNT-1, so each array needs at least that many entries.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            string addr = string.Empty;
            int datum2 = datum + 0;
            datum2++;

            LogValue[] loggingData;
            if (logValues.ContainsKey(261))
            {
                loggingData = null; logValues.TryGetValue(261, out loggingData);
                if (loggingData != null)
                {
                    for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (loggingData[i].bSet)
                        {
                            addr = ExcelCellBase.GetAddress(i + 7, datum);
                            SetExcelText(ws, addr, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, loggingData[i].guide);
                            addr = ExcelCellBase.GetAddress(i + 7, datum2);
                            SetExcelText(ws, addr, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, loggingData[i].avg);
                        }
                    }
                }
            }

            // Moves to datum+2, the first humidity column.
            datum2++;
            if (logValues.ContainsKey(262))
            {
                loggingData = null;
                if (logValues.TryGetValue(262, out loggingData))
                {
                    if (loggingData != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (loggingData[i].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(i + 7, datum2);
                                SetExcelText(ws, addr, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, loggingData[i].guide);
                                addr = ExcelCellBase.GetAddress(i + 7, datum2 + 1);
                                SetExcelText(ws, addr, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, loggingData[i].avg);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Lists the two trend names in the order GetTrendDataItemAddress maps them, with index 0
        /// temperature and index 1 humidity. Returns -1 for a null list and 2 otherwise.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            return items.Count();
        }

        /// <summary>
        /// 0xFFFF marks an index that has no trend address.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xFFFF;
            if (index == 0) addr = 261;
            else if (index == 1) addr = 262;
            return addr;
        }

        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            byte[] data = null;
            return data;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// Matches the four 50-unit columns that PrintLogData draws.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws one printed page from top 70 down: a 30-high name band, a 20-high group header, a
        /// 20-high setting and measured header, then one 20-high row per record. Temperature fills
        /// the left 100 units and humidity the right 100. Unset records and missing keys still draw
        /// empty boxes, so the grid keeps its shape.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int t = 70;
            int L = GetPrintPageWidth();

            int actual_max_count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The final page can hold a different number of rows, so its count comes from
            // DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE; this test must use PageNo before it is
            // decremented.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) actual_max_count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // PageNo arrives counting from 1 and becomes a zero-based page index here, so page 2
            // reads records starting at DAILY_REPORT_RECORD_COUNT_PER_PAGE. A PageNo of 0 stays 0.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, t, L, 30, mSFAlignmentCenter);
            t += 30;
            DrawTextWithRect("온도", g, mNormalFont, leftOffset, t, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("습도", g, mNormalFont, leftOffset+100, t, 100, 20, mSFAlignmentCenter);
            t += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, t, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, t, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset+100, t, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, t, 50, 20, mSFAlignmentCenter);
            t += 20;

            // Saves the top of the first data row so the humidity columns can restart at the same
            // height after the temperature loop moves t down.
            int tmpt = t;
            LogValue[] loggingData;
            if (logValues.ContainsKey(261))
            {
                loggingData = null; logValues.TryGetValue(261, out loggingData);
                if (loggingData != null)
                {
                    for (int i = 0; i < actual_max_count; i++)
                    {
                        // Record index = row on the page + page index × records per page.
                        if (loggingData[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                        {
                            DrawTextWithRect(loggingData[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, t, 50, 20, mSFAlignmentCenter);
                            DrawTextWithRect(loggingData[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset+50, t, 50, 20, mSFAlignmentCenter);
                        }
                        else
                        {
                            g.DrawRectangle(Pens.Black, leftOffset, t, 50, 20);
                            g.DrawRectangle(Pens.Black, leftOffset + 50, t, 50, 20);
                        }
                        t += 20;
                    }
                }
            }
            else
                for (int i = 0; i < actual_max_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, t, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, t, 50, 20);
                    t += 20;
                }

            // Returns to the top of the data rows for the humidity columns at leftOffset+100.
            t = tmpt;
            if (logValues.ContainsKey(262))
            {
                loggingData = null;
                if (logValues.TryGetValue(262, out loggingData))
                {
                    if (loggingData != null)
                    {
                        for (int i = 0; i < actual_max_count; i++)
                        {
                            if (loggingData[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(loggingData[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset+100, t, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(loggingData[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, t, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, t, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, t, 50, 20);
                            }
                            t += 20;
                        }
                    }
                }
            }
            else
                for (int i = 0; i < actual_max_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, t, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, t, 50, 20);
                    t += 20;
                }
        }

        /// <summary>
        /// InitializeUI runs before the view is returned, so callers get a view that is ready to
        /// show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_HeatPumpSylenixInverseV100(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// Builds the list entry with the two value labels and placeholder readings, which
        /// UpdateUIForControllerItem later replaces.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "온도", "-0℃", "습도", "-0%",
                "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads two signed 16-bit values stored high byte first. The bytes are swapped into
        /// dataTemp because BitConverter reads in the machine's byte order, which is low byte first
        /// on little-endian hosts. For example, packet[125]=0x01 and packet[126]=0x0F give 0x010F =
        /// 271, shown as 27.1℃; 0xFF and 0xF6 give -10, shown as -1.0℃. Bytes 127 and 128 give
        /// humidity the same way.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] dataTemp = new byte[2];
            dataTemp[0] = packet[126];
            dataTemp[1] = packet[125];
            short val = BitConverter.ToInt16(dataTemp, 0);
            item.Value1Current = string.Format("{0:F1}℃", val * 0.1);

            dataTemp[0] = packet[128];
            dataTemp[1] = packet[127];
            val = BitConverter.ToInt16(dataTemp, 0);
            item.Value2Current = string.Format("{0:F1}%", val * 0.1);

            // The running and warning flags are copied from the controller rather than read again
            // from the packet, and receiving a packet is enough to mark the item connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are left entirely to the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        public void RunControl(Controller controller, bool bRun)
        {
            // Starting or stopping is a single bit change at address 239 through XProtocolManager,
            // logged under the localized run_handling label.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 239, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
