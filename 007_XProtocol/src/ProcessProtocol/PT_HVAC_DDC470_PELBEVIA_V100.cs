/*
 * Handles one DDC controller type over Modbus RTU. GetPollingData builds two function-0x03 reads
 * (registers 200–299 and 300–373), CheckRecvData passes their replies in order to
 * controller.BufferingData, and the remaining decoders read alarms, run state, list-view values
 * and change-log text from that data. Trend statistics flow in two steps: TrendDataLogging
 * accumulates max, min, sum and count per slot in controller.loggingDataForStatus, and
 * SummaryTrendData turns them into TrendLogItems before calling ClearLoggingBuffer. Twelve items
 * keyed by the ADR_ constants keep one fixed order across the trend list, the Excel template, the
 * daily sheet block and the printed page. Writes to the device go through XProtocolManager: a run
 * bit on register 244 and a clock packet from GetFC16Packet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using XProtocol;
using XProtocol.DetailView;
using XControls;
using Common;
using Util;
using Facilities;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields of its own. Per-device values are read from and written to the
    /// Controller argument of each method, so one shared instance serves every controller of this
    /// type.
    /// </summary>
    public class PT_HVAC_DDC470_PELBEVIA_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region 객체 생성 및 해제
        /// <summary>
        /// volatile, so a thread that reads _instance outside the lock sees a fully constructed
        /// object once another thread has assigned it.
        /// </summary>
        private static volatile PT_HVAC_DDC470_PELBEVIA_V100 _instance = null;
        /// <summary>
        /// Used only as the lock that guards creation in Instance().
        /// </summary>
        private static Object syncRoot = new Object();
        public static PT_HVAC_DDC470_PELBEVIA_V100 Instance()
        {
            // The first null test lets callers skip the lock once the instance exists, so the lock
            // is taken only during startup races.
            if (PT_HVAC_DDC470_PELBEVIA_V100._instance == null)
            {
                lock (syncRoot)
                {
                    // The second test inside the lock stops two threads that both saw null from
                    // each creating and publishing their own instance.
                    if (PT_HVAC_DDC470_PELBEVIA_V100._instance == null) PT_HVAC_DDC470_PELBEVIA_V100._instance = new PT_HVAC_DDC470_PELBEVIA_V100();
                }
            }

            return PT_HVAC_DDC470_PELBEVIA_V100._instance;
        }
        #endregion

        #region 로그 항목 어드레스
        /// <summary>
        /// Register addresses that serve as keys for the twelve trend items. TrendLogItems entries,
        /// the log dictionary read by the Excel and print routines, and the index map in
        /// GetTrendDataItemAddress all use these values, so changing one changes which logged
        /// series each output finds.
        /// </summary>
        private const ushort ADR_ITC = 213;
        private const ushort ADR_ITH = 214;
        /// <summary>
        /// AI1–AI4 sit at consecutive addresses 220–223. Their trend slots 2–5 accumulate only
        /// while the matching enable entry in recent_data is nonzero (see TrendDataLogging).
        /// </summary>
        private const ushort ADR_AI1 = 220;
        private const ushort ADR_AI2 = 221;
        private const ushort ADR_AI3 = 222;
        private const ushort ADR_AI4 = 223;
        /// <summary>
        /// OA, EA and MIX temperature/humidity pairs at 230–235. Each pair shares one enable entry
        /// in TrendDataLogging.
        /// </summary>
        private const ushort ADR_OAT = 230;
        private const ushort ADR_OAH = 231;
        private const ushort ADR_EAT = 232;
        private const ushort ADR_EAH = 233;
        private const ushort ADR_MIXT = 234;
        private const ushort ADR_MIXH = 235;
        #endregion

        #region DDC제어
        /// <summary>
        /// Builds the change-log line for a write to the given register address: itemName, the
        /// Res2Str "changed" text, then either the numeric value with itemUnit or a Res2Str label
        /// chosen from value. Each case compares value with exact whole numbers, so a fractional
        /// value such as 6.5 falls to the else branch of its case. controller is not read.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address that has no case below, e.g. 305, 338 or 342–344, and
            // that empty string is what the caller receives.
            string retVal = String.Empty;

            switch (address)
            {
                // Numeric settings where 0 means the feature is off. Value 0 prints the "unused"
                // text; anything else prints the number followed by itemUnit. For example, value
                // 25 with unit "℃" gives "<itemName> <changed> : 25℃". Address 373 follows the
                // same rule.
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 373:
                    if (value == 0) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retVal = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Plain numeric settings: always the value followed by itemUnit, with no special
                // case for 0. value uses default double formatting, so 2.5 prints as "2.5" and 30
                // as "30".
                case 254:
                case 255:
                case 256:
                case 257:
                case 258:
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                case 299:
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 306:
                case 307:
                case 308:
                case 309:
                case 310:
                case 311:
                case 312:
                case 313:
                case 329:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 345:
                case 346:
                case 347:
                case 348:
                case 356:
                case 357:
                case 358:
                case 359:
                case 360:
                case 361:
                case 365:
                case 366:
                case 367:
                case 368:
                case 369:
                case 370:
                case 371:
                case 372:
                    retVal = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                    
                // SA mode: 0 is unused, 6 and 7 select the two proportional modes, and any other
                // value is shown as a step count. For example, 3 gives "3" followed by the "step"
                // text, with no itemUnit.
                case 265://SA 모드 설정
                    if (value == 0)  retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else retVal = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // EA mode has three outcomes only: 0 unused, 1 cooling, and every other value (2,
                // 5 or 99 alike) is shown as heating.
                case 266://EA 모드 설정
                    if (value == 0)  retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;

                // Humidify mode uses 4 and 5 for the proportional modes, not the 6 and 7 of
                // address 265. Other nonzero values print the number plus the "step" text.
                case 267://가습모드 변경
                    if (value == 0)  retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 4) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 5) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else retVal = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // Reheat mode uses 3 and 4 for the proportional modes. Its fallback prints only
                // the "step" text, without the number that addresses 265 and 267 include.
                case 268://재가열 모드 변경
                    if (value == 0)  retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;

                // Four damper entries share one mapping of 0–7 to a function or an air stream. Any
                // value above 7, or a negative one, is shown as SA.
                case 325://댐퍼 운전 변경
                case 326:
                case 327:
                case 328:
                    // OA, EA, RA and SA below are literal text rather than Res2Str lookups, so
                    // they stay the same in every language. For example, value 5 gives ": OA" and
                    // 8 gives ": SA".
                    if (value == 0) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5) retVal = String.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6) retVal = String.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7) retVal = String.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else retVal = String.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    break;

                // Compensation target: 0 and 1 have their own labels, and every other value is
                // shown as run status.
                case 337://보정대상 변경
                    if (value == 0) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else if (value == 1) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    else retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run_status"));
                    break;

                // Two-way choice for three entries: 0 is sequential switching, and any nonzero
                // value is integral shift.
                case 339:
                case 340:
                case 341:
                    if (value == 0) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;

                // Sensor type for entries 349–352: 0 unused, 1 temperature sensor, and 2 or more
                // pressure sensor.
                case 349:
                case 350:
                case 351:
                case 352:
                    if (value == 0) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_sensor"));
                    else retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    break;

                // On/off settings: 0 prints "unused", and any nonzero value prints "used".
                case 269:
                case 353:
                case 354:
                case 355:
                case 362:
                    if (value == 0) retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retVal = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }

            return retVal;
        }
        #endregion
        
        #region 제어기 데이터 처리 (경보, 구동 여부, 추세 로깅)
        /// <summary>
        /// 경보 정보를 갖고 있는 어드레스의 값으로부터 경보 아이템들을 뽑아서 Dictionary에 넣어준다
        /// 리턴 값은 경보 아이템 갯수
        /// </summary>
        /// <param name="controller">장비 정보</param>
        /// <param name="data">어드레스 값</param>
        /// <param name="items">경보 List</param>
        /// <returns></returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 without touching anything when items is null. data is indexed up to 96,
            // so a shorter array throws IndexOutOfRangeException.
            if (items == null) return -1;

            // Clearing first means each call reports only the alarms present in this data. It also
            // keeps the fixed keys 0–29 from colliding with a previous call's entries, which
            // Dictionary.Add would reject.
            items.Clear();

            // Bytes are read in the order 94, 93, 96, 95 so that keys run 0–29 in sequence. Byte
            // 94 contributes six keys (bits 0x01, 0x02 and 0x10–0x80); the other three bytes
            // contribute eight each.
            ushort startAddress = 94;
            //장비정지경보
            if ((data[startAddress] & 0x01) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[startAddress] & 0x02) > 0) items.Add(1, Res2Str("return_fan"));

            //AI 센서 이상 경보
            if ((data[startAddress] & 0x10) > 0) items.Add(2, Res2Str("ai1_sensor"));
            if ((data[startAddress] & 0x20) > 0) items.Add(3, Res2Str("ai2_sensor"));
            if ((data[startAddress] & 0x40) > 0) items.Add(4, Res2Str("ai3_sensor"));
            if ((data[startAddress] & 0x80) > 0) items.Add(5, Res2Str("ai4_sensor"));

            // Byte 93 maps its eight bits to keys 6–13. For example, data[93] = 0x05 sets bits
            // 0x01 and 0x04, which adds key 6 (temperature sensor) and key 8 (comp1).
            startAddress = 93;
            //센서알람
            if ((data[startAddress] & 0x01) > 0) items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[startAddress] & 0x02) > 0) items.Add(7, Res2Str("humi_sensor_alarm"));

            //콤프알람
            if ((data[startAddress] & 0x04) > 0) items.Add(8, Res2Str("comp1_alarm"));
            if ((data[startAddress] & 0x08) > 0) items.Add(9, Res2Str("comp2_alarm"));
            if ((data[startAddress] & 0x10) > 0) items.Add(10, Res2Str("comp3_alarm"));
            if ((data[startAddress] & 0x20) > 0) items.Add(11, Res2Str("comp4_alarm"));

            //가열기/가습기알람
            if ((data[startAddress] & 0x40) > 0) items.Add(12, Res2Str("heater_alarm"));
            if ((data[startAddress] & 0x80) > 0) items.Add(13, Res2Str("humidifier_alarm"));

            // Byte 96 maps bits 0x01–0x80 to keys 14–21, covering water, temperature/humidity
            // limit and water-supply alarms.
            startAddress = 96;
            //기계적 알람
            if ((data[startAddress] & 0x01) > 0) items.Add(14, Res2Str("wl"));
            if ((data[startAddress] & 0x02) > 0) items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[startAddress] & 0x04) > 0) items.Add(16, Res2Str("low_water_level"));

            //TG 알람 온습도 발생
            if ((data[startAddress] & 0x08) > 0) items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[startAddress] & 0x10) > 0) items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[startAddress] & 0x20) > 0) items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[startAddress] & 0x40) > 0) items.Add(20, Res2Str("high_humi_alarm"));

            //급수밸브 제어 중 급수수위 센서 동작 안함 알람
            if ((data[startAddress] & 0x80) > 0) items.Add(21, Res2Str("water_supply_alarm"));

            // Byte 95 maps to keys 22–29. The three bit pairs from 0x04 to 0x80 report OA, EA and
            // MIX sensor faults.
            startAddress = 95;
            //DP 모니터링 알람
            if ((data[startAddress] & 0x01) > 0) items.Add(22, Res2Str("dp_alarm"));

            //C (5) 전원 차단
            if ((data[startAddress] & 0x02) > 0) items.Add(23, Res2Str("comp5_alarm"));

            //보정0 사용시 보정 온습도 센서 이상시
            if ((data[startAddress] & 0x04) > 0) items.Add(24, Res2Str("oa_temper_sensor"));
            if ((data[startAddress] & 0x08) > 0) items.Add(25, Res2Str("oa_humi_sensor"));

            //보정1 사용시 보정 온습도 센서 이상시
            if ((data[startAddress] & 0x10) > 0) items.Add(26, Res2Str("ea_temper_sensor"));
            if ((data[startAddress] & 0x20) > 0) items.Add(27, Res2Str("ea_humi_sensor"));

            //보정2 사용시 보정 온습도 센서 이상시
            if ((data[startAddress] & 0x40) > 0) items.Add(28, Res2Str("mix_temp_sensor"));
            if ((data[startAddress] & 0x80) > 0) items.Add(29, Res2Str("mix_humi_sensor"));

            // Number of set bits that have a mapping, from 0 to 30. This is 0 both when data holds
            // no alarm and when only unmapped bits are set.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running state is bit 0x01 of data[92] alone; the other seven bits of that byte are
            // ignored.
            if ((data[92] & 0x01) > 0) return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // True when any bit in bytes 93–96 is set, whether or not CheckWarningData maps it.
            // For example, data[94] = 0x04 gives true although CheckWarningData adds no item for
            // it.
            if (data[93] > 0) return true;
            if (data[94] > 0) return true;
            if (data[95] > 0) return true;
            if (data[96] > 0) return true;
            return false;
        }

        /// <summary>
        /// Adds one sample to each trend slot in controller.loggingDataForStatus. Slot n keeps max,
        /// min, sum and count for the item that SummaryTrendData pairs with ADR_ index n. Raw
        /// recent_data values are in tenths, so 235 becomes 23.5. Slots 0 and 1 always accumulate;
        /// slots 2–11 accumulate only while their enable entry in recent_data is nonzero.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            //온도
            double value = controller.recent_data[13] * 0.1;
            // count == 0 marks an empty slot. The first sample overwrites max, min and sum instead
            // of comparing with them, so values left from a cleared or reset slot never mix into
            // the new period.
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
            // The count is incremented after the update. After samples 23.5, 24.1 and 23.9, the
            // slot holds max 24.1, min 23.5, sum 71.5 and count 3.
            controller.loggingDataForStatus[0].count++;

            //습도
            value = controller.recent_data[14] * 0.1;
            // Humidity from recent_data[14] is handled the same way as temperature, with no enable
            // check.
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;


            //AI1      
            //접점수취시에만
            if (controller.recent_data[405 - 256] > 0)
            {
                // 405 - 256 is 149, so AI1 is gated by recent_data[149] and sampled from
                // recent_data[20]. AI2–AI4 use gates 150–152 and samples 21–23.
                value = controller.recent_data[20] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = value;
                    if (value < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum += value;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                // Only count is reset here. max, min and sum keep their old values, but the next
                // enabled sample overwrites them through the count == 0 branch. Samples already
                // gathered this period are discarded, and if the slot is still disabled at summary
                // time, SummaryTrendData leaves it out.
                controller.loggingDataForStatus[2].count = 0;
            }

            //AI2
            //접점수취시에만
            if (controller.recent_data[406 - 256] > 0)
            {
                value = controller.recent_data[21] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = value;
                    controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = value;
                    if (value < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum += value;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }

            //AI3
            //접점수취시에만
            if (controller.recent_data[407 - 256] > 0)
            {
                value = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = value;
                    controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = value;
                    if (value < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum += value;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                controller.loggingDataForStatus[4].count = 0;
            }

            //AI4
            //접점수취시에만
            if (controller.recent_data[408 - 256] > 0)
            {
                value = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = value;
                    controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = value;
                    if (value < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum += value;
                }
                controller.loggingDataForStatus[5].count++;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }

            //OA온도
            //접점수취시에만
            if (controller.recent_data[409 - 256] > 0)
            {
                // OA temperature and humidity (slots 6 and 7) both test recent_data[153] (409 -
                // 256), so they are enabled and reset together.
                value = controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = value;
                    controller.loggingDataForStatus[6].min = value;
                    controller.loggingDataForStatus[6].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[6].max) controller.loggingDataForStatus[6].max = value;
                    if (value < controller.loggingDataForStatus[6].min) controller.loggingDataForStatus[6].min = value;
                    controller.loggingDataForStatus[6].sum += value;
                }
                controller.loggingDataForStatus[6].count++;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }

            //OA 습도
            //접점수취시에만
            if (controller.recent_data[409 - 256] > 0)
            {
                value = controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = value;
                    controller.loggingDataForStatus[7].min = value;
                    controller.loggingDataForStatus[7].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[7].max) controller.loggingDataForStatus[7].max = value;
                    if (value < controller.loggingDataForStatus[7].min) controller.loggingDataForStatus[7].min = value;
                    controller.loggingDataForStatus[7].sum += value;
                }
                controller.loggingDataForStatus[7].count++;
            }
            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }

            //EA온도
            //접점수취시에만
            if (controller.recent_data[410 - 256] > 0)
            {
                // The EA pair (slots 8 and 9) shares recent_data[154] in the same way.
                value = controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = value;
                    controller.loggingDataForStatus[8].min = value;
                    controller.loggingDataForStatus[8].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[8].max) controller.loggingDataForStatus[8].max = value;
                    if (value < controller.loggingDataForStatus[8].min) controller.loggingDataForStatus[8].min = value;
                    controller.loggingDataForStatus[8].sum += value;
                }
                controller.loggingDataForStatus[8].count++;
            }
            else
            {
                controller.loggingDataForStatus[8].count = 0;
            }

            //EA습도
            //접점수취시에만
            if (controller.recent_data[410 - 256] > 0)
            {
                value = controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = value;
                    controller.loggingDataForStatus[9].min = value;
                    controller.loggingDataForStatus[9].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[9].max) controller.loggingDataForStatus[9].max = value;
                    if (value < controller.loggingDataForStatus[9].min) controller.loggingDataForStatus[9].min = value;
                    controller.loggingDataForStatus[9].sum += value;
                }
                controller.loggingDataForStatus[9].count++;
            }
            else
            {
                controller.loggingDataForStatus[9].count = 0;
            }

            //혼합온도
            //접점수취시에만
            if (controller.recent_data[411 - 256] > 0)
            {
                // The MIX pair (slots 10 and 11) shares recent_data[155], the last enable entry
                // read here.
                value = controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[10].count == 0)
                {
                    controller.loggingDataForStatus[10].max = value;
                    controller.loggingDataForStatus[10].min = value;
                    controller.loggingDataForStatus[10].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[10].max) controller.loggingDataForStatus[10].max = value;
                    if (value < controller.loggingDataForStatus[10].min) controller.loggingDataForStatus[10].min = value;
                    controller.loggingDataForStatus[10].sum += value;
                }
                controller.loggingDataForStatus[10].count++;
            }
            else
            {
                controller.loggingDataForStatus[10].count = 0;
            }

            //혼합습도
            //접점수취시에만
            if (controller.recent_data[411 - 256] > 0)
            {
                value = controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[11].count == 0)
                {
                    controller.loggingDataForStatus[11].max = value;
                    controller.loggingDataForStatus[11].min = value;
                    controller.loggingDataForStatus[11].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[11].max) controller.loggingDataForStatus[11].max = value;
                    if (value < controller.loggingDataForStatus[11].min) controller.loggingDataForStatus[11].min = value;
                    controller.loggingDataForStatus[11].sum += value;
                }
                controller.loggingDataForStatus[11].count++;
            }
            else
            {
                controller.loggingDataForStatus[11].count = 0;
            }
        }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Closes a logging period. For each slot with samples, it adds a TrendLogItems entry
            // of max, average and min, each rounded to one decimal. Slots with count 0 are left
            // out of the result rather than reported as zeros.
            double max = 0;
            double min = 0;
            double avg = 0;
            double set = 0;
            TrendLogItems data = new TrendLogItems(controller);
                        
            if (controller.loggingDataForStatus[0].count > 0)
            {            
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average comes from the unrounded sum and is rounded only after dividing. For
                // example, sum 71.5 over count 3 gives 23.8333, stored as 23.8.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Only temperature and humidity carry a set point. It is read once from
                // recent_data[59] in tenths at summary time, not averaged over the period, and
                // true flags the entry as having one.
                set = controller.recent_data[59] * 0.1;
                data.AddTrendItem(ADR_ITC, max, avg, min, set, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {                                  
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                // Humidity's set point comes from recent_data[60], again a single current reading.
                set = controller.recent_data[60] * 0.1;
                data.AddTrendItem(ADR_ITH, max, avg, min, set, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {                 
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                // From slot 2 on, slot n pairs with the same ADR_ constant as index n in
                // GetTrendDataItemAddress, and set point 0 with false is passed.
                data.AddTrendItem(ADR_AI1, max, avg, min, 0d, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {                 
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);

                data.AddTrendItem(ADR_AI2, max, avg, min, 0d, false);
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {                
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);

                data.AddTrendItem(ADR_AI3, max, avg, min, 0d, false);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {                               
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);

                data.AddTrendItem(ADR_AI4, max, avg, min, 0d, false);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);

                data.AddTrendItem(ADR_OAT, max, avg, min, 0d, false);
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {                     
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);

                data.AddTrendItem(ADR_OAH, max, avg, min, 0d, false);
            }

            if (controller.loggingDataForStatus[8].count > 0)
            {                     
                max = controller.loggingDataForStatus[8].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avg = Math.Round(avg, 1);

                data.AddTrendItem(ADR_EAT, max, avg, min, 0d, false);
            }

            if (controller.loggingDataForStatus[9].count > 0)
            {                     
                max = controller.loggingDataForStatus[9].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[9].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                avg = Math.Round(avg, 1);

                data.AddTrendItem(ADR_EAH, max, avg, min, 0d, false);
            }

            if (controller.loggingDataForStatus[10].count > 0)
            {
                max = controller.loggingDataForStatus[10].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[10].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[10].sum / controller.loggingDataForStatus[10].count;
                avg = Math.Round(avg, 1);

                data.AddTrendItem(ADR_MIXT, max, avg, min, 0d, false);
            }

            if (controller.loggingDataForStatus[11].count > 0)
            {            
                max = controller.loggingDataForStatus[11].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[11].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[11].sum / controller.loggingDataForStatus[11].count;
                avg = Math.Round(avg, 1);

                data.AddTrendItem(ADR_MIXH, max, avg, min, 0d, false);
            }

            // Called only after every slot has been read, because the summary is built from these
            // buffered values.
            controller.ClearLoggingBuffer();
            // Local time is taken here as the start of the next logging period.
            controller.first_data_logging_time = DateTime.Now;

            return data;
        }
        #endregion

        #region 엑셀 경보 이력 출력
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Writes one controller's block to the daily sheet: layout first, then values, both
            // anchored at column datum. An exception from either step returns false and leaves
            // datum unchanged, since the increment runs after both calls.
            try
            {
                ExcelBaseLayoutForHVACDDC470V123Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForHVACDDC470V123Daily(worksheet, datum, log);

                // The block spans columns datum to datum+13, so advancing by 14 places the next
                // controller's block immediately to its right.
                datum += 14;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 엑셀 내보내기 양식
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;
            // Export template with twelve entries in the same order as GetTrendDataItems.
            // Temperature and humidity each get a setting and a measure sub-item on one address,
            // with true marking the setting. The other ten items are single entries with
            // horizontalWidth 10.
            Common.ExcelDraw.ExcelTrenditems[] trendItems = new Common.ExcelDraw.ExcelTrenditems[12];

            trendItems[0] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[] {
                                         new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), ADR_ITC, true),
                                         new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), ADR_ITC, false)
                                     });
            trendItems[1] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem[] {
                                         new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), ADR_ITH, true),
                                         new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), ADR_ITH, false)
                                     });
            trendItems[2] = new Common.ExcelDraw.ExcelTrenditems("AI1", ADR_AI1) { horizontalWidth = 10d };
            trendItems[3] = new Common.ExcelDraw.ExcelTrenditems("AI2", ADR_AI2) { horizontalWidth = 10d };
            trendItems[4] = new Common.ExcelDraw.ExcelTrenditems("AI3", ADR_AI3) { horizontalWidth = 10d };
            trendItems[5] = new Common.ExcelDraw.ExcelTrenditems("AI4", ADR_AI4) { horizontalWidth = 10d };
            trendItems[6] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), ADR_OAT) { horizontalWidth = 10d };
            trendItems[7] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), ADR_OAH) { horizontalWidth = 10d };
            trendItems[8] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), ADR_EAT) { horizontalWidth = 10d };
            trendItems[9] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), ADR_EAH) { horizontalWidth = 10d };
            trendItems[10] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), ADR_MIXT) { horizontalWidth = 10d };
            trendItems[11] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), ADR_MIXH) { horizontalWidth = 10d };

            // The group is labelled with the controller's name, as are the daily block and the
            // printed page.
            return new Common.ExcelDraw.ExcelTrendGroup(controllerName, trendItems);
        }

        /// <summary>
        /// 엑셀 일일 보고서 양식 출력하기
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        private void ExcelBaseLayoutForHVACDDC470V123Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Draws the fixed part of one block. Row 4 holds the name, row 5 the item titles and
            // row 6 the setting/measure sub-headers. Rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT
            // are left for values. Nothing is drawn when ws is null.
            if (ws == null) return;

            int row = 0;
            string address = String.Empty;
            /* 양식 그리기 */
            //장비이름 (4,datum ~ 4,datum+13)
            row = datum + 13;
            // EPPlus GetAddress takes (fromRow, fromColumn, toRow, toColumn), so datum is a column
            // number. The name is merged across fourteen columns; for example, datum 3 gives row
            // 4, columns C to P.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         controllerName);
            //온도        
            row = datum;
            // row now counts columns. Temperature's title spans columns datum and datum+1 on row
            // 5.
            row += 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         Res2Str("temper"));
            //습도
            row++;
            // Arguments are evaluated left to right, so the range starts at the current row
            // (datum+2) and ++row moves its end to datum+3. row is left at datum+3 for the next
            // item.
            address = ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         Res2Str("humi"));

            //AI1
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            // Each single-value item pre-increments row to its own column and merges rows 5 and 6,
            // since it has no setting/measure split. AI1 lands at datum+4 and MIX humidity at
            // datum+13.
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         "AI1");
            //AI2
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor8,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         "AI2");
            //AI3
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor9,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         "AI3");
            //AI4
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor10,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         "AI4");
            //OA 온도
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            // The OA, EA and MIX titles share excelCellColor11, while AI1–AI4 each use a separate
            // colour field.
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         Res2Str("oa_temper"));
            //OA 습도
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         Res2Str("oa_humi"));
            //EA 온도
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         Res2Str("ea_temper"));
            //EA 습도
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         Res2Str("ea_humi"));
            //혼합온도
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         Res2Str("mix_temp"));
            //혼합습도
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         Res2Str("mix_humi"));

            //설정 온도
            row = datum;
            // Row 6 sub-headers sit only under the four temperature and humidity columns,
            // alternating setting and measure.
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         Res2Str("setting"));
            // ws.Column takes a column number, so this sets column datum's width. The three steps
            // below give columns datum+1 to datum+3 the same width.
            ws.Column(row).Width = 6.63;
            //측정 온도
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            //설정 습도
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            //측정 습도
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                         Res2Str("measure"));
            ws.Column(row).Width = 6.63;


            //Border 그리기
            row = datum + 13;
            // Outer box covering rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum
            // to datum+13, given by its four corner cells.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                                ExcelCellBase.GetAddress(4, row),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                                ExcelBorderStyle.Thin);
            row = datum + 13;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            // Solid lines above and below the title row 5 across the whole block.
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum;
            row += 13;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            // Solid line under the sub-header row 6.
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum + 1;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            // Dotted left edge on column datum+1, separating the temperature setting and measure
            // columns from row 6 to the last record row.
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            row = datum + 2;
            // Left-to-right evaluation again: columns datum+2 to datum+3 get solid sides, framing
            // humidity, and row ends at datum+3.
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);
            ws.Cells[address].Style.Border.Left.Style =
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            // Stepping by 2 gives solid sides to columns datum+5, +7, +9 and +11. Each of those
            // also draws the shared edge of its neighbours, so every single-value column from AI1
            // on ends up separated.
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style =
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style =
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style =
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style =
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            // Only a left edge for the last column, MIX humidity; its right side comes from the
            // outer box.
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            row = datum + 13;
            // Dotted line under each record row except the last, whose bottom is the outer box.
            // Record rows use index + 7, the same mapping as the data routine.
            for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; index++)
            {
                address = ExcelCellBase.GetAddress(index + 7, datum, index + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// 엑셀 일일 보고서 데이타 출력하기
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        private void ExcelPrintDataForHVACDDC470V123Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Fills the record rows of the block drawn by ExcelBaseLayoutForHVACDDC470V123Daily.
            // Entry index of each logValues array goes to row index + 7. Returns without writing
            // when ws or logValues is null; a missing key or a null array leaves that column
            // blank.
            if (ws == null) return;
            if (logValues == null) return;

            int row = 0;
            string address = String.Empty;

            // row holds the measure column, datum+1 for temperature, while the setting goes in
            // column datum.
            row = datum;
            row += 1;

            #region TEMPER ( Set/Read )
            if (logValues.ContainsKey(ADR_ITC))
            {
                LogValue[] guideAndAverage = null;
                if (logValues.TryGetValue(ADR_ITC, out guideAndAverage))
                {
                    if (guideAndAverage != null)
                    {
                        //엑셀에 Set / Read 값 출력 
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            // Entries with bSet false are skipped, leaving the cell empty instead
                            // of writing a zero. An array shorter than
                            // DAILY_REPORT_TOTAL_RECORD_COUNT throws here, and ExcelPrintData
                            // turns that into false.
                            if (guideAndAverage[index].bSet)
                            {
                                // guide goes to the record row under column datum and avg under
                                // column datum+1. For example, index 0 writes sheet row 7.
                                address = ExcelCellBase.GetAddress(index + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                         guideAndAverage[index].guide);
                                address = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                         guideAndAverage[index].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            // Shifting the local datum by 2 moves humidity's setting to datum+2 and its measure to
            // datum+3 of the block. datum is a value parameter, so the caller's copy is not
            // changed.
            datum += 2;
            row = datum + 1;
            #region HUMI ( Set/Read )
            if (logValues.ContainsKey(ADR_ITH))
            {
                LogValue[] guideAndAverage = null;
                if (logValues.TryGetValue(ADR_ITH, out guideAndAverage))
                {
                    if (guideAndAverage != null)
                    {
                        //엑셀에 Set / Read 값 출력 
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (guideAndAverage[index].bSet)
                            {
                                address = ExcelCellBase.GetAddress(index + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                         guideAndAverage[index].guide);
                                address = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                         guideAndAverage[index].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            // From here each item has only a measured average, and row steps one column at a time:
            // AI1 at the block's datum+4, through MIX humidity at datum+13, matching the layout
            // order.
            row++;
            #region AI1( Read)
            if (logValues.ContainsKey(ADR_AI1))
            {
                LogValue[] guideAndAverage = null;
                if (logValues.TryGetValue(ADR_AI1, out guideAndAverage))
                {
                    if (guideAndAverage != null)
                    {
                        //엑셀에 Read 값 출력 
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (guideAndAverage[index].bSet)
                            {
                                // Only avg is written for measure-only items; any guide value in
                                // the entry is not used.
                                address = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                         guideAndAverage[index].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region AI2 ( Read )
            if (logValues.ContainsKey(ADR_AI2))
            {
                LogValue[] guideAndAverage = null;
                if (logValues.TryGetValue(ADR_AI2, out guideAndAverage))
                {
                    if (guideAndAverage != null)
                    {
                        //엑셀에 Read 값 출력 
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (guideAndAverage[index].bSet)
                            {
                                address = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                         guideAndAverage[index].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region AI3 ( Read )
            if (logValues.ContainsKey(ADR_AI3))
            {
                LogValue[] guideAndAverage = null;
                if (logValues.TryGetValue(ADR_AI3, out guideAndAverage))
                {
                    if (guideAndAverage != null)
                    {
                        //엑셀에 Read 값 출력 
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (guideAndAverage[index].bSet)
                            {
                                address = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                         guideAndAverage[index].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region AI4 ( Read )
            if (logValues.ContainsKey(ADR_AI4))
            {
                LogValue[] guideAndAverage = null;
                if (logValues.TryGetValue(ADR_AI4, out guideAndAverage))
                {
                    if (guideAndAverage != null)
                    {
                        //엑셀에 Read 값 출력 
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (guideAndAverage[index].bSet)
                            {
                                address = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                         guideAndAverage[index].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region OA Temper ( Read )
            if (logValues.ContainsKey(ADR_OAT))
            {
                LogValue[] guideAndAverage = null;
                if (logValues.TryGetValue(ADR_OAT, out guideAndAverage))
                {
                    if (guideAndAverage != null)
                    {
                        //엑셀에 Read 값 출력 
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (guideAndAverage[index].bSet)
                            {
                                address = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                         guideAndAverage[index].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region OA Humi ( Read )
            if (logValues.ContainsKey(ADR_OAH))
            {
                LogValue[] guideAndAverage = null;
                if (logValues.TryGetValue(ADR_OAH, out guideAndAverage))
                {
                    if (guideAndAverage != null)
                    {
                        //엑셀에 Read 값 출력 
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (guideAndAverage[index].bSet)
                            {
                                address = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                         guideAndAverage[index].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region EA Temper ( Read )
            if (logValues.ContainsKey(ADR_EAT))
            {
                LogValue[] guideAndAverage = null;
                if (logValues.TryGetValue(ADR_EAT, out guideAndAverage))
                {
                    if (guideAndAverage != null)
                    {
                        //엑셀에 Read 값 출력 
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (guideAndAverage[index].bSet)
                            {
                                address = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                         guideAndAverage[index].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region EA Humi ( Read )
            if (logValues.ContainsKey(ADR_EAH))
            {
                LogValue[] guideAndAverage = null;
                if (logValues.TryGetValue(ADR_EAH, out guideAndAverage))
                {
                    if (guideAndAverage != null)
                    {
                        //엑셀에 Read 값 출력 
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (guideAndAverage[index].bSet)
                            {
                                address = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                         guideAndAverage[index].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region 혼합 Temper ( Read )
            if (logValues.ContainsKey(ADR_MIXT))
            {
                LogValue[] guideAndAverage = null;
                if (logValues.TryGetValue(ADR_MIXT, out guideAndAverage))
                {
                    if (guideAndAverage != null)
                    {
                        //엑셀에 Read 값 출력 
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (guideAndAverage[index].bSet)
                            {
                                address = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                         guideAndAverage[index].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region 혼합 Humi ( Read )
            if (logValues.ContainsKey(ADR_MIXH))
            {
                LogValue[] guideAndAverage = null;
                if (logValues.TryGetValue(ADR_MIXH, out guideAndAverage))
                {
                    if (guideAndAverage != null)
                    {
                        //엑셀에 Read 값 출력 
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (guideAndAverage[index].bSet)
                            {
                                address = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                         guideAndAverage[index].avg);
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
        
        #region 추세 로깅 목적
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for a null list. Otherwise it fills the list with twelve labels and
            // returns 12.
            if (items == null) return -1;

            // Clearing first means the list never keeps labels from an earlier call.
            items.Clear();

            // Label order is the slot order used by TrendDataLogging and by the indices of
            // GetTrendDataItemAddress.
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            // AI labels are literal text rather than Res2Str lookups, as in the Excel and print
            // headers.
            items.Add("AI1");
            items.Add("AI2");
            items.Add("AI3");
            items.Add("AI4");
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0–11, including negatives.
            ushort retVal = 0xFFFF;

            if (index == 0) retVal = ADR_ITC;
            else if (index == 1) retVal = ADR_ITH;

            else if (index == 2) retVal = ADR_AI1;
            else if (index == 3) retVal = ADR_AI2;
            else if (index == 4) retVal = ADR_AI3;
            else if (index == 5) retVal = ADR_AI4;

            else if (index == 6) retVal = ADR_OAT;
            else if (index == 7) retVal = ADR_OAH;
            else if (index == 8) retVal = ADR_EAT;
            else if (index == 9) retVal = ADR_EAH;
            else if (index == 10) retVal = ADR_MIXT;
            else if (index == 11) retVal = ADR_MIXH;

            return retVal;
        }
        #endregion

        #region Polling ( Query )
        public int GetPollingDataCount()
        {
            // Two queries make one polling cycle, matching indices 0 and 1 in GetPollingData and
            // the two reply lengths in CheckRecvData.
            return 2;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            // Builds an 8-byte Modbus RTU read request: slave id, function 0x03, start register
            // and register count written high byte first, then CRC.GetCRC16 over the first six
            // bytes. Index 0 reads 100 registers from 200, index 1 reads 74 from 300, and any
            // other index returns null.
            ushort address = 0;
            byte[] crc = null;
            if (index == 0)
            {

                byte[] query1Bytes = new byte[8];
                query1Bytes[0] = id;
                query1Bytes[1] = 0x03;

                address = 200;
                // BitConverter.GetBytes yields host byte order. On a little-endian host crc[1] is
                // the high byte, so 200 (0x00C8) is written as 0x00, 0xC8. crc here is only a
                // scratch buffer.
                crc = BitConverter.GetBytes(address);
                query1Bytes[2] = crc[1];
                query1Bytes[3] = crc[0];

                // 0x64 is 100 registers, 200–299. The reply therefore has 3 header bytes, 200 data
                // bytes and 2 check bytes: 205 in all, the first length CheckRecvData accepts.
                address = 0x64;//버튼 및 구동상태 ( 200-299 )
                crc = BitConverter.GetBytes(address);
                query1Bytes[4] = crc[1];
                query1Bytes[5] = crc[0];

                // The check value covers bytes 0–5 and is placed in the same [1], [0] order as the
                // fields above.
                address = CRC.GetCRC16(query1Bytes, 6);
                crc = BitConverter.GetBytes(address);
                query1Bytes[6] = crc[1];
                query1Bytes[7] = crc[0];

                return query1Bytes;
            }
            else if (index == 1)
            {
                byte[] query2Bytes = new byte[8];
                query2Bytes[0] = id;
                query2Bytes[1] = 0x03;

                address = 300;
                crc = BitConverter.GetBytes(address);
                query2Bytes[2] = crc[1];
                query2Bytes[3] = crc[0];

                // 0x4A is 74 registers, 300–373. The reply length is 3 + 148 + 2 = 153, the second
                // length CheckRecvData accepts.
                address = 0x4A;//인버터 동작 출력 ( 300-373  )
                crc = BitConverter.GetBytes(address);
                query2Bytes[4] = crc[1];
                query2Bytes[5] = crc[0];

                address = CRC.GetCRC16(query2Bytes, 6);
                crc = BitConverter.GetBytes(address);
                query2Bytes[6] = crc[1];
                query2Bytes[7] = crc[0];
                return query2Bytes;
            }
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Joins the two replies in order. A 205-byte reply is taken only when nothing is
            // buffered, and a 153-byte reply only when something is. Returns true only when the
            // second part is added. Any other length in either state clears the buffer and returns
            // false, so assembly restarts from the first reply.
            if (controller.DataBufferingCount == 0)
            {
                // The first reply keeps its 3-byte header and drops its 2 check bytes (205 - 2 =
                // 203 bytes). Register r's high byte therefore sits at offset 3 + 2 × (r − 200);
                // for example, register 213 is at 29.
                if (length == 205) controller.BufferingData(packet, 0, length - 2);//송수신 버퍼 문제로 인한 수정
                else controller.ClearDataBuffer();
            }
            else
            {
                if (length == 153)
                {
                    // The second reply skips its header and passes 150 bytes from offset 3: its
                    // 148 data bytes plus its 2 check bytes. Appended after the first part's 203
                    // bytes, register 300 lands at offset 203 = 3 + 2 × 100, following the same
                    // formula.
                    controller.BufferingData(packet, 3, length - 3);

                    return true;
                }
                controller.ClearDataBuffer();
            }
            return false;
        }
        #endregion

        #region Print Helper
        public int GetPrintPageWidth()
        {
            // 700 equals the widths PrintLogData lays out: 100 each for temperature and humidity
            // plus ten columns of 50.
            return 700;
        }

        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Draws one page. The controller name goes in a 30-high row at top 70, item titles in
            // a 20-high row at 100, and setting/measure labels at 120. Values follow from top 140
            // through PrintLogDataItem.
            int top = 70;
            int width = GetPrintPageWidth(); //레포트 크기

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI1", g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 600, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 650, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            // Only the first four sub-columns carry a setting label. They sit under the two
            // 100-wide items that are passed true below.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 650, top, 50, 20, mSFAlignmentCenter);

            top += 20;

            // leftOffset advances by the header width of each item: 100 after the two items passed
            // true, and 50 after each item passed false. This keeps the value columns under their
            // titles.
            PrintLogDataItem(g, ADR_ITC, logValues, leftOffset + 0, top, true, PageNo);
            leftOffset += 100;

            PrintLogDataItem(g, ADR_ITH, logValues, leftOffset + 0, top, true, PageNo);
            leftOffset += 100;

            PrintLogDataItem(g, ADR_AI1, logValues, leftOffset + 0, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, ADR_AI2, logValues, leftOffset + 0, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, ADR_AI3, logValues, leftOffset + 0, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, ADR_AI4, logValues, leftOffset + 0, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, ADR_OAT, logValues, leftOffset + 0, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, ADR_OAH, logValues, leftOffset + 0, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, ADR_EAT, logValues, leftOffset + 0, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, ADR_EAH, logValues, leftOffset + 0, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, ADR_MIXT, logValues, leftOffset + 0, top, false, PageNo);
            leftOffset += 50;

            // No increment follows the last column. leftOffset is a value parameter, so the
            // caller's offset is unchanged.
            PrintLogDataItem(g, ADR_MIXH, logValues, leftOffset + 0, top, false, PageNo);
        }
        #endregion

        #region [GUI]
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // A new detail view is built on every call, and InitializeUI runs before it is
            // returned.
            BaseDetailView dv = new DetailView.DV_HVAC_DDC470_PELBEVIA_V100(controller, controller.Name);
            dv.InitializeUI();
            return dv;
        }

        #region 객체 정보 및 상태 변경
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts the item with placeholder text "-0℃ / -0%" for the combined value and "-0℃"
            // for the OA, EA and MIX values. UpdateUIForControllerItem later overwrites
            // Value1Current to Value4Current.
            return new ControllerItem(controller.ConverterID, controller.ID,
                                      controller.Name, Res2Str("temper_humi2"), "-0℃ / -0%",
                                      Res2Str("oa_temper"), "-0℃", Res2Str("ea_temper"), "-0℃", Res2Str("mix_temp"), "-0℃", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // controller is not used; resetting the display is left to the item's
            // InitDataForNoReply.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            //온도
            byte[] bytes = new byte[2];
            // Each reading is a signed 16-bit register stored high byte first. Swapping the two
            // bytes into a little-endian array lets BitConverter read it; the result is scaled by
            // 0.1 and shown with one decimal. Offsets follow 3 + 2 × (register − 200): 29 is
            // register 213 and 31 is 214.
            bytes[0] = packet[30];
            bytes[1] = packet[29];
            // The read is signed. On a little-endian host, packet[29..30] = 0xFF, 0x9C gives -100
            // and "-10.0℃", while 0x00, 0xEB gives 235 and "23.5℃".
            short val = (BitConverter.ToInt16(bytes, 0));
            item.Value1Current = String.Format("{0:F1}℃", val * 0.1);


            //습도
            bytes[0] = packet[32];
            bytes[1] = packet[31];
            val = (BitConverter.ToInt16(bytes, 0));
            // Appended to the temperature text, giving for example "23.5℃ / 45.0%".
            item.Value1Current += String.Format(" / {0:F1}%", val * 0.1);

            // Offsets 63, 67 and 71 are registers 230, 232 and 234, the OA, EA and MIX
            // temperatures.
            bytes[0] = packet[64];
            bytes[1] = packet[63];
            val = (BitConverter.ToInt16(bytes, 0));
            item.Value2Current = String.Format("{0:F1}℃", val * 0.1);

            // packet[310] is the low byte of register 353 under the same offset rule, and zero
            // hides value 2. Bytes 312 and 314 (registers 354 and 355) do the same for values 3
            // and 4.
            if (packet[310] == 0) item.IsShowValue2 = false;
            else item.IsShowValue2 = true;

            bytes[0] = packet[68];
            bytes[1] = packet[67];
            val = (BitConverter.ToInt16(bytes, 0));
            item.Value3Current = String.Format("{0:F1}℃", val * 0.1);

            if (packet[312] == 0) item.IsShowValue3 = false;
            else item.IsShowValue3 = true;

            bytes[0] = packet[72];
            bytes[1] = packet[71];
            val = (BitConverter.ToInt16(bytes, 0));
            item.Value4Current = String.Format("{0:F1}℃", val * 0.1);

            if (packet[314] == 0) item.IsShowValue4 = false;
            else item.IsShowValue4 = true;

            // Run and warning flags come from the controller, not from packet. IsConnected is set
            // true on every call.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
            
        }
        #endregion

        #region 도면 UI 변경
        //플로어 플랜 상에 상태정보를 표기해준다
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed entirely to the FPP_HVDDC470V110001 singleton, which
            // receives the same packet.
            FPPProcess.FPP_HVDDC470V110001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region DDC 제어
        public void RunControl(Controller controller, bool bRun)
        {
            // Run/stop is a bit change on register 244 made through XProtocolManager.ChangeBit,
            // not a packet built here. bRun is passed with the "Run" and "Stop" texts.
            ushort address = 244;
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), address, 1, bRun, "Run", "Stop");
        }
        #endregion
        #endregion

        #region 시간동기화
        public void SetClock(Controller controller)
        {
            // Read once so that every field comes from the same instant. Separate DateTime.Now
            // reads could pair a minute and an hour from opposite sides of a rollover.
            DateTime now = DateTime.Now;
            // Seven values with start address 200, in this order: hour, minute, second, day,
            // month, Year - 2000 (0–99 for years in the 2000s) and weekday from DayOfWeekToInt.
            // For example, 14:05:09 on a Wednesday gives 14, 5, 9, day, month, two-digit year, 3.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[]{
                                         now.Hour, 
                                         now.Minute, 
                                         now.Second, 
                                         now.Day, 
                                         now.Month, 
                                         now.Year - 2000, 
                                         DayOfWeekToInt(now.DayOfWeek)
                 });

            // When GetFC16Packet returns null, nothing is sent.
            if (packet == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        private int DayOfWeekToInt(DayOfWeek dow)
        {
            // Sunday = 0 through Saturday = 6, the same numbers the DayOfWeek enum uses. The
            // default branch is reached only by values outside the seven defined members.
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
