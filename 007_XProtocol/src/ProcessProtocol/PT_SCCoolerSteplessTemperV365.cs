/*
 * Implements the protocol handlers for one cooler controller type. The handlers turn register
 * writes into log messages and decode alarm bits and the run flag from a read packet. Four
 * temperature values are tracked from live data to the trend buffers, the Excel daily report,
 * printed pages and the quick-controller item, and each one keeps the same address from 251 to 254
 * at every stage. TrendDataLogging fills controller.loggingDataForStatus slots 0 to 3 on each
 * call. SummaryTrendData later turns those slots into trend items and clears them, so logging
 * calls must come before each summary. A single shared instance comes from Instance().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;

using Common;
using Util;

using System.Diagnostics;
using System.Windows;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol {
    #region PT_SCCoolerSteplessTemperV365 // SC_COOLER_STEPLESS_TEMPER_V365
    /// <summary>
    /// Declares no instance fields of its own; the methods work on the Controller, packet or
    /// buffers passed in, so the one instance from Instance() can serve every controller of this
    /// type.
    /// </summary>
    public class PT_SCCoolerSteplessTemperV365 : BaseProcessProtocolData, IProcessProtocolData {

        #region Singleton
        /// <summary>
        /// Marked volatile so a thread that sees a non-null reference in the unlocked check also
        /// sees a fully constructed object.
        /// </summary>
        private static volatile PT_SCCoolerSteplessTemperV365 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both passed the outer check from each constructing an
        /// instance.
        /// </summary>
        public static PT_SCCoolerSteplessTemperV365 Instance() {
            if (_instance == null) {
                lock (syncRoot) {
                    if (_instance == null)
                        _instance = new PT_SCCoolerSteplessTemperV365();
                }
            }
            return _instance;
        }
        #endregion

        #region Event
        /// <summary>
        /// 제어에 의한 데이터 로깅 메시지 생성
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value) {
            // Stays empty for any address not listed below (for example 206, 231 or 242), so
            // callers get "" for unhandled writes.
            String retString = String.Empty;
            switch (address) {
                /** 응축온도 ~ 수단 유입온도 INT*/
                case 200: // 응축온도 기준
                case 201:
                case 202:
                case 203:
                case 204:
                case 205: // 응축 유입온도
                case 207:
                case 208:
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                case 214:
                case 215:
                case 216:
                case 217: // 수단 유입온도 기준
                    // Numeric settings are written as item name, the "changed" resource text, then
                    // the raw value and unit with no space, e.g. value 35 with unit "℃" ends in ":
                    // 35℃".
                    retString = String.Format("{0} {1} : {2}{3}", 
                        itemName, Res2Str("changed"), value, itemUnit);
                    break;

                /** 운전 SET INT */
                case 226: // 유량 저 성능 운전
                case 227:
                case 228:
                case 229:
                case 230: // 추기 제어 온도
                case 232:
                case 233:
                case 234:
                case 235: // 과냉각 온도 기준
                case 237: // 예비기 운전 온도 편차
                    // Same format as the temperature block above; the value is printed as
                    // received, with no scaling.
                    retString = String.Format("{0} {1} : {2}{3}",
                        itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Also uses the plain numeric format; it is a separate case only by grouping.
                case 240: // 유량 초기 운전 시간
                    retString = String.Format("{0} {1} : {2}{3}",
                        itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 241: // 극저부하 운전 제어
                    // A value of 0 prints the "unused" label with no unit; any other value, e.g.
                    // 5, is printed as a number with the unit.
                    if (value == 0)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retString = String.Format("{0} {1} : {2}{3}",
                        itemName, Res2Str("changed"), value, itemUnit);
                    break;

                /** 운전 셋팅 BIT */
                case 218: // 기존 운전 방법
                    // Bit settings map 0 to the first label and any nonzero value to the second;
                    // here the word 변경 is a literal rather than the "changed" resource.
                    retString = String.Format("{0} 변경 : {1}", itemName,
                        (value == 0) ? Res2Str("auto") : Res2Str("manual"));
                    break;
                case 219: // 추기 제어 온도 센서 선택
                    retString = String.Format("{0} 변경 : {1}", itemName,
                        (value == 0) ? Res2Str("inlet_temper") : Res2Str("outlet_temper"));
                    break;
                case 238: // 유량 초기 운전 모드
                    retString = String.Format("{0} 변경 : {1}", itemName,
                        (value == 0) ? Res2Str("on_on_off") : Res2Str("on_on_on"));
                    break;
                // These two addresses share the same unused/used label pair.
                case 236: // 유량 초기 운전 수동/자동
                case 239: // 극저부하 운전 수동/자동
                    retString = String.Format("{0} 변경 : {1}", itemName,
                        (value == 0) ? Res2Str("unused") : Res2Str("used"));
                    break;
                case 244: // 유압/저압 방식 선택
                    retString = String.Format("{0} 변경 : {1}", itemName,
                        (value == 0) ? Res2Str("oil_dp") : Res2Str("rp"));
                    break;
                case 257: // 냉각 장치 종류 선택
                    retString = String.Format("{0} 변경 : {1}", itemName,
                        (value == 0) ?Res2Str("unit_cooler") : Res2Str("chiller"));
                    break;
            }

            return retString;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// 경고 정보
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data">read data packet만 입력</param>
        /// <param name="items">경고/에러 정보를 받아오는 매개변수</param>
        /// <returns>경고/에러 항목의 개수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items) {
            // A null dictionary returns -1, which callers can tell apart from 0 (no alarms).
            if (items == null) return -1;

            // Cleared first so the caller's dictionary holds only the alarms of this packet.
            items.Clear();
            // The byte one past the position CalAddress gives for address 246 holds the bits for
            // keys 0 to 7, and the byte before it holds keys 8 to 15; each key is its bit
            // position, so 0x04 here gives key 2 and 0x04 in the other byte gives key 10.
            int pos = CalAddress.mGetConverterAddressPos(246) + 1;
            if ((data[pos] & 0x01) > 0)
                items.Add(0, Res2Str("hp_alarm"));
            if ((data[pos] & 0x02) > 0)
                items.Add(1, Res2Str("comp_overcurrent"));
            if ((data[pos] & 0x04) > 0)
                items.Add(2, Res2Str("condenser_fan_alarm"));
            if ((data[pos] & 0x08) > 0)
                items.Add(3, Res2Str("oil_circulation_alarm"));
            if ((data[pos] & 0x10) > 0)
                items.Add(4, Res2Str("oil_level_alarm"));
            if ((data[pos] & 0x20) > 0)
                items.Add(5, Res2Str("lp_alarm"));
            if ((data[pos] & 0x40) > 0)
                items.Add(6, Res2Str("inlet_temper_sensor"));
            if ((data[pos] & 0x80) > 0)
                items.Add(7, Res2Str("discharge_temper_sensor"));

            // Steps back one byte to read the second group of alarm bits.
            pos--;

            if ((data[pos] & 0x01) > 0)
                items.Add(8, Res2Str("discharge_temper_overheat"));
            if ((data[pos] & 0x02) > 0)
                items.Add(9, Res2Str("air_blower_overcurrent"));
            if ((data[pos] & 0x04) > 0)
                items.Add(10, Res2Str("supercooling_sensor"));
            if ((data[pos] & 0x08) > 0)
                items.Add(11, Res2Str("supercooling_temper_alarm"));
            // This alarm is labelled with the literal text "INT" rather than a resource string.
            if ((data[pos] & 0x10) > 0) // INT
                items.Add(12, "INT");
            // Bit 0x20 gives key 13 in both branches; the byte at fixed index 92 (read directly,
            // not through CalAddress) only chooses the label, oil_dp when it is 0 and rp
            // otherwise.
            if (data[92] == 0) { // Oil dP
                if ((data[pos] & 0x20) > 0) {
                    items.Add(13, Res2Str("oil_dp"));
                }
            } else { // Rp
                if ((data[pos] & 0x20) > 0) {
                    items.Add(13, Res2Str("rp"));
                }
            }

            if ((data[pos] & 0x40) > 0)
                items.Add(14, Res2Str("outlet_temper_sensor"));
            if ((data[pos] & 0x80) > 0)
                items.Add(15, Res2Str("water_flow"));

            // Each key is added at most once, so the count equals the number of set bits across
            // both bytes, from 0 to 16.
            return items.Count();
        }

        /// <summary>
        /// 장치의 운전 여부를 반환
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data">read data packet만 입력</param>
        /// <returns>
        /// True : 운전중
        /// False : 운전중이 아님 
        /// </returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data) {
            // Only bit 0 of byte 94 decides the running state; the other bits of that byte are
            // ignored.
            if ((data[94] & (byte)0x01) > 0) return true;

            return false;
        }

        /// <summary>
        /// 장치의 경고, 에러 여부를 반환
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data">read data packet만 입력</param>
        /// <returns>
        /// True : 알람 발생 중
        /// False : 알람 없음
        /// </returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data) {
            // Tests the four raw bytes at 95 to 98 directly, so any nonzero bit there counts as an
            // alarm, whether or not CheckWarningData has a label for it.
            if (data[95] > 0 || data[96] > 0 ||
                data[97] > 0 || data[98] > 0) return true;
            return false;
        }

        /// <summary>
        /// Trend Data를 Logging한다.
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller) {
            // Raw values are scaled by 0.1, e.g. 235 becomes 23.5; recent_data 51 to 54 feed slots
            // 0 to 3, which SummaryTrendData reports as items 251 to 254.
            double dVal = controller.recent_data[51] * 0.1;

            // The first sample after a reset seeds max, min and sum, so leftover values from an
            // earlier period are never compared against.
            if (controller.loggingDataForStatus[0].count == 0) {
                controller.loggingDataForStatus[0].max = dVal;
                controller.loggingDataForStatus[0].min = dVal;
                controller.loggingDataForStatus[0].sum = dVal;
            } else {
                if (dVal > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = dVal;
                if (dVal < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = dVal;
                controller.loggingDataForStatus[0].sum += dVal;
            }
            // Counted in both branches, so the average in SummaryTrendData is sum divided by the
            // number of samples.
            controller.loggingDataForStatus[0].count++;

            dVal = controller.recent_data[52] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0) {
                controller.loggingDataForStatus[1].max = dVal;
                controller.loggingDataForStatus[1].min = dVal;
                controller.loggingDataForStatus[1].sum = dVal;
            } else {
                if (dVal > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = dVal;
                if (dVal < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = dVal;
                controller.loggingDataForStatus[1].sum += dVal;
            }
            controller.loggingDataForStatus[1].count++;

            dVal = controller.recent_data[53] * 0.1;
            if (controller.loggingDataForStatus[2].count == 0) {
                controller.loggingDataForStatus[2].max = dVal;
                controller.loggingDataForStatus[2].min = dVal;
                controller.loggingDataForStatus[2].sum = dVal;
            } else {
                if (dVal > controller.loggingDataForStatus[2].max)
                    controller.loggingDataForStatus[2].max = dVal;
                if (dVal < controller.loggingDataForStatus[2].min)
                    controller.loggingDataForStatus[2].min = dVal;
                controller.loggingDataForStatus[2].sum += dVal;
            }
            controller.loggingDataForStatus[2].count++;

            // The fourth value is collected only while recent_data[39] is above 0; otherwise its
            // count drops to 0, so the next qualifying sample reseeds the slot, and if the last
            // call before a summary took this branch, item 254 is left out of that summary.
            if (controller.recent_data[39] > 0) {
                dVal = controller.recent_data[54] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0) {
                    controller.loggingDataForStatus[3].max = dVal;
                    controller.loggingDataForStatus[3].min = dVal;
                    controller.loggingDataForStatus[3].sum = dVal;
                } else {
                    if (dVal > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = dVal;
                    if (dVal < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = dVal;
                    controller.loggingDataForStatus[3].sum += dVal;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else controller.loggingDataForStatus[3].count = 0;
        }

        /// <summary>
        /// 데이터를 요약하여 반환한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Controller controller) {
            // Reused across all four slots; each slot overwrites them before adding its item.
            double max = 0, min = 0, avg = 0;
            TrendLogItems retB = new TrendLogItems(controller);

            int i = 0;
            // Slots with no samples are skipped, which avoids dividing by zero and adds no item
            // for that address; e.g. sum 70.5 over count 3 gives an average of 23.5.
            if (controller.loggingDataForStatus[i].count > 0) {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                // Argument order is max, then avg, then min, each rounded to one decimal.
                retB.AddTrendItem(251, max, avg, min, 0, false);
            }

            i++;
            if (controller.loggingDataForStatus[i].count > 0) {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                retB.AddTrendItem(252, max, avg, min, 0, false);
            }

            i++;
            if (controller.loggingDataForStatus[i].count > 0) {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                retB.AddTrendItem(253, max, avg, min, 0, false);
            }


            i++;
            if (controller.loggingDataForStatus[i].count > 0) {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                retB.AddTrendItem(254, max, avg, min, 0, false);
            }


            // After the items are built, the buffers are cleared through the controller and the
            // logging start time is set to now, so the next summary covers only samples logged
            // after this point.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return retB;
        }

        /// <summary>
        /// 엑셀 보고서에 로깅 데이터를 출력한다.
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller,
            Dictionary<UInt16, LogValue[]> log) {
            try {
                // datum is a column here: each controller uses four columns starting at datum, and
                // datum advances by 4 only when layout and values are both written without an
                // exception.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);

                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 4;
            }
            catch { return false; }

            return true;
        }

        /// <summary>
        /// Trend 데이터 엑셀 출력시, 해당 제어기로 식별되는 열을 반환
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller) {
            // Column labels and addresses follow the same order as GetTrendDataItems,
            // GetTrendDataItemAddress and SummaryTrendData.
            ExcelDraw.ExcelTrendGroup retE = new ExcelDraw.ExcelTrendGroup(controller.Name,
                new ExcelDraw.ExcelTrenditems(Res2Str("inlet_temper"), 251) { horizontalWidth = 10d },
                new ExcelDraw.ExcelTrenditems(Res2Str("discharge_temper"), 252) { horizontalWidth = 10d },
                new ExcelDraw.ExcelTrenditems(Res2Str("outlet_temper"), 253) { horizontalWidth = 10d },
                new ExcelDraw.ExcelTrenditems(Res2Str("supercooling_temper"), 254) { horizontalWidth = 10d });

            return retE;
        }
        #endregion

        #region Local Excel Process Methods
        /// <summary>
        /// EPPlus GetAddress takes row first, so datum and edRow are columns. Row 4 is merged
        /// across columns datum to datum+3 for the controller name, rows 5 and 6 are merged in each
        /// of those columns for the four labels, and records run from row 7 down; e.g. datum 8 puts
        /// the name across row 4, columns 8 to 11.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, String controllerName) {
            if (ws == null) return;

            int edRow = 0;
            string address = string.Empty;

            edRow = datum + 3;
            address = ExcelCellBase.GetAddress(4, datum, 4, edRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                controllerName);

            edRow = datum;
            address = ExcelCellBase.GetAddress(5, datum, 6, edRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("inlet_temper"));

            edRow = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum + 1, 6, edRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));

            edRow = datum + 2;
            address = ExcelCellBase.GetAddress(5, datum + 2, 6, edRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("outlet_temper"));

            edRow = datum + 3;
            address = ExcelCellBase.GetAddress(5, datum + 3, 6, edRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("supercooling_temper"));

            edRow = datum + 3;
            // Passes the corner cells of the block from row 4 to row
            // DAILY_REPORT_TOTAL_RECORD_COUNT + 6 across the four columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, edRow),
                ExcelCellBase.GetAddress(DAILY_REPORT_TOTAL_RECORD_COUNT + 6, datum),
                ExcelCellBase.GetAddress(DAILY_REPORT_TOTAL_RECORD_COUNT + 6, edRow), ExcelBorderStyle.Thin);

            edRow = datum + 3;
            // Row 5 of the block gets thin top and bottom edges under the name row.
            address = ExcelCellBase.GetAddress(5, datum, 5, edRow);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            edRow = datum;
            edRow += 3;
            // Row 6 gets a thin bottom edge, closing the label area above the records.
            address = ExcelCellBase.GetAddress(6, datum, 6, edRow);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Thin lines on both sides of column datum+1 and on the right of column datum+2, down
            // to the last record row, separate the four value columns.
            address = ExcelCellBase.GetAddress(5, datum + 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 1);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(5, datum + 2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 2);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            edRow = datum + 3;
            // Dotted lines go under each record row except the last, whose bottom edge is drawn by
            // the surrounding border.
            for (int d = 0; d < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; d++) {
                address = ExcelCellBase.GetAddress(7 + d, datum, 7 + d, edRow);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// For addresses 251 to 254 in columns datum to datum+3, writes the avg of each record d
        /// into row 7+d when its bSet flag is true; the array needs at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries, otherwise the index exception reaches
        /// ExcelPrintData's catch and it returns false.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues) {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string address = string.Empty;
            row = datum;
            LogValue[] resultLogVal;
            // A missing address or a null array leaves that column blank.
            if (logValues.ContainsKey(251)) {
                resultLogVal = null;
                if (logValues.TryGetValue(251, out resultLogVal)) {
                    if (resultLogVal != null) {
                        for (int d = 0; d < DAILY_REPORT_TOTAL_RECORD_COUNT; d++) {
                            if (resultLogVal[d].bSet) {
                                address = ExcelCellBase.GetAddress(7 + d, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, resultLogVal[d].avg);
                            }
                        }
                    }
                }
            }
            // The column moves on whether or not values were written, so each address keeps its
            // fixed column.
            row++;
            if (logValues.ContainsKey(252)) {
                resultLogVal = null;
                if (logValues.TryGetValue(252, out resultLogVal)) {
                    if (resultLogVal != null) {
                        for (int d = 0; d < DAILY_REPORT_TOTAL_RECORD_COUNT; d++) {
                            if (resultLogVal[d].bSet) {
                                address = ExcelCellBase.GetAddress(7 + d, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, resultLogVal[d].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(253)) {
                resultLogVal = null;
                if (logValues.TryGetValue(253, out resultLogVal)) {
                    if (resultLogVal != null) {
                        for (int d = 0; d < DAILY_REPORT_TOTAL_RECORD_COUNT; d++) {
                            if (resultLogVal[d].bSet) {
                                address = ExcelCellBase.GetAddress(7 + d, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, resultLogVal[d].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(254)) {
                resultLogVal = null;
                if (logValues.TryGetValue(254, out resultLogVal)) {
                    if (resultLogVal != null) {
                        for (int d = 0; d < DAILY_REPORT_TOTAL_RECORD_COUNT; d++) {
                            if (resultLogVal[d].bSet) {
                                address = ExcelCellBase.GetAddress(7 + d, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, resultLogVal[d].avg);
                            }
                        }
                    }
                }
            }

        }
        #endregion

        #region Trend Chart에 사용될 항목및 주소를 반환
        /// <summary>
        /// 지시계에 보여질 Data에 대한 항목을 반환
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items"></param>
        /// <returns>Item의 개수</returns>
        public int GetTrendDataItems(Controller controller, List<string> items) {
            // A null list returns -1; the order of the four labels matches indices 0 to 3 of
            // GetTrendDataItemAddress.
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("inlet_temper"));
            items.Add(Res2Str("discharge_temper"));
            items.Add(Res2Str("outlet_temper"));
            items.Add(Res2Str("supercooling_temper"));

            return items.Count();
        }

        /// <summary>
        /// 항목별 주소 차이를 반환
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public UInt16 GetTrendDataItemAddress(int index) {
            // Indices 0 to 3 map to addresses 251 to 254; any other index returns 0xFFFF.
            switch (index) {
                case 0: return 251;
                case 1: return 252;
                case 2: return 253;
                case 3: return 254;
            }
            return 0xFFFF;
        }
        #endregion

        #region 모니터링에 대한 요청 개수 및 데이터를 반환
        /// <summary>
        /// 모니터링 요청 개수를 반환한다.
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount() {
            // Returns -1, and GetPollingData returns null for any id and index, so this class
            // builds no polling request.
            return -1;
        }

        /// <summary>
        /// 모니터링 요청 패킷을 제조한다.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index) {
            return null;
        }

        /// <summary>
        /// 수신된 전문의 이상 유무를 판단
        /// </summary>
        /// <param name="packet">수신된 패킷</param>
        /// <param name="length">길이</param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length) {
            // Ignores packet and length, so every received frame is reported as normal.
            return false; // true : 전문이상, false : 전문정상
        }
        #endregion

        #region Print Log Data
        /// <summary>
        /// Matches the four 50-wide columns that PrintLogData draws.
        /// </summary>
        public int GetPrintPageWidth() {
            return 200;
        }

        /// <summary>
        /// Draws the controller name across the full width at 30 high, then a label row and a
        /// "measure" row, each 20 high, in columns at offsets 0, 50, 100 and 150.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller,
            Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo) {
            int topOffset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset,
                width, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("inlet_temper"), g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + (50), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("outlet_temper"), g, mNormalFont, leftOffset + (100), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("supercooling_temper"), g, mNormalFont, leftOffset + (150), topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (100), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (150), topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int rowTopOffset = topOffset;

            // shortenUnit is false at every call here, so each item column moves leftOffset on by
            // 50, matching the header columns.
            bool shortenUnit = false; // 단위가 2글자인 경우 false (CMFAN, ACDC), 4글자인 경우 true (COOLER)
            PrintLogDataItem(g, 251, logValues, leftOffset,
                topOffset, shortenUnit, PageNo);
            leftOffset += shortenUnit ? 100 : 50;
            shortenUnit = false;
            PrintLogDataItem(g, 252, logValues, leftOffset,
                topOffset, shortenUnit, PageNo);
            leftOffset += shortenUnit ? 100 : 50;
            shortenUnit = false;
            PrintLogDataItem(g, 253, logValues, leftOffset,
                topOffset, shortenUnit, PageNo);
            leftOffset += shortenUnit ? 100 : 50;
            shortenUnit = false;
            PrintLogDataItem(g, 254, logValues, leftOffset,
                topOffset, shortenUnit, PageNo);
        }
        #endregion

        #region Control Custom (QuickController용)
        /// <summary>
        /// The view's UI is initialized here, before it is returned to the caller.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller) {
            BaseDetailView bdv = new DV_SCCoolerSteplessTemperatureV365(controller, controller.Name);
            bdv.InitializeUI();

            return bdv;
        }

        public ControllerItem GetControllerItem( Controller controller ) {
            // The four value slots show "-0℃" until UpdateUIForControllerItem writes real
            // readings.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str( "inlet_temper" ), "-0℃",
                Res2Str( "discharge_temper" ), "-0℃",
                Res2Str( "outlet_temper" ), "-0℃",
                Res2Str( "supercooling_temper" ), "-0℃",
                4, false, false, false );
        }

        public void NoReplyForControllerItem( ControllerItem item, Controller controller ) {
            // With no reply, the item resets its own display through InitDataForNoReply.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem( ControllerItem item, Controller controller, byte[] packet ) {
            byte[] intArray = new byte[2];

            // Read as a signed 16-bit value, scaled by 0.1 and shown with one decimal, so raw -35
            // shows as "-3.5℃".
            short ret = CalAddress.mGetConverterAddrToInt16(packet, 251);
            item.Value1Current = string.Format( "{0:F1}℃", ret * 0.1 );

            ret = CalAddress.mGetConverterAddrToInt16(packet, 252);
            item.Value2Current = string.Format( "{0:F1}℃", ret * 0.1 );

            ret = CalAddress.mGetConverterAddrToInt16(packet, 253);
            item.Value3Current = string.Format( "{0:F1}℃", ret * 0.1 );

            // The fourth value is shown only when byte 82 is nonzero; otherwise it is hidden and
            // Value4Current keeps whatever it held before.
            if ( packet[82] > 0 ) //SUB USAGE
            {
                item.IsShowValue4 = true;
                ret = CalAddress.mGetConverterAddrToInt16(packet, 254);
                item.Value4Current = string.Format( "{0:F1}℃", ret * 0.1 );
            } else
                item.IsShowValue4 = false;

            // The running and warning flags come from the controller's properties rather than from
            // this packet; IsConnected is set because a packet was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel( FloorPlanPanel panel, Controller controller, byte[] packet ) {
            // Floor plan updates are handed to the FPP_SCDDC400STEPLESSPRV321001 instance.
            FPP_SCDDC400STEPLESSPRV321001.Instance.UpdateFPP( panel, controller, packet );
        }

        public void RunControl( Controller controller, bool bRun ) {
            // Forwards to XProtocolManager.ChangeBit with address 245, the value 1 and bRun, along
            // with the "Run" and "Stop" strings.
            XProtocolManager.Instance().ChangeBit( controller, Res2Str( "run_handling" ), 245, 1, bRun, "Run", "Stop" );
        }
        #endregion

        /// <summary>
        /// Does nothing for this controller type.
        /// </summary>
        public void SetClock(Common.Controller controller) {

        }
    }
    #endregion
}
