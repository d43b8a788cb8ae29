/*
 * Adapts one controller type to the shared protocol interface. It turns received packet words into
 * change-log text, an alarm list and run and warning flags. It gathers min, max and sum trend
 * statistics for a controlled temperature and a defrost temperature, and later condenses them into
 * trend log items. It lays out the Excel and printed daily reports and feeds the main-window
 * summary, the detail view and the floor plan. Every part pairs the controlled temperature with
 * address 218 and logging slot 0, and the defrost temperature with address 210 and slot 1.
 * TrendDataLogging fills those slots, and SummaryTrendData reads them and then clears them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Common;
using Common.ExcelDraw;
using Facilities;
using MVVMBase;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Inherits shared helpers such as Res2Str, SetExcelText, DrawTextWithRect, the report colours
    /// and fonts, and DAILY_REPORT_TOTAL_RECORD_COUNT from BaseProcessProtocolData, and implements
    /// IProcessProtocolData so callers can treat this controller type like any other.
    /// </summary>
    public class PT_UCFENTEMEXWDNTCV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        //instance는 1개만 생성         
        private static volatile PT_UCFENTEMEXWDNTCV100 _instance = null;

        /// <summary>
        /// Lock object guarding the first creation of _instance; the volatile on _instance makes a
        /// fully built object visible to threads that skip the lock.
        /// </summary>
        private static object syncRoot = new Object();

        //Instance() 함수를 호출하여 초기 생성
        public static PT_UCFENTEMEXWDNTCV100 Instance()
        {
            // Double-checked creation: the outer test avoids taking the lock once the instance
            // exists, and the inner test stops two threads that both saw null from each building
            // one.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCFENTEMEXWDNTCV100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// 컨트롤러 변경점을 Tracking
        /// </summary>
        /// <param name="controller">컨버터 객체</param>
        /// <param name="itemName">변경 항목명</param>
        /// <param name="itemUnit">아이템 단위</param>
        /// <param name="address">Packet의 변경 주소(Bit는 대표 주소), Tracking 대상이 Bit 아이템인경우, 해당주소의 각 Bit를 구분지어 차이점을 간파</param>
        /// <param name="value">변경 값</param>
        /// <returns>변경 문자열</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address not listed below, so callers get an empty string for
            // items this controller does not describe.
            string rString = string.Empty;

            // Chooses the wording by packet address, because the same numeric value means
            // different things at different addresses, for example 0 means "unused" at 239 but
            // "always" at 244.
            switch (address)
            {
                #region

                // Plain numeric settings: the text is always the value followed by its unit, even
                // when the value is 0.
                case 236:
                case 237:
                case 238:
                case 246:
                case 247:
                case 248:
                case 249:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 258:
                case 259:
                case 260:
                case 261:
                case 264:
                case 265:
                    rString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Numeric settings where 0 switches the function off, so 0 prints the localized
                // "unused" word instead of "0" plus the unit.
                case 239:
                case 240:
                case 241:
                case 242:
                case 250:
                case 251:
                case 252:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 280:
                    if (value == 0)
                        rString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        rString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // On/off switches: 0 prints "unused", and any other value, not just 1, prints
                // "used".
                case 262:
                case 263:
                case 291:
                    if (value == 0)
                        rString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        rString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // At this address 0 is shown as the fixed text "LP" rather than a number.
                case 243:
                    if (value == 0)
                        rString = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        rString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Two-way mode: 0 gives "always", and any non-zero value gives "interlock2".
                case 244:
                    if (value == 0)
                        rString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    else
                        rString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    break;

                // Three-way mode: 0 is unused, 1 is cycle, and every value of 2 or more falls
                // through to input.
                case 245:
                    if (value == 0)
                        rString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        rString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else
                        rString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    break;

                // The value picks one of six fixed labels. For example 2 gives "OC", and any value
                // above 4, including unexpected ones, gives "RM".
                case 266:
                case 267:
                case 268:
                    if (value == 0)
                        rString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OP");
                    else if (value == 1)
                        rString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "INT");
                    else if (value == 2)
                        rString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OC");
                    else if (value == 3)
                        rString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RP");
                    else if (value == 4)
                        rString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "DEF");
                    else
                        rString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RM");
                    break;

                // Here -45.1 is the "unused" marker rather than 0. The exact double comparison
                // only matches when the caller passes a value equal to the double nearest -45.1,
                // such as a raw -451 scaled by 0.1.
                case 278:
                case 279:
                    if (value == -45.1)
                        rString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        rString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                #endregion
            }

            return rString;
        }

        /// <summary>
        /// 컨트롤러의 경고 체크
        /// </summary>
        /// <param name="controller">컨버터 객체</param>
        /// <param name="data">수신 데이터</param>
        /// <param name="items">경고 항목Dictionary</param>
        /// <returns>경고 갯수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1, so callers can tell "no dictionary" from "no alarms"
            // (0).
            if (items == null)
                return -1;

            // Cleared first so keys left from the previous packet never remain; Add would also
            // throw on a duplicate key without this.
            items.Clear();

            int posOffset = 0;
            // Alarm bits live in the bytes at the converter position of address 234; CalAddress
            // maps the protocol address to the byte offset inside the received packet.
            posOffset = CalAddress.mGetConverterAddressPos(234);

            // The second byte holds the keys 0 to 5. Bits 0x04 and 0x08 of this byte are not read,
            // so they never produce an entry.
            if ((data[posOffset + 1] & 0x01) > 0) items.Add(0, Res2Str("control_temper_sensor_alarm"));    //제어온도 센서 이상
            if ((data[posOffset + 1] & 0x02) > 0) items.Add(1, Res2Str("defrost_temper_sensor_alarm"));    //제상온도 센서 이상
            if ((data[posOffset + 1] & 0x10) > 0) items.Add(2, Res2Str("fan_alarm"));                      //팬 이상
            if ((data[posOffset + 1] & 0x20) > 0) items.Add(3, Res2Str("alarm_comp"));                     //컴프레셔 이상
            if ((data[posOffset + 1] & 0x40) > 0) items.Add(4, Res2Str("lp_alarm"));                       //LP 이상
            if ((data[posOffset + 1] & 0x80) > 0) items.Add(5, Res2Str("hp_alarm"));                       //HP 이상

            // The first byte holds keys 6 to 13, one key per bit. For example, 0x05 in this byte
            // and 0x20 in the second byte give keys 3, 6 and 8, and the method returns 3.
            if ((data[posOffset + 0] & 0x01) > 0) items.Add(6, Res2Str("pump_alarm"));                     //PUMP 이상
            if ((data[posOffset + 0] & 0x02) > 0) items.Add(7, Res2Str("alarm_rp"));                       //알람 동동관 이상
            if ((data[posOffset + 0] & 0x04) > 0) items.Add(8, Res2Str("int_alarm"));                      //INT 이상
            // Keys 9 through 13 take the remaining bits of the first byte, 0x08 up to 0x80, one
            // bit per alarm.
            if ((data[posOffset + 0] & 0x08) > 0) items.Add(9, Res2Str("supercooling_alarm"));             //과냉각기 이상
            if ((data[posOffset + 0] & 0x10) > 0) items.Add(10, Res2Str("op_alarm"));                      //OP 이상

            if ((data[posOffset + 0] & 0x20) > 0) items.Add(11, Res2Str("alarm_low_temper"));              //저온이상
            if ((data[posOffset + 0] & 0x40) > 0) items.Add(12, Res2Str("alarm_high_temper"));             //고온이상
            if ((data[posOffset + 0] & 0x80) > 0) items.Add(13, Res2Str("lp_unstable"));                   //LP 불안정       

            // The count equals the number of set bits that map to a key; CheckControllerIsWarning
            // looks at more bytes, so it can report a warning while this returns 0.
            return items.Count();
        }

        /// <summary>
        /// 컨트롤러의 운전상태 체크
        /// </summary>
        /// <param name="controller">컨버터 객체</param>
        /// <param name="data">수신 데이터</param>
        /// <returns>정상동작 : true, 정지 : false</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Reads the 16-bit status word at address 233; the same word carries the defrost flag
            // read in UpdateUIForControllerItem and is the word RunControl changes.
            ushort preControllingBits = CalAddress.mGetConverterAddrToUInt16(data, 233);    //운전상태

            // Running is the 0x0002 bit alone, so a raw word of 0x000A (0x0008 defrost plus
            // 0x0002) still counts as running.
            return (preControllingBits & 0x0002) > 0;
        }

        /// <summary>
        /// 컨트롤러의 경고상태 체크
        /// </summary>
        /// <param name="controller">컨버터 객체</param>
        /// <param name="data">수신 데이터</param>
        /// <returns>경고상태 : true, 정상 : false</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int posOffsetConWarn = 0;

            // Uses the same base position as CheckWarningData but spans four bytes.
            posOffsetConWarn = CalAddress.mGetConverterAddressPos(234);
            // Any non-zero bit in those four bytes counts as a warning, including bits that
            // CheckWarningData does not map to a named alarm.
            return (data[posOffsetConWarn + 0] > 0 || data[posOffsetConWarn + 1] > 0 || data[posOffsetConWarn + 2] > 0 || data[posOffsetConWarn + 3] > 0);
        }

        /// <summary>
        /// 제어기 로그 트랜드 로그 데이터 수집
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Called once per sample. Each call adds one reading to slot 0 and one to slot 1 of
            // controller.loggingDataForStatus, which SummaryTrendData later reduces and clears.
            double trendData = 0.0;

            //온도
            trendData = (double)(controller.recent_data[18]) * 0.1;
            // Raw readings are tenths of a degree, so a raw 235 becomes 23.5. A zero count means
            // the slot was just cleared, so the first sample seeds max, min and sum instead of
            // being compared against stale values.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = trendData;
                controller.loggingDataForStatus[0].min = trendData;
                controller.loggingDataForStatus[0].sum = trendData;
            }
            else
            {
                // Later samples only widen the range and add to the sum; the average is derived in
                // SummaryTrendData as sum divided by count.
                if (trendData > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = trendData;
                if (trendData < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = trendData;

                controller.loggingDataForStatus[0].sum += trendData;
            }
            // The count increments in both branches, so it always equals the number of samples
            // summed.
            controller.loggingDataForStatus[0].count++;

            //제상온도
            trendData = (double)(controller.recent_data[10]) * 0.1;
            // Same accumulation for the defrost temperature, raw element 10, into slot 1.
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = trendData;
                controller.loggingDataForStatus[1].min = trendData;
                controller.loggingDataForStatus[1].sum = trendData;
            }
            else
            {
                if (trendData > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = trendData;
                if (trendData < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = trendData;

                controller.loggingDataForStatus[1].sum += trendData;
            }
            // Both slots are incremented together on every call, so their counts stay equal unless
            // something else changes them.
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// 컨트롤러의 트랜드 로그 데이터
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Turns the accumulated slots into one trend entry per temperature for the period
            // since the last call, then resets the buffer for the next period.
            double maxValue = 0.0;
            double minValue = 0.0;
            double avgValue = 0.0;
            // Items are added only for slots that have samples, so an empty period yields a
            // TrendLogItems with no entries.
            TrendLogItems trendLogItems = new TrendLogItems(controller);

            //변수명 : UH3_Input
            if (controller.loggingDataForStatus[0].count > 0)
            {
                // Max, min and average are rounded to one decimal. For example, samples 20.0 and
                // 21.0 give sum 41.0 and count 2, so the average is 20.5.
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avgValue = Math.Round(avgValue, 1);
                // The setting value is the current raw element 36 scaled by 0.1, taken at summary
                // time rather than averaged. The final true flag marks that this entry carries a
                // setting.
                trendLogItems.AddTrendItem(218, maxValue, avgValue, minValue, ((double)controller.recent_data[36] * 0.1), true); //제어목표
            }

            //주소 : 10 변수명 : UH5_Input
            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxValue = controller.loggingDataForStatus[1].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[1].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avgValue = Math.Round(avgValue, 1);
                // The defrost entry has no setting, so it passes 0.0 and false.
                trendLogItems.AddTrendItem(210, maxValue, avgValue, minValue, 0.0, false);
            }

            // Clearing here and restarting the period clock means each summary covers only samples
            // logged after the previous summary; calling it twice in a row gives an empty second
            // result.
            controller.ClearLoggingBuffer();
            // Marks the start of the next logging period for this controller.
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }

        /// <summary>
        /// 요약 레포트 데이터 엑셀 Export
        /// </summary>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception during layout or data writing is swallowed and reported as false, and
            // datum is then left unchanged.
            try
            {
                // The layout is drawn before the data, so the data cells written next take their
                // values on top of the styled grid.
                ExcelBaseLayoutForUCDW201_20Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUCDW201_20Daily(worksheet, datum, log);
                // Each controller takes three worksheet columns (temperature setting, temperature
                // measure, defrost measure), so the next controller starts three columns to the
                // right.
                datum += 3;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 컨트롤러 엑셀 Export Template
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup trendGorup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]{
                                                    new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] {   new ExcelTrenditem(Res2Str("setting"), 218, true),
                                                                                                                            new ExcelTrenditem(Res2Str("measure"), 218, false)}),
                                                    new ExcelTrenditems(Res2Str("defrost_temper"), 210)});

            return trendGorup;
        }


        #region >>> Excel Print Methods
        /// <summary>
        /// Despite its name, datum is used as the first column index here. Rows 4 to 6 hold the
        /// header: the controller name in row 4, the two item names in row 5 and the
        /// setting/measure labels in row 6. Data rows start at 7.
        /// </summary>
        private void ExcelBaseLayoutForUCDW201_20Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            string mergeCellRange = string.Empty;
            int rowIndex = 0;

            rowIndex = datum + 2;
            // The controller name spans row 4 across columns datum to datum+2.
            mergeCellRange = ExcelCellBase.GetAddress(4, datum, 4, rowIndex);
            ws.Cells[mergeCellRange].Merge = true;
            SetExcelText(ws, mergeCellRange, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rowIndex = datum;
            rowIndex += 1;
            // The temperature heading spans columns datum and datum+1 in row 5, above its setting
            // and measure columns.
            mergeCellRange = ExcelCellBase.GetAddress(5, datum, 5, rowIndex);
            ws.Cells[mergeCellRange].Merge = true;
            SetExcelText(ws, mergeCellRange, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // The increment runs before the end column is read, so both corners are column datum+2
            // and the defrost heading fills one cell in row 5.
            mergeCellRange = ExcelCellBase.GetAddress(5, rowIndex += 1, 5, rowIndex);
            ws.Cells[mergeCellRange].Merge = true;
            SetExcelText(ws, mergeCellRange, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));


            // Row 6 gets one label per column: setting at datum, measure at datum+1 and measure at
            // datum+2, matching the order the data is written in.
            rowIndex = datum;
            mergeCellRange = ExcelCellBase.GetAddress(6, rowIndex);
            SetExcelText(ws, mergeCellRange, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowIndex).Width = 6.63;

            mergeCellRange = ExcelCellBase.GetAddress(6, rowIndex += 1);
            SetExcelText(ws, mergeCellRange, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowIndex).Width = 6.63;

            mergeCellRange = ExcelCellBase.GetAddress(6, rowIndex += 1);
            SetExcelText(ws, mergeCellRange, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowIndex).Width = 8;


            rowIndex = datum + 2;
            // Boxes the whole block, from row 4 to the last data row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and from column datum to datum+2, with a thin outer
            // border.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rowIndex), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowIndex), ExcelBorderStyle.Thin);

            rowIndex = datum + 2;
            mergeCellRange = ExcelCellBase.GetAddress(5, datum, 5, rowIndex);
            // Thin lines above and below row 5 separate the item names from the controller name
            // and from the labels.
            ws.Cells[mergeCellRange].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[mergeCellRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowIndex = datum;
            rowIndex += 2;
            mergeCellRange = ExcelCellBase.GetAddress(6, datum, 6, rowIndex);
            // A thin line under the row 6 labels separates the header from the data rows.
            ws.Cells[mergeCellRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowIndex = datum;
            rowIndex += 1;
            // A thin right border down column datum+1, from row 5 to the last data row, divides
            // the temperature pair from the defrost column.
            mergeCellRange = ExcelCellBase.GetAddress(5, rowIndex, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowIndex);
            ws.Cells[mergeCellRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;


            // The value passed as a char converts back to the number datum+2, so each range below
            // spans columns datum to datum+2.
            char charColumnName = Convert.ToChar(datum + 2);
            // Each data row except the last gets a dotted bottom border; the last row's bottom
            // edge is drawn by the outer box.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                mergeCellRange = ExcelCellBase.GetAddress(i + 7, datum, i + 7, charColumnName);
                ws.Cells[mergeCellRange].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// 엑셀데이터 출력을 위한 함수
        /// </summary>
        /// <param name="ws">native Excel Worksheet object</param>
        /// <param name="datum">엑셀 행 Cell Index</param>
        /// <param name="logValues">Excel 출력을 위한 자료구조</param>
        private void ExcelPrintDataForUCDW201_20Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Writes nothing when there is no worksheet or no log. Rows are the record index i
            // plus 7, and columns are offsets from datum.
            if (ws == null) return;
            if (logValues == null) return;

            string cellAddress = string.Empty;
            int rowIndex = 0;

            rowIndex = datum;
            rowIndex += 1;
            LogValue[] values = null;
            // The controlled temperature (218) fills two columns: the guide value as the setting
            // at column datum and the average as the measure at column datum+1.
            if (logValues.ContainsKey(218))
            {
                values = null;
                if (logValues.TryGetValue(218, out values))
                {
                    if (values != null)
                    {
                        // The loop indexes values up to DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so
                        // each array must hold at least that many entries or an
                        // IndexOutOfRangeException escapes to ExcelPrintData, which then returns
                        // false.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Records without bSet are skipped, leaving their cells blank rather
                            // than writing zeros.
                            if (values[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, datum);   //Setting
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                                cellAddress = ExcelCellBase.GetAddress(i + 7, rowIndex);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to the third column of the block, datum+2, where the defrost temperature is
            // written; this changes only the local copy, since datum is passed by value.
            datum += 2;
            rowIndex = datum;
            rowIndex += 1;

            // The defrost temperature (210) writes only its average, because it has no setting
            // column.
            if (logValues.ContainsKey(210))
            {
                values = null;
                if (logValues.TryGetValue(210, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region >>> PC Trend Method
        /// <summary>
        /// PC Trend Control 데이터 설정
        /// </summary>
        /// <param name="items"></param>
        /// <returns>아이템 갯수</returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for a null list. Otherwise the order of the names matches the indexes
            // accepted by GetTrendDataItemAddress: 0 is the temperature and 1 is the defrost
            // temperature.
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("defrost_temper"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 or 1 returns 0xFFFF, meaning no address.
            ushort address = 0xffff;
            if (index == 0) address = 218;
            else if (index == 1) address = 210;

            return address;
        }
        #endregion

        #region >>> Protocol Polling Methods
        /// <summary>
        /// Polling Packet 개수 반환
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            return -1;
        }

        /// <summary>
        /// Polling Packet 생성 및 반환
        /// </summary>
        /// <param name="id">컨트롤러 ID</param>
        /// <param name="index">Polling 패킷 요청 순번</param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// 수신 패킷 확인
        /// </summary>
        /// <param name="controller">컨트롤러</param>
        /// <param name="packet">컨버터 응답 패킷</param>
        /// <param name="length">패킷 길이</param>
        /// <returns>처리 성공 여부</returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion

        #region >>> Print Controller Data
        /// <summary>
        /// 컨트롤러 출력 시, 제어기 마다 출력 폭의 차이가 있어 기존 출력 폭 대비 차이를 반환하는 함수
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            return 150;
        }

        /// <summary>
        /// 컨트롤러 출력
        /// </summary>
        /// <param name="g">출력객체에 대한 Graphic</param>
        /// <param name="controller">컨버터의 컨트롤러 객체</param>
        /// <param name="logValues">출력에 필요한 정보가 담긴 Collection</param>
        /// <param name="leftOffset">제어기 별 출력물의 차이 Offset Tab위치 </param>
        /// <param name="PageNo">페이지 바뀌는 현재 출력중인 페이지 번호</param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // The printed block uses the same three-column shape as the Excel sheet within a width
            // of 150: temperature takes 100, split into setting and measure of 50 each, and
            // defrost temperature takes 50.
            int nextyOffset = 70;
            int totalWidth = GetPrintPageWidth();

            // A 30-high title row with the controller name across the full width, then two 20-high
            // header rows.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, nextyOffset, totalWidth, 30, mSFAlignmentCenter);
            nextyOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, nextyOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 100, nextyOffset, 50, 20, mSFAlignmentCenter);
            nextyOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, nextyOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, nextyOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, nextyOffset, 50, 20, mSFAlignmentCenter);
            nextyOffset += 20;

            int initYOffset = nextyOffset; //Log 데이터 출력 윗 부분 Y 좌표 값
            bool bFirstCoulmn = true;
            // The temperature columns are drawn first with bFirstCoulmn set. Moving right by 100
            // afterwards places the defrost column after both temperature columns.
            PrintLogDataItem(g, 218, logValues, leftOffset, nextyOffset, bFirstCoulmn, PageNo);

            leftOffset += bFirstCoulmn ? 100 : 50;
            bFirstCoulmn = false;
            PrintLogDataItem(g, 210, logValues, leftOffset, nextyOffset, bFirstCoulmn, PageNo);
        }
        #endregion

        #region >>> UI Methods
        /// <summary>
        /// 화면하단에서 Support Controller에 대한 세부정보를 나타내는 내용 View를 리턴하는 함수
        /// IProtocol 인터페이스 추가 된 함수로 본 클래스에서만 구현
        /// </summary>
        /// <param name="controller">TCP Packet중 하나의 제어기가 갖는 Packet</param>
        /// <returns>Base DetailView의 정보가 입력된 BaseDetailView object</returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The detail view is built and its UI initialized here, so callers receive a view
            // ready to show.
            BaseDetailView baseDetailView = new DV_UCFentemexWDNTCV100(controller, controller.Name);
            baseDetailView.InitializeUI();

            return baseDetailView;
        }

        /// <summary>
        /// MainWindow 화면 제어기 Summary UI를 구성하기 위한 Control Item 정보 초기화
        /// </summary>
        /// <param name="controller">컨버터 객체</param>
        /// <returns>ControllerItem 제어기 요약 정보 객체</returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts the summary with the two temperature captions and "0℃" placeholders;
            // UpdateUIForControllerItem replaces the values once a packet arrives.
            ControllerItem ctrlItem = new ControllerItem(
                                            controller.ConverterID,
                                            controller.ID,
                                            controller.Name,
                                            Res2Str("temper"),
                                            "0℃",
                                            Res2Str("defrost_temper"),
                                            "0℃",
                                            "",
                                            "",
                                            "",
                                            "",
                                            2,
                                            false,
                                            false,
                                            false);

            return ctrlItem;
        }

        /// <summary>
        /// 컨트롤러 응답 없음에 관한 ControllerItem 정보 Update 함수
        /// </summary>
        /// <param name="item">컨트롤러 요약 객체</param>
        /// <param name="controller">컨버터의 컨트롤러 객체</param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // The item clears its own values; the controller is not consulted.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 수신 Packet을 통한 컨트롤러 요약 UI 정보 Update 함수
        /// </summary>
        /// <param name="item">컨트롤러 요약 객체</param>
        /// <param name="controller">컨버터의 컨트롤러 객체</param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] bytes = new byte[2];
            short value = 0;

            // Temperatures are signed 16-bit words in tenths of a degree, so a raw -52 shows as
            // "-5.2℃".
            value = CalAddress.mGetConverterAddrToInt16(packet, 218); //변수명 : UH3_Input, 설명 : Controller temperature
            item.Value1Current = String.Format("{0:F1}℃", (double)(value) * 0.1);

            // The word at 263, an on/off setting in GetControllingString, decides whether a
            // defrost temperature is shown; any positive value turns it on.
            value = CalAddress.mGetConverterAddrToInt16(packet, 263);
            if (value > 0)
            {
                item.IsShowValue2 = true;
                value = CalAddress.mGetConverterAddrToInt16(packet, 210); //주소 : 10, 변수명 : UH5_Input, 설명 : Defrost temperature
                item.Value2Current = String.Format("{0:F1}℃", (double)(value) * 0.1);
            }
            else
            {
                item.IsShowValue2 = false;
            }

            // Defrosting is the 0x0008 bit of the same status word whose 0x0002 bit means running.
            item.ShowDefrosting = true;
            value = CalAddress.mGetConverterAddrToInt16(packet, 233);
            item.IsDefrosting = (value & 0x0008) > 0;

            // Running and warning flags are copied from the controller rather than decoded from
            // this packet, so they reflect the controller's current state.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        #region >>> Floor Plan Process
        /// <summary>
        /// 수신 Packet을 통한 Floor Plan UI Control Update 함수
        /// </summary>
        /// <param name="panel">FloorPlan Panel Class</param>
        /// <param name="controller">컨버터의 컨트롤러 객체</param>
        /// <param name="packet">수신 Packet</param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The floor-plan work is handed to that panel type's own singleton along with the raw
            // packet.
            FPP_UCFENTEMEXWDNTCV100.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region >>> Control Command
        /// <summary>
        /// 제어 명령 : 기본 입력 Format 제공 함수
        /// </summary>
        /// <param name="controller">컨버터의 컨트롤러 객체</param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Changes the run bit in the status word at 233, the word CheckControllerIsRunning
            // reads. The "Run" and "Stop" texts describe the true and false states.
            string strRun = Res2Str("run_handling");
            XProtocolManager.Instance().ChangeBit(controller, strRun, 233, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// 제어 명령 : 컨트롤러 시스템 시각 정보 전송 (Wall pad 시각 정보)
        /// </summary>
        /// <param name="controller">컨버터의 컨트롤러 객체</param>
        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
