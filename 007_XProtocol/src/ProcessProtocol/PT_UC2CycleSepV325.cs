/*
 * Implements one controller protocol by turning written setpoint addresses into change-log text,
 * decoding run, defrost and alarm bits from status bytes, building the monitoring tile and detail
 * view, and sending run and clock commands. Callers share one instance obtained through
 * Instance(). Trend data follows a fixed path: TrendDataLogging folds each recent_data[55] sample
 * at 0.1 scale into loggingDataForStatus[0], SummaryTrendData turns that accumulator into a trend
 * item under key 255 and resets it, and the Excel, chart and print routines read logged values
 * back under the same key 255. ICT export builds records from the controller's recent data plus
 * the "stall_type" entry that the additional-data methods keep in additional_List.
 */
#region NAMESPACES
using System;
using System.Collections.Generic;
using System.Linq;

using Util;
using Common;
using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;

using XProtocol.DetailView;
#endregion

//class header====================================
namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// UC-2 사이클세퍼레이터 프로토콜
    /// </summary>
    public class PT_UC2CycleSepV325 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region SINGLETONE==============================
        /// <summary>
        /// Marked volatile so a thread that skips the lock in Instance() after the first null check
        /// still sees the instance fully constructed.
        /// </summary>
        private static volatile PT_UC2CycleSepV325 _instance = null;
        /// <summary>
        /// Lock object that serialises only the creation of the shared instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// 현재 인스턴스를 구한다.
        /// </summary>
        public static PT_UC2CycleSepV325 Instance()
        {
            // The first check lets callers skip the lock once the instance exists.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock so two threads that both passed the outer
                    // check still create only one instance.
                    if (_instance == null) _instance = new PT_UC2CycleSepV325();
                }
            }

            return _instance;
        }
        #endregion

        #region INTERFACE EXPORTER======================
        /// <summary>
        /// 컨트롤러가 가진 일련의 데이터에 대하여 설정하거나 변경하는 경우 원본 데이터(data)와
        /// 설정하거나 변경한 데이터(changed)
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for reserved addresses and for any address not listed, so callers get ""
            // rather than a message in those cases.
            string result = string.Empty;

            switch (address)
            {
                #region SP
                // Plain numeric setpoints are formatted as name, the changed text, then value and
                // unit; for example value 3.5 with unit "℃" ends in ": 3.5℃".
                case 200:
                case 201:
                case 227:
                case 228:
                case 230:
                case 231:
                case 234:
                case 235:
                case 236:
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion
                #region SP2
                // For these setpoints zero means the function is off, so 0 is shown as the unused
                // text instead of "0" plus the unit.
                case 202:
                case 203:
                case 204:
                case 208:
                case 209:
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
                case 295:
                case 296:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion
                #region MAN_AUTO
                // Only 0 maps to manual; every other value, including negatives, is reported as
                // auto.
                case 205:
                    result = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                #endregion
                #region USED_UNUSED_W_LP
                // Three cases: -1 is shown as the fixed "LP" label, 0 as unused, and any other
                // value as a number with its unit.
                case 210:
                    if (value == -1) result = string.Format("{0} 변경 : LP", itemName);
                    else if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion
                #region USED_UNUSED
                // 0 maps to the stop text and every other value to the run text.
                case 211:
                case 212:
                    result = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("stop") : Res2Str("run"));
                    break;
                #endregion
                #region DEF_DUAL
                // 0 selects the first fixed Korean label and any non-zero value the second.
                case 213:
                    result = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "편차" : "듀얼");
                    break;
                #endregion
                #region SIM_SEQ
                // 0 gives a fixed Korean label, 1 sequential switching, and every other value, not
                // only 2, simultaneous start.
                case 214: //시뮬레이션/적산교번(운전방식)
                    result = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "적산교번" : (value == 1 ? Res2Str("sequencial_switching") : Res2Str("simultaneous_start")));
                    break;
                #endregion
                #region DEF_TYPE
                // Codes 0 to 3 each have a label; any other value is reported as "unknown".
                case 224:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) result = string.Format("{0} 변경 : 히터", itemName);
                    else if (value == 2) result = string.Format("{0} 변경 : 자연", itemName);
                    else if (value == 3) result = string.Format("{0} 변경 : 핫가스", itemName);
                    else result = string.Format("{0} 변경 : unknown", itemName);
                    break;
                #endregion
                #region DEF_START
                // Codes 0 to 4 each have a label, with "unknown" for anything else.
                case 225:
                    if (value == 0) result = string.Format("{0} 변경 : 시간", itemName);
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) result = string.Format("{0} 변경 : 주기온도", itemName);
                    else if (value == 3) result = string.Format("{0} 변경 : 콤프적산", itemName);
                    else if (value == 4) result = string.Format("{0} 변경 : 입력", itemName);
                    else result = string.Format("{0} 변경 : unknown", itemName);
                    break;
                #endregion
                #region DEF_END
                // Codes 0 to 3 each have a label, with "unknown" for anything else.
                case 226:
                    if (value == 0) result = string.Format("{0} 변경 : 시간", itemName);
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) result = string.Format("{0} 변경 : 시간온도", itemName);
                    else if (value == 3) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else result = string.Format("{0} 변경 : unknown", itemName);
                    break;
                #endregion
                #region DEF_TEMPER_2
                // 0 gives a fixed Korean label; any non-zero value gives the used text.
                case 229:
                    result = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "사용안함" : Res2Str("used"));
                    break;
                #endregion
                #region UNNUSED_SP
                // The double -50.1 marks unused, matching at 0.1 scale the raw -501 that
                // UpdateUIForControllerItem checks at the same addresses 237 and 238; the
                // comparison is exact equality, so a value that differs in its last bits prints as
                // a number.
                case 237:
                case 238:
                    if (value == -50.1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion
                #region ALL_EXCEPT
                // 0 selects the first fixed label and any other value the second.
                case 262:
                    result = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "전체정지" : "개벌졍지");
                    break;
                #endregion
                #region AIR_BLOW_TIME
                // Codes 0, 1 and 2 map to the labels 32, 64 and 128 counts; other codes give
                // "unknown".
                case 263:
                    if (value == 0) result = string.Format("{0} 변경 : 32회", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : 64회", itemName);
                    else if (value == 2) result = string.Format("{0} 변경 : 128회", itemName);
                    else result = string.Format("{0} 변경 : unknown", itemName);
                    break;
                #endregion
                #region FANCTRL
                // Only codes 0, 1 and 2 produce text; any other value matches no branch and leaves
                // the result empty.
                case 285:
                case 286:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                #endregion 
                #region MISC
                // These are always printed as number plus unit, with no special meaning for zero.
                case 287:
                case 288:
                case 289:
                case 290:
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion
                #region RESERVED
                // Reserved addresses are accepted but produce no message, the same empty result as
                // an unlisted address.
                case 206:
                    break;
                case 207:
                    break;
                case 215:
                    break;
                case 240:
                    break;
                case 241:
                    break;
                case 242:
                    break;
                case 243:
                    break;
                case 244:
                    break;
                case 245:
                    break;
                case 246:
                    break;
                case 247:
                    break;
                case 248:
                    break;
                case 249:
                    break;
                case 250:
                    break;
                case 251:
                    break;
                case 252:
                    break;
                case 253:
                    break;
                case 254:
                    break;
                case 255:
                    break;
                case 256:
                    break;
                case 257:
                    break;
                case 258:
                    break;
                case 259:
                    break;
                case 260:
                    break;
                case 261:
                    break;
                case 291:
                    break;
                case 292:
                    break;
                case 293:
                    break;
                case 294:
                    break;
                    #endregion
            }

            return result;
        }

        /// <summary>
        /// 경보 데이터 확인
        /// </summary>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1, which callers can tell apart from 0 active alarms.
            if (items == null) return -1;

            // Cleared first so the list holds only alarms from this data block and the keys added
            // below cannot collide with old entries.
            items.Clear();
            // Byte 94 carries eight alarm flags, bit n mapping to key n; for example 0x05 sets
            // bits 0 and 2 and adds keys 0 and 2.
            ushort warning_addr = 94;
            byte[] arrByte = data;
            if ((arrByte[warning_addr] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((arrByte[warning_addr] & 0x02) > 0) items.Add(1, "콤프1경보");
            if ((arrByte[warning_addr] & 0x04) > 0) items.Add(2, "콤프2경보");
            if ((arrByte[warning_addr] & 0x08) > 0) items.Add(3, "LP1경보");
            if ((arrByte[warning_addr] & 0x10) > 0) items.Add(4, "LP2경보");
            if ((arrByte[warning_addr] & 0x20) > 0) items.Add(5, Res2Str("alarm_rp"));
            if ((arrByte[warning_addr] & 0x40) > 0) items.Add(6, Res2Str("defrost_alarm"));
            if ((arrByte[warning_addr] & 0x80) > 0) items.Add(7, Res2Str("indoor_temp_sensor_alarm"));

            // Byte 93 supplies keys 8 to 12 from bits 0 to 4; bits 5 to 7 add no entry here.
            warning_addr = 93;
            arrByte = data;
            if ((arrByte[warning_addr] & 0x01) > 0) items.Add(8, Res2Str("defrost_temper_sensor_alarm"));
            if ((arrByte[warning_addr] & 0x02) > 0) items.Add(9, Res2Str("alarm_high_temper"));
            if ((arrByte[warning_addr] & 0x04) > 0) items.Add(10, Res2Str("alarm_low_temper"));
            if ((arrByte[warning_addr] & 0x08) > 0) items.Add(11, "LP1불안정경보");
            if ((arrByte[warning_addr] & 0x10) > 0) items.Add(12, "LP2불안정경보");

            // The result is the number of active alarms found in the two bytes.
            return items.Count();
        }

        /// <summary>
        /// 동작 여부 확인
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Bit 0 of status byte 92 is the run flag; UpdateUIForControllerItem reads bit 1 of
            // the same byte as the defrost flag.
            if ((data[92] & 0x01) > 0) return true;
            else return false;
        }

        /// <summary>
        /// 경보 여부 확인
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any set bit in either alarm byte counts as a warning, without decoding which alarm
            // it is.
            if (data[93] > 0 || data[94] > 0) return true;
            else return false;
        }

        /// <summary>
        /// 트랜드 데이터 기록
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // The measured value is stored as tenths, so a raw 235 becomes 23.5.
            double value = controller.recent_data[55] * 0.1;
            // On the first sample of an interval, max, min and sum are seeded from that sample so
            // that values left from an earlier interval are not compared against.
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
            // The count is the divisor SummaryTrendData uses for the average and also tells it
            // whether any sample arrived.
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// 트랜드 데이터 요약
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These zeros are used only if no sample was logged, and in that case no trend item is
            // added.
            double max_value = 0;
            double min_value = 0;
            double avg_value = 0;
            TrendLogItems trendLogItems = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max_value = controller.loggingDataForStatus[0].max;
                max_value = System.Math.Round(max_value, 1);
                min_value = controller.loggingDataForStatus[0].min;
                min_value = System.Math.Round(min_value, 1);
                // The average is sum divided by count and then rounded to one decimal; for example
                // sum 70.5 over count 3 gives 23.5.
                avg_value = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg_value = System.Math.Round(avg_value, 1);

                // Key 255 is the same key used by ExcelExportTemplate, GetTrendDataItemAddress and
                // the report printers; recent_data[0] at 0.1 scale is passed alongside max, avg
                // and min.
                trendLogItems.AddTrendItem(255, max_value, avg_value, min_value, controller.recent_data[0] * 0.1, true);
            }
            // The buffer is reset and the interval start time restamped even when there were no
            // samples, so each call begins a new summary window.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }
        #endregion

        #region PRINT===================================
        /// <summary>
        /// The controller's block is two worksheet columns wide starting at column datum, so datum
        /// advances by 2 to place the next controller beside it.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUC2CycleSepV30Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC2CycleSepV30Daily(worksheet, datum, log);
                datum += 2;
            }
            catch { return false; }
            return true;
        }

        /// <summary>
        /// 트랜드 출력 양식 생성
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // One group headed by the temperature text, with two items on address 255 that differ
            // only in their boolean flag.
            ExcelDraw.ExcelTrendGroup trendgroup = new ExcelDraw.ExcelTrendGroup(controller.Name,
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[]
                {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 255, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 255, false),
                })
            );
            return trendgroup;
        }

        /// <summary>
        /// EPPlus GetAddress takes row before column, so datum is a column index here: rows 4 to 6
        /// hold the name, temperature label and setting/measure labels, and data rows run from 7 to
        /// 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForUC2CycleSepV30Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int iRow = 0; //1
            string cellName = string.Empty;

            //Common
            iRow = datum + 1;
            // The controller name is merged across row 4 of columns datum and datum+1.
            cellName = ExcelCellBase.GetAddress(4, datum, 4, iRow);
            ws.Cells[cellName].Merge = true;
            SetExcelText(ws, cellName, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            iRow = datum;
            iRow++;
            // The temperature label is merged across row 5 of the same two columns.
            cellName = ExcelCellBase.GetAddress(5, datum, 5, iRow);
            ws.Cells[cellName].Merge = true;
            SetExcelText(ws, cellName, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

            iRow = datum;
            // Row 6 labels the setting column (datum) and the measure column (datum+1); iRow holds
            // a column index here, which is why it is passed to ws.Column for the width.
            cellName = ExcelCellBase.GetAddress(6, iRow);
            SetExcelText(ws, cellName, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(iRow).Width = 6.63;

            cellName = ExcelCellBase.GetAddress(6, ++iRow);
            SetExcelText(ws, cellName, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(iRow).Width = 6.63;

            //Border
            iRow = datum + 1;
            // A medium border is drawn around the four corner cells of the block, from row 4 to
            // the last data row across both columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, iRow), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iRow), ExcelBorderStyle.Medium);

            iRow = datum + 1;
            cellName = ExcelCellBase.GetAddress(5, datum, 5, iRow);
            // Medium lines above and below the merged temperature label separate it from the name
            // and column labels.
            ws.Cells[cellName].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[cellName].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            iRow = datum;
            iRow++;
            cellName = ExcelCellBase.GetAddress(6, datum, 6, iRow);
            // A medium line under the setting/measure label row separates it from the data rows.
            ws.Cells[cellName].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            // A thin right border down the datum column, from row 6 to the last data row,
            // separates the setting values from the measured ones.
            cellName = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[cellName].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            iRow = Convert.ToChar(datum + 1);
            // Every data row except the last gets a thin bottom line; the last one already sits on
            // the medium outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellName = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, iRow);
                ws.Cells[cellName].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// For record index i, the guide value goes to row 7+i in column datum and the avg value to
        /// row 7+i in column datum+1, matching the labels the layout method writes.
        /// </summary>
        private void ExcelPrintDataForUC2CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int iRow = 0; //1
            string cellName = string.Empty;

            iRow = datum;
            iRow++;
            if (logValues.ContainsKey(255))
            {
                LogValue[] values1 = null;
                if (logValues.TryGetValue(255, out values1))
                {
                    if (values1 != null)
                    {
                        // The array under key 255 must hold at least
                        // DAILY_REPORT_TOTAL_RECORD_COUNT entries; records whose bSet is false
                        // leave their cells blank.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values1[i].bSet)
                            {
                                cellName = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, cellName, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values1[i].guide);
                                cellName = ExcelCellBase.GetAddress(7 + i, iRow);
                                SetExcelText(ws, cellName, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values1[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region REALTIME LOG CHART INIT=================
        /// <summary>
        /// The real-time chart has a single series at index 0, which GetTrendDataItemAddress maps
        /// to address 255.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index other than 0; index 0 gives 0x00FF, which is 255,
            // the key shared with logging and reports.
            ushort address = 65535;
            if (index == 0) address = 0x00FF;

            return address;
        }
        #endregion

        /// <summary>
        /// 폴링(모니터링) 용 데이터 갯수 요청
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // -1 is returned unconditionally, so this protocol reports no polling data count.
            return -1;
        }

        /// <summary>
        /// 폴링(모니터링) 데이터 요청
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            // Returns null for every id and index.
            return null;
        }

        /// <summary>
        /// 수신 패킷이 같은 프로토콜로 파싱 가능한지 확인
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Returns false for every packet, so no received packet is accepted as parseable by
            // this protocol.
            return false;
        }

        #region PRINT LOG =================================
        public int GetPrintPageWidth()
        {
            // 100 matches the two 50-wide columns that PrintLogData draws side by side.
            return 100;
        }


        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Header bands are stacked downward: the name at 70 (height 30), the temperature label
            // at 100, the setting and measure labels at 120, and logged values from 140.
            int top_offset = 70;
            int pageW = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top_offset, pageW, 30, mSFAlignmentCenter);

            top_offset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top_offset, 100, 20, mSFAlignmentCenter);

            top_offset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top_offset, 50, 20, mSFAlignmentCenter);

            top_offset += 20;
            // Values are printed from key 255, the same key the trend logging and Excel report
            // use.
            PrintLogDataItem(g, 255, logValues, leftOffset, top_offset, true, PageNo);
        }
        #endregion

        #region CONTROL VIEW MANAGEMENT====================
        /// <summary>
        /// 상세화면 반환
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers receive a view that is
            // already built.
            BaseDetailView view = new DV_UC2CycleSepV325(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        /// <summary>
        /// 모니터링 화면 아이템 정보 반환
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Four value slots are labelled temperature, setting, high and low temperature, each
            // showing "-0℃" until UpdateUIForControllerItem fills it.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("setting"), "-0℃", Res2Str("high_temper"), "-0℃", Res2Str("low_temper"), "-0℃", 4, false, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 모니터링 화면 아이템 갱신 
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Two packet bytes are swapped into this buffer because the packet stores the high
            // byte first, while BitConverter reads in machine order, little-endian on common
            // hosts; for example packet[113]=0x00 and packet[114]=0xEB give 235, shown as "23.5℃".
            byte[] b = new byte[2];
            Int16 value;
            string str = string.Empty;

            b[0] = packet[114];
            b[1] = packet[113];
            value = BitConverter.ToInt16(b, 0);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            // Bytes 3 and 4 hold the second displayed value, decoded the same high-byte-first way
            // and scaled by 0.1.
            b[0] = packet[4];
            b[1] = packet[3];
            value = BitConverter.ToInt16(b, 0);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);

            // A raw -501 at address 238 means unused, so the text changes and slot 3 is hidden;
            // otherwise the value is shown at 0.1 scale.
            value = CalAddress.mGetConverterAddrToInt16(packet, 238);
            if (value == -501)
            {
                str = Res2Str("unused");
                item.IsShowValue3 = false;
            }
            else
            {
                str = string.Format("{0}℃", value * 0.1);
                item.IsShowValue3 = true;
            }
            item.Value3Current = str;

            // Address 237 fills slot 4 by the same -501 rule.
            value = CalAddress.mGetConverterAddrToInt16(packet, 237);
            if (value == -501)
            {
                str = Res2Str("unused");
                item.IsShowValue4 = false;
            }
            else
            {
                str = string.Format("{0}℃", ((float)value * 0.1));
                item.IsShowValue4 = true;
            }
            item.Value4Current = str;

            // Bit 1 of status byte 92 is the defrost flag; bit 0 of that byte is the run flag read
            // by CheckControllerIsRunning.
            item.IsDefrosting = (packet[92] & 0x02) > 0 ? true : false;
            // Running and warning states come from the controller's stored flags, not from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region FUNCTION CALL=========================
        /// <summary>
        /// 컨트롤러의 동작(가동/정지) 명령을 실행한다.
        /// </summary>
        /// <param name="controller"></param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Passes address 0x00F4 and 1 with bRun to ChangeBit, along with "Run" and "Stop" as
            // the texts for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x00f4, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// 컨트롤러의 시계를 현재 시각으로 설정한다.
        /// </summary>
        /// <param name="controller"></param>
        public void SetClock(Controller controller)
        {
            DateTime dt = DateTime.Now;
            // Seven registers are written starting at 0x00F6, in the order hour, minute, second,
            // weekday, day, month, and year minus 2000.
            byte[] sPacket = GetFC16Packet(controller.ID, 0x00f6, new int[] { dt.Hour, dt.Minute, dt.Second, DayOfWeekToInt(dt.DayOfWeek), dt.Day, dt.Month, dt.Year - 2000 });
            // When no packet could be built, nothing is sent.
            if (sPacket == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, sPacket, sPacket.Length);
        }

        private int DayOfWeekToInt(System.DayOfWeek dow)
        {
            // Sunday maps to 0 through Saturday to 6; the default of 0 only applies to values
            // outside the defined days.
            switch (dow)
            {
                case System.DayOfWeek.Sunday: return 0;
                case System.DayOfWeek.Monday: return 1;
                case System.DayOfWeek.Tuesday: return 2;
                case System.DayOfWeek.Wednesday: return 3;
                case System.DayOfWeek.Thursday: return 4;
                case System.DayOfWeek.Friday: return 5;
                case System.DayOfWeek.Saturday: return 6;
                default: return 0;
            }
        }

        #endregion

        #region ICT 수집 데이터 추가
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            // The ES01 record is added only while connected, and carries the measured value
            // (recent_data[55]) and recent_data[0], both at one decimal; for example a raw 235
            // becomes "23.5".
            if (controller.IsConnected)
            {
                ICTData data = new ICTData();
                data.EQPCode = ICTData.EQPCODE.ES01;
                data.EQPName = controller.Name;
                data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                data.Val1 = string.Format("{0:F1}", controller.recent_data[55] * 0.1);
                data.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The stall type is copied only when the key exists; SetAdditionalData stores it
                // as an object and this line casts it to string.
                if (controller.additional_List.ContainsKey("stall_type")) data.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(data);
            }

            // 모든 컨트롤러는 이 데이터를 하나씩 다추가한다. 
            ICTData data1 = new ICTData();
            // The EC08 record is added on every call, connected or not; Val1 is "1" only when the
            // controller is both connected and running, and "0" otherwise.
            data1.EQPCode = ICTData.EQPCODE.EC08;
            data1.EQPName = controller.Name;
            data1.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            data1.Val1 = controller.IsConnected && controller.IsRunning ? "1" : "0";
            data1.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (controller.additional_List.ContainsKey("stall_type")) data1.StallTypeCode = (string)controller.additional_List["stall_type"];

            list.Add(data1);
        }

        public override void InitAdditionalData(Controller controller)
        {
            // Seeds "stall_type" with an empty string so the key exists before any export or
            // lookup reads it.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only "stall_type" keeps the passed data; any other key is stored with a null value.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object buffer = null;
            switch (key)
            {
                case "stall_type":
                    buffer = data;
                    break;
                default:
                    break;
            }

            // Overwrites an existing entry or adds a new one, so repeated calls with the same key
            // do not throw on a duplicate.
            if (controller.additional_List.ContainsKey(key)) controller.additional_List[key] = buffer;
            else controller.additional_List.Add(key, buffer);
        }

        public override string GetAdditionalData(Controller controller, string key)
        {
            // Missing keys and keys other than "stall_type" fall through to return an empty
            // string.
            if (controller.additional_List.ContainsKey(key))
            {
                object buffer = controller.additional_List[key];
                switch (key)
                {
                    //stall_type
                    case "stall_type":
                        return (string)buffer;
                }
            }
            return string.Empty;
        }
        #endregion
    }
}
