/*
 * Handles one HVAC controller type over Modbus function-3 reads. It builds two read requests and
 * collects their replies, in order, into the controller's data buffer. It reads running and
 * warning state from status bytes. Ten trend items, at addresses 213, 214, 222, 223 and 230–235 in
 * that order, run through every output. TrendDataLogging adds samples into
 * controller.loggingDataForStatus slots 0–9. SummaryTrendData turns each slot into max, average
 * and min and then clears the buffer. The Excel, print and trend-list methods lay out the same ten
 * items in the same order. Instance() hands out one shared object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Common;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;


namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields of its own. Everything that varies per controller (recent_data,
    /// loggingDataForStatus, the receive buffer, the logging start time) is read from and written
    /// to the Controller passed into each call, so one object can serve many controllers. Fonts,
    /// colours and helpers such as Res2Str, SetExcelText, SetBorderAround, DrawTextWithRect and
    /// PrintLogDataItem come from BaseProcessProtocolData.
    /// </summary>
    public class PT_HVACDDC478V129 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile stops a thread that reads _instance outside the lock from seeing the reference
        /// before the constructor's writes are visible.
        /// </summary>
        private static volatile PT_HVACDDC478V129 _instance = null;
        /// <summary>
        /// Lock object used only by Instance() to serialize the first creation.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Returns the same object on every call. The outer null test lets every call after the
        /// first skip the lock entirely.
        /// </summary>
        public static PT_HVACDDC478V129 Instance()
        {
            // Double-checked locking 패턴 적용
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Tested again inside the lock because two threads can both pass the outer
                    // test before either creates the object. Without this second test each would
                    // construct its own instance, and the later assignment would replace the
                    // first.
                    if (_instance == null)
                        _instance = new PT_HVACDDC478V129();
                }
            }
            return _instance;
        }

        #region PUBLIC_METHOD
        /// <summary>
        /// Builds the log text for a setting change written to address with the new value. Every
        /// branch follows "{itemName} {changed} : {text}", using the localized word from
        /// Res2Str("changed"). An address that matches no case, or a value that no branch of its
        /// case handles, leaves print empty, so the caller gets string.Empty rather than null.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string print = string.Empty;
            switch (address)
            {
                // For these addresses 0 is shown as the unused label instead of a number. Any
                // other value is printed directly followed by itemUnit: 1.5 with unit ℃ gives
                // "name changed : 1.5℃" in the localized wording.
                case 252:   //EA 온도 보정 
                case 253:   //OA 온도 보정 
                case 254:   //AI_1 온도 보정 
                case 255:   //AI_2 온도 보정 
                case 256:   //AI_3 온도 보정 
                case 257:   //AI_4 온도 보정 
                case 262:   //EA 습도 보정 
                case 379:   //MIX 습도 보정 
                    // 0~100
                    if (value == 0)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        print = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Here -20.1, one tenth below the bottom of the -20.0 range, is shown as unused.
                // The test is an exact double comparison, so only a value equal to -20.1 as a
                // double takes that branch; -20.0 itself is printed as a number.
                case 258:   // AI_3 온도, 습도 보정
                case 259:
                    // -20.0~20.f
                    if (value == -20.1)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        print = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Only exactly -0.1 is shown as unused. Every other value, including 0 and
                // negatives such as -5.5, is printed with itemUnit.
                case 260:   // AI_4 온도, 습도 보정
                case 261:
                    // -10.0~10.0
                    if (value == -0.1)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        print = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // These addresses have no unused code. The value is always printed with its unit,
                // so 0 shows as "0" followed by the unit.
                case 263:   // 냉방설정 온도 범위 상한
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
                case 388:   // 냉온 시 MIX 습도 상한
                    print = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Codes 0, 3 and 4 become the unused, direct_prop and inverse_prop labels. Any
                // other number is printed followed by the step label with no separator: 2 gives
                // "2" plus the step text.
                case 269:   // EXV 제어 방식/a
                    if (value == 0)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        print = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Only 0 and 1 are named explicitly. Every other value, including negatives and 2
                // or more, falls to heating_defrost.
                case 270:   // 응축기 설정
                    if (value == 0)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    break;
                // Same layout as address 269, but the proportional codes are 6 and 7 here. A 3 or
                // 4 at this address is therefore printed as a step count.
                case 271:   // EXV 제어 방식/b
                    if (value == 0)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        print = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Codes 0, 3 and 4 mean the same as for 269. The fallback shows only the step
                // label and leaves the number out, so 2 and 5 produce identical text.
                case 272:   // 시스턴 급기 인버터팬 제어/a
                    if (value == 0)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                // Values 0 to 9 each map to one label: five localized names and five literal
                // abbreviations. A value outside 0–9 matches no branch, print stays empty, and the
                // method returns string.Empty.
                case 329:   // 입력 센서/a~d
                case 330:
                case 331:
                case 332:
                case 380:
                case 381:
                case 382:
                case 383:
                    if (value == 0)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        print = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        print = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        print = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        print = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9)
                        print = string.Format("{0} {1} : FAN", itemName, Res2Str("changed"));
                    break;
                // Zero gives the wl label; any nonzero value gives dehumi.
                case 341:    // 가습방식
                    if (value == 0)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                // Zero selects seq_shift; any other value selects integral_shift.
                case 343:   // 제어 방식/a~c
                case 344:
                case 345:
                    if (value == 0)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                    else
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // Plain on/off: zero is unused and any nonzero value is used.
                case 273:   // 솔레노이드 밸브/a~b, E, SH
                case 357:
                case 358:
                case 359:
                case 366:
                    if (value == 0)
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        print = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }
            return print;
        }



        /// <summary>
        /// Fills items with one entry per warning bit set in status bytes 101 to 104 and returns
        /// how many were added, or -1 when items is null. Each key from 0 to 27 is tied to one bit,
        /// so a caller can tell warnings apart by key whatever else is set. data is not checked for
        /// null or length and must hold at least 105 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first so the result reflects only this packet. Without it, Dictionary.Add
            // would throw on any key left from an earlier call.
            items.Clear();

            // Byte 102: bits 0x01 and 0x02 map to keys 0 and 1, and bits 0x10–0x80 map to keys
            // 2–5. Bits 0x04 and 0x08 add nothing. Example: data[102] = 0x21 adds keys 0 and 3.
            ushort address = 102;
            if ((data[address] & 0x01) > 0)
                items.Add(0, Res2Str("sa_fan"));
            if ((data[address] & 0x02) > 0)
                items.Add(1, Res2Str("ra_fan"));
            if ((data[address] & 0x10) > 0)
                items.Add(2, Res2Str("ai1_sensor"));
            if ((data[address] & 0x20) > 0)
                items.Add(3, Res2Str("ai2_sensor"));
            if ((data[address] & 0x40) > 0)
                items.Add(4, Res2Str("ai3_sensor"));
            if ((data[address] & 0x80) > 0)
                items.Add(5, Res2Str("ai4_sensor"));

            // Byte 101: bits 0x01–0x08 give keys 6–9, and bits 0x40 and 0x80 give keys 10 and 11.
            // Bits 0x10 and 0x20 are not mapped.
            address = 101;
            if ((data[address] & 0x01) > 0)
                items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[address] & 0x02) > 0)
                items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[address] & 0x04) > 0)
                items.Add(8, Res2Str("comp1_alarm"));
            if ((data[address] & 0x08) > 0)
                items.Add(9, Res2Str("comp2_alarm"));
            if ((data[address] & 0x40) > 0)
                items.Add(10, Res2Str("heater_alarm"));
            if ((data[address] & 0x80) > 0)
                items.Add(11, Res2Str("humidifier_alarm"));


            // Byte 104 uses all eight bits, lowest first, for keys 12–19.
            address = 104;
            if ((data[address] & 0x01) > 0)
                items.Add(12, Res2Str("wl"));
            if ((data[address] & 0x02) > 0)
                items.Add(13, Res2Str("water_level_meter_check"));
            if ((data[address] & 0x04) > 0)
                items.Add(14, Res2Str("low_water_level"));
            if ((data[address] & 0x08) > 0)
                items.Add(15, Res2Str("alarm_low_temper"));
            if ((data[address] & 0x10) > 0)
                items.Add(16, Res2Str("alarm_high_temper"));
            if ((data[address] & 0x20) > 0)
                items.Add(17, Res2Str("low_humi_alarm"));
            if ((data[address] & 0x40) > 0)
                items.Add(18, Res2Str("high_humi_alarm"));
            if ((data[address] & 0x80) > 0)
                items.Add(19, Res2Str("water_supply_alarm"));

            // Byte 103 also uses all eight bits, for keys 20–27. The bytes are visited in the
            // order 102, 101, 104, 103, which is the order in which the keys are numbered.
            address = 103;
            if ((data[address] & 0x01) > 0)
                items.Add(20, Res2Str("dp_alarm"));
            if ((data[address] & 0x02) > 0)
                items.Add(21, Res2Str("comp5"));
            if ((data[address] & 0x04) > 0)
                items.Add(22, Res2Str("oa_temper_sensor_alarm"));
            if ((data[address] & 0x08) > 0)
                items.Add(23, Res2Str("oa_humi_sensor_alarm"));
            if ((data[address] & 0x10) > 0)
                items.Add(24, Res2Str("ea_temper_sensor_alarm"));
            if ((data[address] & 0x20) > 0)
                items.Add(25, Res2Str("ea_humi_sensor_alarm"));
            if ((data[address] & 0x40) > 0)
                items.Add(26, Res2Str("mix_temp_sensor_alarm"));
            if ((data[address] & 0x80) > 0)
                items.Add(27, Res2Str("mix_humi_sensor_alarm"));

            // Zero when no mapped bit is set, even if CheckControllerIsWarning reports a warning
            // because an unmapped bit is on.
            return items.Count();
        }


        /// <summary>
        /// Running state comes from bit 0x01 of byte 100 alone; the other bits of that byte do not
        /// affect the result.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // 전원 ON/OFF
            if ((data[100] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when any of bytes 101–104 is nonzero, counting every bit. It therefore
        /// also returns true for bits that CheckWarningData does not list: data[102] = 0x04 gives
        /// true here but adds no entry there.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[101] > 0 || data[102] > 0 || data[103] > 0 || data[104] > 0)
                return true;

            return false;
        }


        /// <summary>
        /// Adds one sample per trend slot from controller.recent_data to
        /// controller.loggingDataForStatus, keeping a running max, min, sum and count that
        /// SummaryTrendData later turns into max, average and min. Each raw value is multiplied by
        /// 0.1, so a stored 235 becomes 23.5. Slots 0 and 1 are sampled on every call; slots 2–9
        /// only while their enable byte is nonzero.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;

            // recent_data[177] chooses the source for slots 0 and 1: zero takes indices 13 and 14,
            // anything else indices 20 and 21. The slot numbers stay the same either way, so a
            // switch during a period mixes both sources into the same statistics.
            if (controller.recent_data[177] == 0)
            {   // 기준 설정온도, 기준 설정습도
                value = controller.recent_data[13] * 0.1;
                // A count of 0 marks an empty slot. The first sample seeds max, min and sum
                // directly, so max and min never start from a leftover value or from 0. Example:
                // samples 23.5 then 22.0 give max 23.5, min 22.0, sum 45.5, count 2.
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
                // Incremented after the update in both branches, so count always equals the number
                // of values added into sum.
                controller.loggingDataForStatus[0].count++;

                // Slot 1 follows the same seed-or-update steps, reading index 14.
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
                // Same updates as the branch above, sourced from indices 20 and 21 instead.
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

            // recent_data[155] gates slot 2, which reads index 22, and recent_data[156] gates slot
            // 3, which reads index 23.
            if (controller.recent_data[155] > 0)    // AI3 입력
            {
                value = controller.recent_data[22] * 0.1;       // AI3 온도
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
            {   // AI3 입력이 적용이 안되는 입력인 경우
                // Setting count to 0 while the input is disabled discards this period's samples
                // for the slot. The first sample after the input is re-enabled then seeds max, min
                // and sum afresh. SummaryTrendData also skips any slot whose count is 0, so a
                // disabled input yields no trend item.
                controller.loggingDataForStatus[2].count = 0;
            }

            if (controller.recent_data[156] > 0)    // AI4 입력
            {
                value = controller.recent_data[23] * 0.1;       // AI4 온도
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = value;
                    controller.loggingDataForStatus[3].min = value; ;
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
            {   // AI4 입력이 적용이 안되는 입력인 경우
                // Same reset for slot 3 while its input is disabled.
                controller.loggingDataForStatus[3].count = 0;
            }

            // Slots 4 and 5 both depend on flag 157 (OA), slots 6 and 7 on 158 (EA), and slots 8
            // and 9 on 159 (MIX), the sensor flags that UpdateUIForControllerItem also reads.
            if (controller.recent_data[157] > 0 )  // 공조 OA 센서
            {
                // OA temperature and humidity come from indices 30 and 31, EA from 32 and 33, and
                // MIX from 34 and 35. Each pair is enabled and reset together because both slots
                // test the same flag.
                value = controller.recent_data[30] * 0.1;       // OA 온도
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = value;
                    controller.loggingDataForStatus[4].min = value; ;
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
            {   // OA 이 적용이 안되는 공조입력인 경우
                controller.loggingDataForStatus[4].count = 0;
            }

            if (controller.recent_data[157] > 0)  // 공조 OA 센서
            {
                value = controller.recent_data[31] * 0.1;       // OA 습도
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = value;
                    controller.loggingDataForStatus[5].min = value; ;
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
            {   // OA 센서가 적용이 안되는 공조입력인 경우
                controller.loggingDataForStatus[5].count = 0;
            }

            if (controller.recent_data[158] > 0)  // 공조 EA 센서
            {
                value = controller.recent_data[32] * 0.1;       // EA 온도
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = value;
                    controller.loggingDataForStatus[6].min = value; ;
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
            {   // EA 이 적용이 안되는 공조입력인 경우
                controller.loggingDataForStatus[6].count = 0;
            }

            if (controller.recent_data[158] > 0)  // 공조 EA 센서
            {
                value = controller.recent_data[33] * 0.1;       // EA 습도
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = value;
                    controller.loggingDataForStatus[7].min = value; ;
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
            {   // EA 센서가 적용이 안되는 공조입력인 경우
                controller.loggingDataForStatus[7].count = 0;
            }

            if (controller.recent_data[159] > 0)  // 공조 MIX 센서
            {
                value = controller.recent_data[34] * 0.1;       // MIX 온도
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = value;
                    controller.loggingDataForStatus[8].min = value; ;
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
            {   // MIX 센서가 적용이 안되는 공조입력인 경우
                controller.loggingDataForStatus[8].count = 0;
            }

            if (controller.recent_data[159] > 0)  // 공조 MIX 센서
            {
                value = controller.recent_data[35] * 0.1;       // MIX 습도
                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = value;
                    controller.loggingDataForStatus[9].min = value; ;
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
            {   // MIX 센서가 적용이 안되는 공조입력인 경우
                controller.loggingDataForStatus[9].count = 0;
            }
        }


        /// <summary>
        /// Closes the current logging period. Each slot with at least one sample becomes one trend
        /// item, and then the controller's logging buffer is cleared and its period start time is
        /// reset. The result depends on TrendDataLogging having filled the slots since the last
        /// summary.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These locals are reused across slots; each block overwrites all three before passing
            // them on.
            double max_value = 0;
            double min_value = 0;
            double avg_value = 0;

            TrendLogItems lItems = new TrendLogItems(controller);


            // The count > 0 test both skips empty slots and keeps the average from dividing by
            // zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max_value = controller.loggingDataForStatus[0].max;
                max_value = Math.Round(max_value, 1);

                min_value = controller.loggingDataForStatus[0].min;
                min_value = Math.Round(min_value, 1);

                // The average is sum / count, rounded to one decimal like max and min. Example:
                // sum 70.5 and count 3 give 23.5. Math.Round without a mode argument rounds
                // midpoints to even.
                avg_value = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg_value = Math.Round(avg_value, 1);

                // Slots 0 and 1 pass an extra value, recent_data[63] or [64] times 0.1, together
                // with true. The other slots pass 0 and false. The address argument is the key
                // that the Excel, print and trend-list code later uses to find each item.
                lItems.AddTrendItem(213, max_value, avg_value, min_value, controller.recent_data[63] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max_value = controller.loggingDataForStatus[1].max;
                max_value = Math.Round(max_value, 1);

                min_value = controller.loggingDataForStatus[1].min;
                min_value = Math.Round(min_value, 1);

                avg_value = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg_value = Math.Round(avg_value, 1);

                lItems.AddTrendItem(214, max_value, avg_value, min_value, controller.recent_data[64] * 0.1, true);
            }
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max_value = controller.loggingDataForStatus[2].max;
                max_value = Math.Round(max_value, 1);
                min_value = controller.loggingDataForStatus[2].min;
                min_value = Math.Round(min_value, 1);
                avg_value = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg_value = Math.Round(avg_value, 1);

                // Slots 2–9 map to addresses 222, 223 and 230–235 in order, the same table that
                // GetTrendDataItemAddress uses for indices 2–9.
                lItems.AddTrendItem(222, max_value, avg_value, min_value, 0, false);
            }
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max_value = controller.loggingDataForStatus[3].max;
                max_value = Math.Round(max_value, 1);
                min_value = controller.loggingDataForStatus[3].min;
                min_value = Math.Round(min_value, 1);
                avg_value = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg_value = Math.Round(avg_value, 1);

                lItems.AddTrendItem(223, max_value, avg_value, min_value, 0, false);
            }
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max_value = controller.loggingDataForStatus[4].max;
                max_value = Math.Round(max_value, 1);
                min_value = controller.loggingDataForStatus[4].min;
                min_value = Math.Round(min_value, 1);
                avg_value = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg_value = Math.Round(avg_value, 1);

                lItems.AddTrendItem(230, max_value, avg_value, min_value, 0, false);
            }
            if (controller.loggingDataForStatus[5].count > 0)
            {
                max_value = controller.loggingDataForStatus[5].max;
                max_value = Math.Round(max_value, 1);
                min_value = controller.loggingDataForStatus[5].min;
                min_value = Math.Round(min_value, 1);
                avg_value = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg_value = Math.Round(avg_value, 1);

                lItems.AddTrendItem(231, max_value, avg_value, min_value, 0, false);
            }
            if (controller.loggingDataForStatus[6].count > 0)
            {
                max_value = controller.loggingDataForStatus[6].max;
                max_value = Math.Round(max_value, 1);
                min_value = controller.loggingDataForStatus[6].min;
                min_value = Math.Round(min_value, 1);
                avg_value = controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg_value = Math.Round(avg_value, 1);

                lItems.AddTrendItem(232, max_value, avg_value, min_value, 0, false);
            }
            if (controller.loggingDataForStatus[7].count > 0)
            {
                max_value = controller.loggingDataForStatus[7].max;
                max_value = Math.Round(max_value, 1);
                min_value = controller.loggingDataForStatus[7].min;
                min_value = Math.Round(min_value, 1);
                avg_value = controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg_value = Math.Round(avg_value, 1);

                lItems.AddTrendItem(233, max_value, avg_value, min_value, 0, false);
            }
            if (controller.loggingDataForStatus[8].count > 0)
            {
                max_value = controller.loggingDataForStatus[8].max;
                max_value = Math.Round(max_value, 1);
                min_value = controller.loggingDataForStatus[8].min;
                min_value = Math.Round(min_value, 1);
                avg_value = controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avg_value = Math.Round(avg_value, 1);

                lItems.AddTrendItem(234, max_value, avg_value, min_value, 0, false);
            }
            if (controller.loggingDataForStatus[9].count > 0)
            {
                max_value = controller.loggingDataForStatus[9].max;
                max_value = Math.Round(max_value, 1);
                min_value = controller.loggingDataForStatus[9].min;
                min_value = Math.Round(min_value, 1);
                avg_value = controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                avg_value = Math.Round(avg_value, 1);

                lItems.AddTrendItem(235, max_value, avg_value, min_value, 0, false);
            }
            controller.ClearLoggingBuffer();
            // The next period is timed from the moment this summary was taken.
            controller.first_data_logging_time = DateTime.Now;

            return lItems;
        }



        /// <summary>
        /// Writes one controller's block to the worksheet starting at column datum and then
        /// advances datum by 12, the block's width, so consecutive controllers sit side by side.
        /// Any exception during layout or data output returns false. Because the increment comes
        /// after both calls, datum is left unchanged in that case, although cells already written
        /// remain.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                datum += 12;
            }
            catch
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Describes the chart groups for Excel export, on a sheet named after the controller.
        /// Temperature and humidity each have a setting line and a measure line on one address,
        /// flagged true and false. The other eight items are single series of width 10. These
        /// addresses must stay in step with the ones SummaryTrendData produces.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string shetname = controller.Name;

            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(shetname, new Common.ExcelDraw.ExcelTrenditems[]
            {
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                    new Common.ExcelDraw.ExcelTrenditem[]
                    {
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false)
                    }),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"),
                    new Common.ExcelDraw.ExcelTrenditem[]
                    {
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false)
                    }),
                new Common.ExcelDraw.ExcelTrenditems("AI3 입력", 222){ horizontalWidth = 10},         //온도
                new Common.ExcelDraw.ExcelTrenditems("AI4 입력", 223){ horizontalWidth = 10},         //온도
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 230){ horizontalWidth = 10},     //OA 온도
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 231){ horizontalWidth = 10},        //OA 습도
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 232){ horizontalWidth = 10},     //EA 온도
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 233){ horizontalWidth = 10},        //EA 습도
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 234){ horizontalWidth = 10},    //MIX 온도
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 235){ horizontalWidth = 10},       //MIX 습도
            });
            return group;
        }
        /// <summary>
        /// Draws the static frame of one controller block. EPPlus GetAddress takes the row first
        /// and the column second, so datum is a column here, and the variable named row mostly
        /// holds a column index. The block spans columns datum to datum+11 and rows 4 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT. The columns are temperature setting and measure,
        /// humidity setting and measure, then AI3, AI4, and OA, EA and MIX temperature and
        /// humidity, one column each.
        /// </summary>
        private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            // row, col
            int row;
            string cellAddress = string.Empty;

            #region Control Basic
            // Row 4, columns datum to datum+11, is merged into one cell holding the controller
            // name.
            row = datum + 11;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10.0f, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);


            // From here row tracks columns: datum+1 is the last column of the temperature pair,
            // whose label fills row 5.
            row = datum;
            row++;

            // 온도
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            // 습도
            int col = 5;
            // C# evaluates arguments left to right, so the two ++row give columns datum+2 and
            // datum+3 for the humidity label in row 5, and row is left at datum+3.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row, col, ++row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));

            // AI 3 입력
            col = 5;
            // From here each label covers one column and merges rows 5 and 6, since these items
            // have no setting/measure split. The single ++row moves one column right per item:
            // datum+4 for AI3 up to datum+11 for MIX humidity.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row, col + 1, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor9, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "AI3");

            // AI 4 입력
            col = 5;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row, col + 1, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor10, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "AI4");

            // 공조 OA 온도
            col = 5;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row, col + 1, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            // 공조 OA 습도
            col = 5;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row, col + 1, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            // 공조 EA 온도
            col = 5;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row, col + 1, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            // 공조 EA 습도
            col = 5;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row, col + 1, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            // 공조 MIX 온도
            col = 5;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row, col + 1, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            // 공조 MIX 습도
            col = 5;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row, col + 1, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mix_humi"));
            #endregion

            #region Lowwer Basic
            // Row 6 under the temperature and humidity labels gets setting, measure, setting,
            // measure in columns datum to datum+3.
            row = datum;
            col = 6;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(col, row);

            SetExcelText(ws, cellAddress, 9.0f, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Column() takes a column number, so this sets the width of column datum. The three
            // calls below set columns datum+1 to datum+3 to the same width.
            ws.Column(row).Width = 6.63;

            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row);
            SetExcelText(ws, cellAddress, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;


            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row);
            SetExcelText(ws, cellAddress, 9.0f, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row);
            SetExcelText(ws, cellAddress, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            #endregion

            row = datum;
            row = row + 11;
            // The outline is passed as the four corner cells of the block: rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum+11. The last data row is
            // 6 + COUNT because records start at row 7.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, row), OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            // Thin lines go above and below label row 5 across the whole block, and the next
            // statement adds one below row 6.
            ws.Cells[OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row)].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;       // 온도 스테이틀러스, 측정 라벨
            ws.Cells[OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row)].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            row = row + 11;
            ws.Cells[OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, row)].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;


            row = datum + 1;
            // Column datum+1, from row 6 to the last record row, gets a dotted left edge. This is
            // the divider between temperature setting and measure.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);  // 온도
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            row = datum + 2;
            // The range runs from row 5, column datum+2 to the last record row, column datum+3.
            // The ++row inside the call leaves row at datum+3 for the steps below.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);  // 온도
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // row steps by two from here. Columns datum+5, datum+7 and datum+9 get thin left and
            // right edges, and datum+11 a left edge, drawing vertical lines between the
            // single-value columns.
            row = row + 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);  // AI3
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = row + 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);   // OA
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = row + 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);   // EA
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = row + 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row); // MIX
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum + 11;            
            // Dotted lines go under record rows 7 to 5 + COUNT across the block. The last record
            // row is left out, so its bottom edge stays the outline drawn above.
            for(int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the value cells of one block from logged arrays keyed by trend address. Record i
        /// goes to row i + 7, matching the layout's rows. Only entries with bSet true are written,
        /// so missing records stay blank. Each array is indexed up to
        /// DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so a shorter array throws, and the public
        /// ExcelPrintData catches that and returns false.
        /// </summary>
        private void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            // row, col
            int row;
            string cellAddress = string.Empty;

            // row is a column here as well: datum holds temperature setting and datum + 1
            // temperature measure.
            row = datum;
            row++;

            LogValue[] lvs;
            int i;

            if (logValues.ContainsKey(213) == true) // Temper Setting
            {
                lvs = null;
                if (logValues.TryGetValue(213, out lvs) == true)
                {
                    if (lvs != null)
                    {
                        for (i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet == true)
                            {
                                // The setting column takes the record's guide value and the
                                // measure column its avg.
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cellAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[i].guide);

                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a local copy, so shifting it by two to the humidity pair leaves the
            // caller's value alone. row becomes the humidity measure column, original datum + 3.
            datum += 2;
            row = datum + 1;
            if (logValues.ContainsKey(214) == true) // Humi Setting
            {
                lvs = null;
                if (logValues.TryGetValue(214, out lvs) == true)
                {
                    if (lvs != null)
                    {
                        for (i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cellAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[i].guide);

                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }

            // Each later item moves one column right, from AI3 at original datum + 4 through MIX
            // humidity at datum + 11. These columns show only avg.
            row++;// 온도
            if (logValues.ContainsKey(222) == true) // Temper AI3
            {
                lvs = null;
                if (logValues.TryGetValue(222, out lvs) == true)
                {
                    if (lvs != null)
                    {
                        for (i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(223) == true) // AI4
            {
                lvs = null;
                if (logValues.TryGetValue(223, out lvs) == true)
                {
                    if (lvs != null)
                    {
                        for (i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }

            // 공조 OA 온도
            row++;
            if (logValues.ContainsKey(230) == true) // Temper OA
            {
                lvs = null;
                if (logValues.TryGetValue(230, out lvs) == true)
                {
                    if (lvs != null)
                    {
                        for (i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }

            // 공조 OA 습도
            row++;
            if (logValues.ContainsKey(231) == true) // Humi OA
            {
                lvs = null;
                if (logValues.TryGetValue(231, out lvs) == true)
                {
                    if (lvs != null)
                    {
                        for (i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }

            // 공조 EA 온도
            row++;
            if (logValues.ContainsKey(232) == true) // Temper EA
            {
                lvs = null;
                if (logValues.TryGetValue(232, out lvs) == true)
                {
                    if (lvs != null)
                    {
                        for (i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }

            // 공조 EA 습도
            row++;
            if (logValues.ContainsKey(233) == true) // Humi EA
            {
                lvs = null;
                if (logValues.TryGetValue(233, out lvs) == true)
                {
                    if (lvs != null)
                    {
                        for (i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }

            // 공조 MIX 온도
            row++;
            if (logValues.ContainsKey(234) == true) // Temper MIX
            {
                lvs = null;
                if (logValues.TryGetValue(234, out lvs) == true)
                {
                    if (lvs != null)
                    {
                        for (i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }

            // 공조 MIX 습도
            row++;
            if (logValues.ContainsKey(235) == true) // Humi MIX
            {
                lvs = null;
                if (logValues.TryGetValue(235, out lvs) == true)
                {
                    if (lvs != null)
                    {
                        for (i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Lists the ten trend item names in the order GetTrendDataItemAddress numbers them.
        /// Returns 10, or -1 when items is null. The list is cleared first, so earlier contents are
        /// replaced.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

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

        /// <summary>
        /// Maps a position in the GetTrendDataItems list to its trend address: 0→213, 1→214, 2→222,
        /// 3→223, and 4–9→230–235. Any other index, including a negative one, returns 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xffff;

            if(index == 0) // temper
            {
                address = 213;
            }
            else if(index == 1) // humi
            {
                address = 214;
            }
            else if(index == 2)   // ai3
            {
                address = 222;
            }
            else if (index == 3)    // ai4
            {
                address = 223;
            }
            else if (index == 4)    // 공조 OA 온도
            {
                address = 230;
            }
            else if (index == 5)    // 공조 OA 습도
            {
                address = 231;
            }
            else if (index == 6)    // 공조 EA 온도
            {
                address = 232;
            }
            else if (index == 7)    // 공조 EA 습도
            {
                address = 233;
            }
            else if (index == 8)    // 공조 MIX 온도
            {
                address = 234;
            }
            else if (index == 9)    // 공조 MIX 습도
            {
                address = 235;
            }

            return address;
        }


        /// <summary>
        /// Two requests per poll cycle; GetPollingData accepts indices 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;   // values, statusbit
        }


        /// <summary>
        /// Builds an 8-byte Modbus read request (function 0x03) for slave id. It holds the start
        /// register and the register count, each big-endian, then the CRC16 of the first six bytes.
        /// Index 0 reads 100 registers from 200, and index 1 reads 89 from 300. Any other index
        /// returns null. CheckRecvData expects the replies in this order.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if(index == 0)  // values
            {
                ushort crc;
                byte[] crc_bytes = null;

                // Byte 0 is the slave id and byte 1 the function code. Bytes 2–7 start at zero and
                // are filled below.
                byte[] buffer = new byte[8] { id, 0x03, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                // The variable crc holds the start register here, not a checksum; it is reused for
                // each 16-bit field in turn.
                crc = 200;
                crc_bytes = BitConverter.GetBytes(crc);
                // BitConverter.GetBytes uses machine byte order. On a little-endian machine index
                // 1 is the high byte, so 200 is written as 0x00 0xC8.
                buffer[2] = crc_bytes[1];
                buffer[3] = crc_bytes[0];

                // The register count 100 is written the same way, as 0x00 0x64.
                crc = 100;
                crc_bytes = BitConverter.GetBytes(crc);
                buffer[4] = crc_bytes[1];
                buffer[5] = crc_bytes[0];

                // The CRC covers bytes 0–5 only, so it must be computed after the address and
                // count are in place. Its index 1 byte goes into byte 6 and its index 0 byte into
                // byte 7.
                crc = CRC.GetCRC16(buffer, 6);
                crc_bytes = BitConverter.GetBytes(crc);
                buffer[6] = crc_bytes[1];
                buffer[7] = crc_bytes[0];

                return buffer;
            }
            else if(index == 1)     // Control bits
            {
                ushort crc;
                byte[] crc_bytes = null;

                byte[] buffer = new byte[8] { id, 0x03, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                // Second request: start register 300 (0x01 0x2C) and count 89 (0x00 0x59), same
                // layout and CRC steps.
                crc = 300;
                crc_bytes = BitConverter.GetBytes(crc);
                buffer[2] = crc_bytes[1];
                buffer[3] = crc_bytes[0];

                crc = 89;
                crc_bytes = BitConverter.GetBytes(crc);
                buffer[4] = crc_bytes[1];
                buffer[5] = crc_bytes[0];

                crc = CRC.GetCRC16(buffer, 6);
                crc_bytes = BitConverter.GetBytes(crc);
                buffer[6] = crc_bytes[1];
                buffer[7] = crc_bytes[0];

                return buffer;
            }

            return null;
        }


        /// <summary>
        /// Collects the two replies into the controller's data buffer and returns true only once
        /// the second has been stored. A reply to 100 registers is id, function, byte count, 200
        /// data bytes and 2 CRC bytes, 205 in all. A reply to 89 registers is 3 + 178 + 2 = 183.
        /// Only the lengths are checked here. A wrong length clears the buffer and returns false,
        /// so the next cycle starts again from the first reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // An empty buffer means the first reply is expected next.
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is stored from offset 0 with length 203: the 3 header bytes are
                // kept and the 2 trailing CRC bytes dropped. The method still returns false, since
                // half the data is missing.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Any non-empty buffer takes this path, so the next packet must be the 183-byte
                // second reply.
                if (length == 183)
                {
                    // Stored from offset 3 with length 180, skipping the header so the second
                    // block's bytes follow straight on from the first block's. The count runs to
                    // the end of the packet.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        // 로그프린트
        public int GetPrintPageWidth()
        {
            // Width of one printed block: 100 + 100 for the temperature and humidity pairs plus 8
            // × 50 for the single columns makes 600.
            return 600;
        }
        /// <summary>
        /// Prints one controller's log. It draws a 30-high title across the page width, a 20-high
        /// item header row, a 20-high setting/measure row, then the values from top downward.
        /// leftOffset advances by exactly the header column widths, so each PrintLogDataItem call
        /// lands under its own header. The true flag on 213 and 214 matches their two sub-columns.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int width = GetPrintPageWidth();

            // Title centered across the full 600 width, starting 70 units down.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;

            // Header columns start at leftOffset and their widths add up to GetPrintPageWidth().
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            // Sub-header row: setting and measure under each of the two pairs, and measure alone
            // under each single item.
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

            top += 20;
            // Every PrintLogDataItem call below uses the same top, the first value row under both
            // header rows.
            int measureTop = top;

            // Temper Setting
            PrintLogDataItem(g, 213, logValues, leftOffset, top, true, PageNo);

            // Humi Setting
            leftOffset += 100;
            // +100 because the temperature block spans two 50-wide sub-columns.
            PrintLogDataItem(g, 214, logValues, leftOffset, top, true, PageNo);

            // AI3 온도, 습도
            leftOffset += 100;
            PrintLogDataItem(g, 222, logValues, leftOffset, top, false, PageNo);

            // AI4 온도, 습도
            leftOffset += 50;
            // From AI4 on each step is 50, one sub-column per item.
            PrintLogDataItem(g, 223, logValues, leftOffset, top, false, PageNo);

            // 공조 OA 온도
            leftOffset += 50;
            PrintLogDataItem(g, 230, logValues, leftOffset, top, false, PageNo);

            // 공조 OA 습도
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, top, false, PageNo);

            // 공조 EA 온도
            leftOffset += 50;
            PrintLogDataItem(g, 232, logValues, leftOffset, top, false, PageNo);

            // 공조 EA 습도
            leftOffset += 50;
            PrintLogDataItem(g, 233, logValues, leftOffset, top, false, PageNo);

            // 공조 MIX 온도
            leftOffset += 50;
            PrintLogDataItem(g, 234, logValues, leftOffset, top, false, PageNo);

            // 공조 MIX 습도
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, top, false, PageNo);
        }


        /// <summary>
        /// Creates the detail view as DV_HVACDDC470V127_Pressure and calls InitializeUI before
        /// returning, so callers receive a view ready for use.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv = new DV_HVACDDC470V127_Pressure(controller, controller.Name);
            dv.InitializeUI();
            return dv;
        }

        /// <summary>
        /// List item with four value slots: a combined temperature/humidity label and the OA, EA
        /// and MIX temperature labels. Each starts with an initial text that
        /// UpdateUIForControllerItem overwrites when data arrives.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper_humi2"), "-0℃ / -0%",
                Res2Str("oa_temper"), "-0℃",
                Res2Str("ea_temper"), "-0℃",
                Res2Str("mix_temp"), "-0℃",
                4,
                false, false, false);
        }

        /// <summary>
        /// A missed reply only resets the list item through InitDataForNoReply; the controller is
        /// not touched here.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a received packet. Values are read through Util.CalAddress,
        /// scaled by 0.1 and shown with one decimal, so 235 gives "23.5℃". The OA, EA and MIX texts
        /// are refreshed even when hidden; only the IsShowValue flags follow the packet.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            int nValue;
            // packet[358] picks the pair shown: zero shows addresses 213 and 214, otherwise 220
            // and 221. Example: 235 and 450 give "23.5℃ / 45.0%".
            if (packet[358] == 0)       // 설정 온도
            {
                nValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", nValue * 0.1);

                nValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += string.Format(" / {0:F1}%", nValue * 0.1);
            }
            else                        // 측정 온도
            {
                nValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", nValue * 0.1);

                nValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += string.Format(" / {0:F1}%", nValue * 0.1);
            }

            // OA 온도
            nValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", nValue * 0.1);
            // Zero in packet[318] hides the OA value; packet[320] and packet[322] do the same
            // below for EA and MIX.
            if (packet[318] == 0)     // 사용안함
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            // EA 온도
            nValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", nValue * 0.1);
            if (packet[320] == 0)     // 사용안함
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            // MIX 온도
            nValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", nValue * 0.1);
            if (packet[322] == 0)     // 사용안함
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // Running and warning state are copied from the controller rather than read from this
            // packet, so they show whatever the controller last recorded.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Set to true on every update.
            item.IsConnected = true;
        }


        /// <summary>
        /// Floor plan drawing is passed entirely to the shared FPP_HVDDC478V127001 instance.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.FPP_HVDDC478V127001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region CONTROL_METHOD
        /// <summary>
        /// Power on/off goes through XProtocolManager.ChangeBit with address 248, the value 1, bRun
        /// and the Run/Stop texts. The localized run_handling text is passed as the label.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            // 전원 ON/OFF
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 248, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
