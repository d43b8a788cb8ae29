/*
 * Handles one Modbus controller type from polling to reporting. It builds two
 * read-holding-register requests, checks and joins their replies into the controller's buffer, and
 * reads running state, alarms, list text and floor-plan data from that buffer. One shared instance
 * serves every controller, so per-device data is read from and written to the Controller passed
 * into each call. TrendDataLogging adds each poll's ten scaled readings to per-slot accumulators,
 * and SummaryTrendData turns them into a TrendLogItems keyed by addresses 213, 214, 222, 223 and
 * 230–235, then clears them. The same ten addresses, in the same order, drive GetTrendDataItems,
 * GetTrendDataItemAddress, the Excel template, the sheet layout and the printed table, so a change
 * to one list must be made in all of them. The write paths format setting-change log text, flip
 * the run bit and send the clock as a function-16 write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;

#region using Excel 2010 Spread Sheet
using OfficeOpenXml.Style;
using OfficeOpenXml;
#endregion

using Common;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Util;
using System.Windows.Controls;
using XControls;
using Common.ExcelDraw;
using XProtocol.ProcessProtocol;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields of its own. Each method works only on the Controller, byte
    /// array, worksheet or graphics object passed to it, which is what lets the single instance
    /// from Instance() serve any number of controllers of this type at once.
    /// </summary>
    public class PT_HVACDDC470_Cooling_Direct_Inverse_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Modbus function codes of the polling frames.
        /// </summary>
        private enum Modbus : byte
        {
            /// <summary>
            /// Function code 3 is the only code the polling frames use. Writes do not use this
            /// enum: they go through XProtocolManager.ChangeBit and GetFC16Packet.
            /// </summary>
            ReadHoldingRegisters = 0x03,
        }

        /// <summary>
        /// volatile makes a thread that reads _instance outside the lock see the fully built object
        /// and not a half-published reference.
        /// </summary>
        private static volatile PT_HVACDDC470_Cooling_Direct_Inverse_V100 _instance = null;
        /// <summary>
        /// Lock object used only by Instance(), so it serialises nothing but the first creation.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Creates the shared handler lazily. The outer null check skips the lock on every call
        /// after the first. The inner check, done while holding syncRoot, stops two threads that
        /// both saw null from each building an instance, so every caller gets the same object.
        /// </summary>
        public static PT_HVACDDC470_Cooling_Direct_Inverse_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_HVACDDC470_Cooling_Direct_Inverse_V100();
                }
            }

            return _instance;
        }

        /*
        //////////////////////////////////////////////////////////////////////////////////////////////////////
        Controller 제어관련 Function
        */
        #region Controller 제어 관련 Function

        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Builds the log line for a setting write: itemName, the localized "changed" word, a
            // colon, and then either the number with itemUnit or a localized word chosen from the
            // address and value. An address not listed in the switch returns this empty string,
            // and so does a value that a branch does not test for. Callers therefore get "" and no
            // exception for codes this method does not know.
            string controllingString = string.Empty;
            switch (address)
            {
                // For these eight addresses zero alone means off and prints the "unused" word. Any
                // other value prints as the number followed directly by itemUnit, so for example
                // 2.5 with unit "%" ends the line with "2.5%", formatted in the current culture.
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 262:
                case 379:
                    // 급수펌프1/2, 드레인펌프1/2, 가습분무1/2, AI1 Max, AI2 Max, 냉각/난방 모드 변경, 온도 보상, Zone 온도사용 유무 변경시 
                    if (value == 0.0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Here the "unused" marker is -20.1 and not 0, so a 0 prints as the number 0 with
                // its unit. The test is exact double equality, so only a value exactly equal to
                // the literal -20.1 takes the "unused" branch, and a nearby value prints as a
                // number.
                case 258:
                case 259:
                    // AI3 Min, AI4 Min
                    if (value == -20.1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern as the AI3/AI4 minimums, with -0.1 as the exact "unused" marker for
                // the two maximums.
                case 260:
                case 261:
                    // AI3 Max, AI4 Max
                    if (value == -0.1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Plain numeric settings. These are always printed as value plus itemUnit with no
                // special values, so zero shows as "0" followed by the unit and not as "unused".
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 298:
                case 299:
                case 300:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 307:
                case 316:
                case 317:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337:
                case 338:
                case 339:
                case 340:
                case 349:
                case 350:
                case 351:
                case 352:
                case 360:
                case 361:
                case 362:
                case 363:
                case 364:
                case 365:
                case 369:
                case 370:
                case 371:
                case 372:
                case 378:
                case 384:
                case 385:
                case 386:
                case 387:
                case 388:
                case 389:
                case 391:
                case 392:
                case 393:
                case 394:
                case 395:
                case 396:
                    // 대부분의 값
                    controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Besides 0 ("unused") and 3 ("proportion"), every value counts as a step count.
                // Value 2, for example, prints "2" directly followed by the localized "step" word,
                // with no space between them.
                case 269:
                    // 제어옵션-냉각(1), 제습(3) 부하세팅
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Only 0 and 1 are told apart here. Every other value, not just 2, prints the
                // heating-defrost word.
                case 270:
                    // 제어옵션-제상운전-사용유무, 제상제어방식
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    break;
                // 6 and 7 choose the direct and inverse proportional words. Any other non-zero
                // value prints as a number plus "step", like address 269.
                case 271:
                    // 제어옵션- 냉각-부하세팅
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Same shape as 271, but 3 and 4 are the proportional codes. Every other non-zero
                // value prints the "step" word without the number in front of it.
                case 272:
                    // 제어옵션- 난방-부하세팅
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                // Codes 0–10 each map to one localized word or to a literal tag (OA, EA, RA, SA,
                // FAN) shared by all eight addresses. A value above 10, or any value that is not a
                // whole number in that range, matches no branch and returns the empty string.
                case 329:
                case 330:
                case 331:
                case 332:
                case 380:
                case 381:
                case 382:
                case 383:
                    // AO1~AO12 센서 후보 설정
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_direct_prop"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_inverse_prop"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop"));
                    else if (value == 4)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_prop"));
                    else if (value == 5)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidity_prop"));
                    else if (value == 6)
                        controllingString = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        controllingString = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        controllingString = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 9)
                        controllingString = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 10)
                        controllingString = string.Format("{0} {1} : FAN", itemName, Res2Str("changed"));
                    break;
                // 0 prints the "using_all" word, and 1 and 2 print the literal S/F and R/F tags.
                // Any other value returns the empty string.
                case 390:
                    // 정지모드 시 팬설정
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("using_all"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "S/F");
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R/F");
                    break;
                // Zero chooses the "wl" word, the same resource CheckWarningData uses for alarm
                // key 12. Any non-zero value chooses "dehumi".
                case 341:
                    if(value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                // Two-way choice shared by three addresses: 0 prints the sequential-shift word,
                // and any other value prints the integral-shift word.
                case 343:
                case 344:
                case 345:
                    // rev4.0.0 초기구동시 순차/적분 시간 업무 적용
                    if(value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName,Res2Str("changed"), Res2Str("seq_shift") );
                    else
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 273:     // 제습 ON/OFF
                case 357:     // 풍량조정(HT2)
                case 358:     // 풍량조정(HT3)
                case 359:     // 풍량조정(HT4)
                case 366:     // 바이패스 설정
                    // On/off settings: zero prints "unused" and any non-zero value prints "used".
                    // The number itself never appears in the text.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }

            return controllingString;
        }
        #endregion

        #region 경보처리
        /// <summary>
        /// Rebuilds items from the four alarm bytes data[101] to data[104] and returns how many
        /// alarms are set. It returns -1 when items is null, and data is then not read at all. Each
        /// checked bit has its own fixed key from 0 to 27, so a key names the same alarm whatever
        /// else is active. data must hold at least 105 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first lets the caller reuse one dictionary every poll. Without it, Add
            // would throw on the second poll that reports the same alarm key.
            items.Clear();
            UInt16 startAddr;
            // Check 급기 Fan Trip
            startAddr = 102;
            // data[102] is checked first. Bits 0 and 1 give the sa_fan and ra_fan entries (keys 0
            // and 1), and bits 4–7 give the AI1–AI4 sensor entries (keys 2–5). Bits 2 and 3 add no
            // entry.
            if ((data[startAddr] & 0x01) > 0)
                items.Add(0, Res2Str("sa_fan"));
            if ((data[startAddr] & 0x02) > 0)
                items.Add(1, Res2Str("ra_fan"));
            if ((data[startAddr] & 0x10) > 0)
                items.Add(2, Res2Str("ai1_sensor"));
            if ((data[startAddr] & 0x20) > 0)
                items.Add(3, Res2Str("ai2_sensor"));
            if ((data[startAddr] & 0x40) > 0)
                items.Add(4, Res2Str("ai3_sensor"));
            if ((data[startAddr] & 0x80) > 0)
                items.Add(5, Res2Str("ai4_sensor"));

            // Check 이상발생 1
            startAddr = 101;
            // data[101] is read second even though it comes first in memory. Keys go on from 6, so
            // the order of these blocks, not the byte order, fixes the numbering. Bits 4 and 5 of
            // this byte add no entry.
            if ((data[startAddr] & 0x01) > 0)
                items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[startAddr] & 0x02) > 0)
                items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[startAddr] & 0x04) > 0)
                items.Add(8, Res2Str("comp1_alarm"));
            if ((data[startAddr] & 0x08) > 0)
                items.Add(9, Res2Str("comp2_alarm"));
            if ((data[startAddr] & 0x40) > 0)
                items.Add(10, Res2Str("heater_alarm"));
            if ((data[startAddr] & 0x80) > 0)
                items.Add(11, Res2Str("humidifier_alarm"));

            // Check 이상발생 4
            startAddr = 104;
            // data[104] maps all eight bits, bit 0 to key 12 up to bit 7 to key 19.
            if ((data[startAddr] & 0x01) > 0)
                items.Add(12, Res2Str("wl"));
            if ((data[startAddr] & 0x02) > 0)
                items.Add(13, Res2Str("water_level_meter_check"));
            if ((data[startAddr] & 0x04) > 0)
                items.Add(14, Res2Str("low_water_level"));
            if ((data[startAddr] & 0x08) > 0)
                items.Add(15, Res2Str("alarm_low_temper"));
            if ((data[startAddr] & 0x10) > 0)
                items.Add(16, Res2Str("alarm_high_temper"));
            if ((data[startAddr] & 0x20) > 0)
                items.Add(17, Res2Str("low_humi_alarm"));
            if ((data[startAddr] & 0x40) > 0)
                items.Add(18, Res2Str("high_humi_alarm"));
            if ((data[startAddr] & 0x80) > 0)
                items.Add(19, Res2Str("water_supply_alarm"));


            // Check 이상발생 3
            startAddr = 103;
            // data[103] also maps all eight bits, to keys 20–27. This is the last group, so items
            // can hold at most 28 entries and 27 is the highest key.
            if ((data[startAddr] & 0x01) > 0)
                items.Add(20, Res2Str("dp_alarm"));
            if ((data[startAddr] & 0x02) > 0)
                items.Add(21, Res2Str("comp5"));
            if ((data[startAddr] & 0x04) > 0)
                items.Add(22, Res2Str("oa_temper_sensor_alarm"));
            if ((data[startAddr] & 0x08) > 0)
                items.Add(23, Res2Str("oa_humi_sensor_alarm"));
            if ((data[startAddr] & 0x10) > 0)
                items.Add(24, Res2Str("ea_temper_sensor_alarm"));
            if ((data[startAddr] & 0x20) > 0)
                items.Add(25, Res2Str("ea_humi_sensor_alarm"));
            if ((data[startAddr] & 0x40) > 0)
                items.Add(26, Res2Str("mix_temp_sensor_alarm"));
            if ((data[startAddr] & 0x80) > 0)
                items.Add(27, Res2Str("mix_humi_sensor_alarm"));

            // LINQ Count() over the dictionary gives the same number as items.Count: how many of
            // the 28 checked bits were set.
            return items.Count();
        }

        /// <summary>
        /// Running depends only on bit 0 of data[100], and the other seven bits of that byte are
        /// ignored. If data is the buffer filled in CheckRecvData (3 header bytes, then two bytes
        /// per register from 200, high byte first), index 100 is the low byte of register 248, the
        /// address RunControl writes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[100] & 0x01) > 0)
                return true;
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any non-zero bit in the four alarm bytes counts as a warning, including bits
            // CheckWarningData does not turn into entries. So this can return true while
            // CheckWarningData returns 0 for the same data.
            if (data[101] > 0 ||
                data[102] > 0 ||
                data[103] > 0 ||
                data[104] > 0)
                return true;
            return false;
        }
        #endregion 경보처리

        #region 통신에 딥한 Function

        /// <summary>
        /// Adds one poll's readings to the ten accumulators in controller.loggingDataForStatus,
        /// each slot holding max, min, sum and count, after scaling every raw value by 0.1. For
        /// example, raw 215 then 225 give 21.5 and 22.5, leaving max 22.5, min 21.5, sum 44.0 and
        /// count 2, which SummaryTrendData reports as an average of 22.0. Slot numbers must stay in
        /// step with the address order in SummaryTrendData and GetTrendDataItemAddress.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            /*
             LogItem[] loggingDataForStatus       TrendLogData[] 에 Add 할때 UI 항목과 일치해야 함.
             0 해당 히트펌프의 온도
             1 해당 히트펌프의 습도
             2 AI3
             3 AI4
             4 OA 온도
             5 OA 습도
             6 EA 온도
             7 EA 습도
             8 MIX 온도
             9 MIX 습도
            */
            double value;

            // recent_data[177] picks the source of slots 0 and 1: zero reads recent_data[13] and
            // [14], and non-zero reads [20] and [21]. Both sources land in the same two slots, so
            // a switch in the middle of an interval mixes them in one max, min and average.
            // UpdateUIForControllerItem makes the matching choice between addresses 213/214 and
            // 220/221.
            int index = 0;
            // 해당 장치의 온도
            if (controller.recent_data[177] == 0)
            {
                // Zone 온도 미사용시 설정값, Zone 온도 사용시 센서온도에 대한 설정값
                value = controller.recent_data[13] * 0.1;
                // The first sample of an interval seeds max, min and sum with the value itself.
                // Comparisons therefore never use leftovers from an earlier interval or from a
                // slot whose count was reset.
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum += value;
                }
                // count also serves as the "has data" flag that SummaryTrendData tests before it
                // reports a slot, and as the divisor for its average.
                controller.loggingDataForStatus[index].count++;

                // 해당 HP 습도
                value = controller.recent_data[14] * 0.1;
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
            }
            else
            {
                // Zone 온도 사용시 센서온도
                value = controller.recent_data[20] * 0.1;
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
                controller.loggingDataForStatus[0].count++;

                // Zone 습도사용시 센서습도
                value = controller.recent_data[21] * 0.1;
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
            }

            // HP AI3
            index = 2;
            // 설정값 운전모드시 AI3,AI4 값을 0값으로 자동세팅
            if (controller.recent_data[155] > 0)
            {
                // Slot 2 is read only while recent_data[155] is positive, and slot 3 only while
                // recent_data[156] is positive. When the flag is zero the reading is not touched
                // at all.
                value = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                // Resetting only count throws away everything gathered in this interval. The next
                // sample with the flag set re-seeds max, min and sum, and SummaryTrendData skips
                // the slot while count stays 0. So a flag that drops even once mid-interval keeps
                // only the samples taken after it returns.
                controller.loggingDataForStatus[index].count = 0;    // 운전중인 경우 기록 skip
            }

            // HP AI4
            index = 3;
            // 설정값 운전모드시 AI3,AI4 값을 0값으로 자동세팅
            if (controller.recent_data[156] > 0)
            {
                value = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;    // 운전중인 경우 기록 skip
            }

            // Slots 4 and 5 share the flag recent_data[153], slots 6 and 7 use [154], and slots 8
            // and 9 use [155], the same flag as slot 2. Each pair reads consecutive indices:
            // 30/31, 32/33 and 34/35.
            index = 4;
            if (controller.recent_data[153] > 0)
            {
                // HT1 OA
                value = controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;    // 미사용 기록 skip
            }

            index = 5;
            if (controller.recent_data[153] > 0)
            {
                // HT1 OA
                value = controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;    // 미사용 기록 skip  
            }

            index = 6;
            if (controller.recent_data[154] > 0)
            {
                // HT2 EA
                value = controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;    // 미사용 동작 기록 skip   
            }

            index = 7;
            if (controller.recent_data[154] > 0)
            {
                // HT2 EA
                value = controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;    // 미사용 동작 기록 skip   
            }

            index = 8;
            if (controller.recent_data[155] > 0)
            {
                // HT3 OA
                value = controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;    // 미사용 기록 skip  
            }

            index = 9;
            if (controller.recent_data[155] > 0)
            {
                // HT3 OA
                value = controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;    // 미사용 기록 skip  
            }
    }

        /// <summary>
        /// Turns each non-empty accumulator slot into one trend item: max and min rounded to one
        /// decimal, the average (sum / count) rounded the same way, then AddTrendItem(address, max,
        /// avg, min, setpoint, flag). A slot whose count is 0 adds nothing, so the result holds
        /// from 0 to 10 items. The accumulators are then cleared and first_data_logging_time
        /// restarted, so each call closes one logging interval.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            // The summary object exists before any slot is checked, so a TrendLogItems is always
            // returned, even when no slot had data.
            TrendLogItems trendLogItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // Both operands are cast to double before dividing so the fraction is kept. For
                // example, sum 65.0 over count 3 is 21.666…, which Math.Round(…, 1) turns into
                // 21.7.
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                    // Only the temperature and humidity slots carry a setpoint, read from
                    // recent_data[63] and [64] and scaled by 0.1, with the flag true. The other
                    // eight items pass 0.0 and false.
                    trendLogItems.AddTrendItem(213, max, avg, min, controller.recent_data[63] * 0.1, true);              // 설정(SV)
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                    trendLogItems.AddTrendItem(214, max, avg, min, controller.recent_data[64] * 0.1, true);            // 설정(SV)
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                // Address 222 is the AI3 slot and 223 the AI4 slot. Slots 4–9 follow as 230–235,
                // one address per slot in slot order.
                trendLogItems.AddTrendItem(222, max, avg, min, 0.0, false);                                                  //AI3 미설정(-20.1) ~ 70.0
            }
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[3].sum / (double)controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);


                trendLogItems.AddTrendItem(223, max, avg, min, 0.0, false);   
            }
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[4].sum / (double)controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(230, max, avg, min, 0.0, false);    
            }
            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[5].sum / (double)controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(231, max, avg, min, 0.0, false);  
            }
            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[6].sum / (double)controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(232, max, avg, min, 0.0, false);  
            }
            if (controller.loggingDataForStatus[7].count > 0)
            {
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[7].sum / (double)controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(233, max, avg, min, 0.0, false);  
            }
            if (controller.loggingDataForStatus[8].count > 0)
            {
                max = controller.loggingDataForStatus[8].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[8].sum / (double)controller.loggingDataForStatus[8].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(234, max, avg, min, 0.0, false);  
            }
            if (controller.loggingDataForStatus[9].count > 0)
            {
                max = controller.loggingDataForStatus[9].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[9].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[9].sum / (double)controller.loggingDataForStatus[9].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(235, max, avg, min, 0.0, false);  
            }

            // Clearing comes after every slot has been read, since the sums are needed above. The
            // new start time then marks the beginning of the next interval on this controller.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }

        /// <summary>
        /// Draws one controller's 12-column block with its left edge at column datum, frame first
        /// and values second, and moves datum past it so the next controller's block starts right
        /// after. EPPlus GetAddress takes (row, column), so datum is a column number: rows 4–6 are
        /// headers and data rows start at 7. Any exception from either step is caught and reported
        /// as false.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                // 11 + 1 is the block width, columns datum through datum + 11. When an exception
                // is thrown, this line is skipped, so datum stays put and whatever was already
                // drawn remains on the sheet.
                datum += (11 + 1);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns for this controller: ten groups in the same order and with
        /// the same addresses as the sheet layout and the trend slots. Temperature and humidity
        /// each expand into a setting entry (true) and a measured entry (false) on one address,
        /// matching the setting/measure column pairs the sheet uses. The other eight are single
        /// entries with horizontalWidth 10.0.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // 미세팅(-20.1) ~ 70.0
            // 미세팅(-1.1) ~ 105.0
            // 미설정(65535) ~ 65535
            string controllerName = controller.Name;
            ExcelTrendGroup eg = new ExcelTrendGroup(controllerName, new ExcelTrenditems[10]{
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[2]
                {
                    new ExcelTrenditem(Res2Str("setting"), 213,true),   // 설정(sv)
                    new ExcelTrenditem(Res2Str("measure"), 213,false)   // 측정(cv)              
                } ),
                new ExcelTrenditems(Res2Str("humi"),  new ExcelTrenditem[2]
                                                         {
                                                            new ExcelTrenditem(Res2Str("setting"), 214,true),   // 설정(sv)
                                                            new ExcelTrenditem(Res2Str("measure"), 214,false)   // 측정(cv)         
                                                         }),
                new ExcelTrenditems("AI3 입력",222){ horizontalWidth=10.0},
                new ExcelTrenditems("AI4 입력",223){ horizontalWidth=10.0},
                new ExcelTrenditems(Res2Str("oa_temper"), 230){ horizontalWidth=10.0},
                new ExcelTrenditems(Res2Str("oa_humi"),231){ horizontalWidth=10.0},
                new ExcelTrenditems(Res2Str("ea_temper"), 232){ horizontalWidth=10.0},
                new ExcelTrenditems(Res2Str("ea_humi"),233){ horizontalWidth=10.0},
                new ExcelTrenditems(Res2Str("mix_temp"), 234){ horizontalWidth=10.0},
                new ExcelTrenditems(Res2Str("mix_humi"),235){ horizontalWidth=10.0}
            });

            return eg;
        }
        #endregion 통신에 딥한 Function

        #region Base Excel 출력기능
        /// <summary>
        /// Draws the fixed frame of one block. Row 4 holds the merged controller name, row 5 the
        /// group titles, and row 6 the setting/measure captions. Borders then run down to row 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT, the last data row. lineNo always holds a column number
        /// here, because every GetAddress call is (row, column) or (fromRow, fromCol, toRow,
        /// toCol).
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // 작성된 Sheet 에 Layout Drawing
            // return handle 을 변경하지는 않는다
            // 10분단위 12개   + Summary 1개.
            if (ws == null) return;
            int lineNo;
            string address = string.Empty;
            // datum + 11 is the block's last column. Merging row 4 across columns datum..datum+11
            // puts the name over the whole block.
            lineNo = datum + 11;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, lineNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true,
                            ref BaseProcessProtocolData.excelFontColor,
                            ref BaseProcessProtocolData.excelCellColor,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // Time group
            lineNo = datum;
            lineNo += 1;
            // The temperature title covers only row 5 of columns datum and datum+1, since row 6
            // under it holds the setting/measure split.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, lineNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                            ref BaseProcessProtocolData.excelFontColor,
                            ref BaseProcessProtocolData.excelCellColor3,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            lineNo += 1;
            // lineNo is now datum+2, so the humidity title covers columns datum+2..datum+3 on row
            // 5, again leaving row 6 for its sub-captions.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, lineNo, 5, lineNo + 1);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                            ref BaseProcessProtocolData.excelFontColor,
                            ref BaseProcessProtocolData.excelCellColor4,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            lineNo += 2;
            // From here each title covers rows 5–6 of a single column. AI3 is at datum+4, then
            // AI4, OA, EA and mix temperature and humidity one column each, ending at datum+11.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, lineNo, 6, lineNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                            ref BaseProcessProtocolData.excelFontColor,
                            ref BaseProcessProtocolData.excelCellColor9,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI3");

            lineNo += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, lineNo, 6, lineNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                            ref BaseProcessProtocolData.excelFontColor,
                            ref BaseProcessProtocolData.excelCellColor10,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI4");

            lineNo += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, lineNo, 6, lineNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                            ref BaseProcessProtocolData.excelFontColor,
                            ref BaseProcessProtocolData.excelCellColor11,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            lineNo += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, lineNo, 6, lineNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                            ref BaseProcessProtocolData.excelFontColor,
                            ref BaseProcessProtocolData.excelCellColor11,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            lineNo += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, lineNo, 6, lineNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                            ref BaseProcessProtocolData.excelFontColor,
                            ref BaseProcessProtocolData.excelCellColor11,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            lineNo += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, lineNo, 6, lineNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                            ref BaseProcessProtocolData.excelFontColor,
                            ref BaseProcessProtocolData.excelCellColor11,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            lineNo += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, lineNo, 6, lineNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                            ref BaseProcessProtocolData.excelFontColor,
                            ref BaseProcessProtocolData.excelCellColor11,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            lineNo += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, lineNo, 6, lineNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                            ref BaseProcessProtocolData.excelFontColor,
                            ref BaseProcessProtocolData.excelCellColor11,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));


            lineNo = datum;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, lineNo);
            SetExcelText(ws, address, 9, "", false,
                            ref BaseProcessProtocolData.excelFontColor,
                            ref BaseProcessProtocolData.excelCellColor5,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column takes a column number, so only the four setting/measure columns
            // datum..datum+3 get width 6.63. The other eight columns keep whatever width the sheet
            // already has.
            ws.Column(lineNo).Width = 6.63;

            lineNo++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, lineNo);
            SetExcelText(ws, address, 9, "", false,
                            ref BaseProcessProtocolData.excelFontColor,
                            ref BaseProcessProtocolData.excelCellColor6,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(lineNo).Width = 6.63;

            lineNo++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, lineNo);
            SetExcelText(ws, address, 9, "", false,
                            ref BaseProcessProtocolData.excelFontColor,
                            ref BaseProcessProtocolData.excelCellColor5,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(lineNo).Width = 6.63;

            lineNo++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, lineNo);
            SetExcelText(ws, address, 9, "", false,
                            ref BaseProcessProtocolData.excelFontColor,
                            ref BaseProcessProtocolData.excelCellColor6,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(lineNo).Width = 6.63;


            lineNo = datum + 11;
            // SetBorderAround receives the four corner cells of the block: rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum+11.
            SetBorderAround(ws,
                            OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                            OfficeOpenXml.ExcelCellBase.GetAddress(4, lineNo),
                            OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, lineNo), ExcelBorderStyle.Thin);

            lineNo = datum + 11;
            // Thin top and bottom borders on row 5 across the whole block mark off the title row.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, lineNo);      // Temper Range
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            lineNo = datum;    // Temper Group Left/Right
            lineNo += 11;
            // A thin bottom border on row 6 separates the captions from the data rows.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, lineNo);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            lineNo = datum + 1;
            // Dotted left border on column datum+1 from row 6 to the last data row, splitting the
            // temperature setting and measure columns.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, lineNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, lineNo);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            lineNo = datum + 2;
            // ++lineNo raises lineNo to datum+3 while the address is built, so this range is
            // columns datum+2..datum+3, the humidity pair. Every cell in it gets thin left and
            // right borders. The += 2 steps below then land on datum+5, +7, +9 and +11.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, lineNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++lineNo);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            lineNo += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, lineNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, lineNo);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            lineNo += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, lineNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, lineNo);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            lineNo += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, lineNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, lineNo);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            lineNo += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, lineNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, lineNo);
            // The last column, datum+11, gets only a left border, because its right edge comes
            // from SetBorderAround.
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;


            lineNo = datum + 11;
            // Dotted bottom borders under the data rows from 7 to 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT. The loop stops one short so the last data row keeps
            // the thin outer border.
            for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; idx++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(idx + 7, datum, idx + 7, lineNo);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

        }

        /// <summary>
        /// Fills the data rows of one block, with record idx going to row idx + 7. For 213 and 214
        /// a column pair gets the record's guide (setting) and then its avg (measured), and every
        /// other address fills one column with avg only. A missing address, a null array or a
        /// record with bSet false leaves its cells blank. Each array present must have at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries, or the indexing throws and the public overload
        /// returns false.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            // A null dictionary returns before any cell is written, leaving just the frame drawn
            // by ExcelBaseLayout.
            if (logValues == null) return;

            int lineNo;
            string address = string.Empty;

            lineNo = datum;      // Temper

            // lineNo is again a column: the measured column right of the setting column at datum.
            lineNo++;      //  lineNo = datum + 1
            LogValue[] values = null;
            if (logValues.ContainsKey(213))
            {
                values = null;
                if (logValues.TryGetValue(213, out values))
                {
                    if (values != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            // Records without bSet are skipped, so their cells stay empty and no
                            // zero is written.
                            if (values[idx].bSet)
                            {
                                // The setting value goes to the left column of the pair and the
                                // measured avg to the right column, both on row idx + 7.
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(idx + 7, datum);
                                SetExcelText(ws, address, 8, "", false,
                                                ref BaseProcessProtocolData.excelFontColor,
                                                ref BaseProcessProtocolData.excelCellColor2,
                                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].guide);
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(idx + 7, lineNo);
                                SetExcelText(ws, address, 8, "", false,
                                                ref BaseProcessProtocolData.excelFontColor,
                                                ref BaseProcessProtocolData.excelCellColor2,
                                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].avg);
                            }
                        }
                    }
                }
            }

            // datum is a by-value copy, so shifting it by 2 moves only this method's setting
            // column onto the humidity pair and does not change the caller's value.
            datum += 2;
            lineNo = datum + 1;
            if (logValues.ContainsKey(214))
            {
                values = null;
                if (logValues.TryGetValue(214, out values))
                {
                    if (values != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (values[idx].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(idx + 7, datum);
                                SetExcelText(ws, address, 8, "", false,
                                                ref BaseProcessProtocolData.excelFontColor,
                                                ref BaseProcessProtocolData.excelCellColor2,
                                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].guide);
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(idx + 7, lineNo);
                                SetExcelText(ws, address, 8, "", false,
                                                ref BaseProcessProtocolData.excelFontColor,
                                                ref BaseProcessProtocolData.excelCellColor2,
                                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].avg);
                            }
                        }
                    }
                }
            }
            // lineNo now equals the original datum + 4, the AI3 column. Each following ++ moves
            // one column right, ending with 235 at the original datum + 11, matching the titles in
            // ExcelBaseLayout.
            lineNo++;

            if (logValues.ContainsKey(222))
            {
                values = null;
                if (logValues.TryGetValue(222, out values))
                {
                    if (values != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (values[idx].bSet)
                            {
                                // Single-value addresses write only avg. Row 6 above them carries
                                // the measure caption and no setting cell exists for them.
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(idx + 7, lineNo);
                                SetExcelText(ws, address, 8, "", false,
                                                ref BaseProcessProtocolData.excelFontColor,
                                                ref BaseProcessProtocolData.excelCellColor2,
                                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].avg);
                            }
                        }
                    }
                }
            }
            lineNo++;

            if (logValues.ContainsKey(223))
            {
                values = null;
                if (logValues.TryGetValue(223, out values))
                {
                    if (values != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (values[idx].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(idx + 7, lineNo);
                                SetExcelText(ws, address, 8, "", false,
                                                ref BaseProcessProtocolData.excelFontColor,
                                                ref BaseProcessProtocolData.excelCellColor2,
                                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].avg);
                            }
                        }
                    }
                }
            }
            lineNo++;

            if (logValues.ContainsKey(230))
            {
                values = null;
                if (logValues.TryGetValue(230, out values))
                {
                    if (values != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (values[idx].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(idx + 7, lineNo);
                                SetExcelText(ws, address, 8, "", false,
                                                ref BaseProcessProtocolData.excelFontColor,
                                                ref BaseProcessProtocolData.excelCellColor2,
                                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].avg);
                            }
                        }
                    }
                }
            }
            lineNo++;

            if (logValues.ContainsKey(231))
            {
                values = null;
                if (logValues.TryGetValue(231, out values))
                {
                    if (values != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (values[idx].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(idx + 7, lineNo);
                                SetExcelText(ws, address, 8, "", false,
                                                ref BaseProcessProtocolData.excelFontColor,
                                                ref BaseProcessProtocolData.excelCellColor2,
                                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].avg);
                            }
                        }
                    }
                }
            }
            lineNo++;

            if (logValues.ContainsKey(232))
            {
                values = null;
                if (logValues.TryGetValue(232, out values))
                {
                    if (values != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (values[idx].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(idx + 7, lineNo);
                                SetExcelText(ws, address, 8, "", false,
                                                ref BaseProcessProtocolData.excelFontColor,
                                                ref BaseProcessProtocolData.excelCellColor2,
                                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].avg);
                            }
                        }
                    }
                }
            }
            lineNo++;

            if (logValues.ContainsKey(233))
            {
                values = null;
                if (logValues.TryGetValue(233, out values))
                {
                    if (values != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (values[idx].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(idx + 7, lineNo);
                                SetExcelText(ws, address, 8, "", false,
                                                ref BaseProcessProtocolData.excelFontColor,
                                                ref BaseProcessProtocolData.excelCellColor2,
                                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].avg);
                            }
                        }
                    }
                }
            }
            lineNo++;

            if (logValues.ContainsKey(234))
            {
                values = null;
                if (logValues.TryGetValue(234, out values))
                {
                    if (values != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (values[idx].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(idx + 7, lineNo);
                                SetExcelText(ws, address, 8, "", false,
                                                ref BaseProcessProtocolData.excelFontColor,
                                                ref BaseProcessProtocolData.excelCellColor2,
                                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].avg);
                            }
                        }
                    }
                }
            }
            lineNo++;

            if (logValues.ContainsKey(235))
            {
                values = null;
                if (logValues.TryGetValue(235, out values))
                {
                    if (values != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (values[idx].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(idx + 7, lineNo);
                                SetExcelText(ws, address, 8, "", false,
                                                ref BaseProcessProtocolData.excelFontColor,
                                                ref BaseProcessProtocolData.excelCellColor2,
                                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[idx].avg);
                            }
                        }
                    }
                }
            }
        }

        #endregion 출력 Excel 만들기

        #region Export Chart Data
        /*
        ========================================================
        Trend Monitoring Start
        ========================================================
        */
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            /*
             Export 할 Trend Monitoring 항목 이름으로 설정
             */
            if (items == null)
                return -1;

            // Clears the list and adds the ten trend names in slot order, index 0 temperature
            // through index 9 mix humidity. GetTrendDataItemAddress maps those same indices to
            // addresses, so the two lists must change together. A null list returns -1 without
            // changes.
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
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

        public UInt16 GetTrendDataItemAddress(int index)
        {
            /*
            65535 반환.... 해당 index 에 AddressMapping Error
                Log엔진 확인.                
            */
            UInt16 address = 65535;
            // Index 0–9 map in order to 213, 214, 222, 223 and 230–235. A negative index or one
            // above 9 falls through to 65535.
            if (index == 0)          address = 213;
            else if (index == 1)     address = 214;
            else if (index == 2)     address = 222;
            else if (index == 3)     address = 223;
            else if (index == 4)     address = 230;
            else if (index == 5)     address = 231;
            else if (index == 6)     address = 232;
            else if (index == 7)     address = 233;
            else if (index == 8)     address = 234;
            else if (index == 9)     address = 235;
            return address;
        }
        /*
        ========================================================
        Trend Monitoring End
        ========================================================
        */
        #endregion

        #region Polling 하는 방법     
        public int GetPollingDataCount()                       // index 가 2 이면 전체 장치에 대해서 index 0 과 1 이 Polling 이 수행되는 구문이다.
        {
            // Two request frames per controller per cycle, GetPollingData(id, 0) and
            // GetPollingData(id, 1). CheckRecvData expects their replies to arrive in that order.
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read-holding-registers request: slave id, function 3, start
        /// register and register count (each high byte first), then the CRC. Index 0 asks for 100
        /// registers from 200, covering 200–299. Index 1 asks for 97 from 300, covering 300–396,
        /// the top of the address range GetControllingString knows. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            /*
            Guide to use
             index=0,  Current 값들이 Download 되는 부분에 대한 Modbus Function 을 반환
             index=1,  Current 로 수집되지 않는 모든 값
            */
            UInt16 address;
            byte[] addr;
            if (index == 0)
            {
                byte[] pollingdata = new byte[8];
                pollingdata[0] = id;
                pollingdata[1] = (byte)Modbus.ReadHoldingRegisters;
                address = 200;
                // BitConverter.GetBytes follows host byte order. On a little-endian host addr[1]
                // is the high byte, so writing addr[1] first sends the value big-endian: 200 =
                // 0x00C8 goes out as 0x00 then 0xC8.
                addr = BitConverter.GetBytes(address);
                pollingdata[2] = addr[1];
                pollingdata[3] = addr[0];
                address = 100;
                addr = BitConverter.GetBytes(address);
                pollingdata[4] = addr[1];
                pollingdata[5] = addr[0];
                // The CRC covers only the first six bytes. The returned 16-bit value is stored
                // with addr[1] at byte 6 and addr[0] at byte 7, the same order used for the
                // address and count.
                address = CRC.GetCRC16(pollingdata, 6);
                addr = BitConverter.GetBytes(address);
                pollingdata[6] = addr[1];
                pollingdata[7] = addr[0];

                return pollingdata;
            }
            else if (index == 1)
            {
                byte[] pollingdata = new byte[8];
                pollingdata[0] = id;
                pollingdata[1] = (byte)Modbus.ReadHoldingRegisters;
                address = 300;
                addr = BitConverter.GetBytes(address);
                pollingdata[2] = addr[1];
                pollingdata[3] = addr[0];

                // 97 registers make a reply with 194 data bytes, which is why CheckRecvData looks
                // for 97 + 102 = 199 bytes on the second reply.
                address = 97;
                addr = BitConverter.GetBytes(address);
                pollingdata[4] = addr[1];
                pollingdata[5] = addr[0];

                address = CRC.GetCRC16(pollingdata, 6);
                addr = BitConverter.GetBytes(address);
                pollingdata[6] = addr[1];
                pollingdata[7] = addr[0];

                return pollingdata;
            }
            else
                return null;
        }

        /* 
        buffer 에 packet 을 축적하여 더이상 받을 데이터가 없거나 더이상 받을 수 없는 경우 return true를 반환.
        */
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Controller Define 에서 결정된다.
            if (controller.DataBufferingCount == 0)
            {
                // Reply to frame 0: 205 = 3 header bytes (id, function, byte count) + 200 data
                // bytes for 100 registers + 2 CRC bytes. It is buffered from packet offset 0 with
                // length − 2, so the header stays at the front of the buffer and the CRC is left
                // out. Any other length clears the buffer, so a reply to frame 1 arriving first is
                // rejected as well.
                if (length == (102 + 103))
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Reply to frame 1: 199 = 3 + 194 + 2. This one is buffered from packet offset 3,
                // past its header, and it is the only path that returns true, meaning both replies
                // are now in the buffer. A wrong length clears everything, including the stored
                // first reply, so the pair has to start over.
                if (length == (97 + 102))  
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;        // 모든 메세지를 다 받았음으로 return true  
                }
                else
                    controller.ClearDataBuffer();
            }
            // False covers both "first reply stored, second still due" and "reply rejected and
            // buffer cleared".
            return false;
        }
        #endregion Polling 하는 방법

        #region Print 하는 방법
        public int GetPrintPageWidth()
        {
            // 600 is the printed table width: two 100-wide groups for temperature and humidity
            // plus eight 50-wide columns.
            return 600;
        }

        /// <summary>
        /// Draws one controller's printed table. A 30-high title with the controller name sits at y
        /// 70, then a 20-high row of group titles, then a 20-high row of setting/measure captions,
        /// and the logged values start at y 140. Each column's values come from PrintLogDataItem
        /// with the current leftOffset, which then moves right by that column's width. The true
        /// flag goes only with 213 and 214, the two 100-wide groups that have both setting and
        /// measure captions.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            // Title row: temperature and humidity span 100 each, and the eight single readings
            // span 50 each, from leftOffset + 200 to leftOffset + 550.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // Caption row: setting and measure under each of the two 100-wide groups, then a
            // single measure caption under each 50-wide column.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int orginTopOffset = topOffset;

            // leftOffset is a by-value copy, so advancing it here only sets the next column's x
            // position. The steps 100, 100, then 50 each reproduce the header positions drawn
            // above, ending with 235 at the original leftOffset + 550.
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, true, PageNo);        // Temper   
            leftOffset += 100;

            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, true, PageNo);        // Humi
            leftOffset += 100;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 230, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 232, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 233, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 234, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, topOffset, false, PageNo);
        }
        #endregion Print 하는 방법


        #region UI 관련 Function
        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // A new detail view is created on every call, and InitializeUI runs before it is
            // returned, so callers receive a view that is ready to use.
            DetailView.BaseDetailView dv = new DetailView.DV_HVACDDC470_Cooling_Direct_Inverse_V100(controller, controller.Name);            
            dv.InitializeUI();
            return dv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The list entry starts with placeholder text ("-0℃ / -0%" and "-0℃") until
            // UpdateUIForControllerItem overwrites it. The first label goes with Value1
            // (temperature and humidity), and the OA, EA and mix labels go with Value2 to Value4.
            return new ControllerItem(controller.ConverterID,
                                      controller.ID,
                                      controller.Name,
                                      Res2Str("temper_humi2"), "-0℃ / -0%",
                                      Res2Str("oa_temper"),  "-0℃",
                                      Res2Str("ea_temper"),  "-0℃",
                                      Res2Str("mix_temp"),  "-0℃",
                                      4,
                                      false,
                                      false,
                                      false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resetting the shown values after a missed reply is left entirely to ControllerItem.
            // The controller argument is not read.
            item.InitDataForNoReply();
        }


        /// <summary>
        /// Refreshes the list entry from the assembled packet. Each reading is a signed 16-bit
        /// value fetched by address through CalAddress.mGetConverterAddrToInt16, scaled by 0.1 and
        /// shown with one decimal: raw 235 shows "23.5℃" and raw -15 shows "-1.5℃". The decimal
        /// separator follows the current culture.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 targetValue;
            // packet[358] decides which pair feeds Value1: zero uses addresses 213/214 and
            // non-zero uses 220/221, the same split TrendDataLogging makes through
            // recent_data[177].
            if (packet[358] == 0)     // Zone 온도 사용안함
            {
                targetValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", targetValue * 0.1);

                targetValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += string.Format(" / {0:F1}%", targetValue * 0.1);
            }
            else
            {
                
                targetValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", targetValue * 0.1);

                targetValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += string.Format(" / {0:F1}%", targetValue * 0.1);


            }

            // Value2 (address 230) is always formatted, and packet[318] only decides whether it is
            // shown. Value3 (232) and Value4 (234) follow the same pattern with packet[320] and
            // packet[322].
            targetValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", targetValue * 0.1);
            if (packet[318] == 0)
              item.IsShowValue2 = false;
            else
              item.IsShowValue2 = true;

            targetValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", targetValue * 0.1);
            if (packet[320] == 0)
              item.IsShowValue3 = false;
            else
              item.IsShowValue3 = true;

            targetValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", targetValue * 0.1);
            if (packet[322] == 0)
              item.IsShowValue4 = false;
            else
              item.IsShowValue4 = true;

            // Running and warning flags are copied from the controller, so they show whatever the
            // controller last stored. IsConnected is set because a full packet has just been
            // handled.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;

        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared FPP_HVDDC478V127001 instance with the
            // same panel, controller and packet.
            FPP_HVDDC478V127001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion UI 관련 Function

        #region 특별한 Controlling 필요한 FST
        public void RunControl(Controller controller, bool bRun)
        {
            // Changes the run state through XProtocolManager.ChangeBit at address 248 with the
            // arguments 1 and bRun. The localized run_handling name and the "Run"/"Stop" labels
            // are passed along for the text of the change.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 248, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // Reads the PC's local time once, so all seven fields come from the same instant and a
            // rollover between reads cannot mix, say, the old minute with the new second. The
            // values go out as one function-16 write of seven registers from 200: hour, minute,
            // second, day, month, year − 2000 and weekday. Registers 200–206 lie inside the range
            // poll frame 0 reads.
            DateTime time = DateTime.Now;
            //DateTime.Day : 1 ~ [31]
            //DateTime.Month : 1 ~ 12
            byte[] packet = GetFC16Packet(controller.ID,
                                          200,
                                          new int[7]{time.Hour,
                                                     time.Minute,
                                                     time.Second,
                                                     time.Day,
                                                     time.Month,
                                                     time.Year-2000,
                                                     DayOfWeekToInt(time.DayOfWeek)});
            // When GetFC16Packet returns null nothing is queued and no error is raised, so the
            // clock write is simply dropped.
            if (packet == null)
                return;
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        /// <summary>
        /// Sunday 0 through Saturday 6, the same numbers as the .NET DayOfWeek enum. The default
        /// branch is reached only for a value outside the enum's named members.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            //Sunday(0), Monday(1), Tuesday(2), Wednesday(3), Thursday(4), Friday(5), Saturday(6)
            switch (dow)
            {
                case DayOfWeek.Sunday: return 0;
                case DayOfWeek.Monday: return 1;
                case DayOfWeek.Tuesday: return 2;
                case DayOfWeek.Wednesday: return 3;
                case DayOfWeek.Thursday: return 4;
                case DayOfWeek.Friday: return 5;
                case DayOfWeek.Saturday: return 6;
                default: return 0;
            }
        }
        #endregion 특별한 Controlling 필요한 FST

    }
}
