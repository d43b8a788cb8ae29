using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using XControls;
using XLanguage;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common;
using Common.ExcelDraw;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;


namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// #UC-2013T1C-HS 컨트롤러에 대한 Process Protocol Class
    /// </summary>
    public class PT_UC2013T_1C_HS : BaseProcessProtocolData, IProcessProtocolData
	{
        private static volatile PT_UC2013T_1C_HS _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// #UC-2013T1C-HS 클래스 인스턴스 생성 메서드
        /// </summary>
        /// <returns>PT_UC2013T_1C_HS 인스턴스</returns>
        public static PT_UC2013T_1C_HS Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC2013T_1C_HS();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Modbus address에 따른 bit data 변경 Message 생성
        /// </summary>
        /// <param name="controller">데이터 파싱을 수행할 컨트롤러</param>
        /// <param name="itemName">변경 Item명</param>
        /// <param name="itemUnit">단위 명칭</param>
        /// <param name="address">변경 Address</param>
        /// <param name="value">변경 데이터</param>
        /// <returns>String 변경 내역</returns>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string res = string.Empty;

            switch (address)
            {
                case 200:   // measure temp
                case 201:   // error
                case 202:   // unknown
                case 204:   // unknown
                case 212:   // coldsum temperature
                case 216:   // coldsum temperature
                case 217:   // coldsum temperature
                case 232:   // unknown
                case 235:   // unknown
                    res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 203:   // door1 alarm time
                case 205:   // door2 alarm time
                case 206:   // error compressor
                case 207:   // error rp
                case 208:   // error heating
                case 213:   // cond sensor error
                case 227:   // power 1 alarm
                case 228:   // power 2 alarm
                case 230:   // unknown
                case 231:   // alarm auto rerunning time
                    if (value == 0)
                        res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 214:   // defrosting term
                    if (value == 0)
                        res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                    {
                        // Values 1 to 59 are shown as seconds and anything above as minutes minus
                        // 59, so 60 reads as 1 minute and 75 as 16 minutes.
                        if (value <= 59) // 59분 이하인 경우 초로 포맷팅
                            res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("sec"));
                        else
                            res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value - 59, Res2Str("minute"));
                    }
                    break;

                case 209:   // defrosting mode
                    if (value == 0)
                        res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;

                case 210:   // refrigerator mode
                    if (value == 0)
                        res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;

                case 211:   // fan
                    if (value == 0)
                        res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP");
                    else
                        res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 215:   // heater
                    if (value == 0)
                        res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }

            return res;
        }

        /// <summary>
        /// #UC-2013T1C status data를 수신받아 warining data를 확인한 후 현재 허상중인 warning list를 작성하는 메서드
        /// </summary>
        /// <param name="controller">데이터 파싱을 수행할 컨트롤러</param>
        /// <param name="data">status data</param>
        /// <param name="items">warning message가 채워질 List</param>
        /// <returns>warning count</returns>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list gives -1, which callers must tell apart from 0, meaning no active
            // warning.
            if (items == null)
                return -1;

            // The list is cleared first so every call reflects only the current status bytes; the
            // keys are fixed, so adding into a list that still held them would throw on
            // duplicates.
            items.Clear();

            /// warning 1
            ushort ushIndex = 42;

            // Warning byte 42 carries item keys 0 to 7, one per bit from 0x01 up to 0x80.
            if ((data[ushIndex] & 0x01) > 0)
                items.Add(0, Res2Str("th_sensor"));           // 고내헌서센서이상

            if ((data[ushIndex] & 0x02) > 0)
                items.Add(1, Res2Str("fan_alarm"));                // 팬모타 경고

            if ((data[ushIndex] & 0x04) > 0)
                items.Add(2, Res2Str("alarm_comp"));              // 압축기 경고

            if ((data[ushIndex] & 0x08) > 0)
                items.Add(3, Res2Str("alarm_rp"));                        // 결로방지센서 경고

            if ((data[ushIndex] & 0x10) > 0)
                items.Add(4, Res2Str("defrost_heater_alarm"));            // 제상 히터 경고

            if ((data[ushIndex] & 0x20) > 0)
                items.Add(5, Res2Str("lp_alarm"));         // 저압 경고

            if ((data[ushIndex] & 0x40) > 0)
                items.Add(6, Res2Str("alarm_low_temper"));            // 저온 경고

            if ((data[ushIndex] & 0x80) > 0)
                items.Add(7, Res2Str("alarm_high_temper"));             // 고온 경고

            /// warning 2
            ushIndex = 41;

            // Warning byte 41 carries keys 8 to 13 in its low six bits; bits 0x40 and 0x80 add
            // nothing to the list.
            if ((data[ushIndex] & 0x01) > 0)
                items.Add(8, Res2Str("defrost_sensor_alarm"));             // 제상센서이상

            if ((data[ushIndex] & 0x02) > 0)
                items.Add(9, Res2Str("lp_unstable"));                       // 저압부 불안정

            if ((data[ushIndex] & 0x04) > 0)
                items.Add(10, Res2Str("hp_alarm"));                        // 고압 경고

            if ((data[ushIndex] & 0x08) > 0)
                items.Add(11, Res2Str("op_alarm"));                             // 고압압력스위치 경고

            if ((data[ushIndex] & 0x10) > 0)
                items.Add(12, Res2Str("supercooling_alarm"));                         // 과냉각 경고

            if ((data[ushIndex] & 0x20) > 0)
                items.Add(13, Res2Str("int_alarm"));                       // 인터락 경고

            return items.Count();
        }

        /// <summary>
        /// #UC-2013T1C status data를 수신받아 컨트롤러의 운전 상태를 확인하는 메서드
        /// </summary>
        /// <param name="controller">데이터 파싱을 수행할 컨트롤러</param>
        /// <param name="data">status data</param>
        /// <returns>controller running state</returns>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Only the lowest bit of byte 40 marks the controller as running; the other bits of
            // that byte are ignored.
            if ((data[40] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// #UC-2013T1C status data를 수신받아 컨트롤러의 경고 상태를 확인하는 메서드
        /// </summary>
        /// <param name="controller">데이터 파싱을 수행할 컨트롤러</param>
        /// <param name="data">status data</param>
        /// <returns>controller warning state</returns>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // This is true whenever any bit in byte 41 or 42 is set, including the two high bits
            // of byte 41 that CheckWarningData never lists, so the flag can be set while the list
            // is empty.
            if ((data[41] > 0) || (data[42] > 0))
                return true;
            return false;
        }

        /// <summary>
        /// 컨트롤러의 Polling 수행 중 수신한 Data를 이용하여 트랜드 데이터를 구성하는 메서드
        /// </summary>
        /// <param name="controller">데이터 처리를 수행할 컨트롤러</param>
        public void TrendDataLogging(Common.Controller controller)
        {
            double t;

            // Raw values are in tenths, so a raw 253 is logged as 25.3.
            t = (double)controller.recent_data[20] * 0.1;
            // The first sample of a period seeds max, min and sum so that min is not held at zero
            // from the cleared buffer.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = t;
                controller.loggingDataForStatus[0].min = t;
                controller.loggingDataForStatus[0].sum = t;
            }
            else
            {
                if (t > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = t;

                if (t < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = t;

                controller.loggingDataForStatus[0].sum += t;
            }
            // The count must grow on every call so SummaryTrendData can divide the sum by it for
            // the average.
            controller.loggingDataForStatus[0].count++;

            // Slot 1 follows the same pattern as slot 0 but reads recent_data index 29.
            t = (double)controller.recent_data[29] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = t;
                controller.loggingDataForStatus[1].min = t;
                controller.loggingDataForStatus[1].sum = t;
            }
            else
            {
                if (t > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = t;

                if (t < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = t;

                controller.loggingDataForStatus[1].sum += t;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// #UC-2013T1C 컨트롤러의 logging buffer를 요약하고 정리된 트랜드 데이터를 생성하는 메서드
        /// <param name="controller">데이터 처리를 수행할 컨트롤러</param>
        /// <returns>TrendLogItems 인스턴스, 요약된 트랜드 데이터</returns>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double maxV = 0;
            double minV = 0;
            double avgV = 0;

            /// 실측값을 보존하기 위한 임시 배열
            TrendLogItems items = new TrendLogItems(controller);    // #UC-2013T1C 추가

            /// Index 0 - T상온
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxV = controller.loggingDataForStatus[0].max;
                maxV = Math.Round(maxV, 1);

                minV = controller.loggingDataForStatus[0].min;
                minV = Math.Round(minV, 1);

                // The average is taken from the unrounded sum and rounded only at the end; samples
                // 25.3, 25.4 and 25.6 give 25.433..., stored as 25.4.
                avgV = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avgV = Math.Round(avgV, 1);

                // The last argument is recent_data index 0 scaled to tenths, taken separately from
                // the logged index 20.
                items.AddTrendItem(220, maxV, avgV, minV, controller.recent_data[0] * 0.1, true);
            }
            
            /// Index 1 - T상습도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxV = controller.loggingDataForStatus[1].max;
                maxV = Math.Round(maxV, 1);

                minV = controller.loggingDataForStatus[1].min;
                minV = Math.Round(minV, 1);

                avgV = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avgV = Math.Round(avgV, 1);

                // Address 229 pairs with recent_data index 35 here, while TrendDataLogging filled
                // slot 1 from index 29.
                items.AddTrendItem(229, maxV, avgV, minV, controller.recent_data[35] * 0.1, true);
            }

            /// 트랜드 로깅 버퍼의 값들을 초기화 하고 로깅을 시작한 시점을 적용한다.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// 컨트롤러의 Trend Data를 인쇄하는 Excel Worksheet이 지원하는 Format으로 변환하여 Sheet를 구성하는 메서드
        /// <param name="worksheet">ExcelWorksheet로 Printing 기능을 제공하는 EPPlus 기반의 Excel Worksheet 객체</param>
        /// <param name="datum">Sheet 상에 Printing 기준이 되는 x, y 좌표</param>
        /// <param name="controller">데이터 처리를 수행할 컨트롤러</param>
        /// <param name="log">Printing할 데이터</param>
        /// <returns>bool 데이터 Printing에 대한 성공 여부</returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                /// Base Layout 구성
                ExcelBaseLayout(worksheet, datum, controller.Name);

                /// 컨트롤러의 최근 Data를 Printing
                ExcelPrintData(worksheet, datum, log);

                // Each controller block takes four rows (name, temperature pair, humidity pair),
                // so datum moves by 4 for the next block, and only when the layout succeeds.
                datum += 4;
            }
            catch { return false; }

            return true;
        }

        /// <summary>
        /// 컨트롤러의 Trend Data를 인쇄하기 위한 Excel Template을 반환하는 메서드
        /// <param name="controller">데이터 처리를 수행할 컨트롤러</param>
        /// <returns>ExcelTrendGroup Excel Template 인스턴스</returns>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string title = controller.Name;
            // 0x00DC and 0x00E5 are the trend addresses 220 and 229 used in
            // GetTrendDataItemAddress and ExcelPrintData.
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(title,
                        new ExcelTrenditems[] {
                            new ExcelTrenditems(Res2Str("temper"), 
                                    new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 0x00DC, true),  /// Value1 설정값
                                                                    new ExcelTrenditem(Res2Str("measure"), 0x00DC, false) /// Value1 실측값
                                                     }),
                            new ExcelTrenditems(Res2Str("humi"), 
                                    new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 0x00E5, true),  /// Value2 설정값
                                                                    new ExcelTrenditem(Res2Str("measure"), 0x00E5, false) /// Value2 실측값
                                                     })
                        });

            return trendGroup;
        }

        /// <summary>
        /// 컨트롤러의 Trend Data를 Printing하기 위한 Base Template Layout을 구성하는 메서드
        /// <param name="ws">ExcelWorksheet로 Printing 기능을 제공하는 EPPlus 기반의 Excel Worksheet 객체</param>
        /// <param name="datum">Sheet 상에 Printing 기준이 되는 x, y 좌표</param>
        /// <param name="controllerName">컨트롤러 명칭</param>
        /// <returns>void</returns>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int count = 0;
            string addr = string.Empty;
            count = datum + 3;
            // GetAddress is called as (row, column), so datum here is the starting column; the
            // name cell spans row 4, columns datum to datum+3.
            addr = ExcelCellBase.GetAddress(4, datum, 4, count);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10.0f, string.Empty, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            count = datum;
            count++;
            addr = ExcelCellBase.GetAddress(5, datum, 5, count);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10.0f, string.Empty, false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            int column = 5;
            int row = count + 1;
            count = row;
            // The assignment inside the call makes the end column datum+3, so the humidity label
            // covers columns datum+2 and datum+3 on row 5.
            addr = ExcelCellBase.GetAddress(column, row, 5, count = count + 1);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10.0f, string.Empty, false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            count = datum;
            addr = ExcelCellBase.GetAddress(6, count);
            SetExcelText(ws, addr, 9.0f, string.Empty, false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column takes the column index held in count, so each of the four data columns
            // datum to datum+3 gets width 6.63.
            ws.Column(count).Width = 6.63;
            addr = ExcelCellBase.GetAddress(6, count= count + 1);
            SetExcelText(ws, addr, 9.0f, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(count).Width = 6.63;
            addr = ExcelCellBase.GetAddress(6, count = count + 1);
            SetExcelText(ws, addr, 9.0f, string.Empty, false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(count).Width = 6.63;
            addr = ExcelCellBase.GetAddress(6, count = count + 1);
            SetExcelText(ws, addr, 9.0f, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(count).Width = 6.63;

            /// 전체 영역에 Border 그리기
            count = datum + 3;
            // The outer border runs from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT
            // across the four block columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, count), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, count), ExcelBorderStyle.Thin);

            /// Data 명칭 영역에 Border 그리기
            count = datum + 3;
            addr = ExcelCellBase.GetAddress(5, datum, 5, count);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            /// Time 명칭 영역에 Border 그리기
            count = datum;
            count = count + 3;
            addr = ExcelCellBase.GetAddress(6, datum, 6, count);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            /// Data 영역에 Border 그리기
            count = datum;
            column = 6;
            row = count + 1;
            count = row;
            addr = ExcelCellBase.GetAddress(column, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, count = count + 1);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            count = datum;
            count++;
            addr = ExcelCellBase.GetAddress(5, count, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, count);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            count = datum + 3;

            // The loop stops one short so the last record row gets no dotted bottom line and the
            // outer thin border stays as drawn.
            for (int index = 0; index < (int)DAILY_REPORT_TOTAL_RECORD_COUNT - 1; index++)
            {
                // Record rows begin at row 7, the first row after the header rows 4 to 6.
                addr = ExcelCellBase.GetAddress(index + 7, datum, index + 7, count);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// 컨트롤러의 Trend Data를 Printing하기 위한 Process Data를 Worksheet에 구성하는 메서드
        /// <param name="ws">ExcelWorksheet로 Printing 기능을 제공하는 EPPlus 기반의 Excel Worksheet 객체</param>
        /// <param name="datum">Sheet 상에 Printing 기준이 되는 x, y 좌표</param>
        /// <param name="logValues">Printing 대상 Log Data</param>
        /// <returns>void</returns>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row = 0;
            string addr = string.Empty;

            row = datum;
            row++;

            if (logValues.ContainsKey(220))
            {
                LogValue[] logs = null;

                if (logValues.TryGetValue(220, out logs))
                {
                    if (logs != null)
                    {
                        // Each log array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
                        // entries, because the index is not checked against the array length.
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            // Only entries with bSet are written; unset records leave their cells
                            // blank rather than showing a default.
                            if (logs[index].bSet)
                            {
                                // The setting value (guide) goes in the first column of the pair
                                // and the measured average (avg) in the next.
                                addr = ExcelCellBase.GetAddress(index + 7, datum);
                                SetExcelText(ws, addr, 8.0f, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[index].guide);

                                addr = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, addr, 8.0f, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[index].avg);
                            }
                        }
                    }
                }
            }

            // Humidity uses the second pair of columns, two past the temperature pair; datum is a
            // copy here, so the caller's value is unchanged.
            datum += 2;
            row = datum + 1;

            if (logValues.ContainsKey(229))
            {
                LogValue[] logs = null;

                if (logValues.TryGetValue(229, out logs))
                {
                    if (logs != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (logs[index].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(index + 7, datum);
                                SetExcelText(ws, addr, 8.0f, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[index].guide);

                                addr = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, addr, 8.0f, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[index].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// #UC-2013T1C 트랜드 데이터 표시시 필요한 항목명 및 항목 수를 반환하는 메서드
        /// <param name="controller">데이터 처리를 수행할 컨트롤러</param>
        /// <param name="items">항목명 List Object</param>
        /// <returns>int item count</returns>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        /// <summary>
        /// #UC-2013T1C 트랜드 데이터 표시시 index에 해당하는 Modbus Address를 반환하는 메서드
        /// <param name="index">Trend Data Model의 index</param>
        /// <returns>ushort</returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xffff is returned for any index other than 0 or 1.
            ushort ushMAddress = (ushort)0xffff;

            switch (index)
            {
                case 0:
                    // Trend index 0 maps to address 220 and index 1 to 229; these must stay in the
                    // same order as the names in GetTrendDataItems.
                    ushMAddress = 220;  // 설정수급온도값 시작
                    break;

                case 1:
                    ushMAddress = 229;  // 설정수급불쾌지수값 시작
                    break;
            }

            return ushMAddress;
        }

        /// <summary>
        /// #UC-2013T1C 이중화 구성된 벤더사 S/W로부터 컨트롤러 Polling 시 Data 요청 횟수를 반환하는 메서드
        /// </summary>
        /// <returns>int</returns>
        public int GetPollingDataCount()
        {
            // -1 means no polling requests are produced for this model; GetPollingData returns
            // null and CheckRecvData rejects every packet to match.
            return -1;
        }

        /// <summary>
        /// #UC-2013T1C 이중화 구성된 벤더사 S/W로부터 컨트롤러 Polling 시 전송할 Modbus Packet을 반환하는 메서드
        /// </summary>
        /// <param name="id">Modbus ID</param>
        /// <param name="index">Send Data를 획득하고자 하는 index</param>
        /// <returns>byte array</returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// 이중화 구성된 벤더사 S/W로부터 바이너리 데이터를 수신받아 검증하는 메서드
        /// </summary>
        /// <param name="controller">데이터 파싱을 수행할 컨트롤러</param>
        /// <param name="packet">수신받은 바이너리 데이터</param>
        /// <param name="length">전체 수신 바이트 수</param>
        /// <returns>bool</returns>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// #UC-2013T1C 출력 페이지 Width 계산
        /// </summary>
        /// <returns>int 페이지 Width</returns>
        public int GetPrintPageWidth()
        {
            // The printed page width is 200, exactly two item columns of 100 each as drawn in
            // PrintLogData.
            return 200;
        }

        /// <summary>
        /// #UC-2013T1C Log Data인쇄
        /// <param name="g">그래픽 객체</param>
        /// <param name="controller">Log Data Printing에 이용될 컨트롤러 객체</param>
        /// <param name="logValues">Log Data</param>
        /// <param name="leftOffset">X 시작 좌표</param>
        /// <param name="PageNo">페이지 번호</param>
        /// <returns>void</returns>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int pageWidth = GetPrintPageWidth();
            int PITEM_WIDTH = 100;
            int PITEM_WIDTH2 = 50;

            /// 컨트롤러 명칭
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, PITEM_WIDTH, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + PITEM_WIDTH, top, PITEM_WIDTH, 20, mSFAlignmentCenter);

            top += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, PITEM_WIDTH2, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + PITEM_WIDTH2, top, PITEM_WIDTH2, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + PITEM_WIDTH, top, PITEM_WIDTH2, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + PITEM_WIDTH + PITEM_WIDTH2, top, PITEM_WIDTH2, 20, mSFAlignmentCenter);

            top += 20;

            int startTop = top;

            // Both items are drawn from the same top, side by side under the headers that start 70
            // units from the top.
            PrintLogDataItem(g, 220, logValues, leftOffset, top, true, PageNo);
            // The condition is always true, so the humidity column always starts 100 units to the
            // right.
            leftOffset += true ? PITEM_WIDTH : PITEM_WIDTH2;

            PrintLogDataItem(g, 229, logValues, leftOffset, top, true, PageNo);
        }

        /// <summary>
        /// #UC-2013T1C DetailView 생성
        /// </summary>
        /// <param name="controller">Detail View에 표현될 컨트롤러 객체</param>
        /// <returns>BaseDetailView Detail View 인스턴스</returns>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView detailView = new DV_UC2013T_1C_HS(controller, (controller).Name);
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// 컨트롤러의 Floor Plan Panel UI를 Sizing 하기 위한 Instance를 생성하는 메서드
        /// </summary>
        /// <param name="controller">데이터 처리를 수행할 컨트롤러</param>
        /// <returns>ControllerItem 인스턴스</returns>
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The placeholders "-0℃" and "-0%" stand until the first status packet is shown; the 2
            // sets the number of values on the tile.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", 
                                                    Res2Str("humi"), "-0%", string.Empty, string.Empty, string.Empty, string.Empty, 2, false, false, false);

            return item;
        }

        /// <summary>
        /// 통신 상태가 좋지 않을 때 Control Item UI를 갱신하는 메서드
        /// </summary>
        /// <param name="item">UI UserControl 객체</param>
        /// <param name="controller">데이터 파싱을 수행할 컨트롤러</param>
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 컨트롤러의 정보를 Control Item UI에 갱신하는 메서드
        /// </summary>
        /// <param name="item">UI UserControl 객체</param>
        /// <param name="controller">데이터 파싱을 수행할 컨트롤러</param>
        /// <param name="packet">Status Data</param>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] bytes = new byte[2];

            // The status bytes are big-endian, high byte at 43 and low byte at 44, so they are
            // swapped into little-endian order before BitConverter reads them on a little-endian
            // host.
            bytes[0] = packet[44];
            bytes[1] = packet[43];
            // Temperature is read as signed so below-zero readings stay negative; a raw 0xFF9C
            // gives -100, shown as -10.0℃.
            short temp = BitConverter.ToInt16(bytes, 0);
            item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);

            bytes[0] = packet[62];
            bytes[1] = packet[61];
            // Humidity is read as unsigned, so a raw 0x0258 (600) is shown as 60.0%.
            ushort humi = BitConverter.ToUInt16(bytes, 0);
            item.Value2Current = string.Format("{0:F1}%", humi * 0.1);

            // Running and warning come from the controller's stored state rather than the packet,
            // so they reflect the last status check.
            item.IsRunning = (controller).IsRunning;
            item.IsWarning = (controller).IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor Plan Panel에 데이터를 갱신하는 메서드
        /// </summary>
        /// <param name="panel">FloorPlanPanel 인스턴스</param>
        /// <param name="controller">데이터 파싱을 수행할 컨트롤러</param>
        /// <param name="packet">Status Data</param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// UI Control을 이용하여 컨트롤러의 운전/정지 명령을 전송하는 메서드
        /// </summary>
        /// <param name="controller">데이터 처리를 수행할 컨트롤러</param>
        /// <param name="bRun">true=Run, false=Stop</param>
        /// <returns>void</returns>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // The run command writes bit 0x01 at address 0xda (218); true sends Run and false
            // sends Stop.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xda, 0x01, bRun, "Run", "Stop");
        }

        /// <summary>
        /// UI Control을 이용하여 컨트롤러의 Clock 설정 명령을 전송하는 메서드
        /// </summary>
        /// <param name="controller">데이터 처리를 수행할 컨트롤러</param>
        /// <returns>void</returns>
        public void SetClock(Common.Controller controller)
        {
        }
    }
}
