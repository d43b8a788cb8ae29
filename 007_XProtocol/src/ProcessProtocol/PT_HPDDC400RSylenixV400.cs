/*
 * Translates one controller type's raw register bytes into UI text, warning lists, trend
 * statistics, Excel blocks and printed report columns, and is reached through a single shared
 * instance. A poll's bytes feed the run and warning checks and the list item display.
 * TrendDataLogging accumulates temperature and humidity into the controller's logging buffer.
 * SummaryTrendData turns that buffer into trend items keyed 261 and 262 and then clears it. Those
 * same two keys are what GetTrendDataItemAddress, ExcelExportTemplate (0x105 and 0x106),
 * ExcelPrintData and PrintLogData look up, so the five places must stay in step if a key changes.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Linq;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XControls;
using static XProtocol.ProcessProtocol.BaseProcessProtocolData;
using XProtocol.FPPProcess;
using Common.ExcelDraw;
using System.Windows;

namespace XProtocol.ProcessProtocol
{
    public class PT_HPDDC400RSylenixV400 : BaseProcessProtocolData, IProcessProtocolData
    {

        /// <summary>
        /// Backing field for the lazily created instance; volatile so a thread that passes the
        /// outer null check sees a fully constructed object.
        /// </summary>
        private static volatile PT_HPDDC400RSylenixV400 _instance = null;
        /// <summary>
        /// Lock object that serialises the first creation of _instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// 인스턴스 얻기
        /// </summary>
        /// <returns>클래스 인스턴스</returns>
        public static PT_HPDDC400RSylenixV400 Instance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both saw null from each creating one.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HPDDC400RSylenixV400();
                }
            }

            return _instance;
        }

        /// <summary>
        /// 컨트롤러 명령 문자열 얻기
        /// </summary>
        /// <param name="controller">컨트롤러 개체</param>
        /// <param name="itemName">항목명</param>
        /// <param name="itemUnit">단위</param>
        /// <param name="address">PLC 주소</param>
        /// <param name="value">값</param>
        /// <returns>문자열</returns>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Addresses not listed below, and the listed ones whose case only breaks, leave this
            // empty, so callers receive an empty string for them.
            string str = string.Empty;
            switch (address)
            {
                // Plain numeric settings: the text is the item name, the localized "changed" word,
                // the value and the unit.
                case 200:
                case 201:
                case 202:
                case 203:
                case 206:
                case 207:
                case 220:
                case 221:
                case 222:
                case 223:
                case 224:
                case 234:
                    {
                        // Example: itemName "설정온도", value 25, itemUnit "℃" gives "설정온도 {changed} :
                        // 25℃".
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                // Settings where 0 means off: zero shows the localized "unused" word instead of a
                // number; any other value is shown with its unit.
                case 204:
                case 208:
                case 212:
                case 213:
                case 214:
                case 236:
                case 263:
                    {
                        if (value == 0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                // Step selectors: 0 is "unused" and 1 or 2 give a step count; any other value,
                // such as 3, matches no branch and returns an empty string.
                case 215:
                case 216:
                case 217:
                case 218:
                case 219:
                    {
                        if (value == 0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            str = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            str = string.Format("{0} 변경 : 2스텝", itemName);
                        break;
                    }
                // Contact type: 0 maps to an A contact and 1 to a B contact; other values give an
                // empty string.
                case 235:
                    {
                        if (value == 0)
                            str = string.Format("{0} 변경 : A접점", itemName);
                        else if (value == 1)
                            str = string.Format("{0} 변경 : B접점", itemName);
                        break;
                    }
                // On/off flag: 0 is "unused" and 1 is "사용"; other values give an empty string.
                case 237:
                    {
                        if (value == 0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            str = string.Format("{0} 변경 : 사용", itemName);
                        break;
                    }
                // Shift mode: 0 shows the sequential label, and every other value shows the
                // integral label.
                case 209:
                case 210:
                    {
                        if (value == 0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                        else
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                        break;
                    }
                // These addresses produce no message and return the empty string.
                case 205:
                    break;
                case 211:
                    break;
                case 225:
                    break;
                case 226:
                    break;
                case 227:
                    break;
                case 228:
                    break;
                case 229:
                    break;
                case 230:
                    break;
                case 231:
                    break;
                case 232:
                    break;
                case 233:
                    break;

            }

            return str;
        }

        /// <summary>
        /// 경고 데이터 체크
        /// </summary>
        /// <param name="controller">컨트롤러 개체</param>
        /// <param name="data">데이터</param>
        /// <param name="items">항목목록</param>
        /// <returns>경고수</returns>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // -1 tells the caller the list was null, distinct from a count of 0 warnings.
            if (items == null)
                return -1;

            // Cleared first so the fixed keys 0 to 8 below can be added without a duplicate-key
            // exception on a reused dictionary.
            items.Clear();

            // 86
            ushort address = 86;
            // Each warning is one bit of a status byte; the dictionary key is the item's display
            // index, not the bit number. The data array must be long enough to index byte 86.
            if ((data[address] & (1 << 0)) > 0)
                items.Add(0, "송풍기 점검");
            if ((data[address] & (1 << 1)) > 0)
                items.Add(1, "콤프1 점검");
            if ((data[address] & (1 << 2)) > 0)
                items.Add(2, "콤프2 점검");
            if ((data[address] & (1 << 3)) > 0)
                items.Add(3, "온도센서 점검");
            if ((data[address] & (1 << 4)) > 0)
                items.Add(4, "습도센서 이상");
            // Bit 5 of byte 86 is not read, so key 5 belongs to bit 6.
            if ((data[address] & (1 << 6)) > 0)
                items.Add(5, "누수점검 이상");


            // 85
            address = 85;
            if ((data[address] & (1 << 1)) > 0)
                items.Add(6, "고온 점검");

            // 84
            address = 84;
            if ((data[address] & (1 << 4)) > 0)
                items.Add(7, "급수 점검");
            if ((data[address] & (1 << 5)) > 0)
                items.Add(8, "수위봉결선 확인");

            // Between 0 and 9 entries can be returned. CheckControllerIsWarning also tests byte 83
            // and whole bytes, so it can report a warning while this list is empty.
            return items.Count();

        }

        /// <summary>
        /// 컨트롤러 가동 여부 체크
        /// </summary>
        /// <param name="controller">컨트롤러 개체</param>
        /// <param name="data">데이터</param>
        /// <returns>true : 가동, false : 정지</returns>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Bit 0 of byte 82 is the running flag; any other bits in that byte are ignored.
            if ((data[82] & (1 << 0)) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 컨트롤러 경고 여부 체크
        /// </summary>
        /// <param name="controller">컨트롤러 개체</param>
        /// <param name="data">데이터</param>
        /// <returns>true : 경고, false : 정상</returns>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // True as soon as any bit is set in bytes 83 to 86, which covers more bits than
            // CheckWarningData names.
            if (data[86] > 0 || data[85] > 0 || data[84] > 0 || data[83] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 트렌드 로깅
        /// </summary>
        /// <param name="controller">컨트롤러 개체</param>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Holds the scaled sample for each of the two channels in turn.
            double newValue;
            // Slot 0 of loggingDataForStatus holds temperature and slot 1 holds humidity;
            // SummaryTrendData reads the same slots.
            int index = 0;
            // 온도
            newValue = (double)controller.recent_data[61] * 0.1;
            // count 0 means the buffer was cleared, so the first sample seeds max, min and sum
            // rather than being compared with stale values.
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = newValue;
                controller.loggingDataForStatus[index].min = newValue;
                controller.loggingDataForStatus[index].sum = newValue;
            }
            else
            {
                if (newValue > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = newValue;

                if (newValue < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = newValue;

                controller.loggingDataForStatus[index].sum += newValue;
            }
            // count grows on every call and is the divisor for the average in SummaryTrendData.
            controller.loggingDataForStatus[index].count += 1;

            // 습도
            index = 1;
            // Same update as temperature, using register 62 for humidity.
            newValue = (double)controller.recent_data[62] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = newValue;
                controller.loggingDataForStatus[index].min = newValue;
                controller.loggingDataForStatus[index].sum = newValue;
            }
            else
            {
                if (newValue > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = newValue;

                if (newValue < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = newValue;

                controller.loggingDataForStatus[index].sum += newValue;
            }
            controller.loggingDataForStatus[index].count += 1;
        }

        /// <summary>
        /// 요약 트렌드 데이터 만들기
        /// </summary>
        /// <param name="controller">컨트롤러 개체</param>
        /// <returns>트렌드 데이터 목록</returns>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // These stay 0 only for a channel with no samples, and such a channel adds no trend
            // item.
            double max = 0;
            double min = 0;
            double avg = 0;

            Common.TrendLogItems logItems = new Common.TrendLogItems(controller);

            int index = 0;
            
            // Guards the division below; a channel with count 0 is skipped entirely.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                // Example: samples 25.2, 25.3 and 25.4 give sum 75.9 and count 3, so avg is 25.3
                // after rounding to one decimal.
                avg = (double)controller.loggingDataForStatus[index].sum / (double)(controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                // The last argument is a current value taken from recent_data[0] scaled by 0.1,
                // not from the averaged register 61.
                logItems.AddTrendItem(261, max, avg, min, (double)controller.recent_data[0] * 0.1);

            }

            index = 1;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / (double)(controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                // Humidity goes under key 262, with recent_data[1] scaled by 0.1 as its current
                // value.
                logItems.AddTrendItem(262, max, avg, min, (double)controller.recent_data[1] * 0.1);
            }
            // The buffer is cleared only after both channels are read; clearing earlier would zero
            // their counts and drop both items.
            controller.ClearLoggingBuffer();
            // Marks the start of the next summary period.
            controller.first_data_logging_time = DateTime.Now;
            return logItems;
        }
        /// <summary>
        /// 엑셀 출력
        /// </summary>
        /// <param name="worksheet">워크시트 개체</param>
        /// <param name="datum">기준열</param>
        /// <param name="controller">컨트롤러 개체</param>
        /// <param name="log">추이로그</param>
        /// <returns>성공여부</returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            // Any exception from the layout or the cell writes is swallowed and reported as false.
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);

                ExcelPrintData(worksheet, datum, log);

                // A block spans four columns (temperature setting and measure, humidity setting
                // and measure), so datum moves to the next free column for the following
                // controller. It is not advanced when an exception occurs.
                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds the export template with two groups, temperature and humidity, each with a
        /// setting column flagged true and a measure column. Both read trend address 0x105 (261) or
        /// 0x106 (262), the keys SummaryTrendData writes.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            
            string ctrlName = controller.Name;
            ExcelTrendGroup group =  new ExcelTrendGroup(ctrlName, new ExcelTrenditems[] { new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 0x105, true), new ExcelTrenditem(Res2Str("measure"), 0x105) }),new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 0x106, true), new ExcelTrenditem(Res2Str("measure"), 0x106) })});
            return group;
        }
        #region private 함수

        /// <summary>
        /// 엑셀 출력 레이아웃
        /// </summary>
        /// <param name="ws">워크시트 개체</param>
        /// <param name="datum">기준열</param>
        /// <param name="controllerName">컨트롤러명</param>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null worksheet leaves the sheet untouched without raising an error.
            if (ws == null)
                return;

            int row;
            string address = string.Empty;

            // ========================
            // 블록 전체
            // ========================

            // 컨트롤러명
            row = datum + 3;
            // ExcelCellBase.GetAddress takes the row first, so this merges row 4 across columns
            // datum to datum+3 for the controller name.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Distributed, ExcelVerticalAlignment.Center, controllerName);

            // ========================
            // 2번째 열
            // ========================
            row = datum;

            // 항목명
            row++;
            // Row 5, columns datum to datum+1, takes the temperature heading.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Distributed, ExcelVerticalAlignment.Center, Res2Str("temper"));

            int col = 5;
            row = row + 1;
            // Arguments are evaluated left to right, so the start column uses row (datum+2) before
            // the embedded assignment raises it to datum+3. The merge covers columns datum+2 to
            // datum+3 in row 5.
            address = ExcelCellBase.GetAddress(col, row, 5, (row = row + 1));
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Distributed, ExcelVerticalAlignment.Center, "습도");

            // 설정/측정
            row = datum;
            // Row 6 takes the setting and measure sub-headings. Here row walks the columns datum
            // to datum+3, which is why it is also passed to ws.Column to set each column's width.
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Distributed, ExcelVerticalAlignment.Center, "설정");
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Distributed, ExcelVerticalAlignment.Center, "측정");
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Distributed, ExcelVerticalAlignment.Center, "설정");
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Distributed, ExcelVerticalAlignment.Center, "측정");
            ws.Column(row).Width = 6.63;

            // 전체
            row = datum + 3;
            // Medium outline around the whole block: rows 4 to 6 plus
            // DAILY_REPORT_TOTAL_RECORD_COUNT, columns datum to datum+3.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Medium);

            // 2열
            row = datum + 3;
            // Medium lines above and below the heading row 5 across the four columns.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            // 설정/측정
            row = datum;
            row += 3;
            // Medium line under the sub-heading row 6.
            address = ExcelCellBase.GetAddress(6, datum, 6,row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;


            //세로줄
            row = datum + 1;
            // Thin left border on column datum+1 from row 6 down, between the temperature setting
            // and measure columns.
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Thin right border on column datum+2, between the humidity setting and measure
            // columns.
            address = ExcelCellBase.GetAddress(6, ++row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // 항목명
            row = datum + 1;
            // Medium right border on column datum+1 from row 5 down, which divides temperature
            // from humidity.
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            // 구분선
            row = datum + 3;
            // Thin line under each data row from row 7 onward. The last record row is skipped
            // because the medium outline already closes the block.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// 엑셀 출력
        /// </summary>
        /// <param name="ws">워크시트 개체</param>
        /// <param name="datum">기준열</param>
        /// <param name="logValues">추이로그</param>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            // With no log dictionary the layout stays without values.
            if (logValues == null)
                return;

            int row;
            string address = string.Empty;

            // row points to column datum+1, the temperature measure column, while datum itself is
            // the setting column.
            row = datum + 1;

            // Key 261 is the temperature trend. Each record i goes to sheet row 7+i, and only
            // slots whose bSet is true are written, so missing records leave blank cells.
            if (logValues.ContainsKey(261))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(261, out values))
                {
                    if (values != null)
                    {
                        // The values array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
                        // entries.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                // guide goes under the setting heading and avg under the measure
                                // heading.
                                address = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Distributed, ExcelVerticalAlignment.Center, values[i].guide);

                                address = ExcelCellBase.GetAddress(7 + i, row);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Distributed, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            // Moves to column datum+2 for humidity.
            row += 1;


            // Key 262 is the humidity trend, written to columns datum+2 (guide) and datum+3 (avg).
            if (logValues.ContainsKey(262))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(262, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, row);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Distributed, ExcelVerticalAlignment.Center, values[i].guide);

                                address = ExcelCellBase.GetAddress(7 + i, row+1);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Distributed, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

        }

        #endregion
        /// <summary>
        /// Fills the list with the localized temperature and humidity names. Their order matches
        /// the indexes GetTrendDataItemAddress maps, so index 0 is 261 and index 1 is 262. Returns
        /// -1 for a null list, otherwise the count.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0 or 1.
            ushort address = (ushort)0xFFFF;
            if (index == 0) address = 261;
            else if (index == 1) address = 262;
            return address;
        }

        /// <summary>
        /// 폴링데이터 개수 가져오기
        /// </summary>
        /// <returns>폴링데이터 개수</returns>
        public int GetPollingDataCount()
        {
            // -1 is returned and GetPollingData returns null, so this class supplies no polling
            // frames of its own.
            return -1;
        }

        /// <summary>
        /// 폴링데이터 가져오기
        /// </summary>
        /// <param name="id">컨트롤러 ID</param>
        /// <param name="index">폴링 인덱스</param>
        /// <returns>폴링데이터 바이트배열</returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// 수신데이터 체크
        /// </summary>
        /// <param name="controller">컨트롤러 개체</param>
        /// <param name="packet">수신데이터</param>
        /// <param name="length">수신데이터 길이</param>
        /// <returns>패킷 유효성 체크</returns>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // Returns false for every packet.
            return false;
        }

        /// <summary>
        /// Width of this controller's printed column block: four cells of 50, matching the offsets
        /// used in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }
        /// <summary>
        /// Draws this controller's block on one printed page. It has a name bar 30 high at y=70,
        /// heading rows at 100 and 120, and data rows of 20 from 140, with temperature at x offsets
        /// 0 and 50 and humidity at 100 and 150.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offsetY = 70;
            int width = GetPrintPageWidth();
            int count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The final page may hold a different number of records than the other pages.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Page numbers from 1 become a zero-based page index; 0 stays 0. Example: page 2 gives
            // PageNo 1, so record i is read from index i + DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0)
                PageNo--;
            // 호기명
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offsetY, width, 30, mSFAlignmentCenter);

            // 항목명
            offsetY += 30;
            DrawTextWithRect("온도", g, mNormalFont, leftOffset, offsetY, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("습도", g, mNormalFont, leftOffset + 100, offsetY, 100, 20, mSFAlignmentCenter);

            // 설정/측정
            offsetY += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, offsetY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, offsetY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, offsetY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, offsetY, 50, 20, mSFAlignmentCenter);

            // 온도
            offsetY += 20;
            // Saved so the humidity rows can restart at the same y as the first temperature row.
            int rememberOffset = offsetY;
            if (logValues.ContainsKey(261))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(261, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // Records with bSet true print guide and avg as text; other records
                            // print only empty boxes, which keeps the grid continuous.
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, offsetY, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, offsetY, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, offsetY, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, offsetY, 50, 20);
                            }
                            offsetY += 20;
                        }
                    }
                }
            }
            else
            {
                // With no temperature key, empty boxes fill the column for every row on the page.
                for (int i = 0; i < count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, offsetY, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, offsetY, 50, 20);
                    offsetY += 20;
                }
            }

            // Resets y so humidity rows line up beside the temperature rows.
            offsetY = rememberOffset;
            // 습도
            if (logValues.ContainsKey(262))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(262, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, offsetY, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, offsetY, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, offsetY, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, offsetY, 50, 20);
                            }
                            offsetY += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, offsetY, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, offsetY, 50, 20);
                    offsetY += 20;
                }
            }
        }

        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            // The view is built for this controller and has its UI initialised before the caller
            // receives it.
            BaseDetailView detailView = new DV_HeatPumpSylenixV400(controller, controller.Name);
            detailView.InitializeUI();
            return  detailView;
        }

        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Placeholder readings "-0℃" and "-0%" are shown until UpdateUIForControllerItem
            // writes real values.
            return new ControllerItem(
                            controller.ConverterID,
                            controller.ID,
                            controller.Name,
                            "온도",
                            "-0℃",
                            "습도",
                            "-0%",
                            "",
                            "",
                            "",
                            "",
                            2);
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            // When no reply is received, resetting the item's data is handled by
            // InitDataForNoReply.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // The packet stores each value high byte first. Swapping the bytes into arr lets
            // BitConverter read them on a little-endian machine. Example: packet[125]=0x01 and
            // packet[126]=0x04 give 0x0104 = 260, shown as 26.0℃.
            byte[] arr = new byte[2];
            arr[0] = packet[126];
            arr[1] = packet[125];

            // Read as a signed 16-bit value, so 0xFF 0xF6 gives -10, shown as -1.0℃.
            short data = BitConverter.ToInt16(arr, 0);

            // 실내배치온/습도
            item.Value1Current = string.Format("{0:F1}℃", (double)(data * 0.1));

            // Humidity uses bytes 127 and 128 with the same byte order and tenths scale.
            arr[0] = packet[128];
            arr[1] = packet[127];
            data = BitConverter.ToInt16(arr, 0);

            item.Value2Current = string.Format("{0:F1}%", (double)(data * 0.1));

            // Run and warning flags come from the controller object, not from this packet.
            // Reaching this method marks the item as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor plan updates go to the shared floor-plan process.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Requests the run/stop change at address 239 through the protocol manager, passing 1,
            // bRun, the localized "run_handling" label and the "Run" and "Stop" texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 239, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {

        }
    }
}
