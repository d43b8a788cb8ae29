/*
 * Turns control writes, run and alarm bits, two logged temperature channels and the report output
 * into text, numbers and UI items for one chiller controller type, through one shared instance.
 * Received packets are read at converted offsets of words 223 (run) and 224 (alarms).
 * TrendDataLogging is called repeatedly to build max, min, sum and count in
 * controller.loggingDataForStatus slots 0 and 1. SummaryTrendData must follow to turn those into
 * rounded trend items keyed 0x00E1 and 0x00E2, and it clears the buffer. ExcelPrintData and
 * PrintLogData read the same two keys from per-record LogValue arrays, and all running state lives
 * on the Controller, not on this instance.
 */
namespace XProtocol.ProcessProtocol
{
    using Common;
    using OfficeOpenXml;
    using OfficeOpenXml.Style;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Util;
    using XControls;
    using XProtocol;
    using XProtocol.DetailView;
    using XProtocol.FPContainer;
    using XProtocol.FPPProcess;
    using XProtocol.ProcessProtocol;

    /// <summary>
    /// PT_Chiller2CycleV27
    ///  - type: Water cooled chiller(2cycle Ver 2.7)
    /// </summary>
    public class PT_Chiller2CycleV27 : BaseProcessProtocolData, IProcessProtocolData
    {
        //static variables
        private static volatile PT_Chiller2CycleV27 _instance = null;
        /// <summary>
        /// Lock object used only to guard the one-time creation in Instance().
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Get a singleton instance of PT_Chiller2CycleV27
        /// </summary>
        /// <returns></returns>
        public static PT_Chiller2CycleV27 Instance()
        {
            // Unlocked fast path; the volatile field keeps this read from seeing a partly
            // constructed instance.
            if (_instance == null)
            {
                // The second check inside the lock makes sure that two threads passing the outer
                // check still create only one instance.
                lock (syncRoot) { if (_instance == null) _instance = new PT_Chiller2CycleV27(); }
            }
            return _instance;
        }

        #region=== IProcessProtocolData interface ===========================================

        /// <summary>
        /// Get controlling string
        /// </summary>
        /// <param name="controller">an instance of Controller</param>
        /// <param name="itemName">an item name</param>
        /// <param name="itemUnit">a unit name</param>
        /// <param name="address">an address</param>
        /// <param name="value">value</param>
        /// <returns>controlling string</returns>

        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Addresses not listed in the switch fall through and return an empty string, not
            // null.
            string controlMessage = string.Empty;

            switch (address)
            {
                // Plain settings: the value and unit are joined with no space, e.g. value 7.5 with
                // unit "℃" gives "Name <changed> : 7.5℃".
                case 200:
                case 201:
                case 202:
                case 203:
                case 208:
                case 209:
                case 210:
                case 211:
                case 212:
                case 215:
                case 216:
                case 218:
                case 222:
                    controlMessage = string.Format("{0} {1} : {2}{3}", 
                        itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 204://서브콘덴서 1
                case 205:
                    // The threshold is inclusive: 1.9 or any lower value shows the localized
                    // "unused" text without a unit, while 2.0 shows "2℃"-style output with the
                    // unit.
                    if (value <= 1.9)
                        controlMessage = string.Format("{0} {1} : {2}", 
                            itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controlMessage = string.Format("{0} {1} : {2}{3}", 
                            itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 206://서브콘덴서 2
                case 219://증기유입 1
                case 220://증기유입 2
                    // Only an exact 0 reads as "unused"; any other value, including a negative
                    // one, is printed with its unit.
                    if (value == 0)
                        controlMessage = string.Format("{0} {1} : {2}", 
                            itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controlMessage = string.Format("{0} {1} : {2}{3}", 
                            itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 207://고저압실 조작
                    // Zero shows the literal text "LP", which is not passed through Res2Str, so it
                    // is the same in every language.
                    if (value == 0)
                        controlMessage = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        controlMessage = string.Format("{0} {1} : {2}{3}", 
                            itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 213:
                case 214:
                    // A two-state value: 0 maps to "stop" and every nonzero value maps to "run".
                    controlMessage = string.Format("{0} {1} : {2}", itemName, 
                        Res2Str("changed"),
                        (value == 0) ? Res2Str("stop") : Res2Str("run"));
                    break;
                case 217:
                    // 0 maps to "auto"; any other value maps to "manual".
                    controlMessage = string.Format("{0} {1} : {2}", itemName, 
                        Res2Str("changed"),
                        (value == 0) ? Res2Str("auto") : Res2Str("manual"));
                    break;
                case 221:
                    // 0 maps to "warmingup"; any other value maps to "freeze_protection".
                    controlMessage = string.Format("{0} {1} : {2}", itemName, 
                        Res2Str("changed"),
                        (value == 0) ? Res2Str("warmingup") : Res2Str("freeze_protection"));
                    break;
            }

            return controlMessage;
        }

        /// <summary>
        /// 경고시 표시될 텍스트
        /// </summary>
        /// <param name="controller">an instance of Controller</param>
        /// <param name="data">Recieved data</param>
        /// <returns>-1: 데이터가 잘못 되었을 경우, 경고 개수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1, so callers can tell bad input from "no alarms" (0); data
            // itself is not checked, so a null or short array throws.
            if (items == null) return -1;

            // Clearing first keeps results from piling up across calls, and it stops Add from
            // throwing on keys left over from the last call.
            items.Clear();
            
                //장비 상태 어드레스 
                int startaddr = Util.CalAddress.mGetConverterAddressPos(224);
                
                // The byte at startaddr+1 maps to keys 0–5 and then 7–8, so the keys are not bit
                // positions, e.g. a byte value of 0x05 adds keys 0 and 2.
                if ((data[startaddr + 1] & 0x01) > 0) items.Add(0, Res2Str("comp2"));
                if ((data[startaddr + 1] & 0x02) > 0) items.Add(1, "LP1");
                if ((data[startaddr + 1] & 0x04) > 0) items.Add(2, Res2Str("pump"));
                if ((data[startaddr + 1] & 0x08) > 0) items.Add(3, Res2Str("comp1"));
                if ((data[startaddr + 1] & 0x10) > 0) items.Add(4, Res2Str("rp"));
                if ((data[startaddr + 1] & 0x20) > 0) items.Add(5, Res2Str("water_circulation"));
                if ((data[startaddr + 1] & 0x40) > 0) items.Add(7, Res2Str("temper_sensor"));
                if ((data[startaddr + 1] & 0x80) > 0) items.Add(8, "LP2");
                // The byte at startaddr maps to keys 9–15 from its low seven bits; its 0x80 bit
                // adds no item.
                if ((data[startaddr + 0] & 0x01) > 0) items.Add(9, Res2Str("low_temper"));
                if ((data[startaddr + 0] & 0x02) > 0) items.Add(10, Res2Str("lp1_unstable"));
                if ((data[startaddr + 0] & 0x04) > 0) items.Add(11, Res2Str("lp2_unstable"));
                if ((data[startaddr + 0] & 0x08) > 0) items.Add(12, Res2Str("room_temp_sensor"));
                if ((data[startaddr + 0] & 0x10) > 0) items.Add(13, Res2Str("supercooling_alarm"));
                if ((data[startaddr + 0] & 0x20) > 0) items.Add(14, Res2Str("condenser"));
                if ((data[startaddr + 0] & 0x40) > 0) items.Add(15, Res2Str("high_temper"));
            
            // Returns the number of alarm entries added, 0 when both bytes are clear of the mapped
            // bits.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Word 223 is converted to a byte offset, and the low bit of the byte at +1 is the run
            // flag; RunControl writes to the same word.
            int startaddr = Util.CalAddress.mGetConverterAddressPos(223);
            return (data[startaddr+1] & 0x01) > 0;//운전상태
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int startaddr = Util.CalAddress.mGetConverterAddressPos(224);
            // Any nonzero bit in either byte counts, including the 0x80 bit CheckWarningData does
            // not map, so this can return true while CheckWarningData returns 0.
            return (data[startaddr] > 0) || (data[startaddr + 1] > 0);//경보발생
        }

        /// <summary>
        /// 10분마다 수집하는 데이터 로깅
        /// </summary>
        /// <param name="controller">an instance of Controller</param>

        public void TrendDataLogging(Controller controller)
        {
            // Each call adds one sample per channel: slot 0 from recent_data[25] and slot 1 from
            // recent_data[26], both scaled by 0.1, e.g. raw 235 becomes 23.5.
            double tempValue;
            //온도
            tempValue = ((double)controller.recent_data[25]) * 0.1;
            // A count of 0 means the buffer was just cleared, so the first sample seeds max, min
            // and sum instead of being compared with stale values.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = tempValue;
                controller.loggingDataForStatus[0].min = tempValue;
                controller.loggingDataForStatus[0].sum = tempValue;
            }
            else
            {
                if (tempValue > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = tempValue;
                if (tempValue < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = tempValue;
                controller.loggingDataForStatus[0].sum += tempValue;
            }

            // The count rises on both branches; SummaryTrendData divides the sum by it.
            controller.loggingDataForStatus[0].count++;

            //실내RIA
            tempValue = ((double)controller.recent_data[26]) * 0.1;
            // Slot 1 follows the same seed-or-accumulate rule as slot 0.
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = tempValue;
                controller.loggingDataForStatus[1].min = tempValue;
                controller.loggingDataForStatus[1].sum = tempValue;
            }
            else
            {
                if (tempValue > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = tempValue;
                if (tempValue < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = tempValue;
                controller.loggingDataForStatus[1].sum += tempValue;
            }

            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Summary one hour trend data
        /// - Saves the data per 10 minutes.
        /// </summary>
        /// <param name="controller">an instance of Controller</param>
        /// <returns>an instance of TrendData</returns>

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Reduces the samples gathered since the last summary into one trend item per channel,
            // then resets the buffer for the next period.
            double maxVal = 0; double minVal = 0; double avgVal = 0;

            TrendLogItems logItems = new TrendLogItems(controller);

            // A channel with no samples adds no item, so its key is absent from the result instead
            // of being written as zeros.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxVal = controller.loggingDataForStatus[0].max;
                maxVal = Math.Round(maxVal, 1);
                minVal = controller.loggingDataForStatus[0].min;
                minVal = Math.Round(minVal, 1);
                // The average is sum divided by count, rounded to one decimal, e.g. samples 23.5,
                // 24.0 and 24.6 give 72.1 / 3 = 24.033, stored as 24.0.
                avgVal = (double)(controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                avgVal = Math.Round(avgVal, 1);

                // Slot 0 is stored under 0x00E1, the key that ExcelExportTemplate,
                // GetTrendDataItemAddress and both report writers use for "temper"; recent_data[0]
                // scaled by 0.1 goes in as the extra value.
                logItems.AddTrendItem(0x00E1, maxVal, avgVal, minVal, ((double)controller.recent_data[0]) * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxVal = controller.loggingDataForStatus[1].max;
                maxVal = Math.Round(maxVal, 1);
                minVal = controller.loggingDataForStatus[1].min;
                minVal = Math.Round(minVal, 1);
                avgVal = (double)(controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);
                avgVal = Math.Round(avgVal, 1);

                // Slot 1 is stored under 0x00E2, with recent_data[25] scaled by 0.1 as the extra
                // value.
                logItems.AddTrendItem(0x00E2, maxVal, avgVal, minVal, ((double)controller.recent_data[25]) * 0.1, true);
            }

            // Clearing must come after the reads above; TrendDataLogging then sees a count of 0
            // and seeds fresh values.
            controller.ClearLoggingBuffer();
            // Marks the start of the next logging period.
            controller.first_data_logging_time = System.DateTime.Now;
            return logItems;
        }


        /// <summary>
        /// 24시간을 입력 받아서 엑셀에 기록할 수 있도록 해준다.
        /// </summary>
        /// <param name="ws">WorkSheet</param>
        /// <param name="datum">데이터 행 위치</param>
        /// <param name="controller">an instance of Controller</param>
        /// <param name="log">log data</param>
        /// <returns>success(true), or fail(false)</returns>

        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // EPPlus GetAddress takes row first, so datum here is a column: this controller fills
            // columns datum and datum+1.
            try
            {
                ExcelBaseLayoutForChiller2Cycle29Daily(ws, datum, controller.Name);
                ExcelPrintDataForChiller2Cycle29Daily(ws, datum, log);
                // Moves datum two columns right so the next controller's block starts beside this
                // one; on an exception it stays unchanged.
                datum += 2;
            }
            catch
            {
                // Any exception from the layout or data step is caught, and failure is reported
                // only as false.
                return false;
            }
            return true;
        }

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string groupName = controller.Name;
            // Two groups, each with a "setting" and a "measure" entry on the same key, told apart
            // only by the boolean flag.
            Common.ExcelDraw.ExcelTrenditems[] items = new Common.ExcelDraw.ExcelTrenditems[]
            {
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[]{
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0x00E1, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0x00E1, false)}),

                new Common.ExcelDraw.ExcelTrenditems(Res2Str("room_temp"), new Common.ExcelDraw.ExcelTrenditem[]{
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0x00E2, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0x00E2, false)})
            };
            Common.ExcelDraw.ExcelTrendGroup trendGroups = new Common.ExcelDraw.ExcelTrendGroup(groupName, items);
            return trendGroups;
        }

        /// <summary>
        /// Draws the fixed frame: row 4 holds the name, rows 5–6 hold the two labels, and records
        /// go from row 7 down to row 6+DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForChiller2Cycle29Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int idx;
            string cellPos = string.Empty;

            //컨트롤러 명
            idx = datum + 1;
            // Row 4 is merged across both columns of the block and holds the controller name.
            cellPos = ExcelCellBase.GetAddress(4, datum, 4, idx);
            ws.Cells[cellPos].Merge = true;
            SetExcelText(ws, cellPos, 10.0f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            //온도
            idx = datum;
            // "temper" is merged down rows 5–6 in column datum; the next label does the same in
            // column datum+1.
            cellPos = ExcelCellBase.GetAddress(5, idx, 6, idx);
            ws.Cells[cellPos].Merge = true;
            SetExcelText(ws, cellPos, 10.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, 
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            idx++;
            cellPos = ExcelCellBase.GetAddress(5, idx, 6, idx);
            ws.Cells[cellPos].Merge = true;
            SetExcelText(ws, cellPos, 10.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, 
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("room_temp"));
            //1행 1-4:1열, 2열
            idx = datum + 1;
            // Passes the four corners, from row 4 down to the last record row across both columns,
            // to draw the outline of the whole block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, idx),
                    ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, idx),
                    ExcelBorderStyle.Thin);
            //1행의 '온도'
            idx = datum + 1;
            // Top and bottom borders across both columns set the label rows apart from the name
            // and the records.
            cellPos = ExcelCellBase.GetAddress(5, datum, 6, idx);
            ws.Cells[cellPos].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellPos].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            //1행, 2행의 '온도'를 제외하고 세로선 긋기
            idx = datum;
            // A right border on column datum from row 5 down to the last record row splits the two
            // channels.
            cellPos = ExcelCellBase.GetAddress(5, idx, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
            ws.Cells[cellPos].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            //1행의 '0시~23시'
            idx = datum + 1;
            // Dotted lines go under every record row but the last, whose bottom edge comes from
            // the outline drawn above.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellPos = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, idx);
                ws.Cells[cellPos].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        
        /// <summary>
        /// Record i goes to row i+7, with 0x00E1 in column datum and 0x00E2 in column datum+1; each
        /// array needs at least DAILY_REPORT_TOTAL_RECORD_COUNT entries or indexing throws.
        /// </summary>
        private void ExcelPrintDataForChiller2Cycle29Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int idx;
            string cellPos = string.Empty;
            //온도
            idx = datum;
            // A missing key or null array leaves that column empty, and the frame drawn earlier
            // still shows.
            if (logValues.ContainsKey(0x00E1))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x00E1, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Only entries flagged bSet are written, so records without data stay
                            // blank.
                            if (values[i].bSet)
                            {
                                cellPos = ExcelCellBase.GetAddress(i + 7, idx);
                                SetExcelText(ws, cellPos, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                    values[i].avg);
                            }
                        }
                    }
                }
            }
            //실내 온도
            idx++;
            // The second channel follows the same rules in the next column.
            if (logValues.ContainsKey(0x00E2))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x00E2, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                // The second row writes each entry's avg field, as the first
                                // row above does.
                                cellPos = ExcelCellBase.GetAddress(i + 7, idx);
                                SetExcelText(ws, cellPos, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                    values[i].avg);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Get items for trend data
        /// </summary>
        /// <param name="controller">an instance of Controller</param>
        /// <param name="items">list of item name</param>
        /// <returns>item count</returns>

        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1; otherwise the list is refilled from scratch.
            if (items == null) return -1;

            // The order matters: index 0 and 1 here match the addresses GetTrendDataItemAddress
            // returns for the same index.
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("room_temp"));

            return items.Count();
        }

        /// <summary>
        /// Get address from index
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>address</returns>

        public ushort GetTrendDataItemAddress(int index)
        {
            // ushort.MaxValue is returned for any index other than 0 or 1.
            ushort address = ushort.MaxValue;
            switch (index)
            {
                case 0:
                    address = 0x00E1;
                    break;
                case 1:
                    address = 0x00E2;
                    break;
            }
            return address;
        }

        /// <summary>
        /// controller의 polling 데이터를 반환함
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // -1 tells callers that this type has no polling entries, so GetPollingData is not
            // needed.
            return -1;//controller의 polling 데이터 없음.
        }

        /// <summary>
        /// controller의 polling 데이터를 반환함
        /// </summary>
        /// <param name="id">컨트롤러 ID</param>
        /// <param name="index">polling 번호</param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;//controller의 polling 데이터 없음.
        }

        /// <summary>
        /// 수신한 패킷. CS에서 제공한 Polling Data의 Index에 대한 체크 작업
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // No packet is accepted as a polling reply for this type.
            return false;
        }

        /// <summary>
        /// PT 출력용 
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // Used as the width of the controller name header that PrintLogData draws.
            return 200;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Layout goes down the page: a 30-high name row, a 40-high header row, then one
            // 20-high row per record in two 50-wide columns.
            int topOffset = 70;
            int nW = GetPrintPageWidth();
            
            int nI, i;
            
            // Every page shows the per-page count except the last page, which uses the final-page
            // count.
            int reportCnt = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                reportCnt = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // PageNo becomes 0-based for the offset, while 0 stays 0; e.g. PageNo 2 reads records
            // from DAILY_REPORT_RECORD_COUNT_PER_PAGE onward.
            if (PageNo != 0)
                PageNo--;//페이지에서 출력되는 데이터 계산하기 위해...

            //controller 명
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, nW, 30, mSFAlignmentCenter);
            topOffset += 30;

            //온도, 실내RIA
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("room_temp"), g, mNormalFont, leftOffset + 50, topOffset, 50, 40, mSFAlignmentCenter);
            
            topOffset += 40;

            // Saved so the second column starts at the same height as the first.
            int backupOffset = topOffset;

            if (logValues.ContainsKey(0x00E1))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x00E1, out values))
                {
                    if (values != null)
                    {
                        for (nI = 0; nI < reportCnt; nI++)
                        {
                            // Set entries print their avg; unset ones still get an empty box, so
                            // the grid stays whole.
                            if (values[nI + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[nI + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(),
                                                g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // With no 0x00E1 key, empty boxes are drawn for both columns; if the key is there
                // but its array is null, nothing is drawn.
                for (nI = 0; nI < reportCnt; nI++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            // Returns to the first record row before the second column is drawn.
            topOffset = backupOffset;
            if (logValues.ContainsKey(0x00E2))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x00E2, out values))
                {
                    if (values != null)
                    {
                        for (i = 0; i < reportCnt; i++)
                        {
                            // Same page offset as the first column, so both columns show the same
                            // records side by side.
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                // The second column prints each entry's avg field, as the
                                // first column above does.
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(),
                                                g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // With no 0x00E2 key, only the second column gets empty boxes.
                for (nI = 0; nI < reportCnt; nI++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }

        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // The view is built and initialized before it is returned, so callers get it ready to
            // show.
            XProtocol.DetailView.BaseDetailView dv = new XProtocol.DetailView.DV_Chiller2CycleV27(controller, controller.Name);
            dv.InitializeUI();
            return dv;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // "-0℃" placeholders show until the first packet reaches UpdateUIForControllerItem;
            // the three falses start run, warning and connection as off.
            XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                                                    Res2Str("temper"), "-0℃", Res2Str("room_temp"), "-0℃", "", "", "", "", 2,
                                                                                    false, false, false);//false는 운전, 경보, 접속
            return item;
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // On a missed reply, the item's own reset handles the display.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] intValue = new byte[2];
            Int16 val;

            // Both values are signed 16-bit words scaled by 0.1 and shown with one decimal, e.g.
            // raw -35 shows "-3.5℃".
            item.Value1Current = string.Format("{0:F1}℃", Util.CalAddress.mGetConverterAddrToInt16(packet, 0x00E1) * 0.1);
            val = Util.CalAddress.mGetConverterAddrToInt16(packet, 0x00E2);
            item.Value2Current = string.Format("{0:F1}℃", val * 0.1);

            // The run and warning flags are copied from the controller's state, not decoded from
            // this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // A packet arrived, so the item is marked connected; NoReplyForControllerItem is the
            // path that resets it.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates go to the shared process, with no type-specific handling here.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Writes to word 223, the same word CheckControllerIsRunning reads, and passes
            // "Run"/"Stop" labels for the on and off states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 223, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }

        #endregion
    }
}
