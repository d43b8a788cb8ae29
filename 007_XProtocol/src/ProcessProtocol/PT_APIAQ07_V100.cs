/*
 * Handles one air-quality controller type over Modbus. The constructor sets up two read blocks
 * (registers 200–299 and 300–345) and seven measurement items at addresses 220–226. GetPollingData
 * builds one request per block, and CheckRecvData joins the replies into the controller's buffer.
 * The controller's DataBufferingCount selects which block length to expect, and the method returns
 * true once the second block arrives. Warning and run checks read the alarm word at 245 and the
 * status word at 249. The trend, Excel, print and item-name methods all walk _mi in order, so its
 * order sets trend slots, sheet columns and printed columns. Commands go out through
 * XProtocolManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Util;
using XProtocol.FPContainer;
using XProtocol.DetailView;
using XProtocol.FPPProcess;

using System.Drawing;  //Graphics
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// PT-APIAQ07(0.75.08.100)
    /// </summary>
    public class PT_APIAQ07_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// Holds the single shared instance; volatile makes sure that a thread passing the first
        /// null check in Instance sees a fully built object.
        /// </summary>
        private static volatile PT_APIAQ07_V100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Uses double-checked locking. The outer check skips the lock once the instance exists,
        /// and the inner check under the lock stops two threads that raced past the first check
        /// from both running the constructor.
        /// </summary>
        public static PT_APIAQ07_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                    if (_instance == null) _instance = new PT_APIAQ07_V100();
            }
            return _instance;
        }
        #endregion

        /// <summary>
        /// 생성자
        /// </summary>
        PT_APIAQ07_V100()
        {
            // Both blocks use function 3 (read holding registers). Block 1 reads 100 registers
            // from 200, covering 200–299, and block 2 reads 46 from 300, covering 300–345.
            // CheckRecvData uses DataBufferingCount as the index into this list, so the lower
            // block must stay first.
            _polling = new List<PollingItem>();
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 300, Quantity = 46 });

            // Position in this list is the trend index used by TrendDataLogging and
            // SummaryTrendData, and it also fixes the order of Excel columns and printed columns.
            // Every item has UseSettingValue false, so each takes one column; SettingAddress is
            // only read when that flag is true.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem() { Address = 220, Name = "CO₂", Unit = "ppm", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 221, Name = "VOC", Unit = "㎍/㎥", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 222, Name = Res2Str("humi"), Unit = "%", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 223, Name = Res2Str("temper"), Unit = "℃", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 224, Name = "PM1.0", Unit = "㎍/㎥", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 225, Name = "PM2.5", Unit = "㎍/㎥", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 226, Name = "PM10", Unit = "㎍/㎥", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
        }

        /// <summary>
        /// 프로토콜 관련 변경 정보를 얻는다.
        /// </summary>
        /// <param name="controller">대상 제어기</param>
        /// <param name="itemName">변경 항목명</param>
        /// <param name="itemUnit">변경 항목단위</param>
        /// <param name="address">변경 항목주소</param>
        /// <param name="value">변경 항목값</param>
        /// <returns>변경된 정보 문자열</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address not listed below and for any enumerated value without a
            // matching label, so callers get an empty string in those cases.
            string result = string.Empty;

            // The address decides the rendering. Plain numbers get their unit, a value of 0 or
            // -10000 can stand for unused, and coded values map to localized labels.
            switch (address)
            {
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 257:
                case 260:
                case 261:
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                case 279:
                case 280:
                case 281:
                case 282:
                case 284:
                case 285:
                case 286:
                case 287:
                case 289:
                case 290:
                case 291:
                case 292:
                case 309:
                // float
                case 328:
                case 329:
                case 330:
                case 331:
                case 334:
                case 335:
                case 336:
                case 337:
                case 338:
                case 339:
                case 340:
                case 341:
                case 342:
                case 343:
                case 344:
                case 345:

                    // Example: item "Temp", unit "℃", value 22 gives "Temp <changed> : 22℃", with
                    // the middle word taken from the resource string.
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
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
                case 304:
                case 305:
                case 306:
                    // For these addresses zero means the item is disabled, so the unused label
                    // replaces "0" plus the unit.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 307:
                case 308:
                    // Here -10000 marks unused, which leaves 0 as a real value that is printed
                    // with its unit.
                    if (value == -10000)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // bit - 운전모드
                case 256:
                    // Operating mode: 0 maps to manual and 1 to auto; any other value leaves the
                    // result empty.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                // bit - 팬속도
                case 258:
                    // Fan speed codes 0 to 3 map to off, weak, middle and strong; other codes give
                    // an empty string.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("off"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("weak_wind"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("middle_wind"));
                    else if (value == 3)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("strong_wind"));
                    break;
                // uint16 - 쾌적도
                case 227:
                case 228:
                case 229:
                    // Comfort codes 0 to 4 map from very good to very bad. Tracing the chain shows
                    // that each of these codes keeps its own label and that any other value stays
                    // empty.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("very_good"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("good"));
                    if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ordinary_circumstances"));
                    else if (value == 3)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("bad"));
                    else if (value == 4)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("very_bad"));
                    break;
                // bit - 센서사용
                case 288:
                    // Sensor use flag: 0 means unused and 1 means used. UpdateUIForControllerItem
                    // reads this same register 288 to decide whether the CO₂ and PM values are
                    // shown.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 324:
                case 325:
                case 326:
                case 327:
                    // Fan assignment for these outputs: 0 unused, 1 exhaust fan label, 2
                    // circulation fan label; other codes leave the result empty.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ea_fan"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("circulation_fan"));
                    break;
            }
            return result;
        }

        /// <summary>
        /// 프로토콜 관련 경보상태를 점검한다.
        /// </summary>
        /// <param name="controller">대상 제어기</param>
        /// <param name="data">수신 데이터</param>
        /// <param name="items">경보 정보</param>
        /// <returns>경보개수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 so that a missing dictionary can be told apart from zero active alarms.
            if (items == null) return -1;

            // Clearing first keeps only the current alarms. Because the keys are bit positions
            // 0–14, the Add calls below cannot hit a duplicate key.
            items.Clear();
            // Each of bits 0–14 of the alarm word becomes one entry keyed by its bit number, and
            // bit 15 is not checked. Shifts bind tighter than &, so "alarm1 >> 1 & 0x01" tests bit
            // 1. Example: 0x0011 sets bits 0 and 4, giving entries 0 and 4 and a return value of
            // 2.
            int alarm1 = CalAddress.mGetConverterAddrToUInt16(data, 245);
            if ((alarm1 & 0x01) > 0) items.Add(0, Res2Str("thermocouple1_temp_sensor"));
            if ((alarm1 >> 1 & 0x01) > 0) items.Add(1, Res2Str("thermocouple2_temp_sensor"));
            if ((alarm1 >> 2 & 0x01) > 0) items.Add(2, Res2Str("thermocouple3_temp_sensor"));
            if ((alarm1 >> 3 & 0x01) > 0) items.Add(3, Res2Str("static_pressure_sensor"));
            if ((alarm1 >> 4 & 0x01) > 0) items.Add(4, Res2Str("iaq_sensor"));
            if ((alarm1 >> 5 & 0x01) > 0) items.Add(5, Res2Str("iaq_sensor_com"));
            if ((alarm1 >> 6 & 0x01) > 0) items.Add(6, Res2Str("low_temper1"));
            if ((alarm1 >> 7 & 0x01) > 0) items.Add(7, Res2Str("low_temper2"));
            if ((alarm1 >> 8 & 0x01) > 0) items.Add(8, Res2Str("low_temper3"));
            if ((alarm1 >> 9 & 0x01) > 0) items.Add(9, Res2Str("high_temper1"));
            if ((alarm1 >> 10 & 0x01) > 0) items.Add(10, Res2Str("high_temper2"));
            if ((alarm1 >> 11 & 0x01) > 0) items.Add(11, Res2Str("high_temper3"));
            if ((alarm1 >> 12 & 0x01) > 0) items.Add(12, Res2Str("ea_fan"));
            if ((alarm1 >> 13 & 0x01) > 0) items.Add(13, Res2Str("circulation_fan"));
            if ((alarm1 >> 14 & 0x01) > 0) items.Add(14, Res2Str("heater"));
            // The count equals the number of set bits among positions 0–14.
            return items.Count();

        }

        /// <summary>
        /// 프로토콜 관련 제어기 운전여부를 체크한다.
        /// </summary>
        /// <param name="controller">대상 제어기</param>
        /// <param name="data">제어기 데이터</param>
        /// <returns>운전여부</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // The controller counts as running when bit 1 (mask 0x02) of the status word at 249 is
            // set. RunControl writes to the same address 249.
            int mainStatus = CalAddress.mGetConverterAddrToUInt16(data, 249);
            return (mainStatus & 0x02) > 0;
        }

        /// <summary>
        /// 프락토콜 관련 제어기의 상태 정보상 경보 여부를 체크한다.
        /// </summary>
        /// <param name="controller">대상 제어기</param>
        /// <param name="data">제어기 데이터</param>
        /// <returns>경보 여부</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Tests the whole alarm word, so any nonzero value counts as a warning, including bit
            // 15, which CheckWarningData does not list.
            int alarm1 = CalAddress.mGetConverterAddrToUInt16(data, 245);
            if (alarm1 > 0) return true;
            return false;
        }

        /// <summary>
        /// 수집된 데이터에서 추세 로그정보를 추출한다.
        /// </summary>
        /// <param name="controller">대상 제어기</param>
        public void TrendDataLogging(Controller controller)
        {
            // index grows for every item, including items skipped by the CheckUsing gate, so each
            // item keeps the trend slot that matches its position in _mi.
            int index = 0;
            foreach (var item in _mi)
            {
                // Gated items accumulate only while the register at UseAddress equals UseValue.
                // recent_data starts at register 200, the start of the first polling block, so
                // address 220 maps to index 20.
                if (item.CheckUsing)
                {
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        // Passes the buffer index, the address minus 200, rather than the register
                        // address.
                        AccumTrend(controller, item.Address - 200, item.Multiply, index);
                    }
                }
                else
                {
                    // Ungated items accumulate on every call; this path applies to every current
                    // item unless its CheckUsing flag is set.
                    AccumTrend(controller, item.Address - 200, item.Multiply, index);
                }
                index++;
            }
        }

        /// <summary>
        /// DB에 저장된 로그 정보를 조회하여 가공 후 표시에 필요한 정보를 전달한다.
        /// </summary>
        /// <param name="controller">대상 제어기 정보</param>
        /// <returns>화면 표시용 추세값</returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Builds one trend entry per measurement item, in _mi order.
            TrendLogItems trends = new TrendLogItems(controller);

            int index = 0;
            foreach (var item in _mi)
            {
                // The setting value is the raw register at SettingAddress times 0.1 (raw 235 gives
                // 23.5). It is read only when UseSettingValue is set; otherwise 0 is passed with
                // the flag false.
                StatTrendData(controller, trends, item.Address, index, MultiplyToRoundNumber(item.Multiply),
                    item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0,
                    item.UseSettingValue);
                index++;
            }

            // 쌓은 데이터는 DB에 저장했으므로 초기화
            controller.ClearLoggingBuffer();

            // 저장 시간이 1일 넘게 차이난 경우에도 일단 현재 시간으로
            controller.first_data_logging_time = DateTime.Now;

            // Returns the trends after the logging buffer has been cleared and the first logging
            // time reset, so the next accumulation period starts empty.
            return trends;
        }

        /// <summary>
        /// 측정 데이터를 Excel 파일로 저장시 프로토콜별 지정 사항에 따라 출력한다.
        /// </summary>
        /// <param name="worksheet">Excel Worksheet</param>
        /// <param name="datum">y축 대표 값</param>
        /// <param name="controller">대상 제어기</param>
        /// <param name="log">취합된 로그 정보</param>
        /// <returns>성공 여부</returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from layout or data writing returns false. In that case datum has not
            // been advanced, because the advance comes after both calls.
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Moves datum past this controller's block, adding 2 per item with a setting
                // column and 1 otherwise. With seven plain items datum grows by 7, and through ref
                // the caller's next block starts right after this one.
                foreach (var item in _mi)
                {
                    if (item.UseSettingValue) datum += 2;
                    else datum++;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 제어기별 Excel 템플릿 정보를 반환한다.
        /// </summary>
        /// <param name="controller">대상 제어기</param>
        /// <returns>Excel 템플릿 정보</returns>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Item names and addresses repeat the _mi list and must be kept in step with it when
            // items are added or reordered.
            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(controller.Name,
                    new ExcelDraw.ExcelTrenditems("CO₂", 220) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems("VOC", 221) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(Res2Str("humi"), 222) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(Res2Str("temper"), 223) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems("PM1.0", 224) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems("PM2.5", 225) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems("PM10", 226) { horizontalWidth = 10 }
                );
            return group;
        }

        /// <summary>
        /// PT-APIAQ07 프로토콜 Excel 측정파일 출력에 사용 하는 Layout 을 그린다
        /// </summary>
        /// <param name="ws">대상 워크쉬트</param>
        /// <param name="datum">기본 row 번호</param>
        /// <param name="controllerName">대상 제어기 이름</param>
        void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // In EPPlus, GetAddress takes a row and then a column, so datum is this controller's
            // first column. Row 4 holds the controller name, row 5 the item names, row 6 the
            // setting and measure labels, and data starts at row 7.
            if (ws == null) return;
            int rows = 0;
            string addr = string.Empty;
            int c = 0;

            // c is the number of columns used minus one, so the block spans columns datum to
            // datum+c. With seven single-column items, c is 6.
            foreach (MeasurementItem item in _mi)
                c += item.UseSettingValue ? 2 : 1;
            c--;

            rows = datum + c;

            // Merges row 4 across the whole block so that the controller name spans every item
            // column.
            addr = ExcelCellBase.GetAddress(4, datum, 4, rows);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rows = datum;
            foreach (MeasurementItem item in _mi)
            {
                // For a setting item, the pre-increment moves the end column one step right,
                // merging the name over two columns. The rows++ below then steps to the next
                // item's first column.
                addr = ExcelCellBase.GetAddress(5, rows, 5, item.UseSettingValue ? ++rows : rows);
                ws.Cells[addr].Merge = true;
                SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                rows++;
            }

            rows = datum;
            // Writes the row 6 labels: a setting label then a measure label for setting items, and
            // only a measure label otherwise. Each of these columns is set to width 9.
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    addr = ExcelCellBase.GetAddress(6, rows);
                    SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(rows).Width = 9;
                    rows++;
                }
                addr = ExcelCellBase.GetAddress(6, rows);
                SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(rows).Width = 9;
                rows++;
            }

            rows = datum + c;
            // Outlines the block from row 4 to the last data row, 6 plus
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across columns datum to datum+c.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rows),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rows), ExcelBorderStyle.Thin);

            // Alarm - Data 상단 구분선
            rows = datum + c;
            // Draws thin lines above and below the item-name row for the whole block.
            addr = ExcelCellBase.GetAddress(5, datum, 5, rows);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Date - Alarm 구분선
            rows = datum;
            rows += c;
            // Draws a thin line under the label row, separating the labels from the data.
            addr = ExcelCellBase.GetAddress(6, datum, 6, rows);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //Data 구분선
            rows = datum;
            // Adds a dotted right edge to the block's first column from row 6 down to the last
            // data row.
            addr = ExcelCellBase.GetAddress(6, rows, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rows);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column early means adding each item's width lands on that item's last
            // column. A thin right border there separates items, and for a setting item the dotted
            // left border splits its setting column from its measure column.
            rows = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue) rows += 2;
                else rows ++;

                addr = ExcelCellBase.GetAddress(5, rows, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rows);
                ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue) ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }
            rows = datum + c;
            // Draws dotted lines under each data row except the last, which the outline already
            // closes.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, rows);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// PT-APIAQ07 프로토콜 Excel 측정파일 출력에 셀에 데이터를 출력 한다.
        /// </summary>
        /// <param name="ws">대상 워크쉬트</param>
        /// <param name="logValues">수집된 로그데이터</param>
        /// <param name="address">대상 주소</param>
        /// <param name="col">대상 컬럼값</param>
        void DrawCellData(ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col)
        {
            //측정값
            if (logValues.ContainsKey(address) == true)
            {
                LogValue [] temper;
                // Record i is written to row i+7 in column col, and only records whose bSet flag
                // is true are filled. The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
                // entries.
                if (logValues!=null && logValues.TryGetValue(address, out temper) == true)
                {
                    if (temper != null)
                    {
                        string addr = string.Empty;
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (temper[i].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, temper[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 수집된 로그 정보를 Excel 파일 내용작성
        /// </summary>
        /// <param name="ws">출력 대상 워크쉬트</param>
        /// <param name="datum">y축 위치</param>
        /// <param name="logValues">로그 정보</param>
        void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Returns without writing when the sheet or the log is missing, which leaves the
            // layout empty.
            if (ws == null) return;
            if (logValues == null) return;

            // Advances the column the same way as ExcelBaseLayout and ExcelPrintData, so each
            // item's values land under its own header column.
            foreach (var item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue) datum += 2;
                else datum++;
            }
        }

        /// <summary>
        /// 추세 측정 항목을 얻는다.
        /// </summary>
        /// <param name="controller">대상 제어기</param>
        /// <param name="items">측정 항목</param>
        /// <returns>측정 항목 개수</returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for a missing list, matching CheckWarningData's convention.
            if (items == null) return -1;
            items.Clear();

            foreach (var item in _mi)
            {
                // Names are added in _mi order, so list position matches the index used by
                // GetTrendDataItemAddress.
                items.Add(item.Name);
            }

            return items.Count();
        }

        /// <summary>
        /// 추세 측정 항목별 주소를 얻는다.
        /// </summary>
        /// <param name="index">해당 추세 항목 Index</param>
        /// <returns>제어기 데이터 주소</returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Returns ushort.MaxValue as a not-found value for an index past the end.
            if (_mi.Count <= index) return ushort.MaxValue;
            return _mi[index].Address;
        }

        /// <summary>
        /// 프로토콜 관련 수집 항목 개수를 얻는다.
        /// </summary>
        /// <returns>항목 개수</returns>
        public int GetPollingDataCount()
        {
            return _polling.Count;
        }

        /// <summary>
        /// 프로토콜 관련 수집 패킷을 얻는다.
        /// </summary>
        /// <param name="id">Modbus ID</param>
        /// <param name="index">수집항목 인덱스</param>
        /// <returns>수집 패킷</returns>
        public byte[] GetPollingData(byte id, int index)
        {
            // Returns null once index passes the last block, which tells the caller that every
            // request has been built.
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
            else
                return null;
        }

        /// <summary>
        /// 프로토콜 관련 수집된 패킷을 체크한다.
        /// </summary>
        /// <param name="controller">대상 제어기</param>
        /// <param name="packet">수신 패킷</param>
        /// <param name="length">수신 패킷 길이</param>
        /// <returns>마지막 수집 여부</returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // A Modbus RTU read reply carries 1 byte of ID, 1 of function and 1 of byte count,
            // then 2 bytes per register and 2 CRC bytes. So block 1 expects 100*2+5 = 205 bytes
            // and block 2 expects 46*2+5 = 97.
            int totLen = _polling[controller.DataBufferingCount].Quantity * 2 + 5;   // 수신 전체 길이

            // 첫번째 패킷 수신 완료되면 데이터 판별 시작
            if (controller.DataBufferingCount == 0)
            {
                // The first block is buffered from offset 0 and drops the last two CRC bytes,
                // keeping its 3-byte header: 205 bytes become 203. A length mismatch discards the
                // buffer.
                if (length == totLen)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == totLen)
                {
                    // The later block starts at offset 3, skipping its header, so its register
                    // data follows block 1's data. Returning true marks the final block of the
                    // cycle.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            // False means either more blocks are still expected or the reply was rejected and the
            // buffer cleared.
            return false;
        }

        /// <summary>
        /// Graph 를 Print 출력할때 페이지의 사이즈를 얻는다
        /// </summary>
        /// <returns>line 의 라이트 값</returns>
        public int GetPrintPageWidth()
        {
            // Each item takes 50 units, or 100 with a setting column, matching the column widths
            // in PrintLogData. Seven plain items give 350.
            int pageWidth = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue) pageWidth += 100;
                else pageWidth += 50;
            }
            return pageWidth;
        }

        /// <summary>
        /// 제어기 로그 데이터 Print 출력
        /// </summary>
        /// <param name="g">GDI+ 인터페이스 포인터</param>
        /// <param name="controller">대상 제어기</param>
        /// <param name="logValues">출력 대상 로그값</param>
        /// <param name="leftOffset">왼쪽 출력 좌표</param>
        /// <param name="PageNo">대상 페이지</param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int movedWidth = 0;
            // Sets the starting y coordinate for the controller-name row.
            int top = 70;

            // variable for drawing
            int pageWidth = GetPrintPageWidth();
            int ColWidth = 50;
            // This value is 100, the width of an item that has a setting column, and matches
            // GetPrintPageWidth.
            int ColWidth1_5 = ColWidth * 2;
            int rowHeight = 20;
            int rowHeight_2 = 30;



            // 제어기명
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top,
                pageWidth, rowHeight_2, mSFAlignmentCenter);
            // Item names are drawn on the row below the name box; each name spans its item's full
            // width.
            top += rowHeight_2;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + movedWidth, top,
                       ColWidth1_5, rowHeight, mSFAlignmentCenter);
                    movedWidth += ColWidth1_5;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + movedWidth, top,
                       ColWidth, rowHeight, mSFAlignmentCenter);
                    movedWidth += ColWidth;
                }
            }

            top += rowHeight;
            movedWidth = 0;
            // Second header row: setting and measure labels for setting items, and only measure
            // labels for the others.
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + movedWidth, top,
                       ColWidth, rowHeight, mSFAlignmentCenter);
                    movedWidth += ColWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + movedWidth, top,
                       ColWidth, rowHeight, mSFAlignmentCenter);
                    movedWidth += ColWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + movedWidth, top,
                       ColWidth, rowHeight, mSFAlignmentCenter);
                    movedWidth += ColWidth;
                }
            }
            top += rowHeight;

            // 데이터 출력
            int cur_y = top;
            // Each item's log column is drawn from the same top edge. leftOffset is a value
            // parameter, so advancing it here does not affect the caller.
            foreach (var item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, top, item.UseSettingValue, PageNo);

                if (item.UseSettingValue) leftOffset += ColWidth1_5;
                else leftOffset += ColWidth;
            }
        }

        /// <summary>
        /// 프로토콜 폼별 상세 정보폼을 반환한다.
        /// </summary>
        /// <param name="controller">대상 제어기</param>
        /// <returns>상세폼</returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialized before it is returned, so callers receive it ready to show.
            BaseDetailView view = new DV_APIAQ07_V100(controller);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// 프로토콜 폼별 상태 정보폼을 반환한다.
        /// </summary>
        /// <param name="controller">대상 제어기</param>
        /// <returns>상태 정보폼</returns>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with dash placeholders for temperature/humidity, CO₂, PM1.0/PM2.5 and PM10
            // until UpdateUIForControllerItem fills in readings.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                string.Format("{0} / {1}", Res2Str("temper"), Res2Str("humi")), "-℃ / -%",
                "CO₂", "-ppm",
                "PM1.0/PM2.5", "-㎍/㎥/-㎍/㎥",
                "PM10", "-㎍/㎥",
                4, false, false, false);
        }

        /// <summary>
        /// 해당 제어기의 응답시간 초과했을 경우 상세정보폼을 변경해준다.
        /// </summary>
        /// <param name="item">대상 제어기별 폼</param>
        /// <param name="controller">대상 제어기</param>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // Resets the displayed values for a controller that did not reply.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 측정된 정보를 통해서 상태표시 정보폼에 값을 세팅한다.
        /// </summary>
        /// <param name="item">대상 제어기별 폼</param>
        /// <param name="controller">대상 제어기</param>
        /// <param name="packet">측정 정보</param>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] addRecv = new byte[2];
            string controllingData = string.Empty;

            // 지금 실내온도
            item.Value1Current = string.Format("{0}℃ / {1}%",
                CalAddress.mGetConverterAddrToInt16(packet, 223),
                CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 222));            //실내습도 상단 MSB의 bit7 제거처리

            // Register 288, the sensor use flag, gates values 2 to 4. When it is zero, the CO₂,
            // PM1.0/PM2.5 and PM10 fields are hidden, while temperature and humidity are always
            // shown.
            ushort usingPM = CalAddress.mGetConverterAddrToUInt16(packet, 288);

            if (usingPM == 0)
            {
                item.IsShowValue2 = false;
            }
            else
            {
                item.IsShowValue2 = true;
                // 이산화탄소
                item.Value2Current = string.Format("{0}ppm",
                    CalAddress.mGetConverterAddrToUInt16(packet, 220));
            }

            if (usingPM == 0)
            {
                item.IsShowValue3 = false;
            }
            else
            {
                item.IsShowValue3 = true;
                // PM1.0/PM2.5
                item.Value3Current = string.Format("{0}-㎍/㎥ / {1}-㎍/㎥",
                    CalAddress.mGetConverterAddrToInt16(packet, 224),
                    CalAddress.mGetConverterAddrToInt16(packet, 225));
            }

            if (usingPM == 0)
            {
                item.IsShowValue4 = false;
            }
            else
            {
                item.IsShowValue4 = true;
                // PM10
                item.Value4Current = string.Format("{0}-㎍/㎥",
                    CalAddress.mGetConverterAddrToInt16(packet, 226));
            }

            // Every update marks the item as running and connected. The warning flag is copied
            // from controller.IsWarning rather than read from the packet.
            item.IsRunning = true;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// 해당 제어기의 정보를 Floor Plan 에서 이용할떄 표시 방법을 지정한다.
        /// </summary>
        /// <param name="panel">대상 Floor Plan 패널</param>
        /// <param name="controller">대상 제어기</param>
        /// <param name="packet">측정 정보</param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan display is handed off to the shared floor-plan process instance for this
            // controller and packet.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// 실행을 명령한다.
        /// </summary>
        /// <param name="controller">대상 제어기</param>
        /// <param name="bRun">운전여부</param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Toggles a bit at status address 249, the same word CheckControllerIsRunning reads;
            // "Run" and "Stop" are the labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 249, 2, bRun, "Run", "Stop");
        }

        /// <summary>
        /// 제어기의 시간을 PC 시스템 시간으로 설정한다.
        /// </summary>
        /// <param name="controller">대상 제어기</param>
        public void SetClock(Controller controller)
        {
            DateTime rDateTime = DateTime.Now;
            // Function 16 writes several registers starting at 0xc8, which is register 200. The
            // values go in order: hour, minute, second, day, month, then the year minus 2000.
            byte[] sndData = GetFC16Packet(controller.ID, 0xc8, new int[] { rDateTime.Hour, rDateTime.Minute, rDateTime.Second, rDateTime.Day, rDateTime.Month, (rDateTime.Year - 2000) });

            // A null packet means nothing is sent to the controller.
            if (sndData == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, sndData, sndData.Length);
        }
    }
}
