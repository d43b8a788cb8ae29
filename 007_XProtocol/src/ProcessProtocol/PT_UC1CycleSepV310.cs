/*
 * Handles the process protocol for one controller type. It turns raw register bytes into alarm
 * lists, running and warning flags, tile text, floor-plan updates and readable change messages,
 * and it keeps one temperature trend for Excel sheets, printed pages and ICT export. The class is
 * a lazily created singleton that every caller shares, so per-controller state lives on the
 * Controller passed in (recent_data, loggingDataForStatus, additional_List). Trend data runs in a
 * fixed cycle: TrendDataLogging adds samples, and SummaryTrendData turns them into one entry under
 * address 255 and clears the buffer. The Excel and print methods later read logged values back
 * under that same key. Two-byte register values are read with the higher-numbered byte as the low
 * byte.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Controls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XControls;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;


namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares only the two static singleton fields, so the one shared instance can serve many
    /// controllers because every method works on the Controller argument it is given.
    /// </summary>
    internal class PT_UC1CycleSepV310 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// 싱글톤 생성을 위한 static 변수, lock 사용을 위한 object
        /// </summary>
        private static volatile PT_UC1CycleSepV310 _instance = null;
        /// <summary>
        /// Lock object used only by Instance; the volatile on _instance keeps the locked second
        /// null check from acting on a stale reference.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Instance 생성
        /// </summary>
        /// <returns></returns>
        public static PT_UC1CycleSepV310 Instance()
        {
            // Double-checked locking: the outer check skips the lock once the instance exists, and
            // the inner check stops two threads that both passed the outer check from each
            // creating an instance.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC1CycleSepV310();
                }
            }

            return _instance;
        }

        /// <summary>
        /// 주어진 address 에 따른 제어 메시지 생성
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address not listed below, and for a listed address whose value
            // matches none of its cases, so callers get an empty string instead of an exception.
            string ret = string.Empty;

            switch (address)
            {
                // Plain numeric settings: the message is the item name, the localized 'changed'
                // word, then value and unit, so value 5 with unit ℃ gives 'Name changed : 5℃' in
                // the active language.
                case 200:
                case 201:
                case 227:
                case 228:
                case 230:
                case 231:
                case 234:
                case 235:
                case 236:
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Settings where 0 means switched off: 0 prints the localized 'unused' word
                // instead of a number, and any other value prints with its unit.
                case 202:
                case 203:
                case 204:
                case 208:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 232:
                case 233:
                case 239:
                case 262:
                case 263:
                case 264:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Three-way mode selector; a value outside 0–2 leaves the message empty.
                case 205:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;

                // 0 shows 'unused', -1 shows the literal LP, and every other value is printed as a
                // number with its unit.
                case 210:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == -1)
                        ret = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Two-state selectors (here and at 212, 213, 229 and 265) map 0 and 1 to fixed
                // labels; any other value yields an empty string.
                case 211:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : OP", itemName, Res2Str("changed"));
                    break;

                case 212:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rp"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));
                    break;

                case 213:
                    if (value == 0)
                        ret = string.Format("{0} {1} : INT", itemName, Res2Str("changed"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                    break;

                // Four options 0–3, so value 2 prints the localized 'natural' label and value 4
                // prints nothing.
                case 224:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 3)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;

                // Five options 0–4; anything above 4 leaves the message empty.
                case 225:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_temp"));
                    else if (value == 3)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    else if (value == 4)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    break;

                case 226:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    break;

                case 229:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // For these two addresses -51, not 0, is the value shown as 'unused', matching the
                // check in UpdateUIForControllerItem; 0 prints as an ordinary 0 with its unit.
                case 237:
                case 238:
                    if (value == -51)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 265:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop_whole_system"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual_stop"));
                    break;
                // The value selects a count instead of being one: 0, 1 and 2 print 32, 64 and 128
                // followed directly by the localized 'count' word.
                case 266:
                    if (value == 0)
                        ret = string.Format("{0} {1} : 32{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : 64{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    else if (value == 2)
                        ret = string.Format("{0} {1} : 128{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 경고 데이터를 체크하여 경고 항목을 Dictionary 에 유지
        /// 추가된 경고 항목의 수를 리턴
        /// </summary>
        /// <param name="items"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1, which is distinct from 0 meaning no alarms; clearing
            // first keeps only the alarms of this data and prevents duplicate-key errors on Add.
            if (items == null)
                return -1;

            items.Clear();

            // Both bytes of address 245 are alarm flags. The byte at pos+1 gives keys 0–7 (key =
            // bit) and the byte at pos gives keys 8–13 (key = bit + 8). Example: data[pos+1] =
            // 0x05 and data[pos] = 0x01 add keys 0, 2 and 8.
            int pos = CalAddress.mGetConverterAddressPos(245);

            if ((data[pos + 1] & (1 << 0)) > 0)
                items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[pos + 1] & (1 << 1)) > 0)
                items.Add(1, Res2Str("alarm_comp"));
            if ((data[pos + 1] & (1 << 2)) > 0)
                items.Add(2, Res2Str("lp_alarm"));
            if ((data[pos + 1] & (1 << 3)) > 0)
                items.Add(3, Res2Str("hp_alarm"));
            if ((data[pos + 1] & (1 << 4)) > 0)
                items.Add(4, Res2Str("op_alarm"));
            if ((data[pos + 1] & (1 << 5)) > 0)
                items.Add(5, Res2Str("alarm_rp"));
            if ((data[pos + 1] & (1 << 6)) > 0)
                items.Add(6, Res2Str("supercooling_alarm"));
            if ((data[pos + 1] & (1 << 7)) > 0)
                items.Add(7, Res2Str("int_alarm"));

            // Only bits 0–5 of this byte are mapped; bits 6 and 7 add no entry here but still make
            // CheckControllerIsWarning report a warning.
            if ((data[pos] & (1 << 0)) > 0)
                items.Add(8, Res2Str("defrost_alarm"));
            if ((data[pos] & (1 << 1)) > 0)
                items.Add(9, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[pos] & (1 << 2)) > 0)
                items.Add(10, Res2Str("defrost_temper_sensor_alarm"));
            if ((data[pos] & (1 << 3)) > 0)
                items.Add(11, Res2Str("alarm_high_temper"));
            if ((data[pos] & (1 << 4)) > 0)
                items.Add(12, Res2Str("alarm_low_temper"));
            if ((data[pos] & (1 << 5)) > 0)
                items.Add(13, Res2Str("lp_unstable"));

            // Number of alarms just added, from 0 up to 14.
            return items.Count();
        }

        /// <summary>
        /// 주어진 데이터로 장비의 운전/정지 상태 확인
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(244);  // 운전 status

            // Only bit 0 of the byte at pos+1 decides the result; the other bits of address 244
            // are ignored here.
            if ((data[pos + 1] & (1 << 0)) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 주어진 데이터로 장비의 경고 유무 체크
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(245);

            // Any set bit in either byte of address 245 counts as a warning, so this is true
            // exactly when the register is nonzero, even if CheckWarningData names none of the set
            // bits.
            if (data[pos] > 0 || data[pos + 1] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 주어진 컨트롤러가 가진 최근 데이터 값을 로깅 데이터에 저장
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Scales the raw recent_data[55] by 0.1, so a raw 235 becomes 23.5; slot 0 of
            // loggingDataForStatus holds the statistics for this single value.
            double tValue = controller.recent_data[55] * 0.1;

            // The first sample after the buffer was cleared seeds max, min and sum, so whatever
            // those fields still hold is overwritten instead of compared against.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = tValue;
                controller.loggingDataForStatus[0].min = tValue;
                controller.loggingDataForStatus[0].sum = tValue;
            }
            else
            {
                if (tValue > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = tValue;

                if (tValue < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = tValue;

                controller.loggingDataForStatus[0].sum += tValue;
            }

            // count rises for every sample, including the first, so sum / count in
            // SummaryTrendData is the mean; samples 23.0, 23.5 and 24.0 leave sum 70.5 and count
            // 3.
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// 주어진 컨트롤러가 가진 경고 로깅 데이터 Conltroller 별 데이터로 변환
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems ti = new TrendLogItems(controller);

            // With no samples since the last summary, no trend item is added and an empty
            // TrendLogItems is returned, but the buffer is still cleared and the interval
            // restarted below.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // Continuing the example, 70.5 / 3 gives 23.5; rounding to one decimal matches the
                // 0.1 resolution of the raw data.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Stored under address 255, the key that GetTrendDataItemAddress,
                // ExcelExportTemplate and the Excel and print readers all use, together with
                // recent_data[0] scaled by 0.1.
                ti.AddTrendItem(255, max, avg, min, controller.recent_data[0] * 0.1, true);

            }

            // Clearing here makes each summary cover only the samples since the previous call, so
            // it belongs once at the end of each logging interval; first_data_logging_time marks
            // where the next interval starts.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return ti;
        }

        /// <summary>
        /// 주어진 로그데이터를 엑셀 양식으로 출력
        /// </summary>
        /// <param name="datum"></param>
        /// <param name="worksheet"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from either step is swallowed and reported as false, and datum is then
            // left unchanged.
            try
            {
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC1CycleSepV30Daily(worksheet, datum, log);
                // Each controller takes two worksheet columns, datum and datum+1, so adding 2
                // places the next controller beside this one; datum moves only when both steps
                // succeed.
                datum += 2;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Excel 출력 틀 정의
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            // One group named after the controller, with a single temperature category whose two
            // columns both come from trend address 255, matching the two-column pair the daily
            // Excel methods draw.
            ExcelTrendGroup eGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
           {
                new ExcelTrenditems(Res2Str("temper"), 
                    new ExcelTrenditem[]{ 
                        new ExcelTrenditem(Res2Str("setting"), 255, true), 
                        new ExcelTrenditem(Res2Str("measure"), 255, false)
                    }
                )
           });

            return eGroup;
        }

        /// <summary>
        /// Excel 양식 Title 출력 (split 로깅 대응 함수)
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="controllerName"></param>
        private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, String controllerName)
        {
            if (ws == null)
                return;

            int row = 0;
            string stringXY = string.Empty;

            // EPPlus GetAddress takes row before column, so datum is a column index: row 4 merges
            // columns datum and datum+1 for the controller name, which is C4:D4 when datum is 3.
            row = datum + 1;
            stringXY = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[stringXY].Merge = true;
            SetExcelText(ws, stringXY, 10, string.Empty, true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row++;
            // Row 5 spans the same two columns with the localized category title.
            stringXY = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[stringXY].Merge = true;
            SetExcelText(ws, stringXY, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Row 6 splits the pair into 'setting' in column datum and 'measure' in column
            // datum+1, each given width 6.63; from here on row holds a column number.
            row = datum;
            stringXY = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, stringXY, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = (6.63);

            stringXY = ExcelCellBase.GetAddress(6, (row += 1));
            SetExcelText(ws, stringXY, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = (6.63);

            // 시간 line 
            row = datum + 1;
            // Thin frame around both columns from row 4 down to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, the last record row, since records start at row 7.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            // sub header title와 각 시간대 구분선
            row = datum + 1;
            stringXY = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[stringXY].Style.Border.Top.Style = (ExcelBorderStyle.Thin);
            ws.Cells[stringXY].Style.Border.Bottom.Style = (ExcelBorderStyle.Thin);

            row = datum;
            row = row + 1;

            stringXY = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[stringXY].Style.Border.Bottom.Style = (ExcelBorderStyle.Thin);

            // A dotted right border on column datum, from header row 6 to the last record row,
            // separates the setting column from the measure column.
            stringXY = ExcelCellBase.GetAddress(6, datum, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[stringXY].Style.Border.Right.Style = (ExcelBorderStyle.Dotted);

            // The char holds the integer datum+1 and converts back to that same int when passed as
            // a column, so each cell range here spans both columns of the pair.
            char tOffsetChar = Convert.ToChar(datum + 1);
            // Dotted lines between record rows stop one row short, because the bottom edge of the
            // last record row is drawn by the thin frame.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                stringXY = ExcelCellBase.GetAddress(i + 7, datum, i + 7, tOffsetChar);
                ws.Cells[stringXY].Style.Border.Bottom.Style = (ExcelBorderStyle.Dotted);
            }

        }

        /// <summary>
        ///  Excel 시트 rownum row에 출력 (split 처리를 대응하는 함수)
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        private void ExcelPrintDataForUC1CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int tCol;
            string stringXY = string.Empty;

            tCol = datum;

            // directly choose for temper log data
            tCol = tCol + 1;
            // Only trend address 255 is printed; a missing key, a null array or a false bSet
            // leaves the cells blank instead of failing.
            if (logValues.ContainsKey(255))
            {
                LogValue[] logValueArray = null;

                if (logValues.TryGetValue(255, out logValueArray))
                {
                    if (logValueArray != null)
                    {
                        // Reads the array up to DAILY_REPORT_TOTAL_RECORD_COUNT entries, so a
                        // shorter array raises an exception that ExcelPrintData turns into false.
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValueArray[i].bSet)
                            {
                                // Record i goes to row i+7, below the three header rows, with
                                // guide in the setting column datum and avg in the measure column
                                // datum+1.
                                stringXY = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, stringXY, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValueArray[i].guide);
                                stringXY = ExcelCellBase.GetAddress(i + 7, tCol);
                                SetExcelText(ws, stringXY, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValueArray[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 주어진 items 리스트 사용할 트랜드 목록 추가
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            // Returns -1 for a null list; otherwise the list is rebuilt with exactly one entry,
            // whose index 0 GetTrendDataItemAddress maps to address 255.
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }

        /// <summary>
        /// 주어진 index 에 해당하는 트랜드 기록용 주소 리턴, 없는 경우 ushort.MaxValue
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = ushort.MaxValue;

            // Only index 0 is recognised; any other index, negative ones included, returns
            // ushort.MaxValue as the not-found marker.
            if (index == 0)
                addr = 255;

            return addr;
        }

        /// <summary>
        /// 전체 polling data 수 리턴
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            return -1;
        }

        /// <summary>
        /// 주어진 index 에 해당하는 polling data 리턴
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// 주어진 data 의 유효성 체크
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 로그 데이터 프린트시 페이지 너비 리턴
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // 100 matches the widths PrintLogData draws: the name and category boxes are 100 wide,
            // and the setting and measure boxes are 50 each side by side.
            return 100;
        }

        /// <summary>
        /// 로그 데이터 프린트
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Header rows stack downward from y = 70: the name 30 high, the category 20, the
            // column titles 20, so log values start at y = 140.
            int y = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, width, 30, mSFAlignmentCenter);
            y += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            y += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            y += 20;

            // Values come from trend address 255, the key SummaryTrendData writes.
            PrintLogDataItem(g, 255, logValues, leftOffset, y, true, PageNo);
        }

        /// <summary>
        /// Detail 화면 UserControl 리턴
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView detailView = null;

            // The protocol key compared here selects the V321 detail view; every other key falls
            // back to the V310 view.
            if (controller.ProtocolKey == "UCDDC2011SV321001")
                detailView = new DV_UC1CycleSepV321(controller, controller.Name);
            else
                detailView = new DV_UC1CycleSepV310(controller, controller.Name);

            // InitializeUI runs on whichever view was chosen, so callers receive a view that is
            // ready to show.
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Controller Item UI 생성
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The label order fixes what UpdateUIForControllerItem writes: Value1 temperature /
            // setting, Value2 deviation, Value3 high temperature, Value4 low temperature. The
            // '-0℃' texts show until the first packet replaces them.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper") + " / " + Res2Str("setting"), "-0℃ / -0℃",
                Res2Str("deviation"), "-0℃", Res2Str("high_temper"), "-0℃", Res2Str("low_temper"), "-0℃", 4, false, false, false, false);
        }

        /// <summary>
        /// 데이터 응답이 없을 때 Controller Item UI 처리
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            // Only the item's own reset runs; no controller state is read or changed.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 데이터 수신 시 Controller Item UI 처리
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Each pair is copied into buff in reverse, so on a little-endian host
            // BitConverter.ToInt16 treats the lower-numbered byte as the high byte. Example:
            // packet[113] = 0xFF and packet[114] = 0x9C give -100, shown as -10.0℃.
            byte[] buff = new byte[2];
            Int16 val;
            string sVal = string.Empty;

            buff[0] = packet[114];
            buff[1] = packet[113];
            val = BitConverter.ToInt16(buff, 0);
            item.Value1Current = string.Format("{0:F1}℃ / ", val * 0.1);

            buff[0] = packet[4];
            buff[1] = packet[3];
            val = BitConverter.ToInt16(buff, 0);
            item.Value1Current += string.Format("{0:F1}℃", val * 0.1);

            // Value2 is read from packet offsets 5 and 6 the same way, also in tenths of a degree.
            buff[0] = packet[6];
            buff[1] = packet[5];

            val = BitConverter.ToInt16(buff, 0);
            item.Value2Current = string.Format("{0:F1}℃", val * 0.1);

            // Addresses 238 and 237 are read through CalAddress and shown in whole degrees without
            // the 0.1 scaling; -51 hides the value and shows 'unused', as GetControllingString
            // does for the same addresses.
            val = Util.CalAddress.mGetConverterAddrToInt16(packet, 238);

            if (val == -51)
            {
                sVal = Res2Str("unused");
                item.IsShowValue3 = false;
            }
            else
            {
                sVal = string.Format("{0}℃", val);
                item.IsShowValue3 = true;
            }
            item.Value3Current = sVal;

            val = Util.CalAddress.mGetConverterAddrToInt16(packet, 237);

            if (val == -51)
            {
                sVal = Res2Str("unused");
                item.IsShowValue4 = false;
            }
            else
            {
                sVal = string.Format("{0}℃", val);
                item.IsShowValue4 = true;
            }
            item.Value4Current = sVal;

            // Defrosting is bit 1 of packet[92]. Running and warning come from flags already set
            // on the controller, not from this packet, and a received packet marks the item
            // connected.
            item.IsDefrosting = (packet[92] & 0x02) > 0;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// FloorPlan Panel 업데이트
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // The same protocol key that picks the V321 detail view picks the V321 floor-plan
            // updater; all other keys use the base updater.
            if (controller.ProtocolKey.Equals("UCDDC2011SV321001"))
            {
                FPPProcess.FPP_UC1CycleSepV321001.Instance.UpdateFPP(panel, controller, packet);
            }
            else
            {
                FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
            }
        }

        /// <summary>
        /// 운전/정지 bit 변경
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        /// <returns></returns>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Writes to address 244, the register CheckControllerIsRunning reads; the localized
            // 'run_handling' name and the Run and Stop texts are passed along to ChangeBit.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
            // None
        }

        /// <summary>
        /// ICT 연계용 데이터 출력
        /// </summary>
        public override void ExportICTData(Common.Controller controller, List<ICTData> list)
        {
            ICTData ictData;

            // The ES01 record with the two scaled values is added only while connected; the EC08
            // status record below is always added, so a disconnected controller still reports a
            // state.
            if (controller.IsConnected)
            {
                ictData = new ICTData();
                ictData.EQPCode = ICTData.EQPCODE.ES01;
                ictData.EQPName = controller.Name;
                ictData.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                // Both values are formatted to one decimal, so a raw recent_data[55] of 235
                // becomes '23.5'.
                ictData.Val1 = string.Format("{0:F1}", (controller.recent_data[55] * 0.1));
                ictData.Val2 = string.Format("{0:F1}", (controller.recent_data[0] * 0.1));
                ictData.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // stall_type is copied only if the key exists, and the cast expects the stored
                // value to be a string or null.
                if (controller.additional_List.ContainsKey("stall_type"))
                    ictData.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(ictData);
            }
            // 가동 상태Data
            ictData = new ICTData();
            ictData.EQPCode = ICTData.EQPCODE.EC08;
            ictData.EQPName = controller.Name;
            ictData.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            // '1' only when the controller is both connected and running, so a running flag on a
            // disconnected controller still reports '0'.
            ictData.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
            ictData.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            if (controller.additional_List.ContainsKey("stall_type"))
                ictData.StallTypeCode = (string)controller.additional_List["stall_type"];

            list.Add(ictData);
        }

        public override void InitAdditionalData(Common.Controller controller)
        {
            // Seeds stall_type, the only additional key this protocol reads, with an empty string.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        public override void SetAdditionalData(Common.Controller controller, string key, object data)
        {
            object value = null;

            // Only stall_type takes the supplied data; any other key is stored with a null value,
            // replacing whatever it held.
            switch (key)
            {
                case "stall_type":
                    value = data;
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = value;
            else
                controller.additional_List.Add(key, value);
        }

        public override string GetAdditionalData(Common.Controller controller, string key)
        {
            // Only stall_type returns its stored value, and a stored null comes back as null;
            // unknown or missing keys return an empty string.
            if (controller.additional_List.ContainsKey(key))
            {
                object value = controller.additional_List[key];

                switch (key)
                {
                    case "stall_type":
                        return (string)value;
                    default:
                        break;
                }
            }

            return string.Empty;
        }
    }
}
