/*
 * Turns the raw data and register addresses of one controller model into text and values for the
 * rest of the program: change-log messages, alarm lists, running and warning flags, trend
 * statistics, Excel and printed daily reports, and the controller box display. The per-channel
 * buffers in controller.loggingDataForStatus are the shared state here. TrendDataLogging fills
 * them on each call, and SummaryTrendData turns them into one TrendLogItems and then clears them,
 * so logging calls must happen between summaries. Four temperature channels, indexes 0 to 3, line
 * up with the keys 267 to 270. Those keys are used the same way by the summary, the Excel
 * template, the report writers, the trend-index lookup and the print routine.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler reached through the static Instance() accessor, so every controller of this
    /// model shares one object.
    /// </summary>
    public class PT_SCStepV420 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock in Instance() sees a fully
        /// published reference.
        /// </summary>
        private static volatile PT_SCStepV420 _instance = null;

        /// <summary>
        /// Lock object used only to guard the first creation of _instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking. The outer null test skips the lock once the instance
        /// exists. The inner test stops two threads that both passed the outer test from each
        /// creating an instance.
        /// </summary>
        public static PT_SCStepV420 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCStepV420();
                }
            }
            return _instance;
        }

        #region ControllerModelInterface member

        /// <summary>
        /// Builds the message that describes a setting change at the given address. Every non-empty
        /// result starts with itemName and the localized "changed" word. Addresses not listed fall
        /// to default and return string.Empty.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strControlString = string.Empty;

            // Within each group the branches compare the double value exactly against small
            // integers. A value outside a group's listed options gives the literal word Unknown,
            // except at addresses 259 and 277.
            switch (address)
            {
                #region 항목 값 변경
                // These addresses never get special wording: the value is printed as-is with its
                // unit. For example, 12.5 with unit ℃ gives "name changed : 12.5℃".
                case 200:               // 시스템 명칭
                case 201:
                case 207:               // 냉매량
                case 208:               // 출구보정
                case 209:               // 입구 보정
                case 237:               // 과냉 기동온도
                case 239:               // 과냉 팽창밸브 개도
                case 242:               // 제상 시작온도
                case 243:               // 제상 종료온도
                case 244:               // 제상시간
                case 245:               // 제상 지연시간
                case 249:               // 결로 방지 시작온도
                case 250:               // 결로 방지 종료온도
                case 251:               // 결로 방지 시간
                case 252:               // 결로 방지 지연시간
                    strControlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For this group, zero is shown as the localized "unused" word instead of "0" plus
                // the unit. Any other value, negatives included, is printed with its unit.
                case 202:               // 내부 알람 딜레이
                case 203:               // 저압 알람 딜레이
                case 204:               // 저압 회복 딜레이
                case 206:               // 저압 회복 횟수
                case 213:               // 저온 알람 온도
                case 214:               // 저온 해제 온도
                case 215:               // 유량부족 알람 딜레이
                case 218:               // 고온 알람 팽각밸브 개도
                case 219:               // 고온 알람 팽창밸브 증분량
                case 220:               // 고온 알람 팽창밸브 갱신시간
                case 221:               // 고온 알람 팽창밸브 최대 개도
                case 222:               // 고온 알람 컴프레서 운전주파수 증분
                case 223:               // 고온 알람 컴프레서 운전주파수 갱신시간
                case 224:               // 고온 알람 컴프레서 최대 운전주파수
                case 225:               // 고온 알람 인버터팬 운전주파수 증분
                case 226:               // 고온 알람 인버터팬 운전주파수 갱신시간
                case 235:               // 과냉 최대팽창밸브 개도
                case 236:               // 과냉 기동 딜레이
                case 240:               // 과냉 목표온도와 실제온도 이하일 경우 증분
                case 253:               // 결로 방지 증분량
                case 254:               // 결로 방지 증분 딜레이
                    if (value == 0)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strControlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Besides zero meaning unused, the value 251 is shown as the fixed text LP with no
                // unit. Any other value is printed numerically, for example 30 with unit ℃ gives
                // "...: 30℃".
                case 205:               // 냉각 팬 운전 옵셋
                    if (value == 0)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 251)
                        strControlString = string.Format("{0} {1}  : LP", itemName, Res2Str("changed"));
                    else
                        strControlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Selects a unit type from the localized words for 0, 1 and 2. Any other value,
                // such as 3, produces Unknown.
                case 210:
                    if (value == 0)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    else if (value == 1)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("eng_unit"));
                    else if (value == 2)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heatpump"));
                    else
                        strControlString = string.Format("{0} {1} : Unknown", itemName, Res2Str("changed"));
                    break;
                case 211:               // 팽창밸브 제어 방식 / Man, Auto
                    if (value == 0)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else
                        strControlString = string.Format("{0} {1} : Unknown", itemName, Res2Str("changed"));
                    break;
                case 212:               // 팽창밸브 방향 / 정, 역
                    if (value == 0)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct"));
                    else if (value == 1)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("reverse"));
                    else
                        strControlString = string.Format("{0} {1} : Unknown", itemName, Res2Str("changed"));
                    break;
                case 216:               // 팽창밸브 피드백
                    if (value == 0)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("outlet_sensor"));
                    else if (value == 1)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inlet_sensor"));
                    else
                        strControlString = string.Format("{0} {1} : Unknown", itemName, Res2Str("changed"));
                    break;
                case 217:               // 팽창 밸브 냉방 / 난방
                    if (value == 0)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 1)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        strControlString = string.Format("{0} {1} : Unknown", itemName, Res2Str("changed"));
                    break;
                case 227:               // 냉각팬 운전온도
                case 228:               // 슈퍼오버헤드 목표온도
                    // The comparison is exact, so only a value equal to the literal -50.1 shows
                    // "unused". Every other value, including nearby ones, is printed with its
                    // unit.
                    if (value == -50.1)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strControlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 238:               // 과냉 방식 / 사용 안함, 냉방 과냉, 난방 과냉, 냉난방 과냉
                    if (value == 0)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("on_cooling"));
                    else if (value == 2)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("on_heating"));
                    else if (value == 3)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("on_cooling_heating"));
                    else
                        strControlString = string.Format("{0} {1} : Unknown", itemName, Res2Str("changed"));
                    break;
                case 246:               // 제상 방식 / 사용안함, 자연. 히터, 온수제상
                    if (value == 0)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 3)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("water_defrosting"));
                    else
                        strControlString = string.Format("{0} {1} : Unknown", itemName, Res2Str("changed"));
                    break;
                case 247:               // 제상시작 모드 / 주기 기준, 온도 기준, 주기,온도 기준, 제상 겸용
                    if (value == 0)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_temp"));
                    else if (value == 3)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost_sync"));
                    else
                        strControlString = string.Format("{0} {1} : Unknown", itemName, Res2Str("changed"));
                    break;
                case 248:               // 제상종료 모드 / 시간 기준, 온도 기준, 시간, 온도 기준, 제상 겸용
                    if (value == 0)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 1)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    else if (value == 3)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost_sync"));
                    else
                        strControlString = string.Format("{0} {1} : Unknown", itemName, Res2Str("changed"));
                    break;
                // Here the localized option word comes before "changed", the reverse of the other
                // cases. A value other than 0 or 1 leaves the result empty, not Unknown.
                case 259:               // 스탭 제어 / 증기인젝션 STEP5 제어식
                    if (value == 0)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("step1_control"), Res2Str("changed"));
                    else if (value == 1)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("step3_control"), Res2Str("changed"));
                    break;
                // Same layout as address 259: option word first, then "changed". Values other than
                // 0 and 1 give an empty string.
                case 277:               // 오일사이한 동작조건
                    if (value == 0)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("oil_dp"), Res2Str("changed"));
                    else if (value == 1)
                        strControlString = string.Format("{0} {1} : {2}", itemName, Res2Str("defrost"), Res2Str("changed"));
                    break;
                #endregion

                default:
                    break;
            }

            return strControlString;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit and returns how many there are, or -1 when
        /// items is null. data must hold at least 129 bytes, since bytes 128 and 127 are read
        /// without a length check.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps each call independent. It also prevents the Dictionary.Add
            // calls below from throwing on keys left over from an earlier call.
            items.Clear();

            // Byte 128 supplies keys 0 to 7, bit n giving key n. For example, a byte value of 0x05
            // adds keys 0 and 2.
            ushort word_data = 128;

            if ((data[(int)word_data] & 1) > 0)
                items.Add(0, Res2Str("int_hps_alarm"));
            if ((data[(int)word_data] & 2) > 0)
                items.Add(1, Res2Str("alarm_comp"));
            // Bit 2 reports one combined entry, formatted as "pump alarm/fan alarm" from two
            // localized strings.
            if ((data[(int)word_data] & 4) > 0)
                items.Add(2, string.Format("{0}/{1}", Res2Str("pump_alarm"), Res2Str("fan_alarm")));
            if ((data[(int)word_data] & 8) > 0)
                items.Add(3, Res2Str("oil_circulation_alarm"));
            if ((data[(int)word_data] & 16) > 0)
                items.Add(4, Res2Str("oil_level_alarm"));
            if ((data[(int)word_data] & 32) > 0)
                items.Add(5, Res2Str("lps_dev"));
            if ((data[(int)word_data] & 64) > 0)
                items.Add(6, Res2Str("inlet_temper_sensor_alarm"));
            if ((data[(int)word_data] & 128) > 0)
                items.Add(7, Res2Str("outlet_temper_sensor_alarm"));

            // Byte 127 supplies keys 8 to 14 from its bits 0 to 6. Bit 7 of this byte adds no
            // entry here.
            word_data = 127;

            if ((data[(int)word_data] & 1) > 0)
                items.Add(8, Res2Str("discharge_temper_sensor"));
            if ((data[(int)word_data] & 2) > 0)
                items.Add(9, Res2Str("alarm_low_temper"));
            if ((data[(int)word_data] & 4) > 0)
                items.Add(10, Res2Str("water_flow_alarm"));
            if ((data[(int)word_data] & 8) > 0)
                items.Add(11, Res2Str("alarm_high_temper"));
            if ((data[(int)word_data] & 16) > 0)
                items.Add(12, Res2Str("supercooling_sensor"));
            if ((data[(int)word_data] & 32) > 0)
                items.Add(13, Res2Str("supercooling_alarm"));
            if ((data[(int)word_data] & 64) > 0)
                items.Add(14, Res2Str("defrost_overheat_alarm"));

            // The count equals the number of set bits that were mapped above, from 0 up to 15.
            return items.Count();
        }

        /// <summary>
        /// Running is taken from bit 0 of byte 126 only. The other bits of that byte do not affect
        /// the result.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[126] & 1) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reports a warning when any bit of byte 127 or byte 128 is set, so it checks the same two
        /// bytes CheckWarningData reads.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if ((data[127] > 0) || (data[128] > 0))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample to each of four running min/max/sum/count accumulators, taken from
        /// controller.recent_data. Bits 0 to 3 of recent_data[41] decide which channels are
        /// sampled, and elements 67 to 70 supply their values. SummaryTrendData later reads these
        /// accumulators and clears them.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double temper = 0;
            
            // Channel 0 is sampled only while bit 0 is set. Its raw value is scaled by 0.1, so a
            // raw 215 is stored as 21.5.
            if ((controller.recent_data[41] & 1) > 0)
            {
                temper = controller.recent_data[67] * 0.1;

                // A count of zero means no valid history, so the sample replaces max, min and sum
                // outright. Stale values left from before are never compared against.
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = temper;
                    controller.loggingDataForStatus[0].min = temper;
                    controller.loggingDataForStatus[0].sum = temper;
                }
                else
                {
                    if (temper > controller.loggingDataForStatus[0].max)
                        controller.loggingDataForStatus[0].max = temper;

                    if (temper < controller.loggingDataForStatus[0].min)
                        controller.loggingDataForStatus[0].min = temper;

                    // The sum is kept so the summary can divide by count. For example, samples
                    // 21.5 and 22.0 give sum 43.5 and count 2.
                    controller.loggingDataForStatus[0].sum += temper;
                }

                controller.loggingDataForStatus[0].count++;
            }
            else
            {
                // When the channel's bit clears, only count is reset. The stale max, min and sum
                // are ignored because the next sample reinitializes them, and the summary skips
                // any channel whose count is 0.
                controller.loggingDataForStatus[0].count = 0;
            }

            // Channel 1 repeats the same steps using bit 1 and recent_data[68].
            if ((controller.recent_data[41] & 2) > 0)
            {
                temper = controller.recent_data[68] * 0.1;

                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = temper;
                    controller.loggingDataForStatus[1].min = temper;
                    controller.loggingDataForStatus[1].sum = temper;
                }
                else
                {
                    if (temper > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = temper;

                    if (temper < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = temper;

                    controller.loggingDataForStatus[1].sum += temper;
                }

                controller.loggingDataForStatus[1].count++;
            }
            else
            {
                controller.loggingDataForStatus[1].count = 0;
            }

            // Channel 2 uses bit 2 and recent_data[69].
            if ((controller.recent_data[41] & 4) > 0)
            {
                temper = controller.recent_data[69] * 0.1;

                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = temper;
                    controller.loggingDataForStatus[2].min = temper;
                    controller.loggingDataForStatus[2].sum = temper;
                }
                else
                {
                    if (temper > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = temper;

                    if (temper < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = temper;

                    controller.loggingDataForStatus[2].sum += temper;
                }

                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                controller.loggingDataForStatus[2].count = 0;
            }

            // Channel 3 uses bit 3 and recent_data[70].
            if ((controller.recent_data[41] & 8) > 0)
            {
                temper = controller.recent_data[70] * 0.1;

                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = temper;
                    controller.loggingDataForStatus[3].min = temper;
                    controller.loggingDataForStatus[3].sum = temper;
                }
                else
                {
                    if (temper > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = temper;

                    if (temper < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = temper;

                    controller.loggingDataForStatus[3].sum += temper;
                }

                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }
        }


        /// <summary>
        /// Turns each channel that has samples into one trend item with max, average and min
        /// rounded to one decimal place. It then empties the buffers, so each summary covers only
        /// the samples since the previous one.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems data = new TrendLogItems(controller);

            // Channels with a count of zero are left out of the result, which also avoids dividing
            // by zero when computing the average.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // For example, sum 43.5 over count 2 gives 21.75. Math.Round with its default
                // midpoint-to-even rule turns that into 21.8.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Channel 0 is stored under key 267. The Excel template, report writers and
                // trend-index lookup all use that same key for the inlet temperature.
                data.AddTrendItem(267, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                data.AddTrendItem(268, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                data.AddTrendItem(269, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);
                data.AddTrendItem(270, max, avg, min, 0, false);
            }

            // Clearing has to happen after all four channels are read, or the averages would use
            // emptied data. The start time is restarted so the next period is measured from here.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return data;
        }

        /// <summary>
        /// Writes one controller's block into the daily worksheet, labels first and then values. On
        /// success it moves datum four positions to the right, where the next controller's block
        /// starts.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // In the EPPlus GetAddress(fromRow, fromCol, toRow, toCol) calls used below, datum
                // is a column number. The block therefore spans four columns, one per temperature.
                ExcelBaseLayoutForScrewCoolerStepV401Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForScrewCoolerStepV401Daily(worksheet, datum, log);

                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The four trend columns use addresses 0x010b to 0x010e, which are 267 to 270 in decimal.
        /// They are the same keys that SummaryTrendData writes.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup excelTrendGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            { 
                new ExcelTrenditems(Res2Str("inlet_temper"), 0x010b){ horizontalWidth = 10 }, 
                new ExcelTrenditems(Res2Str("outlet_temper"), 0x010c){ horizontalWidth = 10 }, 
                new ExcelTrenditems(Res2Str("discharge_temper"), 0x010d){ horizontalWidth = 10 }, 
                new ExcelTrenditems(Res2Str("supercooling_temper"), 0x010e){ horizontalWidth = 10 }
            });

            return excelTrendGroup;
        }

        /// <summary>
        /// Draws a block laid out in rows: row 4 holds the controller name across columns datum to
        /// datum+3, row 5 holds one temperature label per column, and row 6 holds "measure". Log
        /// records fill rows 7 to DAILY_REPORT_TOTAL_RECORD_COUNT+6.
        /// </summary>
        private void ExcelBaseLayoutForScrewCoolerStepV401Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row = 0;
            string strRange = string.Empty;

            #region 컨트롤러 명칭 및 로그 항목 셀 병합
            /*
             * 컨트롤러 명칭
             */
            row = datum + 4 - 1;
            // The name cell is merged across all four item columns. For example, datum 5 gives row
            // 4 over columns 5 to 8.
            strRange = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[strRange].Merge = true;
            SetExcelText(ws, strRange, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            /*
             * 입구온도
             */
            row = datum;
            // Each label range starts and ends at the same cell, so the Merge call affects a
            // single cell. Each temperature gets its own fill color, which the data writer does
            // not reuse.
            strRange = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[strRange].Merge = true;
            SetExcelText(ws, strRange, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("inlet_temper"));

            /*
             * 출구온도
             */
            row = datum + 1;
            strRange = ExcelCellBase.GetAddress(5, row, 5, row);
            ws.Cells[strRange].Merge = true;
            SetExcelText(ws, strRange, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("outlet_temper"));

            /*
             * 토출온도
             */
            row = datum + 2;
            strRange = ExcelCellBase.GetAddress(5, row, 5, row);
            ws.Cells[strRange].Merge = true;
            SetExcelText(ws, strRange, 10f, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));

            /*
             * 과냉온도
             */
            row = datum + 3;
            strRange = ExcelCellBase.GetAddress(5, row, 5, row);
            ws.Cells[strRange].Merge = true;
            SetExcelText(ws, strRange, 10f, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("supercooling_temper"));
            #endregion

            #region 측정 항목 BookMark 및 컬럼 넓이
            // In this region the variable named row holds a column number, because it is passed as
            // the column argument of GetAddress and to ws.Column. Each of the four item columns
            // therefore gets a width of 14.
            row = datum;
            strRange = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, strRange, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 14;

            strRange = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, strRange, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 14;

            strRange = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, strRange, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 14;

            strRange = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, strRange, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 14;
            #endregion

            #region 외곽 테두리 설정
            row = datum + 4 - 1;
            // The four corner addresses span rows 4 to DAILY_REPORT_TOTAL_RECORD_COUNT+6 over
            // columns datum to datum+3. This draws the block's outer thin border.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress((DAILY_REPORT_TOTAL_RECORD_COUNT + 6), datum), ExcelCellBase.GetAddress((DAILY_REPORT_TOTAL_RECORD_COUNT + 6), row), ExcelBorderStyle.Thin);
            #endregion

            #region 테이블 테두리 설정
            /* 
             * 각 줄 셀 병합 후 컨트롤러 명칭, 측정 항목 셀 외곽 테두리 설정
             */
            row = datum + 4 - 1;
            // Draws thin rules above and below the label row across all four columns.
            strRange = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[strRange].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 3;
            // Draws a thin rule under the "measure" row, separating the headers from the log rows.
            strRange = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[strRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            /*
             * 로그 데이터 부분 가로적 테두리
             */
            row = datum + 1;
            strRange = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[strRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            row++;
            strRange = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[strRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            row++;
            strRange = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[strRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            /*
             * 로그 데이터 부분 외곽 테두리
             */
            row = datum + 4 - 1;
            // Draws a dotted line under every record row except the last. The last row's bottom
            // edge is already covered by the outer border drawn above.
            for (int column = 0; column < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; column++)
            {
                strRange = ExcelCellBase.GetAddress(column + 7, datum, column + 7, row);
                ws.Cells[strRange].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion
        }

        /// <summary>
        /// Writes each record's avg into the column for its key: 267 in datum, 268 in datum+1, 269
        /// in datum+2 and 270 in datum+3. Record index i goes to row i+7. A missing key or a null
        /// array leaves that column empty.
        /// </summary>
        private void ExcelPrintDataForScrewCoolerStepV401Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row = 0;
            string strRange = string.Empty;

            /*
             * 입구온도 출력
             */
            row = datum;
            if (logValues.ContainsKey(267))
            {
                LogValue[] temp = null;
                if (logValues.TryGetValue(267, out temp))
                {
                    if (temp != null)
                    {
                        // Each array present must have at least DAILY_REPORT_TOTAL_RECORD_COUNT
                        // entries, because the loop indexes it without a length check.
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            // Only records marked with bSet are written. Unset slots keep the
                            // blank cell that the layout step left there.
                            if (temp[index].bSet)
                            {
                                strRange = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, strRange, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, temp[index].avg);
                            }
                        }
                    }
                }
            }

            /* 
             * 출구온도 출력
             */
            row++;
            if (logValues.ContainsKey(268))
            {
                LogValue[] temp = null;
                if (logValues.TryGetValue(268, out temp))
                {
                    if (temp != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (temp[index].bSet)
                            {
                                strRange = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, strRange, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, temp[index].avg);
                            }
                        }
                    }
                }
            }

            /*
             * 토출 온도 출력
             */
            row++;
            if (logValues.ContainsKey(269))
            {
                LogValue[] temp = null;
                if (logValues.TryGetValue(269, out temp))
                {
                    if (temp != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (temp[index].bSet)
                            {
                                strRange = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, strRange, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, temp[index].avg);
                            }
                        }
                    }
                }
            }

            /*
             * 과냉 온도 출력
             */
            row++;
            if (logValues.ContainsKey(270))
            {
                LogValue[] temp = null;
                if (logValues.TryGetValue(270, out temp))
                {
                    if (temp != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (temp[index].bSet)
                            {
                                strRange = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, strRange, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, temp[index].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 for a null list. Otherwise it replaces the list's contents with four
        /// localized labels, in the same order GetTrendDataItemAddress uses for indexes 0 to 3.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("inlet_temper"));
            items.Add(Res2Str("outlet_temper"));
            items.Add(Res2Str("discharge_temper"));
            items.Add(Res2Str("supercooling_temper"));

            return items.Count();
        }

        /// <summary>
        /// Maps index 0 to 3 onto addresses 267 to 270. Any other index, negative numbers included,
        /// returns 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xffff;

            if (index == 0)
                address = 267;
            else if (index == 1)
                address = 268;
            else if (index == 2)
                address = 269;
            else if (index == 3)
                address = 270;

            return address;
        }
        #endregion

        #region Ethernet 전용 함수
        /// <summary>
        /// This model has no Ethernet polling. It reports -1 polling items, returns no packet, and
        /// rejects every received packet.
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

        #region 프린트 페이지 폭 설정 / Log Data 프린트
        /// <summary>
        /// The 200 matches the four 50-unit item columns that PrintLogData draws side by side.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws a printed page section top-down. The controller name band is 30 high, followed by
        /// a 20-high label row and a 20-high "measure" row. PrintLogDataItem then draws the four
        /// value columns starting at the advanced topOffset.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int printWidth = GetPrintPageWidth();

            #region 컨트롤러 명칭
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, printWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            #endregion

            #region 항목 및 측정 항목
            DrawTextWithRect(Res2Str("inlet_temper"), g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("outlet_temper"), g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("supercooling_temper"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            #endregion

            #region 로그 데이터
            int tempTop = topOffset;
            bool takeTwoPages = false;
            PrintLogDataItem(g, 267, logValues, leftOffset, topOffset, takeTwoPages, PageNo);
            // takeTwoPages is passed by value and set to false before each call, so the left
            // offset always advances by 50. That keeps each key in step with its 50-wide header
            // above.
            leftOffset += (takeTwoPages == true ? 100 : 50);

            takeTwoPages = false;
            PrintLogDataItem(g, 268, logValues, leftOffset, topOffset, takeTwoPages, PageNo);
            leftOffset += (takeTwoPages == true ? 100 : 50);

            takeTwoPages = false;
            PrintLogDataItem(g, 269, logValues, leftOffset, topOffset, takeTwoPages, PageNo);
            leftOffset += (takeTwoPages == true ? 100 : 50);

            takeTwoPages = false;
            PrintLogDataItem(g, 270, logValues, leftOffset, topOffset, takeTwoPages, PageNo);
            #endregion
        }
        #endregion

        #region 상세뷰 / 컨트롤러박스 레이아웃표시 모델별 Override함수
        /// <summary>
        /// The detail view has InitializeUI called before it is handed back, so the caller gets a
        /// view that is ready to use.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_SCStepV420(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Creates a box with four labelled values in the same inlet, outlet, discharge and
        /// supercooling order as the trend items. Each value starts as the text -0.0℃ until
        /// UpdateUIForControllerItem replaces it.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID,
                                controller.ID,
                                controller.Name,
                                Res2Str("inlet_temper"),
                                "-0.0℃",
                                Res2Str("outlet_temper"),
                                "-0.0℃",
                                Res2Str("discharge_temper"),
                                "-0.0℃",
                                Res2Str("supercooling_temper"),
                                "-0.0℃",
                                4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Shows each of the four values only when its bit in packet[86] is set. It then copies the
        /// running and warning state from the controller and marks the item connected.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tempBuffer = new byte[2];
            Int16 value;

            if ((packet[86] & 1) > 0)
            {
                item.IsShowValue1 = true;

                // The two bytes are swapped into tempBuffer, so on a little-endian machine
                // packet[137] is the high byte of a signed 16-bit value. For example, 0xFF then
                // 0x38 reads as -200, which is shown as -20.0℃.
                tempBuffer[0] = packet[138];
                tempBuffer[1] = packet[137];
                value = BitConverter.ToInt16(tempBuffer, 0);
                item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
            }
            else
            {
                // A cleared bit hides the value but leaves the last Value1Current text in place.
                item.IsShowValue1 = false;
            }

            if ((packet[86] & 2) > 0)
            {
                item.IsShowValue2 = true;

                tempBuffer[0] = packet[140];
                tempBuffer[1] = packet[139];
                value = BitConverter.ToInt16(tempBuffer, 0);
                item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
            }
            else
            {
                item.IsShowValue2 = false;
            }

            if ((packet[86] & 4) > 0)
            {
                item.IsShowValue3 = true;

                tempBuffer[0] = packet[142];
                tempBuffer[1] = packet[141];
                value = BitConverter.ToInt16(tempBuffer, 0);
                item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
            }
            else
            {
                item.IsShowValue3 = false;
            }

            if ((packet[86] & 8) > 0)
            {
                item.IsShowValue4 = true;

                tempBuffer[0] = packet[144];
                tempBuffer[1] = packet[143];
                value = BitConverter.ToInt16(tempBuffer, 0);
                item.Value4Current = string.Format("{0:F1}℃", value * 0.1);
            }
            else
            {
                item.IsShowValue4 = false;
            }

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The floor plan panel update is handed, unchanged, to the FPP_SCDDC400RV401001
            // singleton.
            FPPProcess.FPP_SCDDC400RV401001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Starting and stopping goes through XProtocolManager.ChangeBit at address 261 with
            // the value 1 and the bRun flag, together with the localized label and the Run and
            // Stop texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 261, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
