/*
 * Implements one controller protocol that polls registers 200–239 and turns their data into
 * change-log text, warning and running flags, trend statistics, Excel and PDF report layouts,
 * list-view values and exported data. A private constructor, reached only through the lazily
 * created singleton, builds the shared _polling and _mi lists. Every trend, Excel and PDF method
 * walks _mi in the same order. Each item there takes two slots (setting then measure) when
 * UseSettingValue is set and one slot otherwise, so the widths and offsets in these methods must
 * stay in step. Received values are read either by register address through CalAddress or from
 * controller.recent_data at index address minus 200, so index 33 is register 233.
 */
using Common;
using Facilities;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.ProcessProtocol;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// 축사/돈사 모니터링 오프라인제어기용 V2.2.0
    /// 통신 버전 : V2.2.0
    /// 필터교체 주기 설정 : 정지 단일포인트져장 리셋버턴 눌럿을때 사용 가능 
    /// </summary>
    public class PT_UC_SS3301L_RTC_SYLETO_PIGSTY_V220 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The single shared instance; volatile so the unlocked null check in Instance sees a fully
        /// constructed object once another thread has published it.
        /// </summary>
        private static volatile PT_UC_SS3301L_RTC_SYLETO_PIGSTY_V220 _instance = null;
        /// <summary>
        /// Lock object that serializes the first creation of _instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// 인스턴스
        /// </summary>
        public static PT_UC_SS3301L_RTC_SYLETO_PIGSTY_V220 Instance()
        {
            // The outer check skips locking once the instance exists; the inner check under the
            // lock stops two threads that both saw null from each creating an instance.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC_SS3301L_RTC_SYLETO_PIGSTY_V220();
                }
            }
            return _instance;
        }

        /// <summary>
        /// 프로토콜 생성
        /// </summary>
        private PT_UC_SS3301L_RTC_SYLETO_PIGSTY_V220()
        {
            //polling item 한개가 기본으로 있습니다.
            _polling = new List<PollingItem>();
            // Function 3 with start 200 and quantity 40 covers registers 200 through 239, which is
            // every register address this class reads, from 200 up to 239.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 40 });

            _mi = new List<MeasurementItem>();
            // The raw temperature is in tenths of a degree. A raw value of 253 is shown as 25.3℃.
            // The set point is read from register 201 because SettingAddress is 201.
            _mi.Add(new MeasurementItem() { Address = 233, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 201, UseSettingValue = true });
        }

        /// <summary>
        /// 제어 변경된 항목에 대한 Log 기록 문자열을 만들어 준다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty and is returned as is for addresses 209 and 215–221, for any address not
            // listed, and for mode registers whose value is neither 0 nor 1.
            string result = string.Empty;
            // Picks the wording by register address; for example address 201 with value 25.5 and
            // unit ℃ gives the item name, the Res2Str "changed" text, then ": 25.5℃".
            switch (address)
            {
                // Plain setting registers: the new value is always printed with its unit.
                case 201:	// 온도 설정
                case 202:	// 1 단 온도차
                case 208:	// 부하 설정 온도  
                case 222:   // LOW 제한 온도
                case 223:   // HIGH 제한 온도
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Value 0 maps to the "temper" text and 1 to the "timer" text; register 239 below
                // uses the opposite mapping.
                case 200:		// 제어 모드
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("timer"));

                    break;
                // Value 0 is reported as the "manual" text and 1 as the "auto" text.
                case 203:       // 운정모드
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));

                    break;
                // Here 1 means temperature and 0 means time, matching the register's own note
                // rather than register 200's order.
                case 239:       // 1:온도  0:시간
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("timer"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));

                    break;
                // For these registers a value of 0 is shown as the "unused" text instead of a
                // number; any other value, negative included, is printed with its unit.
                case 204:       // 팬1 작동시간
                case 205:       // 팬1 정지시간
                case 206:       // 팬2 작동시간
                case 207:       // 팬2 정지시간
                case 210:       // 단수 선택
                case 211:       // 온도차 설정
                case 212:       // 운정 온도차
                case 213:       // CO2 제어
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    break;
                // Only the exact value -45.1 is reported as "unused"; every other value, including
                // 0, is printed with its unit.
                case 214:       //    팬제한설정
                    if (value == -45.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // These registers are matched on purpose but produce no log text, so the empty
                // result is returned.
                case 209:       //  제어 선택  
                case 215:       //  CO2 제한   
                case 216:       //  CO2 설정값 
                case 217:       //  CO2 0-10V  
                case 218:       //  팬1 연동 가스  
                case 219:       //  팬2 연동 가스  
                case 220:       //  운정 제어 선택 
                case 221:
                    break;
            }

            return result;
        }

        /// <summary>
        /// 경고 상태 정보 얻기.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary gives -1 so the caller can tell it apart from a count of zero
            // warnings.
            if (items == null)
                return -1;

            // Cleared first so entries from an earlier call never mix with this packet's warnings.
            items.Clear();
            // Register 225 holds one warning flag per bit; bits 0 to 5 map to dictionary keys 0 to
            // 5. For example, a status of 0x0012 sets bits 1 and 4 and yields two entries, the
            // temperature sensor text and the filter exchange text.
            int status = CalAddress.mGetConverterAddrToUInt16(data, 225);
            if ((status & 0x0001) > 0)
                items.Add(0, "ERROR1");
            if ((status & 0x0002) > 0)
                items.Add(1, Res2Str("temper_sensor"));
            if ((status & 0x0004) > 0)
                items.Add(2, "ERROR2");
            if ((status & 0x0008) > 0)
                items.Add(3, "ERROR4");
            if ((status & 0x0010) > 0)
                items.Add(4, Res2Str("filter_exchange"));
            if ((status & 0x0020) > 0)
                items.Add(5, "ERROR3");
            // The return value is the number of warning bits set among the six checked, from 0 to
            // 6.
            return items.Count();
        }

        /// <summary>
        /// 제어기 상태 확인.
        /// 가동 여부
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
		public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of register 224 decides the running state; the other bits of the word are
            // ignored.
            int state = CalAddress.mGetConverterAddrToUInt16(data, 224);
            return (state & 0x0001) > 0;
        }

        /// <summary>
        /// 경고가 있는 지 확인.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
		public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Reads the two raw bytes of register 225 directly, so any set bit in the 16-bit word
            // counts as a warning, including bits above the six that CheckWarningData names.
            int addr = CalAddress.mGetConverterAddressPos(225);
            if (data[addr] > 0 || data[addr + 1] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 센서 Trend  Log
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // count is the item's position in _mi; it is raised even when an item is skipped, so
            // each item always keeps its own accumulation slot.
            int count = 0;
            foreach (MeasurementItem mi in _mi)
            {
                //사용 조건이 있을 때
                if (mi.CheckUsing)
                {
                    // With a usage condition, the item is accumulated only while the register at
                    // UseAddress holds exactly UseValue.
                    if (controller.recent_data[mi.UseAddress - 200] == mi.UseValue)
                    {
                        // mi.Address - 200 turns the register address into the recent_data index,
                        // so the temperature item at 233 is taken from index 33.
                        AccumTrend(controller, mi.Address - 200, mi.Multiply, count);
                    }
                }
                else
                {
                    AccumTrend(controller, mi.Address - 200, mi.Multiply, count);
                }

                count++;
            }
        }

        /// <summary>
        /// 센서 정보 모아서 리턴.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Collects one statistics entry per item in _mi, using the item's position as its slot
            // number, as TrendDataLogging does.
            TrendLogItems tlis = new TrendLogItems(controller);
            int count = 0;
            foreach (MeasurementItem mi in _mi)
            {
                // The setting value is the raw register at SettingAddress times 0.1 rather than
                // times mi.Multiply; a raw 250 in register 201 becomes 25.0. Items without a
                // setting pass 0.0 and false.
                StatTrendData(controller, tlis, mi.Address, count, MultiplyToRoundNumber(mi.Multiply), mi.UseSettingValue ? controller.recent_data[mi.SettingAddress - 200] * 0.1 : 0.0, mi.UseSettingValue);
                count++;
            }
            // The buffer is cleared only after every item's statistics are built from it, and the
            // start time is reset so the next period starts counting from now.
            controller.ClearLoggingBuffer();

            controller.first_data_logging_time = DateTime.Now;
            return tlis;
        }

        /// <summary>
        /// Excel Report 출력 내용 정의.
        /// </summary>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // On any exception the method returns false, leaving datum unchanged, because the
            // column advance below comes after both drawing calls.
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                // Moves datum past this controller's columns so the next controller starts right
                // after them; with the single temperature item that has a setting, datum grows by
                // 2.
                foreach (MeasurementItem mi in _mi)
                {
                    if (mi.UseSettingValue)
                        datum += 2;
                    else datum += 1;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Trend 추출시 기준이되는 정보를 모아둔다.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // One group per controller, titled with its name, holding one entry per measurement
            // item.
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup();
            group.GroupTitle = controller.Name;

            Common.ExcelDraw.ExcelTrenditems trendItems = null;
            foreach (MeasurementItem item in _mi)
            {
                // An item with a setting value gets a measured entry and a setting entry on the
                // same address, told apart only by the boolean flag.
                if (item.UseSettingValue)
                {
                    trendItems = new Common.ExcelDraw.ExcelTrenditems(item.Name, new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false), new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), item.Address, true));
                }
                else
                {
                    trendItems = new Common.ExcelDraw.ExcelTrenditems(item.Name, new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false));
                }
                group.list.Add(trendItems);
            }
            return group;
        }

        #region EXCEL_REPORT

        /// <summary>
        /// In EPPlus, ExcelCellBase.GetAddress takes the row first, so datum is the first column of
        /// this controller's block. Row 4 holds the controller name, row 5 the item names, row 6
        /// the setting and measure labels, and the rows below hold the records.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null sheet draws nothing; ExcelPrintData still advances datum afterwards.
            if (ws == null)
                return;

            int iEndRow = 0;
            string ADDR = string.Empty;
            
            //관제명 Merge
            // Header Layout 구성 
            int rowCount = 0;
            // rowCount is in fact the column span minus one, so datum + rowCount is the block's
            // last column; one item with a setting gives 2 - 1 = 1.
            foreach (MeasurementItem mi in _mi)
                rowCount += mi.UseSettingValue ? 2 : 1;
            rowCount--;

            iEndRow = datum + rowCount;
            ADDR = ExcelCellBase.GetAddress(4, datum, 4, iEndRow);
            ws.Cells[ADDR].Merge = true;
            SetExcelText(ws, ADDR, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);


            // 항목 이름 배치
            iEndRow = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // An item with a setting spans two columns in the name row, so the next item
                // begins two columns later.
                ADDR = ExcelCellBase.GetAddress(5, iEndRow, 5, mi.UseSettingValue ? (iEndRow + 1) : (iEndRow));
                ws.Cells[ADDR].Merge = true;
                SetExcelText(ws, ADDR, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name);
                if (mi.UseSettingValue)
                    iEndRow += 1;
                iEndRow++;
            }


            // Within each item the setting label column comes before the measure label column,
            // matching the order ExcelPrintLogValues is given through the UseSettingValue flag.
            iEndRow = datum;
            foreach (MeasurementItem mi in _mi)
            {
                //설정
                if (mi.UseSettingValue)
                {
                    ADDR = ExcelCellBase.GetAddress(6, iEndRow);
                    SetExcelText(ws, ADDR, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    // ws.Column takes a column number, which iEndRow is here despite its name, so
                    // each data column is set to width 9.
                    ws.Column(iEndRow).Width = 9;
                    iEndRow++;
                }

                //측정
                ADDR = ExcelCellBase.GetAddress(6, iEndRow);
                SetExcelText(ws, ADDR, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(iEndRow).Width = 9;
                iEndRow++;
            }


            // 외곽 테두리 표시.
            iEndRow = datum + rowCount;
            // Draws a thin box from row 4 down to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across the whole block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, iEndRow),
                    ExcelCellBase.GetAddress((6 + DAILY_REPORT_TOTAL_RECORD_COUNT), datum), ExcelCellBase.GetAddress((6 + DAILY_REPORT_TOTAL_RECORD_COUNT), iEndRow), ExcelBorderStyle.Thin);

            // 구분선.
            iEndRow = datum + rowCount;
            // Thin lines above and below the item name row across every column of the block.
            ADDR = ExcelCellBase.GetAddress(5, datum, 5, iEndRow);
            ws.Cells[ADDR].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[ADDR].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            // 표 표시 선
            iEndRow = datum;
            iEndRow += rowCount;
            // Thin line under the label row, separating the labels from the records.
            ADDR = ExcelCellBase.GetAddress(6, datum, 6, iEndRow);
            ws.Cells[ADDR].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            iEndRow = datum;
            // This range is a single column, the block's first, from row 6 through the last record
            // row, so it gets a dotted right edge.
            ADDR = ExcelCellBase.GetAddress(6, iEndRow, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), iEndRow);
            ws.Cells[ADDR].Style.Border.Right.Style = ExcelBorderStyle.Dotted;



            // Starting one column before datum and adding each item's width lands on each item's
            // last column.
            iEndRow = datum - 1;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                    iEndRow += 2;
                else
                    iEndRow++;
                // The thin right edge on that column separates items; for a two-column item the
                // dotted left edge splits its setting column from its measure column.
                ADDR = ExcelCellBase.GetAddress(5, iEndRow, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), iEndRow);
                ws.Cells[ADDR].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                if (mi.UseSettingValue)
                    ws.Cells[ADDR].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }


            iEndRow = datum + rowCount;
            // Dotted lines under each record row from row 7 to the second-to-last record row; the
            // last row's bottom edge comes from the outer box.
            for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; index++)
            {
                ADDR = ExcelCellBase.GetAddress(7 + index, datum, 7 + index, iEndRow);
                ws.Cells[ADDR].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's log values starting at its own column, advancing the local datum by
        /// the same one or two columns used in the layout.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            foreach (MeasurementItem mi in _mi)
            {
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);
                if (mi.UseSettingValue)
                    datum += 2;
                else
                    datum += 1;
            }
        }

        #endregion  EXCEL_REPORT

        /// <summary>
        /// Trend 항목 이름을 얻어낸다.
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Null gives -1; otherwise the list is refilled with item names in _mi order and the
            // count is returned.
            if (items == null)
                return -1;

            items.Clear();
            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }

            return items.Count();
        }

        /// <summary>
        /// Trend 항목의 주소를 얻어낸다.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // An index at or past the end gives 65535 rather than throwing; a negative index is
            // not checked here.
            if (_mi.Count <= index)
                return 65535;

            return _mi[index].Address;
        }

        /// <summary>
        /// 폴링 정보 개수 리턴.
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // A single polling item is reported as -1, and GetPollingData gives null in that case,
            // so indexed polling messages are built only when two or more items exist.
            return (_polling.Count == 1) ? -1 : _polling.Count;
        }

        /// <summary>
        /// 인텍스에 맞는 폴링 데이터 전송 메시지 생성.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            if (_polling.Count > 1)
            {
                if (index < _polling.Count)
                    return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// 응답 패킷 확인.
        /// </summary>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// Trend Log PDF 페이지 넓이 리턴.
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // Widths must match PrintLogData: 50 points per column, so 100 for an item with a
            // setting and 50 otherwise; the single temperature item gives 100.
            int result = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                    result += 100;
                else
                    result += 50;
            }
            return result;
        }

        /// <summary>
        /// PDF Trend Log 출력
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        /// <param name="PageNo"></param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            #region GRID_START
            // gap is the horizontal offset within the current header row and is reset before each
            // row of per-item cells.
            int gap = 0;

            // The layout starts 70 points down: a 30-point name row, then two 20-point header
            // rows, so the values start at yPos 140.
            int yPos = 70;

            int pageWidth = GetPrintPageWidth();

            int valueWidth = 50;
            int valueAndSettingWidth = valueWidth * 2;

            int cellHeight = 20;
            int cellHeightControllerName = 30;
            #endregion GRID_START


            #region CONTROLLER_NAME

            /// 제어기 이름 인쇄
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yPos, pageWidth, cellHeightControllerName, mSFAlignmentCenter);
            yPos += cellHeightControllerName;
            #endregion CONTROLLER_NAME


            #region ITEM_NAME

            /// Trend Log 항목 이름 인쇄
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + gap, yPos, valueAndSettingWidth, cellHeight, mSFAlignmentCenter);
                    gap += valueAndSettingWidth;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + gap, yPos, valueWidth, cellHeight, mSFAlignmentCenter);
                    gap += valueWidth;
                }
            }
            yPos += cellHeight;
            #endregion ITEM_NAME


            #region DESC_NAME

            // Reset so the setting and measure labels line up under the item names drawn above.
            gap = 0;
            /// Trend Log 설명 인쇄
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + gap, yPos, valueWidth, cellHeight, mSFAlignmentCenter);
                    gap += valueWidth;

                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + gap, yPos, valueWidth, cellHeight, mSFAlignmentCenter);
                    gap += valueWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + gap, yPos, valueWidth, cellHeight, mSFAlignmentCenter);
                    gap += valueWidth;
                }
            }
            yPos += cellHeight;
            #endregion DESC_NAME

            // leftOffset is advanced by each item's width, so each item's column of values starts
            // under its own header cells.
            foreach (MeasurementItem mi in _mi)
            {
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, yPos, mi.UseSettingValue, PageNo);
                if (mi.UseSettingValue)
                    leftOffset += valueAndSettingWidth;
                else
                    leftOffset += valueWidth;
            }
        }

        /// <summary>
        /// 이 제어기의 기본 상세 화면 얻기.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
		public BaseDetailView GetDetailView(Controller controller)
        {
            // A new detail view is built and initialized on every call rather than cached.
            BaseDetailView view = new DV_UC_SS3301L_RTC_SYLETO_PIGSTY_V220(controller);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// 이 제어기의 기본 상세 화면을 위한 ControllerItem 얻기.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The list item shows the temperature and set temperature in ℃; the other text slots
            // are left empty.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "℃", Res2Str("set_temp"), "℃", "", "", "", "",
                2, false/*RunStopCommand*/, false/*AlertStateChange*/, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 이 제어기의 데이터가 수신되면 이 제어기를 표현하는 ControllerItem에 데이터를 채우는 함수.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
		public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Both values are signed 16-bit tenths; a raw -35 in register 233 shows as "-3.5℃".
            short value = CalAddress.mGetConverterAddrToInt16(packet, 233);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 201);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 200);
            item.IsShowValue1 = true;
            // The set temperature is shown only while register 200 holds 2.
            item.IsShowValue2 = (value == 2);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// 이 패킷을 전송한 제어기를 표현하는 Panel 얻기.
        /// 얻어낸 Panel에 데이터를 채운다.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// 제어기 제어 명령 보내기.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
		public void RunControl(Controller controller, bool bRun)
        {
            // Changes a bit of register 224, the register whose lowest bit
            // CheckControllerIsRunning reads as the running state, with the Res2Str "run_handling"
            // text and the "Run" or "Stop" wording.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 224, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// 시간 맞춤.
        /// </summary>
        /// <param name="controller"></param>
		public void SetClock(Controller controller)
        {
        }

        /// <summary>
        /// 정보 ICTData에 넘기기
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="list"></param>
		public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            // Disconnected controllers add nothing to the list.
            if (controller.IsConnected)
            {
                ICTData ictData = new ICTData();
                
                ictData.EQPCode = ICTData.EQPCODE.ES01;
                ictData.EQPName = controller.Name;

                // The equipment number joins the converter ID and controller ID with a hyphen, for
                // example "3-12".
                ictData.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                // Index 33 is register 233, the same temperature register the measurement item
                // uses, scaled to one decimal place.
                ictData.Val1 = string.Format("{0:F1}", controller.recent_data[33] * 0.1);
                ictData.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // The stall code is copied only when the key exists, and InitAdditionalData seeds
                // that key.
                if(controller.additional_List.ContainsKey("stall_type"))
                    ictData.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(ictData);
            }
        }

        /// <summary>
        /// Additonal List의 초기값 생성.
        /// </summary>
        /// <param name="controller"></param>
		public override void InitAdditionalData(Controller controller)
        {
            // Seeds the "stall_type" key so later lookups in GetAdditionalData and ExportICTData
            // find an entry.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// 프로토콜에서 사용하는 데이터 설정하기.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="key"></param>
        /// <param name="data"></param>
		public override void SetAdditionalData(Controller controller, string key, object data)
        {
            // Only "stall_type" keeps the passed data; any other key is still stored, but with a
            // null value.
            object value = null;
            switch (key)
            {
                case "stall_type":
                    value = data;
                    break;
            }
            // An existing key is overwritten and a new key is added, so repeat calls with one key
            // never add a duplicate.
            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = value;
            else
                controller.additional_List.Add(key, value);
        }

        /// <summary>
        /// 프로토콜에서 사용하는 데이터 얻어오기.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="key"></param>
        /// <returns></returns>
		public override string GetAdditionalData(Controller controller, string key)
        {
            // Missing keys and keys other than "stall_type" both return string.Empty.
            if (controller.additional_List.ContainsKey(key))
            {
                object obj = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (string)obj;
                }
            }
            return string.Empty;
        }
    }
}
