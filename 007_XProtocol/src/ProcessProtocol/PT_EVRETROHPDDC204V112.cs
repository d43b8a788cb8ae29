using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XControls;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// DDC 드라이룸 제어기 콘트롤러
    /// </summary>
    public class PT_EVRETROHPDDC204V112 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// Double-checked locking: the volatile field keeps a second thread from seeing a
        /// half-built instance between the outer null check and the constructor finishing.
        /// </summary>
        private static volatile PT_EVRETROHPDDC204V112 _instance = null;
        private static object syncRoot = new object();

        public static PT_EVRETROHPDDC204V112 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because another thread may have created the
                    // instance while this one waited for the lock.
                    if (_instance == null)
                        _instance = new PT_EVRETROHPDDC204V112();
                }
            }
            return _instance;
        }
        #endregion

        #region 기본 프로토콜의 정의 및 로깅용 데이터 처리 부분
        /// <summary>
        /// 데이터 변경에 대한 Packet 값을 Packet으로 확인하여 
        /// 변경 로그를 문자열로 만들어서 반환
        /// </summary>
        /// <param name="controller">검사할 콘트롤러</param>
        /// <param name="itemName">항목 명</param>
        /// <param name="itemUnit">항목 단위</param>
        /// <param name="address">Address</param>
        /// <param name="value">Value</param>
        /// <returns>항목에 대한 변경 기록 문자열</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;

            // Addresses are written as 100 plus an offset. Any address not listed here, and any
            // value a branch below does not name, leaves the result as an empty string.
            switch (address)
            {
                case (100 + 100):
                case (100 + 101):

                case (100 + 103):
                case (100 + 104):
                case (100 + 105):
                case (100 + 106):

                case (100 + 109):
                case (100 + 110):
                case (100 + 111):
                case (100 + 112):
                case (100 + 113):
                case (100 + 114):
                case (100 + 115):
                case (100 + 116):

                case (100 + 135):

                case (100 + 138):
                case (100 + 139):
                case (100 + 140):
                case (100 + 141):
                case (100 + 142):
                case (100 + 143):
                    // These items are plain numbers, logged as value plus unit.
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // 0 means the setting is turned off, so the text reads "unused" instead of "0"
                // plus the unit.
                case (100 + 136):
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case (100 + 107):
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    // 0:사용안함 1:사용
                    break;

                case (100 + 102):
                    if (value == 1)
                        str = string.Format("{0} 변경 : 제습", itemName);
                    else if (value == 2)
                        str = string.Format("{0} 변경 : 냉방", itemName);
                    else if (value == 3)
                        str = string.Format("{0} 변경 : 난방", itemName);
                    else if (value == 4)
                        str = string.Format("{0} 변경 : 송풍", itemName);
                    //1:제습 2:냉방 3:난방 4:송풍
                    break;

                case (100 + 108):
                    if (value == 0)
                        str = string.Format("{0} 변경 : OFF", itemName);
                    else if (value == 1)
                        str = string.Format("{0} 변경 : ON", itemName);
                    // 0:OFF 1:ON
                    break;
                case (100 + 117):
                    if (value == 0)
                        str = string.Format("{0} 변경 : 스케줄운전정지", itemName);
                    else if (value == 1)
                        str = string.Format("{0} 변경 : 1단계", itemName);
                    else if (value == 2)
                        str = string.Format("{0} 변경 : 2단계", itemName);
                    else if (value == 3)
                        str = string.Format("{0} 변경 : 3단계", itemName);
                    else if (value == 4)
                        str = string.Format("{0} 변경 : 4단계", itemName);
                    //0: 스케줄 운전 정지 1:1단계 2:2단계 3:3단계 4:4단계
                    break;

                case (100 + 137):
                    if (value == 0)
                        str = string.Format("{0} 변경 : A모드", itemName);
                    else if (value == 1)
                        str = string.Format("{0} 변경 : B모드", itemName);
                    //0: A모드 1: B모드
                    break;

                default:
                    break;
            }

            return str;
        }

        /// <summary>
        /// 콘트롤러에서 읽어들인 데이타가 경고를 담고 있는지 확인하여
        /// 항목과 값을 딕셔너리로 리턴
        /// 경고 항목이 없으면 0 또는 -1을 반환함
        /// </summary>
        /// <param name="controller">콘트롤러</param>
        /// <param name="data">확인할 Data</param>
        /// <param name="items">경고 항목이 담길 딕셔너리, 콘트롤러에서 인식되는 경고 메세지</param>
        /// <returns>경고 항목이 없으면 0 또는 -1을 반환함</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // -1 tells the caller there was no list to fill, which is different from 0 alarms.
            if (items == null)
                return -1;

            // Cleared first so the result reflects only this packet.
            items.Clear();

            // Decodes word 219 as an unsigned 16-bit alarm mask. Each set bit below adds one named
            // entry.
            int position = CalAddress.mGetConverterAddrToUInt16(data, 219);

            if ((position & 0b_0000_0000_0000_0001) > 0)
                items.Add(0, "콤프경보");
            if ((position & 0b_0000_0000_0000_0010) > 0)
                items.Add(1, "저압경보");
            if ((position & 0b_0000_0000_0000_0100) > 0)
                items.Add(2, "고압경보");
            if ((position & 0b_0000_0000_0000_1000) > 0)
                items.Add(3, "송풍기경보");

            // Bit 4 (0x10) is skipped, so from here on the dictionary keys no longer equal bit
            // positions. Keys stay consecutive 0 to 7, while the bits run 0 to 3 and 5 to 8.
            if ((position & 0b_0000_0000_0010_0000) > 0)
                items.Add(4, "실내온도센서경보");
            if ((position & 0b_0000_0000_0100_0000) > 0)
                items.Add(5, "실내열교환센서경보");
            if ((position & 0b_0000_0000_1000_0000) > 0)
                items.Add(6, "실외온도센서경보");
            if ((position & 0b_0000_0001_0000_0000) > 0)
                items.Add(7, "실외열교환온도센서경보");

            // Returns how many alarms were found, which is 0 when none are set. For example, a
            // mask of 0x0005 adds keys 0 and 2 and returns 2.
            return (from item in items
                    select item).Count();
        }

        /// <summary>
        /// 콘트롤러가 동작 중인지 확인
        /// </summary>
        /// <param name="controller">콘트롤러</param>
        /// <param name="data">Data</param>
        /// <returns>결과가 동작 중이면 true</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Word 218 is stored high byte first, so position + 1 is its low byte. Only bit 0 of
            // that byte is tested.
            int position = CalAddress.mGetConverterAddressPos(218);

            if ((data[position + 1] & 0b_0000_0001) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 콘트롤러가 경고 중인지 확인
        /// </summary>
        /// <param name="controller">콘트롤러</param>
        /// <param name="data">Data</param>
        /// <returns>결과가 경고 중이면 true</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any set bit in either byte of word 219 counts as a warning. This includes bits that
            // CheckWarningData does not name, such as bit 4 and bits 9 to 15, so this can return
            // true while CheckWarningData returns 0.
            int position = CalAddress.mGetConverterAddressPos(219);

            if ((data[position] > 0) || (data[position + 1] > 0))
                return true;
            else
                return false;
        }
        #endregion

        #region 트랜드 로그를 위한 코드
        /// <summary>
        /// 콘트롤러의 값을 트랜드 데이터용으로 in-memory-DB에 축적
        /// </summary>
        /// <param name="controller">PLC</param>
        public void TrendDataLogging(Controller controller)
        {
            double item_value;

            // The slot order 0 to 3 must match the recent_data indices 22 to 25 here and the
            // addresses 222 to 225 used in SummaryTrendData, the reports and
            // GetTrendDataItemAddress.
            int i = 0;
            item_value = controller.recent_data[22];        //외기온도
            // The extra true argument is passed on to AddValue unchanged.
            controller.loggingDataForStatus[i].AddValue(item_value, true);
            i++;
            item_value = controller.recent_data[23];        //외기 열교 센서
            controller.loggingDataForStatus[i].AddValue(item_value, true);
            i++;
            item_value = controller.recent_data[24];        //실내온도
            controller.loggingDataForStatus[i].AddValue(item_value, true);
            i++;
            item_value = controller.recent_data[25];        //실내 열교 센서
            controller.loggingDataForStatus[i].AddValue(item_value, true);
        }

        /// <summary>
        /// 콘트롤러와 트랜드 데이터 항목의 요약을 반환 
        /// </summary>
        /// <param name="controller">PLC</param>
        /// <returns>결과는 배열</returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max_value = 0;
            double min_value = 0;
            double avg_value = 0;
            TrendLogItems trendLogItems = new TrendLogItems(controller);

            int index = 0;
            // Skipped when no samples were collected, which also avoids dividing by a zero count.
            // An empty slot adds no trend item at all, not a zero row.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max_value = controller.loggingDataForStatus[index].max;
                max_value = Math.Round(max_value, 1);
                min_value = controller.loggingDataForStatus[index].min;
                min_value = Math.Round(min_value, 1);
                // The average is taken before rounding, and the max, min and average are each
                // rounded to one decimal. For example, sum 100.3 over 3 samples gives 33.433...,
                // stored as 33.4.
                avg_value = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg_value = Math.Round(avg_value, 1);
                trendLogItems.AddTrendItem(222, max_value, avg_value, min_value, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max_value = controller.loggingDataForStatus[index].max;
                max_value = Math.Round(max_value, 1);
                min_value = controller.loggingDataForStatus[index].min;
                min_value = Math.Round(min_value, 1);
                avg_value = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg_value = Math.Round(avg_value, 1);
                trendLogItems.AddTrendItem(223, max_value, avg_value, min_value, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max_value = controller.loggingDataForStatus[index].max;
                max_value = Math.Round(max_value, 1);
                min_value = controller.loggingDataForStatus[index].min;
                min_value = Math.Round(min_value, 1);
                avg_value = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg_value = Math.Round(avg_value, 1);
                trendLogItems.AddTrendItem(224, max_value, avg_value, min_value, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max_value = controller.loggingDataForStatus[index].max;
                max_value = Math.Round(max_value, 1);
                min_value = controller.loggingDataForStatus[index].min;
                min_value = Math.Round(min_value, 1);
                avg_value = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg_value = Math.Round(avg_value, 1);
                trendLogItems.AddTrendItem(225, max_value, avg_value, min_value, 0, false);
            }
            // The buffers are cleared after summarising, so each call covers only the samples
            // since the previous call. A second call right after this one returns no items.
            controller.ClearLoggingBuffer();
            // Marks the start of the next collection period.
            controller.first_data_logging_time = DateTime.Now;
            return trendLogItems;
        }
        #endregion

        #region 보고서 양식
        /// <summary>
        /// 위치별 보고서 생성
        /// 엑셀화일을 출력할때 기본적인 값 출력에 대한 클래스 함수들
        /// /// 결과 보기를 출력할 때 출력에 대한 클래스 함수들
        /// </summary>
        /// <param name="worksheet">Cell을 만들기 위한 WorkSheet</param>
        /// <param name="datum">설비 하나당 출력은 4 Rows이고, Cell 인덱스의 기준 0보다 크거나 같아야 된다.</param>
        /// <param name="controller">콘트롤러</param>
        /// <param name="log">DB 데이타</param>
        /// <returns>성공하면 true, 예외 발생시 false</returns>

        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // 보고서 양식 그리기
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);

                // 데이터 베이스 값 그리기
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Each controller uses 4 rows. datum moves forward only when both drawing steps
                // succeed; on an exception it stays put and false is returned.
                datum += 4;    // 항목 4개, 총 4개 행
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 엑셀 내보내기용 트랜드 항목 그룹 반환
        /// </summary>
        /// <param name="controller">콘트롤러</param>
        /// <returns>트랜드 항목 그룹</returns>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The names and addresses must stay in the same order as GetTrendDataItems and
            // GetTrendDataItemAddress.
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
                new ExcelTrenditems("실외온도", 222) { horizontalWidth = 10 },
                new ExcelTrenditems("실외열교환온도", 223) { horizontalWidth = 10 },
                new ExcelTrenditems("실내온도", 224) { horizontalWidth = 10 },
                new ExcelTrenditems("실내열교환온도", 225) { horizontalWidth = 10 }
            });
            return trendGroup;
        }
        #endregion

        #region 일보 양식
        /// <summary>
        /// 하루 보고 양식을 When Layout
        /// </summary>
        /// <param name="ws">엑셀 샘증의 sheet에서 Cells를 사용할 수있어야 한다.</param>
        /// <param name="datum">설비 하나당 출력은 4 Rows이고, Cell 인덱스의 기준 0보다 크거나 같아야 된다.</param>
        /// <param name="controllerName">그려줄 콘트롤러의 이름</param>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int max_y;
            string addr = string.Empty;
            // 고정 열
            int fix_row_count = 3;

            max_y = datum + fix_row_count;
            // Column 4 holds the controller name, merged down across all 4 rows.
            addr = ExcelCellBase.GetAddress(4, datum, 4, max_y);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10F, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            max_y = datum;

            // Column order and rows must match ExcelPrintDataForDaily: rows datum to datum + 3
            // hold addresses 222 to 225 in this order. The outdoor pair uses one colour and the
            // indoor pair another.
            ExcelDrawTrendItem(ws, max_y++, "실외온도", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, max_y++, "실외열교환온도", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, max_y++, "실내온도", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, max_y++, "실내열교환온도", ref excelCellColor4, false);

            max_y = datum + fix_row_count;  // End Row

            // The outer border spans from column 4 to column 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, max_y), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, max_y), ExcelBorderStyle.Thin);

            addr = ExcelCellBase.GetAddress(5, datum, 5, max_y);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            addr = ExcelCellBase.GetAddress(6, datum, 6, max_y);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            // Starts at datum + 1 and covers only the three lower rows of columns 5 to the last
            // record column.
            for (int i = datum + 1; i <= datum + fix_row_count; ++i)
            {
                addr = ExcelCellBase.GetAddress(5, i, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, i);
                ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }

            max_y = datum + fix_row_count;  // End Row
            // Dotted separators cover columns 7 to 7 + count - 2, which is one fewer than the
            // record count.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
            {
                addr = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, max_y);  // Start Col = 7
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }


        /// <summary>
        /// 엑셀 출력용 하루 보고서 작성
        /// </summary>
        /// <param name="ws">엑셀 샘증의 sheet에서 Cells를 사용할 수있어야 한다.</param>
        /// <param name="datum">설비 하나당 출력은 4 Rows이고, Cell 인덱스의 기준 0보다 크거나 같아야 된다.</param>
        /// <param name="logValues">로그 DB 데이터</param>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            // Without log data only the layout is drawn; the value cells stay empty.
            if (logValues == null)
                return;

            int max_y;
            string addr = string.Empty;

            max_y = datum;

            ExcelPrintLogValues(ws, logValues, 222, max_y++, false);         // 외기온도
            ExcelPrintLogValues(ws, logValues, 223, max_y++, false);         // 외기 열교센서
            ExcelPrintLogValues(ws, logValues, 224, max_y++, false);         // 실내온도
            ExcelPrintLogValues(ws, logValues, 225, max_y++, false);         // 실내 열교 센서
        }
        #endregion

        #region 트랜드 그래프의 항목 정리
        /// <summary>
        /// 트랜드 그래프의 항목을 표시하기 위한 데이터를 <paramref name="items"/>에 리스트로 반환
        /// </summary>
        /// <param name="controller">콘트롤러</param>
        /// <param name="items">항목의 리스트 문자열을 담고 있는 리스트</param>
        /// <returns>항목의 갯수 또는 에러시 -1을 반환</returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            // The list is cleared before it is filled, so the returned 4 is always the item count.
            // Index i here maps to GetTrendDataItemAddress(i).
            items.Clear();
            items.Add("실외온도");
            items.Add("실외열교환온도");
            items.Add("실내온도");
            items.Add("실내열교환온도");


            return (from item in items
                    select item).Count();
        }

        /// <summary>
        /// 트랜드 그래프의 각 <paramref name="index"/> 번째에 들어 있는 데이터의 Address를 반환
        /// </summary>
        /// <param name="index">n 번째 Address</param>
        /// <returns>실패할 경우 65535를 반환</returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 means the index is out of range; only indices 0 to 3 are valid.
            ushort address = 65535;
            if (index == 0)
                address = 222;
            else if (index == 1)
                address = 223;
            else if (index == 2)
                address = 224;
            else if (index == 3)
                address = 225;
            else
                address = 65535;
            return address;
        }
        #endregion

        #region 폴링 데이터를 처리하는 부분 : 사용 안함
        /// <summary>
        /// 폴링에 사용되는 데이터 개수를 반환한다.
        /// 폴링 방식을 사용하지 않을 경우 항상 -1을 리턴한다.
        /// </summary>
        public int GetPollingDataCount()
        {
            // Polling is not used by this protocol: -1 here, null packets and false for extended
            // receive handling.
            return -1;
        }

        /// <summary>
        /// 폴링에 사용하는 Packet를 반환한다.
        /// 폴링 방식을 사용하지 않을 경우 항상 null을 반환한다.
        /// </summary>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// 프로토콜 확장 처리
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion

        #region 상세 보기 화면 메인 화면
        /// <summary>
        /// 프린트 페이지 넓이
        /// </summary>
        /// <returns>페이지의 넓이 반환</returns>
        public int GetPrintPageWidth()
        {
            return 700;
        }

        /// <summary>
        /// 로그 출력
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int nTop = 70;
            int nWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, nTop, nWidth, 30, mSFAlignmentCenter);
            nTop += 30;

            // Each item takes a 50-pixel column, so four columns use 200 of the 700-pixel page
            // width.
            DrawTextWithRect("실외온도", g, mNormalFont, leftOffset, nTop, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("실외열교환온도", g, mNormalFont, leftOffset + 50, nTop, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("실내온도", g, mNormalFont, leftOffset + 100, nTop, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("실내열교환온도", g, mNormalFont, leftOffset + 150, nTop, 50, 40, mSFAlignmentCenter);
            nTop += 40;

            int oldTopPos = nTop;

            // leftOffset moves 50 pixels after each item so the values line up under the headers
            // drawn above.
            PrintLogDataItem(g, 222, logValues, leftOffset, nTop, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 223, logValues, leftOffset, nTop, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 224, logValues, leftOffset, nTop, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 225, logValues, leftOffset, nTop, false, PageNo);
            leftOffset += 50;
        }
        #endregion

        #region Detail View 상세보기

        /// <summary>
        /// Detail View의 콘트롤 계열을 반환
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView detailView = new DetailView.DV_EVRETRO_HP112(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }
        #endregion

        #region Controller Item
        /// <summary>
        /// 프로토콜이 대응하는 콘트롤러 아이템 반환
        /// </summary>
        /// <param name="controller">콘트롤러</param>
        /// <returns>콘스트롤러 아이템 리턴</returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃" values are placeholders that stay until the first packet arrives. The 4 is
            // the number of values shown.
            return new ControllerItem(controller.ConverterID, controller.ID,     // ID는 좌상단에 표시되는 텍스트이므로 충분히 식별 가능한 문자열
                                       controller.Name, "실외온도", "-0℃", "실외열교환온도", "-0℃", "실내온도", "-0℃", "실내열교환온도", "-0℃", 4, false, false, false);        // 기본값으로 콘트롤러 아이템 반환
        }

        /// <summary>
        /// 응답 없을 때 처리
        /// </summary>
        /// <param name="item">UI Item</param>
        /// <param name="controller">콘트롤러</param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resets the tile to its no-reply state instead of keeping the last values.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 특정 패킷에 대한 처리를 Controller Item에 반영 시켜주는 함수
        /// </summary>
        /// <param name="item">Controller Item</param>
        /// <param name="controller">Controller</param>
        /// <param name="packet">Packet</param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // The packet holds each reading high byte first. BitConverter reads low byte first on
            // a little-endian machine, so the two bytes are swapped into this buffer before
            // decoding.
            byte[] data = new byte[2];

            data[0] = packet[48];
            data[1] = packet[47];
            // Decoded as a signed 16-bit value so readings below zero come out right. For example,
            // packet[47]=0xFF and packet[48]=0xF6 give data {0xF6, 0xFF}, which is -10, shown as
            // "-10℃". The value is shown as read, with no scaling.
            short currentTemperature = BitConverter.ToInt16(data, 0);                  // 실외 온도
            item.Value1Current = string.Format("{0}℃", currentTemperature);

            // The four readings sit in consecutive 2-byte words, packet[47..54], in the same order
            // as Value1Current to Value4Current.
            data[0] = packet[50];
            data[1] = packet[49];
            currentTemperature = BitConverter.ToInt16(data, 0);                  // 실외 열교환 감지 센서
            item.Value2Current = string.Format("{0}℃", currentTemperature);

            data[0] = packet[52];
            data[1] = packet[51];
            currentTemperature = BitConverter.ToInt16(data, 0);                  // 실내 온도
            item.Value3Current = string.Format("{0}℃", currentTemperature);

            data[0] = packet[54];
            data[1] = packet[53];
            currentTemperature = BitConverter.ToInt16(data, 0);                  // 실내 열교환 감지 센서
            item.Value4Current = string.Format("{0}℃", currentTemperature);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        #region FloorPlanBoard
        /// <summary>
        /// FloorPlanPanel을 Update한다.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region 장치 제어
        /// <summary>
        /// 장치를 <paramref name="bRun"/>에 따라 동작 시킴
        /// </summary>
        /// <param name="controller">장치</param>
        /// <param name="bRun">장치를 동작 시킨다.</param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Sets or clears bit 1 of address 239 according to bRun. The "Run" and "Stop" strings
            // are the labels passed along with the change.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 239, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// 콘트롤러에 현재시간을 설정
        /// </summary>
        /// <param name="controller"></param>
        public void SetClock(Controller controller)
        {
        }
        #endregion


        /// <summary>
        /// ICT 연동시 사용하는 함수.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="list"></param>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            // The status record with readings is added only while connected; recent_data[22] and
            // [24] are formatted to one decimal.
            if (controller.IsConnected == true)
            {
                ICTData ictData = new ICTData();
                ictData.EQPCode = ICTData.EQPCODE.ES01;     // 장비 코드
                ictData.EQPName = controller.Name;
                ictData.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                ictData.Val1 = string.Format("{0:F1}", controller.recent_data[22]);
                ictData.Val2 = string.Format("{0:F1}", controller.recent_data[24]);
                ictData.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // stall_type is cast to string, so whatever SetAdditionalData stored under that
                // key must be a string or null.
                if( controller.additional_List.ContainsKey("stall_type") == true)
                    ictData.StallTypeCode = (string)controller.additional_List["stall_type"];
                list.Add(ictData);
            }

            {
                ICTData ictData = new ICTData();
                ictData.EQPCode = ICTData.EQPCODE.EC08;     // 장비 코드
                ictData.EQPName = controller.Name;
                ictData.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                ictData.Val1 = (controller.IsConnected == true && controller.IsRunning == true) ?  "1" : "0";       // 1:순환정상(정상,경보) 0:순환비정상(off, 불명)
                ictData.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type") == true)
                    ictData.StallTypeCode = (string)controller.additional_List["stall_type"];
                list.Add(ictData);
            }
        }
        #region Additional Data
        /// <summary>
        /// ICT 설비 타입에 대한 처리를 위한 메서드.
        /// </summary>
        /// <param name="controller"></param>
        public override void InitAdditionalData(Controller controller)
        {
            // Seeds stall_type with an empty string so later lookups find the key.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// ICT 설비 타입에 대한 처리를 위한 메서드.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="key"></param>
        /// <param name="data"></param>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object value = null;
            // Only stall_type keeps the given data. Any other key is still written to the list,
            // but with a null value.
            switch (key)
            {
                case "stall_type":
                    value = data;
                    break;

                default:
                    break;
            }

            // Updates the key in place if it exists, otherwise adds it.
            if (controller.additional_List.ContainsKey(key) == true)
                controller.additional_List[key] = value;
            else
                controller.additional_List.Add(key, value);
        }

        /// <summary>
        /// ICT 설비 타입에 대한 처리를 위한 메서드.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="key"></param>
        public override string GetAdditionalData(Controller controller, string key)
        {
            // Returns an empty string for a missing key or for any key other than stall_type.
            if (controller.additional_List.ContainsKey(key) == true)
            {
                object value = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (string)value;
                }
            }

            return string.Empty;
        }
        #endregion
    }
}
