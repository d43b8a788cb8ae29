/*
 * Handles one HVAC DDC controller model through a single shared instance. GetPollingData builds
 * two Modbus read requests covering registers 200–299 and 300–377. CheckRecvData joins the two
 * replies in the controller's buffer and returns true only when both have arrived. The status,
 * warning and list-entry methods read fixed register positions from a received packet.
 * TrendDataLogging fills ten numbered trend slots from controller.recent_data, and
 * SummaryTrendData turns them into statistics before clearing the logging buffer. The same ten
 * addresses, in the same order, set the Excel daily block, the Excel trend template, the printed
 * log page and the trend item lists, while GetControllingString turns a written register and value
 * into a readable change message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using Util;
using Common;
using Common.ExcelDraw;
using XProtocol;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler for this controller model, built on helpers from BaseProcessProtocolData
    /// such as Res2Str, AccumTrend, StatTrendData, SetExcelText and the print fonts. It keeps no
    /// per-controller state of its own; everything it reads or writes lives on the Controller or
    /// packet passed in.
    /// </summary>
    class PT_HVACDDC470V146 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile so that a thread skipping the lock in Instance() sees the fully published
        /// object rather than a stale null.
        /// </summary>
        private static volatile PT_HVACDDC470V146 _instance = null;
        /// <summary>
        /// Lock object that guards only the first creation of _instance.
        /// </summary>
        static Object syncRoot = new Object();

        /// <summary>
        /// Double-checked lazy creation. The outer null test avoids taking the lock once the
        /// instance exists, and the inner test under the lock stops two threads that both saw null
        /// from each building an instance.
        /// </summary>
        public static PT_HVACDDC470V146 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC470V146();
                }
            }

            return _instance;
        }
        /// <summary>
        /// Builds the log text for a write of value to a register address: itemName, the Res2Str
        /// text for "changed", then either a word chosen by the value or the raw value followed by
        /// itemUnit. Addresses not listed, and coded values that match no branch, return
        /// string.Empty. Example: address 248 with value 25 and unit "℃" gives "name
        /// &lt;changed&gt; : 25℃", while value 0 gives the "unused" text instead.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string controlString = string.Empty;

            switch (address)
            {
                // written
                case 248: // Temp Limit to Cut-in 
                case 249: // Temp Limit to Cut-on 
                case 250: // Humi Limit to Cut-on 
                case 251: // Humi Limit to Cut-on 
                case 252: // Dew Limit to Cut-on 
                case 253: // Dew Limit to Cut-on 
                case 258: // Time Delay for Stop Temp 
                case 375: // INTERLOCK 
                    // For these settings zero is shown as the "unused" word instead of a number.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 254: // INTERVAL - Cut-In Diff 
                case 255: // INTERVAL - Cut-On Diff 
                    // Exact double comparison, so only a value of exactly -20.1 is shown as
                    // "unused"; every other value is printed with its unit.
                    if (value == -20.1)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256: // Layer Diff-Min 
                case 257: // Layer Diff-Max 
                    // For these two settings the value shown as "unused" is -0.1 instead.
                    if (value == -0.1)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 259: // Temp. Limit By Outdoor - Hi
                case 260: // Temp. Limit By Outdoor - Hi-Hi
                case 261: // Temp. Limit By Outdoor - Lo
                case 262: // Temp. Limit By Outdoor - Lo-Lo
                case 263: // Outdoor Limit Diff
                case 264: // Outdoor Limit Diff OA.H
                case 294: // Comp1 Reservation
                case 295: // Comp1 Reservation
                case 296: // sComp1 Reservation Time
                case 297: // Comp2 Reservation
                case 298: // Comp2 Reservation
                case 299: // Comp2 Reservation Time
                case 300: // Comp3 Reservation
                case 301: // Comp3 Reservation
                case 302: // Comp3 Reservation Time
                case 303: // Comp4 Reservation 
                case 306: // Humi Limit By Outdoor - Hi
                case 307: // Humi Limit By Outdoor - Lo
                case 312: // Humi Limit By Outdoor - Humi Diff
                case 313: // Humi Limit By Outdoor - Humi Diff OA.H
                case 329: // HEATER_PID1
                case 330: // HEATER_PID2
                case 331: // HEATER_PID3
                case 332: // HEATER_PID4
                case 333: // HEATER_PID5
                case 334: // HEATER_PID6
                case 335: // HEATER_PID7
                case 336: // HEATER_PID8
                case 345: // HUMI_PID1
                case 346: // HUMI_PID2
                case 347: // HUMI_PID3
                case 348: // HUMI_PID4
                case 356: // LIMIT1
                case 357: // LIMIT1 LOWER
                case 358: // LIMIT2
                case 359: // LIMIT2 LOWER
                case 360: // LIMIT3
                case 361: // LIMIT3 LOWER
                case 365: // VARIABLE1_SETTING
                case 366: // VARIABLE2_SETTING
                case 367: // VARIABLE3_SETTING
                case 368: // VARIABLE4_SETTING
                case 371: // IT ALARM TIME
                case 372: // AI HEAT OFFSET
                case 374: // EPARATOR LED
                case 377: // GROUND OFS
                    // Plain numeric settings: the value and unit are printed as they are, with no
                    // special case for zero.
                    controlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 265: // Cut-in - All Control
                    // Codes 0, 5 and 6 map to words. Any other value, e.g. 3, prints as "3"
                    // followed by the "step" text.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        controlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 266: // Cut-in - Heat Control
                    // Any value other than 0 or 1, not just 2, is reported as heating.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 267: // Cut-in - Humi Control
                    // Same scheme as address 265, but the proportional codes are 6 and 7 here, so
                    // 5 reads as "5" plus the "step" text.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        controlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 268: // Cut-in - Hot Water
                    // Unlike 265 and 267, the fallback prints only the "step" text, without the
                    // number.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                case 325: // Heater PID1
                case 326: // Heater PID2
                case 327: // Heater PID3
                case 328: // Heater PID4
                    // Codes 0–10 each map to a word or to a fixed label (OA, EA, RA, SA, Fan,
                    // Mix). Values above 10 match no branch and leave the string empty.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        controlString = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        controlString = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        controlString = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        controlString = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9)
                        controlString = string.Format("{0} {1} : Fan", itemName, Res2Str("changed"));
                    else if (value == 10)
                        controlString = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    break;
                case 337: // Water Level
                    // Every nonzero value reads as the "dehumi" text.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 339: // COMP CONTROL
                case 340: // COMP SEQUENCE
                case 341: // COMP SHIFT
                    // 0 selects the sequential-switching wording; any other value selects the
                    // integral-shift wording.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;

                case 269: // Water Level
                case 351: // HEATER_INSTALL 
                case 352: // HUMI_INSTALL 
                case 353: // OA_TEMPER_INSTALL 
                case 354: // EA_TEMPER_INSTALL 
                case 355: // mix_temp_INSTALL
                case 362: // DT5525_SETTING
                    // Only 0 and 1 are mapped; any other value returns an empty string.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 373: // AI INSTALLATION
                    // Fixed labels instead of Res2Str text: 0 gives the named sensor model,
                    // anything else gives AI.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else
                        controlString = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;
                case 376: // DUMMY
                    // The wording depends on a setting already stored in controller.recent_data,
                    // so recent_data must be filled before this runs. Under the first setting,
                    // codes 1–4 are step counts and 5/6 are the proportional modes; under the
                    // second, 1–5 are steps and 6/7 are proportional. The step branches format a
                    // fixed literal instead of going through Res2Str, and any other stored setting
                    // returns an empty string.
                    if (controller.recent_data[66] == 1) // CR-5N
                    {
                        if (value == 0)
                            controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            controlString = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            controlString = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            controlString = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            controlString = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6)
                            controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else if (controller.recent_data[66] == 2) // STH
                    {
                        if (value == 0)
                            controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            controlString = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            controlString = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            controlString = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            controlString = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            controlString = string.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6)
                            controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7)
                            controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
            }
            // If no case matched, the result is string.Empty, never null.
            return controlString;
        }

        /// <summary>
        /// Rebuilds items from the alarm bits of registers 245 and 246 and returns how many are
        /// set, or -1 when items is null. Each set bit adds one fixed key (0–28) with its Res2Str
        /// text, so a given alarm always has the same key. Example: if the first tested byte of 245
        /// is 0x03, keys 0 and 1 are added and the method returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first drops alarms left from the previous packet and keeps Add from meeting
            // an existing key.
            items.Clear();

            // AL_PART 1
            int index = Util.CalAddress.mGetConverterAddressPos(245);
            // mGetConverterAddressPos gives the register's byte offset in the packet. Modbus sends
            // registers high byte first, so index + 1 is the low byte; its bits 0x01, 0x02 and
            // 0x10–0x80 map to keys 0–5.
            if (((data[index + 1]) & 0x01) > 0)
                items.Add(0, Res2Str("sa_fan"));
            if (((data[index + 1]) & 0x02) > 0)
                items.Add(1, Res2Str("ra_fan"));
            if (((data[index + 1]) & 0x10) > 0)
                items.Add(2, Res2Str("control_temper_sensor"));
            if (((data[index + 1]) & 0x20) > 0)
                items.Add(3, Res2Str("control_humi_sensor"));
            if (((data[index + 1]) & 0x40) > 0)
                items.Add(4, Res2Str("monitoring_temper"));
            if (((data[index + 1]) & 0x80) > 0)
                items.Add(5, Res2Str("monitoring_humi"));

            // All eight bits of the other byte of register 245 map to keys 6–13.
            if (((data[index]) & 0x01) > 0)
                items.Add(6, Res2Str("temper_sensor_alarm"));
            if (((data[index]) & 0x02) > 0)
                items.Add(7, Res2Str("humi_sensor_alarm"));
            if (((data[index]) & 0x04) > 0)
                items.Add(8, Res2Str("comp1_alarm"));
            if (((data[index]) & 0x08) > 0)
                items.Add(9, Res2Str("comp2_alarm"));
            if (((data[index]) & 0x10) > 0)
                items.Add(10, Res2Str("comp3_alarm"));
            if (((data[index]) & 0x20) > 0)
                items.Add(11, Res2Str("comp4_alarm"));
            if (((data[index]) & 0x40) > 0)
                items.Add(12, Res2Str("heater_alarm"));
            if (((data[index]) & 0x80) > 0)
                items.Add(13, Res2Str("humidifier_alarm"));

            // AL_PART1
            index = Util.CalAddress.mGetConverterAddressPos(246);
            if (((data[index + 1]) & 0x01) > 0)
                items.Add(14, Res2Str("wl"));
            if (((data[index + 1]) & 0x02) > 0)
                items.Add(15, Res2Str("water_level_meter_check"));
            if (((data[index + 1]) & 0x04) > 0)
                items.Add(16, Res2Str("low_water_level"));
            if (((data[index + 1]) & 0x08) > 0)
                items.Add(17, Res2Str("alarm_low_temper"));
            if (((data[index + 1]) & 0x10) > 0)
                items.Add(18, Res2Str("alarm_high_temper"));
            if (((data[index + 1]) & 0x20) > 0)
                items.Add(19, Res2Str("low_humi_alarm"));
            if (((data[index + 1]) & 0x40) > 0)
                items.Add(20, Res2Str("high_humi_alarm"));
            if (((data[index + 1]) & 0x80) > 0)
                items.Add(21, Res2Str("water_supply_alarm"));

            // In this byte, bit 0x01 and bits 0x04–0x80 map to keys 22–28.
            if (((data[index]) & 0x01) > 0)
                items.Add(22, Res2Str("dp_alarm"));
            if (((data[index]) & 0x04) > 0)
                items.Add(23, Res2Str("oa_temper_sensor"));
            if (((data[index]) & 0x08) > 0)
                items.Add(24, Res2Str("oa_humi_sensor"));
            if (((data[index]) & 0x10) > 0)
                items.Add(25, Res2Str("ea_temper_sensor"));
            if (((data[index]) & 0x20) > 0)
                items.Add(26, Res2Str("ea_humi_sensor"));
            if (((data[index]) & 0x40) > 0)
                items.Add(27, Res2Str("mix_temp_sensor"));
            if (((data[index]) & 0x80) > 0)
                items.Add(28, Res2Str("mix_humi_sensor"));

            // LINQ Count() over the dictionary, which equals the number of alarms added above.
            return items.Count();
        }

        /// <summary>
        /// The running state is bit 0x01 of the low byte of register 244, the same register and
        /// mask that RunControl writes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int index = Util.CalAddress.mGetConverterAddressPos(244);
            if (((data[index + 1]) & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at register 245's position is
        /// nonzero. It does not use the per-bit map in CheckWarningData.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int index = Util.CalAddress.mGetConverterAddressPos(245);
            if (data[index] > 0 || data[index + 1] > 0 || data[index + 2] > 0 || data[index + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample per trend slot (0–9) from recent_data, scaled by 0.1. The other pairs
        /// are accumulated only when their install flag is nonzero; otherwise InitTrend resets
        /// them, so an absent sensor never keeps old values in its slot. The gate indices differ by
        /// 200 from the install registers tested in UpdateUIForControllerItem (173/373, 153/353,
        /// 154/354, 155/355), and 200 is the first polled register.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Chooses the source for slots 0 and 1: indices 20/21 when the flag is nonzero, else
            // 13/14. This is the same choice UpdateUIForControllerItem makes between addresses
            // 220/221 and 213/214.
            bool bExistAIS = controller.recent_data[(173)] > 0;

            if (bExistAIS)
            {
                AccumTrend(controller, 20, 0.1, 0);
                AccumTrend(controller, 21, 0.1, 1);
            }
            else
            {
                AccumTrend(controller, 13, 0.1, 0);
                AccumTrend(controller, 14, 0.1, 1);
            }

            // Slots 2/3 take indices 30/31 under the flag at 153; the same pattern repeats below
            // for 154 (slots 4/5), 155 (slots 6/7) and 151 (slots 8/9).
            if (controller.recent_data[(153)] > 0)
            {
                AccumTrend(controller, 30, 0.1, 2);
                AccumTrend(controller, 31, 0.1, 3);
            }
            else
            {
                InitTrend(controller, 2);
                InitTrend(controller, 3);
            }

            if (controller.recent_data[(154)] > 0)
            {
                AccumTrend(controller, 32, 0.1, 4);
                AccumTrend(controller, 33, 0.1, 5);
            }
            else
            {
                InitTrend(controller, 4);
                InitTrend(controller, 5);
            }
            if (controller.recent_data[(155)] > 0)
            {
                AccumTrend(controller, 34, 0.1, 6);
                AccumTrend(controller, 35, 0.1, 7);
            }
            else
            {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }
            // Slots 8/9 take indices 22/23, matching the monitoring pair at addresses 222/223 used
            // by the summary and the reports.
            if (controller.recent_data[(151)] > 0)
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
        /// Produces period statistics for the ten trend slots and then resets the controller's
        /// logging buffer. Each StatTrendData call pairs a display address with the slot
        /// TrendDataLogging filled. Only slots 0 and 1 get a control step, recent_data[59] or [60]
        /// times 0.1 (a raw 20 gives 2.0), and true as the last argument.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems summary = new TrendLogItems(controller);

            //온도, 습도
            StatTrendData(controller, summary, 213, 0, 1, controller.recent_data[(59)] * 0.1, true);	// Address, Idx, T_or_H(0=>Temper, 1=>Humi), Control_Step, isTempSelect
            StatTrendData(controller, summary, 214, 1, 1, controller.recent_data[(60)] * 0.1, true);	// Address, Idx, T_or_H(0=>Temper, 1=>Humi), Control_Step, isTempSelect

            // The other eight slots pass a zero step and false.
            StatTrendData(controller, summary, 230, 2, 1, 0, false);	// Address, Idx, T_or_H(0=>Temper, 1=>Humi), Control_Step, isTempSelect
            StatTrendData(controller, summary, 231, 3, 1, 0, false);	// Address, Idx, T_or_H(0=>Temper, 1=>Humi), Control_Step, isTempSelect
            StatTrendData(controller, summary, 232, 4, 1, 0, false);	// Address, Idx, T_or_H(0=>Temper, 1=>Humi), Control_Step, isTempSelect
            StatTrendData(controller, summary, 233, 5, 1, 0, false);	// Address, Idx, T_or_H(0=>Temper, 1=>Humi), Control_Step, isTempSelect
            StatTrendData(controller, summary, 234, 6, 1, 0, false);	// Address, Idx, T_or_H(0=>Temper, 1=>Humi), Control_Step, isTempSelect
            StatTrendData(controller, summary, 235, 7, 1, 0, false);	// Address, Idx, T_or_H(0=>Temper, 1=>Humi), Control_Step, isTempSelect
            StatTrendData(controller, summary, 222, 8, 1, 0, false);	// Address, Idx, T_or_H(0=>Temper, 1=>Humi), Control_Step, isTempSelect
            StatTrendData(controller, summary, 223, 9, 1, 0, false);	// Address, Idx, T_or_H(0=>Temper, 1=>Humi), Control_Step, isTempSelect

            // Clearing happens only after every slot has been summarised, and the start time is
            // reset with it, so the next summary covers only data logged after this call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return summary;
        }

        /// <summary>
        /// Writes one controller's 12-column block into the daily sheet: first the header layout,
        /// then the values, then datum moves 12 columns right so the next controller's block sits
        /// beside it. Any exception returns false and leaves datum unchanged, though cells already
        /// written stay in the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // 12 is the width of the block laid out by ExcelBaseLayoutForDaily, columns datum
                // through datum + 11.
                datum += 12;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the trend export. Temperature and humidity each get a setting column and a
        /// measured column for the same address (true/false). The other eight addresses get one
        /// column of width 10 each, in the same order as GetTrendDataItems.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            String controllerName = controller.Name;
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controllerName, new ExcelTrenditems[] {
                new ExcelTrenditems(Res2Str("temper"),  new ExcelTrenditem(Res2Str("setting"), 213, true), new ExcelTrenditem(Res2Str("measure"), 213, false)),
			    new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem(Res2Str("setting"),214,true),new ExcelTrenditem(Res2Str("measure"),214,false)),
			    new ExcelTrenditems(Res2Str("oa_temper"),230) { horizontalWidth = 10	},
			    new ExcelTrenditems(Res2Str("oa_humi"),231) { horizontalWidth = 10 },
			    new ExcelTrenditems(Res2Str("ea_temper"),232) { horizontalWidth = 10 },
			    new ExcelTrenditems(Res2Str("ea_humi"),233) { horizontalWidth = 10 },
			    new ExcelTrenditems(Res2Str("mix_temp"),234) { horizontalWidth = 10 },
			    new ExcelTrenditems(Res2Str("mix_humi"),235) { horizontalWidth = 10 },
            new ExcelTrenditems(Res2Str("monitoring_temper"),222) { horizontalWidth = 10 },
			    new ExcelTrenditems(Res2Str("monitoring_humi"),223) { horizontalWidth = 10 }
            });
            return trendGroup;
        }


        /// <summary>
        /// Draws the header and borders of one controller block. ExcelCellBase.GetAddress takes the
        /// row first and the column second, so datum and row_num are column numbers here. The block
        /// spans columns datum..datum+11: row 4 holds the controller name, row 5 the item titles,
        /// row 6 the setting/measure captions, and data rows run down to row 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            string CurrentRange = string.Empty;
            int row_num = 0;

            // Name cell: row 4 merged across all twelve columns, e.g. datum 3 gives columns 3 to
            // 14.
            row_num = datum + 11;
            CurrentRange = ExcelCellBase.GetAddress(4, datum, 4, row_num);
            ws.Cells[CurrentRange].Merge = true;
            SetExcelText(ws, CurrentRange, 10, string.Empty, true
                , ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                , controllerName);

            row_num = datum;
            ++row_num;

            // The temperature title spans columns datum and datum+1 on row 5, because it sits over
            // a setting column and a measure column.
            CurrentRange = ExcelCellBase.GetAddress(5, datum, 5, row_num);
            ws.Cells[CurrentRange].Merge = true;
            SetExcelText(ws, CurrentRange, 10, string.Empty, false
                , ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor3
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                , Res2Str("temper"));
            // Both pre-increments run before GetAddress, left to right, giving columns datum+2 to
            // datum+3 for humidity; row_num ends at datum+3.
            CurrentRange = ExcelCellBase.GetAddress(5, ++row_num, 5, ++row_num);
            ws.Cells[CurrentRange].Merge = true;
            SetExcelText(ws, CurrentRange, 10, string.Empty, false
                , ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor4
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                , Res2Str("humi"));

            // From here each item has one column, and its title is merged down rows 5–6 because it
            // has no caption row. The eight titles fill columns datum+4 to datum+11.
            CurrentRange = ExcelCellBase.GetAddress(5, ++row_num, 6, row_num);
            ws.Cells[CurrentRange].Merge = true;
            SetExcelText(ws, CurrentRange, 10, string.Empty, false
                , ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor3
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                , Res2Str("oa_temper"));
            CurrentRange = ExcelCellBase.GetAddress(5, ++row_num, 6, row_num);
            ws.Cells[CurrentRange].Merge = true;
            SetExcelText(ws, CurrentRange, 10, string.Empty, false
                , ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor4
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                , Res2Str("oa_humi"));

            CurrentRange = ExcelCellBase.GetAddress(5, ++row_num, 6, row_num);
            ws.Cells[CurrentRange].Merge = true;
            SetExcelText(ws, CurrentRange, 10, string.Empty, false
                , ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor3
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                , Res2Str("ea_temper"));
            CurrentRange = ExcelCellBase.GetAddress(5, ++row_num, 6, row_num);
            ws.Cells[CurrentRange].Merge = true;
            SetExcelText(ws, CurrentRange, 10, string.Empty, false
                , ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor4
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                , Res2Str("ea_humi"));

            CurrentRange = ExcelCellBase.GetAddress(5, ++row_num, 6, row_num);
            ws.Cells[CurrentRange].Merge = true;
            SetExcelText(ws, CurrentRange, 10, string.Empty, false
                , ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor3
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                , Res2Str("mix_temp"));
            CurrentRange = ExcelCellBase.GetAddress(5, ++row_num, 6, row_num);
            ws.Cells[CurrentRange].Merge = true;
            SetExcelText(ws, CurrentRange, 10, string.Empty, false
                , ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor4
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                , Res2Str("mix_humi"));

            CurrentRange = ExcelCellBase.GetAddress(5, ++row_num, 6, row_num);
            ws.Cells[CurrentRange].Merge = true;
            SetExcelText(ws, CurrentRange, 10, string.Empty, false
                , ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor3
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                , Res2Str("monitoring_temper"));
            CurrentRange = ExcelCellBase.GetAddress(5, ++row_num, 6, row_num);
            ws.Cells[CurrentRange].Merge = true;
            SetExcelText(ws, CurrentRange, 10, string.Empty, false
                , ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor4
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                , Res2Str("monitoring_humi"));


            // Row 6 captions: setting/measure under temperature (datum, datum+1) and under
            // humidity (datum+2, datum+3).
            row_num = datum;
            CurrentRange = ExcelCellBase.GetAddress(6, row_num);
            SetExcelText(ws, CurrentRange, 9, string.Empty, false
                , ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor5
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                , Res2Str("setting"));
            // ws.Column takes a column index, which row_num holds here; each caption column gets
            // width 6.63.
            ws.Column(row_num).Width = 6.63;

            CurrentRange = ExcelCellBase.GetAddress(6, ++row_num);
            SetExcelText(ws, CurrentRange, 9, string.Empty, false
                , ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor6
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                , Res2Str("measure"));
            ws.Column(row_num).Width = 6.63;

            CurrentRange = ExcelCellBase.GetAddress(6, ++row_num);
            SetExcelText(ws, CurrentRange, 9, string.Empty, false
                , ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor5
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                , Res2Str("setting"));
            ws.Column(row_num).Width = 6.63;

            CurrentRange = ExcelCellBase.GetAddress(6, ++row_num);
            SetExcelText(ws, CurrentRange, 9, string.Empty, false
                , ref BaseProcessProtocolData.excelFontColor
                , ref BaseProcessProtocolData.excelCellColor6
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                , Res2Str("measure"));
            ws.Column(row_num).Width = 6.63;

            // Outer thin box from row 4 down to the last data row, across columns datum to
            // datum+11.
            row_num = datum + 11;
            //외곽선
            this.SetBorderAround(
                ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row_num),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row_num),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin
                );

            //1줄
            row_num = datum + 11;
            // Thin lines above and below the title row 5 across the block.
            CurrentRange = ExcelCellBase.GetAddress(5, datum, 5, row_num);
            ws.Cells[CurrentRange].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[CurrentRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //2줄
            row_num = datum;
            row_num += 11;
            // Thin line under the caption row 6.
            CurrentRange = ExcelCellBase.GetAddress(6, datum, 6, row_num);
            ws.Cells[CurrentRange].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row_num = datum + 1;
            // Dotted line on the left of column datum+1, from row 6 down, dividing the temperature
            // setting and measure columns.
            CurrentRange = ExcelCellBase.GetAddress(6, row_num, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row_num);
            ws.Cells[CurrentRange].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            row_num = datum + 2;
            // Thin left and right borders on the range over columns datum+2 and datum+3 from row 5
            // down, framing the humidity pair; the pre-increment leaves row_num at datum+3.
            CurrentRange = ExcelCellBase.GetAddress(5, row_num, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, ++row_num);
            ws.Cells[CurrentRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[CurrentRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Stepping by two from datum+3 reaches datum+5, datum+7 and datum+9. Lines on both
            // sides of those columns give a thin divider between every two adjacent single-item
            // columns.
            row_num += 2;
            CurrentRange = ExcelCellBase.GetAddress(5, row_num, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row_num);
            ws.Cells[CurrentRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[CurrentRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row_num += 2;
            CurrentRange = ExcelCellBase.GetAddress(5, row_num, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row_num);
            ws.Cells[CurrentRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[CurrentRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row_num += 2;
            CurrentRange = ExcelCellBase.GetAddress(5, row_num, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row_num);
            ws.Cells[CurrentRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[CurrentRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row_num += 2;
            // The last column, datum+11, gets only a left line, because its right edge is the
            // outer box.
            CurrentRange = ExcelCellBase.GetAddress(5, row_num, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row_num);
            ws.Cells[CurrentRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            //3줄
            row_num = datum + 11;
            // Dotted line under each data row except the last, whose bottom edge is the outer box.
            // With i from 0, this covers rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                CurrentRange = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row_num);
                ws.Cells[CurrentRange].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills a block's data rows by passing each register's log values to ExcelPrintLogValues
        /// at the column that matches the header. 213 goes at datum and 214 at datum+2, each with
        /// true for the two-column pair; 230 through 223 take one column each from datum+4 to
        /// datum+11. A null sheet or null log leaves the block empty.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row_num = 0;

            row_num = datum;

            ExcelPrintLogValues(ws, logValues, 213, row_num, true);

            // Advances by two because the temperature pair takes two columns.
            row_num += 2;
            ExcelPrintLogValues(ws, logValues, 214, row_num, true);

            row_num += 2;
            ExcelPrintLogValues(ws, logValues, 230, row_num, false);
            ++row_num;
            ExcelPrintLogValues(ws, logValues, 231, row_num, false);
            ++row_num;
            ExcelPrintLogValues(ws, logValues, 232, row_num, false);
            ++row_num;
            ExcelPrintLogValues(ws, logValues, 233, row_num, false);
            ++row_num;
            ExcelPrintLogValues(ws, logValues, 234, row_num, false);
            ++row_num;
            ExcelPrintLogValues(ws, logValues, 235, row_num, false);
            ++row_num;
            ExcelPrintLogValues(ws, logValues, 222, row_num, false);
            ++row_num;
            ExcelPrintLogValues(ws, logValues, 223, row_num, false);
        }

        /// <summary>
        /// Fills items with the ten trend names in slot order and returns 10, or -1 for a null
        /// list. Index i here pairs with GetTrendDataItemAddress(i).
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
            return items.Count;
        }

        /// <summary>
        /// Maps a trend index to its register address in the same order as GetTrendDataItems. Any
        /// index outside 0–9 returns ushort.MaxValue, meaning no address.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 retAddr = ushort.MaxValue;

            if (index == 0)
                retAddr = 213;
            else if (index == 1)
                retAddr = 214;
            else if (index == 2)
                retAddr = 230;
            else if (index == 3)
                retAddr = 231;
            else if (index == 4)
                retAddr = 232;
            else if (index == 5)
                retAddr = 233;
            else if (index == 6)
                retAddr = 234;
            else if (index == 7)
                retAddr = 235;
            else if (index == 8)
                retAddr = 222;
            else if (index == 9)
                retAddr = 223;

            return retAddr;
        }

        /// <summary>
        /// Number of request frames per poll cycle; GetPollingData builds frames only for indices 0
        /// and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read-holding-registers request (function 0x03) for slave id.
        /// The frame holds the start address and register count, each high byte first, then the CRC
        /// of the first six bytes. Index 0 reads 100 registers from 200 (200–299) and index 1 reads
        /// 78 from 300 (300–377); any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort u16_data = 0;
            byte[] retData = null;

            if (index == 0)
            {
                byte[] buff = new byte[8];

                buff[0] = id;
                buff[1] = 0x03;
                u16_data = 200;
                // BitConverter uses the host's byte order; on a little-endian host element 1 is
                // the high byte, so 200 is written as 0x00 0xC8.
                retData = BitConverter.GetBytes(u16_data);
                buff[2] = retData[1];
                buff[3] = retData[0];
                u16_data = 100;
                retData = BitConverter.GetBytes(u16_data);
                buff[4] = retData[1];
                buff[5] = retData[0];

                // The CRC covers the id, function, address and count (six bytes) and is stored in
                // the same element order as the other fields.
                u16_data = Util.CRC.GetCRC16(buff, 6);
                retData = BitConverter.GetBytes(u16_data);
                buff[6] = retData[1];
                buff[7] = retData[0];

                return buff;
            }
            else if (index == 1)
            {
                byte[] buff = new byte[8];

                buff[0] = id;
                buff[1] = 0x03;
                u16_data = 300;
                retData = BitConverter.GetBytes(u16_data);
                buff[2] = retData[1];
                buff[3] = retData[0];
                // 78 registers from 300 end at 377, the highest address GetControllingString
                // handles.
                u16_data = 78;
                retData = BitConverter.GetBytes(u16_data);
                buff[4] = retData[1];
                buff[5] = retData[0];

                u16_data = Util.CRC.GetCRC16(buff, 6);
                retData = BitConverter.GetBytes(u16_data);
                buff[6] = retData[1];
                buff[7] = retData[0];

                return buff;
            }

            return null;
        }

        /// <summary>
        /// Joins the two replies of a poll cycle. With an empty buffer, only a 205-byte frame is
        /// accepted (3-byte header + 100 × 2 data bytes + 2-byte CRC), and it is buffered without
        /// its last two bytes. Once data is buffered, only a 161-byte frame (3 + 78 × 2 + 2) is
        /// accepted; it is appended from offset 3, and only then does the method return true. Any
        /// other length clears the buffer and returns false, so a lost or out-of-order frame
        /// restarts the cycle at the first request.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // A correct first frame still returns false, because the cycle completes only with
                // the second frame.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 161)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }
		
		/// <summary>
		/// Total print width: 100 + 100 for the two paired items plus 8 × 50 for the single items,
		/// 600 in all.
		/// </summary>
		public int GetPrintPageWidth()
        {
            return 600;
        }

        /// <summary>
        /// Prints one controller's log page: the name across the page, a row of item titles, a row
        /// of setting/measure captions, then each register's values through PrintLogDataItem at the
        /// matching x positions. Vertically, the name starts at 70 (30 high), titles at 100,
        /// captions at 120 and values at 140.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues,
    int leftOffset, int PageNo)
        {
            int topOffset = 70;
			int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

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

            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            // Eight "measure" captions for the single-value items, at x = leftOffset + 200, 250,
            // …, 550.
            for (int i = 0; i < 8; i++)
            {
                DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200 + (50 * i), topOffset, 50, 20, mSFAlignmentCenter);
            }
            topOffset += 20;

            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, true, PageNo);

            // leftOffset moves by each column's width (100 for the paired items, 50 after that),
            // so the values line up under the titles drawn above.
            leftOffset += 100;
            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, true, PageNo);

            leftOffset += 100;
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

            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, false, PageNo);

            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, false, PageNo);
        }

        /// <summary>
        /// Creates the detail view for this model and calls InitializeUI before returning it, so
        /// the caller gets a view ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView ret = new DV_HVACDDC470V146(controller);
            ret.InitializeUI();
            return ret;
        }

        /// <summary>
        /// Initial list entry: four label/value pairs with placeholder texts, replaced when
        /// UpdateUIForControllerItem writes the readings.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name
                , Res2Str("temper_humi2"), "-0℃ / -0%"
                , Res2Str("oa_temper"), "-0℃"
                , Res2Str("ea_temper"), "-0℃"
                , Res2Str("mix_temp"), "-0℃"
                , 4
                , false, false, false
            );
        }

        /// <summary>
        /// On a missing reply, only the item's own reset runs; the controller is not changed here.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list entry from a received packet. Registers hold signed tenths shown with
        /// one decimal: raw 235 shows as "23.5℃" and raw -15 as "-1.5℃". Value1 is "temperature /
        /// humidity" from 220/221 when register 373 is nonzero, else from 213/214. Values 2–4 (230,
        /// 232, 234) are shown only when install registers 353, 354 and 355 are nonzero.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 tmpInt16;

            bool bExistSAIS = Util.CalAddress.mGetConverterAddrToInt16(packet, 373) > 0;

            if (bExistSAIS)
            {
                tmpInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", tmpInt16 * 0.1);

                tmpInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += string.Format(" / {0:F1}%", tmpInt16 * 0.1);
            }
            else
            {
                tmpInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", tmpInt16 * 0.1);

                tmpInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += string.Format(" / {0:F1}%", tmpInt16 * 0.1);
            }

            tmpInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", tmpInt16 * 0.1);

            // The install flag is read with the reader that ignores the high bit, and only a zero
            // result hides the value.
            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353) == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            tmpInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", tmpInt16 * 0.1);

            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            tmpInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", tmpInt16 * 0.1);

            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // The running and warning flags are copied from the controller, not decoded from this
            // packet. IsConnected is set because a packet has just been received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan drawing is handed to the panel singleton for this model.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_HVACDDC470_V146.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Sets or clears bit mask 1 of register 244 through the protocol manager, the same bit
        /// CheckControllerIsRunning reads, passing the action text and the Run/Stop labels.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        { }
    }
}
