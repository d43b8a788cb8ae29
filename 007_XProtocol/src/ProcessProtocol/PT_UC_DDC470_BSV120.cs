/*
 * Serves as the protocol handler for one controller model, run as a single shared instance. It
 * polls holding registers 200–384 in two Modbus function‑3 reads and joins the replies into one
 * buffer per controller. It then reads run and alarm bits and two scaled measurements from that
 * buffer. The same two-entry measurement list drives trend logging, the daily Excel sheet, printed
 * log pages and the monitoring tile, so their columns line up. Writes go out as a run/stop bit
 * change, a clock set, and readable messages for changed setting registers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Util;
using Common;
using XControls;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common.ExcelDraw;

using XProtocol;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Shared per-model handler: all state lives in the polling and measurement lists built once in
    /// the private constructor; per-device data is carried by the Controller passed into each call.
    /// </summary>
    class PT_UC_DDC470_BSV120 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes the fully built object visible to other threads before they can see a
        /// non-null reference in the unlocked first check.
        /// </summary>
        private static volatile PT_UC_DDC470_BSV120 _instance = null;
        private static object syncRoot = new object();
        public static PT_UC_DDC470_BSV120 Instance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both passed the outer test from each building
            // one.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC_DDC470_BSV120();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Private so Instance() is the only way to obtain the handler.
        /// </summary>
        private PT_UC_DDC470_BSV120()
        {
            // Two consecutive reads: 100 registers from 200 (200–299) and 85 from 300 (300–384).
            // Buffered back to back, they make register N sit at word N − 200, which is why other
            // methods subtract 200 from addresses.
            _polling = new List<PollingItem>();
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 300, Quantity = 85 });

            // Order matters: a position in this list is the trend index used by TrendDataLogging
            // and SummaryTrendData and the column order in Excel and print output.
            _mi = new List<MeasurementItem>();
            // Raw register values are scaled by Multiply, so a raw 253 becomes 25.3 in the given
            // unit.
            _mi.Add(new MeasurementItem() { Address = 213, Name = "현재온도", Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 214, Name = "현재습도", Unit = "%", Multiply = 0.1 });
        }

        /// <summary>
        /// Builds the log text for a write to one setting register, as "name changed : value", with
        /// address-specific wording for special values. An address not listed, or a value not
        /// covered in its case, returns the empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                // Plain numeric settings: the value is shown as-is, followed by the unit.
                case 215:
                case 217:
                case 219:
                case 334:
                case 335:
                case 336:
                case 337:
                case 338:
                case 339:
                case 343:
                case 344:
                case 346:
                case 347:
                case 350:
                case 356:
                case 364:
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these addresses 0 means the setting is disabled and is shown as the "unused"
                // resource text instead of a number.
                case 260:
                case 261:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 317:
                case 318:
                case 319:
                case 320:
                case 321:
                case 348:
                case 349:
                case 362:
                case 363:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Like the 0-means-unused group, but -1 is shown as the literal "LP" text.
                case 322:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == -1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP");
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Two-way mode choice: 0 selects one resource label, and any other value selects
                // the other.
                case 328:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // Only 0 and 1 have labels; any other value leaves the message empty.
                case 330:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "냉방제습");
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "제습출력");
                    break;
                case 326:
                case 327:
                case 331:
                case 345:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Only 0 and 1 have labels; other values give an empty message.
                case 332:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "온습도");
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "온도");
                    break;
                // Here the disabled marker is -201, not 0, so 0 is shown as an ordinary value with
                // its unit.
                case 358:
                case 359:
                    if (value == -201)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Values 1 to 7 each map to a fixed day label, starting from 1; 0 or values above
                // 7 give an empty message.
                case 268:
                    if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "일요일");
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "월요일");
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "화요일");
                    else if (value == 4)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "수요일");
                    else if (value == 5)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "목요일");
                    else if (value == 6)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "금요일");
                    else if (value == 7)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "토요일");
                    break;
                // Shared selector for these four registers: values 0 to 5 map to fixed labels,
                // anything else gives an empty message.
                case 296:
                case 297:
                case 298:
                case 299:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "냉방비례");
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "난방비례");
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "가습비례");
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "제습비례");
                    else if (value == 4)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "온도레코드");
                    else if (value == 5)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "습도레코드");
                    break;
                case 357:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "개별정지");
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "전체정지");
                    break;
                // Values 0 to 3 have labels; 0 is shown with a fixed label rather than the
                // "unused" resource text used elsewhere.
                case 340:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "사용안함");
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "히터");
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "자연");
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "핫가스");
                    break;
                // Values 0 to 4 have labels; other values give an empty message.
                case 341:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "주기");
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "온도");
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "주기온도");
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "콤프적산");
                    else if (value == 4)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "입력");
                    break;
                case 342:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "시간");
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "온도");
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "시간온도");
                    break;
                case 329:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "편차");
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "듀얼");
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "동시");
                    break;
            }

            return str;
        }

        /// <summary>
        /// Fills items with one entry per active alarm bit in registers 245 and 246 and returns how
        /// many were found. It returns -1 when items is null; the keys are fixed item indexes, not
        /// bit numbers.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first so the fixed keys below can't collide with entries from an earlier
            // call.
            items.Clear();

            // Register 245 holds the first alarm word; bits 0–5 map straight to keys 0–5.
            int warning = CalAddress.mGetConverterAddrToUInt16(data, 245);

            if ((warning & 0x0001) > 0)
                items.Add(0, "FAN1점검");

            if (((warning >> 1) & 0x0001) > 0)
                items.Add(1, "FAN2점검");

            if (((warning >> 2) & 0x0001) > 0)
                items.Add(2, "콤프1");

            if (((warning >> 3) & 0x0001) > 0)
                items.Add(3, "콤프2");

            if (((warning >> 4) & 0x0001) > 0)
                items.Add(4, "히터");

            if (((warning >> 5) & 0x0001) > 0)
                items.Add(5, "가습");

            // Bit 6 is not checked, so from here the key is the bit number minus one: bit 7 gives
            // key 6 and bit 15 gives key 14.
            if (((warning >> 7) & 0x0001) > 0)
                items.Add(6, "역상");

            if (((warning >> 8) & 0x0001) > 0)
                items.Add(7, "LP1");

            if (((warning >> 9) & 0x0001) > 0)
                items.Add(8, "LP2");

            if (((warning >> 10) & 0x0001) > 0)
                items.Add(9, "제습점검");

            if (((warning >> 11) & 0x0001) > 0)
                items.Add(10, "LP1불안정");

            if (((warning >> 12) & 0x0001) > 0)
                items.Add(11, "LP2불안정");

            if (((warning >> 13) & 0x0001) > 0)
                items.Add(12, "저온");

            if (((warning >> 14) & 0x0001) > 0)
                items.Add(13, "고온");

            if (((warning >> 15) & 0x0001) > 0)
                items.Add(14, "저습");


            // Second alarm word (register 246): bits 0–4 continue the numbering as keys 15–19;
            // higher bits are ignored.
            warning = CalAddress.mGetConverterAddrToUInt16(data, 246);

            if ((warning & 0x0001) > 0)
                items.Add(15, "실내온도센서");

            if (((warning >> 1) & 0x0001) > 0)
                items.Add(16, "실내습도센서");

            if (((warning >> 2) & 0x0001) > 0)
                items.Add(17, "제상센서");

            if (((warning >> 3) & 0x0001) > 0)
                items.Add(18, "품온온도센서");

            if (((warning >> 4) & 0x0001) > 0)
                items.Add(19, "토출센서");

            return items.Count();
        }

        /// <summary>
        /// The running flag is bit 0 of the second byte of register 244. Modbus registers are
        /// big-endian, so that is the least significant bit of the word.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(244);

            if ((data[address + 1] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when either byte of register 245 is non-zero, meaning any of its 16
        /// bits. It does not look at register 246, which CheckWarningData also reads.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(245);

            if (data[address] > 0 || data[address + 1] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample per measurement item to the controller's accumulation buffers; index is
        /// the item's list position and is incremented even when a sample is skipped, so slots stay
        /// aligned.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            int index = 0;
            foreach (var it in _mi)
            {
                // Conditional items are sampled only while the register at UseAddress holds
                // UseValue; the -200 converts a register number to a word index in recent_data.
                if (it.CheckUsing)
                {
                    if (controller.recent_data[it.UseAddress - 200] == it.UseValue)
                    {
                        AccumTrend(controller, it.Address - 200, it.Multiply, index);
                    }
                }
                else
                {
                    AccumTrend(controller, it.Address - 200, it.Multiply, index);
                }
                index++;
            }
        }

        /// <summary>
        /// Turns the accumulated samples into one TrendLogItems, then empties the buffers. Each
        /// call ends a logging period, so it should run only once per period, after
        /// TrendDataLogging has gathered samples.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            TrendLogItems tli = new TrendLogItems(controller);

            int index = 0;

            foreach (var it in _mi)
            {
                // When an item has a setting value, that setting is read from recent_data and
                // always scaled by 0.1, whatever the item's own Multiply; otherwise 0 is passed
                // with the flag false.
                StatTrendData(controller, tli, it.Address,
                                                index,
                                                MultiplyToRoundNumber(it.Multiply),
                                                it.UseSettingValue ? (double)controller.recent_data[it.SettingAddress - 200] * 0.1 : 0,
                                                it.UseSettingValue);
                index++;
            }

            // Resetting the buffer and start time here starts the next period; without it, samples
            // from the closed period would count again.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tli;
        }

        /// <summary>
        /// Writes this controller's block of the daily sheet starting at column datum, then moves
        /// datum past the block so the caller can place the next controller beside it. Any
        /// exception makes it return false, and datum then keeps its starting value.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Each item takes two columns when it has a setting value and one otherwise; this
                // must match the layout and data methods below.
                foreach (var it in _mi)
                {
                    if (it.UseSettingValue)
                        datum = datum + 2;
                    else
                        datum = datum + 1;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Draws the headers and borders for this controller's columns: the name merged across row
        /// 4, item names in row 5, setting/measure labels in row 6, and data rows from 7 downward.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int cell = 0;
            String str = String.Empty;
            int item_count = 0;

            // item_count becomes the offset of the last column: two one-column items give 2, minus
            // 1 is 1, so the block spans datum to datum+1.
            foreach (var it in _mi)
            {
                item_count += it.UseSettingValue ? 2 : 1;
            }
            item_count -= 1;

            cell = datum + item_count;

            // EPPlus GetAddress takes (fromRow, fromCol, toRow, toCol), so this is row 4 across
            // the whole block.
            str = ExcelCellBase.GetAddress(4, datum, 4, cell);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // 항목명
            cell = datum;
            foreach (var it in _mi)
            {
                // C# evaluates arguments left to right, so the start column is read before ++cell
                // moves the end one column right for a two-column item; the cell++ below then
                // moves past that item.
                str = ExcelCellBase.GetAddress(5, cell, 5, it.UseSettingValue ? ++cell : cell);
                ws.Cells[str].Merge = true;
                SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, it.Name);
                cell++;
            }

            cell = datum;
            foreach (var it in _mi)
            {
                // For two-column items the setting column comes first, then the measurement
                // column; both are set to width 9.
                if (it.UseSettingValue)
                {
                    str = ExcelCellBase.GetAddress(6, cell);
                    SetExcelText(ws, str, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(cell).Width = 9;
                    cell++;
                }

                str = ExcelCellBase.GetAddress(6, cell);
                SetExcelText(ws, str, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(cell).Width = 9;
                cell++;
            }

            cell = datum + item_count;
            // Thin outline around rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across the block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, cell), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, cell), ExcelBorderStyle.Thin);

            cell = datum + item_count;
            str = ExcelCellBase.GetAddress(5, datum, 5, cell);
            ws.Cells[str].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            cell = datum;
            cell += item_count;
            str = ExcelCellBase.GetAddress(6, datum, 6, cell);
            ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            cell = datum;
            str = ExcelCellBase.GetAddress(6, cell, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, cell);
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column left of datum and adding each item's width lands cell on the
            // item's last column, which gets the thin right border that separates items.
            cell = datum - 1;
            foreach (var it in _mi)
            {
                cell += it.UseSettingValue ? 2 : 1;
                str = ExcelCellBase.GetAddress(5, cell, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, cell);

                ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                // The dotted left border marks the split between a two-column item's setting and
                // measurement columns.
                if (it.UseSettingValue)
                    ws.Cells[str].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            cell = datum + item_count;
            // Dotted lines under data rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the last row
            // is left out because the outline already draws its bottom edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                str = ExcelCellBase.GetAddress(i + 7, datum, i + 7, cell);
                ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes logged values column by column, in the same order and widths as the layout; datum
        /// is a local copy, so the caller's position is not moved here.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            foreach (var it in _mi)
            {
                ExcelPrintLogValues(ws, logValues, it.Address, datum, it.UseSettingValue);

                if (it.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }

        /// <summary>
        /// Builds the export description: one group named after the controller with one entry per
        /// item, holding a measurement and, if the item has one, a setting value read from the same
        /// address with the flag set true.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup etg = new ExcelTrendGroup();

            etg.GroupTitle = controller.Name;

            ExcelTrenditems eti = null;

            foreach (var it in _mi)
            {
                if (it.UseSettingValue)
                    eti = new ExcelTrenditems(it.Name, new ExcelTrenditem(Res2Str("measure"), it.Address, false), new ExcelTrenditem(Res2Str("setting"), it.Address, true));
                else
                    eti = new ExcelTrenditems(it.Name, new ExcelTrenditem(Res2Str("measure"), it.Address, false));

                etg.list.Add(eti);
            }

            return etg;
        }

        /// <summary>
        /// Lists item names in list order, so a name's position matches the index for
        /// GetTrendDataItemAddress; it returns -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            foreach (var it in _mi)
            {
                items.Add(it.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // An index at or past the end returns 0xFFFF instead of throwing.
            if (_mi.Count <= index)
                return 0xFFFF;

            return _mi[index].Address;
        }

        public int GetPollingDataCount()
        {
            // -1 is returned when there is exactly one poll; this model has two, so it returns 2.
            return _polling.Count == 1 ? -1 : _polling.Count;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            if (index >= _polling.Count)
                return null;

            return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
        }

        /// <summary>
        /// Accepts one Modbus function‑3 reply for the poll at controller.DataBufferingCount and
        /// returns true only when the second reply completes the buffer. A reply of the wrong
        /// length clears the buffer and returns false.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // A function‑3 reply is id, function and byte count (3 bytes), then 2 bytes per
            // register, then a 2-byte CRC: 100 registers give 205 bytes and 85 give 175.
            int length_of_packet = _polling[controller.DataBufferingCount].Quantity * 2 + 5;
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is stored from byte 0 with its header and without the CRC, so
                // register data begins 3 bytes in.
                if (length == length_of_packet)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == length_of_packet)
                {
                    // Later replies skip their 3-byte header so their register data follows
                    // straight after the first block's data.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }

                controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// 50 units per column: 100 for an item with a setting value and 50 otherwise, so the two
        /// plain items here give 100; PrintLogData uses the same widths.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int result = 0;
            foreach (var it in _mi)
            {
                if (it.UseSettingValue)
                    result += 100;
                else
                    result += 50;
            }

            return result;
        }

        /// <summary>
        /// Draws this controller's block on a printed log page at leftOffset: a 30-high title, a
        /// 20-high row of item names, a 20-high setting/measure row, then the data from y = 140.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int sub_leftOffset = 0;
            int topOffset = 70;

            int total_width = GetPrintPageWidth();
            int ln_width = 50;
            int subject_cell_width = ln_width * 2;
            int short_height = 20;
            int short_2height = 30;

            // 제목
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, total_width, short_2height, mSFAlignmentCenter);
            topOffset += short_2height;


            // Item name cells span both columns of a two-column item, so they line up with the
            // label row below.
            foreach (var it in _mi)
            {
                if (it.UseSettingValue)
                {
                    DrawTextWithRect(it.Name, g, mNormalFont, leftOffset + sub_leftOffset, topOffset, subject_cell_width, short_height, mSFAlignmentCenter);
                    sub_leftOffset += subject_cell_width;
                }
                else
                {
                    DrawTextWithRect(it.Name, g, mNormalFont, leftOffset + sub_leftOffset, topOffset, ln_width, short_height, mSFAlignmentCenter);
                    sub_leftOffset += ln_width;
                }
            }
            topOffset += short_height;

            //항목명
            sub_leftOffset = 0;
            foreach (var it in _mi)
            {
                if (it.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + sub_leftOffset, topOffset, ln_width, short_height, mSFAlignmentCenter);
                    sub_leftOffset += ln_width;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + sub_leftOffset, topOffset, ln_width, short_height, mSFAlignmentCenter);
                    sub_leftOffset += ln_width;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + sub_leftOffset, topOffset, ln_width, short_height, mSFAlignmentCenter);
                    sub_leftOffset += ln_width;
                }
            }
            topOffset += short_height;


            // leftOffset is advanced locally after each item, so every item's data is drawn under
            // its own header.
            foreach (var it in _mi)
            {
                PrintLogDataItem(g, it.Address, logValues, leftOffset, topOffset, it.UseSettingValue, PageNo);

                if (it.UseSettingValue)
                    leftOffset += subject_cell_width;
                else
                    leftOffset += ln_width;
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialised here before it is returned, so callers get it ready to use.
            BaseDetailView bdv = new DV_UC_DDC470_BS_V120(controller);
            bdv.InitializeUI();

            return bdv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "현재온도", "℃", "현재습도", "%", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Updates the monitoring tile from a reply buffer: registers 213 and 214 are read as
        /// signed 16-bit values and scaled by 0.1, so raw -35 shows as "-3.5℃" and 253 as "25.3℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 value;

            value = CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value2Current = string.Format("{0:F1}%", value * 0.1);

            item.IsShowValue1 = true;
            item.IsShowValue2 = true;
            item.IsShowValue3 = false;
            item.IsShowValue4 = false;
            item.ShowDefrosting = true;

            // Run and warning states come from the controller's stored flags, not from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Sends a run/stop change as a bit change on register 244, the register whose bit
        /// CheckControllerIsRunning reads.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Writes the PC clock into registers 200–205 with one function‑16 request: hour, minute,
        /// second, day, month, and the year as an offset from 2000.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
            DateTime now = DateTime.Now;
            byte[] sendBuffer = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });
            // If no packet is built, nothing is queued.
            if (sendBuffer == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, sendBuffer, sendBuffer.Length);
        }
    }
}
