/*
 * Turns raw register snapshots from one controller type into several outputs: change-log
 * sentences, alarm lists, trend statistics, Excel and printed daily reports, list and detail
 * views, and exported records. One shared instance serves every controller, so all per-controller
 * state lives on the Controller that is passed in (recent_data, loggingDataForStatus,
 * additional_List) and not on this object. TrendDataLogging adds one temperature sample to a
 * running buffer on each call. SummaryTrendData later turns the buffered max, min and sum into one
 * trend entry under key 255 and clears the buffer, and the Excel and print routines read their
 * values under that same key. Status checks and UI updates read fixed byte offsets of the received
 * packet, and this type hands out no polling requests and accepts no packets in CheckRecvData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using System.IO.Ports;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using XLanguage;
using Common;
using Common.ExcelDraw;
using XControls;

using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;


namespace XProtocol.ProcessProtocol
{
    public class PT_UC2CycleSepV312 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region --singleton--

        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock in Instance sees the
        /// reference that another thread wrote inside the lock.
        /// </summary>
        private static volatile PT_UC2CycleSepV312 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// The outer null check skips the lock once the instance exists. The inner check, made
        /// under the lock, makes sure only one instance is built when two threads both pass the
        /// outer check at the same time.
        /// </summary>
        public static PT_UC2CycleSepV312 Instance()
        {
            // Double-Checked Looking pattern   
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC2CycleSepV312();
                }
            }

            return _instance;
        }

        #endregion

        /// <summary>
        /// Builds the change-log sentence for a write of value to a setting address, and the
        /// address group decides how value is shown. Addresses that match no case return an empty
        /// string. Values are compared by exact equality, so a fractional value such as 0.5 takes
        /// the generic numeric form or the unknown text, never a named mode.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string sChanged = string.Empty;

            switch (address)
            {
                // 잡다한 아날로그 값들
                case 200:
                case 201:
                case 227:
                case 228:
                case 230:
                case 231:
                case 234:
                case 235:
                case 236:
                case 264:
                case 265:
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
                case 273:
                    // Plain numeric settings print the raw value followed by the unit, so value 5
                    // with unit ℃ gives the item name, the localized "changed" word and "5℃".
                    sChanged = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 0 입력시 미사용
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
                    // For this group zero means the feature is switched off, so 0 prints the
                    // localized unused label instead of "0" plus the unit.
                    if (value == 0)
                    {
                        sChanged = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        sChanged = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // 수동 | 자동 모드
                case 205:
                    // Some branches write a fixed literal in place of Res2Str("changed"), so the
                    // verb in their output does not follow the selected language.
                    sChanged = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("manual") : Res2Str("auto"));
                    break;
                // LP 제어인경우
                case 210:
                    // For address 210, -1 is a separate sentinel that prints LP, and 0 still means
                    // unused. The comparison with -1.0f holds because the float converts exactly
                    // to the double -1.
                    if (value == -1.0f)
                    {
                        sChanged = string.Format("{0} 변경 : LP", itemName);
                    }
                    else if (value == 0)
                    {
                        sChanged = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        sChanged = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // 정지 | 가동
                case 211:
                case 212:
                    sChanged = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("stop") : Res2Str("run"));
                    break;
                // 편차 | 듀얼
                case 213:
                    sChanged = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "편차" : "듀얼");
                    break;
                case 214:
                    // 적산교번 | 순차교번
                    if (controller.ProtocolKey == "UCDDC2012SV312001")
                    {
                        if (value == 0)
                            sChanged = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                        else if (value == 1)
                        {
                            sChanged = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                        }
                        else if (value == 2)
                        {
                            sChanged = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("simultaneous_start"));
                        }
                    }
                    else
                    {
                        sChanged = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "적산교번" : Res2Str("sequencial_switching"));
                    }
                    break;
                // 제상방식 설정
                case 224:
                    // Values outside 0 to 3 give an "unknown" sentence instead of an empty string,
                    // so the change is still logged.
                    if (value == 0)
                    {
                        sChanged = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        sChanged = string.Format("{0} 변경 : 히터", itemName);
                    }
                    else if (value == 2)
                    {
                        sChanged = string.Format("{0} 변경 : 자연", itemName);
                    }
                    else if (value == 3)
                    {
                        sChanged = string.Format("{0} 변경 : 핫가스", itemName);
                    }
                    else
                    {
                        sChanged = string.Format("{0} 변경 : unknown", itemName);
                    }
                    break;
                // 제상 조건
                case 225:
                    if (value == 0)
                    {
                        // For value 0 the wording depends on the protocol key, and it is the same
                        // key that picks the three-mode text at address 214.
                        if (controller.ProtocolKey == "UCDDC2012SV312001")
                            sChanged = string.Format("{0} 변경 : 시간", itemName);
                        else
                            sChanged = string.Format("{0} 변경 : 주기", itemName);
                    }
                    else if (value == 1)
                    {
                        sChanged = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    }
                    else if (value == 2)
                    {
                        sChanged = string.Format("{0} 변경 : 주기온도", itemName);
                    }
                    else if (value == 3)
                    {
                        sChanged = string.Format("{0} 변경 : 콤프적산", itemName);
                    }
                    else if (value == 4)
                    {
                        sChanged = string.Format("{0} 변경 : 입력", itemName);
                    }
                    else
                    {
                        sChanged = string.Format("{0} 변경 : unknown", itemName);
                    }
                    break;
                // 제상종료방식
                case 226:
                    if (value == 0)
                    {
                        sChanged = string.Format("{0} 변경 : 시간", itemName);
                    }
                    else if (value == 1)
                    {
                        sChanged = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    }
                    else if (value == 2)
                    {
                        sChanged = string.Format("{0} 변경 : 시간온도", itemName);
                    }
                    else
                    {
                        sChanged = string.Format("{0} 변경 : unknown", itemName);
                    }
                    break;
                // 센서 자동미살용
                case 229:
                    sChanged = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "사용안함" : Res2Str("used"));
                    break;
                // 설정갑
                case 237:
                case 238:
                    // For the two limit settings the disabled sentinel is -76 or lower, not 0. So
                    // -76 prints unused and -75 prints "-75" plus the unit. This matches the raw
                    // -760 check in UpdateUIForControllerItem, which is the same limit before
                    // scaling by 0.1.
                    if (value <= -76)
                    {
                        sChanged = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        sChanged = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // 통신제어 : OK
                // 262(262) [21e][1] : 통신제어(0: 전체정지, 1: 개별정지) 0
                case 262:
                    sChanged = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "전체정지" : "개벌졍지");
                    break;
                // 통신보간율 : OK
                // 263(263) [21f]6 : 통신보간율(0: 32회, 1: 64회, 2: 128회) 0
                case 263:
                    // Only 0, 1 and 2 are defined. Any larger value logs the unknown text.
                    if (value == 0)
                    {
                        sChanged = string.Format("{0} 변경 : 32회", itemName);
                    }
                    else if (value == 1)
                    {
                        sChanged = string.Format("{0} 변경 : 64회", itemName);
                    }
                    else if (value == 2)
                    {
                        sChanged = string.Format("{0} 변경 : 128회", itemName);
                    }
                    else
                    {
                        sChanged = string.Format("{0} 변경 : unknown", itemName);
                    }
                    break;
                case 266:
                case 267:
                    // Addresses 266 and 267 use the zero-means-unused rule, the same as the group
                    // above.
                    if (value == 0)
                    {
                        sChanged = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        sChanged = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    }
                    break;

            }

            // Empty when the address matched no case, or when the three-mode branch of address 214
            // got a value other than 0, 1 or 2.
            return sChanged;
        }
        /// <summary>
        /// Decodes alarm bits from two status bytes into items, keyed 0 to 12 in bit order. Bits 0
        /// to 7 of byte 94 give keys 0 to 7, and bits 0 to 4 of byte 93 give keys 8 to 12. For
        /// example, data[94]=0x05 and data[93]=0x02 give keys 0, 2 and 9 and return 3. Returns -1
        /// when items is null. The packet must be at least 95 bytes long.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Cleared first so that alarms from an earlier packet do not stay in the caller's
            // dictionary when their bits have dropped.
            items.Clear();

            ushort nAddress = 94;

            if ((data[nAddress] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[nAddress] & 0x02) > 0) items.Add(1, "콤프1경보");
            if ((data[nAddress] & 0x04) > 0) items.Add(2, "콤프2경보");
            if ((data[nAddress] & 0x08) > 0) items.Add(3, "LP1경보");
            if ((data[nAddress] & 0x10) > 0) items.Add(4, "LP2경보");

            if ((data[nAddress] & 0x20) > 0) items.Add(5, Res2Str("alarm_rp"));
            if ((data[nAddress] & 0x40) > 0) items.Add(6, Res2Str("defrost_alarm"));
            if ((data[nAddress] & 0x80) > 0) items.Add(7, Res2Str("indoor_temp_sensor_alarm"));

            // Bits 5 to 7 of byte 93 are not decoded into items here.
            nAddress = 93;
            if ((data[nAddress] & 0x01) > 0) items.Add(8, Res2Str("defrost_temper_sensor_alarm"));
            if ((data[nAddress] & 0x02) > 0) items.Add(9, Res2Str("alarm_high_temper"));
            if ((data[nAddress] & 0x04) > 0) items.Add(10, Res2Str("alarm_low_temper"));
            if ((data[nAddress] & 0x08) > 0) items.Add(11, "LP1불안정경보");
            if ((data[nAddress] & 0x10) > 0) items.Add(12, "LP2불안정경보");


            return items.Count();
        }
        /// <summary>
        /// Running is bit 0 of byte 92. Bit 1 of the same byte is read as the defrost flag in
        /// UpdateUIForControllerItem.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[92] & 0x01) > 0) return true;

            return false;
        }
        /// <summary>
        /// Any nonzero bit in either byte counts, including bits 5 to 7 of byte 93 that
        /// CheckWarningData does not list. So this can return true while CheckWarningData returns
        /// 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if ((data[93] > 0) || (data[94] > 0)) return true;

            return false;
        }

        /// <summary>
        /// Reads recent_data[55] in tenths (253 becomes 25.3) and folds it into slot 0 of
        /// loggingDataForStatus. When the count is zero the sample seeds max, min and sum, so
        /// leftover values from a cleared buffer cannot skew the extremes.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double v = ((double)controller.recent_data[55]) * 0.1;

            //trend
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = v;
                controller.loggingDataForStatus[0].min = v;
                controller.loggingDataForStatus[0].sum = v;
            }
            else
            {
                if (v > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = v;
                if (v < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = v;
                controller.loggingDataForStatus[0].sum += v;
            }

            // Incremented after folding, so the count==0 test above marks only the first sample of
            // an interval. SummaryTrendData divides the sum by this count.
            controller.loggingDataForStatus[0].count++;

        }

        /// <summary>
        /// Turns the buffered statistics into one trend item keyed 255, the same address that
        /// GetTrendDataItemAddress and ExcelExportTemplate use. For example, max 26.04, min 24.96,
        /// sum 76.5 and count 3 give 26.0, 25.0 and an average of 25.5, each rounded to one
        /// decimal. The current recent_data[0] value in tenths is passed along with them.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double t_max = 0;
            double t_min = 0; ;
            double t_avg = 0;
            TrendLogItems tendLog = new TrendLogItems(controller);

            // With no samples, no item is added and an empty TrendLogItems is returned. The buffer
            // is still cleared and the interval start time is still reset below.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                t_max = controller.loggingDataForStatus[0].max;
                t_max = Math.Round(t_max, 1);

                t_min = controller.loggingDataForStatus[0].min;
                t_min = Math.Round(t_min, 1);

                t_avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                t_avg = Math.Round(t_avg, 1);

                tendLog.AddTrendItem(255, t_max, t_avg, t_min, ((double)controller.recent_data[0]) * 0.1, true);
            }

            // Clearing the buffer and stamping the time after reading starts the next interval. A
            // second call right after this one returns an empty result.
            controller.ClearLoggingBuffer();

            controller.first_data_logging_time = DateTime.Now;

            return tendLog;
        }
        /// <summary>
        /// Draws the frame and then the values into a block that starts at column datum. It then
        /// moves datum on by 2 because the block covers columns datum and datum+1. If either step
        /// throws, the method returns false and datum is not moved.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUC2CycleSepV312Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC2CycleSepV312Daily(worksheet, datum, log);
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // One group, temperature, with two series on the same address 255. The boolean tells
            // the setting series (true) from the measured series (false).
            ExcelTrendGroup result = new ExcelTrendGroup(controller.Name,
                        new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 255, true), new ExcelTrenditem(Res2Str("measure"), 255, false) }
                        ));
            return result;
        }
        /// <summary>
        /// Layout by row: row 4 holds the controller name merged over both columns, row 5 the
        /// merged temperature label, and row 6 the setting header in column datum and the measure
        /// header in column datum+1. Data rows start at row 7 and end at row
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForUC2CycleSepV312Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int nLoopCnt = 0;
            string sAddr = string.Empty;

            nLoopCnt = datum + 1;
            sAddr = ExcelCellBase.GetAddress(4, datum, 4, nLoopCnt);
            ws.Cells[sAddr].Merge = true;
            SetExcelText(ws, sAddr, 10, string.Empty, true
                , ref excelFontColor
                , ref excelCellColor
                , ExcelHorizontalAlignment.Center
                , ExcelVerticalAlignment.Center
                , controllerName);

            nLoopCnt = datum;
            nLoopCnt++;
            sAddr = ExcelCellBase.GetAddress(5, datum, 5, nLoopCnt);
            ws.Cells[sAddr].Merge = true;
            SetExcelText(ws, sAddr, 10, string.Empty, false
                , ref excelFontColor
                , ref excelCellColor3
                , ExcelHorizontalAlignment.Center
                , ExcelVerticalAlignment.Center
                , Res2Str("temper"));

            nLoopCnt = datum;
            sAddr = ExcelCellBase.GetAddress(6, nLoopCnt);
            SetExcelText(ws, sAddr, 10, string.Empty, false
                , ref excelFontColor
                , ref excelCellColor5
                , ExcelHorizontalAlignment.Center
                , ExcelVerticalAlignment.Center
                , Res2Str("setting"));
            // Both columns of the block get the same fixed width of 6.63, set through the column
            // index held in nLoopCnt.
            ws.Column(nLoopCnt).Width = 6.63;
            sAddr = ExcelCellBase.GetAddress(6, ++nLoopCnt);
            SetExcelText(ws, sAddr, 10, string.Empty, false
                , ref excelFontColor
                , ref excelCellColor6
                , ExcelHorizontalAlignment.Center
                , ExcelVerticalAlignment.Center
                , Res2Str("measure"));
            ws.Column(nLoopCnt).Width = 6.63;

            nLoopCnt = datum + 1;
            // A medium frame around the whole two-column block, from row 4 down to the last data
            // row.
            SetBorderAround(ws
                        , ExcelCellBase.GetAddress(4, datum)
                        , ExcelCellBase.GetAddress(4, nLoopCnt)
                        , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum)
                        , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nLoopCnt)
                        , ExcelBorderStyle.Medium);

            nLoopCnt = datum + 1;
            sAddr = ExcelCellBase.GetAddress(5, datum, 5, nLoopCnt);
            ws.Cells[sAddr].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[sAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;
            nLoopCnt = datum;
            nLoopCnt++;
            sAddr = ExcelCellBase.GetAddress(6, datum, 6, nLoopCnt);
            ws.Cells[sAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            // A thin right border on the left column from the header row to the last row, which
            // separates the setting values from the measured values.
            sAddr = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[sAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            nLoopCnt = Convert.ToChar(datum + 1);
            // Thin lines between data rows. The loop stops one row short so that the last row
            // keeps the medium bottom edge of the frame.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                sAddr = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, nLoopCnt);
                ws.Cells[sAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// For each record with bSet, writes guide into the left column and avg into the right
        /// column of row 7+x. Records without bSet leave their cells blank. The array must hold at
        /// least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForUC2CycleSepV312Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null) return;

            int nLoopCnt = 0;
            string sAddr = string.Empty;
            nLoopCnt = datum;
            nLoopCnt++;

            if (logValues.ContainsKey(255))
            {
                LogValue[] values = null;
                // A key that is present but stores a null array is skipped, the same as a missing
                // key.
                if (logValues.TryGetValue(255, out values))
                {
                    if (values != null)
                    {
                        for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT; x++)
                        {
                            if (values[x].bSet)
                            {
                                sAddr = ExcelCellBase.GetAddress(7 + x, datum);
                                SetExcelText(ws, sAddr, 8, string.Empty, false
                                                    , ref excelFontColor, ref excelCellColor2
                                                    , ExcelHorizontalAlignment.Center
                                                    , ExcelVerticalAlignment.Center
                                                    , values[x].guide);

                                sAddr = ExcelCellBase.GetAddress(7 + x, nLoopCnt);
                                SetExcelText(ws, sAddr, 8, string.Empty, false
                                                    , ref excelFontColor, ref excelCellColor2
                                                    , ExcelHorizontalAlignment.Center
                                                    , ExcelVerticalAlignment.Center
                                                    , values[x].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// There is exactly one trend series. Its index 0 maps to address 255 in
        /// GetTrendDataItemAddress.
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
            ushort nAddress = 0xFFFF;
            // Any index other than 0 keeps 0xFFFF as the marker for no address.
            if (index == 0) nAddress = 255;
            return nAddress;
        }
        /// <summary>
        /// Returning -1 here, null from GetPollingData and false from CheckRecvData means this type
        /// builds no polling requests and accepts no packets itself.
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
            // 100 equals the two 50-wide columns drawn by PrintLogData, so the name row spans both
            // of them.
            return 100;
        }

        /// <summary>
        /// Stacks the rows from the top: controller name (30 high), temperature header (20), then
        /// setting and measure headers (20 each) at leftOffset and leftOffset+50. Value rows for
        /// key 255 start at top 140, which is 70+30+20+20.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = this.GetPrintPageWidth();

            this.DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            this.DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            this.DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            this.PrintLogDataItem(g, 255, logValues, leftOffset, topOffset, true, PageNo);
        }

        // view
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers get a view whose controls
            // are already built.
            XProtocol.DetailView.BaseDetailView dv = new XProtocol.DetailView.DV_UC2CycleSepV312(controller, controller.Name);
            dv.InitializeUI();
            return dv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃" texts are placeholders that stay until UpdateUIForControllerItem
            // overwrites the value slots from a received packet.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name
                                                   , Res2Str("temper") + " / " + Res2Str("setting")
                                                   , "-0℃ / -0℃"
                                                   , Res2Str("deviation")
                                                   , "-0℃"
                                                   , Res2Str("high_temper")
                                                   , "-0℃"
                                                   , Res2Str("low_temper")
                                                   , "-0℃"
                                                   , 4
                                                   , false
                                                   );
            return item;
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Each reading is a 16-bit value stored high byte first in the packet, so the two bytes
        /// are swapped into temp before BitConverter. For example, packet[113]=0x00 and
        /// packet[114]=0xFA give 250, shown as "25.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];
            short nValue = 0;
            string sDisplay = string.Empty;

            {
                temp[0] = packet[114];        // 설정
                temp[1] = packet[113];
                nValue = BitConverter.ToInt16(temp, 0);
                item.Value1Current = string.Format("{0:F1}℃ / ", nValue * 0.1);

                temp[0] = packet[4];        // 입력1
                temp[1] = packet[3];
                nValue = BitConverter.ToInt16(temp, 0);
                item.Value1Current += string.Format("{0:F1}℃", nValue * 0.1);

                temp[0] = packet[6];        // 입력2
                temp[1] = packet[5];
                nValue = BitConverter.ToInt16(temp, 0);
                item.Value2Current = string.Format("{0:F1}℃", nValue * 0.1);

                // The limits are read through the CalAddress helper by register address, not by
                // byte offset. A raw value of -760 (-76.0℃) or lower shows unused and hides that
                // value slot.
                nValue = CalAddress.mGetConverterAddrToInt16(packet, 238);        // 고상한계
                if (nValue <= -760)
                {
                    sDisplay = Res2Str("unused");
                    item.IsShowValue3 = false;
                }
                else
                {
                    sDisplay = string.Format("{0:F1}℃", nValue * 0.1);
                    item.IsShowValue3 = true;
                }
                item.Value3Current = sDisplay;

                nValue = CalAddress.mGetConverterAddrToInt16(packet, 237);        // 저상한계
                if (nValue <= -760)
                {
                    sDisplay = Res2Str("unused");
                    item.IsShowValue4 = false;
                }
                else
                {
                    sDisplay = string.Format("{0:F1}℃", nValue * 0.1);
                    item.IsShowValue4 = true;
                }
                item.Value4Current = sDisplay;

                // Defrost is bit 1 of byte 92. Running and warning are copied from the controller,
                // not decoded from this packet, so they show whatever state the controller object
                // already holds.
                item.IsDefrosting = (packet[92] & 0x02) > 0;                            // 제상: 1
                item.IsRunning = controller.IsRunning;
                item.IsWarning = controller.IsWarning;
                item.IsConnected = true;
            }
        }


        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Delegates to the shared manager, which changes a bit at address 244 according to
            // bRun, with "Run" and "Stop" passed as labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Empty, so no clock write is sent for this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }

        /// <summary>
        /// Adds up to two records. The first, an ES01 record with Val1 from recent_data[55] and
        /// Val2 from recent_data[0], both in tenths, is added only while connected. The second, an
        /// EC08 record, is always added, and its Val1 is "1" only when the controller is both
        /// connected and running. Each record copies stall_type when that key is present.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            ICTData data;
            if (controller.IsConnected)
            {
                data = new ICTData();
                data.EQPCode = ICTData.EQPCODE.ES01;
                data.EQPName = controller.Name;
                data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                data.Val1 = string.Format("{0:F1}", controller.recent_data[55] * 0.1);
                data.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type")) data.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(data);
            }

            data = new ICTData();
            data.EQPCode = ICTData.EQPCODE.EC08;
            data.EQPName = controller.Name;
            data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            data.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
            data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (controller.additional_List.ContainsKey("stall_type")) data.StallTypeCode = (string)controller.additional_List["stall_type"];

            list.Add(data);
        }

        public override void InitAdditionalData(Controller controller)
        {
            // Makes sure the stall_type key exists, holding an empty string, so ExportICTData and
            // GetAdditionalData find an entry for a new controller.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only "stall_type" stores the given data. Any other key is still written to the
        /// dictionary, but with a null value.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object val = null;
            switch (key)
            {
                case "stall_type":
                    {
                        val = data;
                        break;
                    }
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = val;
            else
                controller.additional_List.Add(key, val);
        }

        /// <summary>
        /// Returns the stored stall_type string. Any other key, or a key that is absent, gives an
        /// empty string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object value = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type": return (string)value;
                }
            }

            return string.Empty;
        }
    }
}
