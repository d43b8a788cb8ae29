/*
 * Handles one fan-control controller type as a lazily created singleton that turns raw register
 * data into log text, status flags, trend statistics, an Excel daily block, a printed page and a
 * controller card. Status and warning checks read bits at buffer positions that
 * CalAddress.mGetConverterAddressPos returns for registers 218 and 219. TrendDataLogging fills
 * controller.loggingDataForStatus slots 0, 1 and 2 with scaled samples, and SummaryTrendData later
 * reads those slots in the same order, publishes them under keys 212, 210 and 211, and clears the
 * buffers. The Excel, print, trend-list and template methods all use that same key order, so a new
 * series has to be added consistently in each of them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using Common;
using Common.ExcelDraw;

using Util;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;


namespace XProtocol.ProcessProtocol
{
    class PT_JalbebexFanControlController_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile, together with the lock in Instance, lets another thread see the new instance
        /// only after its construction has finished; syncRoot is used by nothing except that
        /// creation lock.
        /// </summary>
        static volatile PT_JalbebexFanControlController_V100 _instance = null;
        static Object syncRoot = new Object();
        /// <summary>
        /// Double-checked creation: the outer check skips the lock once the instance exists, and
        /// the inner check stops two threads that both passed the outer check from each building an
        /// instance.
        /// </summary>
        public static PT_JalbebexFanControlController_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_JalbebexFanControlController_V100();
                }
            }
            return _instance;
        }
        #region IProtocolData 인터페이스에 속하는 함수
        /// <summary>
        /// Builds a change-log line of the form "itemName &lt;changed&gt; : value+unit", where
        /// &lt;changed&gt; is Res2Str("changed"); for example itemName "A", unit "℃" and value 25
        /// give "A &lt;changed&gt; : 25℃", because the double prints with default formatting.
        /// Addresses that are not listed fall out of the switch with ret still empty.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string ret = string.Empty;
            // Check value changed.
            switch (address)
            {
                // Plain numeric settings: the value and unit are always printed with no special
                // cases.
                case 228:   // INCH 주파수(제어)
                case 225:   // 압력 제어 절대 목표값
                case 224:   // 온도 제어 절대 목표값
                case 230:   // 롤 인터벌
                case 231:   // 롤 온도
                case 236:   // 적분시간 (제어온도)
                case 251:   // 인버터 출력주파수 설정값 (SET POINT)
                case 252:   // 온도제어 절대 목표값
                case 253:	// 풍량 제어 첫 설정온도
                case 259:	// 인큐에스, 드라이어 EEDH 설정 온도
                case 260:	// OP 개방도 최대
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these two positions a value of -21 prints the "unused" resource instead of a
                // number; every other value prints with its unit.
                case 254:  // 인버터 홈포지션값
                case 255:  // 인버터 종 포지션값
                    if (value == -21)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); //사용안됨
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Here it is 0, not -21, that prints as "unused".
                case 222:   // 냉각 포지션
                case 223:   // 가열 포지션
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); //사용안됨
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // From here on, only the values 0 and 1 map to resource text; any other value
                // leaves ret empty, so the caller gets string.Empty for it.
                case 233:   // 운전
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); //사용안함
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used")); //사용
                    break;

                case 229:  // 자동/수동
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual")); //수동
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto")); //자동
                    break;

                case 232:  // 팬 1 / 팬 2
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("a_cp"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("b_cp"));
                    break;

                case 258:	//흡입 배출 풍량 제어방식
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("standard"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dual"));
                    break;

                // These addresses reach break with ret still empty, so a change to them produces
                // the same empty text as an unknown address.
                case 226:   // 냉각 제어 계수 Multiplier
                case 227:   // 냉각 제어 계수 Divider
                case 234:   // FAN 1이 바로 운전되도록 선택
                case 235:   // FAN 2가 바로 운전되도록 선택
                case 256:   // 흡입, 배출 풍량제어 선택
                case 257:	// 흡입 배출 풍량차 Pa(흡-배기)
                    break;
            }
            // Callers get string.Empty both for silent addresses and for unmapped values of the
            // enumerated ones.
            return ret;
        }
        /// <summary>
        /// (0) Control Sensor, (1) High Temperature, (2) Low Temperature
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 when items is null; otherwise the return value is the number of flags
            // found, from 0 to 3. For example, a tested byte of 0x31 sets 0x01, 0x10 and 0x20 and
            // yields keys 0, 1 and 2 with a count of 3, while 0x11 yields keys 0 and 1 with a
            // count of 2.
            if (items == null) return -1;
            // Clearing first keeps the fixed keys 0 to 2 from colliding with entries left by an
            // earlier call, since Dictionary.Add throws on a duplicate key.
            items.Clear();
            var warningDataAddress = 219;
            // Only the byte after the position of register 219 is tested here, whereas
            // CheckControllerIsWarning looks at four bytes from the same position.
            var address = CalAddress.mGetConverterAddressPos(warningDataAddress);

            //단일온도제어
            if ((data[address + 1] & 0x01) > 0)
                items.Add(0, Res2Str("control_sensor"));

            //단일온도 중온
            if ((data[address + 1] & 0x10) > 0)
                items.Add(1, Res2Str("high_temper"));

            //단일온도 저온
            if ((data[address + 1] & 0x20) > 0)
                items.Add(2, Res2Str("low_temper"));

            // The Linq Count() on the dictionary equals the number of Add calls made above.
            return items.Count();
        }
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running means bit 0x01 of the byte after register 218's position is set; RunControl
            // writes to this same register 218.
            var runningDataAddress = 218;
            var address = CalAddress.mGetConverterAddressPos(runningDataAddress);
            if ((data[address + 1] & 0x01) > 0) return true; else return false;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            var runningDataAddress = 219;
            var address = CalAddress.mGetConverterAddressPos(runningDataAddress);
            // Any nonzero byte among the four from this position counts as a warning, so this can
            // return true while CheckWarningData, which tests only three bits of one byte, reports
            // zero items.
            if ((data[address] > 0) || (data[address + 1] > 0) || (data[address + 2] > 0) || (data[address + 3] > 0)) return true; else return false;
        }
        /// <summary>
        /// Each call adds at most one sample to each of slots 0 (temperature), 1 (fan 1) and 2 (fan
        /// 2), and slot order must stay in step with SummaryTrendData's logIndex. Raw values are
        /// scaled by 0.1, so a raw 253 is logged as 25.3.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double converted_value;
	        int logging_count = 0;
            // Temperature from recent_data[12] is sampled only while recent_data[23] equals 1; at
            // any other value the slot is cleared instead of receiving a sample.
            if (controller.recent_data[23] == 1)// 운전상태 확인
            {
                converted_value = controller.recent_data[12] * 0.1;
                controller.loggingDataForStatus[logging_count].AddValue(converted_value, true);
            }
            else
            {
                controller.loggingDataForStatus[logging_count].Clear();
            }
            // logging_count moves to the next slot whichever branch ran, so the fan slots keep
            // fixed indices 1 and 2.
            logging_count++;

            // Fan 1 output from recent_data[10] is logged on every call, with no condition.
            converted_value = controller.recent_data[10] * 0.1;
            controller.loggingDataForStatus[logging_count].AddValue(converted_value, true);
            logging_count++;
            //Fan 2, 배출
            if (controller.recent_data[58] == 0)//202번지
            {
                controller.loggingDataForStatus[logging_count].Clear();
            }
            else
            {
                converted_value = controller.recent_data[11] * 0.1;
                controller.loggingDataForStatus[logging_count].AddValue(converted_value, true);
            }
        }
        /// <summary>
        /// Each slot with a count above zero is summarized as max, min and avg = sum / count, all
        /// rounded to one decimal; a slot with a count of 0 is skipped and gets no item. For
        /// example, a sum of 75.9 over 3 samples gives an avg of 25.3. Slot 0 goes under key 212,
        /// slot 1 under 210 and slot 2 under 211.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These locals are reused across slots, but each branch assigns all three before they
            // are used, so no value carries over between slots.
            double max = 0.0f;
            double min = 0.0f;
            double avg = 0.0f;
            TrendLogItems logItems = new TrendLogItems(controller);
            int logIndex = 0;
            //온도
            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);

                // The double casts keep the division fractional even if sum and count are integral
                // types.
                avg = (double)controller.loggingDataForStatus[logIndex].sum / (double)controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);
                // Only the 212 item also receives recent_data[24] * 0.1 and true; 212 is the key
                // whose Excel template has both a "setting" column (flag true) and a "measure"
                // column.
                logItems.AddTrendItem(212, max, avg, min, controller.recent_data[24] * 0.1, true);
            }
            logIndex++;

            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[logIndex].sum / (double)controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(210, max, avg, min);
            }
            logIndex++;
            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[logIndex].sum / (double)controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(211, max, avg, min);
            }
            // Clearing the buffers and resetting first_data_logging_time after building the
            // summary starts the next logging period from now; reversing this order would
            // summarize empty buffers.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return logItems;
        }
        /// <summary>
        /// Draws this controller's block in the four worksheet columns that begin at column datum
        /// (temperature setting, temperature measure, fan 1, fan 2), then advances datum by 4 so
        /// the next controller's block lands to the right. If any exception is thrown, the method
        /// returns false and datum is left unchanged, because the += 4 is skipped.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The label-to-key pairs follow the same order as the daily sheet's columns:
            // temperature with a setting and a measure column for 212, then fan 1 for 210 and fan
            // 2 for 211.
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]
                {
                    new ExcelTrenditem(Res2Str("setting"), 212, true),
                    new ExcelTrenditem(Res2Str("measure"), 212, false)
                }),
                new ExcelTrenditems(Res2Str("fan1_out"), 210),
                new ExcelTrenditems(Res2Str("fan2_out"), 211)
            });
            return trendGroup;
        }
        /// <summary>
        /// Builds rows 4 to 6 as headers above data rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// With datum = 2, row 4 merges columns 2 to 5 for the controller name; row 5 has "temper"
        /// over columns 2 to 3, "fan1_out" in column 4 and "fan2_out" in column 5; row 6 has
        /// "setting" in column 2 and "measure" in columns 3 to 5.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int column = 0;
            string address = string.Empty;

            //제어기 이름
            column = datum + 3;
            // ExcelCellBase.GetAddress takes (fromRow, fromColumn, toRow, toColumn), so datum is a
            // column index and rows are fixed numbers.
            address = ExcelCellBase.GetAddress(4, datum, 4, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //온도
            column = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            //Fan 1
            column++;
            address = ExcelCellBase.GetAddress(5, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("fan1_out"));
            // This width of 9 is overwritten by the 6.63 set for the same column in the row 6
            // steps below; the last assignment wins for datum + 2 and datum + 3.
            ws.Column(column).Width = 9;

            //Fan 2
            column++;
            address = ExcelCellBase.GetAddress(5, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("fan2_out"));
            ws.Column(column).Width = 9;

            //설정 / 측정
            column = datum;
            address = ExcelCellBase.GetAddress(6, column);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(column).Width = 6.63;

            column++;
            address = ExcelCellBase.GetAddress(6, column);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(column).Width = 6.63;

            column++;
            address = ExcelCellBase.GetAddress(6, column);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(column).Width = 6.63;

            column++;
            address = ExcelCellBase.GetAddress(6, column);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(column).Width = 6.63;

            //테두리
            column = datum + 3;
            // The four corner cells passed here span from row 4 down to the last data row across
            // columns datum to datum + 3, which frames the whole block.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, column),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column),
                ExcelBorderStyle.Thin);

            address = ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            address = ExcelCellBase.GetAddress(6, datum, 6, column);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            column = datum + 1;
            // A dotted left edge on column datum + 1 separates the setting and measure values of
            // temperature, starting from row 6.
            address = ExcelCellBase.GetAddress(6, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin right edges on columns datum + 1 and datum + 2, starting at row 5, mark the
            // boundaries between the temperature, fan 1 and fan 2 groups.
            address = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            column++;
            address = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            column = datum + 3;
            // Dotted bottoms go on data rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, so
            // every data row except the last gets one; the last row's bottom edge comes from the
            // outer thin border drawn above.
            for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; row++)
            {
                address = ExcelCellBase.GetAddress(row + 7, datum, row + 7, column);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Record r is written to row r + 7, directly under the header row 6. A missing key or a
        /// null array leaves that column blank, and a record whose bSet is false leaves its cell
        /// empty. Each array is indexed up to DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so it must be at
        /// least that long.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            string address = string.Empty;
            int measureColumn = datum + 1;
            LogValue[] values;

            //온도 (설정, 측정)
            if (logValues.TryGetValue(212, out values) && values != null)
            {
                for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
                {
                    if (!values[row].bSet) continue;
                    // For temperature, the guide value goes in column datum and the avg in column
                    // datum + 1, matching the setting and measure headers.
                    address = ExcelCellBase.GetAddress(row + 7, datum);
                    SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[row].guide);
                    address = ExcelCellBase.GetAddress(row + 7, measureColumn);
                    SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[row].avg);
                }
            }

            //Fan 1
            datum += 2;
            if (logValues.TryGetValue(210, out values) && values != null)
            {
                for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
                {
                    if (!values[row].bSet) continue;
                    address = ExcelCellBase.GetAddress(row + 7, datum);
                    SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[row].avg);
                }
            }

            //Fan 2
            datum++;
            if (logValues.TryGetValue(211, out values) && values != null)
            {
                for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
                {
                    if (!values[row].bSet) continue;
                    address = ExcelCellBase.GetAddress(row + 7, datum);
                    SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[row].avg);
                }
            }
        }
        /// <summary>
        /// Returns -1 for a null list; otherwise it returns 3. The label order must match
        /// GetTrendDataItemAddress, which maps index 0 to 212, 1 to 210 and 2 to 211.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("fan1_out"));
            items.Add(Res2Str("fan2_out"));
            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0, 1 or 2 returns 0xFFFF.
            ushort address = 0xFFFF;
            if (index == 0) address = 212;
            else if (index == 1) address = 210;
            else if (index == 2) address = 211;
            return address;
        }
        /// <summary>
        /// These three members return -1, null and false without reading their arguments.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        public int GetPrintPageWidth()
        {
            // 200 equals the printed layout's width: a 100-wide temperature pair plus two 50-wide
            // fan columns.
            return 200;
        }
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Draws a 30-high name row, a 20-high group row and a 20-high label row, then one
            // 20-high row per record, with columns at x offsets 0 and 50 (temperature setting and
            // measure), 100 (fan 1) and 150 (fan 2). PageNo is 1-based: page 3, for example,
            // starts at record 2 × DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            int top = 70;
            int pageWidth = GetPrintPageWidth();
            int recordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The final-page test uses PageNo before the decrement below, so it compares the
            // 1-based number; a PageNo of 0 is left at 0 and prints from record 0, just like page
            // 1.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) recordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            if (PageNo != 0) PageNo--;
            int firstRecord = PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            top += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("fan1_out"), g, mNormalFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("fan2_out"), g, mNormalFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            top += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            // dataTop is saved so that each column group restarts drawing at the same vertical
            // position after the previous group has moved top down.
            int dataTop = top;
            LogValue[] values;

            //온도 (설정, 측정)
            if (logValues.ContainsKey(212))
            {
                if (logValues.TryGetValue(212, out values) && values != null)
                {
                    for (int i = 0; i < recordCount; i++)
                    {
                        // Index i + firstRecord reaches the last record of the page, so each array
                        // has to cover every page up to and including the final one.
                        LogValue logValue = values[i + firstRecord];
                        if (logValue.bSet)
                        {
                            DrawTextWithRect(logValue.guide.ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                            DrawTextWithRect(logValue.avg.ToString(), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
                        }
                        else
                        {
                            // An unset record still gets its empty boxes so the grid stays
                            // continuous.
                            g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                            g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                        }
                        top += 20;
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                    top += 20;
                }
            }

            //Fan 1
            top = dataTop;
            if (logValues.ContainsKey(210))
            {
                if (logValues.TryGetValue(210, out values) && values != null)
                {
                    for (int i = 0; i < recordCount; i++)
                    {
                        LogValue logValue = values[i + firstRecord];
                        if (logValue.bSet)
                            DrawTextWithRect(logValue.avg.ToString(), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
                        else
                            g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                        top += 20;
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                    top += 20;
                }
            }

            //Fan 2
            top = dataTop;
            if (logValues.ContainsKey(211))
            {
                if (logValues.TryGetValue(211, out values) && values != null)
                {
                    for (int i = 0; i < recordCount; i++)
                    {
                        LogValue logValue = values[i + firstRecord];
                        if (logValue.bSet)
                            DrawTextWithRect(logValue.avg.ToString(), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
                        else
                            g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                        top += 20;
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                    top += 20;
                }
            }
        }
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers receive a view that
            // is ready to use.
            BaseDetailView detailView = new DV_JalbebexFanControlController_V100(controller);
            detailView.InitializeUI();
            return detailView;
        }
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The three value slots are temperature, fan 1 and fan 2, with "-℃" and "-%" shown as
            // placeholders until UpdateUIForControllerItem writes real values.
            ControllerItem controllerItem = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                    Res2Str("temper"), "-℃",
                                                    Res2Str("fan1_out"), "-%",
                                                    Res2Str("fan2_out"), "-%",
                                                    "", "", 3, false, false, false);
            return controllerItem;
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // On a missing reply the item is handed to InitDataForNoReply.
            item.InitDataForNoReply();
        }
        //update
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // Value 1 shows register 212 scaled by 0.1 with one decimal (a raw 253 shows as
            // "25.3℃"), but only while bit 0x01 of the byte after register 233's position is set.
            // Value 2 shows register 210 unscaled as a percentage. Value 3 shows register 211 only
            // when register 260 is nonzero. The running and warning flags are copied from the
            // controller rather than read from the packet.
            short val;
            ushort uval;
            var ind = CalAddress.mGetConverterAddressPos(233);

            //fan1 사용
            if ((packet[ind + 1] & 0x01) == 0x01)
            {
                val = CalAddress.mGetConverterAddrToInt16(packet, 212);
                item.Value1Current = string.Format("{0:F1}℃", val * 0.1);
                item.IsShowValue1 = true;
            }
            else
            {
                item.IsShowValue1 = false;
            }

            val = CalAddress.mGetConverterAddrToInt16(packet, 210);
            item.Value2Current = string.Format("{0}%", val);

            uval = CalAddress.mGetConverterAddrToUInt16(packet, 260);
            if (uval == 0)
            {
                item.IsShowValue3 = false;
            }
            else
            {
                item.IsShowValue3 = true;
                val = CalAddress.mGetConverterAddrToInt16(packet, 211);
                item.Value3Current = string.Format("{0}%", val);
            }
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // IsConnected is set to true because this method runs on a received packet;
            // NoReplyForControllerItem handles the case where no packet arrives.
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates go entirely through the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop both go through ChangeBit on register 218, the same register that
            // CheckControllerIsRunning reads back.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 218, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// The body is empty, so calling this sends nothing to the controller.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
