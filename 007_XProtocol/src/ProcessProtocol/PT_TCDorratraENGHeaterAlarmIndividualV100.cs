/*
 * Describes one outdoor-unit controller type that has a single measurement item: a temperature
 * read at address 258 and scaled by 0.1, paired with a setting value at address 200. For the host
 * it builds text for control changes, decodes warning and running state from status words 248 and
 * 247, lays out daily Excel and printed reports, and supplies the trend template, trend summaries
 * and dashboard updates. One lazily created instance holds the _mi list. Every layout method walks
 * that list in the same order, giving two columns to an item with a setting value and one
 * otherwise, so header, border and data passes line up. Report output builds the layout first and
 * then fills data starting from the same datum column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Common;
using Common.ExcelDraw;
using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Table.PivotTable;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// 실외기   : Indivisual Engine Heater (안전알람) 
    /// </summary>
    class PT_TCDorratraENGHeaterAlarmIndividualV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region 싱글톤
        /// <summary>
        /// Volatile so the unlocked null check in Instance sees a fully constructed object once
        /// another thread has published it; syncRoot serialises creation.
        /// </summary>
        private static volatile PT_TCDorratraENGHeaterAlarmIndividualV100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// 싱글톤
        /// </summary>
        /// <returns>싱글톤 인스턴스</returns>
        public static PT_TCDorratraENGHeaterAlarmIndividualV100 Instance()
        {
            // The outer check skips the lock after creation. The inner check under the lock stops
            // two threads that both saw null from each building an instance.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new PT_TCDorratraENGHeaterAlarmIndividualV100();                      
                    }
                }
            }
            return _instance;
        }
        #endregion
        /// <summary>
        /// Private so instances only come from Instance. The one item reads raw values at 258 times
        /// 0.1 (raw 235 gives 23.5℃). UseSettingValue true makes every report and print method
        /// reserve a setting column beside the measurement column.
        /// </summary>
        private PT_TCDorratraENGHeaterAlarmIndividualV100()
        {
            _mi = new List<MeasurementItem>()
            {
                new MeasurementItem{
                    Address = 258,
                    Name = Res2Str("temper"),
                    Unit = "℃",
                    Multiply = 0.1,
                    SettingAddress = 200,
                    UseSettingValue = true
                }
            };

        }
        #region 데이터 제어 컨트롤

        /// <summary>
        /// 데이터 제어 컨트롤을 요청한 데이터 설명
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit,
                                  ushort address, double value)
        {
            // Stays empty for any address not listed in the switch, so callers get an empty string
            // rather than a description.
            string result = string.Empty;

            switch (address)
            {
                // These addresses always show the new value followed by the unit, e.g. "name
                // changed : 25℃" for value 25 with unit ℃.
                case 200://운전 설정 온도
                case 202://냉방 설정온도
                case 232://온도 대역
                case 233://운전사이클
                case 234://사이클 운전시간
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 203://온도 보정값
                case 204://냉방 기준 온도
                case 206://냉방 온도 보정값
                case 223://목표 차압
                case 224://차압 보정값
                case 225://최대 풍량출력
                case 226://최소 풍량출력
                    // For this group, zero is shown as the "unused" text instead of a number; any
                    // other value, such as 1.5, is shown as "name changed : 1.5℃".
                    if (value == 0.0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 236://배기 토출 보정온도
                case 237://유량 설정 온도
                    // The code treats exactly -30.1 as the "unused" marker. Because the comparison
                    // is exact on a double, only a value equal to that literal takes the unused
                    // branch.
                    if (value != -30.1)
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;
                case 208://급기 보정 모드
                case 210://실내 보정 모드
                case 212://인버터 제어방식 
                    // Zero maps to manual; every other value, not only 1, maps to auto.
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 211://제어모드
                    // Value 6 shows the proportion text; any other value is shown as a number with
                    // the unit.
                    if (value == 6)
                        result = string.Format("{0} {1} :{2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 213://냉방 제어모드
                    // Only 0 and 1 have texts here; any other value leaves result empty.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 238://특장점 운전모드
                case 239://특장점 역운전시 모드
                    // Three separate checks, of which at most one matches; values other than 0, 1
                    // or 2 leave result empty.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
                    break;
                default:
                    break;
            }
            return result;
        }
        #endregion
        #region 경고정보

        /// <summary>
        /// 경고정보
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1, which callers can tell apart from 0, meaning no active
            // warnings.
            if (items == null)
                return -1;

            // Cleared first so the list holds only warnings from this packet.
            items.Clear();
            int temp;

            //  248	상태 3

            // Bit0	송풍기 이상 0 정상　1　이상
            // Bit1	No1 전기히터 이상 0 정상　1　이상
            // Bit2	No2 전기히터 이상 0 정상　1　이상
            // Bit3	No3 전기히터 이상 0 정상　1　이상
            // Bit4	No4 전기히터 이상 0 정상　1　이상
            // Bit5	No5 전기히터 이상 0 정상　1　이상
            // Bit6	토출 과열 이상 0 정상　1　이상
            // Bit7	온도 센서 에러 0 정상　1　이상
            // Bit8	 급기 저온 경보 0 정상  1 이상
            // Bit9	 급기 고온 경보 0 정상  1 이상

            temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            // Bits 0 to 9 are each tested, and the key equals the bit number. Example: word 0x0042
            // sets bits 1 and 6, giving keys 1 (heater1) and 6 (discharge_overheat) and a return
            // of 2. Bits above 9 add nothing to the list.
            if ((temp & 0x01) > 0) items.Add(0, Res2Str("fan"));
            if (((temp >> 1) & 0x01) > 0) items.Add(1, Res2Str("heater1"));
            if (((temp >> 2) & 0x01) > 0) items.Add(2, Res2Str("heater2"));
            if (((temp >> 3) & 0x01) > 0) items.Add(3, Res2Str("heater3"));
            if (((temp >> 4) & 0x01) > 0) items.Add(4, Res2Str("heater4"));
            if (((temp >> 5) & 0x01) > 0) items.Add(5, Res2Str("heater5"));
            if (((temp >> 6) & 0x01) > 0) items.Add(6, Res2Str("discharge_overheat"));
            if (((temp >> 7) & 0x01) > 0) items.Add(7, Res2Str("temper_sensor"));
            if (((temp >> 8) & 0x01) > 0) items.Add(8, Res2Str("alarm_low_temper"));
            if (((temp >> 9) & 0x01) > 0) items.Add(9, Res2Str("alarm_high_temper"));

            return items.Count();
        }

        /// <summary>
        /// 실내기 운전중인지 체크
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // 247	제어상태
            //  Bit0 	Run/Stop 0:정지 1:운전

            int temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 247);
            // Only bit 0 of control-state word 247 decides running; other bits are ignored.
            return (temp & 0x01) > 0;
        }

        /// <summary>
        /// 실내기의 경고가 발생했는지 체크
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            // Any nonzero status word counts as a warning, including bits above 9 that
            // CheckWarningData does not list, so this can be true while that list is empty.
            return temp > 0;
        }
        #endregion
        #region 리포트 만들기
        #region 일보―ExcelBaseLayout/ExcelPrintData
        /// <summary>
        /// 일보 엑셀 출력
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from layout or data output returns false and leaves datum unchanged,
            // so the caller does not move past a half-written block.
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Moves the caller's start column two to the right, the width taken by the single
                // setting-plus-measurement item, so the next controller's block starts after this
                // one.
                datum += 2;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Excel 출력 기본양식을 만듭니다.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            /*
             * [ ][ 낸내 ][시간][항목1 x 2(같이)][항목2 x 2(같이)][항목x2x2]
             * [ ][ ][ ][ ][ ][항1][항1][항2][항2][항x2][항x2]
             * [ ][ ][ ][ ][ ][항1][항1][항2][항2][항x2][항x2]
             */

            if (ws == null)
                return;

            // Column cursor, reset before each pass because every pass starts again at datum.
            int datumX = 0;
            string addrString = string.Empty;

            //side
            int daysideY = 0;
            // Counts this controller's columns: two for an item with a setting value, one
            // otherwise.
            foreach (MeasurementItem mitem in _mi)
            {
                //측정값 + 설정값 : 2 측정값 : 1
                daysideY += mitem.UseSettingValue ? 2 : 1;
            }
            // Turns the count into the offset of the last column. With one setting item, 2 becomes
            // 1, so the block spans datum to datum+1.
            daysideY--;

            datumX = datum + daysideY;
            // Row 4 spans all of this controller's columns and holds the controller name as the
            // block title.
            addrString = ExcelCellBase.GetAddress(4, datum, 4, datumX);
            ws.Cells[addrString].Merge = true;
            SetExcelText(ws, addrString, 10f, "", true, ref excelFontColor, ref excelCellColor,
                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // 항목표시
            datumX = datum;
            foreach (MeasurementItem mitem in _mi)
            {
                // The pre-increment widens the merge to the setting column only for items that use
                // it; the later increment then moves to the next item's first column. Example:
                // datum 5 merges row 5 columns 5 to 6 and leaves datumX at 7.
                addrString = ExcelCellBase.GetAddress(5, datumX, 5, mitem.UseSettingValue ? ++datumX : datumX);
                ws.Cells[addrString].Merge = true;
                SetExcelText(ws, addrString, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mitem.Name);
                datumX++;
            }

            // 설정값, 측정값
            datumX = datum;
            foreach (MeasurementItem mitem in _mi)
            {
                // Row 6 gets the setting label first and the measure label to its right, the same
                // order ExcelPrintLogValues fills the data columns in.
                if (mitem.UseSettingValue)
                {
                    addrString = ExcelCellBase.GetAddress(6, datumX);
                    SetExcelText(ws, addrString, 9f, "", false, ref excelFontColor, ref excelCellColor6,
                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));

                    ws.Column(datumX).Width = 9;
                    datumX++;
                }
                addrString = ExcelCellBase.GetAddress(6, datumX);
                SetExcelText(ws, addrString, 9f, "", false, ref excelFontColor, ref excelCellColor6,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(datumX).Width = 9;
                datumX++;
            }

            // bottom
            datumX = datum + daysideY;
            // Thin outline around the whole block, from row 4 down to the last data row at 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, datumX),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
             ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datumX), ExcelBorderStyle.Thin);

            //중단 위 제목-항목 구분주기
            datumX = datum + daysideY;
            addrString = ExcelCellBase.GetAddress(5, datum, 5, datumX);
            ws.Cells[addrString].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addrString].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 중단 좌표제목
            datumX = datum;
            datumX += daysideY;
            addrString = ExcelCellBase.GetAddress(6, datum, 6, datumX);
            ws.Cells[addrString].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //레이아웃 흐림 - 모델 주기 가로 활성화
            datumX = datum;
            // Dotted right edge on the first column of the block, from the label row through all
            // data rows.
            addrString = ExcelCellBase.GetAddress(6, datumX, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datumX);
            ws.Cells[addrString].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            //모델구분 윗줄 부터 각 항목별 구분(세로)
            datumX = datum - 1;
            // Starting at datum - 1 and adding each item's width lands on that item's last column.
            // With datum 5 and one setting item this is column 6, the item's right edge.
            foreach (MeasurementItem mitem in _mi)
            {
                 if (mitem.UseSettingValue)
                     datumX += 2;
                 else
                     datumX++;
                 addrString = ExcelCellBase.GetAddress(5, datumX, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datumX);
                 ws.Cells[addrString].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                 //dayside 줄 아래에 세로 boder - 설정값 항목 설정에만
                if (mitem.UseSettingValue)
                     ws.Cells[addrString].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            }

            // The loop draws dotted separators under data rows starting at row 7. It stops one
            // short of the record count because the last row's bottom edge is already drawn by the
            // outline.
            datumX = datum + daysideY;
            //자정 부터 마지막시간까지 활성화
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addrString = ExcelCellBase.GetAddress(i + 7, datum, (i + 7), datumX);
                ws.Cells[addrString].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// 기본양식을 바탕으로 데이터를 출력합니다.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            // Advances datum by the same widths the layout used, so each item's values land under
            // its own header columns.
            foreach (MeasurementItem mitem in _mi)
            {
                ExcelPrintLogValues(ws, logValues, mitem.Address, datum, mitem.UseSettingValue);
                //측정값 + 설정값 : 2 측정값 : 1
                if (mitem.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }
        #endregion
        #region 엑셀 리포트 다운로드 템플릿
        /// <summary>
        /// 엑셀 그래프 바인딩
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The group title is the controller name, and there is one entry per measurement item.
            // Setting items list measure before setting; both use the item's address, and the
            // boolean tells them apart.
            ExcelTrendGroup eTrendGroup = new ExcelTrendGroup();

            //제품명
            eTrendGroup.GroupTitle = controller.Name;

            //각 항목별 구분(세로)
            ExcelTrenditems eTreandItems = null;
            foreach (MeasurementItem mitem in _mi)
            {
                if (mitem.UseSettingValue)
                {
                    eTreandItems = new ExcelTrenditems(mitem.Name,
                        new ExcelTrenditem(Res2Str("measure"), mitem.Address, false),
                        new ExcelTrenditem(Res2Str("setting"), mitem.Address, true));
                }
                else
                {
                    eTreandItems = new ExcelTrenditems(mitem.Name,
                        new ExcelTrenditem(Res2Str("measure"), mitem.Address, false));
                }
                eTrendGroup.list.Add(eTreandItems);
            }
            return eTrendGroup;
        }
        #endregion
        
        #region 트랜드 로깅
        /// <summary>
        /// 트랜드 값 누적
        /// </summary>
        public void TrendDataLogging(Common.Controller controller) // 여러값을 저장해 트랜드 파일에서 호출
        {
            // offs is zero, so the trend value is taken from offset 58 with scale factor 0.1.
            int offs = 0;
            AccumTrend(controller, offs + 58, 0.1, 0);
        }

        /// <summary>
        /// 트랜드 저장 파일로부터 요약을 뽑아내고 로그 버퍼를 리셋
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems trendLogItems = new TrendLogItems(controller);

            // Builds the summary for address 258 from the latest raw value scaled by 0.1 (raw 240
            // gives 24.0). It runs before the buffer is cleared below because it reads the
            // accumulated data.
            StatTrendData(controller, trendLogItems, 258, 0, 1, controller.recent_data[0] * 0.1, true);


            // Clearing the buffer and resetting the start time makes the next summary cover only
            // data gathered after this call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return trendLogItems;
        }

        /// <summary>
        /// 트랜드 항목 이름 목록
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1. Otherwise the list is refilled with item names in _mi order,
            // which is the same index order GetTrendDataItemAddress uses.
            if (items == null)
                return -1;

            items.Clear();
            foreach (MeasurementItem mitem in _mi)
            {
                items.Add(mitem.Name);
            }
            return items.Count();
        }

        /// <summary>
        /// 트랜드 항목 주소
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // An index at or past the list count yields 0xFFFF instead of an address.
            if (_mi.Count > index)
                return _mi[index].Address;
            return 0xFFFF;
        }

        #endregion
        #endregion
        #region 폴링DATA

        /// <summary>
        /// 폴링요청 갯수
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // Returns -1 together with the null from GetPollingData, so this controller supplies
            // no periodic polling request.
            return -1;
        }

        /// <summary>
        /// 일정 주기로 요청해야 되는 폴링 데이터 
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        #endregion
        #region 데이터 체크

        /// <summary>
        /// 수신한 데이터가 형식 및 오버런검사를 통과 했는지 확인
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Returns false for every packet, whatever its length or content.
            return false;
        }
        #endregion
        #region 출력
        /// <summary>
        /// 프린트 페이지 폭 계산
        /// </summary>
        public int GetPrintPageWidth()
        {
            // Gives 100 units to a setting item and 50 to others, the ITEM_WIDTH_2 and ITEM_WIDTH
            // that PrintLogData draws, so the title spans every column. With one setting item the
            // width is 100.
            int result = 0;
            foreach (MeasurementItem mitem in _mi)
            {
                if (mitem.UseSettingValue)
                    result += 100;
                else
                    result += 50;
            }
            return result;
        }

        /// <summary>
        /// 인쇄 페이지 로그 데이터 출력
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues,
                            int leftOffset, int PageNo)
        {
            /*
             * 각 항목별 구분(세로) 50 50
             */

            const int ITEM_WIDTH = 50;
            const int ITEM_WIDTH_2 = ITEM_WIDTH * 2;
            const int height_default = 20;
            const int height_logData = 30;
            var itemWidth = 0;
            // Printing starts 70 units down. The title row is 30 high, followed by the 20-high
            // name and label rows.
            int itemHeight = 70;
            int totPrintWidth = GetPrintPageWidth();
            
            
            //제어기명
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, itemHeight, totPrintWidth, height_logData, mSFAlignmentCenter);
            //원점이동
            itemHeight += height_logData;
            foreach (MeasurementItem mitem in _mi)
            {
                
                // Setting items get a double-width name cell so the name sits over both the
                // setting and measure columns drawn next.
                if (mitem.UseSettingValue)
                {
                    DrawTextWithRect(mitem.Name, g, mNormalFont, leftOffset + itemWidth, itemHeight
                            , ITEM_WIDTH_2, height_default, mSFAlignmentCenter);
                    itemWidth += ITEM_WIDTH_2;
                }
                else
                {
                    DrawTextWithRect(mitem.Name, g, mNormalFont, leftOffset + itemWidth, itemHeight
                            , ITEM_WIDTH, height_default, mSFAlignmentCenter);
                    itemWidth += ITEM_WIDTH;
                }
            }
            itemHeight += height_default;

            // 설정값, 측정값
            itemWidth = 0;
            // Labels are drawn in the same order and widths as the name row, setting left of
            // measure, so each label sits under its item name.
            foreach (MeasurementItem mitem in _mi)
            {
                if (mitem.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + itemWidth, itemHeight,
                        ITEM_WIDTH, height_default, mSFAlignmentCenter);
                    itemWidth += ITEM_WIDTH;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + itemWidth, itemHeight, ITEM_WIDTH, height_default, mSFAlignmentCenter);
                    itemWidth += ITEM_WIDTH;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + itemWidth, itemHeight,
                        ITEM_WIDTH, height_default, mSFAlignmentCenter);
                    itemWidth += ITEM_WIDTH;
                }
            }
            itemHeight += height_default;
            
            // 로그 정보
            foreach (MeasurementItem mitem in _mi)
            {

                // leftOffset moves by each item's width after its log column is printed, matching
                // the header columns above.
                PrintLogDataItem(g, mitem.Address, logValues, leftOffset, itemHeight, mitem.UseSettingValue, PageNo);
                if (mitem.UseSettingValue)
                    leftOffset += ITEM_WIDTH_2;
                else
                    leftOffset += ITEM_WIDTH;
            }
        }
        #endregion
        #region UI
        /// <summary>
        /// 제어기의 상세정보 화면
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialised here so the caller receives it ready to show.
            BaseDetailView dv = new XProtocol.DetailView.DV_TCDorratraENGHeaterAlarmIndividualV100(controller);
            dv.InitializeUI();
            return dv;
        }

        /// <summary>
        /// 제어기 종합상황판 항목
        /// </summary>       
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Dashboard entry with a temperature value and a setting value, both in ℃; the unused
            // slots are left as empty strings.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                        Res2Str("temper"), "℃", Res2Str("setting"), "℃", "", "", "", "", 2, false, false, false);
        }

        /// <summary>
        /// 제어기 종합상황판 항목 
        /// 응답이 없는 경우 
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            // Only resets the item's displayed data through InitDataForNoReply; the controller
            // argument is not read.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 제어기 종합상황판 항목
        /// </summary>       
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Read as a signed 16-bit value so temperatures below zero display correctly, e.g. raw
            // -55 gives "-5.5℃"; F1 keeps one decimal.
            item.Value1Current = string.Format("{0:F1}℃", Util.CalAddress.mGetConverterAddrToInt16(packet, 258) * 0.1);
            // The setting at address 200 is also read signed and scaled by 0.1, the same way as
            // the measured value.
            short s_temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 200);
            item.Value2Current = string.Format("{0:F1}℃", s_temp * 0.1);
            // Running and warning flags come from the controller's stored state rather than from
            // this packet. IsConnected is set because a packet was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// 제어기 평면도
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan updates are delegated entirely to the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion
        #region 제어요청

        /// <summary>
        /// 제어기 전원 ON/OFF
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes the run state through the protocol manager to control-state word 247, the
            // same word CheckControllerIsRunning reads. "Run" or "Stop" is chosen by bRun.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 247, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// 시간 설정
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
        #endregion
    }    
}
