/*
 * Polls, decodes, displays, logs, reports and sends commands for a temperature and humidity
 * controller that speaks a Modbus RTU register protocol, through one lazily created shared
 * instance. Each poll cycle sends the two read requests from GetPollingData, index 0 then 1.
 * CheckRecvData accepts their replies in that same order into the controller's buffer and returns
 * true once the second is in. The status checks, the warning decoder and UpdateUIForControllerItem
 * then read bits and signed 16-bit values from that data by register number. TrendDataLogging
 * accumulates max, min, sum and count for two values in controller.loggingDataForStatus;
 * SummaryTrendData turns them into items keyed 211 and 212, which the Excel export and printed
 * report lay out as temperature and humidity column pairs, and then clears the buffer. Commands go
 * out through XProtocolManager: a bit change for run/stop and an FC16 register write for the
 * clock.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Drawing;

using XControls;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /**
     * 항온항습기(V시리즈) 프로토콜
     */
    public class PT_AIRCON_V110 : BaseProcessProtocolData, IProcessProtocolData
    {
        // BaseProcessProtocolData 만들어지기 전에 추가되어 익숙하지 않아 여러가지 지정해줌
        private static volatile PT_AIRCON_V110 _instance = null;
        /// <summary>
        /// Lock object for the double-checked creation in Instance. The volatile _instance lets the
        /// unlocked first check see a fully created object.
        /// </summary>
        private static object syncRoot = new Object();


        /// <summary>
        /// Returns the one shared instance, creating it on the first call. The outer null check
        /// skips the lock once the instance exists. The inner check under the lock stops two
        /// threads that both saw null from each creating one.
        /// </summary>
        public static PT_AIRCON_V110 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AIRCON_V110();
                }
            }
            return _instance;
        }


        // 다른 프로토콜과 인터페이스 일치를 위해 매개변수는 넣었으나 사용되면 안된다.
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 without reading data when there is no dictionary to fill; otherwise the
            // result is the number of active alarms found.
            if (items == null)
                return -1;

            // Clearing first means the result holds only alarms set in this data. Each key below
            // is added at most once per call, so Add never meets a duplicate.
            items.Clear();

            // bit0 : 송풍팬 Overload 알람
            // bit1 : 압축기 1 알람
            // bit2 : 압축기 2 알람
            // bit3 : 온도센서 점검
            // bit4 : 습도센서 점검
            // bit5 : 수위계2 알람
            int offset = Util.CalAddress.mGetConverterAddressPos(242);
            // Keys 0 to 5 come from bits 0 to 5 of the byte after the offset for 242. For example,
            // if that byte is 0x05, bits 0 and 2 are set and keys 0 and 2 are added.
            if ((data[offset + 1] & (1 << 0)) > 0)
                items.Add(0, Res2Str("air_blower_alarm"));
            if ((data[offset + 1] & (1 << 1)) > 0)
                items.Add(1, Res2Str("comp1_alarm"));
            if ((data[offset + 1] & (1 << 2)) > 0)
                items.Add(2, Res2Str("comp2_alarm"));
            if ((data[offset + 1] & (1 << 3)) > 0)
                items.Add(3, Res2Str("temp_sensor_check"));
            if ((data[offset + 1] & (1 << 4)) > 0)
                items.Add(4, "습도 센서 점검");
            if ((data[offset + 1] & (1 << 5)) > 0)
                items.Add(5, Res2Str("wl2_alarm"));

            // bit0 : 고온점검
            // bit1 : 저온점검
            // bit3 : 저습점검
            // bit4 : 고습점검
            // bit6 : LP1 불안정
            // bit7 : LP2 불안정
            offset = Util.CalAddress.mGetConverterAddressPos(242);
            // Same offset, but this reads the byte at the offset itself. Its bits 0, 1, 3, 4, 6
            // and 7 map to keys 6 to 11; bits 2 and 5 are not checked.
            if ((data[offset] & (1 << 0)) > 0)
                items.Add(6, Res2Str("high_temper_check"));
            if ((data[offset] & (1 << 1)) > 0)
                items.Add(7, Res2Str("low_temper_check"));
            if ((data[offset] & (1 << 3)) > 0)
                items.Add(8, "저습 점검");
            if ((data[offset] & (1 << 4)) > 0)
                items.Add(9, "고습 점검");
            if ((data[offset] & (1 << 6)) > 0)
                items.Add(10, "LP1 불안정");
            if ((data[offset] & (1 << 7)) > 0)
                items.Add(11, "LP2 불안정");

            // bit0 : LP1 점검
            // bit1 : HP1 점검
            // bit2 : LP2 점검
            // bit3 : HP2 점검
            // bit4 : 난방기 점검
            // bit5 : 전류센서 점검(E)
            // bit6 : 배수점검 3회 (E)
            // bit7 : 가습기 과전류(E)
            offset = Util.CalAddress.mGetConverterAddressPos(243);
            // Keys 12 to 19 take all eight bits of the byte after the offset for 243, in bit
            // order.
            if ((data[offset + 1] & (1 << 0)) > 0)
                items.Add(12, "LP1 점검");
            if ((data[offset + 1] & (1 << 1)) > 0)
                items.Add(13, "HP1 점검");
            if ((data[offset + 1] & (1 << 2)) > 0)
                items.Add(14, "LP2 점검");
            if ((data[offset + 1] & (1 << 3)) > 0)
                items.Add(15, "HP2 점검");
            if ((data[offset + 1] & (1 << 4)) > 0)
                items.Add(16, "난방기 점검");
            if ((data[offset + 1] & (1 << 5)) > 0)
                items.Add(17, "전류센서 점검(E)");
            if ((data[offset + 1] & (1 << 6)) > 0)
                items.Add(18, "배수점검 3회(E)");
            if ((data[offset + 1] & (1 << 7)) > 0)
                items.Add(19, "가습기 과전류(E)");


            // bit0 : 급수점검(P)
            // bit1 : 수위봉결선확인(P)
            // bit2 : 급수 점검(E)
            // bit3 : 가습기 이상
            offset = Util.CalAddress.mGetConverterAddressPos(243);
            // Only bits 0 to 3 of the byte at the 243 offset are read, giving keys 20 to 23.
            if ((data[offset] & (1 << 0)) > 0)
                items.Add(20, "급수점검(P)");
            if ((data[offset] & (1 << 1)) > 0)
                items.Add(21, "수위봉결선확인(P)");
            if ((data[offset] & (1 << 2)) > 0)
                items.Add(22, "급수 점검(E)");
            if ((data[offset] & (1 << 3)) > 0)
                items.Add(23, "가습기 이상");

            // A single alarm from bit 0 of the byte after the 215 offset uses key 101, which
            // stands apart from the 0 to 23 range above.
            offset = Util.CalAddress.mGetConverterAddressPos(215);
            if ((data[offset + 1] & (1 << 0)) > 0)
                items.Add(101, Res2Str("halon_stop"));


            // The count equals the number of checked bits that are set, so zero means no alarm was
            // found.
            return items.Keys.Count();
        }

        // RUN/STOP 상태 채크
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // bit0 : 0(StopReal) 1(Run)
            int offset = Util.CalAddress.mGetConverterAddressPos(244);
            // Running is bit 0 of the byte after the offset for 244. RunControl writes to the same
            // register 244.
            if ((data[offset + 1] & (1 << 0)) > 0)
                return true;
            else
                return false;
        }

        // 경고채크
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // 242.0
            int offset = Util.CalAddress.mGetConverterAddressPos(242);
            // Any nonzero bit in the four bytes from the 242 offset counts as a warning. This can
            // report true for bits that CheckWarningData does not turn into items, such as bit 2
            // of the byte at the offset.
            if ((data[offset + 0] > 0) || (data[offset + 1] > 0) || (data[offset + 2] > 0) || (data[offset + 3] > 0))
                return true;
            else
                return false;
        }


        // 트랜드 로깅
        public void TrendDataLogging(Controller controller)
        {
            // Each block updates one running statistic in loggingDataForStatus: slot 0 from
            // recent_data[11] and slot 1 from recent_data[12]. Both are scaled by 0.1, so a raw
            // 235 is logged as 23.5.
            double temp; // 임시저장값
            // 설정온도
            temp = controller.recent_data[11] * 0.1;
            // The first sample after the buffer was cleared seeds max, min and sum. Later samples
            // are therefore never compared against values left from an earlier period.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temp;
                controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = temp;
                if (temp < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = temp;

                controller.loggingDataForStatus[0].sum += temp;
            }
            // count is raised on every call, in both branches; SummaryTrendData divides sum by it
            // to get the average.
            controller.loggingDataForStatus[0].count++;

            // 설정습도
            temp = controller.recent_data[12] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = temp;
                controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = temp;
                if (temp < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = temp;

                controller.loggingDataForStatus[1].sum += temp;
            }
            controller.loggingDataForStatus[1].count++;
        }


        // 로깅된 범위 내에서 트랜드를 요약한다.
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;
            TrendLogItems items = new TrendLogItems(controller);
            //// 설정온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                // Runs only when slot 0 has samples, so the average never divides by zero and an
                // empty slot adds no item. Values are rounded to one decimal; with sum 70.5 over
                // count 3 the average is 23.5.
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);
                // Key 211 ties this item to the Excel and print layout and to
                // GetTrendDataItemAddress index 0. The last argument is the current value, not a
                // logged statistic.
                items.AddTrendItem(211, max, avg, min, controller.recent_data[11] * 0.1);
            }
            //// 설정 습도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                // Slot 1 is summarised the same way, under key 212.
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);
                avg = Math.Round(avg, 1);
                items.AddTrendItem(212, max, avg, min, controller.recent_data[12] * 0.1);
            }

            // The summary closes the current period: the logging buffer is cleared and the period
            // start time is set to now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }


        // 전체 내보내기 엑셀출력 : 새로운 워크시트를 참조로 전달받는다.
        // 참조를 통해 내용을 입력하고, 입력하는 행 번호는 참조로 넘겨 전혀 다른 인스턴스에 대한 참조를 유지한다.
        // 암튼 워크시트에 원하는 데이터 넣고 데이터를 추가했다면 datum 는 true 를 리턴한다.
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // datum is a column index, and each controller takes four columns. datum advances by 4
            // only when both drawing steps succeed; on any exception it stays put and false is
            // returned.
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);

                datum += 4;
            }
            catch { return false; }

            return true;
        }

        // 엑셀 내보내기 템플릿 데이터
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string ConName = controller.Name;
            // Temperature and humidity each get a setting item and a measure item on the same
            // address, 211 or 212; only the boolean tells the two items apart.
            Common.ExcelDraw.ExcelTrendGroup excelTrend = new Common.ExcelDraw.ExcelTrendGroup
            (
                ConName,
                new Common.ExcelDraw.ExcelTrenditems[] 
                {
                    new Common.ExcelDraw.ExcelTrenditems
                    (
                        Res2Str("temper"),
                        new Common.ExcelDraw.ExcelTrenditem[] 
                        { 
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 211, true), 
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 211, false) }
                    ),
                    new Common.ExcelDraw.ExcelTrenditems
                    (
                        Res2Str("humi"),
                        new Common.ExcelDraw.ExcelTrenditem[] 
                        { 
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 212, true), 
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 212, false) }
                    ),
                }
            );

            return excelTrend;
        }

        #region Custom Funtions

        /// <summary>
        /// Draws the fixed header and borders for one controller's four-column block, and draws
        /// nothing when ws is null. EPPlus GetAddress takes the row first, so rows 4 to 6 are
        /// header rows and record rows start at 7. Despite its name, addrRow mostly holds a column
        /// index counted from datum.
        /// </summary>
        private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int addrColumn = 0;
            int addrRow = 0;
            string addrYXString = "";

            // Row 4, columns datum to datum+3, is merged into one cell that holds the controller
            // name.
            addrRow = datum + 3;
            addrYXString = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, addrRow);
            ws.Cells[addrYXString].Merge = true;
            SetExcelText(ws, addrYXString, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // Row 5, columns datum and datum+1, is merged for the temperature label.
            addrRow = datum;
            addrRow += 1;
            addrYXString = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, addrRow);
            ws.Cells[addrYXString].Merge = true;
            SetExcelText(ws, addrYXString, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // The range runs from addrRow = datum+2 to datum+3 before addrRow is advanced again,
            // so the humidity label spans the last two columns of the block on row 5.
            addrRow += 1;
            addrYXString = OfficeOpenXml.ExcelCellBase.GetAddress(5, addrRow, 5, addrRow + 1);
            ws.Cells[addrYXString].Merge = true;
            addrRow += 1;
            SetExcelText(ws, addrYXString, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));


            // Row 6 gets setting, measure, setting, measure in columns datum to datum+3. Each
            // pre-increment moves to the next column before its address is built, and each column
            // is set to width 6.63.
            addrRow = datum;
            addrYXString = OfficeOpenXml.ExcelCellBase.GetAddress(6, addrRow);
            SetExcelText(ws, addrYXString, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(addrRow).Width = 6.63;
            addrYXString = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++addrRow);
            SetExcelText(ws, addrYXString, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(addrRow).Width = 6.63;

            addrYXString = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++addrRow);

            SetExcelText(ws, addrYXString, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(addrRow).Width = 6.63;
            addrYXString = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++addrRow);
            SetExcelText(ws, addrYXString, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(addrRow).Width = 6.63;


            // 테두리 그리기 : 상부
            addrRow = datum + 3;

            // Passes the four corners of the block: rows 4 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT
            // and columns datum to datum+3. With N records, those records fill rows 7 to 6+N, so
            // the last record row is the block's last row.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, addrRow),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, addrRow),
                ExcelBorderStyle.Thin);

            // 테두리 그리기 : 좌우
            addrRow = datum + 3;
            // Thin lines above and below label row 5, across all four columns.
            addrYXString = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, addrRow);
            ws.Cells[addrYXString].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addrYXString].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            addrRow = datum;
            addrRow += 3;
            // Thin line under the setting/measure row 6.
            addrYXString = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, addrRow);
            ws.Cells[addrYXString].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            addrRow = datum;
            addrColumn = 6;
            // The two ++addrRow arguments are evaluated left to right, giving columns datum+1 to
            // datum+2 over rows 6 to 6+N. Their dotted left and right edges split setting from
            // measure inside each pair.
            addrYXString = OfficeOpenXml.ExcelCellBase.GetAddress(addrColumn, ++addrRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++addrRow);
            ws.Cells[addrYXString].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[addrYXString].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            addrRow = datum;
            addrRow += 1;
            // This is applied after the dotted edges, so column datum+1's right edge ends up thin
            // over rows 5 to 6+N. That thin edge marks the split between the temperature pair and
            // the humidity pair.
            addrYXString = OfficeOpenXml.ExcelCellBase.GetAddress(5, addrRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, addrRow);
            ws.Cells[addrYXString].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            addrRow = datum + 3;

            // Puts a dotted line under each record row except the last, covering rows 7 to 5+N;
            // the last record row gets no line here.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                addrYXString = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, addrRow);
                ws.Cells[addrYXString].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        // 엑셀에 로그값을 뿌린다.
        private void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Writes logged guide and avg values into record rows from 7 on. For key 211, guide
            // goes in column datum and avg in datum+1; for key 212, they go in datum+2 and
            // datum+3. Returns without writing when either argument is null.
            if (ws == null)
                return;

            if (logValues == null)
                return;


            int addrRow = 0;
            string addrYXString = string.Empty;

            // addrRow here is the avg column, one to the right of the guide column.
            addrRow = datum;
            addrRow++;

            if (logValues.ContainsKey(211))
            {
                LogValue[] values = null;

                if (logValues.TryGetValue(211, out values))
                {

                    if (values != null)
                    {
                        // Reads indices 0 to DAILY_REPORT_TOTAL_RECORD_COUNT-1, so the array must
                        // hold at least that many entries. Record i lands on row i+7, and unset
                        // entries leave their cells empty.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                addrYXString = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, addrYXString, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                addrYXString = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, addrRow);
                                SetExcelText(ws, addrYXString, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            // datum is a by-value copy, so moving it two columns right for humidity does not
            // change the caller's column.
            datum += 2;
            addrRow = datum + 1;

            if (logValues.ContainsKey(212))
            {

                LogValue[] values = null;

                if (logValues.TryGetValue(212, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                addrYXString = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, addrYXString, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                addrYXString = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, addrRow);
                                SetExcelText(ws, addrYXString, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        // controller_inspect_windows.xaml 의 viewTrend DataGrid 에 들어가는 아이템
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 when there is no list. Otherwise it fills the list with the two trend
            // names, in the order GetTrendDataItemAddress indexes them.
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }



        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 or 1 returns UInt16.MaxValue, which is neither of the two
            // real addresses.
            ushort addr = UInt16.MaxValue;

            switch (index)
            {
                case 0:
                    addr = 211;
                    break;
                case 1:
                    addr = 212;
                    break;
            }

            return addr;
        }


        // 제어한 문자열을 리턴한다.
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Builds the log text for a changed setting at the given address. Addresses not listed
            // return an empty string, and so do values that no branch below matches.
            string str = string.Empty;

            switch (address)
            {
                // Plain numeric settings: the value and the unit are shown as they are.
                case 246:
                case 247:
                case 248:
                case 249:
                case 250:
                case 251:
                case 257:
                case 261:
                case 277:
                case 278:
                case 308:
                case 310:
                case 346:
                case 347:
                case 348:
                case 351:
                case 352:
                case 353:
                case 354:
                case 359:
                case 360:
                case 361:
                case 362:
                    str = String.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these addresses 0 means the feature is off, so the unused label is shown
                // instead of 0 and the unit.
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 262:
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 269:
                case 301:
                case 303:
                case 307:
                case 350:
                case 363:
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Any value other than 0, 1 or 2 shows 440V, so out-of-range values fall into the
                // last choice.
                case 276:
                    str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                        (value == 0 ? "220V" : (value == 1 ? "380V" : (value == 2 ? "400V" : "440V"))));
                    break;
                // -20.1 is the off value here and must match exactly, since it is compared with
                // ==. Any other value, including -20.0, is shown with its unit.
                case 300:
                case 302:
                    if (value == -20.1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 279:
                    str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                        (value == 0 ? Res2Str("electrode") : Res2Str("heat_type")));
                    break;
                // 0 means unused, values above 0 and below 3 are shown as the value followed by
                // the step label, and 3 means proportional. Values above 3 give an empty string.
                case 280:
                case 284:
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value > 0 && value < 3)
                        str = String.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 3)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                // The allowed range depends on recent_data[81]. When it is 1, the limits match 280
                // (up to 3); when it is 2, they match 283 (up to 6). Any other value yields an
                // empty string.
                case 282:
                    if (controller.recent_data[81] == 1)
                    {
                        if (value == 0)
                            str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value > 0 && value < 3)
                            str = String.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        else if (value == 3)
                            str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    else if (controller.recent_data[81] == 2)
                    {
                        if (value == 0)
                            str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value > 0 && value < 6)
                            str = String.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        else if (value == 6)
                            str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    break;
                case 283:
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value > 0 && value < 6)
                        str = String.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 6)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                case 285:
                case 286:
                case 306:
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 287:
                // Values 0 to 5 each pick a different label; any other value gives an empty
                // string.
                case 288:
                case 289:
                case 290:
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_prop"));
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else if (value == 2)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop"));
                    else if (value == 3)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_prop"));
                    else if (value == 4)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_prop"));
                    else if (value == 5)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidity_prop"));
                    break;
                case 281:
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else if (value == 2)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    break;
                case 349:
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    break;
                // Only 0 and 1 map to a signal range text; other values leave the string empty.
                case 355:
                case 356:
                case 357:
                case 358:
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0V/0mA");
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "2V/4mA");
                    break;
            }

            return str;
        }


        /// <summary>
        /// Matches the two request indices that GetPollingData builds.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an eight-byte Modbus RTU read request with function code 3: slave id, function,
        /// start address, register count, then CRC. Index 0 reads 100 registers from 200 and index
        /// 1 reads 64 registers from 300. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 addr;
            byte[] arr = null;

            if (index == 0)
            {
                byte[] pkt = new byte[8] { id, 3, 0, 0, 0, 0, 0, 0 };
                addr = 200;
                // On a little-endian machine BitConverter puts the low byte at arr[0], so writing
                // arr[1] first gives big-endian order. For example, 200 is 0x00C8 and is written
                // as 0x00, 0xC8.
                arr = BitConverter.GetBytes(addr);
                pkt[2] = arr[1];
                pkt[3] = arr[0];
                addr = 100;
                arr = BitConverter.GetBytes(addr);
                pkt[4] = arr[1];
                pkt[5] = arr[0];
                // The CRC covers the first six bytes and is written with arr[1] of the returned
                // value first.
                addr = Util.CRC.GetCRC16(pkt, 6);
                arr = BitConverter.GetBytes(addr);
                pkt[6] = arr[1];
                pkt[7] = arr[0];
                return pkt;
            }

            else if (index == 1)
            {
                byte[] pkt = new byte[8] { id, 3, 0, 0, 0, 0, 0, 0 };
                addr = 300;
                arr = BitConverter.GetBytes(addr);
                pkt[2] = arr[1];
                pkt[3] = arr[0];
                addr = 64;
                arr = BitConverter.GetBytes(addr);
                pkt[4] = arr[1];
                pkt[5] = arr[0];
                addr = Util.CRC.GetCRC16(pkt, 6);
                arr = BitConverter.GetBytes(addr);
                pkt[6] = arr[1];
                pkt[7] = arr[0];
                return pkt;
            }

            return null;
        }

        /// <summary>
        /// Reassembles the two replies to GetPollingData in order. With the buffer empty, it
        /// accepts only a 205-byte frame, the size of a 100-register reply (3 header, 200 data, 2
        /// CRC), and stores 203 bytes from index 0. Once data is buffered, it accepts only a
        /// 133-byte frame, the size of a 64-register reply, copies 130 bytes from index 3, and
        /// returns true. Any other length clears the buffer and returns false, so the next cycle
        /// starts over from the first reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 133)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }


        // 인쇄페이지의 가로문자열 넓이(인쇄용지의 가로 픽셀수)
        public int GetPrintPageWidth()
        {
            // Four 50-pixel columns in PrintLogData add up to this width, which is also the width
            // of the controller name line.
            return 200;
        }

        // UI가 아닌 주체에서 모두 인쇄를 한다. 로그는 인쇄 이전에 모두 불러와 로그만파일을 만들고, 이를 인쇄주체(쓰는 것은 UI스레드일수도 있다)
        // 에서 바로 인쇄가능하도록 한다.
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Layout is fixed in pixels: a 30-high name line from y 70, two 20-high header lines,
            // then one 20-high row per record. Temperature sits at x offsets 0 and 50 from
            // leftOffset, humidity at 100 and 150.
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            int pageRecordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The page equal to DAILY_REPORT_PAGE_COUNT is the last page and can hold a different
            // number of records.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                pageRecordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;


            // PageNo arrives 1-based and is made 0-based for indexing, so page 2 reads records
            // from DAILY_REPORT_RECORD_COUNT_PER_PAGE onward. Page 0 stays 0 and reads the same
            // records as page 1.
            if (PageNo != 0)
                PageNo--;

            // 제어기이름
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            // 제목1
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            // 제목2
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            // Keeps the y of the first record row, so the humidity column can start at the same
            // height after the temperature loop has moved down.
            int temp = topOffset;

            if (logValues.ContainsKey(211))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(211, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < pageRecordCount; i++)
                        {
                            // Set records print their guide and avg; unset ones get empty boxes,
                            // which keeps the grid whole.
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // Without a 211 entry, empty boxes are drawn for every row of the page. If the key
                // exists but its array is null, nothing is drawn for that column.
                for (int i = 0; i < pageRecordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }

            }

            // Rewinds to the first record row for the humidity column.
            topOffset = temp;

            if (logValues.ContainsKey(212))
            {

                LogValue[] values = null;
                if (logValues.TryGetValue(212, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < pageRecordCount; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < pageRecordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }

        /**
         * 롱클릭시 발생할 클래스를 리턴한다. 각 프로토콜 파서에서 리턴한다.
         */
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView detailView = null;

            // The view type follows controller.ProtocolKey, with a separate view class for each of
            // the two keys. InitializeUI is called on the chosen view before it is returned.
            if (controller.ProtocolKey.Equals("ACDDC530V110001"))
                detailView = new DetailView.DV_AIRCON_V110(controller, controller.Name);
            else if (controller.ProtocolKey.Equals("ACDDC530V112001"))
                detailView = new DetailView.DV_AIRCON_V112(controller, controller.Name);

            detailView.InitializeUI();
            return detailView;
        }

        /**
         * overview 에 보여질 UI Items를 리턴한다. 참고로 item은 XControls 에 있으면 된다.
         */
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with dash placeholders for temperature and humidity.
            // UpdateUIForControllerItem replaces them when data arrives, and
            // NoReplyForControllerItem passes the item to InitDataForNoReply when replies stop.
            return new XControls.ControllerItem
                        (
                            controller.ConverterID,
                            controller.ID,
                            controller.Name,
                            Res2Str("temper"),
                            "-℃",
                            Res2Str("humi"),
                            "-%",
                            "", "", "", "",
                            2
                        );
        }

        /**
         * overview 에 보여질 UI Items중 통신이 단절되었을때를 나타낸다. 참고로 item은 XControls 에 있으면 된다.
         */
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /**
         * overview 에 보여질 UI Items를 갱신할 수 있도록 업데이트한다. 참고로 item은 XControls 에 있으면 된다.
         */
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // Reads signed 16-bit values, so negative readings keep their sign: raw 235 shows as
            // 23.5℃ and raw -52 as -5.2℃.
            Int16 integer = Util.CalAddress.mGetConverterAddrToInt16(packet, 211);
            item.Value1Current = String.Format("{0:F1}℃", integer * 0.1);

            integer = Util.CalAddress.mGetConverterAddrToInt16(packet, 212);
            item.Value2Current = String.Format("{0:F1}%", integer * 0.1);

            // The running and warning flags are copied from the controller, not derived from this
            // packet. IsConnected is set to true because a packet was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /**
         * 층 포맷에서 제어기 UI를 갱신시켜줄때 요청된다. 프로토콜별 FPP 파서를 참고하여 위치에 맞춰 구현해주면 된다.
         */
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Delegates the panel update to the shared BaseFPPProcess instance.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /**
         * 제어기 UI들(floorplanpanel)에서 제어기의 ON/OFF 를 제어하기 위해 호출된다.
         */
        public void RunControl(Controller controller, bool bRun)
        {
            // Sends a bit change on register 244, the register whose bit 0
            // CheckControllerIsRunning reads. bRun gives the new state, and Run and Stop are the
            // texts for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /**
         * 제어기의 시간을 맞추기 위해 호출된다. SetClock 메뉴에서 호출된다.
         */
        public void SetClock(Controller controller)
        {
            // Reads the clock once, so all seven fields come from the same instant. They are
            // written from register 200 in this order: hour, minute, second, weekday with Sunday
            // as 0, day, month, and year minus 2000.
            DateTime now = DateTime.Now;

            // 시+분+초 / 요일 / 일 / 월 / 년{2000번대 처리필요}
            byte[] data = GetFC16Packet(controller.ID, 200
                                        , new int[] { now.Hour, now.Minute, now.Second, DayOfWeekToInt(now.DayOfWeek), now.Day, now.Month, now.Year - 2000 });

            // No command is queued if GetFC16Packet returned null.
            if (data == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, data, data.Length);
        }

        /**
         * System.DayOfWeek 에 대응되는 값을 리턴해준다. XProtocol PT_AIRCON_V110 에서는 일요일이 0, 토요일이 6
         */
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            // Gives the same numbers as the DayOfWeek enum, Sunday 0 to Saturday 6. The final
            // return 0 is reached only for values outside the enum.
            switch (dow)
            {
                case DayOfWeek.Sunday: return 0;
                case DayOfWeek.Monday: return 1;
                case DayOfWeek.Tuesday: return 2;
                case DayOfWeek.Wednesday: return 3;
                case DayOfWeek.Thursday: return 4;
                case DayOfWeek.Friday: return 5;
                case DayOfWeek.Saturday: return 6;
            }
            return 0;
        }
        #endregion Custom Funtions

        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            // Exports only while connected; a disconnected controller adds nothing to the list.
            if (controller.IsConnected == true)
            {
                // Adds two records per controller: ES01 carries recent_data[11] and ES02 carries
                // recent_data[12], each scaled by 0.1 and shown to one decimal. EQPNo joins the
                // converter and controller IDs with a dash, for example 1-5.
                ICTData ict = new ICTData();

                ict.EQPCode = ICTData.EQPCODE.ES01;
                ict.EQPName = controller.Name;
                ict.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                ict.Val1 = string.Format("{0:F1}", controller.recent_data[11] * 0.1);
                ict.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The stall type is copied only when its key exists, which InitAdditionalData
                // ensures; otherwise the record keeps its default.
                if (controller.additional_List.ContainsKey("stall_type"))
                    ict.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(ict);

                ict = new ICTData();
                ict.EQPCode = ICTData.EQPCODE.ES02;
                ict.EQPName = controller.Name;
                ict.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                ict.Val1 = string.Format("{0:F1}", controller.recent_data[12] * 0.1);
                ict.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type"))
                    ict.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(ict);
            }
        }


        // 지정된 추가적 데이터를 초기화한다.
        public override void InitAdditionalData(Controller controller)
        {
            // Seeds stall_type with an empty string, so GetAdditionalData and ExportICTData find
            // the key.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }


        // 추가적인 데이터를 지정한다.
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            // Only stall_type keeps the given data. For any other key, o stays null, and that key
            // is still added or overwritten with null.
            object o = null;
            switch (key)
            {
                case "stall_type":
                    o = data;
                    break;
                default:
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = o;
            else
                controller.additional_List.Add(key, o);
        }


        // 추가적인 데이터를 요청한다.
        public override string GetAdditionalData(Controller controller, string key)
        {
            // Returns the stored stall_type as a string, which is null if null was stored. Any
            // other key, or a missing key, gives an empty string.
            if (controller.additional_List.ContainsKey(key))
            {
                object o = controller.additional_List[key];

                switch (key)
                {
                    case "stall_type":
                        return (string)o;
                }
            }

            return string.Empty;
        }

    }
}
