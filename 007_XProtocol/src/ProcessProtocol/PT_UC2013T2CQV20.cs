/*
 * Implements protocol handling for one controller model. It turns raw status bytes into running
 * and warning flags and alarm lists, accumulates measured readings into per-slot statistics and
 * rolls them into trend items, writes daily Excel blocks and printed log pages, and feeds the
 * monitoring tile, detail view and floor-plan panel. Four trend addresses (243, 246, 244 and 245)
 * tie these paths together: SummaryTrendData emits them, ExcelExportTemplate and
 * GetTrendDataItemAddress map display slots to them, and the Excel and print routines look them up
 * in the log dictionary. TrendDataLogging must run repeatedly before SummaryTrendData, which
 * averages controller.loggingDataForStatus and then clears it. The class declares no
 * per-controller fields, so the single shared instance works only on the Controller and
 * ControllerItem objects passed into each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace XProtocol.ProcessProtocol
{
    using System.Drawing;
    using Common;
    using HVACControlLibrary;
    using OfficeOpenXml;
    using OfficeOpenXml.Style;
    using XControls;
    using XProtocol.DetailView;
    using XProtocol.FPContainer;

    /// <summary>
    /// UC2013T2CQV2.0
    /// </summary>
    public class PT_UC2013T2CQV20 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region - Singleton -
        /// <summary>
        /// Volatile so that a thread reading a non-null reference outside the lock also sees a
        /// fully constructed instance.
        /// </summary>
        private static volatile PT_UC2013T2CQV20 _instance = null;
        /// <summary>
        /// Lock object used only by Instance to serialise the first construction.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking. The outer null test avoids taking the lock on every call, and
        /// the inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PT_UC2013T2CQV20 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_UC2013T2CQV20();
                }
            }

            return _instance;
        }        
        #endregion

        #region - Interface -
        #region * GetControllingString - 컨트롤러 제어(변경)시 로징용 문자열 생성 *
        /// <summary>
        /// 컨트롤러 제어(변경)시 로징용 문자열 생성
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address the switch does not list, so callers get an empty string
            // for unrecognised addresses rather than an exception.
            string strValue = string.Empty;

            // Setting값 0.1 단위 적용 스펙은 제어된 값 그대로 로징
            switch (address)
            {
                // 고온경보 편차온도, 냉장온도, 냉장 CUT OUT, 냉장 CUT IN, 냉장 강제 COOL, 냉장 압축기 보호온도, 고온경보, 냉장 RUN,STOP
                case 200: case 201: case 203: case 204: case 205: case 206: case 207: case 208:
                // 냉각기 온압 보호온도, 제상종료 온도
                case 215: case 217:
                // 고내팬 STOP 온도, 제상 온압 보호온도, 절전설정 강제냉각시간, 풀다운 실행 설정온도
                case 220: case 230: case 231: case 232: case 233: case 234: case 235: case 236: case 237:
                    // The value uses default double formatting with the unit appended directly.
                    // For example, itemName "X", value 3.5 and unit "℃" produce "X <changed> :
                    // 3.5℃".
                    strValue = string.Format("{0} {1} : {2}{3}", itemName, this.Res2Str("changed"), value, itemUnit);
                    break;

                // 운전 재기동 시간 설정
                case 202:
                    // Zero is logged with the "unuse_defrost" text instead of a number. Any other
                    // value, including a negative one, is logged with its unit.
                    if (value == 0)
                        strValue = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("unuse_defrost"));
                    else
                        strValue = string.Format("{0} {1} : {2}{3}", itemName, this.Res2Str("changed"), value, itemUnit);
                    break;

                // 냉장 사용설정, 사용 설정에 따라서 적용하는 항목 설정
                case 209: case 211: case 214: case 216:
                    // Values up to and including 1.9 are logged as "unused". For example, 1.5 logs
                    // "unused", while 2.0 logs "2" followed by the unit, because default
                    // formatting drops the trailing zero.
                    if (value <= 1.9)
                        strValue = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("unused"));
                    else
                        strValue = string.Format("{0} {1} : {2}{3}", itemName, this.Res2Str("changed"), value, itemUnit);
                    break;

                // 제상 설정, 자연제상 전기히터 선택
                case 210:
                    // Unlike the other cases, the "changed" text comes before the item name here.
                    // Zero selects the "natural" text and every non-zero value selects "heater".
                    if (value == 0)
                        strValue = string.Format("{0} {1} : {2}", this.Res2Str("changed"), itemName, this.Res2Str("natural"));
                    else
                        strValue = string.Format("{0} {1} : {2}", this.Res2Str("changed"), itemName, this.Res2Str("heater"));
                    break;

                // 풀다운 운전 방식
                case 212:
                    // Exactly 0 maps to "manual" and anything else to "auto".
                    strValue = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), value == 0 ? this.Res2Str("manual") : this.Res2Str("auto"));
                    break;

                // 냉장 LP 값
                case 213:
                    // Zero is shown as the literal "LP" rather than as a number.
                    if (value == 0)
                        strValue = string.Format("{0} {1} : LP", itemName, this.Res2Str("changed"));
                    else
                        strValue = string.Format("{0} {1} : {2}{3}", itemName, this.Res2Str("changed"), value, itemUnit);
                    break;

                // 고내펜 STOP 사용 설정, LP 보호 설정, 절전설정 감온코드 차감, 풀다운 종료조건, 냉각기 차감
                case 218: case 219: case 221: case 239: case 240:
                    // Only exactly 0 counts as "unused"; any other value, even a fractional one,
                    // is logged as "used".
                    strValue = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), value == 0 ? this.Res2Str("unused") : this.Res2Str("used"));
                    break;
            }

            return strValue;
        }
        #endregion

        #region * CheckWarningData - 경보 체크 *
        /// <summary>
        /// Fills items with localized alarm texts keyed 0 to 9 from bits of two status bytes, and
        /// returns how many were found, or -1 when items is null. data must reach index 88. For
        /// example, data[88] = 0x21 and data[87] = 0x02 give keys 0, 5 and 9 and a return value of
        /// 3.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Clearing first means the result reflects only this packet, and because each key
            // below is distinct, Add can never throw on a duplicate.
            items.Clear();
        
            // Alarm Data 1 : 운전된 적이 있었으나 STOP 상태일 때도 발생할 수 있는 경보 코드
            ushort nIndex = 88;

            // Byte 88 is tested bit by bit from 0x01 up to 0x80, and each bit maps in order to
            // keys 0 through 7.
            if ((data[nIndex] & 0x01) > 0) items.Add(0, this.Res2Str("fan_alarm"));
            // -압축기1 에러      - 압축기1 역상 경보
            if ((data[nIndex] & 0x02) > 0) items.Add(1, this.Res2Str("comp1_alarm"));
            // -압축기2 에러      - 압축기2 역상 경보
            if ((data[nIndex] & 0x04) > 0) items.Add(2, this.Res2Str("comp2_alarm"));
            // -LP 보호           - 압축기1 LP 보호 상태
            if ((data[nIndex] & 0x08) > 0) items.Add(3, this.Res2Str("lp1_alarm"));
            // -HP 보호           - 압축기2 LP 보호 상태
            if ((data[nIndex] & 0x10) > 0) items.Add(4, this.Res2Str("lp2_alarm"));
            // -고온경보          - Applog 에러
            if ((data[nIndex] & 0x20) > 0) items.Add(5, this.Res2Str("alarm_high_temper"));
            if ((data[nIndex] & 0x40) > 0) items.Add(6, this.Res2Str("supercooling_alarm"));
            if ((data[nIndex] & 0x80) > 0) items.Add(7, this.Res2Str("temper_humi_sensor_alarm"));            

            // Alarm Data 2 : 운전 상태 무관하게 발생할 수 있는 경보 코드
            nIndex = 87;

            // -팬 에러           - 재 냉장 온도 센서 경보
            if ((data[nIndex] & 0x01) > 0) items.Add(8, this.Res2Str("material_temper_alarm"));
            // -냉장센서 에러     - 토출가스온도/냉각기온도 센서 경보
            if ((data[nIndex] & 0x02) > 0) items.Add(9, this.Res2Str("discharge_temper_alarm"));            

            // Only bits 0 and 1 of byte 87 are decoded. Other bits of that byte make
            // CheckControllerIsWarning true without adding any entry here.
            return items.Count();
        }
        #endregion

        #region * CheckControllerIsRunning - 컨트롤러의 가동 상태 체크 *
        /// <summary>
        /// 컨트롤러의 가동 상태 체크
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 86 decides the running state; the other bits of that byte are
            // ignored.
            if ((data[86] & 0x01) > 0) return true;

            return false;
        }
        #endregion

        #region * CheckControllerIsWarning - 컨트롤러의 경보 상태 체크 *
        /// <summary>
        /// 컨트롤러의 경보 상태 체크
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any non-zero bit in either alarm byte counts as a warning, which is broader than
            // CheckWarningData. For example, data[87] = 0x04 makes this true while
            // CheckWarningData returns 0.
            if (data[87] > 0 || data[88] > 0) return true;

            return false;
        }
        #endregion

        #region * TrendDataLogging - Trend Data Logging *
        /// <summary>
        /// Trend Data Logging
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // Called once per sample. It folds the current recent_data readings into four
            // statistics slots in controller.loggingDataForStatus, which SummaryTrendData later
            // averages and clears. Raw readings are in tenths, so each is scaled by 0.1; for
            // example, 235 becomes 23.5.
            double fGValue = 0.0f;

            // 고내온도 측정온도
            fGValue = controller.recent_data[43] * 0.1;
            // The first sample in a slot seeds max, min and sum with the same value, so no
            // sentinel extremes are needed. Later samples only widen max and min and add to sum,
            // and count is incremented in both branches.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = fGValue;
                controller.loggingDataForStatus[0].min = fGValue;
                controller.loggingDataForStatus[0].sum = fGValue;
            }
            else
            {
                if (fGValue > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = fGValue;
                if (fGValue < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = fGValue;
                controller.loggingDataForStatus[0].sum += fGValue;
            }
            controller.loggingDataForStatus[0].count++;

            // 재 냉장온도
            fGValue = controller.recent_data[46] * 0.1;
            // Slot 1 follows the same seed-then-accumulate pattern using recent_data[46].
            // SummaryTrendData reports this slot under address 246.
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = fGValue;
                controller.loggingDataForStatus[1].min = fGValue;
                controller.loggingDataForStatus[1].sum = fGValue;
            }
            else
            {
                if (fGValue > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = fGValue;
                if (fGValue < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = fGValue;
                controller.loggingDataForStatus[1].sum += fGValue;
            }
            controller.loggingDataForStatus[1].count++;

            // 냉각기온도
            if (controller.recent_data[18] > 0)
            {
                // Slot 2 is updated only while recent_data[18] is positive, so its count can lag
                // behind slot 0. A slot that never receives a sample stays at count 0 and is
                // skipped by SummaryTrendData.
                fGValue = controller.recent_data[44] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = fGValue;
                    controller.loggingDataForStatus[2].min = fGValue;
                    controller.loggingDataForStatus[2].sum = fGValue;
                }
                else
                {
                    if (fGValue > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = fGValue;
                    if (fGValue < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = fGValue;
                    controller.loggingDataForStatus[2].sum += fGValue;
                }
                controller.loggingDataForStatus[2].count++;
            }

            // 토출가스온도
            if (controller.recent_data[19] > 0)
            {
                // Slot 3 is gated the same way, by recent_data[19], and reads recent_data[45].
                fGValue = controller.recent_data[45] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = fGValue;
                    controller.loggingDataForStatus[3].min = fGValue;
                    controller.loggingDataForStatus[3].sum = fGValue;
                }
                else
                {
                    if (fGValue > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = fGValue;
                    if (fGValue < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = fGValue;
                    controller.loggingDataForStatus[3].sum += fGValue;
                }
                controller.loggingDataForStatus[3].count++;
            }
        }
        #endregion

        #region * SummaryTrendData - Trend Data 집계 *
        /// <summary>
        /// Trend Data 집계
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Rolls the accumulated slots into a TrendLogItems and then clears the buffer, so each
            // call covers the samples gathered since the previous call.
            double max = 0.0f, min = 0.0f, avg = 0.0f;
            TrendLogItems items = new TrendLogItems(controller);

            // 고내1온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                // The count > 0 guard avoids division by zero and also leaves the item out
                // entirely when no sample arrived.
                max = controller.loggingDataForStatus[0].max;
                // Math.Round(x, 1) uses the default to-even midpoint rule.
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average is computed from the raw sum before rounding. For example, samples
                // 23.5, 24.1 and 23.9 give a sum of 71.5 over a count of 3, so avg is 23.833,
                // which rounds to 23.8; max is 24.1 and min is 23.5.
                avg = controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Slot 0 is emitted as address 243 with its setting taken from recent_data[0] in
                // tenths, plus the trailing true flag. The slots without a setting pass 0 and
                // false instead.
                items.AddTrendItem(243, max, avg, min, controller.recent_data[0] * 0.1, true); // 고내1온도설정
            }

            // 습도1
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                // Slot 1 is emitted as address 246 with its setting taken from recent_data[6] in
                // tenths.
                items.AddTrendItem(246, max, avg, min, controller.recent_data[6] * 0.1, true); // 습도1설정
            }

            // 냉각기온도
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                // Slot 2 is emitted as 244 and slot 3 as 245. Because the Excel and print routines
                // look series up by these keys, the numbers must stay in step with
                // ExcelExportTemplate and GetTrendDataItemAddress.
                items.AddTrendItem(244, max, avg, min, 0, false); // 냉각기온도
            }

            // 토출가스온도
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[3].sum / (double)controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(245, max, avg, min, 0, false); // 토출가스온도
            }

            // clear trend logging buffer
            controller.ClearLoggingBuffer();
            // Once the buffer is cleared, first_data_logging_time marks the start of the next
            // aggregation window.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }
        #endregion

        #region * ExcelPrintData - Excel Daily Data *
        /// <summary>
        /// Excel Daily Data
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller,
            Dictionary<ushort, LogValue[]> log)
        {
            try {
                this.ExcelBaseLayoutForUC2013T2CQV20Daily(worksheet, datum, controller.Name);
                // Both helpers treat datum as the first column of this controller's block, and the
                // worksheet rows are fixed. The layout draws the frame first, then the values are
                // filled into it. On success datum moves six columns right, the width of one block
                // (datum to datum + 5), so the next controller's block starts beside this one.
                this.ExcelPrintDataForUC2013T2CQV20Daily(worksheet, datum, log);

                // 프린트 항목이 바뀔 때마다 하드코딩 수정해야 함 : PT_UC2013T2CQV20 클래스
                datum += 6;
            }
            catch
            {
                // Any exception from layout or printing returns false before datum is advanced, so
                // the caller's position is unchanged on failure.
                return false;
            }

            return true;
        }
        #endregion

        #region * ExcelExportTemplate - Excel Data Template *
        /// <summary>
        /// Excel Data Template
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string str = controller.Name;
            ExcelDraw.ExcelTrendGroup group;

            // Four groups in the same order as GetTrendDataItems. The first two pair a setting
            // series with a measured series for 243 and 246; the last two carry a single series
            // each for 244 and 245, with horizontalWidth 10.
            ExcelDraw.ExcelTrenditems[] tempItems = new ExcelDraw.ExcelTrenditems[4]
            {
                new ExcelDraw.ExcelTrenditems(
                    this.Res2Str("temper"),
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 243, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 243, false) ),
                new ExcelDraw.ExcelTrenditems(
                    this.Res2Str("humi"),
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 246, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 246, false) ),
                new ExcelDraw.ExcelTrenditems(
                    this.Res2Str("material_temper"), 244)
                {
                    horizontalWidth = 10
                },
                new ExcelDraw.ExcelTrenditems(
                    this.Res2Str("discharge_temper"), 245)
                    {
                        horizontalWidth = 10
                    }
            };

            group = new ExcelDraw.ExcelTrendGroup(str, tempItems);
            return group;
        }
        #endregion
        #endregion

        #region - Excel -
        #region * ExcelBaseLayoutForUC2013T2CQV20Daily *
        /// <summary>
        /// Draws the static frame of one controller's block. EPPlus GetAddress takes the row before
        /// the column, so the block is laid out sideways: rows 4 to 6 hold headings, columns datum
        /// to datum + 5 hold the six series columns, and each record gets its own row from 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForUC2013T2CQV20Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int y;
            string address = string.Empty;

            // Row 4, columns datum to datum + 5: a merged title cell holding the controller name.
            y = datum + 5;
            address = ExcelCellBase.GetAddress(4, datum, 4, y);
            ws.Cells[address].Merge = true;

            this.SetExcelText(ws, address, 10f, "", true, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelFontColor,
                ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            y = datum;
            y += 1;
            // Row 5, columns datum and datum + 1: the heading over the setting/measure pair of the
            // first series.
            address = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[address].Merge = true;

            this.SetExcelText(ws, address, 10f, "", false, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelFontColor,
                ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            int x = 5;
            y += 1;
            // Arguments are evaluated left to right, so the start column is datum + 2 and ++y
            // makes the end column datum + 3. y is left at datum + 3.
            address = ExcelCellBase.GetAddress(x, y, 5, ++y);
            ws.Cells[address].Merge = true;

            this.SetExcelText(ws, address, 10f, "", false, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelFontColor,
                ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            y += 1;
            // Column datum + 4 is merged across rows 5 and 6, because this series has no
            // setting/measure split.
            address = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[address].Merge = true;

            this.SetExcelText(ws, address, 10f, "", false, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelFontColor,
                ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출가스온도");

            // Sets the width of column y + 1, which is datum + 5 at this point.
            ws.Column(y + 1).Width = 6.63; // 49 pixel

            y += 1;
            // Column datum + 5 is merged across rows 5 and 6 for the last series. The width call
            // after it targets column datum + 6.
            address = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[address].Merge = true;

            this.SetExcelText(ws, address, 10f, "", false, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelFontColor,
                ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelCellColor12, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "품온온도");

            ws.Column(y + 1).Width = 6.63; // 49 pixel

            y = datum;
            // Row 6 gets alternating setting and measure labels in columns datum to datum + 3, and
            // each label is followed by a width of 6.63 for its own column.
            address = ExcelCellBase.GetAddress(6, y);
            this.SetExcelText(ws, address, 9f, "", false, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelFontColor,
                ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));

            ws.Column(y).Width = 6.63; // 49 pixel

            address = ExcelCellBase.GetAddress(6, ++y);
            this.SetExcelText(ws, address, 9f, "", false, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelFontColor,
                ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            ws.Column(y).Width = 6.63; // 49 pixel

            address = ExcelCellBase.GetAddress(6, ++y);
            this.SetExcelText(ws, address, 9f, "", false, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelFontColor,
                ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));

            ws.Column(y).Width = 6.63; // 49 pixel

            address = ExcelCellBase.GetAddress(6, ++y);
            this.SetExcelText(ws, address, 9f, "", false, ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelFontColor,
                ref XProtocol.ProcessProtocol.BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            ws.Column(y).Width = 6.63; // 49 pixel

            // The outer border runs from row 4 to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across columns datum to datum + 5.
            y = datum + 5;

            // 전체 외곽선 처리
            this.SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, y),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, y),
                ExcelBorderStyle.Thin);

            // Day, Setting, Measure 셀 외곽선 처리, Temper 셀 세로 라인 처리
            y = datum + 5;
            // Row 5 across the whole block gets thin top and bottom lines.
            address = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Setting, Measure 셀 가로 라인 처리
            y = datum;
            y += 3;
            // Row 6, columns datum to datum + 3, gets a thin bottom line under the setting/measure
            // labels.
            address = ExcelCellBase.GetAddress(6, datum, 6, y);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Temper 프린트 시, 내부 가로 라인 처리
            y = datum + 1;
            // Dotted left borders on columns datum + 1 and datum + 3, from row 6 down, split each
            // measure column from its setting column.
            address = ExcelCellBase.GetAddress(6, y, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            y += 2;
            address = ExcelCellBase.GetAddress(6, y, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Humi 프린트 시, 내부 가로 라인 처리
            y = datum + 2;
            // Thin left borders on columns datum + 2, datum + 4 and datum + 5, from row 5 down,
            // separate the four series.
            address = ExcelCellBase.GetAddress(5, y, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            y += 2;
            address = ExcelCellBase.GetAddress(5, y, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            y += 1;
            address = ExcelCellBase.GetAddress(5, y, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Day 셀 세로 라인 처리
            y = datum + 5;
            // Runs COUNT - 1 times, so every record row except the last gets a dotted bottom line.
            // The last row's bottom is covered by the outer border.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, y);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        #endregion

        #region * ExcelPrintDataForUC2013T2CQV20Daily *
        /// <summary>
        /// Fills one row per record, from row 7, into the columns the layout labelled. Each series
        /// is looked up by trend address; a missing key or a null array leaves its column blank,
        /// and only entries with bSet are written. Each array is indexed up to
        /// DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so a shorter array throws, which ExcelPrintData
        /// reports as false.
        /// </summary>
        private void ExcelPrintDataForUC2013T2CQV20Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int y;
            string address = string.Empty;
            LogValue[] log;

            // y is the measure column, paired with datum as the setting column of the first
            // series.
            y = datum;
            y += 1;

            #region - 고내1온도 -
            //from 243
            if (logValues.ContainsKey(243))
            {
                log = null;
                if (logValues.TryGetValue(243, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                // guide goes in the setting column and avg in the measure column
                                // of row i + 7.
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                this.SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, y);
                                this.SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion

            // Shifting the local datum by two moves to the second pair, columns datum + 2 and
            // datum + 3. The caller's datum is unaffected because it is passed by value.
            datum += 2;
            y = datum + 1;

            #region - 습도1 -
            if (logValues.ContainsKey(246))
            {
                log = null;
                if (logValues.TryGetValue(246, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                this.SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, y);
                                this.SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion

            // y now equals the original datum + 4, the column headed for 245. Single-series
            // columns print only avg.
            y += 1;

            #region - 토출가스온도 -
            if (logValues.ContainsKey(245))
            {
                log = null;
                if (logValues.TryGetValue(245, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, y);
                                this.SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion

            // The original datum + 5, the column headed for 244.
            y += 1;

            #region - 재 냉장온도 -
            if (logValues.ContainsKey(244))
            {
                log = null;
                if (logValues.TryGetValue(244, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, y);
                                this.SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
        #endregion

        #region - TrendPrint -
        #region * GetTrendDataItems - Trend Stamp List *
        /// <summary>
        /// Trend Stamp List
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for a null list. Otherwise the list is refilled with four labels whose
            // positions match the indices of GetTrendDataItemAddress.
            if (items == null) return -1;

            items.Clear();
            items.Add(this.Res2Str("temper"));
            items.Add(this.Res2Str("humi"));
            items.Add(this.Res2Str("material_temper"));
            items.Add(this.Res2Str("discharge_temper"));

            return items.Count();
        }
        #endregion

        #region * GetTrendDataItemAddress - Trend Stamp Address *
        /// <summary>
        /// Trend Stamp Address
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Returned unchanged for any index outside 0 to 3.
            ushort address = 0xffff;

            // Index order 243, 246, 244, 245 pairs with the labels temper, humi, material_temper
            // and discharge_temper in GetTrendDataItems.
            if (index == 0) address = 243;
            else if (index == 1) address = 246;
            else if (index == 2) address = 244;
            else if (index == 3) address = 245;

            return address;
        }
        #endregion
        #endregion

        #region - Polling -
        /// <summary>
        /// No Polling
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // This model supplies no polling requests: the count is -1, the request bytes are
            // null, and CheckRecvData returns false for every packet.
            return -1;
        }

        /// <summary>
        /// No Polling
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion

        #region - Print -
        /// <summary>
        /// 프린트 페이지 폭
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // The column widths in PrintLogData add up to exactly this width: 100 + 100 + 50 + 50
            // = 300.
            return 300;
        }

        /// <summary>
        /// Log Print
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        /// <param name="PageNo"></param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical layout: the title sits at 70 and is 30 tall, series headings are at 100,
            // setting/measure labels at 120, and record rows start at 140.
            int topOffset = 70;

            int width = this.GetPrintPageWidth();

            // title : Controller Name.
            DrawTextWithRect(controller.Name, g, this.mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            #region - draw item multiline text -
            // 고내1온도
            DrawTextWithRect(this.Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            // 습도
            DrawTextWithRect(this.Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            // 토출가스온도
            DrawTextWithRect(this.Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            // 품온온도
            DrawTextWithRect(this.Res2Str("material_temper"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            #endregion
            // In the headings, each paired series takes 100 wide and each single series takes 50.
            topOffset += 20;

            #region - draw item multiline text -
            // 설정
            DrawTextWithRect(this.Res2Str("setting"), g, this.mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            // 측정
            DrawTextWithRect(this.Res2Str("measure"), g, this.mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            // 설정
            DrawTextWithRect(this.Res2Str("setting"), g, this.mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            // 측정
            DrawTextWithRect(this.Res2Str("measure"), g, this.mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            // 측정
            DrawTextWithRect(this.Res2Str("measure"), g, this.mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);

            // 측정
            DrawTextWithRect(this.Res2Str("measure"), g, this.mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            #endregion
            topOffset += 20;

            // 고내 온도
            int saveOffset = topOffset;
            bool combinedCell = true;
            // combinedCell selects either a 100-wide setting-plus-measure cell or a 50-wide
            // measure-only cell. leftOffset advances by the same width, so the columns line up
            // with the headings at L, L + 100, L + 200 and L + 250.
            this.PrintLogDataItem(g, 243, logValues, leftOffset, topOffset, combinedCell, PageNo);
            leftOffset += combinedCell ? 100 : 50;
            // 습도
            combinedCell = true;
            this.PrintLogDataItem(g, 246, logValues, leftOffset, topOffset, combinedCell, PageNo);
            leftOffset += combinedCell ? 100 : 50;
            // 토출가스온도
            combinedCell = false;
            // The printed order is 245 then 244, matching the heading order of discharge_temper
            // then material_temper.
            this.PrintLogDataItem(g, 245, logValues, leftOffset, topOffset, combinedCell, PageNo);
            leftOffset += combinedCell ? 100 : 50;
            // 재냉장온도
            combinedCell = false;
            this.PrintLogDataItem(g, 244, logValues, leftOffset, topOffset, combinedCell, PageNo);
        }
        #endregion

        #region - DetailView -
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers receive a view whose UI is
            // already built.
            BaseDetailView view = new DV_UC2013T2CQV20(controller, controller.Name);
            view.InitializeUI();

            return view;
        }
        #endregion

        #region - MainMonitoringView -
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The placeholder value strings stay on the tile until UpdateUIForControllerItem
            // replaces them.
            return new ControllerItem(controller.ConverterID,
                controller.ID, controller.Name,
                this.Res2Str("temper"), "-0℃",
                this.Res2Str("humi"), "-0%",
                this.Res2Str("material_temper"), " - 0℃",
                this.Res2Str("discharge_temper"), "-0℃",
                4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // When there is no reply, only the item's own reset runs; the controller object is not
            // touched.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 컨트롤러아이템 UI 업데이트
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // The packet stores each reading high byte first, so the bytes are swapped into
            // tempBuf so that BitConverter, on a little-endian host, reads a signed 16-bit value
            // in tenths. For example, packet[89] = 0x00 and packet[90] = 0xEB give 235, shown as
            // 23.5℃; 0xFF and 0x9C give -100, shown as -10.0℃.
            byte[] tempBuf = new byte[2];
            tempBuf[0] = packet[90];
            tempBuf[1] = packet[89];
            short value = BitConverter.ToInt16(tempBuf, 0);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
            
            tempBuf[0] = packet[96];
            tempBuf[1] = packet[95];
            value = BitConverter.ToInt16(tempBuf, 0);
            item.Value2Current = string.Format("{0:F1}%", value * 0.1);

            // Value3 is read and shown only when packet[40] is non-zero. Otherwise it is hidden
            // and Value3Current keeps its previous text.
            if (packet[40] > 0)
            {
                item.IsShowValue3 = true;
                tempBuf[0] = packet[92];
                tempBuf[1] = packet[91];
                value = BitConverter.ToInt16(tempBuf, 0);
                item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
            }
            else
                item.IsShowValue3 = false;
            // Value4 follows the same rule, with packet[42] as its flag.
            if (packet[42] > 0)
            {
                item.IsShowValue4 = true;
                tempBuf[0] = packet[94];
                tempBuf[1] = packet[93];
                value = BitConverter.ToInt16(tempBuf, 0);
                item.Value4Current = string.Format("{0:F1}℃", value * 0.1);
            }
            else
                item.IsShowValue4 = false;
            
            // The running and warning flags come from the controller object, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Any packet that reaches this method marks the item as connected.
            item.IsConnected = true;
        }
        #endregion

        #region - FloorPlanView -
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Hands floor-plan drawing to the singleton of that FPP class, passing the same packet
            // through.
            XProtocol.FPPProcess.FPP_UCDDC201UC2013T2CQV2000001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region - method -
        public void RunControl(Controller controller, bool bRun)
        {
            // Passes address 241 and value 1, together with bRun, to XProtocolManager.ChangeBit,
            // along with the localized run_handling text and the "Run"/"Stop" strings.
            XProtocolManager.Instance().ChangeBit(controller, this.Res2Str("run_handling"), 241, (ushort)1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// NA.
        /// </summary>
        /// <param name="controller"></param>
        public void SetClock(Controller controller)
        {
            // Does nothing for this model.
            return;
        }
        #endregion
    }
}
