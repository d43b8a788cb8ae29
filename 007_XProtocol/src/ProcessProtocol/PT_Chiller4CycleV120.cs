namespace XProtocol.ProcessProtocol
{
    using XProtocol.DetailView;
    using XProtocol.FPContainer;
    using XProtocol.FPPProcess;
    using Common;
    using Common.ExcelDraw;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Util;
    using XControls;
    using OfficeOpenXml;
    using OfficeOpenXml.Style;

    internal class PT_Chiller4CycleV120 : BaseProcessProtocolData, IProcessProtocolData
    {
        private static volatile PT_Chiller4CycleV120 _instance = null;
        private static object syncRoot = new object();

        public static PT_Chiller4CycleV120 Instance()
        {
            // Double-checked locking. The volatile field keeps a second thread from seeing a
            // partly built instance.
            if (_instance == null)
                lock (syncRoot)
                    if (_instance == null)
                        _instance = new PT_Chiller4CycleV120();

            return _instance;
        }

        #region IProtocolData 구현
        /// <summary>
        ///   제어및알람 이력 출력용 문구를 리턴한다.
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <param name="itemName">항목 이름</param>
        /// <param name="itemUnit">항목 단위</param>
        /// <param name="address">주소</param>
        /// <param name="value">값</param>
        /// <returns>표시용 문구</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string s = string.Empty;

            switch (address)
            {
                case 300:   // Comp4 유무  0x300
                case 301:   // fancoil 유무 0x301
                case 344:   // 냉매차단 밸브 제어 방식 선택
                    s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used"));
                    break;
                case 249:   // 주 펌프 교체 시간(0 = 사용하지 않음)
                case 250:   // 예비 펌프 교체 시간(0 = 사용하지 않음)
                case 251:   // 부하 측 펌프 교체시간(0 = 사용하지 않음)
                case 252:   // Comp1 교체 시간(0 = 사용하지 않음)
                case 253:   // Comp2 교체 시간(0 = 사용하지 않음)
                case 254:   // Comp3 교체 시간(0 = 사용하지 않음)
                case 255:   // 순환 펌프 교체 시간(0 = 사용하지 않음)
                case 256:   // 동일 펌프 교체 수량(0 = 사용하지 않음)
                case 257:
                case 261:   // Halon 리턴 설정 온도
                case 262:   // 주 펌프 최대 회전수
                case 263:   // Comp1 릴레이 동작횟수
                case 264:   // Comp2 릴레이 동작횟수
                case 265:   // Comp3 릴레이 동작횟수
                case 266:   // 입력가변 전류값(0=고정,1~25 각각 해당 CT값 적용)
                case 267:   // Comp 운전 시 LEV Open 설정 펄스
                case 343:
                    // A value of zero means "unused" for these settings. Any other value is shown
                    // with its unit.
                    if (value == 0)
                        s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 272:   // 온도-냉매압력 환산을 위한 오프셋 온도 #1
                case 273:   // 온도-냉매압력 환산을 위한 오프셋 온도 #2
                    // A value of -50.1 or below is shown as "unused". Any value above it is shown
                    // with its unit.
                    if (value <= -50.1)
                        s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 342:   // 펌프 및 팬 추가 제어 방식 선택
                    if (value == 0)
                        s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 353:   // 매연 CT 값 설정
                case 354:   // 고부하 CT 값 설정
                case 355:
                case 356:
                    s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 323:   // 유량 입력 방식 설정
                    s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 324:   // 유량 신호 입력 대기 시간
                    s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 337:   // 중요 설비 비정지 운전 설정
                case 338:   // 재동작 설비 구분 #1
                case 339:   // 재동작 설비 구분 #2
                case 340:   // 재동작 설비 구분 #3
                case 341:   // 재동작 설비 구분 #4
                case 345:   // 압축기 수량 제어 입력
                case 346:   // 증발기 수량 제어 입력
                case 347:   // 콘덴서 수량 제어 입력 (공기식만 적용)
                case 348:  // Anti-icing 제어 입력
                    s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 307:   // 펌프 순서전환 기준 시간
                case 308:   // 냉각팬 순서전환 기준 시간
                case 309:   // 냉각수 유량 체크 부저 가동 시간
                    s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                
                case 349:   // VD 제어 방식
                case 350:   // Comp1 운전 주파수단 표시 방식
                case 351:   // Comp2 운전 주파수단 표시 방식
                case 352:   // Comp3 운전 주파수단 표시 방식
                    // 0 means unused, 1 heating and 2 cooling. Any other value, including negative
                    // ones, falls to temper_record.
                    if (value == 0)
                        s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_record"));
                    break;
            }

            // An address not listed here returns an empty string.
            return s;
        }

        /// <summary>
        ///   제어기 데이터에서 발생중인 경고의 목록을 획득하여 items 리스트에 추가하고,
        ///   전체 경고가 발생된 건수를 리턴한다.
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <param name="data">제어기 상태 정보</param>
        /// <param name="items">정보 리스트(key=비트위치, value=경고정보)</param>
        /// <returns>전체 경고 건수, 지원하지 않으면 -1</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1, the "not supported" value. In that case data is never read.
            if (items == null)
                return -1;

            items.Clear();

            int offset;

            // Register 245 holds the warning bits. Bits 0 to 7 are read from the byte at offset +
            // 1 and bits 8 to 15 from the byte at offset, so the register is stored high byte
            // first in the buffer.
            offset = CalAddress.mGetConverterAddressPos(245);

            // The key is the bit position within the register pair, so each key is added at most
            // once and Add cannot hit a duplicate after Clear.
            if ((data[offset + 1] & 0x01) > 0)   // 주 펌프
                items.Add(0, Res2Str("main_pump"));
            if ((data[offset + 1] & 0x02) > 0)   // 예비 펌프
                items.Add(1, Res2Str("sub_pump"));
            if ((data[offset + 1] & 0x04) > 0)   // 부하 측 펌프
                items.Add(2, Res2Str("circulation_pump"));
            if ((data[offset + 1] & 0x08) > 0)   // Comp1
                items.Add(3, Res2Str("comp1"));
            if ((data[offset + 1] & 0x10) > 0)   // Comp2
                items.Add(4, Res2Str("comp2"));
            if ((data[offset + 1] & 0x20) > 0)   // Comp3
                items.Add(5, Res2Str("comp3"));
            if ((data[offset + 1] & 0x40) > 0)   // 저수위 경보
                items.Add(6, Res2Str("low_water_level"));
            if ((data[offset + 1] & 0x80) > 0)   // 수유량 유지 경보
                items.Add(7, Res2Str("water_flow"));

            if ((data[offset] & 0x01) > 0)   // Halon 설비
                items.Add(8, Res2Str("halon"));
            if ((data[offset] & 0x02) > 0)   // 과냉각도 센서 확인
                items.Add(9, Res2Str("supercool_tc"));
            if ((data[offset] & 0x04) > 0)   // 과과열도 센서 확인
                items.Add(10, Res2Str("superheat_tc"));
            if ((data[offset] & 0x08) > 0)   // 주 온도조절 센서 확인
                items.Add(11, Res2Str("control_sensor"));
            if ((data[offset] & 0x10) > 0)   // 저온 경보
                items.Add(12, Res2Str("low_temper"));
            if ((data[offset] & 0x20) > 0)   // 고온 경보
                items.Add(13, Res2Str("high_temper"));
            if ((data[offset] & 0x40) > 0)   // 물전달 문제(고수위 경보)
                items.Add(14, Res2Str("high_water_level"));
            if ((data[offset] & 0x80) > 0)   // Comp4
                    items.Add(15, Res2Str("comp4"));

            // Register 246 adds only keys 16 and 17. Its other bits are ignored here, although
            // CheckControllerIsWarning still counts them.
            offset = CalAddress.mGetConverterAddressPos(246);

            if ((data[offset + 1] & 0x01) > 0)   // 가열 감시 센서
                items.Add(16, Res2Str("heating_monitor_sensor"));
            if ((data[offset + 1] & 0x02) > 0)   // 동파방지 센서
                items.Add(17, Res2Str("freezing_protect_sensor"));

            return items.Count();
        }

        /// <summary>
        ///   제어기가 운전중인지 여부를 확인한다.
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <param name="data">제어기 상태 정보</param>
        /// <returns>true=운전 중, false=운전 정지</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int offset = CalAddress.mGetConverterAddressPos(244);

            // Only bit 0 of the low byte of register 244 marks running. RunControl toggles that
            // same bit.
            if ((data[offset + 1] & 0x01) > 0)   // 모드
                return true;

            return false;
        }

        /// <summary>
        ///   제어기가 경고중인지 여부를 확인한다.
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <param name="data">제어기 상태 정보</param>
        /// <returns>true=경고 발생 중, false=정상 동작</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int offset = CalAddress.mGetConverterAddressPos(245);

            // Any set bit in the four bytes of registers 245 and 246 counts as a warning,
            // including bits that CheckWarningData does not name.
            if (data[offset] > 0 || data[offset +1] > 0
                || data[offset + 2] > 0 || data[offset + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        ///   Trend 데이터 로깅 처리
        /// </summary>
        /// <param name="controller">제어기</param>        
        public void TrendDataLogging(Controller controller)
        {
            // Trend slot 0 is always accumulated. Slots 1 and 2 are accumulated only when
            // recent_data index 100 and 101 are non-zero, which keeps absent sensors out of the
            // log.
            AccumTrend(controller, 18, 0.1, 0);
            if (controller.recent_data[100] > 0) AccumTrend(controller, 19, 0.1, 1);
            if (controller.recent_data[101] > 0) AccumTrend(controller, 20, 0.1, 2);
        }

        /// <summary>
        ///   데이터 요약 처리 TrendLogItems 리턴.
        ///   자동 요약시간을 초과한 경우   => 1min 간격으로 요약
        ///   요청(mannual) 요약 시간을 초과한 경우 => 30min 간격으로 요약
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <returns>요약된 데이터</returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {                     
            TrendLogItems logItems = new TrendLogItems(controller);

            // The set value comes from recent_data index 139, scaled by 0.1. For example, a raw
            // value of 250 gives 25.0. The other two items carry no set value.
            StatTrendData(controller, logItems, 218, 0, 1, (double)controller.recent_data[139] * 0.1, true); // 온도
            StatTrendData(controller, logItems, 219, 1, 1, 0, false); // 난방감시 온도
            StatTrendData(controller, logItems, 220, 2, 1, 0, false); // 동파방지 온도

            // The buffer is cleared and the start time reset only after all three stats are taken.
            // Doing it earlier would summarise an empty buffer.
            controller.ClearLoggingBuffer();

            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        ///   일보 출력시 제어기 항목의 Excel 출력 처리
        /// </summary>
        /// <param name="controller">제어기</param>        
        /// <param name="worksheet">Excel 워크시트</param>
        /// <param name="datum">Excel 워크시트의 기준행 위치</param>
        /// <param name="logValues">출력용 로그디이터</param>
        /// <returns>true=성공, false=실패</returns>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log);
                // Each controller block takes 4 rows. datum is advanced only when both layout and
                // data succeed, and any exception returns false with datum unchanged.
                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///   엑셀 출력용 템플릿 생성
        /// </summary>
        /// <param name="controller">제어기</param>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The temperature group holds both the setting and measured values of 218. The other
            // two items each have a single series.
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems(Res2Str("temper"),
                    new ExcelTrenditem(Res2Str("setting"), 218),
                    new ExcelTrenditem(Res2Str("measure"), 218, false)),
                new ExcelTrenditems(Res2Str("heating_monitor"), 219),
                new ExcelTrenditems(Res2Str("freeze_protection"), 220));


            return group;
        }
        
        /// <summary>
        ///   일보 Excel 워크시트에 기본 Layout을 설정한다. 
        /// </summary>
        /// <param name="ws">Excel 워크시트</param>
        /// <param name="datum">Excel 워크시트의 기준행 위치</param>
        /// <param name="controllerName">제어기 이름</param>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, String controllerName)
        {
            if (ws == null)
                return;

            int row;
            String address = String.Empty;

            // The name cell is merged down column 4 over the block's 4 rows, from datum to datum +
            // 3.
            row = datum + 3;
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;      // 셀 결합.
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row++;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;      // 셀 결합.
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;      // 셀 결합.
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("heating_monitor"));

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;      // 셀 결합.
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("freeze_protection"));

            // 상세항목 레이블.
            row = datum;

            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // The width is set by row index plus one as the column number, so this ties the column
            // width to datum.
            ws.Column(row + 1).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row + 1).Width = 6.63;

            row = datum + 3;
            // The outer thin border runs from column 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT over
            // the 4 rows of the block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                    ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum)
                    , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 3;

            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 3;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;

            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            row = datum;
            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = datum + 3;
            // Dotted separators are drawn between the record columns, starting at column 7. The
            // last record column gets none.
            for (int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; col++)
            {
                address = ExcelCellBase.GetAddress(col + 7, datum, col + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        ///   일보 Excel 워크시트에 제어기 로그 데이터를 설정한다.
        /// </summary>
        /// <param name="ws">Excel 워크시트</param>
        /// <param name="datum">Excel 워크시트의 기준행 위치</param>
        /// <param name="logValues">로그 데이터</param>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int row;             // 로우번호
            String address = String.Empty;     // Excel Cell 주소

            row = datum;
            // Address 218 fills two rows, setting and measure, so the row counter skips one before
            // 219. This matches the layout labels.
            ExcelPrintLogValues(ws, logValues, 218, row++, true);
            row++;
            ExcelPrintLogValues(ws, logValues, 219, row++);
            ExcelPrintLogValues(ws, logValues, 220, row++);

            return;
        }
      
        /// <summary>
        ///   Trend 데이터 항목들을 items에 추가한다.
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <param name="items">Trend 데이터 항목</param>
        /// <returns>Trend 데이터 항목 개수, 지원하지 않으면 -1</returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // The order here must match the indexes in GetTrendDataItemAddress.
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("heating_monitor"));
            items.Add(Res2Str("freeze_protection"));

            return items.Count();
        }

        /// <summary>
        ///   Trend 데이터 지정 항목의 저장된 어드레스를 리턴한다.
        /// </summary>
        /// <param name="index">Trend 데이터 항목 인덱스</param>
        /// <returns>Address</returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // An index outside 0 to 2 returns UInt16.MaxValue as the "no item" address.
            UInt16 address = UInt16.MaxValue;

            switch (index)
            {
                case 0: // 온도
                    address = 218;
                    break;
                case 1:
                    address = 219;
                    break;
                case 2:
                    address = 220;
                    break;
            }

            return address;
        }

        /// <summary>
        /// 폴링할 모니터링 데이터 개수 획득
        /// 회수하는 모니터링 데이터 타입은 다음과 같다.
        ///    Register => index=0
        ///    CT => index=1
        /// </summary>
        /// <returns>Trend 데이터 항목 개수</returns>
        public int GetPollingDataCount()
        {
            // Must match the number of indexes GetPollingData can build.
            return 2;
        }

        /// <summary>
        /// 인덱스(index)에 해당하는 폴링할 모니터링 데이터(byte[])를 획득
        /// 회수하는 모니터링 데이터 타입은 다음과 같다.
        ///    Register => index=0
        ///    CT => index=1
        /// </summary>
        /// <returns>폴링 요청 데이터</returns>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 addr;
            byte[] buff = null;

            if (index == 0)
            {
                // Request layout: id, function 3, start address high/low, count high/low, then the
                // CRC. Each value is written high byte first because BitConverter gives
                // little-endian bytes on this platform.
                byte[] result = new byte[8];

                result[0] = id;
                result[1] = (byte)3;
                addr = 200;
                buff = BitConverter.GetBytes(addr);
                result[2] = buff[1];
                result[3] = buff[0];
                // Reads 100 registers from address 200. This register block is what the 205-byte
                // first reply length is checked against.
                addr = 100;
                buff = BitConverter.GetBytes(addr);
                result[4] = buff[1];
                result[5] = buff[0];
                // The CRC covers the first 6 bytes and must be computed after they are filled.
                // Changing the address or count without recomputing it would produce a request the
                // controller rejects.
                addr = CRC.GetCRC16(result, 6);
                buff = BitConverter.GetBytes(addr);
                // The CRC is also stored high byte first, following the same swap as the address
                // and count fields.
                result[6] = buff[1];
                result[7] = buff[0];

                return result;
            }
            else if (index == 1)
            {
                byte[] result = new byte[8];

                result[0] = id;
                result[1] = (byte)3;
                addr = 300;
                buff = BitConverter.GetBytes(addr);
                result[2] = buff[1];
                result[3] = buff[0];
                // Reads 57 registers from address 300, which covers the setting addresses 300 to
                // 356 decoded elsewhere.
                addr = 57;
                buff = BitConverter.GetBytes(addr);
                result[4] = buff[1];
                result[5] = buff[0];
                addr = CRC.GetCRC16(result, 6);
                buff = BitConverter.GetBytes(addr);
                result[6] = buff[1];
                result[7] = buff[0];

                return result;
            }
            // An index other than 0 or 1 gives null. This matches GetPollingDataCount returning 2.
            return null;
        }

        /// <summary>
        ///   제어기 데이터를 수신후 해당제어기에 대한 패킷인지 확인한다.
        /// 만약 해당패킷이라면 데이터를 버퍼에 추가하고 true 리턴
        /// @아래 메서드 BufferingData '호출' 하거나 => true, '미호출' => false 
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <param name="packet">제어기에서 수신된 데이터</param>
        /// <param name="length">데이터의 길이</param>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // The reply to one poll can arrive in two reads, and the buffer count tells which part
            // is expected. A wrong length at either step clears the buffer, and the next poll
            // starts over.
            if (controller.DataBufferingCount == 0) // 하나의 트랜젝션에 응답이 두번의 걸쳐 들어올 경우 두번째 오는 처리.
            {
                // Only a 205-byte reply starts a transaction; the last 2 bytes, taken as the CRC,
                // are not buffered. Any other length while nothing is buffered drops the buffer
                // and returns false.
                if (length == 205)                  // 첫번째 폴링 데이터.
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // A 119-byte reply is accepted only after a first part is buffered. Its first 3
                // bytes are skipped and the remaining 116 are appended, so the CRC at its end
                // stays in the buffer.
                if (length == 119)                 // 두번째 폴링 데이터.
                {
                    // Returns true only once both parts are buffered, so callers act on a complete
                    // frame and never on half of it.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
		/// 인쇄용지 가로폭을 리턴한다(mm 단위).
		/// </summary>
		/// <returns>용지 가로폭</returns>
		public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
		///   그래픽 객체에 로그 데이터를 출력
		/// </summary>
		/// <param name="g">로그 데이터가 출력될 그래픽 객체</param>
		/// <param name="controller">해당 제어기</param>
		/// <param name="logValues">로그 데이터</param>
		/// <param name="leftOffset">좌측 여백</param>
		/// <param name="PageNo">페이지 번호</param>
		public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;

            int _width = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, _width, 30, mSFAlignmentCenter);
            topOffset += 30;

            // The column widths here, 100 then 50 and 50, must add up to GetPrintPageWidth, which
            // is 200 mm.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("heating_monitor"), g, mNormalFont, leftOffset + 100, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("freeze_protection"), g, mNormalFont, leftOffset + 150, topOffset, 50, 40, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int bottomOffset = topOffset;
            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, true, PageNo);
            // The left offsets step by the same widths as the headers, so each data column lines
            // up under its label.
            leftOffset += 100;
            PrintLogDataItem(g, 219, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, false, PageNo);
        }


        /// <summary>
        ///   컨트롤러 정보를 출력할 상세 정보 뷰 생성
        /// </summary>
        /// <param name="controller">제어기</param>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialised before it is returned, so callers receive it ready to use.
            BaseDetailView dtv = new DV_Chiller4cycle_V120(controller);
            dtv.InitializeUI();

            return dtv;
        }

        /// <summary>
        ///   대시 보드 뷰에 표시하기 위한 ControllerItem 생성
        /// </summary>
        /// <param name="controller">제어기</param>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID,
                controller.Name,
                Res2Str("temper"), "℃",
                Res2Str("heating_monitor"), "℃",
                Res2Str("freeze_protection"), "℃",
                "", "", 3, false, false, false);
        }

        /// <summary>
        ///   대시 보드 뷰에 표시하기 위한 ControllerItem에 응답이 없는 경우 값을 설정한다.
        /// </summary>
        /// <param name="item">대시보드에 추가된 항목</param>
        /// <param name="controller">제어기</param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        ///   대시 보드에 있는 컨트롤러 정보를 업데이트 한다.
        /// </summary>
        /// <param name="item">Dash Board에 설정된  컨트롤러</param>
        /// <param name="controller">Controller</param>
        /// <param name="packet">Data</param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tmp = new byte[2];
            Int16 i16Value;

            // 현재
            i16Value = CalAddress.mGetConverterAddrToInt16(packet, 218);
            // Temperatures are signed tenths of a degree. For example, 215 displays as 21.5℃.
            item.Value1Current = string.Format("{0:F1}℃", ((double)i16Value * 0.1));

            // 가열감시운전 - 컨트롤러 설정에 따라서 표시, 아니면 미표시
            if ((CalAddress.mGetConverterAddrToInt16(packet, 300)) > 0)
            {
                i16Value = CalAddress.mGetConverterAddrToInt16(packet, 219);
                item.Value2Current = string.Format("{0:F1}℃", ((double)i16Value * 0.1));
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            // 동파방지운전 - 컨트롤러 설정에 따라서 표시, 아니면 미표시
            if ((CalAddress.mGetConverterAddrToInt16(packet, 301)) > 0)
            {
                i16Value = CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value3Current = string.Format("{0:F1}℃", ((double)i16Value * 0.1));
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        ///   플로어 패널에 있는 컨트롤러 정보를 업데이트 한다.
        /// </summary>
        /// <param name="FPPanel">Floor Plan Panel</param>
        /// <param name="controller">Controller</param>
        /// <param name="packet">폴링 Data</param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_Chiller4cycle_V120.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        ///   제어기를 운전/정지 제어합니다.
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <param name="bRun">true=운전, false=정지</param>
        public void RunControl(Controller controller, Boolean bRun)
        {
            // Writes bit 1 of register 244. Run and Stop are the labels used for the on and off
            // states in the history.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        ///   제어기에 장비 시간을 PC의 시간으로 설정 한다.
        /// </summary>
        /// <param name="controller">Controller</param>
        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
