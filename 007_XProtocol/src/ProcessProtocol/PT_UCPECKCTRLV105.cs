// 통신처리 프로토콜
using System; // Exception handling, etc.
using System.Collections.Generic; // List<>
using System.Collections; // BitArray
using Common;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Util;
using System.Drawing;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Decodes this controller type's register packets into setting-change text, alarm lists, run
    /// and warning flags and list-view values. It also collects trend samples and lays out three
    /// trend columns for the daily Excel sheet and the printout. Addresses 218, 210 and 209 appear
    /// as one ordered set in trend logging, summary, the export template, Excel, print and the
    /// index lookup, so a change to one of these places has to be matched in the others.
    /// </summary>
    public class PT_UCPECKCTRLV105 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton Instance
        /// <summary>
        /// Marked volatile so that the null check outside the lock sees a fully built instance
        /// published by another thread.
        /// </summary>
        private static volatile PT_UCPECKCTRLV105 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking. The outer check avoids taking the lock once the instance
        /// exists. The inner check stops two threads that both passed the outer check from each
        /// creating an instance.
        /// </summary>
        public static PT_UCPECKCTRLV105 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCPECKCTRLV105();
                }
            }

            return _instance;
        }
        #endregion

        /// <summary>
        /// Builds the log line for a changed setting, choosing the format by register address. The
        /// value arrives already scaled and is printed with its default ToString. An address in
        /// none of the cases falls through and returns the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                    // Plain numeric settings are always printed as the name, the "changed" text,
                    // the value and the unit. For example, value -2.5 with unit "℃" gives "name
                    // <changed> : -2.5℃".
                    case (236):         // +tt.tC		Day Control	인입수
                    case (237):         // +tt.tC		Day Defrost
                    case (238):         // +tt.tC		Day Shelf
                    case (246):         // +tt.tC		Night Control
                    case (247):         // +tt.tC		Night Defrost
                    case (248):         // +tt.tC		Night Shelf
                    case (249):         // +tt.tC			응축수
                    case (253):         // 1-9
                    case (254):         // 0-9
                    case (255):         // 0-5				냉매유입온도2
                    case (256):         // 0-9
                    case (257):         // 0-9
                    case (258):         // 0-5				냉매유출온도2
                    case (259):         // 1-9
                    case (260):         // 0-9
                    case (261): 		// 0-5				냉매유입온도3
                    case (264):         // +.ttC			LP 고압
                    case (265):         // +.ttC			HP 저압
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);                   
                    break;

                // Day Delay	단위 : 초
                case (239):
                // Night Delay
                case (240):
                case (241):
                // Day Offset
                case (242):
                // CONGEAL전약버지크티	단위 : 분 버지크 시간
                case (250):
                // CONGEAL전약버지크P	단위 : %
                case (251):
                // CONGEAL전약버지크I	단위 : 초
                case (252):
                // Night 변경 제어시간
                case (270):
                // Night 제어시간
                case (271):
                // Day 변경 제어시간
                case (272):
                // Day 제어시간
                case (273):
                // Defrost-End 일변경지 
                case (274):
                // Defrost-End 일변경지 
                case (275):
                // Defrost-End (비제)
                case (276):
                // Defrost-End (비제)
                case (277):
                // on/off비교기
                case (280):
                    // For these delay, time, percentage and comparator settings, exactly 0 prints
                    // the "unused" text instead of "0" with a unit. Any other value, negative ones
                    // included, prints as a number with its unit.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // OP DEFROST
                case (262):
                // RP 제상종료
                case (263):
                    // Two-state flags: 0 prints "unused" and any non-zero value prints "used".
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // 저압변차      
                case (243):
                    // Zero prints the literal "LP" instead of a number. For example, 0 gives "name
                    // <changed> : LP", while 1.5 prints as 1.5 with the unit.
                    if (value == 0)
                        result = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // INTERLOCK 인터락	0 : 언제나 체크,1 : 인터락2 체크만
                case (244):
                    // Zero prints the "always" text. Every non-zero value prints "interlock2".
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    break;
                // P.DOWN	0:미사용,1:펌프 운전,2:IN입력
                case (245):
                    // Three-way choice: 0 prints "unused", 1 prints "cycle", and every other value
                    // (2, or anything out of range) prints "input".
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    break;

                // 온도제어 방식
                case (266):
                // HP제어방식
                case (267):
                // LP제어방식	0:OP,1:INT,2:OC,3:RP,4:DEF,5:RM,6:LOCK
                case (268):
                    // Values 0 to 5 map to fixed codes. The final else catches 6 and every other
                    // value, including negative or fractional ones, and shows LOCK. For example, 3
                    // gives RP and 7 gives LOCK.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OP");
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "INT");
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OC");
                    else if (value == 3)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RP");
                    else if (value == 4)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "DEF");
                    else if (value == 5)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RM");
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LOCK");
                    break;
                    
                // 냉매유입/유출 온도3	미사용일 경우 -45.10
                case (278):
                case (279):
                    // Exact double equality against the -45.1 sentinel. UpdateUIForControllerItem
                    // treats the raw register value -451 the same way, which is -45.1 after its
                    // 0.1 scaling.
                    if (value == -45.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // 정지기	0 :정상제어,1 :출력OFF
                case (291):
                    // Zero prints "normal_control". Any non-zero value prints "output_off".
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_control"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("output_off"));
                    break;

            }

            // Still empty when the address matched no case, so callers get "" rather than null.
            return result;
        }

        // 경보로 처리되는 item을 추출하고 갯수 리턴
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int,string> items)
        {
            // A null list returns -1, which callers can tell apart from a valid result of zero
            // alarms.
            if (items == null)
                return -1;

            // The list is cleared first so the keys and the returned count reflect only this
            // packet.
            items.Clear();

            // The byte at addressPos+1 is read as alarm bits 0 to 7 and the byte at addressPos as
            // bits 8 to 15, matching the bit-rearrange note below.
            int addressPos = Util.CalAddress.mGetConverterAddressPos(234);	// 수신하는 데이타 에서 해당번지의 위치 찾기
            
            //////////////////////////////////////////////////////////////////////////////
            // Bit rearrange   76543210
            //////////////////////////////////////////////////////////////////////////////

            // Alarm Status1 (Bit 0 ~ 15)
            if ((data[addressPos+1] & 0x01) > 0)
                items.Add(0, Res2Str("control_temper_sensor_alarm"));

            // Keys run consecutively 0 to 15 across both words and are not bit positions. For
            // example, mask 0x10 of the low byte becomes key 2. Low-byte masks 0x04 and 0x08
            // produce no key.
            if ((data[addressPos + 1] & 0x02) > 0)
                items.Add(1, Res2Str("defrost_temper_sensor_alarm"));
            if ((data[addressPos + 1] & 0x10) > 0)
                items.Add(2, Res2Str("fan_alarm"));
            if ((data[addressPos + 1] & 0x20) > 0)
                items.Add(3, Res2Str("alarm_comp"));
            if ((data[addressPos + 1] & 0x40) > 0)
                items.Add(4, Res2Str("lp_alarm"));
            if ((data[addressPos + 1] & 0x80) > 0)
                items.Add(5, Res2Str("hp_alarm"));
            // In the high byte, masks 0x01 through 0x80 become keys 6 through 13 in order.
            if ((data[addressPos] & 0x01) > 0)
                items.Add(6, Res2Str("pump_alarm"));
            if ((data[addressPos] & 0x02) > 0)
                items.Add(7, Res2Str("alarm_rp"));
            if ((data[addressPos] & 0x04) > 0)
                items.Add(8, Res2Str("int_alarm"));
            if ((data[addressPos] & 0x08) > 0)
                items.Add(9, Res2Str("supercooling_alarm"));
            if ((data[addressPos] & 0x10) > 0)
                items.Add(10, Res2Str("op_alarm"));
            if ((data[addressPos] & 0x20) > 0)
                items.Add(11, Res2Str("alarm_low_temper"));		
            if ((data[addressPos] & 0x40) > 0)
                items.Add(12, Res2Str("alarm_high_temper"));	
            if ((data[addressPos] & 0x80) > 0)
                items.Add(13, Res2Str("lp_unstable"));
            
            // The second alarm word is located with its own address lookup. Only the two lowest
            // bits of its low byte are read, giving keys 14 and 15. Example: first low byte 0x21,
            // first high byte 0x00 and second low byte 0x02 give keys 0, 3 and 15, and the method
            // returns 3.
            addressPos = Util.CalAddress.mGetConverterAddressPos(235);	// 수신하는 데이타 에서 해당번지의 위치 찾기
            
            // Alarm Status2 (Bit 16 ~ 31)
            if ((data[addressPos+1] & 0x01) > 0)
                items.Add(14, Res2Str("pump_down"));
            if ((data[addressPos + 1] & 0x02) > 0)
                items.Add(15, Res2Str("be_confined"));

            // Returns the number of alarms found, from 0 to 16.
            return items.Count(); ;
        }

        // 실행중인지 확인
        // 1. Run,	2. Default Setting 	3. Reset
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running means bit 0 or bit 1 of the low byte (addressPos+1) of the word at 233 is
            // set. For example, 0x02 returns true and 0x04 returns false.
            int addressPos = Util.CalAddress.mGetConverterAddressPos(233);

            if ((data[addressPos + 1] & 0x01) > 0 || (data[addressPos + 1] & 0x02) > 0)
                return true;

            return false;
        }

        // Warning 확인
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Returns true if any of the four bytes starting at the position of 234 is non-zero.
            // This is broader than CheckWarningData: a bit it maps to no key, such as 0x04 of the
            // first low byte, still counts as a warning here while CheckWarningData returns 0. The
            // two bytes after the first word are read by offset rather than through a lookup for
            // 235.
            int addressPos = Util.CalAddress.mGetConverterAddressPos(234);

            if ((data[addressPos] > 0) || (data[addressPos + 1] > 0) || (data[addressPos + 2] > 0) || (data[addressPos + 3] > 0))
                return true;

            return false;
        }

        // Trend 데이터 저장
        public void TrendDataLogging(Controller controller)
        {
            // Each call adds one sample to each of three slots. Slots 0, 1 and 2 take recent_data
            // 18, 10 and 9 times 0.1, and SummaryTrendData reports them under addresses 218, 210
            // and 209.
            double data;
            data = controller.recent_data[18] * 0.1;
            // On the first sample (count 0), max, min and sum are seeded with the sample, so
            // leftovers from a cleared buffer never affect the result. Example: samples 23.4 then
            // 22.1 give max 23.4, min 22.1, sum 45.5 and count 2.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = data;
                controller.loggingDataForStatus[0].min = data;
                controller.loggingDataForStatus[0].sum = data;
            }
            else
            {
                if (controller.loggingDataForStatus[0].max < data)
                    controller.loggingDataForStatus[0].max = data;
                if (controller.loggingDataForStatus[0].min > data)
                    controller.loggingDataForStatus[0].min = data;
                controller.loggingDataForStatus[0].sum += data;
            }
            // Count is incremented after both branches. The next call then takes the compare
            // branch, and SummaryTrendData divides sum by this count.
            controller.loggingDataForStatus[0].count++;

            // Same seed-or-compare steps for slot 1, read from recent_data[10].
            data = controller.recent_data[10] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = data;
                controller.loggingDataForStatus[1].min = data;
                controller.loggingDataForStatus[1].sum = data;
            }
            else
            {
                if (controller.loggingDataForStatus[1].max < data)
                    controller.loggingDataForStatus[1].max = data;
                if (controller.loggingDataForStatus[1].min > data)
                    controller.loggingDataForStatus[1].min = data;
                controller.loggingDataForStatus[1].sum += data;
            }
            controller.loggingDataForStatus[1].count++;

            // Same steps for slot 2, read from recent_data[9].
            data = controller.recent_data[9] * 0.1;
            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = data;
                controller.loggingDataForStatus[2].min = data;
                controller.loggingDataForStatus[2].sum = data;
            }
            else
            {
                if (controller.loggingDataForStatus[2].max < data)
                    controller.loggingDataForStatus[2].max = data;
                if (controller.loggingDataForStatus[2].min > data)
                    controller.loggingDataForStatus[2].min = data;
                controller.loggingDataForStatus[2].sum += data;
            }
            controller.loggingDataForStatus[2].count++;

        }

        // Trend Summary 데이터 생성
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Summary data
            double max = 0, min = 0, avg = 0;
            // max, min and avg are shared by the three blocks, but each block reassigns all three
            // before using them, so nothing carries over between slots.
            TrendLogItems logItems = new TrendLogItems(controller);

            // A slot with no samples adds no item, which also avoids dividing by a zero count.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = (double)controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average is sum divided by count, rounded to one decimal. For example, a sum
                // of 67.0 over 3 samples is 22.33, which rounds to 22.3.
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Only the 218 item also carries the current setting (recent_data[36] times 0.1)
                // with the true flag. The export template pairs the same setting and measured
                // value under 218.
                logItems.AddTrendItem(218, max, avg, min, controller.recent_data[36] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = (double)controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                // Slot 1 is reported under address 210 with no setting value.
                logItems.AddTrendItem(210, max, avg, min);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = (double)controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                // Slot 2 is reported under address 209.
                logItems.AddTrendItem(209, max, avg, min); 
            }

            // The buffer is cleared only after all three slots have been read. Clearing earlier
            // would produce an empty summary. The timestamp reset marks the start of the next
            // collection period.
            controller.ClearLoggingBuffer();

            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// Writes one controller's block into the daily sheet. datum is advanced by 4 only on
        /// success, and any exception returns false with datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Layout must use the same datum as the data writer. EPPlus GetAddress takes the
                // row first, so datum is the block's first column, and the block covers columns
                // datum to datum+3. That is why datum advances by 4, placing the next controller
                // directly to the right.
                ExcelBaseLayoutForUCDW201_20Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUCDW201_20Daily(worksheet, datum, log);
                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Builds the export tree in the same column order as the daily sheet: temperature with
        /// setting and measure both from 218, then defrost temperature from 210 and control
        /// temperature from 209.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup root = new ExcelDraw.ExcelTrendGroup(controller.Name, 
                    new ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 218, true),
                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 218, false)),
                    new ExcelDraw.ExcelTrenditems(Res2Str("defrost_temper"), 210),
                    new ExcelDraw.ExcelTrenditems(Res2Str("control_temper"), 209));
            return root;
        }
        /// <summary>
        /// Draws the header and borders of one controller block. Because GetAddress is (row,
        /// column), the fixed 4, 5 and 6 here are sheet rows, and datum and rowCount are column
        /// numbers.
        /// </summary>
        private void ExcelBaseLayoutForUCDW201_20Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int rowCount = 0;
            string cell = string.Empty;

            // Row 4, merged across columns datum to datum+3, holds the controller name.
            rowCount = datum + 3;
            cell = ExcelCellBase.GetAddress(4, datum, 4, rowCount);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rowCount = datum;  // 첫 컨트롤러 명 해더(root)
            rowCount++;  // 두번째
            // Row 5 over columns datum and datum+1 is merged for the temperature title, which
            // spans the setting and measure sub-columns below it.
            cell = ExcelCellBase.GetAddress(5, datum, 5, rowCount);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            // Sets the width of column datum+1. The assignment to 6.63 further down applies to the
            // same column and wins because it runs later.
            ws.Column(rowCount).Width = 10;
            rowCount++;  // 세번째
            // The defrost title merges rows 5 and 6 in column datum+2, because this column has no
            // setting/measure split. The control title does the same in column datum+3.
            cell = ExcelCellBase.GetAddress(5, rowCount, 6, rowCount);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));
            ws.Column(rowCount).Width = 13;
            rowCount++;  // 네번째
            cell = ExcelCellBase.GetAddress(5, rowCount, 6, rowCount);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));
            ws.Column(rowCount).Width = 13;
            
            // Returns to the first column so row 6 gets "setting" in column datum and "measure" in
            // column datum+1.
            rowCount = datum;  // datum행으로 복원
            cell = ExcelCellBase.GetAddress(6, rowCount);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowCount).Width = 6.63;
            cell = ExcelCellBase.GetAddress(6, ++rowCount);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowCount).Width = 6.63;

            rowCount = datum + 3; // second

            // The outer thin border spans rows 4 to 6+N over the four columns. Data rows start at
            // 7 with record l at row 7+l, so 6+N is the last data row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rowCount), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rowCount), ExcelBorderStyle.Thin);

            rowCount = datum + 2; // second
            // Thin lines go above and below row 5 across columns datum to datum+2.
            cell = ExcelCellBase.GetAddress(5, datum, 5, rowCount);
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowCount = datum + 1; // second
            // A dotted left edge on column datum+1, from row 6 to the last row, separates setting
            // from measure.
            cell = ExcelCellBase.GetAddress(6, rowCount, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rowCount);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            rowCount += 2; // fourth
            // rowCount is now datum+3, so this gives the control column a dotted left edge.
            cell = ExcelCellBase.GetAddress(6, rowCount, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rowCount);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            rowCount = datum + 2; // second
            // Thin left and right edges frame column datum+2 from row 5 down.
            cell = ExcelCellBase.GetAddress(5, rowCount, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rowCount);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            rowCount = datum;
            rowCount += 2;

            // A thin line goes under the row 6 sub-headers across columns datum to datum+2.
            cell = ExcelCellBase.GetAddress(6, datum, 6, rowCount);
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowCount = datum + 3; // second
            // Dotted row separators go under rows 7 through 5+N, which is N-1 rows. The last data
            // row is left to the outer border. If N were 24, dotted lines would run under rows 7
            // to 29 and the outer border would close row 30.
            for( int l = 0; l < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++l)
            {
                cell = ExcelCellBase.GetAddress(7+l, datum, 7+l, rowCount);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Fills the data cells: record l goes in row 7+l. Column datum gets 218's guide, datum+1
        /// gets 218's avg, datum+2 gets 210's avg and datum+3 gets 209's avg. Each array is indexed
        /// up to N-1, so it needs at least N entries. Records without bSet leave their cells blank.
        /// </summary>
        private void ExcelPrintDataForUCDW201_20Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int rowCount = 0;
            string cell = string.Empty;
            rowCount = datum;

            {  // 첫번쨰 행 입력
                // rowCount becomes datum+1, which is the measure column here.
                rowCount++;

                LogValue[] logData;

                if (logValues.ContainsKey((ushort)218))
                {
                    logData = null;
                    if (logValues.TryGetValue((ushort)218, out logData))
                    {
                        if (logData != null)
                        {
                            for (int l = 0; l < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++l)
                            {
                                if (logData[l].bSet)
                                {
                                    // The guide is written into column datum next to the average
                                    // in datum+1, forming the setting/measure pair under the
                                    // temperature title.
                                    cell = ExcelCellBase.GetAddress(7 + l, datum);
                                    SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[l].guide);
                                    cell = ExcelCellBase.GetAddress(7 + l, rowCount);
                                    SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[l].avg);
                                }
                            }
                        }
                    }
                }
            }
            {  // 두번쨰 행 입력
                // Moves to column datum+2 for the defrost averages from 210.
                rowCount++;

                LogValue[] logData;

                if (logValues.ContainsKey((ushort)210))
                {
                    logData = null;
                    if (logValues.TryGetValue((ushort)210, out logData))
                    {
                        if (logData != null)
                        {
                            for (int l = 0; l < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++l)
                            {
                                if (logData[l].bSet)
                                {
                                    cell = ExcelCellBase.GetAddress(7 + l, rowCount);
                                    SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[l].avg);
                                }
                            }
                        }
                    }
                }
            }
            {  // 세번쨰 행 입력
                // Moves to column datum+3 for the control averages from 209.
                rowCount++;

                LogValue[] logData;

                if (logValues.ContainsKey((ushort)209))
                {
                    logData = null;
                    if (logValues.TryGetValue((ushort)209, out logData))
                    {
                        if (logData != null)
                        {
                            for (int l = 0; l < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++l)
                            {
                                if (logData[l].bSet)
                                {
                                    cell = ExcelCellBase.GetAddress(7 + l, rowCount);
                                    SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[l].avg);
                                }
                            }
                        }
                    }
                }
            }
        }
        // Trend 항목 열거
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1. Otherwise the list is cleared and filled with three names
            // whose positions match the indices GetTrendDataItemAddress accepts.
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("defrost_temper"));
            items.Add(Res2Str("control_temper"));

            return items.Count();
        }

        // Trend 항목별 번지 추출
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0, 1 or 2, including negative ones, returns 0xFFFF.
            ushort address = 0xFFFF;

            if (index == 0)
                address = 218;
            else if (index == 1)
                address = 210;
            else if (index == 2)
                address = 209;

            return address;
        }

        // 데이터 Polling 개수 리턴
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

        // 출력용 폭 너비 만큼을 Printing Log 페이지 여백으로 설정
        public int GetPrintPageWidth()
        {
            // 300 equals the three 100-unit columns PrintLogData draws from leftOffset.
            return 300;
        }

        // Print the daily log.
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Prints one page as a 300-wide table starting 70 units from the top: a name row 30
            // high, a heading row, a sub-heading row, then unitCount rows of 20.
            int topOffset = 70;
            int rightMargin = GetPrintPageWidth();
            int unitCount = (int)DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // Only the page equal to DAILY_REPORT_PAGE_COUNT uses the final-page row count. Every
            // other page uses the per-page count.
            if (PageNo == (int)DAILY_REPORT_PAGE_COUNT)
                unitCount = (int)DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Turns the page number into a 0-based page offset, and 0 stays 0. Records are read at
            // l + PageNo times the per-page count. For example, with 12 per page, page 3 becomes
            // offset 2 and starts at record 24.
            if (PageNo != 0)
            {
                PageNo--;
            }

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, rightMargin, 30, mSFAlignmentCenter);
            topOffset += 30;

            // Three 100-wide headings are drawn. The first is split into 50-wide setting and
            // measure cells on the next row.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);	// 기준 온도
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset+100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset + 200, topOffset, 100, 20, mSFAlignmentCenter);

            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 100, 20, mSFAlignmentCenter);

            topOffset += 20;
            // The first data row's top is saved so each of the three columns is drawn down from
            // the same starting height.
            int topOffset1 = topOffset;
            // 변경 온도(설외기 온도)

            if (logValues.ContainsKey((ushort)218))
            {                
                LogValue[] logData = null;
                if (logValues.TryGetValue((ushort)218, out logData))
                {
                    if (logData != null)
                    {
                        for (int l = 0; l < unitCount; ++l)
                        {
                            // Set records show the guide and the average as text. Unset records
                            // draw empty boxes so the grid stays complete.
                            if (logData[l + PageNo * (int)DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(logData[l + PageNo * (int)DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logData[l + PageNo * (int)DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // With no 218 key, every row of the first column is drawn as empty boxes.
                for (int l = 0; l < unitCount; ++l)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, topOffset, 50, 20);

                    topOffset += 20;
                }
            }

            // Resets to the first data row for the 210 column at leftOffset+100.
            topOffset = topOffset1;
            if (logValues.ContainsKey((ushort)210))
            {
                LogValue[] logData = null;
                if (logValues.TryGetValue((ushort)210, out logData))
                {
                    if (logData != null)
                    {
                        for (int l = 0; l < unitCount; ++l)
                        {
                            if (logData[l + PageNo * (int)DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(logData[l + PageNo * (int)DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset+100, topOffset, 100, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, topOffset, 100, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int l = 0; l < unitCount; ++l)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, topOffset, 100, 20);
                    
                    topOffset += 20;
                }
            }

            // Resets again for the 209 column at leftOffset+200.
            topOffset = topOffset1;
            if (logValues.ContainsKey((ushort)209))
            {
                LogValue[] logData = null;
                if (logValues.TryGetValue((ushort)209, out logData))
                {
                    if (logData != null)
                    {
                        for (int l = 0; l < unitCount; ++l)
                        {
                            if (logData[l + PageNo * (int)DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(logData[l + PageNo * (int)DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 200, topOffset, 100, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 200, topOffset, 100, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int l = 0; l < unitCount; ++l)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 200, topOffset, 100, 20);
                    
                    topOffset += 20;
                }
            }
        }

        /// ///////////////////////////////////////////////////////////////////////////////
        /// UI Display
        /// ///////////////////////////////////////////////////////////////////////////////
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before returning, so the caller receives a view that is ready to
            // use.
            BaseDetailView bdv = new DV_UCPECKCTRLV105(controller, controller.Name);
            bdv.InitializeUI();
            return bdv;
        }

        // 제어기 아이템 
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃" texts are placeholders shown until UpdateUIForControllerItem fills Value1
            // to Value4 from a packet.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                string.Format("{0} / {1}", Res2Str("current_temp"), Res2Str("set_temp")), "-0℃/-0℃",
                Res2Str("cooling_dev"), "-0℃",
                Res2Str("alarm_high_temper"), "-0℃",
                Res2Str("alarm_low_temper"), "-0℃",
                4);
            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // No reply from the controller resets the item through its own InitDataForNoReply.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] tempByte = new byte[2];
            short tempValue = 0;
            short tempValue1 = 0;

            //현재 온도 / 현재 설정 온도
            tempValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 218);
            // Registers hold signed tenths. For example, raw 235 at 218 and raw -180 at 236
            // display as "23.5 / -18.0℃".
            tempValue1 = Util.CalAddress.mGetConverterAddrToInt16(packet, 236);
            item.Value1Current = string.Format("{0:F1} / {1:F1}℃", (float)tempValue * 0.1, (float)tempValue1 * 0.1);

            // 냉각
            tempValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 237);
            // Register 237 is shown as the second value, in tenths with one decimal.
            item.Value2Current = string.Format("{0:F1}℃", (float)tempValue * 0.1);

            // 알람 온도 HIGH
            tempValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 279);
            // Raw -451 is the same unused sentinel that GetControllingString matches as -45.1.
            // Register 279 fills the high-alarm field and 278 fills the low-alarm field below.
            if (tempValue == -451)
                item.Value3Current = Res2Str("unused");
            else
                item.Value3Current = string.Format("{0:F1}℃", (float)tempValue * 0.1);

            // 알람 온도 LOW
            tempValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 278);
            if (tempValue == -451)
                item.Value4Current = Res2Str("unused");
            else
                item.Value4Current = string.Format("{0:F1}℃", (float)tempValue * 0.1);

            // Running and warning come from the controller's stored flags, not from this packet.
            // Connected is set to true because a packet was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        // FloorPlantPanel 의 상태 표시
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan display is handed to the FPP_UCDDC201V100001 singleton's UpdateFPP.
            FPP_UCDDC201V100001.Instance.UpdateFPP(panel, controller, packet);
        }


        // Control
        public void RunControl(Controller controller, bool bRun)
        {
            // The run/stop request goes through XProtocolManager.ChangeBit on address 233, the
            // same word whose low bits CheckControllerIsRunning reads.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 233, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            DateTime date = DateTime.Now;
            // Six values starting at address 200, in the order hour, minute, second, day, month
            // and year minus 2000, all taken from a single DateTime.Now read so the fields are
            // consistent with each other.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] { date.Hour, date.Minute, date.Second, date.Day, date.Month, date.Year - 2000 });

            // If no packet was built, nothing is queued.
            if (packet == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        public override FloorPlanPanel GetFloorPlanPanel()
        {
            // Returns a new panel on every call rather than a shared one.
            return new DefaultFloorPlanPanel2();
        }
    }
}
