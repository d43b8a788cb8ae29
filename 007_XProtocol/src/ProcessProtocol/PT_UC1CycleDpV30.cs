/*
 * Turns one controller model's raw status bytes and setting writes into readable text, warnings,
 * trend statistics, Excel report blocks, printed pages and list-item values, all through one
 * lazily created shared instance. Trend figures move in three stages. TrendDataLogging adds
 * samples into the controller's loggingDataForStatus slots 0–3. SummaryTrendData turns those slots
 * into trend items keyed 255, 256, 269 and 270 and then clears the buffer. The Excel and print
 * methods later read log arrays under the same keys. That key order is repeated in
 * GetTrendDataItems, GetTrendDataItemAddress, ExcelExportTemplate, the daily sheet and the printed
 * page, so changing it in one place means changing all of them.
 */
using Common;
using Common.ExcelDraw;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using XControls;

namespace XProtocol.ProcessProtocol
{
    public class PT_UC1CycleDpV30 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// Held in a volatile field so the unlocked first check in Instance sees a fully
        /// constructed object published by another thread.
        /// </summary>
        static volatile PT_UC1CycleDpV30 _instance = null;
        static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking: once the instance exists the fast path returns without locking,
        /// and the second check inside the lock stops two threads that both passed the first check
        /// from each creating one.
        /// </summary>
        public static PT_UC1CycleDpV30 Instance()
        {
            if (_instance != null) return _instance;

            lock (syncRoot)
            {
                if (_instance != null) return _instance;
                _instance = new PT_UC1CycleDpV30();
            }
            return _instance;
        }
        #endregion

        /// <summary>
        /// Builds the log text for a write of value to the given address, choosing a wording per
        /// address and per value. An address not listed, or a value with no matching branch (such
        /// as 3 for 0xCD), leaves the result empty. For example, address 0xC8 with item name T,
        /// unit ℃ and value 5 gives T, the text for key changed, a colon, then 5℃.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strRet = string.Empty;
            switch (address)
            {
                // Plain numeric settings in this group are printed as value plus unit, with no
                // value given a special meaning.
                case 0xC8:  // 설정온도
                case 0xC9:  // 차단온도 1
                case 0xE3:  // 차단온도 2
                case 0xE4:  // 차단온도 3
                case 0xE6:  // 과냉온도 1
                case 0xE7:  // 과냉온도 2
                case 0xEA:  // 제상온도 1
                case 0xEB:  // 제상온도 2
                case 0xEC:  // 주기온도
                case 0x10B:// 예냉온도
                case 0x10C:// 난냉온도
                    strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Zero means the option is off, so the unused text replaces the number; any other
                // value prints as number plus unit.
                case 0xCA:  // LP 토출온도
                case 0xCB:  // OP 토출온도
                case 0xCC:  // RP 토출온도
                case 0xD8:  // 실외기 chk1
                case 0xD9:  // 실외기 chk2
                case 0xDA:  // 실외기 chk3
                case 0xDB:  // 실외기 chk4
                case 0xDC:  // 냉매회수 chk1
                case 0xDD:  // 냉매회수 chk2
                case 0xDE:  // 냉매회수 chk3
                case 0xDF:  // 냉매회수 chk4
                case 0xE8:  // 역상보호 점화시간
                case 0xE9:  // 역상보호 점화온도
                case 0xEF:  // 연속운전 점화시간
                case 0x106: // 제상방식
                case 0x107: // 제상가능
                case 0x108:
                    if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Enumerated setting: only 0, 1 and 2 have wordings, and any other value returns
                // an empty string.
                case 0xCD:  // 공냉 REHEAT 온도
                    if (value == 0)   strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strRet = string.Format("{0} 변경 : 자동", itemName);
                    else if (value == 2) strRet = string.Format("{0} 변경 : 교반", itemName);
                    break;
                // Here -1 is a special value selecting LP, zero means unused, and every other
                // value prints as a number.
                case 0xD2:  // 역상보호 토출온도
                    if (value == 0)   strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == -1) strRet = string.Format("{0} 변경 : LP", itemName);
                    else strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit );
                    break;
                case 0xD3:  // 제상운전 변경
                    if (value == 0)   strRet = string.Format("{0} 변경 : 제상", itemName);
                    else if (value == 1) strRet = string.Format("{0} 변경 : OP", itemName);
                    break;
                case 0xD4:  // 과냉운전 변경
                    if (value == 0)   strRet = string.Format("{0} 변경 : 역상", itemName);
                    else if (value == 1) strRet = string.Format("{0} 변경 : 과냉", itemName);
                    break;
                case 0xD5:  // 차단 설정
                    if (value == 0)   strRet = string.Format("{0} 변경 : INT", itemName);
                    else if (value == 1) strRet = string.Format("{0} 변경 : 도어", itemName);
                    break;
                // For this item -50.1 rather than zero stands for unused, compared by exact double
                // equality, so only that exact double selects the unused text.
                case 0xD6:  // 월패널 변경
                    if (value == -50.1) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0xE0:  // 제상방식 변경
                    if (value == 0)        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strRet = string.Format("{0} 변경 : 히터", itemName);            
                    else if (value == 2) strRet = string.Format("{0} 변경 : 자연", itemName);            
                    else if (value == 3) strRet = string.Format("{0} 변경 : 핫가스", itemName);            
                    break;
                // Five choices 0 through 4; only choice 1 takes its wording from a resource key,
                // the others use fixed text.
                case 0xE1:  // 제상종료/제상해제 조건 변경
                    if (value == 0)        strRet = string.Format("{0} 변경 : 주기", itemName);
                    else if (value == 1) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) strRet = string.Format("{0} 변경 : 주기온도", itemName);
                    else if (value == 3) strRet = string.Format("{0} 변경 : 콤프적산", itemName);
                    else if (value == 4) strRet = string.Format("{0} 변경 : 입력", itemName);
                    break;
                case 0xE2:  // 기온연동 설정 변경
                    if (value == 0)        strRet = string.Format("{0} 변경 : 시간", itemName);
                    else if (value == 1) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) strRet = string.Format("{0} 변경 : 시간온도", itemName);
                    break;
                // On/off flags shared by three addresses: 0 and 1 map to the unused and used
                // texts, any other value to an empty string.
                case 0xE5:  // 차단온도 사용여부
                case 0x10F:
                case 0x110:
                    if (value == 0)        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // For these two humidity items -51 is the value that marks unused.
                case 0xED:  // 제상해제 습도조건
                case 0xEE:  // 주기습도
                    if (value == -51) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x109: // 냉각방식 변경
                    if (value == 0) strRet = string.Format("{0} 변경 : 전체정지", itemName);
                    else if (value == 1) strRet = string.Format("{0} 변경 : 개별정지", itemName);
                    break;
                // Sampling choices 0, 1 and 2 map to 32, 64 and 128 counts; other values give an
                // empty string.
                case 0x10A:// 예냉샘플링
                    if (value == 0) strRet = string.Format("{0} 변경 : 32회", itemName);
                    else if (value == 1) strRet = string.Format("{0} 변경 : 64회", itemName);
                    else if (value == 2) strRet = string.Format("{0} 변경 : 128회", itemName);
                    break;
                default:
                    break;
            }
            return strRet;
        }

        /// <summary>
        /// Decodes alarm bits into items keyed 0–13 and returns how many were found, or -1 when
        /// items is null. Clearing first means a reused dictionary cannot make Add throw on a
        /// duplicate key. Byte 94 gives keys 0–7, one per bit from 0x01 upward, and the six low
        /// bits of byte 93 give keys 8–13. For example, byte 94 = 0x06 and byte 93 = 0x01 give keys
        /// 1, 2 and 8 and a return of 3.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            ushort address = 94;

            if ((data[address] & 0x01) > 0) items.Add(0, "예냉송풍경보");                                     // 예냉송풍경보
            if ((data[address] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));                             // 콤프과전류
            if ((data[address] & 0x04) > 0) items.Add(2, Res2Str("lp_alarm"));                               // LP경보
            if ((data[address] & 0x08) > 0) items.Add(3, "냉장송풍경보");                                     // 냉장송풍경보
            if ((data[address] & 0x10) > 0) items.Add(4, Res2Str("op_alarm"));                               // OP경보
            if ((data[address] & 0x20) > 0) items.Add(5, Res2Str("alarm_rp"));                               // RP경보
            if ((data[address] & 0x40) > 0) items.Add(6, Res2Str("supercooling_alarm"));                     // 과냉감지센서
            if ((data[address] & 0x80) > 0) items.Add(7, Res2Str("int_alarm"));                              // INT 알람

            address = 93;
            if ((data[address] & 0x01) > 0) items.Add(8, Res2Str("defrost_alarm"));                          // 제상운전
            if ((data[address] & 0x02) > 0) items.Add(9, Res2Str("indoor_temp_sensor_alarm"));               // 실내센서이상
            if ((data[address] & 0x04) > 0) items.Add(10, Res2Str("defrost_temper_sensor_alarm"));            // 제상센서이상
            if ((data[address] & 0x08) > 0) items.Add(11, Res2Str("alarm_high_temper"));                      // 고온경보
            if ((data[address] & 0x10) > 0) items.Add(12, Res2Str("alarm_low_temper"));                       // 저온경보
            if ((data[address] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable"));                            // LP불안정

            return items.Count();
        }

        /// <summary>
        /// Running is bit 0x01 of byte 92 only; the other bits of that byte are not looked at.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[92] & 0x01) > 0) return true;
            else return false;
        }

        /// <summary>
        /// Tests the two alarm bytes as whole bytes, so any nonzero bit in byte 93 or 94 reports a
        /// warning.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if ((data[93] > 0) || (data[94] > 0)) return true;
            else return false;
        }

        /// <summary>
        /// Adds one sample per channel to the running max, min, sum and count in
        /// loggingDataForStatus slots 0–3, which SummaryTrendData later reads and clears. Raw
        /// readings are scaled by 0.1, so a raw 235 becomes 23.5. Slot 0 is sampled on every call,
        /// while slots 1–3 are sampled only while their enabling entry in recent_data is positive.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            //* 실내온도 - Max/Min/Avg
            double newSrcValue = controller.recent_data[55] * 0.1;
            // The first sample of a window seeds max, min and sum directly, so values left in the
            // slot from earlier cannot win the comparisons.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = newSrcValue;
                controller.loggingDataForStatus[0].min = newSrcValue;
                controller.loggingDataForStatus[0].sum = newSrcValue;
            }
            else
            {
                if (newSrcValue > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = newSrcValue;
                if (newSrcValue < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = newSrcValue;
                controller.loggingDataForStatus[0].sum += newSrcValue;
            }
            controller.loggingDataForStatus[0].count++;

            //* 제상온도 - Max/Min/Avg
            if (controller.recent_data[29] > 0) //제상센서 사용 여부 확인
            {
                // When this channel is disabled, the else branch sets count to 0. That hides the
                // slot from SummaryTrendData and throws away samples already taken in this window,
                // and the next enabled sample seeds the slot again.
                newSrcValue = controller.recent_data[56] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = newSrcValue;
                    controller.loggingDataForStatus[1].min = newSrcValue;
                    controller.loggingDataForStatus[1].sum = newSrcValue;
                }
                else
                {
                    if (newSrcValue > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = newSrcValue;
                    if (newSrcValue < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = newSrcValue;
                    controller.loggingDataForStatus[1].sum += newSrcValue;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else controller.loggingDataForStatus[1].count = 0;

            //* 토출1온도 - Max/Min/Avg
            if (controller.recent_data[71] > 0)
            {
                // Same gating as slot 1: recent_data[71] enables slot 2 and recent_data[69] is its
                // reading.
                newSrcValue = controller.recent_data[69] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = newSrcValue;
                    controller.loggingDataForStatus[2].min = newSrcValue;
                    controller.loggingDataForStatus[2].sum = newSrcValue;
                }
                else
                {
                    if (newSrcValue > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = newSrcValue;
                    if (newSrcValue < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = newSrcValue;
                    controller.loggingDataForStatus[2].sum += newSrcValue;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else controller.loggingDataForStatus[2].count = 0;

            //* 토출2온도 - Max/Min/Avg
            if (controller.recent_data[72] > 0)
            {
                // Same gating again: recent_data[72] enables slot 3 and recent_data[70] is its
                // reading.
                newSrcValue = controller.recent_data[70] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = newSrcValue;
                    controller.loggingDataForStatus[3].min = newSrcValue;
                    controller.loggingDataForStatus[3].sum = newSrcValue;
                }
                else
                {
                    if (newSrcValue > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = newSrcValue;
                    if (newSrcValue < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = newSrcValue;
                    controller.loggingDataForStatus[3].sum += newSrcValue;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else controller.loggingDataForStatus[3].count = 0;

        }

        /// <summary>
        /// Turns the collected slots into trend items and then starts a new window. Each slot with
        /// at least one sample yields max, average and min rounded to one decimal. A slot with
        /// count 0 is left out, which also keeps the average from dividing by zero. For example,
        /// sum 70.5 over count 3 gives an average of 23.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double min = 0;
            double max = 0;
            double avg = 0;
            TrendLogItems returnTrendData = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[0].sum) / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Only the indoor item passes a second reading, recent_data[0] scaled by 0.1,
                // together with true; the export template likewise gives key 255 both a setting
                // column and a measured column.
                returnTrendData.AddTrendItem(255, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[1].sum) / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                returnTrendData.AddTrendItem(256, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[2].sum) / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                returnTrendData.AddTrendItem(269, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[3].sum) / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);
                returnTrendData.AddTrendItem(270, max, avg, min, 0, false);
            }

            // The buffer is cleared only after all four slots have been read. Resetting the start
            // time makes the next window begin now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;

            return returnTrendData;
        }

        /// <summary>
        /// Writes one controller's five-column block of the daily sheet starting at column datum,
        /// then moves datum past it so the next controller's block follows directly. Any exception
        /// returns false, and because the increment comes last, datum is then left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUC1CycleDPV30Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC1CycleDPV30Daily(worksheet, datum, log);
                datum += 5;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lists the export columns in the same key order as the trend items: key 255 gets setting
        /// and measured sub-columns, and each of the other three keys gets a single column 10 wide.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
                new ExcelTrenditems("실내온도", new ExcelTrenditem[]
                {
                    new ExcelTrenditem(Res2Str("setting"), 255, true),
                    new ExcelTrenditem(Res2Str("measure"), 255, false)
                }),
                new ExcelTrenditems(Res2Str("defrost_temper"), 256) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("discharge_temper"), 269) { horizontalWidth = 10 },
                new ExcelTrenditems("품온온도", 270) { horizontalWidth = 10 }
            });
            return trendGroup;
        }

        /// <summary>
        /// Draws headers and borders for columns datum to datum+4. Row 4 holds the merged
        /// controller name, row 5 the item names and row 6 the setting or measured labels. Rows 7
        /// onward hold one record each, down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, which is
        /// where ExcelPrintDataForUC1CycleDPV30Daily writes its values.
        /// </summary>
        private void ExcelBaseLayoutForUC1CycleDPV30Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int fromCol = 0;
            string addr = string.Empty;

            fromCol = datum + 4;
            addr = ExcelCellBase.GetAddress(4, datum, 4, fromCol);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // The temperature heading is merged across datum and datum+1 because it covers both
            // the setting and the measured column; each later heading sits over one column,
            // datum+2 to datum+4.
            fromCol = datum;
            fromCol++;
            addr = ExcelCellBase.GetAddress(5, datum, 5, fromCol);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            fromCol++;
            addr = ExcelCellBase.GetAddress(5, fromCol, 5, fromCol);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "제상온도");
            fromCol++;
            addr = ExcelCellBase.GetAddress(5, fromCol, 5, fromCol);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));
            fromCol++;
            addr = ExcelCellBase.GetAddress(5, fromCol, 5, fromCol);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "품온온도");

            // Row 6 puts setting above column datum and measured above each of the four columns
            // after it, and sets every one of the five columns to width 6.63.
            fromCol = datum;
            addr = ExcelCellBase.GetAddress(6, fromCol);
            SetExcelText(ws, addr, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(fromCol).Width = 6.63;
            addr = ExcelCellBase.GetAddress(6, ++fromCol);
            SetExcelText(ws, addr, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(fromCol).Width = 6.63;
            // 제상온도
            addr = ExcelCellBase.GetAddress(6, ++fromCol);
            SetExcelText(ws, addr, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(fromCol).Width = 6.63;
            // 토출온도
            addr = ExcelCellBase.GetAddress(6, ++fromCol);
            SetExcelText(ws, addr, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(fromCol).Width = 6.63;
            // 품온온도
            addr = ExcelCellBase.GetAddress(6, ++fromCol);
            SetExcelText(ws, addr, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(fromCol).Width = 6.63;

            fromCol = datum + 4;
            // A thin outline surrounds the whole block, from the name row down to the last record
            // row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, fromCol), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, fromCol), ExcelBorderStyle.Thin);

            fromCol = datum + 4;
            addr = ExcelCellBase.GetAddress(5, datum, 5, fromCol);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            fromCol = datum;
            fromCol += 4;

            addr = ExcelCellBase.GetAddress(6, datum, 6, fromCol);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            addr = ExcelCellBase.GetAddress(6, datum, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, ++fromCol);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Thin right borders on columns datum+1 to datum+3, from row 5 down, separate the four
            // item groups; the right edge of datum+4 comes from the outline.
            fromCol = datum;
            fromCol++;
            addr = ExcelCellBase.GetAddress(5, fromCol, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, fromCol);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            fromCol++;
            addr = ExcelCellBase.GetAddress(5, fromCol, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, fromCol);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            fromCol++;
            addr = ExcelCellBase.GetAddress(5, fromCol, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, fromCol);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Dotted lines go under record rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, one
            // fewer than the record count, so the last record row's bottom edge is left to the
            // outline.
            fromCol = datum + 4;
            for (int col = 0; col < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; col++)
            {
                addr = ExcelCellBase.GetAddress(col + 7, datum, col + 7, fromCol);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows, putting record i in row i + 7. Key 255 writes its guide text in
        /// column datum and its average in datum+1. Keys 256, 269 and 270 write only the average,
        /// in datum+2, datum+3 and datum+4. Records whose bSet is false stay blank, a missing key
        /// or null array leaves its column empty, and every array present is read at indices 0 to
        /// DAILY_REPORT_TOTAL_RECORD_COUNT − 1.
        /// </summary>
        private void ExcelPrintDataForUC1CycleDPV30Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int fromCol;
            string addr = string.Empty;

            fromCol = datum;
            fromCol += 1;
            LogValue[] logList;
            if (logValues.ContainsKey(255))
            {
                logList = null;
                if (logValues.TryGetValue(255, out logList))
                {
                    if (logList != null)
                    {
                        for (int recordIdx = 0; recordIdx < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; recordIdx++)
                        {
                            if (logList[recordIdx].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(recordIdx + 7, datum);
                                SetExcelText(ws, addr, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logList[recordIdx].guide);
                                addr = ExcelCellBase.GetAddress(recordIdx + 7, fromCol);
                                SetExcelText(ws, addr, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logList[recordIdx].avg);
                            }
                        }
                    }
                }
            }

            // fromCol moves on before each key's check, so a key's column stays reserved even when
            // that key has no data.
            fromCol++;
            if (logValues.ContainsKey(256))
            {
                logList = null;
                if (logValues.TryGetValue(256, out logList))
                {
                    if (logList != null)
                    {
                        for (int recordIdx = 0; recordIdx < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; recordIdx++)
                        {
                            if (logList[recordIdx].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(recordIdx + 7, fromCol);
                                SetExcelText(ws, addr, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logList[recordIdx].avg);
                            }
                        }
                    }
                }
            }

            fromCol++;
            if (logValues.ContainsKey(269))
            {
                logList = null;
                if (logValues.TryGetValue(269, out logList))
                {
                    if (logList != null)
                    {
                        for (int recordIdx = 0; recordIdx < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; recordIdx++)
                        {
                            if (logList[recordIdx].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(recordIdx + 7, fromCol);
                                SetExcelText(ws, addr, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logList[recordIdx].avg);
                            }
                        }
                    }
                }
            }

            fromCol++;
            if (logValues.ContainsKey(270))
            {
                logList = null;
                if (logValues.TryGetValue(270, out logList))
                {
                    if (logList != null)
                    {
                        for (int recordIdx = 0; recordIdx < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; recordIdx++)
                        {
                            if (logList[recordIdx].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(recordIdx + 7, fromCol);
                                SetExcelText(ws, addr, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logList[recordIdx].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the four trend names in the same order GetTrendDataItemAddress maps to
        /// keys and returns 4, or -1 when items is null. Clearing first makes repeated calls
        /// replace the list rather than append to it.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add("실내온도");
            items.Add(Res2Str("defrost_temper"));
            items.Add(Res2Str("discharge_temper"));
            items.Add("품온온도");

            return items.Count();
        }

        /// <summary>
        /// Maps list index 0–3 to trend key 255, 256, 269 or 270; any other index gives 65535.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 65535;
            if (index == 0)      address = 255;
            else if (index == 1) address = 256;
            else if (index == 2) address = 269;
            else if (index == 3) address = 270;
            return address;
        }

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

        /// <summary>
        /// 250 matches PrintLogData's column widths: 100 for the indoor item plus 50 for each of
        /// the other three.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 250;
        }

        /// <summary>
        /// Draws one controller's page: a name row 30 high, an item row 20 high and a sub-label row
        /// 20 high, with data starting at a top offset of 140 (70 + 30 + 20 + 20). Header positions
        /// follow the widths from GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int nPageWidth;

            nPageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, nPageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect("실내온도", g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("품온온도", g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);

            // Print DATA
            topOffset += 20;
            int dataTimeTopOffset = topOffset;
            bool bPrint = true;

            // Only the first item is drawn with bPrint true and moves leftOffset by 100 to cover
            // its two columns. bPrint is cleared before each later item, so those move by 50, and
            // the items start at 0, 100, 150 and 200 from the left.
            PrintLogDataItem(g, 255, logValues, leftOffset, topOffset, bPrint, PageNo);
            leftOffset += bPrint ? 100 : 50;
            bPrint = false;
            PrintLogDataItem(g, 256, logValues, leftOffset, topOffset, bPrint, PageNo);
            leftOffset += bPrint ? 100 : 50;
            bPrint = false;
            PrintLogDataItem(g, 269, logValues, leftOffset, topOffset, bPrint, PageNo);
            leftOffset += bPrint ? 100 : 50;
            bPrint = false;
            PrintLogDataItem(g, 270, logValues, leftOffset, topOffset, bPrint, PageNo);
        }

        /// <summary>
        /// InitializeUI runs before the view is returned, so callers get a view that is already
        /// built.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv = new DV_UC1CycleDpV30(controller, controller.Name);
            dv.InitializeUI();
            return dv;
        }

        /// <summary>
        /// Creates the list item with four labelled values, each showing 0℃ until
        /// UpdateUIForControllerItem writes readings into it.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "0℃", "제상온도", "0℃", Res2Str("discharge_temper"), "0℃", "품온온도", "0℃", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Each reading is a signed 16-bit value stored high byte first, at the lower packet index.
        /// The two bytes are swapped into workingBytes because BitConverter reads in machine byte
        /// order, which is low byte first on a little-endian machine. For example, packet[113] =
        /// 0xFF and packet[114] = 0x38 give −200, shown as -20.0℃.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] workingBytes = new byte[2];
            workingBytes[0] = packet[114];
            workingBytes[1] = packet[113];
            Int16 workingShortData = BitConverter.ToInt16(workingBytes, 0);
            item.Value1Current = string.Format("{0:F1}℃", workingShortData * 0.1);

            // Values 2, 3 and 4 are each shown only when their flag byte (62, 146 or 148) is
            // positive; otherwise the item gets the unused text and that value is hidden.
            if (packet[62] > 0)
            {
                workingBytes[0] = packet[116];
                workingBytes[1] = packet[115];
                workingShortData = BitConverter.ToInt16(workingBytes, 0);
                item.Value2Current = string.Format("{0:F1}℃", workingShortData * 0.1);
                item.IsShowValue2 = true;
            }
            else
            {
                item.Value2Current = Res2Str("unused");
                item.IsShowValue2 = false;
            }

            if (packet[146] > 0)
            {
                workingBytes[0] = packet[142];
                workingBytes[1] = packet[141];
                workingShortData = BitConverter.ToInt16(workingBytes, 0);
                item.Value3Current = string.Format("{0:F1}℃", workingShortData * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                item.Value3Current = Res2Str("unused");
                item.IsShowValue3 = false;
            }

            if (packet[148] > 0)
            {
                workingBytes[0] = packet[144];
                workingBytes[1] = packet[143];
                workingShortData = BitConverter.ToInt16(workingBytes, 0);
                item.Value4Current = string.Format("{0:F1}℃", workingShortData * 0.1);
                item.IsShowValue4 = true;
            }
            else
            {
                item.Value4Current = Res2Str("unused");
                item.IsShowValue4 = false;
            }
            
            // Running and warning state come from the controller, not from this packet, and
            // receiving a packet is what marks the item as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates are handed entirely to another panel updater's shared instance.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_UCDDC2011CV300001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Passes 0xF4 and 1 with bRun to the manager's ChangeBit, along with the run-handling
        /// label and the Run and Stop texts.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xf4, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // Do nothing (Not support set clock on the DDC)
        }
    }
}
