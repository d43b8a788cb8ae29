/*
 * Decodes the raw data of one chiller controller type into alarms, run state, trend statistics,
 * live UI values and setting-change messages, and lays the logged values out in daily Excel sheets
 * and printed pages. One shared instance, obtained through Instance(), serves all controllers of
 * this type; per-controller state lives in the Controller passed to each call. Trend handling has
 * two phases: TrendDataLogging is called repeatedly to gather max/min/sum/count for three readings
 * in loggingDataForStatus slots 0–2, then SummaryTrendData turns those slots into items keyed
 * 0x0118–0x011A and clears the buffer. Those three keys, in the same order, also set the trend
 * item names, the index-to-key mapping, the Excel template, the daily sheet columns and the
 * printed columns, so a change to one list has to be made in all of them.
 */
using Common;
using Common.ExcelDraw;
using System;
using System.Collections.Generic;
using System.Linq;
using XControls;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    public class PT_Chiller1CycleV102 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The single shared instance. It is volatile so that a thread taking the unlocked check in
        /// Instance sees a fully constructed object.
        /// </summary>
        private static volatile PT_Chiller1CycleV102 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking. The outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PT_Chiller1CycleV102 Instance()
        {

            if (_instance == null)
            {
                lock (syncRoot)
                {

                    // Checked again under the lock because another thread may have created the
                    // instance while this one waited on syncRoot.
                    if (_instance == null)
                        _instance = new PT_Chiller1CycleV102();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Fills items with one entry for each mapped alarm bit in status bytes 0x008D–0x0090 and
        /// returns how many were added, or -1 when items is null. Keys are fixed by bit position
        /// (0–17), so a key can appear only once. Example: data[0x008E] = 0x11 and the other three
        /// bytes 0 gives keys 0 and 1 and a return of 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first so the result reflects only this data array and not an earlier call.
            items.Clear();

            // 0x008E is 142 decimal, which matches the tag in the comment. Only bits 0x01 and
            // 0x10–0x80 of this byte are mapped; bits 0x02–0x08 add no entry.
            ushort address = 0x008E;    //DTR142

            if ((data[address] & 0x01) > 0) items.Add(0, "입구");
            if ((data[address] & 0x10) > 0) items.Add(1, "과냉센서");
            if ((data[address] & 0x20) > 0) items.Add(2, "출구센서");
            if ((data[address] & 0x40) > 0) items.Add(3, "고온");
            if ((data[address] & 0x80) > 0) items.Add(4, "저온");

            // The bytes are not read in address order: 0x008D follows 0x008E here, and key
            // numbering simply continues from 5.
            address = 0x008D;   //DIB141
            if ((data[address] & 0x01) > 0) items.Add(5, "펌프");
            if ((data[address] & 0x02) > 0) items.Add(6, "콤프");
            if ((data[address] & 0x04) > 0) items.Add(7, "저압");
            if ((data[address] & 0x20) > 0) items.Add(8, "물흐름");
            if ((data[address] & 0x40) > 0) items.Add(9, "역상");
            if ((data[address] & 0x80) > 0) items.Add(10, "과냉");

            // Only the low three bits of 0x0090 are mapped, as keys 11–13.
            address = 0x0090;   //DTR144
            if ((data[address] & 0x01) > 0) items.Add(11, "유압");
            if ((data[address] & 0x02) > 0) items.Add(12, "고압");
            if ((data[address] & 0x04) > 0) items.Add(13, "저압불안정");

            // The low four bits of 0x008F are mapped, as keys 14–17.
            address = 0x008F;   //DIB143
            if ((data[address] & 0x01) > 0) items.Add(14, "응축기팬");
            if ((data[address] & 0x02) > 0) items.Add(15, "저수위");
            if ((data[address] & 0x04) > 0) items.Add(16, "콤프과열");
            if ((data[address] & 0x08) > 0) items.Add(17, "급수");

            // Equals the number of mapped bits that were set, so it is 0 when none are set.
            return items.Count();
        }
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // The running state is bit 0 of byte 0x008C (140); the other bits of that byte are
            // ignored.
            if ((data[0x008C] & 0b00000001) > 0)
                return true;
            return false;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Tests whole bytes, so any nonzero bit in the four alarm bytes counts. That includes
            // bits CheckWarningData does not list: for example, 0x02 in byte 0x008E gives true
            // here but an empty item list there.
            if (data[0x0090] > 0 || data[0x008F] > 0 || data[0x008E] > 0 || data[0x008D] > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Adds the current sample of three readings to running statistics in loggingDataForStatus
        /// slots 0, 1 and 2. The slots are read later by SummaryTrendData.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Raw values are stored in tenths. For example, recent_data[80] = 235 becomes 23.5.
            double value = controller.recent_data[80] * 0.1;

            // A count of 0 means the slot was just cleared. The first sample seeds max, min and
            // sum, so comparisons never start from a value left over in those fields.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // The count is incremented on both branches; it is the divisor for the average in
            // SummaryTrendData.
            controller.loggingDataForStatus[0].count++;

            // Slot 1 takes recent_data[81] and is reported under key 0x0119.
            value = controller.recent_data[81] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;

            // Slot 2 takes recent_data[82] and is reported under key 0x011A.
            value = controller.recent_data[82] * 0.1;
            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = value;
                controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = value;
                if (value < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum += value;
            }
            controller.loggingDataForStatus[2].count++;
        }
        /// <summary>
        /// Turns each slot that has samples into a trend entry of max, average and min, each
        /// rounded to one decimal. Example: samples 23.5, 24.0 and 24.6 give sum 72.1 and count 3,
        /// so the average is 24.033…, stored as 24.0, with max 24.6 and min 23.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These variables are shared by the three blocks. Each block assigns all three before
            // calling AddTrendItem, so no value carries over from one slot to the next.
            double max = 0, min = 0, avg = 0;
            TrendLogItems item = new TrendLogItems(controller);

            // A slot with no samples adds no entry, which also avoids dividing by a count of zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);

                // Slot index i is reported under key 0x0118 + i, the same mapping that
                // GetTrendDataItemAddress returns.
                item.AddTrendItem(0x0118, max, avg, min);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);
                avg = Math.Round(avg, 1);

                item.AddTrendItem(0x0119, max, avg, min);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count);
                avg = Math.Round(avg, 1);

                item.AddTrendItem(0x011A, max, avg, min);
            }

            // The logging window is reset after every summary, even when no slot had samples. The
            // next TrendDataLogging call then reseeds through its count == 0 branch, and the
            // window start time becomes now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return item;
        }
        /// <summary>
        /// Writes one controller's block of three columns starting at column datum, then advances
        /// datum by 3 so the next controller's block starts directly to the right. On any exception
        /// it returns false and leaves datum unchanged, but cells written before the failure stay
        /// on the sheet.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 3;
            }
            catch
            {
                return false;
            }

            return true;
        }
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The column titles and keys follow the same order as the slots, so the export lines
            // up with SummaryTrendData's output.
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[] {
                                                                                                 new ExcelTrenditems("과냉온도", 0x0118) {horizontalWidth = 10 },
                                                                                                 new ExcelTrenditems("출구온도", 0x0119) {horizontalWidth = 10 },
                                                                                                 new ExcelTrenditems("입구온도", 0x011A) {horizontalWidth = 10 },
                                                                                             });
            return group;
        }
        /// <summary>
        /// Draws the fixed frame for a block in columns datum to datum+2. For example, datum = 3
        /// gives C4:E4 as the merged title row holding the controller name, header cells in rows
        /// 5–6, and data rows from 7 down to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;


            int span = 0;
            string address = string.Empty;

            // EPPlus GetAddress takes (fromRow, fromCol, toRow, toCol), so this spans row 4 across
            // all three columns.
            span = datum + 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, span);

            ws.Cells[address].Merge = true;

            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            span = datum;
            // Each column header merges rows 5 and 6 in its own column. The column is then set to
            // width 10, and span moves one column to the right.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, span, 6, span);

            ws.Cells[address].Merge = true;

            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "과냉온도");
            ws.Column(span).Width = 10;
            span++;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, span, 6, span);

            ws.Cells[address].Merge = true;

            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "출구온도");
            ws.Column(span).Width = 10;
            span++;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, span, 6, span);

            ws.Cells[address].Merge = true;

            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "입구온도");
            ws.Column(span).Width = 10;

            span = datum + 2;

            // The outer border runs from row 4 to the last data row across the three columns.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, span), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, span), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            span = datum + 2;

            // Top and bottom lines along row 5 mark the header band.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, span);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Left and right borders on the middle column separate all three columns from row 5
            // down to the last data row.
            span = datum + 1;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, span, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, span);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;


            span = datum;
            span += 2;

            // A solid line under row 6 separates the headers from the data rows.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, span);

            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            span = datum + 2;

            // Dotted lines go under data rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // last data row gets none because the outer border already draws its bottom edge,
            // which is why the loop runs one time fewer than the record count.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, datum, 7 + i, span);

                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }


        }
        /// <summary>
        /// Writes the average of record i into row i + 7 of the matching column. Records whose bSet
        /// is false are left blank, so gaps in the log appear as empty cells.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int span = 0;
            string address = string.Empty;

            span = datum;

            // When the key is missing, the column stays empty.
            if (logValues.ContainsKey(0x0118))
            {
                Common.LogValue[] data = null;

                if (logValues.TryGetValue(0x0118, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (data[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, span);
                                // Data cells use font size 8, compared with 10 for the headers in
                                // the layout.
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, data[i].avg);
                            }
                        }
                    }
                }

            }
            // span advances whether or not the key was present, so each column stays under its own
            // header.
            span++;

            if (logValues.ContainsKey(0x0119))
            {
                Common.LogValue[] data = null;

                if (logValues.TryGetValue(0x0119, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (data[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, span);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, data[i].avg);
                            }
                        }
                    }
                }
            }
            span++;

            if (logValues.ContainsKey(0x011A))
            {
                Common.LogValue[] data = null;

                if (logValues.TryGetValue(0x011A, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (data[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, span);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, data[i].avg);
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Returns the three trend names in the index order used by GetTrendDataItemAddress, or -1
        /// when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add("과냉온도");
            items.Add("출구온도");
            items.Add("입구온도");


            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0–2.
            ushort address = 0xFFFF;
            if (index == 0)
                address = 0x0118;
            else if (index == 1)
                address = 0x0119;
            else if (index == 2)
                address = 0x011A;

            return address;
        }
        /// <summary>
        /// Builds the log message for a setting written to the given address. It uses the text
        /// Res2Str returns for "changed", followed by either the value with its unit or a fixed
        /// label for coded values. Example: itemName "A", value 5 and unit "℃" in the first group
        /// give "A &lt;changed text&gt; : 5℃".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string returnString = string.Empty;

            switch (address)
            {
                // For these addresses the value is always printed as a number with its unit.
                case 0x00C8:    //TR200 냉수온도설정
                case 0x00C9:    //TR201 온수온도설정
                case 0x00E5:    //TR229 돌발정지복귀시간
                case 0x00E6:    //TR230 돌발정지복귀횟수
                case 0x00EF:    //TR239 과냉난방입구온도
                case 0x00F0:    //TR240 과냉냉방조업온도
                case 0x00F1:    //TR241 과냉온수조업온도
                case 0x00FB:    //TR251 저압차단온도
                case 0x0103:    //TR259 제상종료설정온도
                case 0x0104:    //TR260 제상계속설정온도
                case 0x0106:    //TR262 펌프보호시간
                    returnString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these addresses a value of 0 is shown as the "unused" text instead of a
                // number.
                case 0x00CA:    //TR202 과냉펌프OFF딜레이
                case 0x00CB:    //TR203 냉수펌프온도차
                case 0x00CC:    //TR204 과냉사용온도차
                case 0x00D4:    //TR212 저수위딜레이
                case 0x00D5:    //TR213 물흐름딜레이
                case 0x00DC:    //TR220 저압복귀시간
                case 0x00DD:    //TR221 저압발생횟수
                case 0x00DE:    //TR222 고압복귀시간
                case 0x00DF:    //TR223 고압발생횟수
                case 0x00E0:    //TR224 유압복귀시간
                case 0x00E1:    //TR225 유압발생횟수
                case 0x00E2:    //TR226 펌프과부하복귀시간
                case 0x00E3:    //TR227 펌프과부하발생횟수
                case 0x00E7:    //TR231 냉수낮은온도설정
                case 0x00E8:    //TR232 냉수낮은온도차
                case 0x00F6:    //TR246 냉방운전 OFF 차
                case 0x00F7:    //TR247 온수운전 OFF 차
                case 0x00F8:    //TR248 냉방운전 ON 차
                case 0x00F9:    //TR249 온수운전 ON 차
                case 0x0102:    //TR258 열교환기 LTD 보호
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For this address only the exact value -35.1 is shown as the "unused" text; every
                // other value is printed with its unit.
                case 0x00FA:
                    if (value == -35.1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Two-state settings: 0 selects the first fixed label and any nonzero value
                // selects the second.
                case 0x00CE:    //TR206 히터설정
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "수동");
                    else
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "자동");
                    break;
                case 0x00CF:    //TR207 수동시 동작설정
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "전체정지");
                    else
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "개별정지");
                    break;
                case 0x00D0:    //TR208 입출구 선택
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "입구센서");
                    else
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "출구센서");
                    break;
                case 0x00D1:    //TR209 원격리모트 선택
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "원격");
                    else
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "리모트");
                    break;
                case 0x00D2:    //TR210 과냉 선택
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "유압");
                    else
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "과냉");
                    break;
                // Three-state setting: 0 and 1 each have a label, and any other value falls to the
                // third label.
                case 0x00D3:    //TR211 보호선택
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "리모트");
                    else if (value == 1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "저수위");
                    else
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "응축기팬");
                    break;
                // A value of 0 shows a fixed label; any other value is printed with its unit.
                case 0x00D6:    //TR214 리모콘 차
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP");
                    else
                        returnString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x00D7:    //TR215 보호선택
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP");
                    else
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "저수위");
                    break;
                case 0x00DB:    //TR219 고수위 연결단자 설정
                    // Follows the same 0 / nonzero rule as the two-state settings above, written
                    // as a conditional expression.
                    returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "A접점" : "B접점");
                    break;
                case 0x00E4:    //TR228 과냉펌프 ON 조업 설정
                    // Three-state: 0, 1, and any other value.
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "사용안함");
                    else if (value == 1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "상시");
                    else
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "운전시");
                    break;
                case 0x00E9:    //TR233 EEV 제어 설정
                case 0x00EA:    //TR234 HGBP 제어 설정
                case 0x00EB:    //TR235 과냉 펌프 선택
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "사용안함");
                    else
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "사용함");
                    break;
                case 0x00F5:    //TR245 히트 펌프 회차 설정
                    // Three-state: 0, 1, and any other value each select one fixed count label.
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "32회");
                    else if (value == 1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "64회");
                    else
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "128회");
                    break;
                // Addresses not listed produce an empty string, not null.
                default:
                    break;
            }

            return returnString;
        }
        /// <summary>
        /// This class supplies no polling frames, so callers get -1 here, null from GetPollingData
        /// and false from CheckRecvData.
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
            // 150 is three columns of 50 units each, the widths PrintLogData draws.
            return 150;     //3item 출력
        }
        /// <summary>
        /// Draws one page of the daily log: a title row 30 high, a row of column names, a row of
        /// "measure" labels, then one 20-high row per record for each of the three columns.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Despite its name, printX is passed as the vertical coordinate to DrawTextWithRect
            // and DrawRectangle, so it moves down the page.
            int printX = 70;
            int printWidth = GetPrintPageWidth();

            int recordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The final-page test uses the 1-based page number, before the decrement below.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) recordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Converts the page number to zero-based, so pages 0 and 1 both print the first block
            // of records.
            if (PageNo != 0) PageNo--;


            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, printX, printWidth, 30, mSFAlignmentCenter);
            printX += 30;

            DrawTextWithRect("과냉온도", g, mNormalFont, leftOffset, printX, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("출구온도", g, mNormalFont, leftOffset + 50, printX, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("입구온도", g, mNormalFont, leftOffset + 100, printX, 50, 20, mSFAlignmentCenter);
            printX += 20;

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, printX, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, printX, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, printX, 50, 20, mSFAlignmentCenter);
            printX += 20;


            // Saved so that each column starts drawing at the first data row.
            int printXMemory = printX;

            if (logValues.ContainsKey(0x0118))
            {
                Common.LogValue[] data = null;

                if (logValues.TryGetValue(0x0118, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            // Record index = i + page × DAILY_REPORT_RECORD_COUNT_PER_PAGE. For
                            // example, zero-based page 1 starts at index
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                            if (data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset, printX, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records are drawn as an empty box so the grid stays
                                // complete.
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, printX, 50, 20);
                            }
                            printX += 20;
                        }
                    }
                }
            }
            else
            {
                // When the key is missing, a full column of empty boxes keeps the grid in line
                // with the other columns.
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, printX, 50, 20);
                    printX += 20;
                }
            }


            // Rewinds to the first data row for the next column, which is offset 50 to the right.
            printX = printXMemory;

            if (logValues.ContainsKey(0x0119))
            {
                Common.LogValue[] data = null;

                if (logValues.TryGetValue(0x0119, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            if (data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, printX, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, printX, 50, 20);
                            }
                            printX += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, printX, 50, 20);
                    printX += 20;
                }
            }

            printX = printXMemory;

            if (logValues.ContainsKey(0x011A))
            {
                Common.LogValue[] data = null;

                if (logValues.TryGetValue(0x011A, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            if (data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 100, printX, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, printX, 50, 20);
                            }
                            printX += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, printX, 50, 20);
                    printX += 20;
                }
            }

        }
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // A new view is created on every call, and InitializeUI runs before the caller
            // receives it.
            XProtocol.DetailView.BaseDetailView newDetailView = new XProtocol.DetailView.DV_Chiller1CycleV102(controller, controller.Name);
            newDetailView.InitializeUI();

            return newDetailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {

            // Starts with three placeholder readings ("-0℃"). Real values replace them in
            // UpdateUIForControllerItem.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "과냉온도", "-0℃",
                                      "출구온도", "-0℃", "입구온도", "-0℃",
                                      "", "", 3, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // When a controller does not reply, the item is reset by InitDataForNoReply instead of
            // keeping its last values.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Copies the three temperatures from a received packet into the item. Each reading is
        /// shown only when its flag byte is nonzero; otherwise it is hidden.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];
            short tmpValue;

            if (packet[70] > 0)
            {
                // The two bytes are swapped into data, so on a little-endian host packet[163]
                // becomes the high byte. For example, 0x00 and 0xEB give 235, shown as "23.5℃",
                // while 0xFF and 0xF6 give -10, shown as "-1.0℃", because the value is a signed
                // short.
                data[0] = packet[164];
                data[1] = packet[163];
                tmpValue = BitConverter.ToInt16(data, 0);
                item.Value1Current = string.Format("{0:F1}℃", tmpValue * 0.1);
                item.IsShowValue1 = true;
            }
            else
            {
                item.IsShowValue1 = false;
            }

            if (packet[72] > 0)
            {
                data[0] = packet[166];
                data[1] = packet[165];
                tmpValue = BitConverter.ToInt16(data, 0);
                item.Value2Current = string.Format("{0:F1}℃", tmpValue * 0.1);
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            if (packet[74] > 0)
            {
                data[0] = packet[168];
                data[1] = packet[167];
                tmpValue = BitConverter.ToInt16(data, 0);
                item.Value3Current = string.Format("{0:F1}℃", tmpValue * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // Run and warning states are copied from the controller rather than decoded from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Marked connected because a packet was received.
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handled by the FPP_Chiller1cycle_V102 singleton, which
            // receives the same packet.
            FPP_Chiller1cycle_V102.Instance.UpdateFPP(panel, controller, packet);
        }
        public void RunControl(Controller controller, bool bRun)
        {
            // Starts or stops the controller through XProtocolManager.ChangeBit on register 268
            // (0x010C), passing bRun, the text Res2Str returns for "run_handling", and the "Run" /
            // "Stop" strings.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)268, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Has no body, so a clock-set request does nothing for this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
    }
}
