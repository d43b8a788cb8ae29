/*
 * Translates the raw data of one rack controller model into warnings, running state, trend
 * statistics, report cells, printed pages and list-item text, and builds the commands that start,
 * stop and set the clock of that controller. A single shared instance is obtained through
 * Instance, and the class declares no per-controller fields, so everything it counts or reads
 * lives on the Controller passed to each call. Trend samples collected by TrendDataLogging are
 * summarised and reset by SummaryTrendData under the keys 255, 256 and 257. The Excel and print
 * routines read back those same three keys from the log dictionary. Status bytes 104 to 106 of the
 * data drive the running and warning checks, while list-item display reads fixed offsets of the
 * received packet.
 */
using XControls;

namespace XProtocol.ProcessProtocol
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Common;
    using Common.ExcelDraw;
    using OfficeOpenXml;
    using OfficeOpenXml.Style;
    using XProtocol.DetailView;
    using XProtocol.FPContainer;
    using XProtocol.FPPProcess;

    /// <summary>
    /// Res2Str, SetExcelText, SetBorderAround, DrawTextWithRect, the fonts, colours and the daily
    /// report count constants used below are not declared here and come through the base class.
    /// </summary>
    class PT_Rack110UC110RV33 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// Declared volatile so that a thread reading it outside the lock sees a fully constructed
        /// instance once another thread has assigned it.
        /// </summary>
        private static volatile PT_Rack110UC110RV33 _instance = null;
        /// <summary>
        /// Lock object guarding the one-time creation in Instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// second test inside the lock stops two threads that both saw null from each creating an
        /// instance.
        /// </summary>
        public static PT_Rack110UC110RV33 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_Rack110UC110RV33();
                }
            }
            return _instance;
        }
        #endregion

        #region EventLogic
        /// <summary>
        /// Builds the event-log text for a setting written at the given address: the item name, the
        /// localized word for changed, a colon and a rendering of the value. Each address group
        /// picks its own rendering, and an address not listed in any case falls through the switch,
        /// so an empty string is returned. The controller argument is not read. Comparisons are on
        /// the double value, so a fractional value such as 0.5 never equals 0 or 1 and lands in the
        /// last branch of its group.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;
            switch (address)
            {
                /*온도설정*/
                case 200:
                /*온도제어차*/
                case 201:
                /*자동운전 설정최고온도*/
                case 203:
                /*자동운전 설정최저온도*/
                case 204:
                /*2단 기준 온도차*/
                case 207:
                /*2단기준 설정온도*/
                case 209:
                case 210:
                /*냉수탱크 제어 온도*/
                case 211:
                /*냉수 설정 온도*/
                case 212:
                /*냉수버퍼 온도차*/
                case 213:
                /*고압차단경고 차이기준*/
                case 217:
                /*냉각압력 24V기준*/
                case 222:
                /*HCFC 22 장착시 증발온도 보정치*/
                case 238:
                /*하한온도설정*/
                case 249:
                /*운전대수 변경스탭*/
                case 262:
                    // Plain numeric settings print the value directly followed by the unit with no
                    // space, so value 25.5 with unit ℃ ends in ": 25.5℃".
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                /*운전설정 예비전지 장착 유무*/
                case 202:
                /*방상팬 동작압력*/
                case 205:
                /*온도조절기 P.S 옵션*/
                case 216:
                /*온도 센서 P.S*/
                case 218:
                    // Values at or below -1.1 mean the option is off and print the unused text;
                    // -1.1 gives unused while -1.0 still prints -1 followed by the unit.
                    if (value <= -1.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                /*제상운전종료방식*/
                case 208:
                    // Three named modes for 0, 1 and 2; every other value, including 3, negatives
                    // or fractions, prints the compressor run time text.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;

                /*압축기운전대수P.S 옵션*/
                case 206:
                /*액분리기 히터 제어*/
                case 214:
                /*응축온도센서P.S*/
                case 215:
                /*우수 P.S 사용유무*/
                case 219:
                /*인버터 P.S 유무*/
                case 223:
                /*뷰방식 감지*/
                case 230:
                /*방상팬 선행정지*/
                case 231:
                /*방상팬 동작압력 P.S 설정*/
                case 232:
                /*고압 사용*/
                case 233:
                /*우수 제어 방식*/
                case 234:
                /*팬 초기 신호 설정 기능*/
                case 235:
                /*야간 절전팬*/
                case 240:
                /* 감온기종류설정 */
                case 241:
                /* 버퍼타입 12V 냉선식 설정 */
                case 243:
                /* 24V 냉수탱크 탱크 설정온도 보정 */
                case 244:
                /* 냉수버퍼 감온기 P.S */
                case 246:
                /* 외기기준 냉각기 방식 전환 설정 */
                case 247:
                case 284:
                case 285:
                    // Zero prints the unused text; any other value is shown as a number with its
                    // unit rather than as a mode name, so 2 prints as 2 plus the unit.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                /*비례 미분 제어 설정*/
                case 220:
                    // Values up to and including 1 are printed followed by the step text instead
                    // of the item unit; anything above 1 shows only the proportion text and no
                    // number.
                    if (value <= 1)
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                /*압축기 운전 설정*/
                case 221:
                    // 0 is manual, 1 is auto, and any other value is shown as mixing.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;

                /*전기제상동작운전설정*/
                case 224:
                    // Only 0 maps to the literal RM, which is not passed through Res2Str; every
                    // other value shows the defrost text.
                    if (value == 0)
                        str = string.Format("{0} {1} : RM", itemName, Res2Str("changed"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    break;

                /*냉각(기) 사용감지 온도*/
                case 226:
                /*냉수 사용 감지 온도*/
                case 227:
                    // Same scheme as the -1.1 group but with a lower cutoff: -41.1 or less prints
                    // unused, while -41.0 prints its number and unit.
                    if (value <= -41.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                /*액화력 감지 제어 */
                case 236:
                    // 0 prints the literal OP without localization; any other value prints the rp
                    // text.
                    if (value == 0)
                        str = string.Format("{0} {1} : OP", itemName, Res2Str("changed"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rp"));
                    break;
                /*초과냉각 설정*/
                case 237:
                    // 0 selects the supercooling text and any other value the door text; the
                    // number itself is not shown.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                    break;
                /*연동형 운전대수*/
                case 239:
                    // 0 selects sequential switching and any other value integral shift.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                /*적산 설정값 변경*/
                case 248:
                    // 0 is cycle, 1 is defrost times, and anything else falls back to the
                    // compressor run time text, the same fallback used for address 208.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost_times"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;
                /* 자동 기밀 설정 */
                case 242:
                /* 자동 기밀 검사 예약 설정 */
                case 245:
                case 263:
                case 264:
                    // On/off settings: only 0 reads as unused and every other value as used; the
                    // number itself is never printed.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }

            return str;
        }

        /// <summary>
        /// Fills items with one localized warning text per set alarm bit and returns how many were
        /// added, or -1 when items is null. Keys are fixed per bit, so a caller can tell which
        /// alarm is active from the key alone. items is cleared first, so earlier contents never
        /// survive a call; data must hold at least 107 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            // Byte 106 supplies keys 0 to 7, one per bit from bit 0 upward.
            ushort address = 106;

            // Example: data[106] = 0b_0000_0101 adds keys 0 and 2 only.
            if ((data[address] & 0b_0000_0001) > 0) /* comp */
                items.Add(0, Res2Str("alarm_comp"));
            if ((data[address] & 0b_0000_0010) > 0) /* blower */
                items.Add(1, Res2Str("air_blow_alarm"));

            if ((data[address] & 0b_0000_0100) > 0) /* OP */
                items.Add(2, Res2Str("op_alarm"));

            if ((data[address] & 0b_0000_1000) > 0) /* ITS */
                items.Add(3, Res2Str("int_alarm"));

            if ((data[address] & 0b_0001_0000) > 0) /* 초냉각 경고 */
                items.Add(4, Res2Str("supercooling_alarm"));

            if ((data[address] & 0b_0010_0000) > 0) /* 저압경고 */
                items.Add(5, Res2Str("lp_alarm"));
            if ((data[address] & 0b_0100_0000) > 0) /* 저압 감온기 경고 */
                items.Add(6, Res2Str("lp_sensor_alarm"));

            if ((data[address] & 0b_1000_0000) > 0) /* 고압경고 */
                items.Add(7, Res2Str("hp_alarm"));

            // Byte 105 supplies keys 8 to 13 from bits 0 to 5; bits 6 and 7 of this byte add no
            // entry.
            address = 105;

            if ((data[address] & 0b_0000_0001) > 0) /* 고압 감온기 경고 */
                items.Add(8, Res2Str("hp_sensor_alarm"));

            if ((data[address] & 0b_0000_0010) > 0) /* 온도 감온기 경고 */
                items.Add(9, Res2Str("temper_sensor_alarm"));

            if ((data[address] & 0b_0000_0100) > 0) /* 고온경고 */
                items.Add(10, Res2Str("alarm_high_temper"));

            if ((data[address] & 0b_0000_1000) > 0) /* 저온경고 */
                items.Add(11, Res2Str("alarm_low_temper"));

            if ((data[address] & 0b_0001_0000) > 0)
                items.Add(12, Res2Str("alarm_rp"));

            if ((data[address] & 0b_0010_0000) > 0) /* 액레벨 경고 */
                items.Add(13, Res2Str("lp_unstable"));

            // Equals the number of set bits that map to a key, from 0 up to 14.
            return items.Count();
        }

        /// <summary>
        /// Running is read from bit 0 of byte 104 alone; the other bits of that byte are ignored
        /// and the controller argument is unused.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[104] & 0b_0000_0001) > 0) return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit in byte 105 or 106 counts, including bits 6 and 7 of byte 105 that
            // CheckWarningData does not list, so this can return true while that method returns 0.
            if (data[105] > 0 || data[106] > 0) return true;

            return false;
        }
        #endregion

        #region DataLogging
        /// <summary>
        /// Adds one sample to each of three max/min/sum/count accumulators on the controller; it is
        /// paired with SummaryTrendData, which turns these accumulators into a summary and clears
        /// them. Raw values are tenths, so a stored 234 becomes 23.4.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double trendValue;

            /* Temper */
            trendValue = controller.recent_data[55] * 0.1;

            /* 온도 로그 */
            if (controller.loggingDataForStatus[0].count == 0)
            {
                // The first sample after a reset seeds max, min and sum with itself instead of
                // comparing with stale values; samples 23.4 then 23.6 leave max 23.6, min 23.4,
                // sum 47.0 and count 2.
                controller.loggingDataForStatus[0].max = trendValue;
                controller.loggingDataForStatus[0].min = trendValue;
                controller.loggingDataForStatus[0].sum = trendValue;
            }
            else
            {
                if (trendValue > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = trendValue;
                if (trendValue < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = trendValue;
                controller.loggingDataForStatus[0].sum += trendValue;
            }
            // Temperature is counted on every call, with no enable check.
            controller.loggingDataForStatus[0].count++;

            /* 고압 로그 */
            if (controller.recent_data[63] > 0)
            {
                // The second accumulator samples recent_data[56] only while recent_data[63] is
                // positive; otherwise its count is set to 0, which both drops the slot from the
                // next summary and makes the next enabled sample reseed max, min and sum.
                trendValue = controller.recent_data[56] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = trendValue;
                    controller.loggingDataForStatus[1].min = trendValue;
                    controller.loggingDataForStatus[1].sum = trendValue;
                }
                else
                {
                    if (trendValue > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = trendValue;
                    if (trendValue < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = trendValue;
                    controller.loggingDataForStatus[1].sum += trendValue;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
                controller.loggingDataForStatus[1].count = 0;

            /* 저압 로그 */
            if (controller.recent_data[64] > 0)
            {
                // The third accumulator follows the same enable-and-reset rule, with
                // recent_data[64] as the switch and recent_data[57] as the value.
                trendValue = controller.recent_data[57] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = trendValue;
                    controller.loggingDataForStatus[2].min = trendValue;
                    controller.loggingDataForStatus[2].sum = trendValue;
                }
                else
                {
                    if (trendValue > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = trendValue;
                    if (trendValue < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = trendValue;
                    controller.loggingDataForStatus[2].sum += trendValue;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
                controller.loggingDataForStatus[2].count = 0;
        }

        /// <summary>
        /// Turns the accumulators into a TrendLogItems for the elapsed period and then resets them,
        /// so each sample is summarised once. A slot with count 0 adds no item; otherwise max, min
        /// and the mean sum/count are rounded to two decimals, for example sum 47.0 over count 2
        /// gives 23.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxValue = 0;
            double minValue = 0;
            double avgValue = 0;

            TrendLogItems tli = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 2);

                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 2);

                avgValue = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avgValue = Math.Round(avgValue, 2);

                // Temperature goes under key 255 with recent_data[0] scaled by 0.1 and the flag
                // true as its extra values; key 256 below does the same with recent_data[3].
                tli.AddTrendItem(255, maxValue, avgValue, minValue, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxValue = controller.loggingDataForStatus[1].max;
                maxValue = Math.Round(maxValue, 2);

                minValue = controller.loggingDataForStatus[1].min;
                minValue = Math.Round(minValue, 2);

                avgValue = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avgValue = Math.Round(avgValue, 2);

                tli.AddTrendItem(256, maxValue, avgValue, minValue, controller.recent_data[3] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                maxValue = controller.loggingDataForStatus[2].max;
                maxValue = Math.Round(maxValue, 2);

                minValue = controller.loggingDataForStatus[2].min;
                minValue = Math.Round(minValue, 2);

                avgValue = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avgValue = Math.Round(avgValue, 2);

                // Key 257 passes 0 and false in those positions, matching the export template
                // where this group has a single column instead of a setting/measure pair.
                tli.AddTrendItem(257, maxValue, avgValue, minValue, 0, false);
            }

            // Clearing runs even when no slot had samples, and the period start restarts at the
            // current local time, so the next summary covers only samples logged after this call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tli;
        }

        /// <summary>
        /// Writes one controller's block into a daily report sheet starting at column datum, then
        /// advances datum by 5, the block's width, so the next controller is placed to its right.
        /// Any exception from either helper returns false and leaves datum unchanged, because the
        /// increment runs only after both succeed.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Both helpers receive the same starting column; the value writer adds its own
                // offsets of 0 to 4 inside the block.
                ExcelBaseLayoutForRackController_Rack110_UC110R_13Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForRackController_Rack110_UC110R_13Daily(worksheet, datum, log);
                datum += 5;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns for this model: temperature and high pressure each get a
        /// setting column flagged true and a measure column flagged false under keys 255 and 256,
        /// and low pressure a single column under key 257, the same keys SummaryTrendData produces.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            var controllerName = controller.Name;

            var trendItems = new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("temper"),new[]
                {
                    new ExcelTrenditem(Res2Str("setting"), 255, true),
                    new ExcelTrenditem(Res2Str("measure"), 255, false)
                }),
                new ExcelTrenditems(Res2Str("hp"),new[]
                {
                    new ExcelTrenditem(Res2Str("setting"), 256, true),
                    new ExcelTrenditem(Res2Str("measure"), 256, false)
                }),
                new ExcelTrenditems(Res2Str("lp"), 257),
            };

            ExcelTrendGroup group = new ExcelTrendGroup(controllerName, trendItems);

            return group;
        }

        /// <summary>
        /// Draws the fixed header and borders of one controller block. EPPlus GetAddress takes the
        /// row first, so datum is a column number and rowIdx holds columns throughout despite its
        /// name. The block spans columns datum to datum+4: row 4 holds the controller name, row 5
        /// the group labels, row 6 the setting/measure labels, and rows 7 to
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT the records.
        /// </summary>
        void ExcelBaseLayoutForRackController_Rack110_UC110R_13Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int rowIdx = 0;
            string address = string.Empty;

            // Name cell: row 4 merged across the five columns datum to datum+4.
            rowIdx = datum + 4;
            address = ExcelCellBase.GetAddress(4, datum, 4, rowIdx);
            ws.Cells[address].Merge = true;
            this.SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rowIdx = datum;

            rowIdx++;
            // Temperature label merges row 5 over columns datum and datum+1.
            address = ExcelCellBase.GetAddress(5, datum, 5, rowIdx);
            ws.Cells[address].Merge = true;
            this.SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            rowIdx++;
            // The pre-increment inside the call makes this range span columns datum+2 to datum+3
            // for the high pressure label, leaving rowIdx at datum+3.
            address = ExcelCellBase.GetAddress(5, rowIdx, 5, ++rowIdx);
            ws.Cells[address].Merge = true;
            this.SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));

            rowIdx++;
            // Low pressure has no setting column, so its label covers rows 5 and 6 of the single
            // column datum+4.
            address = ExcelCellBase.GetAddress(5, rowIdx, 6, rowIdx);
            ws.Cells[address].Merge = true;
            this.SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));

            rowIdx = datum;

            // Row 6 alternates setting and measure labels across the four columns of the
            // temperature and high pressure pairs, each column set to width 6.63.
            address = ExcelCellBase.GetAddress(6, rowIdx);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowIdx).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++rowIdx);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowIdx).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++rowIdx);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowIdx).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++rowIdx);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowIdx).Width = 6.63;
            // Column datum+4 has no row-6 label because its cell is merged into the label above,
            // but it still gets the same width.
            ws.Column(++rowIdx).Width = 6.63;

            rowIdx = datum + 4;
            // Outer thin border around the whole block, from row 4 down to the last record row
            // 6+DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rowIdx),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowIdx), ExcelBorderStyle.Thin);

            rowIdx = datum + 4;

            // Thin lines above and below the group label row 5.
            address = ExcelCellBase.GetAddress(5, datum, 5, rowIdx);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowIdx = datum;
            rowIdx += 4;

            // Thin line under the setting/measure label row 6.
            address = ExcelCellBase.GetAddress(6, datum, 6, rowIdx);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowIdx = datum;

            // Dotted right edge on column datum from row 6 down, separating the temperature
            // setting and measure columns; the next range does the same for column datum+2 in the
            // high pressure pair.
            address = ExcelCellBase.GetAddress(6, rowIdx,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowIdx);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            rowIdx += 2;

            address = ExcelCellBase.GetAddress(6, rowIdx,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowIdx);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Thin left and right edges on columns datum+2 and datum+3 from row 5 down, framing
            // the high pressure pair between its neighbours.
            address = ExcelCellBase.GetAddress(5, datum + 2,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 3);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            /* border-bottom */
            rowIdx = datum + 4;

            // Dotted lines under each record row except the last, rows 7 to
            // 5+DAILY_REPORT_TOTAL_RECORD_COUNT, since the last row already has the outer thin
            // border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, rowIdx);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

        }

        /// <summary>
        /// Fills the record rows of one block from the log dictionary: record i goes in row i+7,
        /// and each group's columns are offset from datum. Missing keys, null arrays and records
        /// with bSet false leave their cells blank. Every present array is read at indexes 0 to
        /// DAILY_REPORT_TOTAL_RECORD_COUNT-1, so it must be at least that long.
        /// </summary>
        void ExcelPrintDataForRackController_Rack110_UC110R_13Daily(ExcelWorksheet ws, int datum,
            Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int rowIdx;
            string address = string.Empty;

            /* 온도 */
            rowIdx = datum;
            // rowIdx here is the temperature measure column datum+1, next to the setting column
            // datum.
            rowIdx++;
            if (logValues.ContainsKey(255))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(255, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                // guide goes in the setting column and avg in the measure column
                                // of the same row.
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                this.SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, rowIdx);
                                this.SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
            /* 고압 */
            datum += 2;
            // datum now points at the high pressure setting column, two to the right of the
            // original, and rowIdx at its measure column.
            rowIdx = datum + 1;
            if (logValues.ContainsKey(256))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(256, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                this.SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, rowIdx);
                                this.SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
            /* 저압 */
            datum += 2;

            // After a second shift of 2, datum is the single low pressure column at the original
            // datum+4, where only avg is written.
            if (logValues.ContainsKey(257))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(257, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                this.SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the three trend names in the same order that GetTrendDataItemAddress
        /// maps to keys 255, 256 and 257; returns 3, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("hp"));
            items.Add(Res2Str("lp"));

            return items.Count();
        }

        /// <summary>
        /// Index 0, 1 and 2 give keys 255, 256 and 257; any other index, including negatives,
        /// returns 65535.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 65535;

            if (index == 0) address = 255;
            else if (index == 1) address = 256;
            else if (index == 2) address = 257;

            return address;
        }
        #endregion

        #region PollingControl 
        /// <summary>
        /// These three polling members return fixed results: a count of -1, no packet, and false
        /// for every received packet whatever its contents.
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
        #endregion

        #region LogPrinting
        /// <summary>
        /// Total width of the printed table: two 50-wide columns each for temperature and high
        /// pressure plus one for low pressure.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 250;
        }

        /// <summary>
        /// Draws one page of the daily log as a grid of 20-high cells under a 30-high title, a
        /// group row and a setting/measure row. PageNo is 1-based and 0 is treated like page 1.
        /// Records come from index (PageNo-1)*DAILY_REPORT_RECORD_COUNT_PER_PAGE + i, so page 2
        /// starts right after the first page's records, and the final page shows
        /// DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows using the same stride.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            int recordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The final-page test uses the 1-based number, so it must run before the decrement
            // below.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                recordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts to a 0-based page index; PageNo 0 stays 0 instead of going to -1.
            if(PageNo != 0)
                PageNo--;

            /* Daily Log Title */
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            // Each group restarts from this offset so the three groups are drawn side by side in
            // the same rows.
            int backTopOffset = topOffset;

            /* 온도 */
            if (logValues.ContainsKey(255))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(255, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            // Set records print guide and avg; unset ones draw two empty boxes so
                            // the grid keeps its shape. If the key exists but its array is null,
                            // no cells are drawn for this group at all.
                            if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g,
                                    mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g,
                                    mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // With no temperature entry, empty boxes are drawn for every row so the page
                // layout matches one with data.
                for (int i = 0; i < recordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            /* 고압 */
            topOffset = backTopOffset;
            // High pressure uses the same rules at x offsets 100 and 150.
            if (logValues.ContainsKey(256))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(256, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g,
                                    mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g,
                                    mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            /* 저압 */
            topOffset = backTopOffset;
            // Low pressure has only a measure column at x offset 200 and prints avg alone.
            if (logValues.ContainsKey(257))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(257, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g,
                                    mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
                            else
                                g.DrawRectangle(Pens.Black, leftOffset + 200, topOffset, 50, 20);
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }
        #endregion

        #region DetailView
        /// <summary>
        /// Creates the model-specific detail view and initializes its UI before returning, so
        /// callers receive a view ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_Rack110UC110RV33(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }
        #endregion

        #region ControllerItem
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with three label/placeholder pairs, temperature with ℃ and both pressures
            // with bar, followed by two empty strings and the count 3; UpdateUIForControllerItem
            // later replaces the placeholders with readings.
            return new ControllerItem(controller.ConverterID, controller.ID,
                controller.Name, Res2Str("temper"), "-0℃", Res2Str("hp"), "-0bar", Res2Str("lp"), "-0bar", "", "", 3);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Delegates the no-reply state to the item itself; the controller argument is unused.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Shows current readings from fixed packet offsets. Each value is a signed 16-bit
        /// big-endian number in tenths; swapping the bytes into valueByte gives the right result on
        /// little-endian hosts, where BitConverter takes the first byte as the low byte. Example:
        /// packet[113]=0xFF and packet[114]=0x38 give 0xFF38 = -200, shown as -20.0℃.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] valueByte = new byte[2];
            valueByte[0] = packet[114];
            valueByte[1] = packet[113];
            Int16 temperCurrent = BitConverter.ToInt16(valueByte, 0);

            item.Value1Current = String.Format("{0:F1}℃", temperCurrent * 0.1);

            // High pressure at offsets 115 and 116 is decoded and shown only when byte 130 is
            // nonzero; otherwise it is hidden and its previous text is left unchanged.
            if (packet[130] > 0) //고압단 기능 유무
            {
                valueByte[0] = packet[116];
                valueByte[1] = packet[115];
                Int16 hpCurrent = BitConverter.ToInt16(valueByte, 0);

                item.Value2Current = String.Format("{0:F1}bar", hpCurrent * 0.1);
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            // Low pressure at offsets 117 and 118 follows the same rule with byte 132 as the
            // switch.
            if (packet[132] > 0) //저압단 기능 유무
            {
                valueByte[0] = packet[118];
                valueByte[1] = packet[117];
                Int16 lpCurrent = BitConverter.ToInt16(valueByte, 0);

                item.Value3Current = String.Format("{0:F1}bar", lpCurrent * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // Running and warning flags come from the controller's stored state, not from this
            // packet, and every call here marks the item connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        #region FloorPlanPanel
        /// <summary>
        /// Floor plan drawing is handed entirely to the shared panel updater instance for this
        /// model.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_RKUC110RV330001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Controls
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes the run state through the protocol manager's bit-change helper at address 250
            // with bRun as the new state, passing the texts Run and Stop along with it.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 250, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sends the local clock as one Modbus function 16 write of seven values starting at
        /// address 286: hour, minute, second, day, month, year minus 2000 and weekday with Sunday
        /// as 0. The year offset yields two digits only for years 2000 to 2099. If the packet
        /// builder returns null, nothing is sent.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            byte[] fc16Packet = GetFC16Packet(controller.ID, 286, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000, DayOfWeekToInt(now.DayOfWeek) });
            if (fc16Packet == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, fc16Packet, fc16Packet.Length);
        }

        /// <summary>
        /// Maps Sunday to 0 through Saturday to 6, the same numbers as the enum's own values; the
        /// default returns 0 for any value outside the seven named days.
        /// </summary>
        int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday:
                    return 0;
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
                default:
                    return 0;
            }
        }
        #endregion
    }
}
