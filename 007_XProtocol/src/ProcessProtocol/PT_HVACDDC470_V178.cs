/*
 * Handles one controller type over a Modbus RTU-style serial link. It builds the two read
 * requests, puts their replies back together, decodes the run and alarm bits, and turns register
 * values into log text, trend samples, Excel sheets, printed pages and list-item text. In a poll
 * cycle, GetPollingData builds requests 0 and 1, and CheckRecvData buffers the 205-byte and
 * 167-byte replies in that order, returning true once both are in. TrendDataLogging adds samples
 * to fourteen slots, and SummaryTrendData collects them and then clears the buffer. The same
 * fourteen-item order (addresses 213, 214, 230–235, 222, 223 and 254–257) is repeated in the trend
 * list, the address lookup, the Excel template, the daily sheet layout and writer, and the printed
 * page, so adding or moving an item means changing all of them together. Run/stop and clock
 * commands are sent through XProtocolManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Common;
using Common.ExcelDraw;
using Util;
using XControls;
using XLanguage;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.DetailView;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// One shared instance per process, reached through Instance(). The class declares no
    /// per-controller fields of its own, so every method works only from the Controller, packet,
    /// worksheet or log it is given.
    /// </summary>
    class PT_HVACDDC470_V178 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile stops the unlocked null check in Instance() from seeing an object that is only
        /// partly constructed.
        /// </summary>
        static private volatile PT_HVACDDC470_V178 _instance = null;
        /// <summary>
        /// Lock object used only while the single instance is being created.
        /// </summary>
        static private object syncRoot = new object();
        public static PT_HVACDDC470_V178 Instance()
        {
            // Double-checked locking: this outer check skips the lock once the instance exists,
            // and the inner check under the lock stops two threads that both saw null from each
            // creating an instance.
            if (null == _instance)
            {
                lock (syncRoot)
                {
                    if (null == _instance)
                        _instance = new PT_HVACDDC470_V178();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the change-log line for a write of value to register address. Most lines read
        /// "&lt;item&gt; &lt;changed&gt; : &lt;text&gt;", where text is the value plus its unit, a
        /// localized word, or a fixed tag. Addresses that are not listed, and values a case has no
        /// branch for, leave log as the empty string, so the caller gets "" rather than an
        /// exception.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string log = string.Empty;
            switch (address)
            {
                // For these settings a value of 0 means the function is off, so 0 prints the
                // unused word instead of "0" plus the unit. For example, value 3.5 with unit "%"
                // gives "<item> <changed> : 3.5%".
                case 248:   // primary_return_ctrl +
                case 249:   // primary_return_ctrl -
                case 250:   // s_fan_ctrl +
                case 251:   // s_fan_ctrl -
                case 252:   // r_fan_ctrl +
                case 253:   // r_fan_ctrl -
                case 258:   // water_tank_up
                case 375:	// supply_press_set
                    if (value == 0.0) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 254:   // control_temper_high
                case 255:   // control_temper_low
                    // This pair uses -20.1 as its off marker instead of 0, so 0.0 prints as a real
                    // temperature. The test is exact double equality. The raw register value -201
                    // checked in TrendDataLogging corresponds to -20.1 after the 0.1 scale.
                    if (value == -20.1) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:   // control_humi_high
                case 257:   // control_humi_low
                    // The humidity limits use -0.1 as their off marker. The raw -1 checked in
                    // TrendDataLogging matches it after scaling by 0.1.
                    if (value == -0.1) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Plain numeric settings with no off state: every value prints as the value
                // followed by itemUnit, so 1.5 with "℃" gives "1.5℃".
                case 259:   // control_interval
                case 260:   // monitoring_high_temper
                case 261:   // monitoring_low_temper
                case 262:   // monitoring_high_humi
                case 263:   // monitoring_low_humi
                case 264:   // monitoring_timeout
                case 271:   // sensor_ctl_temper
                case 272:   // sensor_ctl_humi
                case 294:   // comp1_operation_interval
                case 295:   // comp2_operation_interval
                case 296:   // comp3_operation_interval
                case 297:   // comp4_operation_interval
                case 298:   // comp1_operation_time_limit
                case 299:   // comp2_operation_time_limit
                case 300:   // comp3_operation_time_limit
                case 301:   // comp4_operation_time_limit
                case 302:   // comp_stop_renew_interval
                case 303:   // cooling_on_temper
                case 306:   // heater1_operation_interval
                case 307:   // heater2_operation_interval
                case 312:   // humidifer1_operation_interval
                case 313:   // humidifer2_operation_interval
                case 329:   // oa_temp_offset
                case 330:   // oa_humi_offset
                case 331:   // ea_temp_offset
                case 332:   // ea_humi_offset
                case 333:   // mix_temp_offset
                case 334:   // mix_humi_offset
                case 335:   // sa_press_offset
                case 336:   // ra_press_offset
                case 345:   // primary_return_min
                case 346:   // primary_return_max
                case 347:   // s_fan_min
                case 348:   // s_fan_max
                case 356:   // rated_amp_comp1
                case 357:   // rated_amp_comp2
                case 358:   // rated_amp_comp3
                case 359:   // rated_amp_comp4
                case 360:   // comp1_amp_offset
                case 361:   // comp2_amp_offset
                case 365:   // compressor_emer_temper
                case 366:   // comp_emer_recover_temper
                case 367:   // heater1_amp_offset
                case 368:   // heater2_amp_offset
                case 371:   // humidifer1_amp_off
                case 372:   // humidifer2_amp_off
                case 374:   // water_tank_down
                case 377:   // oa_press_offset
                case 378:   // ea_press_offset
                    log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Control-type code: 0 is off, and 5 and 6 name the two proportional modes. Any
                // other code prints as its number followed by the step word, so 3 gives "3" plus
                // the step text.
                case 265:   // dehumi_ctrl_type
                    if (value == 0) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Only 0 and 1 are told apart here; every other value, not just 2, prints as
                // heating.
                case 266:   // wl_ctrl_type
                    if (value == 0) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)  log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Same scheme as 265, but the proportional codes move up by one to 6 and 7, so 5
                // prints as a step number here.
                case 267:   // humi_ctrl_type
                    if (value == 0) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)  log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // The proportional codes are 3 and 4 here. Unlike 265 and 267, every other nonzero
                // code prints only the step word, without the number.
                case 268:   // temper_ctrl_type
                    if (value == 0) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)  log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                // Chooses what each of the four assignable inputs is used for. Codes 0–11 map to a
                // localized word or a fixed short tag; codes above 11 match no branch and leave
                // log empty.
                case 325:   // oa_use_type1
                case 326:   // oa_use_type2
                case 327:   // oa_use_type3
                case 328:   // oa_use_type4
                    if (value == 0) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)  log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5) log = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6) log = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7) log = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8) log = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9) log = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    else if (value == 10) log = string.Format("{0} {1} : S/Fan", itemName, Res2Str("changed"));
                    else if (value == 11) log = string.Format("{0} {1} : R/Fan", itemName, Res2Str("changed"));
                    break;
                // Two-way switch: 0 selects the first mode and any nonzero value selects the
                // other.
                case 337:   // wl/dehumi_mode
                    if (value == 0) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                // Three registers share the same two-way pattern: 0 against anything else.
                case 339:   // temperature_ctrl_mode
                case 340:   // humidity_ctrl_mode
                case 341:   // high_temp_humi_ctrl
                    if (value == 0) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // Enable flags: only 0 and 1 produce text, and any other value returns an empty
                // string.
                case 269:   // monitoring_dpa1_use
                case 270:   // monitoring_dpa2_use
                case 351:   // comp1_cirt_use
                case 352:   // comp2_cirt_use
                case 353:   // comp3_cirt_use
                case 354:   // comp4_cirt_use
                case 355:   // comp5_cirt_use
                    if (value == 0) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Sensor-source selector: 0 prints a fixed model tag and anything else prints
                // "AI". UpdateUIForControllerItem reads this same address 373 to choose which
                // register pair is shown as the main reading.
                case 373:
                    if (value == 0) log = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else log = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;
                // What each code means depends on another live value, recent_data[66]. When it is
                // 1, the codes run 0–6, with the proportional modes at 5 and 6. When it is 2, the
                // codes run 0–7, with a fifth step added and the proportional modes moved to 6 and
                // 7. Any other recent_data[66], or a code outside its range, leaves log empty. The
                // step branches use fixed literal text instead of Res2Str, so they print the same
                // whatever the language resource.
                case 376:   // temper/humi/comp_ctrl_mode
                    if (controller.recent_data[66] == 1)
                    {
                        if (value == 0) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) log = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2) log = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3) log = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4) log = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else if (controller.recent_data[66] == 2)
                    {
                        if (value == 0) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) log = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2) log = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3) log = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4) log = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5) log = string.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7) log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
            }

            // Empty when no case or branch matched.
            return log;
        }

        /// <summary>
        /// Fills items with the active alarms, each keyed by a fixed slot number from 0 to 28 with
        /// a localized name, and returns how many were found, or -1 when items is null. Each alarm
        /// is one bit of the words at addresses 245 and 246. Their byte positions in data come from
        /// CalAddress.mGetConverterAddressPos, and data must extend at least one byte past each
        /// position.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (null == items) return -1;
            // Clearing first matters: Add throws on a duplicate key, and every call reuses keys
            // 0–28.
            items.Clear();

            // mGetConverterAddressPos turns register 245 into its byte position in data; the two
            // bytes at that position are then tested bit by bit.
            int i = CalAddress.mGetConverterAddressPos(245);
            // Byte i+1 is tested before byte i, so keys 0–5 come from byte i+1 and keys 6–13 from
            // byte i. Bits 0x04 and 0x08 of byte i+1 are never tested and produce no entry.
            if ((data[i + 1] & 0x01) > 0) items.Add((int)0, Res2Str("sa_fan"));
            if ((data[i + 1] & 0x02) > 0) items.Add((int)1, Res2Str("ra_fan"));
            if ((data[i + 1] & 0x10) > 0) items.Add((int)2, Res2Str("control_temper_sensor"));
            if ((data[i + 1] & 0x20) > 0) items.Add((int)3, Res2Str("control_humi_sensor"));
            if ((data[i + 1] & 0x40) > 0) items.Add((int)4, Res2Str("monitoring_temper"));
            if ((data[i + 1] & 0x80) > 0) items.Add((int)5, Res2Str("monitoring_humi"));
            if ((data[i + 0] & 0x01) > 0) items.Add((int)6, Res2Str("temper_sensor_alarm"));
            if ((data[i + 0] & 0x02) > 0) items.Add((int)7, Res2Str("humi_sensor_alarm"));
            if ((data[i + 0] & 0x04) > 0) items.Add((int)8, Res2Str("comp1_alarm"));
            if ((data[i + 0] & 0x08) > 0) items.Add((int)9, Res2Str("comp2_alarm"));
            if ((data[i + 0] & 0x10) > 0) items.Add((int)10, Res2Str("comp3_alarm"));
            if ((data[i + 0] & 0x20) > 0) items.Add((int)11, Res2Str("comp4_alarm"));
            if ((data[i + 0] & 0x40) > 0) items.Add((int)12, Res2Str("heater_alarm"));
            if ((data[i + 0] & 0x80) > 0) items.Add((int)13, Res2Str("humidifier_alarm"));

            // Keys continue from 14 for the second word. In byte i, bit 0x02 is skipped, so key 22
            // is bit 0x01 and key 23 is bit 0x04.
            i = CalAddress.mGetConverterAddressPos(246);
            if ((data[i + 1] & 0x01) > 0) items.Add((int)14, Res2Str("wl"));
            if ((data[i + 1] & 0x02) > 0) items.Add((int)15, Res2Str("water_level_meter_check"));
            if ((data[i + 1] & 0x04) > 0) items.Add((int)16, Res2Str("low_water_level"));
            if ((data[i + 1] & 0x08) > 0) items.Add((int)17, Res2Str("alarm_low_temper"));
            if ((data[i + 1] & 0x10) > 0) items.Add((int)18, Res2Str("alarm_high_temper"));
            if ((data[i + 1] & 0x20) > 0) items.Add((int)19, Res2Str("low_humi_alarm"));
            if ((data[i + 1] & 0x40) > 0) items.Add((int)20, Res2Str("high_humi_alarm"));
            if ((data[i + 1] & 0x80) > 0) items.Add((int)21, Res2Str("water_supply_alarm"));
            if ((data[i + 0] & 0x01) > 0) items.Add((int)22, Res2Str("dp_alarm"));
            if ((data[i + 0] & 0x04) > 0) items.Add((int)23, Res2Str("oa_temper_sensor"));
            if ((data[i + 0] & 0x08) > 0) items.Add((int)24, Res2Str("oa_humi_sensor"));
            if ((data[i + 0] & 0x10) > 0) items.Add((int)25, Res2Str("ea_temper_sensor"));
            if ((data[i + 0] & 0x20) > 0) items.Add((int)26, Res2Str("ea_humi_sensor"));
            if ((data[i + 0] & 0x40) > 0) items.Add((int)27, Res2Str("mix_temp_sensor"));
            if ((data[i + 0] & 0x80) > 0) items.Add((int)28, Res2Str("mix_humi_sensor"));

            // With every tested bit set, this returns 29: 14 keys from address 245 and 15 from
            // address 246.
            return items.Count();
        }

        /// <summary>
        /// The running state is bit 0x01 of byte i+1 at address 244. This is the register
        /// RunControl changes through ChangeBit.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int i = CalAddress.mGetConverterAddressPos(244);
            if ((data[i + 1] & 0x01) > 0) return true;

            return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Any nonzero bit in the four bytes starting at address 245's position counts as a
            // warning, including bits CheckWarningData leaves unnamed. For example, bit 0x04 of
            // byte i+1 makes this true while CheckWarningData returns 0.
            int i = CalAddress.mGetConverterAddressPos(245);
            if (data[i + 0] > 0 || data[i + 1] > 0 || data[i + 2] > 0 || data[i + 3] > 0) return true;

            return false;
        }

        /// <summary>
        /// Adds one sample per trend slot from controller.recent_data, scaled by 0.1, so raw 235
        /// becomes 23.5. Slots 0–13 are the same positions used by SummaryTrendData,
        /// GetTrendDataItems and GetTrendDataItemAddress. A slot whose source is switched off gets
        /// InitTrend instead of a sample.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Slots 0 and 1 always get a sample. recent_data[173] only chooses which pair of
            // readings feeds them: 20/21 when it is nonzero, 13/14 otherwise.
            if (controller.recent_data[173] > 0)
            {
                AccumTrend(controller, 20, 0.1, 0);
                AccumTrend(controller, 21, 0.1, 1);
            }
            else
            {
                AccumTrend(controller, 13, 0.1, 0);
                AccumTrend(controller, 14, 0.1, 1);
            }
            // Slots 2–9 come in temperature/humidity pairs, each gated by its own enable value:
            // 153 for slots 2–3, 154 for 4–5, 155 for 6–7 and 151 for 8–9.
            if (controller.recent_data[153] > 0)
            {
                AccumTrend(controller, 30, 0.1, 2);
                AccumTrend(controller, 31, 0.1, 3);
            }
            else
            {
                InitTrend(controller, 2);
                InitTrend(controller, 3);
            }
            if (controller.recent_data[154] > 0)
            {
                AccumTrend(controller, 32, 0.1, 4);
                AccumTrend(controller, 33, 0.1, 5);
            }
            else
            {
                InitTrend(controller, 4);
                InitTrend(controller, 5);
            }
            if (controller.recent_data[155] > 0)
            {
                AccumTrend(controller, 34, 0.1, 6);
                AccumTrend(controller, 35, 0.1, 7);
            }
            else
            {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }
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
            // Slots 10–13 are gated by the off marker in the value itself rather than by a flag:
            // -201 for the two temperature limits and -1 for the two humidity limits. Times 0.1,
            // these are the -20.1 and -0.1 that GetControllingString prints as unused.
            if (controller.recent_data[54] != -201)
            {
                AccumTrend(controller, 54, 0.1, 10); // 고온경보 
            }
            else
            {
                InitTrend(controller, 10);
            }
            if (controller.recent_data[55] != -201)
            {
                AccumTrend(controller, 55, 0.1, 11); // 저온경보 
            }
            else
            {
                InitTrend(controller, 11);
            }
            if (controller.recent_data[56] != -1)
            {
                AccumTrend(controller, 56, 0.1, 12); // 고습경보 
            }
            else
            {
                InitTrend(controller, 12);
            }
            if (controller.recent_data[57] != -1)
            {
                AccumTrend(controller, 57, 0.1, 13); // 저습경보		
            }
            else
            {
                InitTrend(controller, 13); // 저습경보	
            }
        }

        /// <summary>
        /// Builds one TrendLogItems from the fourteen slots. ClearLoggingBuffer runs and
        /// first_data_logging_time is reset only after all fourteen StatTrendData calls, so each
        /// call reports one period and the next period starts at the time of this call. Moving
        /// those two lines earlier would summarize a cleared buffer.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            TrendLogItems summary = new TrendLogItems(controller);

            // Only slots 0 and 1 carry a setpoint, taken from recent_data[59] and [60] and scaled
            // by 0.1 (raw 240 gives 24.0). The final true marks the slot as having a setting
            // beside its measured value.
            StatTrendData(controller, summary, 213, 0, 1, controller.recent_data[59] * 0.1, true);
            StatTrendData(controller, summary, 214, 1, 1, controller.recent_data[60] * 0.1, true);
            // Measurement-only slots pass 0 and false. Each call pairs a register address with its
            // slot number in the same order as GetTrendDataItemAddress.
            StatTrendData(controller, summary, 230, 2, 1, 0, false);
            StatTrendData(controller, summary, 231, 3, 1, 0, false);
            StatTrendData(controller, summary, 232, 4, 1, 0, false);
            StatTrendData(controller, summary, 233, 5, 1, 0, false);
            StatTrendData(controller, summary, 234, 6, 1, 0, false);
            StatTrendData(controller, summary, 235, 7, 1, 0, false);
            StatTrendData(controller, summary, 222, 8, 1, 0, false);
            StatTrendData(controller, summary, 223, 9, 1, 0, false);
            StatTrendData(controller, summary, 254, 10, 1, 0, false);
            StatTrendData(controller, summary, 255, 11, 1, 0, false);
            StatTrendData(controller, summary, 256, 12, 1, 0, false);
            StatTrendData(controller, summary, 257, 13, 1, 0, false);

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return summary;
        }

        /// <summary>
        /// Writes one controller's daily block starting at column datum, then moves datum 16
        /// columns right so the next controller's block follows. On any exception it returns false
        /// and datum stays where it was.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                this.ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                this.ExcelPrintDataForDaily(worksheet, datum, log);
                // 16 is the block width: columns datum through datum+15, as laid out by
                // ExcelBaseLayoutForDaily.
                datum += 16;
            }
            catch
            {
                // The exception is swallowed, and whatever cells were already written before it
                // stay on the sheet.
                return false;
            }

            return true;
        }
        /// <summary>
        /// Describes the same fourteen export columns as the daily sheet, in the same order.
        /// Temperature and humidity are each split into a setting item and a measured item on one
        /// address, with true marking the setting. The other twelve are single items of width 10.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string GroupName = controller.Name;
            ExcelTrendGroup group = new ExcelTrendGroup(GroupName, new ExcelTrenditems[14]
            {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[2]
                {
                    new ExcelTrenditem(Res2Str("setting"), 213, true),
                    new ExcelTrenditem(Res2Str("measure"), 213, false)
                } ),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[2]
                {
                    new ExcelTrenditem(Res2Str("setting"), 214, true),
                    new ExcelTrenditem(Res2Str("measure"), 214, false)
                } ),
                new ExcelTrenditems(Res2Str("oa_temper"), 230) {horizontalWidth = 10},
                new ExcelTrenditems(Res2Str("oa_humi"), 231) {horizontalWidth = 10},
                new ExcelTrenditems(Res2Str("ea_temper"), 232) {horizontalWidth = 10},
                new ExcelTrenditems(Res2Str("ea_humi"), 233) {horizontalWidth = 10},
                new ExcelTrenditems(Res2Str("mix_temp"), 234) {horizontalWidth = 10},
                new ExcelTrenditems(Res2Str("mix_humi"), 235) {horizontalWidth = 10},
                new ExcelTrenditems(Res2Str("monitoring_temper"), 222) {horizontalWidth = 10},
                new ExcelTrenditems(Res2Str("monitoring_humi"), 223) {horizontalWidth = 10},
                new ExcelTrenditems("고온경보", 254) {horizontalWidth = 10},
                new ExcelTrenditems("저온경보", 255) {horizontalWidth = 10},
                new ExcelTrenditems("고습경보", 256) {horizontalWidth = 10},
                new ExcelTrenditems("저습경보", 257) {horizontalWidth = 10},
            } );
            
            return group;
        }

        /// <summary>
        /// Draws the header and grid for one 16-column controller block, datum to datum+15. Row 4
        /// holds the controller name, row 5 the item names, row 6 the setting/measure labels for
        /// the first two items, and rows 7 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT take the data. Item
        /// headers alternate between excelCellColor3 and excelCellColor4.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (null == ws) return;
            
            int col = 0;
            string address = string.Empty;

            // The name cell is merged across the whole block, datum to datum+15.
            col = datum + 15;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // Temperature spans two columns, datum and datum+1, above its setting and measure
            // cells.
            col = datum;
            col += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            col += 1;
            // col is datum+2 here. The last argument col+=1 is evaluated after the start column is
            // read, so the merge covers datum+2 to datum+3 and col ends at datum+3.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 5, col+=1);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // From here on, each item takes one column merged over rows 5 and 6, since it has no
            // setting/measure split. These run from datum+4 to datum+15 in the same order
            // ExcelPrintDataForDaily writes them.
            col += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            col += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            col += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            col += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            col += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            col += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            col += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));

            col += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_humi"));

            col += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,"고온경보");

            col += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "저온경보");

            col += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고습경보");

            col += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "저습경보");
            
            // Row 6 labels for the two split items: setting at datum and datum+2, measure at
            // datum+1 and datum+3. Each col+=1 inside GetAddress also moves col, so the Width line
            // after it sets the column that was just labeled.
            col = datum;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, col);
            SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, col+=1);
            SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, col += 1);
            SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, col += 1);
            SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;

            // Thin outer border from row 4 down to the last data row,
            // 6+DAILY_REPORT_TOTAL_RECORD_COUNT.
            col = datum + 15;
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, col),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            // Thin lines above and below row 5 and below row 6 separate the name, item and label
            // rows across the block.
            col = datum + 15;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            col = datum;
            col += 15;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            
            // A dotted line between the temperature setting and measure columns only.
            col = datum + 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // The range datum+2 to datum+3 gets thin left and right edges, and col ends at
            // datum+3. Each +2 step after this edges datum+5, +7, +9, +11 and +13, and then the
            // left side of +15. Edging every other column this way also draws a line on both sides
            // of the columns skipped between them.
            col = datum + 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col += 1);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            col += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            col += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            col += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            col += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            col += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // The last column, datum+15, gets only a left edge; its right side is covered by the
            // outer border.
            col += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Dotted separators go under rows 7 to 5+DAILY_REPORT_TOTAL_RECORD_COUNT. The loop
            // stops one row short because the last data row's bottom edge is the outer border.
            col = datum + 15;
            for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; x++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(x + 7, datum, x + 7, col);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the logged values column by column in the layout's order, and returns without
        /// writing when either the sheet or the log is null.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (null == ws) return;
            if (null == logValues) return;

            int col;
            string address = string.Empty;

            col = datum;
            // 213 and 214 pass true and move col by two, because each fills a setting column and a
            // measure column; every later item moves col by one.
            ExcelPrintLogValues(ws, logValues, 213, col, true);  // 설정 온도
            col += 2;
            ExcelPrintLogValues(ws, logValues, 214, col, true);  // 설정 습도
            col += 2;
            ExcelPrintLogValues(ws, logValues, 230, col);       // 외조 온도
            col++;
            ExcelPrintLogValues(ws, logValues, 231, col);       // 외조 습도
            col++;
            ExcelPrintLogValues(ws, logValues, 232, col);       // 내조 온도
            col++;
            ExcelPrintLogValues(ws, logValues, 233, col);       // 내조 습도
            col++;
            ExcelPrintLogValues(ws, logValues, 234, col);       // 혼합 온도
            col++;
            ExcelPrintLogValues(ws, logValues, 235, col);       // 혼합 습도
            col++;
            ExcelPrintLogValues(ws, logValues, 222, col);       // 감시 온도
            col++;
            ExcelPrintLogValues(ws, logValues, 223, col);       // 감시 습도
            col++;
            ExcelPrintLogValues(ws, logValues, 254, col);       // 고온경보
            col++;
            ExcelPrintLogValues(ws, logValues, 255, col);       // 저온경보
            col++;
            ExcelPrintLogValues(ws, logValues, 256, col);       // 고습경보
            col++;
            ExcelPrintLogValues(ws, logValues, 257, col);       // 저습경보

        }

        /// <summary>
        /// Lists the fourteen trend names in slot order and returns 14, or -1 for a null list. Four
        /// of the names are literal text rather than Res2Str keys, so they stay the same in every
        /// language.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (null == items) return -1;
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
            items.Add("고온경보");
            items.Add("저온경보");
            items.Add("고습경보");
            items.Add("저습경보");

            return items.Count();
        }
        /// <summary>
        /// Maps a trend slot from 0 to 13 to its register address, in the same order as
        /// GetTrendDataItems. Any other index returns 65535, which none of the slots use.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 65535;

            if (index == 0) address = 213;
            else if (index == 1) address = 214;
            else if (index == 2) address = 230;
            else if (index == 3) address = 231;
            else if (index == 4) address = 232;
            else if (index == 5) address = 233;
            else if (index == 6) address = 234;
            else if (index == 7) address = 235;
            else if (index == 8) address = 222;
            else if (index == 9) address = 223;
            else if (index == 10) address = 254;
            else if (index == 11) address = 255;
            else if (index == 12) address = 256;
            else if (index == 13) address = 257;

            return address;
        }

        /// <summary>
        /// One poll cycle is two read requests, matching the two indexes GetPollingData accepts and
        /// the two-part reassembly in CheckRecvData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read-holding-registers request (function 0x03): slave id, function,
        /// start address and register count, then a CRC over the first six bytes. Index 0 reads 100
        /// registers from 200 (200–299), and index 1 reads 81 from 300 (300–380). Any other index
        /// returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 Temp;
            byte[] bt16 = null;

            if (index == 0)
            {
                byte[] retData = new byte[8];
                retData[0] = id;
                retData[1] = 0x03;

                // On a little-endian host BitConverter gives the low byte first, so writing
                // bt16[1] then bt16[0] puts the high byte first. For example, 200 is 0x00C8 and is
                // written as 0x00, 0xC8.
                Temp = 200;
                bt16 = BitConverter.GetBytes(Temp);
                retData[2] = bt16[1];
                retData[3] = bt16[0];

                Temp = 100;
                bt16 = BitConverter.GetBytes(Temp);
                retData[4] = bt16[1];
                retData[5] = bt16[0];

                // The CRC covers bytes 0–5 only, and its two bytes are written in the same
                // bt16[1], bt16[0] order as the fields.
                Temp = CRC.GetCRC16(retData, 6);
                bt16 = BitConverter.GetBytes(Temp);
                retData[6] = bt16[1];
                retData[7] = bt16[0];

                return retData;
            }
            else if (index == 1)
            {
                byte[] retData = new byte[8];
                retData[0] = id;
                retData[1] = 0x03;

                Temp = 300;
                bt16 = BitConverter.GetBytes(Temp);
                retData[2] = bt16[1];
                retData[3] = bt16[0];

                // 81 registers from 300 reach 380, which covers 377 and 378, the highest addresses
                // this class formats in GetControllingString.
                Temp = 81;
                bt16 = BitConverter.GetBytes(Temp);
                retData[4] = bt16[1];
                retData[5] = bt16[0];

                Temp = CRC.GetCRC16(retData, 6);
                bt16 = BitConverter.GetBytes(Temp);
                retData[6] = bt16[1];
                retData[7] = bt16[0];

                return retData;
            }

            return null;
        }

        /// <summary>
        /// Puts the two poll replies back together in the controller's buffer and returns true only
        /// when the second reply completes the set. The reply sizes follow from the requests: 100
        /// registers are 200 data bytes plus a 3-byte header (id, function, byte count) and a
        /// 2-byte CRC, giving 205; 81 registers give 162 + 5 = 167. A reply of the wrong size
        /// clears the buffer, and the pair has to start again.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // A DataBufferingCount of 0 means no first part is held yet, so this packet must be
            // the 205-byte first reply.
            if (controller.DataBufferingCount == 0)
            {
                // Passes offset 0 and a length of 203 (205 minus the two CRC bytes). Any other
                // size here clears the buffer and keeps nothing.
                if (length == 205) controller.BufferingData(packet, 0, length - 2);	// header & CRC Remove
                else controller.ClearDataBuffer();
            }
            else
            {
                // Passes offset 3, past the second reply's id, function and byte-count header,
                // with 164 as the length. Any other size here clears the buffer, including a new
                // 205-byte first reply. That packet is dropped, not kept as the start of a new
                // cycle.
                if (length == 167)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// 800 is the total of the printed column widths in PrintLogData: two 100-wide items plus
        /// twelve 50-wide items.
        /// </summary>
        public int GetPrintPageWidth()
        { 
            return 800;
        }
        /// <summary>
        /// Prints one controller page. A 30-high name row starts at top 70, followed by a 20-high
        /// item header row and a 20-high setting/measure row, so values start at top 140. The item
        /// columns advance by the same widths as the headers, 100 for the two split items and 50
        /// for the rest, so the last item starts at leftOffset+750.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name,
                g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset = topOffset + 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper"), g, mNormalFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_humi"), g, mNormalFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("고온경보", g, mNormalFont, leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("저온경보", g, mNormalFont, leftOffset + 650, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("고습경보", g, mNormalFont, leftOffset + 700, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("저습경보", g, mNormalFont, leftOffset + 750, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset = topOffset + 20;

            // Only the first two items have a setting column; every other column is labeled as a
            // measured value.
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
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 650, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 700, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 750, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset = topOffset + 20;

            int tmpTop = topOffset;

            // true is passed for the two split items, matching their two 50-wide header cells,
            // which is why leftOffset then moves by 100 instead of 50.
            PrintLogDataItem(g, 213, logValues, leftOffset,
                topOffset, true, PageNo);
            leftOffset = leftOffset + 100;

            PrintLogDataItem(g, 214, logValues, leftOffset,
                topOffset, true, PageNo);
            leftOffset = leftOffset + 100;

            PrintLogDataItem(g, 230, logValues, leftOffset,
                topOffset, false, PageNo);
            leftOffset = leftOffset + 50;
            
            PrintLogDataItem(g, 231, logValues, leftOffset,
                topOffset, false, PageNo);
            leftOffset = leftOffset + 50;

            PrintLogDataItem(g, 232, logValues, leftOffset,
                topOffset, false, PageNo);
            leftOffset = leftOffset + 50;

            PrintLogDataItem(g, 233, logValues, leftOffset,
                topOffset, false, PageNo);
            leftOffset = leftOffset + 50;

            PrintLogDataItem(g, 234, logValues, leftOffset,
                topOffset, false, PageNo);
            leftOffset = leftOffset + 50;

            PrintLogDataItem(g, 235, logValues, leftOffset,
                topOffset, false, PageNo);
            leftOffset = leftOffset + 50;

            PrintLogDataItem(g, 222, logValues, leftOffset,
                topOffset, false, PageNo);
            leftOffset = leftOffset + 50;

            PrintLogDataItem(g, 223, logValues, leftOffset,
                topOffset, false, PageNo);
            leftOffset = leftOffset + 50;

            PrintLogDataItem(g, 254, logValues, leftOffset,
                topOffset, false, PageNo);
            leftOffset = leftOffset + 50;

            PrintLogDataItem(g, 255, logValues, leftOffset,
                topOffset, false, PageNo);
            leftOffset = leftOffset + 50;

            PrintLogDataItem(g, 256, logValues, leftOffset,
                topOffset, false, PageNo);
            leftOffset = leftOffset + 50;

            PrintLogDataItem(g, 257, logValues, leftOffset,
                topOffset, false, PageNo);
        }

        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView view = new DV_HVACDDC470_V178(controller);
            view.InitializeUI();
            return view;
        }
        /// <summary>
        /// The four label/value pairs start as placeholder text. UpdateUIForControllerItem later
        /// writes them from a packet as Value1 to Value4: temperature/humidity, then the readings
        /// at 230, 232 and 234.
        /// </summary>
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
            Res2Str("temper_humi2"), "-0℃ / -0%",
            Res2Str("oa_temper"), "-0℃",
            Res2Str("ea_temper"), "-0℃",
            Res2Str("mix_temp"), "-0℃",
            4, false, false, false);
        }

        /// <summary>
        /// Only the list item's InitDataForNoReply is called; nothing on the controller is changed
        /// here.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the four list values from a reply packet. Registers are read as signed 16-bit
        /// values, scaled by 0.1 and shown with one decimal, so raw 235 shows "23.5℃" and raw -52
        /// shows "-5.2℃". Values 2–4 are each hidden when their enable register (353, 354 or 355)
        /// reads 0.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] temp_data = new byte[2];

            Int16 value;

            // Register 373 chooses which pair is shown as the main reading: nonzero shows 220/221,
            // and zero shows 213/214.
            bool val = CalAddress.mGetConverterAddrToInt16(packet, 373) > 0;
            if (val)
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
                value = CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += string.Format(" / {0:F1}%", value * 0.1);
            }
            else
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
                value = CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += string.Format(" / {0:F1}%", value * 0.1);
            }

            value = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);

            // The high bit of the enable register is ignored in this test, so a value whose only
            // set bit is the top one still hides the value.
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353) == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;


            value = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", value * 0.1);

            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;


            value = CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", value * 0.1);

            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // The run and warning flags come from the controller object, not from this packet;
            // they are whatever was last stored there.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan drawing is passed, with the same packet, to the FPP_HVACDDC470_V146
        /// singleton.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_HVACDDC470_V146.Instance.UpdateFPP(panel, controller, packet);
        }
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Sets or clears the run flag in register 244, the register CheckControllerIsRunning
            // reads, through XProtocolManager.ChangeBit. "Run" and "Stop" are the texts passed for
            // the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// Writes the PC's current local time to the controller as six registers from 200 with a
        /// function-16 write: hour, minute, second, day, month, and year minus 2000, which sends
        /// years 2000–2099 as their last two digits. Register 200 is also the first register read
        /// by poll request 0.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            byte[] PkData = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });
            // No command is queued when GetFC16Packet returns null.
            if (null == PkData)
                return;
            XProtocolManager.Instance().SetCommandForController(controller, PkData, PkData.Length);            
        }
    }
}
