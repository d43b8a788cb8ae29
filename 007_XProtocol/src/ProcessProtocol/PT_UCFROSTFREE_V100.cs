/*
 * Implements the protocol handling for one controller model as a lazily created singleton. Its
 * private constructor builds two lists once, and the other methods share them: the polling blocks
 * (registers 200–299 and 300–353, read with function 3) and the measurement items taken from
 * registers 211–213 and 225–226. CheckRecvData checks each reply against the current polling block
 * and buffers it into the controller. Several methods then read that data back through
 * controller.recent_data, indexed by register number minus 200. Status and alarm bits come from
 * registers 256–258, and commands write register 256 for run/stop and registers 200–205 for the
 * clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Common;
using Util;
using OfficeOpenXml;
using OfficeOpenXml.Style;

using System.Drawing;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// All per-model decoding rules live here, while the inherited base supplies _polling, _mi and
    /// helpers such as Res2Str, MakePollingData, AccumTrend and the Excel and print drawing
    /// routines called below.
    /// </summary>
    class PT_UCFROSTFREE_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes the reference written inside the lock visible to threads that read it in
        /// the unlocked first check.
        /// </summary>
        private static volatile PT_UCFROSTFREE_V100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test under syncRoot stops two threads that both saw null from each constructing an
        /// instance.
        /// </summary>
        public static PT_UCFROSTFREE_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCFROSTFREE_V100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Private, so Instance() is the only way to obtain the object, and the lists filled here
        /// are built once per process.
        /// </summary>
        private PT_UCFROSTFREE_V100()
        {
            _polling = new List<PollingItem>();
            // Each block's quantity sets the expected reply length in CheckRecvData: 100 registers
            // here and 54 in the next block, so registers 200 through 353 are covered in two
            // requests.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 300, Quantity = 54 });

            // Addresses are absolute register numbers, and the trend code subtracts 200 to index
            // recent_data, so every Address must lie inside the polled range. Multiply 0.1 turns a
            // raw count such as 235 into 23.5.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem { Address = (ushort)(211), Name = "현재온도",      Unit = "℃", Multiply = 0.1});
            _mi.Add(new MeasurementItem { Address = (ushort)(212), Name = "흡입온도",      Unit = "℃", Multiply = 0.1});
            _mi.Add(new MeasurementItem { Address = (ushort)(213), Name = "토출온도",      Unit = "℃", Multiply = 0.1});
            _mi.Add(new MeasurementItem { Address = (ushort)(225), Name = "고압",          Unit = "bar", Multiply = 0.1});
            _mi.Add(new MeasurementItem { Address = (ushort)(226), Name = "저압",          Unit = "bar", Multiply = 0.1});
        }

        #region #.Protocol Etc
        /// <summary>
        /// Builds the event-log text for a changed setting, chosen by register address. An address
        /// in none of the case lists, or an enumerated value outside its listed codes, yields an
        /// empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string retValue = string.Empty;

            switch (address)
            {
                // These settings use 0 as the disabled marker: value 0 prints the unused text,
                // while 5 with unit ℃ prints the name, the changed text and 5℃, with no space
                // before the unit.
                case 262 :      case 264 :      case 267 :      case 268 :
                case 269 :      case 270 :      case 271 :      case 272 :
                case 273 :      case 275 :      case 278 :      case 279 :
                case 280 :      case 281 :      case 283 :      case 284 :
                case 285 :      case 288 :      case 289 :      case 290 :
                case 319 :      case 320 :      case 321 :      case 322 :
                case 323 :      case 324 :      case 325 :      case 326 :
                case 327 :      case 328 :      case 329 :      case 331 :
                case 338 :
                    if (value == 0)
                        retValue = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retValue = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Here the disabled marker is -50.1 instead of 0, so 0 is a real setting; the
                // exact double comparison matches only when the caller passes exactly -50.1.
                case 332 :      case 333 :      case 334 :      case 335 :
                case 339 :      case 341 :
                    if (value == -50.1)
                        retValue = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retValue = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // These two registers use -11 as their disabled marker.
                case 336 :      case 337 :
                    if (value == -11)
                        retValue = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retValue = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Plain numeric settings with no disabled marker, so the value and unit are always
                // printed.
                case 261 :      case 263 :      case 265 :      case 266 :
                case 292 :      case 293 :      case 295 :      case 296 :
                case 300 :      case 301 :      case 302 :      case 304 :
                case 305 :      case 340 :
                    retValue = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Enumerated mode with codes 0, 1 and 2 mapped to fixed labels; any other code
                // leaves retValue empty.
                case 291 :
                    if (value == 0)
                        retValue = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "자동");
                    else if (value == 1)
                        retValue = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "수동");
                    else if (value == 2)
                        retValue = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "교반");
                    break;

                // Two-state codes 0 and 1 with fixed labels; any other value gives an empty
                // string.
                case 286 :      case 287 :
                    if (value == 0)
                        retValue = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "정지");
                    else if (value == 1)
                        retValue = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "운전");
                    break;

                // Registers 294 and 297 follow the same two-code pattern, each with its own
                // labels.
                case 294 :
                    if (value == 0)
                        retValue = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "상온");
                    else if (value == 1)
                        retValue = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "저온");
                    break;

                case 297 :
                    if (value == 0)
                        retValue = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "적산");
                    else if (value == 1)
                        retValue = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "교번");
                    break;

                // Register 298 uses the shared used and unused resource texts, and
                // UpdateUIForControllerItem shows the pressure pair only while this register
                // equals 1.
                case 298 :
                    if (value == 0)
                        retValue = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retValue = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// Rebuilds items from alarm registers 257 and 258 and returns the number of active alarms,
        /// or -1 when items is null. Keys are bit numbers across both words: bit n of 257 gives key
        /// n, and bit n of 258 gives key 16 + n. For example, 257 = 0x0021 and 258 = 0 give keys 0
        /// and 5 and a return of 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first drops earlier results and lets Add succeed, since Dictionary.Add
            // throws on a key that is already present.
            items.Clear();

            int address = Util.CalAddress.mGetConverterAddrToUInt16(data, 257);
            if ((address & 0x0001) > 0)
                items.Add(0, "AI1 제어온도센서");
            if ((address & 0x0002) > 0)
                items.Add(1, "AI2 흡입온도센서");
            if ((address & 0x0004) > 0)
                items.Add(2, "AI3 토출온도센서");
            // Bit 0x0008 is not tested, so key 3 never appears and the keys jump from 2 to 4.
            if ((address & 0x0010) > 0)
                items.Add(4, "쿨러팬");
            if ((address & 0x0020) > 0)
                items.Add(5, "콤프");
            if ((address & 0x0040) > 0)
                items.Add(6, "저압입력");
            if ((address & 0x0080) > 0)
                items.Add(7, "고압입력");
            if ((address & 0x0100) > 0)
                items.Add(8, "핫가스 콤프");
            if ((address & 0x0200) > 0)
                items.Add(9, "바디콤프1");
            if ((address & 0x0400) > 0)
                items.Add(10, "바디콤프2");
            if ((address & 0x0800) > 0)
                items.Add(11, "가이드콤프");
            if ((address & 0x1000) > 0)
                items.Add(12, "응축기팬1");
            if ((address & 0x2000) > 0)
                items.Add(13, "응축기팬2");
            if ((address & 0x4000) > 0)
                items.Add(14, "보상히터 과열");
            if ((address & 0x8000) > 0)
                items.Add(15, "저압불안정경보");

            // Only the low ten bits of register 258 are tested, giving keys 16 through 25.
            address = Util.CalAddress.mGetConverterAddrToUInt16(data, 258);
            if ((address & 0x0001) > 0)
                items.Add(16, "제어저온경보");
            if ((address & 0x0002) > 0)
                items.Add(17, "제어고온경보");
            if ((address & 0x0004) > 0)
                items.Add(18, "흡입저온경보");
            if ((address & 0x0008) > 0)
                items.Add(19, "흡입고온경보");
            if ((address & 0x0010) > 0)
                items.Add(20, "저압경보");
            if ((address & 0x0020) > 0)
                items.Add(21, "고압경보");
            if ((address & 0x0040) > 0)
                items.Add(22, "콤프정지온도");
            if ((address & 0x0080) > 0)
                items.Add(23, "SPGF 통신경보");
            if ((address & 0x0100) > 0)
                items.Add(24, "SPGF 고압경보");
            if ((address & 0x0200) > 0)
                items.Add(25, "SPGF 저압경보");

            return items.Count();
        }

        /// <summary>
        /// mGetConverterAddressPos gives the byte offset of register 256 in data, and the running
        /// flag is mask 0x02 in the byte after that offset.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int nByte = Util.CalAddress.mGetConverterAddressPos(256);
            if ((data[nByte + 1] & 0x02) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Any non-zero byte among the four starting at register 257's offset counts as a warning.
        /// Those bytes are the two 16-bit alarm registers, so bits that CheckWarningData does not
        /// name still raise the warning while its list stays empty.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int nByte = Util.CalAddress.mGetConverterAddressPos(257);
            if (data[nByte] > 0 || data[nByte + 1] > 0 || data[nByte + 2] > 0 || data[nByte + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample per measurement item to the controller's trend accumulators, passing the
        /// item's position in _mi as the slot index.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int index = 0;

            foreach (var item in _mi)
            {
                // A conditional item is sampled only while the register at UseAddress holds
                // UseValue; otherwise its sample is skipped for this call.
                if (item.CheckUsing)
                {
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        AccumTrend(controller, item.Address - 200, item.Multiply, index);
                    }
                }
                else
                {
                    AccumTrend(controller, item.Address - 200, item.Multiply, index);
                }

                // index advances even for a skipped item, so slot numbers stay tied to list
                // position and match SummaryTrendData and GetTrendDataItemAddress.
                index++;
            }
        }

        /// <summary>
        /// Turns the accumulated samples into one summary entry per item, then starts a new logging
        /// period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems tli = new TrendLogItems(controller);
            int index = 0;

            foreach (var item in _mi)
            {
                // The setting value is read raw from recent_data and scaled by a fixed 0.1, not by
                // item.Multiply; items without a setting pass 0.
                StatTrendData(controller, tli, item.Address, index, MultiplyToRoundNumber(item.Multiply)
                    , item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0
                    , item.UseSettingValue);

                index++;
            }
            // The buffer is emptied and the period start reset only after every item's statistics
            // are taken, so the next summary covers only samples logged from this moment on.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tli;
        }
        #endregion
        
        #region #.Excel Data Report
        /// <summary>
        /// Writes one controller's block of the daily report starting at column datum, then
        /// advances datum past the columns used so consecutive controllers sit side by side. Any
        /// exception yields false and leaves datum unchanged, because the advance is the last step.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);

                ExcelPrintDataForDaily(worksheet, datum, log);

                // Advances by 2 columns (setting plus measure) or 1 (measure only). This needs an
                // item named "현재온도"; without one, FirstOrDefault returns null and the catch turns
                // the failure into false.
                if (_mi.Where(x => x.Name == "현재온도").FirstOrDefault().UseSettingValue)
                    datum = datum + 2;
                else
                    datum = datum + 1;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// EPPlus GetAddress takes row before column, so datum and rearRows are column numbers. Row
        /// 4 holds the merged controller name, row 5 the item name, row 6 the setting and measure
        /// headers, and rows 7 onward the data rows.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int thisPos = 0;
            string thisCell = string.Empty;

            // Only the item named "현재온도" gets report columns; the other measurement items are not
            // laid out.
            var preJobs = _mi.Where(m => m.Name == "현재온도").ToList();
            int currentRows = 0;
            foreach (var item in preJobs)
            {
                // Each item needs 2 columns with a setting value and 1 without, and subtracting 1
                // turns the total into the offset of the last column. For example, one item with a
                // setting gives 2 - 1 = 1, so the block spans datum to datum + 1.
                currentRows = currentRows + (item.UseSettingValue ? 2 : 1);
            }
            if (currentRows > 0)
                currentRows = currentRows - 1;

            int rearRows = datum + currentRows;

            // The controller name is merged across every column of the block in row 4.
            thisCell = ExcelCellBase.GetAddress(4, datum, 4, rearRows);
            ws.Cells[thisCell].Merge = true;
            SetExcelText(ws, thisCell, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            thisPos = datum;
            foreach (var item in preJobs)
            {
                int startPos = thisPos;
                // With a setting, the item name is merged over two columns; thisPos then ends on
                // the item's last column before stepping on to the next item.
                if (item.UseSettingValue)
                    thisPos++;
                thisCell = ExcelCellBase.GetAddress(5, startPos, 5, thisPos);
                ws.Cells[thisCell].Merge = true;
                SetExcelText(ws, thisCell, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                thisPos++;
            }

            thisPos = datum;
            foreach (var item in preJobs)
            {
                if (item.UseSettingValue)
                {
                    // The setting header goes left of the measure header, and each header column
                    // gets width 9.
                    thisCell = ExcelCellBase.GetAddress(6, thisPos);
                    SetExcelText(ws, thisCell, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(thisPos).Width = 9;
                    thisPos++;
                }

                thisCell = ExcelCellBase.GetAddress(6, thisPos);
                SetExcelText(ws, thisCell, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(thisPos).Width = 9;
                thisPos++;
            }

            if (currentRows < 0)
                return;

            rearRows = datum + currentRows;
            // Thin outline through the four corner cells of the block, from row 4 down to the last
            // data row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rearRows)
                , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rearRows),
                ExcelBorderStyle.Thin);

            thisCell = ExcelCellBase.GetAddress(5, datum, 5, rearRows);
            ws.Cells[thisCell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[thisCell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            thisCell = ExcelCellBase.GetAddress(6, datum, 6, rearRows);
            ws.Cells[thisCell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted right edge on column datum from the header row to the last data row. It is
            // drawn before the per-item borders below, which overwrite it with a thin line when
            // column datum is also an item's last column.
            thisCell = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[thisCell].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one before datum, adding 2 or 1 lands thisPos on each item's last column,
            // whose right edge becomes a thin divider between items; with a setting, that measure
            // column also gets a dotted left edge.
            thisPos = datum - 1;
            foreach (var item in preJobs)
            {
                thisPos = thisPos + (item.UseSettingValue ? 2 : 1);
                thisCell = ExcelCellBase.GetAddress(5, thisPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, thisPos);
                ws.Cells[thisCell].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue)
                    ws.Cells[thisCell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            // Dotted bottom lines go on data rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // leaving the last data row to the outline.
            for (thisPos = 0; thisPos < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); thisPos++)
            {
                thisCell = ExcelCellBase.GetAddress(7 + thisPos, datum, 7 + thisPos, rearRows);
                ws.Cells[thisCell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows for the same items and column order as the layout. datum is a local
        /// copy here, so ExcelPrintData advances the caller's counter itself.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            var preJobs = _mi.Where(m => m.Name == "현재온도").ToList();
            foreach (var item in preJobs)
            {
                // The last argument tells the printer whether a setting column precedes the
                // measure column, and the column counter then moves by the same 2 or 1 as the
                // layout.
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue)
                    datum = datum + 2;
                else
                    datum++;
            }
        }
        #endregion
        
        #region #. Trend Items
        /// <summary>
        /// Describes the trend chart for the "현재온도" item only: a measure series, plus a second
        /// series on the same address with the setting flag set when the item has a setting value.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup retValue = new Common.ExcelDraw.ExcelTrendGroup();
            retValue.GroupTitle = controller.Name;

            var jobs = _mi.Where(m => m.Name == "현재온도").ToList();
            foreach (var job in jobs)
            {
                Common.ExcelDraw.ExcelTrenditems item = null;
                if (job.UseSettingValue)
                    item = new Common.ExcelDraw.ExcelTrenditems(job.Name, new Common.ExcelDraw.ExcelTrenditem[] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), job.Address, false), new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), job.Address, true) });
                else
                    item = new Common.ExcelDraw.ExcelTrenditems(job.Name, new Common.ExcelDraw.ExcelTrenditem[] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), job.Address, false) });
                
                retValue.list.Add(item);
            }

            return retValue;
        }

        /// <summary>
        /// Lists every measurement item name in _mi order, so a list position equals the index
        /// GetTrendDataItemAddress accepts; returns -1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            foreach (var item in _mi)
            {
                items.Add(item.Name);
            }

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF marks an index past the end of _mi.
            if (_mi.Count <= index)
                return (UInt16)0xFFFF;

            return _mi[index].Address;
        }
        #endregion

        #region #. Polling & Receive
        public int GetPollingDataCount()
        {
            // Returns -1 when only one polling block is defined, otherwise the block count; with
            // the two blocks set in the constructor it returns 2.
            return _polling.Count == 1 ? -1 : _polling.Count;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            // Builds the request for one polling block from its function, start register and
            // quantity; an index past the end gives null.
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            return null;
        }

        /// <summary>
        /// controller.DataBufferingCount selects which polling block the packet answers. The method
        /// returns true only when a reply after the first is accepted.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // The expected length is 2 bytes per register plus 5: 100 registers give 205 bytes and
            // 54 give 113.
            int recvLength = (_polling[controller.DataBufferingCount].Quantity * 2) + 5;

            if (controller.DataBufferingCount == 0)
            {
                // The first reply is buffered from offset 0 with length - 2, keeping its leading 3
                // bytes. A wrong length discards the whole buffer, so a partial set is never
                // completed.
                if (length == recvLength)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == recvLength)
                {
                    // Later replies are buffered from offset 3, skipping their leading 3 bytes so
                    // the register data follows on from the first block.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                
                // A length mismatch on a later reply also drops everything buffered so far.
                controller.ClearDataBuffer();
            }

            return false;
        }
        #endregion

        #region #.Printing
        /// <summary>
        /// Each item takes 50 units of width, or 100 when it has a setting value; five items
        /// without settings give 250.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int pageWidth = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                    pageWidth += 100;
                else
                    pageWidth += 50;
            }

            return pageWidth;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int itemCount = 0;
            int positionY = 70;
            int pageWidth = GetPrintPageWidth();
            int defaultWidth = 50;
            int dualWidth = defaultWidth * 2;
            int defaultHeight = 20;
            int titleHeight = 30;

            // The controller name is drawn as a centered title across the full page width, and
            // positionY then moves below it.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, positionY, pageWidth, titleHeight, mSFAlignmentCenter);
            positionY += titleHeight;

            foreach (var item in _mi)
            {
            }
        }
        #endregion
        
        #region Detail view
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            var retVal = new DetailView.DV_UCFROSTFREEV100(controller);
            // InitializeUI runs before the view is returned, so callers receive a built view.
            retVal.InitializeUI();
            return retVal;
        }
        #endregion

        #region Dashboard & FloorPlanPanel View
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Four labelled value slots with empty initial values; UpdateUIForControllerItem fills
            // Value1Current through Value4Current in this same order.
            return new XControls.ControllerItem(controller.ConverterID,
                                                controller.ID,
                                                controller.Name,
                                                "제어온도", "",
                                                "흡입온도", "",
                                                "토출온도", "",
                                                "고압/저압", "",
                                                4,
                                                false,
                                                false,
                                                false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // Called when the controller did not answer, so the item resets its displayed data.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the dashboard tile from a reply packet. The enable flags come from
        /// controller.recent_data rather than this packet, where index n is register 200 + n.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            //제어온도
            short value = Util.CalAddress.mGetConverterAddrToInt16(packet, 211);
            // Values are read signed so sub-zero readings survive: raw -185 shows as -18.5℃.
            item.Value1Current = String.Format("{0:F1}℃", value * 0.1);

            //흡입온도
            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 212);
            // Index 99 is register 299: bit 0x0002 enables the second reading here and bit 0x0004
            // the third one below; a cleared bit shows the unused text instead.
            if ((controller.recent_data[99] & 0x0002) > 0)
                item.Value2Current = String.Format("{0:F1}℃", value * 0.1);
            else
                item.Value2Current = "사용안함";

            //토출온도
            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
            if ((controller.recent_data[99] & 0x0004) > 0)
                item.Value3Current = String.Format("{0:F1}℃", value * 0.1);
            else
                item.Value3Current = "사용안함";

            //고압/저압
            short value1 = Util.CalAddress.mGetConverterAddrToInt16(packet, 225);
            short value2 = Util.CalAddress.mGetConverterAddrToInt16(packet, 226);
            // Index 98 is register 298, where 1 means used in GetControllingString, and only
            // exactly 1 shows the pressure pair: raw 152 and 31 give 15.2bar / 3.1bar.
            if (controller.recent_data[98] == 0x0001) 
                item.Value4Current = String.Format("{0:F1}bar / {1:F1}bar", value1 * 0.1, value2 * 0.1);
            else
                item.Value4Current = "사용안함";

            item.IsShowValue1 = true;
            item.IsShowValue2 = true;
            item.IsShowValue3 = true;
            item.IsShowValue4 = true;

            item.ShowDefrosting = true;
            // Defrost state is bit 0x1000 of register 256, the same word that holds the running
            // flag.
            item.IsDefrosting = (Util.CalAddress.mGetConverterAddrToUInt16(packet, 256) & 0x1000) > 0;
            // Running and warning are copied from the controller's stored state instead of being
            // recomputed from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan panels are drawn by the shared process object, not per model.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion
        
        #region #.Controller command
        public void RunControl(Controller controller, bool bRun)
        {
            // Changes the run bit in register 256, the register CheckControllerIsRunning reads
            // back.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 256, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            // Writes six consecutive registers from 200: hour, minute, second, day, month, and the
            // year minus 2000, so the year fits in two digits.
            var packet = GetFC16Packet(controller.ID, 200,
                                        new int[] { now.Hour, now.Minute, now.Second,
                                                    now.Day,
                                                    now.Month, now.Year - 2000 });
            // No command is queued if the packet could not be built.
            if (packet == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
        #endregion
    }
}
