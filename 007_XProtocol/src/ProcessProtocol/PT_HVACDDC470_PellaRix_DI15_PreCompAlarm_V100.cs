/*
 * Builds two Modbus read requests (100 registers from 200 and 81 registers from 300), joins the
 * two replies into the controller's buffer, and from the decoded data derives running and alarm
 * state, trend samples, list-item text and change-log text. Trend handling follows a fixed cycle.
 * TrendDataLogging adds samples to ten slots, SummaryTrendData turns them into statistics under
 * addresses 213, 214, 230–235, 222 and 223 and then clears the buffer. The same ten addresses in
 * the same order drive the trend item list, the Excel daily block and the printed page. The Excel
 * and print layouts both show two paired setting/measure items followed by eight single measured
 * items. A single shared instance is reached through Instance().
 */
using Common;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Media;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Util;
using XProtocol.DetailView;
using XControls;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields of its own; every method works from the Controller, packet,
    /// dictionary or worksheet it is given.
    /// </summary>
    class PT_HVACDDC470_PellaRix_DI15_PreCompAlarm_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile, so a thread that sees a non-null value in the unlocked check also sees a fully
        /// constructed object.
        /// </summary>
        static volatile PT_HVACDDC470_PellaRix_DI15_PreCompAlarm_V100 _instance = null;
        static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking. The outer check skips the lock once the instance exists, and the
        /// inner check stops two first callers racing on the lock from each constructing one.
        /// </summary>
        public static PT_HVACDDC470_PellaRix_DI15_PreCompAlarm_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC470_PellaRix_DI15_PreCompAlarm_V100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the change-log line for a write of value to the register at address; itemName and
        /// itemUnit come from the caller. Each case either prints the number with its unit or swaps
        /// coded values for a resource label. An address with no case, or a coded value with no
        /// branch, leaves the result as the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string log = string.Empty;

            switch (address)
            {
                case 248: //OA
                case 249: //RA
                case 250: //EA
                case 251: //급기
                case 252: //배기
                case 253: //수액기액면
                case 258://OA습도범위
                case 375://OA습도오일셋
                    // For these addresses zero means off, so 0 prints the 'unused' label and any
                    // other value prints number and unit. For example, 35 with unit '%' gives
                    // '<name> <changed> : 35%'.
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 254://급기풍량그래프최소
                case 255://배기풍량그래프최소
                    // Here the off marker is -20.1 rather than 0. The test is exact double
                    // equality, so only a value equal to the literal -20.1 takes the 'unused'
                    // branch.
                    if (value == -20.1)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256://수평차압
                case 257://수직차압
                    // Same pattern as above, with -0.1 as the off marker for these two items.
                    if (value == -0.1)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 259://프리쿨링사용유무
                case 260://프리히팅사용유무
                case 261://가습사용유무
                case 262://제습사용유무
                case 263://프리홀딩 실별OA온도제어유무
                case 264://프리홀딩 실별OA습도제어유무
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
                case 306:
                case 307:
                case 312://D.R 기능 사용 유무
                case 313://에너지세이빙 사용유무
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
                case 371:
                case 372:
                case 374://강제냉방잠열가산
                case 377://HOA 습도
                case 378://HEA 습도
                    // Plain settings with no coded values. Any value, 0 included, prints as the
                    // number followed by the unit.
                    log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 265://냉각코일변
                    // 0 is off and 5 and 6 select the two proportional modes. Any other value is a
                    // step count printed with the 'step' label, so 3 prints '3' followed by that
                    // label.
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 266://온도 고장시 동작 설정 : 냉,난방 선택
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 267://습도 고장시 동작 설정 : 가습,제습 선택
                    // Same scheme as 265, but the proportional codes are 6 and 7, so 5 prints here
                    // as a step count.
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 268://풍량측정시 동작 설정:냉,난방,가습,제습 선택
                    // Proportional codes are 3 and 4 here. Every other nonzero value prints only
                    // the 'step' label, without the number.
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == 3)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                case 325://HCT,HHE,HHU,HHD제어URA
                case 326://HCT,HHE,HHU,HHD제어UEA
                case 327://HCT,HHE,HHU,HHD제어UAA
                case 328://HCT,HHE,HHU,HHD제어USA
                    // Codes 0–11 each map to a mode label or a fixed air/fan position text. A
                    // value above 11 matches no branch and leaves log empty.
                    if(value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        log = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        log = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        log = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        log = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if(value == 9)
                        log = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    else if (value == 10)
                        log = string.Format("{0} {1} : S/Fan", itemName, Res2Str("changed"));
                    else if (value == 11)
                        log = string.Format("{0} {1} : R/Fan", itemName, Res2Str("changed"));
                    break;
                case 337://HCT,HHE,HHU제어URA 수위센서 or 드레인 액면제어
                    // Two-way choice: 0 prints the 'wl' label, any other value the 'dehumi' label.
                    if(value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 339://분배기 냉각 코일 제어 방식
                case 340://분배기 난방 코일 제어 방식
                case 341://분배기 가습 제어 방식
                    // 0 selects the sequential switching label and any nonzero value the integral
                    // shift label.
                    if(value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 269://외기냉방
                case 351://가변 펄스형 EVR-A2
                case 352://가변 펄스형 EVR-R2
                case 353://가변 펄스형 EVR-U2
                case 354://가변 펄스형 EVR-S2
                case 355://가변 펄스형 EVR-Mix2
                case 362://폭기운전
                    // Only 0 and 1 produce text; any other value leaves log empty.
                    if (value == 0)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 373://HOA 드라이브 유닛 종류
                    // 0 prints the fixed model text and any other value prints 'AI'.
                    if(value == 0)
                        log = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else
                        log = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;
                case 376:
                    // How value is read depends on recent_data[66], the last polled state of
                    // another setting. With 1, codes 1–4 are steps and 5/6 are the proportional
                    // modes. With 2, codes 1–5 are steps and 6/7 are proportional. Any other
                    // recent_data[66], or a code outside those ranges, returns an empty string.
                    // The step branches format fixed Korean text instead of Res2Str.
                    if(controller.recent_data[66] == 1)
                    {
                        if (value == 0)
                            log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            log = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            log = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            log = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            log = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6)
                            log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else if(controller.recent_data[66] == 2)
                    {
                        // Compared with the branch above, the extra step code 5 moves the
                        // proportional codes up by one.
                        if (value == 0)
                            log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            log = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            log = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            log = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            log = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            log = string.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6)
                            log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7)
                            log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
            }

            return log;
        }

        /// <summary>
        /// Rebuilds items with one entry per set alarm bit and returns how many were added, or -1
        /// when items is null. Each bit has a fixed key from 0 to 29, so the Clear beforehand is
        /// what keeps Add from throwing when the same dictionary is reused.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Register 245: keys 0–6 come from bits of the byte at address+1, and keys 7–14 come
            // from the byte at address.
            int address = CalAddress.mGetConverterAddressPos(245);
            if ((data[address + 1] & 0x01) > 0)
                items.Add(0, Res2Str("sa_fan"));
            if ((data[address + 1] & 0x02) > 0)
                items.Add(1, Res2Str("ra_fan"));
            if ((data[address + 1] & 0x04) > 0)
                items.Add(2, Res2Str("pre_comp_system"));
            if ((data[address + 1] & 0x10) > 0)
                items.Add(3, Res2Str("control_temper_sensor"));
            if ((data[address + 1] & 0x20) > 0)
                items.Add(4, Res2Str("control_humi_sensor"));
            if ((data[address + 1] & 0x40) > 0)
                items.Add(5, Res2Str("monitoring_temper"));
            if ((data[address + 1] & 0x80) > 0)
                items.Add(6, Res2Str("monitoring_humi"));
            if ((data[address] & 0x01) > 0)
                items.Add(7, Res2Str("temper_sensor_alarm"));
            if ((data[address] & 0x02) > 0)
                items.Add(8, Res2Str("humi_sensor_alarm"));
            if ((data[address] & 0x04) > 0)
                items.Add(9, Res2Str("comp1_alarm"));
            if ((data[address] & 0x08) > 0)
                items.Add(10, Res2Str("comp2_alarm"));
            if ((data[address] & 0x10) > 0)
                items.Add(11, Res2Str("comp3_alarm"));
            if ((data[address] & 0x20) > 0)
                items.Add(12, Res2Str("comp4_alarm"));
            if ((data[address] & 0x40) > 0)
                items.Add(13, Res2Str("heater_alarm"));
            if ((data[address] & 0x80) > 0)
                items.Add(14, Res2Str("humidifier_alarm"));

            // Register 246 continues the numbering from key 15, again testing the byte at
            // address+1 first. For example, 0x09 in that byte adds key 15 (bit 0x01) and key 18
            // (bit 0x08).
            address = CalAddress.mGetConverterAddressPos(246);
            if ((data[address + 1] & 0x01) > 0)
                items.Add(15, Res2Str("wl"));
            if ((data[address + 1] & 0x02) > 0)
                items.Add(16, Res2Str("water_level_meter_check"));
            if ((data[address + 1] & 0x04) > 0)
                items.Add(17, Res2Str("low_water_level"));
            if ((data[address + 1] & 0x08) > 0)
                items.Add(18, Res2Str("alarm_low_temper"));
            if ((data[address + 1] & 0x10) > 0)
                items.Add(19, Res2Str("alarm_high_temper"));
            if ((data[address + 1] & 0x20) > 0)
                items.Add(20, Res2Str("low_humi_alarm"));
            if ((data[address + 1] & 0x40) > 0)
                items.Add(21, Res2Str("high_humi_alarm"));
            if ((data[address + 1] & 0x80) > 0)
                items.Add(22, Res2Str("water_supply_alarm"));
            if ((data[address] & 0x01) > 0)
                items.Add(23, Res2Str("dp_alarm"));

            if ((data[address] & 0x04) > 0)
                items.Add(24, Res2Str("oa_temper_sensor"));
            if ((data[address] & 0x08) > 0)
                items.Add(25, Res2Str("oa_humi_sensor"));
            if ((data[address] & 0x10) > 0)
                items.Add(26, Res2Str("ea_temper_sensor"));
            if ((data[address] & 0x20) > 0)
                items.Add(27, Res2Str("ea_humi_sensor"));
            if ((data[address] & 0x40) > 0)
                items.Add(28, Res2Str("mix_temp_sensor"));
            if ((data[address] & 0x80) > 0)
                items.Add(29, Res2Str("mix_humi_sensor"));

            // The count equals the number of tested bits that were set, since each adds exactly
            // one key.
            return items.Count();
        }

        /// <summary>
        /// Running is bit 0x01 of the byte at address+1 of register 244, the register RunControl
        /// writes. data must be laid out so that CalAddress positions index into it.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(244);
            if ((data[address + 1] & 0x01) > 0)
                return true;
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(245);
            // Any nonzero byte among the four consecutive bytes starting at register 245's
            // position counts as a warning. No per-bit labels are consulted here, unlike
            // CheckWarningData.
            if ((data[address] > 0) || (data[address + 1] > 0) || (data[address + 2] > 0) || (data[address + 3] > 0))
                return true;
            return false;
        }

        /// <summary>
        /// Adds one sample per call, scaled by 0.1, to each of ten trend slots. Slots 0 and 1
        /// always accumulate. Slot pairs 2–3, 4–5, 6–7 and 8–9 accumulate only while their enable
        /// flag in recent_data is nonzero, and are reset with InitTrend otherwise.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Index 173 sits 200 below register 373, which UpdateUIForControllerItem reads as the
            // same switch. When it is set, slots 0/1 take indices 20/21; otherwise they take
            // 13/14.
            bool isCloudUsed = controller.recent_data[173] > 0;

            if (isCloudUsed)
            {
                AccumTrend(controller, 20, 0.1, 0);
                AccumTrend(controller, 21, 0.1, 1);
            }
            else
            {
                AccumTrend(controller, 13, 0.1, 0);
                AccumTrend(controller, 14, 0.1, 1);
            }

            // Slots 2/3 follow the flag at index 153, 4/5 the flag at 154 and 6/7 the flag at 155.
            // These sit 200 below registers 353–355, which control value visibility in
            // UpdateUIForControllerItem.
            if (controller.recent_data[153] > 0)
            {
                //OA 온도
                AccumTrend(controller, 30, 0.1, 2);
                //OA 습도
                AccumTrend(controller, 31, 0.1, 3);
            }
            else
            {
                InitTrend(controller, 2);
                InitTrend(controller, 3);
            }

            if (controller.recent_data[154] > 0)
            {
                //EA 온도
                AccumTrend(controller, 32, 0.1, 4);
                //EA 습도
                AccumTrend(controller, 33, 0.1, 5);
            }
            else
            {
                InitTrend(controller, 4);
                InitTrend(controller, 5);
            }

            if (controller.recent_data[155] > 0)
            {
                //MIX 온도
                AccumTrend(controller, 34, 0.1, 6);
                //MIX 습도
                AccumTrend(controller, 35, 0.1, 7);
            }
            else
            {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }

            // Slots 8/9 are gated by index 151 instead.
            if (controller.recent_data[151] > 0)
            {
                AccumTrend(controller, 22, 0.1, 8);
                AccumTrend(controller, 23, 0.1, 9);
            }
            else
            {
                InitTrend(controller, 8);
                InitTrend(controller, 9);
            }
        }

        /// <summary>
        /// Computes statistics for each slot in the same order TrendDataLogging fills them, storing
        /// each under its address. Only the two paired items get a reference value and the true
        /// flag. That value is the setpoint from recent_data[59] or [60] scaled by 0.1, so raw 235
        /// becomes 23.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems summaryItems = new TrendLogItems(controller);

            StatTrendData(controller, summaryItems, 213, 0, 1, controller.recent_data[59] * 0.1, true);
            StatTrendData(controller, summaryItems, 214, 1, 1, controller.recent_data[60] * 0.1, true);

            StatTrendData(controller, summaryItems, 230, 2, 1, 0, false);
            StatTrendData(controller, summaryItems, 231, 3, 1, 0, false);
            StatTrendData(controller, summaryItems, 232, 4, 1, 0, false);
            StatTrendData(controller, summaryItems, 233, 5, 1, 0, false);
            StatTrendData(controller, summaryItems, 234, 6, 1, 0, false);
            StatTrendData(controller, summaryItems, 235, 7, 1, 0, false);
            StatTrendData(controller, summaryItems, 222, 8, 1, 0, false);
            StatTrendData(controller, summaryItems, 223, 9, 1, 0, false);

            // The buffer clear and the new start time come after the statistics, so each call
            // closes one logging period and must follow the samples it summarizes.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return summaryItems;
        }

        /// <summary>
        /// Writes one controller's 12-column block of the daily sheet starting at column datum,
        /// then advances datum so the next controller's block follows on the right. Any exception
        /// returns false with datum left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // 12 equals 2*6, the block width laid out by ExcelBaseLayoutForDaily.
                datum += 12;
            }
            catch { return false; }
            return true;
        }

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;
            Common.ExcelDraw.ExcelTrendGroup trendGroup;

            // Ten entries in trend-slot order. The first two group a setting series and a measured
            // series for one address; the other eight are single series with a fixed width.
            Common.ExcelDraw.ExcelTrenditems[] items =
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
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 230) {horizontalWidth = 10.0},
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 231) {horizontalWidth = 10.0},
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 232) {horizontalWidth = 10.0},
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 233) {horizontalWidth = 10.0},
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 234) {horizontalWidth = 10.0},
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 235) {horizontalWidth = 10.0},
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper"), 222) {horizontalWidth = 10.0},
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_humi"), 223) {horizontalWidth = 10.0}
                };
            trendGroup = new Common.ExcelDraw.ExcelTrendGroup(name, items);

            return trendGroup;
        }

        /// <summary>
        /// EPPlus GetAddress takes row before column, so datum is a column index here. Row 4 holds
        /// the controller name merged over columns datum to datum+11, row 5 the item labels, row 6
        /// the setting/measure sub-labels, and rows from 7 on the records. The width 2*6 = 12 is
        /// two two-column items plus eight one-column items.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int fromRow = datum;

            string addressCell = string.Empty;
            // Last column of the block, datum+11.
            int toRow = datum + (2 * 6) - 1;
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, toRow);
            ws.Cells[addressCell].Merge = true;
            SetExcelText(ws, addressCell, 10.0f, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            fromRow = datum;
            fromRow += 1;
            // The temperature label is merged over row 5 columns datum and datum+1, above its
            // setting and measure columns.
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, fromRow);
            ws.Cells[addressCell].Merge = true;
            SetExcelText(ws, addressCell, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            // fromRow holds a column here. It is read as datum+2 for the start and then advanced
            // to datum+3 for the end within one argument list; C# evaluates arguments left to
            // right, so the order of these two arguments matters.
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, fromRow + 1, 5, fromRow += 2);
            ws.Cells[addressCell].Merge = true;
            SetExcelText(ws, addressCell, 10.0f, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));

            // From here each single item merges rows 5 and 6 of one column, moving one column
            // right per item, from datum+4 through datum+11.
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, fromRow + 1, 6, fromRow += 1);
            ws.Cells[addressCell].Merge = true;
            SetExcelText(ws, addressCell, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, fromRow + 1, 6, fromRow += 1);
            ws.Cells[addressCell].Merge = true;
            SetExcelText(ws, addressCell, 10.0f, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, fromRow + 1, 6, fromRow += 1);
            ws.Cells[addressCell].Merge = true;
            SetExcelText(ws, addressCell, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ea_temper"));
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, fromRow + 1, 6, fromRow += 1);
            ws.Cells[addressCell].Merge = true;
            SetExcelText(ws, addressCell, 10.0f, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, fromRow + 1, 6, fromRow += 1);
            ws.Cells[addressCell].Merge = true;
            SetExcelText(ws, addressCell, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mix_temp"));
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, fromRow + 1, 6, fromRow += 1);
            ws.Cells[addressCell].Merge = true;
            SetExcelText(ws, addressCell, 10.0f, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mix_humi"));
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, fromRow + 1, 6, fromRow += 1);
            ws.Cells[addressCell].Merge = true;
            SetExcelText(ws, addressCell, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, fromRow + 1, 6, fromRow += 1);
            ws.Cells[addressCell].Merge = true;
            SetExcelText(ws, addressCell, 10.0f, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("monitoring_humi"));

            // Row 6 sub-labels for the four paired columns datum to datum+3. The variable row
            // holds the column index, which is why ws.Column(row) sets the width of each of those
            // columns.
            int row = datum;
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, addressCell, 9.0f, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, addressCell, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, addressCell, 9.0f, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, addressCell, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            toRow = datum + (2 * 6) - 1;
            // Outer border around the block from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT
            // across its 12 columns, given by its four corner cells.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, toRow), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, toRow), OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            
            toRow = datum + (2 * 6) - 1;
            // Top and bottom lines on row 5 across the block separate the item labels from the
            // name row and the sub-label row.
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, toRow);
            ws.Cells[addressCell].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addressCell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            toRow = datum;
            toRow += (2 * 6) - 1;
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, toRow);
            ws.Cells[addressCell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            fromRow = datum + 1;
            // Dotted vertical line at column datum+1, between temperature setting and measure,
            // from row 6 down to the last record row.
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(6, fromRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, fromRow);
            ws.Cells[addressCell].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            fromRow = datum + 2;
            // Thin vertical separators between items. The humidity pair datum+2 to datum+3 gets
            // both sides, then columns datum+5, +7 and +9 get both sides and datum+11 only its
            // left, so neighbouring single columns share these lines.
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, fromRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, fromRow += 1);
            ws.Cells[addressCell].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addressCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            fromRow += 2;
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, fromRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, fromRow);
            ws.Cells[addressCell].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addressCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            fromRow += 2;
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, fromRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, fromRow);
            ws.Cells[addressCell].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addressCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            fromRow += 2;
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, fromRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, fromRow);
            ws.Cells[addressCell].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addressCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            fromRow += 2;
            addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, fromRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, fromRow);
            ws.Cells[addressCell].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            toRow = datum + (2 * 6) - 1;
            // Dotted rule under each record row except the last, covering rows 7 to 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT; the outer border closes the bottom.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addressCell = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, datum, 7 + i, toRow);
                ws.Cells[addressCell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows of the block. The column advances by 2 after each paired item and
        /// by 1 after each single item, matching the header columns from ExcelBaseLayoutForDaily.
        /// The true flag marks the two addresses that have a setting column.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int fromRow = datum;

            ExcelPrintLogValues(ws, logValues, 213, fromRow, true);
            fromRow += 2;
            ExcelPrintLogValues(ws, logValues, 214, fromRow, true);
            fromRow += 2;
            ExcelPrintLogValues(ws, logValues, 230, fromRow, false);
            fromRow += 1;
            ExcelPrintLogValues(ws, logValues, 231, fromRow, false);
            fromRow += 1;
            ExcelPrintLogValues(ws, logValues, 232, fromRow, false);
            fromRow += 1;
            ExcelPrintLogValues(ws, logValues, 233, fromRow, false);
            fromRow += 1;
            ExcelPrintLogValues(ws, logValues, 234, fromRow, false);
            fromRow += 1;
            ExcelPrintLogValues(ws, logValues, 235, fromRow, false);
            fromRow += 1;
            ExcelPrintLogValues(ws, logValues, 222, fromRow, false);
            fromRow += 1;
            ExcelPrintLogValues(ws, logValues, 223, fromRow, false);
        }

        /// <summary>
        /// Fills items with the ten display names in slot order and returns 10, or -1 when items is
        /// null. Position i matches GetTrendDataItemAddress(i).
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));
            items.Add(Res2Str("monitoring_temper"));
            items.Add(Res2Str("monitoring_humi"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index outside 0–9.
            ushort add = 65535;

            if (index == 0)
                add = 213;
            else if (index == 1)
                add = 214;
            else if (index == 2)
                add = 230;
            else if (index == 3)
                add = 231;
            else if (index == 4)
                add = 232;
            else if (index == 5)
                add = 233;
            else if (index == 6)
                add = 234;
            else if (index == 7)
                add = 235;
            else if (index == 8)
                add = 222;
            else if (index == 9)
                add = 223;

            return add;
        }

        /// <summary>
        /// Number of request frames per poll cycle; GetPollingData builds frames for indices 0 and
        /// 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read request (function 3): slave id, function code, then
        /// start register and register count each high byte first, then a CRC-16 of the first six
        /// bytes. Index 0 reads 100 registers from 200 and index 1 reads 81 registers from 300; any
        /// other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 val;
            byte[] val_byte;
            if (index == 0)
            {
                byte[] data = new byte[8];
                data[0] = id;
                data[1] = 3;
                val = 200;
                // BitConverter.GetBytes is little-endian on common hosts, so element 1 is the high
                // byte. Writing it first yields 0x00 0xC8 for 200.
                val_byte = BitConverter.GetBytes(val);
                data[2] = val_byte[1];
                data[3] = val_byte[0];
                val = 100;
                val_byte = BitConverter.GetBytes(val);
                data[4] = val_byte[1];
                data[5] = val_byte[0];
                // The CRC covers bytes 0–5 and is stored in the same element order as the fields
                // above.
                val = CRC.GetCRC16(data, 6);
                val_byte = BitConverter.GetBytes(val);
                data[6] = val_byte[1];
                data[7] = val_byte[0];
                return data;
            }
            else if (index == 1)
            {
                byte[] data = new byte[8];
                data[0] = id;
                data[1] = 3;
                val = 300;
                val_byte = BitConverter.GetBytes(val);
                data[2] = val_byte[1];
                data[3] = val_byte[0];
                // 81 registers span 300 through 380, so register 373 read by
                // UpdateUIForControllerItem falls inside this block.
                val = 81;
                val_byte = BitConverter.GetBytes(val);
                data[4] = val_byte[1];
                data[5] = val_byte[0];
                val = CRC.GetCRC16(data, 6);
                val_byte = BitConverter.GetBytes(val);
                data[6] = val_byte[1];
                data[7] = val_byte[0];
                return data;
            }
            return null;
        }

        /// <summary>
        /// Joins the two replies in the controller buffer and returns true only when the second one
        /// completes the set. A function-3 reply is 3 header bytes, 2 bytes per register and a
        /// 2-byte CRC: 3 + 100*2 + 2 = 205 for the first request and 3 + 81*2 + 2 = 167 for the
        /// second. A wrong length at either stage clears the buffer, so the replies must arrive in
        /// request order.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // First reply: passes offset 0 and length−2, which is 203.
                if (length == 205)
                    controller.BufferingData(packet, 0, (length - 2));
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 167)
                {
                    // Second reply: passes offset 3, past this reply's header, and length−3, which
                    // is 164.
                    controller.BufferingData(packet, 3, (length - 3));
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }

        /// <summary>
        /// 600 is the width of the printed columns: 2 paired items of 100 plus 8 single items of
        /// 50.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 600;
        }

        /// <summary>
        /// Draws one page: the controller name row (30 high), the item label row and the
        /// setting/measure sub-label row (20 each), then the values. A paired item is 100 wide,
        /// split into two 50-wide sub-columns, and a single item is 50 wide, so the k-th single
        /// item (k from 0) starts at leftOffset + 200 + 50*k.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, System.Collections.Generic.Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int beginTop = 70;
            int beginWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, beginTop, beginWidth, 30, mSFAlignmentCenter);
            beginTop += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, beginTop, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, beginTop, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + (100 * 2), beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + (100 * 2 + 50), beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + (100 * 2 + 50 * 2), beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + (100 * 2 + 50 * 3), beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + (100 * 2 + 50 * 4), beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + (100 * 2 + 50 * 5), beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper"), g, mNormalFont, leftOffset + (100 * 2 + 50 * 6), beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_humi"), g, mNormalFont, leftOffset + (100 * 2 + 50 * 7), beginTop, 50, 20, mSFAlignmentCenter);

            beginTop += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (100 * 2), beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (100 * 2 + 50), beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (100 * 2 + 50 * 2), beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (100 * 2 + 50 * 3), beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (100 * 2 + 50 * 4), beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (100 * 2 + 50 * 5), beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (100 * 2 + 50 * 6), beginTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (100 * 2 + 50 * 7), beginTop, 50, 20, mSFAlignmentCenter);

            // Values start at 70 + 30 + 20 + 20 = 140 from the top.
            beginTop += 20;
            int top = beginTop;

            // leftOffset moves by 100 after each paired item and by 50 after each single one,
            // keeping each value column under the headers drawn above.
            PrintLogDataItem(g, 213, logValues, leftOffset, beginTop, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 214, logValues, leftOffset, beginTop, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 230, logValues, leftOffset, beginTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, beginTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 232, logValues, leftOffset, beginTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 233, logValues, leftOffset, beginTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 234, logValues, leftOffset, beginTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, beginTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, beginTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, beginTop, false, PageNo);
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers receive a view that is
            // already built.
            BaseDetailView bdv = new DV_HVACDDC470_PellaRix_DI15_PreCompAlarm_V100(controller);
            bdv.InitializeUI();
            return bdv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Four display values (the count 4) with initial texts that UpdateUIForControllerItem
            // overwrites when a packet arrives.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper_humi2"), "-0℃ / -0%",
                Res2Str("oa_temper"), "-0℃",
                Res2Str("ea_temper"), "-0℃",
                Res2Str("mix_temp"), "-0℃",
                4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resets the item's shown data through ControllerItem when the controller gave no
            // reply.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from the raw packet. Each value is a signed 16-bit register
        /// scaled by 0.1 and shown with one decimal: raw 235 gives '23.5℃' and raw -12 gives
        /// '-1.2℃'.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] bytedata = new byte[2];
            Int16 val;

            // The cloud flag at register 373 switches the first value between registers 220/221
            // and 213/214, as TrendDataLogging does for slots 0 and 1.
            bool IsCloudUsed = (CalAddress.mGetConverterAddrToInt16(packet, 373) > 0);

            if (IsCloudUsed)
            {
                val = CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", val * 0.1);
                val = CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += string.Format(" / {0:F1}%", val * 0.1);
            }
            else
            {
                val = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", val * 0.1);
                val = CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += string.Format(" / {0:F1}%", val * 0.1);
            }

            val = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", val * 0.1);
            // Values 2–4 are shown only while registers 353, 354 and 355, read with their high bit
            // ignored, are nonzero. The text itself is updated either way.
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353) == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            val = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", val * 0.1);
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            val = CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", val * 0.1);
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // Running and warning state come from the controller rather than this packet. Reaching
            // this method means a reply was handled, so IsConnected is set.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the FPP_HVACDDC470_V146 singleton with the same
            // packet.
            FPP_HVACDDC470_V146.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes through XProtocolManager to register 244, the register whose bit 0x01
            // CheckControllerIsRunning reads. 'Run' and 'Stop' are the texts passed for the two
            // states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;

            // Six values written from register 200 in this order: hour, minute, second, day,
            // month, and year minus 2000, which is two digits for years 2000 to 2099.
            int[] array = { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 };
            // GetFC16Packet builds the multi-register write; a null result means nothing is sent.
            byte[] packet = GetFC16Packet(controller.ID, 200, array);
            if (packet == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
    }
}
