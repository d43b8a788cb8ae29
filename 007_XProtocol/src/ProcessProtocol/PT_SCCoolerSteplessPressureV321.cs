/*
 * Implements one controller protocol, with a single shared instance got through Instance. It
 * decodes a controller's received bytes into run state, alarm items and three readings: LP, HP and
 * discharge temperature. It also formats change messages for written settings and sends the
 * run/stop command. TrendDataLogging adds each sample into controller.loggingDataForStatus slots 0
 * to 2, and SummaryTrendData later turns those slots into max/avg/min items and clears the buffer,
 * so a period's samples must be logged before it is summarised. Trend addresses 252, 253 and 254
 * carry those three readings in that order through the trend item list, the Excel template, the
 * daily sheet and the printed log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Net.Sockets;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing.Text;

using Util;
using Facilities;
using Common;

using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

using MVVMBase.ViewModel;
using XControls;

/// <summary>
/// SC CoolerSteplessPressure_V3.2.1 원격감시 제어 프로토콜 구현 클래스
/// Version V3.2.1
/// </summary>
namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// SC 분리형 압력제어 인버터 원격감시 제어 프로토콜 구현 클래스
    /// </summary>
    public class PT_SCCoolerSteplessPressureV321 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Lazily creates the shared instance with double-checked locking: the unlocked null test
        /// skips the lock once the object exists, and the second test inside the lock stops two
        /// threads that both saw null from each creating one.
        /// </summary>
        public static PT_SCCoolerSteplessPressureV321 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCCoolerSteplessPressureV321();
                }
            }
            return _instance;
        }
        /// <summary>
        /// Holds the shared instance; volatile makes a thread that reads it outside the lock see a
        /// fully published reference.
        /// </summary>
        private static volatile PT_SCCoolerSteplessPressureV321 _instance = null;
        /// <summary>
        /// Lock object used only while the shared instance is first created.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// 데이터 변경 정보 전문 생성
        /// </summary>
        /// <param name="controller">데이터를 전송하는 컨트롤러 정보</param>
        /// <param name="itemName">변경된 항목 이름</param>
        /// <param name="itemUnit">변경된 항목 단위</param>
        /// <param name="address">데이터 주소</param>
        /// <param name="value">변경된 데이터</param>
        /// <returns>데이터 변경 정보 전문</returns>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Any address not listed in the switch leaves this empty, so callers get an empty
            // string for it.
            string strMsg = string.Empty;

            switch (address)
            {
                // Plain numeric settings: for example itemName "X", value 3.5 and unit "bar" give
                // "X <changed text> : 3.5bar", with the changed text looked up through Res2Str.
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 211:
                case 212:
                case 213:
                case 214:
                case 215:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 224:
                case 226:
                case 227:
                case 237:
                case 239:
                    strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these two addresses the exact value -1.1 shows the localized "unused" text
                // instead of a number; any other value, including -1.0, is printed with its unit.
                case 207:
                case 208:
                    if (value == -1.1)
                        strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these addresses a value of 0 is shown as "unused" rather than "0" plus the
                // unit.
                case 209:
                case 210:
                case 225:
                case 241:
                case 244:
                    if (value == 0)
                        strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Unlike the other cases, this one uses fixed Korean text for "changed" and
                // "unused" and only looks up the "used" text; any nonzero value counts as used.
                case 235:
                    strMsg = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "사용안함" : Res2Str("used"));
                    break;
                // The label for value 0 is the same for every controller; a nonzero value gives a
                // wider upper range only when the controller's ProtocolKey equals this exact
                // string, and the narrower one otherwise.
                case 242: // 압력센서
                    if (controller.ProtocolKey == "SCDDC400STEPLESSPRV432001")
                        strMsg = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "-1~9bar" : "-1~50bar");
                    else
                        strMsg = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "-1~9bar" : "-1~35bar");
                    break;
                default:
                    break;
            }

            return strMsg;
        }
        /// <summary>
        /// 컨트롤러 경보기록 정보 확인
        /// </summary>
        /// <param name="controller">데이터를 전송하는 컨트롤러 정보</param>
        /// <param name="data">데이터 내용</param>
        /// <param name="items">경보 정보 리스트</param>
        /// <returns>경보 정보 개수</returns>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1 so callers can tell it apart from a count of 0; otherwise the
            // list is cleared, so it holds only this packet's alarms.
            if (items == null) return (-1);
            items.Clear();

            // Each set bit adds one fixed key and label: byte 98 bits 0 to 7 give keys 0 to 7,
            // byte 97 bits 1 to 7 give keys 8 to 14, and byte 96 bits 0 to 2 give keys 15 to 17.
            // For example, data[98] = 0x05 sets bits 0 and 2 and adds keys 0 and 2. The data array
            // must reach index 98, or indexing throws.
            UInt16 address = 98;
            if ((data[address] & (1 << 0)) > 0)
                items.Add(0, "고압설정경보");
            if ((data[address] & (1 << 1)) > 0)
                items.Add(1, "저압설정경보");
            if ((data[address] & (1 << 2)) > 0)
                items.Add(2, "응축기경보");
            if ((data[address] & (1 << 3)) > 0)
                items.Add(3, "물흐름경보");
            if ((data[address] & (1 << 4)) > 0)
                items.Add(4, "콤프과전류경보");
            if ((data[address] & (1 << 5)) > 0)
                items.Add(5, "차압경보");
            if ((data[address] & (1 << 6)) > 0)
                items.Add(6, "LP센서경보");
            if ((data[address] & (1 << 7)) > 0)
                items.Add(7, "HP센서경보");

            // Bit 0 of byte 97 is not read here, so it produces no item.
            address = 97;
            if ((data[address] & (1 << 1)) > 0)
                items.Add(8, "제어센서경보");
            if ((data[address] & (1 << 2)) > 0)
                items.Add(9, "토출센서경보");
            if ((data[address] & (1 << 3)) > 0)
                items.Add(10, "냉매경보");
            if ((data[address] & (1 << 4)) > 0)
                items.Add(11, "고압스위치경보");
            if ((data[address] & (1 << 5)) > 0)
                items.Add(12, "오일레벨경보");
            if ((data[address] & (1 << 6)) > 0)
                items.Add(13, Res2Str("alarm_rp"));
            if ((data[address] & (1 << 7)) > 0)
                items.Add(14, "토출고온경보");

            address = 96;
            if ((data[address] & (1 << 0)) > 0)
                items.Add(15, "토출가스이상");
            if ((data[address] & (1 << 1)) > 0)
                items.Add(16, "펌프알람");
            if ((data[address] & (1 << 2)) > 0)
                items.Add(17, "오일누적경보");

            // The result is the number of alarm items found, from 0 up to 18.
            return (items.Count());
        }
        /// <summary>
        /// 컨트롤러 운전정보 확인
        /// </summary>
        /// <param name="controller">데이터를 전송하는 컨트롤러 정보</param>
        /// <param name="data">데이터 내용</param>
        /// <returns>운전/정지 정보</returns>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Running is bit 0 of byte 94 only; the other bits of that byte do not affect the
            // result.
            if ((data[94] & (1 << 0)) > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 컨트롤러 경보발생 여부 확인
        /// </summary>
        /// <param name="controller">데이터를 전송하는 컨트롤러 정보</param>
        /// <param name="data">데이터 내용</param>
        /// <returns>경보발생 여부</returns>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Any nonzero byte from 95 to 98 counts as a warning. Byte 95 is included here but
            // never turned into items by CheckWarningData, so this can return true while that
            // method finds no items.
            if (data[95] > 0 || data[96] > 0 || data[97] > 0 || data[98] > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 트랜드 정보 기록
        /// </summary>
        /// <param name="controller">데이터 수신 컨트롤러</param>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Slot 0 (LP) takes its scale from recent_data[42]: 0 gives hundredths and anything
            // else gives tenths. For example, recent_data[52] = 250 gives 2.50 when the flag is 0
            // and 25.0 otherwise.
            double avg = 0.0;
            if (controller.recent_data[42] == 0)
                avg = controller.recent_data[52] * 0.01;
            else
                avg = controller.recent_data[52] * 0.1;
            // The first sample of a period seeds max, min and sum, so the starting values left in
            // the slot never enter the min or max; count is raised after the update so this test
            // sees 0 only once.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = avg;
                controller.loggingDataForStatus[0].min = avg;
                controller.loggingDataForStatus[0].sum = avg;
            }
            else
            {
                if (avg > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = avg;
                if (avg < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = avg;
                controller.loggingDataForStatus[0].sum += avg;
            }
            controller.loggingDataForStatus[0].count++;

            // Slot 1 (HP) always uses tenths, for example recent_data[53] = 123 gives 12.3.
            avg = controller.recent_data[53] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = avg;
                controller.loggingDataForStatus[1].min = avg;
                controller.loggingDataForStatus[1].sum = avg;
            }
            else
            {
                if (avg > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = avg;
                if (avg < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = avg;
                controller.loggingDataForStatus[1].sum += avg;
            }
            controller.loggingDataForStatus[1].count++;

            // Slot 2 (discharge temperature) also always uses tenths.
            avg = controller.recent_data[54] * 0.1;
            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = avg;
                controller.loggingDataForStatus[2].min = avg;
                controller.loggingDataForStatus[2].sum = avg;
            }
            else
            {
                if (avg > controller.loggingDataForStatus[2].max)
                    controller.loggingDataForStatus[2].max = avg;
                if (avg < controller.loggingDataForStatus[2].min)
                    controller.loggingDataForStatus[2].min = avg;
                controller.loggingDataForStatus[2].sum += avg;
            }
            controller.loggingDataForStatus[2].count++;
        }
        /// <summary>
        /// 트랜드 정보 요약
        /// (logging 정보를 DB에 저장하기 전에 logging 정보에서 min, max, avg 정보를 추출한다.)
        /// </summary>
        /// <param name="controller">데이터 수신 컨트롤러</param>
        /// <returns>로깅정보</returns>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double _max = 0.0;
            double _min = 0.0;
            double _avg = 0.0;

            TrendLogItems tli = new TrendLogItems(controller);

            // Slots with no samples are skipped, which also avoids dividing by a zero count; a
            // period with no logging gives an item list with none of the three.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                // The rounding follows recent_data[42] as it is when this runs, not when the
                // samples were logged: 2 decimals for 0 and 1 otherwise, matching the scales used
                // by TrendDataLogging.
                if (controller.recent_data[42] == 0)
                {
                    _max = controller.loggingDataForStatus[0].max;
                    _max = Math.Round(_max, 2);
                    _min = controller.loggingDataForStatus[0].min;
                    _min = Math.Round(_min, 2);
                    // The average is sum divided by count; for example, a sum of 7.5 over 3
                    // samples gives 2.5.
                    _avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                    _avg = Math.Round(_avg, 2);
                    // AddTrendItem takes the values in the order max, average, min, under trend
                    // address 252.
                    tli.AddTrendItem(252, _max, _avg, _min, 0, false);
                }
                else
                {
                    _max = controller.loggingDataForStatus[0].max;
                    _max = Math.Round(_max, 1);
                    _min = controller.loggingDataForStatus[0].min;
                    _min = Math.Round(_min, 1);
                    _avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                    _avg = Math.Round(_avg, 1);
                    tli.AddTrendItem(252, _max, _avg, _min, 0, false);
                }
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                _max = controller.loggingDataForStatus[1].max;
                _max = Math.Round(_max, 1);
                _min = controller.loggingDataForStatus[1].min;
                _min = Math.Round(_min, 1);
                _avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                _avg = Math.Round(_avg, 1);
                tli.AddTrendItem(253, _max, _avg, _min, 0, false);
            }
            if (controller.loggingDataForStatus[2].count > 0)
            {
                _max = controller.loggingDataForStatus[2].max;
                _max = Math.Round(_max, 1);
                _min = controller.loggingDataForStatus[2].min;
                _min = Math.Round(_min, 1);
                _avg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                _avg = Math.Round(_avg, 1);
                tli.AddTrendItem(254, _max, _avg, _min, 0, false);
            }

            // The slots are read before the buffer is cleared, and the period start is reset, so
            // the next summary starts from a new period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tli;
        }
        /// <summary>
        /// 엑셀저장, 일일 운전report
        /// </summary>
        /// <param name="worksheet">엑셀 워크시트</param>
        /// <param name="datum">논리적 기준 Y좌표</param>
        /// <param name="controller">컨트롤러</param>
        /// <param name="log">로그데이터(트렌드데이터)</param>
        /// <returns>true : 성공, false : 실패</returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            // Draws the fixed frame first and then fills in the values, both starting at the same
            // datum.
            try
            {
                ExcelBaseLayoutForSCSteplessPressureV321Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForSCSteplessPressureV321Daily(worksheet, datum, log);
                // Each controller takes three adjacent columns (LP, HP, discharge temperature), so
                // datum moves by 3 for the next controller; if an exception is thrown, datum is
                // left unchanged and false is returned.
                datum += 3;
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 컨트롤러별 엑셀 출력 템플릿 정보 리턴
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            // Binds each column label to the same trend address used by GetTrendDataItemAddress
            // and the daily sheet; the discharge temperature column is given a horizontal width of
            // 10.
            ExcelDraw.ExcelTrendGroup template = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[] {
                new ExcelDraw.ExcelTrenditems("LP", 252),
                new ExcelDraw.ExcelTrenditems("HP", 253),
                new ExcelDraw.ExcelTrenditems(Res2Str("discharge_temper"), 254){horizontalWidth=10 }
            });
            return template;
        }
        /// <summary>
        /// 엑셀 Daily 레포트 레이아웃 생성
        /// </summary>
        /// <param name="ws">워크 시트 핸들</param>
        /// <param name="datum">논리적 기준 Y좌표</param>
        /// <param name="controllerName">그룹 이름</param>
        private void ExcelBaseLayoutForSCSteplessPressureV321Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // In EPPlus, GetAddress takes the row first and the column second, so datum is the
            // starting column here and the rows are fixed: row 4 holds the merged name, rows 5 and
            // 6 the labels, and rows 7 onward one row per record.
            if (ws == null) return;

            int dy = 0;
            string address = string.Empty;

            // 그룹명
            dy = datum + 2;
            // The controller name is merged across row 4 for the three columns datum to datum+2.
            address = ExcelCellBase.GetAddress(4, datum, 4, dy);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            dy = datum;
            // Each label merges rows 5 and 6 of its own column: LP in column datum, HP in datum+1
            // and discharge temperature in datum+2.
            address = ExcelCellBase.GetAddress(5, datum, 6, dy);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "LP");

            dy = datum + 1;
            address = ExcelCellBase.GetAddress(5, dy, 6, dy);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "HP");

            dy = datum + 2;
            address = ExcelCellBase.GetAddress(5, dy, 6, dy);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));

            // 전체 테두리선
            dy = datum + 2;
            // Passes the four corner cells of the whole block, rows 4 to
            // 6+DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum+2, so the outer border
            // reaches the last record row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, dy), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, dy), ExcelBorderStyle.Thin);
            dy = datum + 2;

            // Draws thin top and bottom lines on row 5 across the three columns.
            address = ExcelCellBase.GetAddress(5, datum, 5, dy);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            dy = datum;
            dy += 2;
            // Draws a thin line under row 6, between the labels and the first record row.
            address = ExcelCellBase.GetAddress(6, datum, 6, dy);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Gives the middle column, datum+1, thin left and right lines from row 5 to the last
            // record row, so the three columns are separated.
            address = ExcelCellBase.GetAddress(5, datum + 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 1);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            // Report
            dy = datum + 2;
            // Dotted lines go under record rows 7 to 5+DAILY_REPORT_TOTAL_RECORD_COUNT; the last
            // record row is left out because the outer border already closes it.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, dy);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// 엑셀 Daily 레포트 데이터 생성
        /// </summary>
        /// <param name="ws">워크 시트 핸들</param>
        /// <param name="datum">논리적 기준 Y좌표</param>
        /// <param name="logValues">로그데이터</param>
        private void ExcelPrintDataForSCSteplessPressureV321Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            // If either input is null nothing is written, but the layout drawn earlier stays in
            // place.
            if (ws == null) return;
            if (logValues == null) return;

            int dy = 0;
            string address = string.Empty;

            // Column datum gets address 252 (LP), then datum+1 gets 253 and datum+2 gets 254,
            // matching the layout labels; a missing address leaves its column blank.
            dy = datum;
            LogValue[] arrLog;
            int cnt;

            if (logValues.ContainsKey(252))
            {
                arrLog = null;
                if (logValues.TryGetValue(252, out arrLog))
                {
                    if (arrLog != null)
                    {
                        // The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries;
                        // record cnt goes to row cnt+7, and entries whose bSet is false leave
                        // their cell empty.
                        for (cnt = 0; cnt < DAILY_REPORT_TOTAL_RECORD_COUNT; cnt++)
                        {
                            if (arrLog[cnt].bSet)
                            {
                                address = ExcelCellBase.GetAddress(cnt + 7, dy);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrLog[cnt].avg);
                            }
                        }
                    }
                }
            }

            dy++;
            if (logValues.ContainsKey(253))
            {
                arrLog = null;
                if (logValues.TryGetValue(253, out arrLog))
                {
                    if (arrLog != null)
                    {
                        for (cnt = 0; cnt < DAILY_REPORT_TOTAL_RECORD_COUNT; cnt++)
                        {
                            if (arrLog[cnt].bSet)
                            {
                                address = ExcelCellBase.GetAddress(cnt + 7, dy);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrLog[cnt].avg);
                            }
                        }
                    }
                }
            }

            dy++;
            if (logValues.ContainsKey(254))
            {
                arrLog = null;
                if (logValues.TryGetValue(254, out arrLog))
                {
                    if (arrLog != null)
                    {
                        for (cnt = 0; cnt < DAILY_REPORT_TOTAL_RECORD_COUNT; cnt++)
                        {
                            if (arrLog[cnt].bSet)
                            {
                                address = ExcelCellBase.GetAddress(cnt + 7, dy);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrLog[cnt].avg);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 트랜드 요약 아이템 추출
        /// </summary>
        /// <param name="controller">데이터를 전송하는 컨트롤러 정보</param>
        /// <param name="items">아이템 리스트</param>
        /// <returns>아이템 개수</returns>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            // A null list returns -1; otherwise the list is cleared and refilled, so the position
            // of each label matches the index accepted by GetTrendDataItemAddress.
            if (items == null) return (-1);
            items.Clear();
            items.Add("LP");
            items.Add("HP");
            items.Add(Res2Str("discharge_temper"));
            return items.Count();
        }
        /// <summary>
        /// 트랜드 정보 추출 시 전송되는 아이템 주소 추출
        /// </summary>
        /// <param name="index">요약 아이템 위치 인덱스</param>
        /// <returns>주소</returns>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // Any index other than 0, 1 or 2 returns UInt16.MaxValue, which matches none of the
            // trend addresses used elsewhere in this class.
            UInt16 address = UInt16.MaxValue;
            if (index == 0) address = 252;
            else if (index == 1) address = 253;
            else if (index == 2) address = 254;
            return (address);
        }
        /// <summary>
        /// 폴링 아이템 개수
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // Always returns -1, so callers get no polling item count from this protocol.
            return -1;
        }
        /// <summary>
        /// 폴링 아이템 읽기
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        /// <summary>
        /// 수신데이터를 확인하여 콘트롤러의 PollingNoReply 인지 체크한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <returns></returns>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }
        /// <summary>
        /// 로깅 정보 출력 전 용지 크기 설정
        /// 콘트롤러가 로깅 정보 출력을 위한 용지 폭 리턴
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // 150 fits the three data columns of 50 each that PrintLogData draws side by side.
            return 150;
        }
        /// <summary>
        /// Logging 정보 출력
        /// 콘트롤러별로 출력 위치, 출력 형식, 테두리선등을 지정
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="PageNo"></param>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // 제목 출력
            int offsetTop = 70;
            // The title spans the full page width at top 70 and is 30 high, so the label rows
            // start at 100 and the data starts at 140.
            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offsetTop, pageWidth, 30, mSFAlignmentCenter);
            offsetTop += 30;

            // 흡입압력, 토출압력, 토출온도 라벨
            DrawTextWithRect("LP", g, mNormalFont, leftOffset, offsetTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("HP", g, mNormalFont, leftOffset + 50, offsetTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 100, offsetTop, 50, 20, mSFAlignmentCenter);
            offsetTop += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, offsetTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, offsetTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, offsetTop, 50, 20, mSFAlignmentCenter);
            offsetTop += 20;

            int dataTop = offsetTop;

            // 데이터 자료 출력
            bool dualData = false;
            // LP
            PrintLogDataItem(g, 252, logValues, leftOffset, offsetTop, dualData, PageNo);
            // dualData is false at every step, so each column moves leftOffset by 50, the width of
            // one single-value column.
            leftOffset += (dualData ? 100 : 50);

            // HP
            dualData = false;
            PrintLogDataItem(g, 253, logValues, leftOffset, offsetTop, dualData, PageNo);
            leftOffset += (dualData ? 100 : 50);

            // 토출온도
            dualData = false;
            PrintLogDataItem(g, 254, logValues, leftOffset, offsetTop, dualData, PageNo);
        }

        /// <summary>
        /// 컨트롤러 세부 자료 View 생성
        /// </summary>
        /// <param name="controller">지정 컨트롤러</param>
        /// <returns>BaseDetailView</returns>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView view = new DV_SCCoolerSteplessPressureV321(controller, controller.Name);
            // The view's UI is built before it is returned, so callers get a view that is ready to
            // show.
            view.InitializeUI();
            return view;
        }
        /// <summary>
        /// 콘트롤러  리스트에 표시할 아이템 생성 및 리턴
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The three label and placeholder pairs appear in the same order as the values
            // UpdateUIForControllerItem later writes to Value1Current to Value3Current.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "LP", "-0bar", "HP", "-0bar", Res2Str("discharge_temper"), "-0℃", "", "", 3, false, false, false);
        }
        /// <summary>
        /// 폴링 응답이 없을 때 컨트롤러 리스트 업데이트
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// 폴링 응답이 있을 때 컨트롤러 리스트 업데이트
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Each reading is a signed 16-bit value with its high byte first in the packet; the
            // bytes are swapped into hiloData because BitConverter reads in the machine's byte
            // order, which is little-endian on usual platforms. For example, 107 = 0x01 and 108 =
            // 0x2C give 300.
            Byte[] hiloData = new Byte[2];
            hiloData[0] = packet[108];
            hiloData[1] = packet[107];
            Int16 inttemp = System.BitConverter.ToInt16(hiloData, 0);
            // packet[88] selects the LP scale: with 0, a value of 300 shows as "3.00bar",
            // otherwise as "30.0bar". A negative raw value such as 0xFFF6 is -10 and shows as
            // "-0.10bar" or "-1.0bar".
            if (packet[88] == 0)
                item.Value1Current = string.Format("{0:F2}bar", inttemp * 0.01);
            else
                item.Value1Current = string.Format("{0:F1}bar", inttemp * 0.1);

            hiloData[0] = packet[110];
            hiloData[1] = packet[109];
            inttemp = System.BitConverter.ToInt16(hiloData, 0);
            // HP always uses tenths, for example a raw value of 123 shows as "12.3bar".
            item.Value2Current = string.Format("{0:F1}bar", inttemp * 0.1);

            hiloData[0] = packet[112];
            hiloData[1] = packet[111];
            inttemp = System.BitConverter.ToInt16(hiloData, 0);
            item.Value3Current = string.Format("{0:F1}℃", inttemp * 0.1);
            // Running and warning come from the controller's own flags rather than this packet, so
            // they show whatever state the controller holds when this is called.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        /// <summary>
        /// 플로어 플렌 모니터링 툴에서 업데이트시 호출
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Hands the whole panel update to the floor plan helper's shared instance, passing the
            // same controller and packet.
            FPP_SCDDC400STEPLESSPRV321001.Instance.UpdateFPP(panel, controller, packet);
        }
        /// <summary>
        /// 리모컨 Run/Stop
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Run and stop are sent as one bit change at address 245, with bRun as the new state
            // and "Run"/"Stop" as labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 245, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
