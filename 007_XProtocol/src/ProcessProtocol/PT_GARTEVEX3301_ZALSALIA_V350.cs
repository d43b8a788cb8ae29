using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    public class PT_GARTEVEX3301_ZALSALIA_V350 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region "Singleton"
        private static volatile PT_GARTEVEX3301_ZALSALIA_V350 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, the
        /// inner test stops two threads that both saw null from each building one, and volatile
        /// keeps a half-built instance from being seen.
        /// </summary>
        public static PT_GARTEVEX3301_ZALSALIA_V350 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_GARTEVEX3301_ZALSALIA_V350();
                }
            }
            return _instance;
        }
        #endregion

        #region "IProcessProtocol Method List"
        //--------------------------------------------------------------------------------
        //내  용: 컨트롤러 항목 변경 결과 문자열 생성
        //매개값: controller - 컨트롤러
        //        itemName - 컨트롤러에서 사용하는 항목 이름
        //        itemUnit - 컨트롤러에서 사용하는 항목 단위
        //        address - 변경한 컨트롤러의 항목 주소
        //        value - 변경한 값
        //리턴값: 처리하는 주소이면 변경 결과 문자열, 아니면 ""
        //--------------------------------------------------------------------------------
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            //컨트롤러 변경 결과 문자열 리턴값 초기화
            string rtnStr = "";

            // Addresses not listed here return an empty string.
            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 207:
                case 210:
                case 213:
                case 222:
                    rtnStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 205:
                case 206:
                    //저온, 고온 값은 0.4 이하이면 사용안함
                    value = Math.Round(value, 2);
                    if (value > 0.4) rtnStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else rtnStr = string.Format("{0} 변경 : 사용안함 변경 : ", itemName);
                    break;
                case 208:
                    // A value of 0 is shown as natural, and any other value as heater.
                    rtnStr = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("natural") : Res2Str("heater"));
                    break;
                case 209:
                    if (value == 0) rtnStr = string.Format("{0} 변경 : OFF", itemName);
                    else rtnStr = string.Format("{0} 변경 : ON", itemName);
                    break;
                case 211:
                    rtnStr = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "계속" : Res2Str("interlock2"));
                    break;
                case 212:
                    // A value of 0 is shown as LP, and any other value as a number with its unit.
                    if (value == 0) rtnStr = string.Format("{0} 변경 : LP", itemName);
                    else rtnStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 214:
                    // For this address exactly 0.4 is reported as unused. Every other value is
                    // shown with its unit.
                    if (value == 0.4) rtnStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else rtnStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return rtnStr;
        }

        //--------------------------------------------------------------------------------
        //내  용: 컨트롤러 주소를 이용하여 경보 발생 상태 체크
        //        경보 항목 중 종료 항목 만족시 해당 상태 체크
        //매개값: controller - 컨트롤러
        //        data - 컨트롤러에서 받은 패킷 데이터
        //        items -경보 항목 Dictionary
        //리턴값: 성공이면 경보 상태값, 실패이면 -1
        //        items 컬러 한번 비우고 경보있으면 밑에 함수에 체크된 것 값 넣어줌
        //--------------------------------------------------------------------------------
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<Int32, string> items)
        {
            //경보 상태값이 저장될 리턴값 변수
            int wCnt = -1;

            //올바른 경보 체크 주소인지 체크
            if (items == null) return wCnt;

            //경보상태 초기화
            items.Clear();

            //경보 항목 주소 정의
            UInt16 useAddr = 36;

            //냉각기 S/W CUT(경보)
            if ((data[useAddr] & 0x01) > 0) items.Add(0, Res2Str("sensor_alarm"));
            //냉방 저온(경보)
            if ((data[useAddr] & 0x10) > 0) items.Add(1, Res2Str("alarm_low_temper"));
            //냉방 고온(경보)
            if ((data[useAddr] & 0x20) > 0) items.Add(2, Res2Str("alarm_high_temper"));
            //COMP(경보)
            if ((data[useAddr] & 0x40) > 0) items.Add(3, Res2Str("alarm_comp"));
            //FAN(경보)
            if ((data[useAddr] & 0x80) > 0) items.Add(4, Res2Str("fan_alarm"));

            //경보 항목 주소 정의
            useAddr = 35;

            //HPT
            if ((data[useAddr] & 0x10) > 0) items.Add(5, Res2Str("lp_alarm"));
            //외부경보 입력
            if ((data[useAddr] & 0x20) > 0) items.Add(6, Res2Str("be_confined"));
            //압력스위치 빈번발생
            if ((data[useAddr] & 0x80) > 0) items.Add(7, Res2Str("lp_unstable"));

            // Byte 36 supplies keys 0 to 4 and byte 35 supplies keys 5 to 7. Bits not tested here
            // are ignored in the count.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is taken from bit 0 of byte 34 alone.
            if ((data[34] & 0x01) > 0) return true;

            return false;
        }
        //--------------------------------------------------------------------------------
        //내  용: 컨트롤러 운전 중 발생 경보 체크
        //매개값: controller - 컨트롤러
        //        data - 컨트롤러에서 받은 패킷 데이터
        //리턴값: 경보 상태이면 true, 경보 없으면 false
        //--------------------------------------------------------------------------------
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            //경보 코드(35, 36 경보 코드)에 이상이 있으면 경보 상태로 판단한다.
            if (data[35] > 0 || data[36] > 0) return true;

            return false;
        }

        //--------------------------------------------------------------------------------
        //내  용: 트랜드를 계산하기 위해 컨트롤러에서 받은 패킷 중 트랜드에 필요한 데이터를 내부 메모리에 기록
        //--------------------------------------------------------------------------------
        public void TrendDataLogging(Controller controller)
        {
            //메모리에 기록될 트랜드 데이터 (온도)
            double newLogValue = controller.recent_data[17] * 0.1;

            //최대, 최소, 합계 갱신
            if (controller.loggingDataForStatus[0].count == 0)
            {
                // The first sample after a clear seeds max, min and sum, so an old or zero value
                // can never leak into the extremes.
                controller.loggingDataForStatus[0].max = newLogValue;
                controller.loggingDataForStatus[0].min = newLogValue;
                controller.loggingDataForStatus[0].sum = newLogValue;
            }
            else
            {
                if (newLogValue > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = newLogValue;
                if (newLogValue < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = newLogValue;
                controller.loggingDataForStatus[0].sum += newLogValue;
            }
            // The count goes up on every call. SummaryTrendData divides by it to get the average.
            controller.loggingDataForStatus[0].count++;
        }

        //--------------------------------------------------------------------------------
        //내  용: 내부 메모리에 기록된 트랜드 데이터로 트랜드 값 계산
        //--------------------------------------------------------------------------------
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double trendmax = 0.0;
            double trendmin = 0.0;
            double trendavg = 0.0;

            //트랜드에 기록될 항목 주소 리스트
            TrendLogItems trendLog;
            trendLog = new TrendLogItems(controller);

            //컨트롤러에 저장된 트랜드 데이터가 1개이상 인지 체크 후 트랜드 계산 및 DB 값 갱신
            //저장된 데이터가 1개도 없으면 DB에 연산 과 Count 가 없으므로 DB 갱신하지 말 것
            //변경된 DB 갱신할 Trend 값은 TrendInfo 에서 DB명령을 만들어 Trend 기록하는 스레드에서 사용한다.
            //---------------------------------------
            if (controller.loggingDataForStatus[0].count > 0)
            {
                //냉방온도
                {
                    trendmax = controller.loggingDataForStatus[0].max;
                    trendmax = Math.Round(trendmax, 1);
                    trendmin = controller.loggingDataForStatus[0].min;
                    trendmin = Math.Round(trendmin, 1);
                    // The average is sum over count. For example, a sum of 75.4 over 3 samples
                    // gives 25.13, rounded to 25.1.
                    trendavg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                    trendavg = Math.Round(trendavg, 1);
                    // The trend is recorded under address 217, the same address the Excel and
                    // print output read back.
                    trendLog.AddTrendItem((UInt16)217, trendmax, trendavg, trendmin, controller.recent_data[0] * 0.1, true);
                }
            }

            //컨트롤러의 트랜드 연산 메모리 초기화
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLog;
        }

        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                // datum is the first column for this controller. Each controller takes two columns
                // (setting and measure), so datum moves on by 2 only when both steps succeed.
                ExcelBaseLayoutForGARTEVEX3301L_24Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForGARTEVEX3301L_24Daily(worksheet, datum, log);
                datum += 2;
            }
            catch
            {
                // On any exception datum is not advanced and false is returned, so the next
                // controller reuses these columns.
                return false;
            }
            return true;
        }

        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[] {
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[] {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 217, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 217, false)
                }),
            });
            return group;
        }
        private void ExcelBaseLayoutForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int i;
            string addr = string.Empty;

            //컨트롤러 아이디
            i = datum + 1;
            // Row 4 holds the controller name across both columns, row 5 the item title, row 6 the
            // setting and measure headers, and rows from 7 onward hold one record each.
            addr = ExcelCellBase.GetAddress(4, datum, 4, i);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            //첫번째 항목 - 일자
            i = datum;
            i = i + 1;
            addr = ExcelCellBase.GetAddress(5, datum, 5, i);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

            i = datum;
            //첫번째 항목 - 시간
            addr = ExcelCellBase.GetAddress(6, i);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));

            // ExcelCellBase column numbers are one-based, so the column at datum is Column(i + 1)
            // here.
            ws.Column(i + 1).Width = 6.63;

            //두번째 항목 - 시간
            addr = ExcelCellBase.GetAddress(6, ++i);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));

            ws.Column(i + 1).Width = 6.63;

            //최종 리포트를 감싸는 테두리 스타일

            i = datum + 1;
            // The medium border runs from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                            ExcelCellBase.GetAddress(4, i),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, i),
                            ExcelBorderStyle.Medium
                            );

            //항목간의 경계선 스타일
            i = datum + 1;
            addr = ExcelCellBase.GetAddress(5, datum, 5, i);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            i = datum;
            i++;
            addr = ExcelCellBase.GetAddress(6, datum, 6, i);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;
            addr = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            i = Convert.ToChar(datum + 1);
            for (int j = 0; j < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); j++)
            {
                addr = ExcelCellBase.GetAddress(7 + j, datum, 7 + j, i);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }
        private void ExcelPrintDataForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            int i;
            string addr = string.Empty;

            //셀 출력 시작할 주소
            i = datum;
            i = i + 1;

            //항목별로 값 출력

            //온도를 주소는 217 이다.
            if (logValues.ContainsKey(217))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(217, out logs))
                {
                    if (logs != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (logs[j].bSet == true)
                            {
                                // Each record j goes on row 7 + j: the setting (guide) in column
                                // datum and the average measure in column datum + 1. Slots with
                                // bSet false are left blank.
                                addr = ExcelCellBase.GetAddress(7 + j, datum);
                                SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logs[j].guide);
                                addr = ExcelCellBase.GetAddress(7 + j, i);
                                SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logs[j].avg);
                            }
                        }
                    }
                }
            }
        }
        //--------------------------------------------------------------------------------
        //내  용: 컨트롤러 상세 화면에 표시 할 트랜드 데이터 항목 얻기
        //매개값: controller - 컨트롤러
        //        items - 화면에 출력하기 위한 항목 String List
        //리턴값: 성공이면 항목 개수, 실패이면 -1
        //--------------------------------------------------------------------------------
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            //트랜드 버튼에 연결 할 항목 수
            if (items == null) return -1;
            items.Clear();

            //화면에 표시하기 위한 온도 항목 표시
            items.Add(Res2Str("temper"));

            //트렌드 메뉴로 들어갈 수 있는 버튼의 갯수
            return items.Count();
        }

        //--------------------------------------------------------------------------------
        //내  용: 트랜드 버튼 index 값에 따른 해당 트랜드 항목 주소 얻기
        //매개값: index - 버튼 index
        //리턴값: 성공이면 주소값, 실패이면 0xFFFF
        //--------------------------------------------------------------------------------
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 rtnAddress = 0xFFFF;

            // Only index 0 exists, matching the single item added by GetTrendDataItems. Any other
            // index gives 0xFFFF.
            if (index == 0) rtnAddress = (UInt16)217;

            return rtnAddress;
        }

        //--------------------------------------------------------------------------------
        //내  용: 프로세서에서 폴링 패킷 사이에 들어가야 할 개수 얻기
        //        폴링 패킷을 사용하지 않으므로 -1 return
        //--------------------------------------------------------------------------------
        public int GetPollingDataCount()
        {
            // -1 tells the processor that this controller has no polling packets in between.
            return -1;
        }
        //--------------------------------------------------------------------------------
        //내  용: 폴링 패킷 사이에 들어가는 패킷 얻기
        //매개값: id - 컨트롤러 아이디
        //        index - 패킷 번호
        //        폴링 패킷을 사용하지 않으므로 null return
        //--------------------------------------------------------------------------------
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        //--------------------------------------------------------------------------------
        //내  용: 프로세서에 설정되어 있는 컨트롤러의 수신 패킷인 지 체크
        //매개값: controller 컨트롤러, packet 컨트롤러로 부터 수신된 패킷
        //        length 수신된 패킷의 전체 길이
        //리턴값: 이 프로세서로 처리할 수 있는 패킷인 경우 true
        //--------------------------------------------------------------------------------
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            //특별히 체크할 내용이 없음
            return false;
        }

        //--------------------------------------------------------------------------------
        //내  용: 리포트 출력시 출력가능한 컬럼의 최대 너비 (mm)
        //--------------------------------------------------------------------------------
        public int GetPrintPageWidth()
        {
            // The print column is 100 wide, which is the sum of the two 50-wide value columns
            // drawn in PrintLogData.
            return 100;
        }

        //--------------------------------------------------------------------------------
        //내  용: 리포트 출력시 출력해야 할 영역 정의
        //매개값: g 출력 화면 그래픽스 핸들
        //        controller 컨트롤러
        //        logValues 출력할 데이터
        //        leftOffset 출력 시작할 x 좌표
        //        PageNo 출력 페이지 번호
        //--------------------------------------------------------------------------------
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            //제목 출력 시작 높이
            int PrintResultTitleWidth = 70;
            int pageWidth = this.GetPrintPageWidth();
            //한 페이지에 표시될 Row갯수
            int totalRecChecks = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            //24시간 인 마지막 페이지인 경우
            if (PageNo == DAILY_REPORT_PAGE_COUNT) totalRecChecks = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            //출력 할 페이지에 해당하는 값을 찾기 위해서 기준 값을 0으로 만들어 준다.
            if (PageNo != 0) PageNo--;


            //컨트롤러 이름[제목]
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, PrintResultTitleWidth, pageWidth, 30, mSFAlignmentCenter);
            // The y position moves down by each row's height: 30 for the title, then 20 for each
            // row after it.
            PrintResultTitleWidth += 30;

            //컨트롤러 명칭 타이틀
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, PrintResultTitleWidth, 100, 20, mSFAlignmentCenter);
            PrintResultTitleWidth += 20;

            //temper item Title
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, PrintResultTitleWidth, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, PrintResultTitleWidth, 50, 20, mSFAlignmentCenter);
            PrintResultTitleWidth = PrintResultTitleWidth + 20;

            //항목별로 해당 주소의 값 출력

            //온도를 주소는 217 이다.
            if (logValues.ContainsKey(217))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(217, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < totalRecChecks; i++)
                        {
                            // PageNo has been turned zero-based, so page index p starts at log
                            // slot p * DAILY_REPORT_RECORD_COUNT_PER_PAGE. If the page size were
                            // 12, the second page would read slots 12 onward.
                            if (logs[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(logs[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, PrintResultTitleWidth, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logs[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, PrintResultTitleWidth, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Slots with no recorded value still get empty boxes, so the grid
                                // keeps its shape.
                                g.DrawRectangle(Pens.Black, leftOffset, PrintResultTitleWidth, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, PrintResultTitleWidth, 50, 20);
                            }

                            PrintResultTitleWidth += 20;
                        }
                    }
                }
            }
            else
            {
                // When there is no temperature log at all, the whole page is drawn as empty boxes.
                for (int i = 0; i < totalRecChecks; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, PrintResultTitleWidth, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, PrintResultTitleWidth, 50, 20);

                    PrintResultTitleWidth += 20;
                }
            }
        }
        #endregion

        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView bdwViewUI = new DV_GARTEVEX3301_ZALSALIA_V350(controller, controller.Name);

            // The view is initialized before it is returned, so callers get a ready-to-use view.
            bdwViewUI.InitializeUI();
            return bdwViewUI;
        }

        //컨트롤러 Item 얻기
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper") + " / " + Res2Str("setting"),  //첫번째 값 TITLE
                "℃ / ℃",
                Res2Str("deviation"),   //두번째 값 TITLE
                "℃",
                Res2Str("high_temper"),   //세번째 값 TITLE
                "℃",
                Res2Str("low_temper"),   //네번째 값 TITLE
                "℃",
                4,  //상태값 연산을 한다
                false, false, false, false);

            return item;
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            //미응답값으로 표시
            item.InitDataForNoReply();
        }
        //컨트롤러로부터 응답받으면 값 갱신
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] word = new byte[2];
            Int16 v = 0;
            System.String tmpstr = System.String.Empty;
            //현재온도 / 설정온도  Current temper / Set temper
            word[0] = packet[38];
            word[1] = packet[37];
            v = BitConverter.ToInt16(word, 0);
            item.Value1Current = System.String.Format("{0:F1}℃ / ", v * 0.1);    //current value

            // The set temperature uses the same high-byte-first layout, stored at bytes 3 and 4.
            word[0] = packet[4];
            word[1] = packet[3];
            v = BitConverter.ToInt16(word, 0);
            item.Value1Current += System.String.Format("{0:F1}℃", v * 0.1);   //setValue, Set value
            //Delta temper
            word[0] = packet[6];
            word[1] = packet[5];
            v = BitConverter.ToInt16(word, 0);
            item.Value2Current = System.String.Format("{0:F1}℃", v * 0.1);

            //고온 206
            v = CalAddress.mGetConverterAddrToInt16(packet, 206);
            if (controller.ProtocolKey == "UCSS3301LINTV240001" ||
                controller.ProtocolKey == "UCSS3301LINTV400001" ||
                controller.ProtocolKey == "UCSS3301LPTINTV250001" ||
                controller.ProtocolKey == "UCSS3301LPTINTV260001" ||
                controller.ProtocolKey == "UCSS3301LINTV490001" ||
                controller.ProtocolKey == "UCSS3301LINTV492001" ||
                controller.ProtocolKey == "UCSS3301LINTV493001" ||
                controller.ProtocolKey == "UCSS3301LINTV495001")
            {
                //TDB-I인버터 냉각기, TDB-P스크롤 냉각펌프는 고온(20 값이 0단계) 값을 사용하지 않으므로 Unused 표시한다.
                if (v > 19) tmpstr = System.String.Format("{0:F1}℃", v * 0.1);
                else tmpstr = Res2Str("unused");
            }
            else if (controller.ProtocolKey == "UCSS3301LINTV240002")
            {
                // For this key only zero or a negative raw value is shown as unused.
                if (v > 0) tmpstr = System.String.Format("{0:F1}℃", v * 0.1);
                else tmpstr = Res2Str("unused");
            }
            else
            {
                //TDB-P 및 Defrost(TC AU)제어기는 고온(4값이 0단계) 값을 사용하지 않으므로 Unused 표시한다.
                if (v > 4) tmpstr = System.String.Format("{0:F1}℃", v * 0.1);
                else tmpstr = Res2Str("unused");
            }
            // Whether the tile shows value 3 depends on whether the text equals the localized
            // "unused" string, so both must come from Res2Str with the same key.
            if (tmpstr == Res2Str("unused")) item.IsShowValue3 = false;
            else item.IsShowValue3 = true;
            item.Value3Current = tmpstr;

            //저온 205
            v = CalAddress.mGetConverterAddrToInt16(packet, 205);
            // The low-temperature thresholds follow the same key groups as the high-temperature
            // ones above.
            if (controller.ProtocolKey == "UCSS3301LINTV240001" ||
                controller.ProtocolKey == "UCSS3301LINTV400001" ||
                controller.ProtocolKey == "UCSS3301LPTINTV250001" ||
                controller.ProtocolKey == "UCSS3301LPTINTV260001" ||
                controller.ProtocolKey == "UCSS3301LINTV490001" ||
                controller.ProtocolKey == "UCSS3301LINTV492001" ||
                controller.ProtocolKey == "UCSS3301LINTV493001" ||
                controller.ProtocolKey == "UCSS3301LINTV495001")
            {
                //TDB-I인버터 냉각기, TDB-P스크롤 냉각펌프는 저온(20 값이 0단계) 값을 사용하지 않으므로 Unused 표시한다.
                if (v > 19) tmpstr = System.String.Format("{0:F1}℃", v * 0.1);
                else tmpstr = Res2Str("unused");
            }
            else if (controller.ProtocolKey == "UCSS3301LINTV240002")
            {
                if (v > 0) tmpstr = System.String.Format("{0:F1}℃", v * 0.1);
                else tmpstr = Res2Str("unused");
            }
            else
            {
                //TDB-P 및 Defrost(TC AU)제어기는 저온(4값이 0단계) 값을 사용하지 않으므로 Unused 표시한다.
                if (v > 4) tmpstr = System.String.Format("{0:F1}℃", v * 0.1);
                else tmpstr = Res2Str("unused");
            }
            // Value 4 visibility follows the same string comparison as value 3.
            if (tmpstr == Res2Str("unused")) item.IsShowValue4 = false;
            else item.IsShowValue4 = true;
            item.Value4Current = tmpstr;

            //Defrost 여부
            item.IsDefrosting = ((packet[34] & 0x02) > 0);
            //컨트롤러에서 해당 판단한 Run 상태를 그래픽에 넘겨준다.
            item.IsRunning = controller.IsRunning;
            //경보 상태
            item.IsWarning = controller.IsWarning;

            //연결상태
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            //FPP에 사용하는 Contronller 는 지정된 곳에만 사용하므로 공통으로 처리하는 Base class 만들어 사용
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop are sent as bit 1 at address 215. bRun chooses whether the bit is set,
            // and the two labels are the texts used for each state.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (UInt16)215, (short)1, bRun, "Run", "Stop");
        }

        //제어 컨트롤러 시계 설정
        public void SetClock(Controller controller) { }
    }
}
