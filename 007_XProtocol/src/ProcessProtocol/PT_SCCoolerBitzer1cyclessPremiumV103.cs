/*
 * Turns the register block read from one cooler controller into alarm lists, run and warning
 * flags, list-row and floor-plan values, trend statistics, Excel and printed daily reports, and
 * readable change-log text. GetPollingData builds two Modbus read requests, one for registers
 * 200–300 and one for 301–404, and CheckRecvData checks the length of each reply and joins both in
 * the controller's buffer. It reports a complete read only after the second part arrives. The
 * other methods then read registers by address, either from a packet through CalAddress or from
 * controller.recent_data. The eight trend items keep one slot order (LP, HP, OP, discharge,
 * control, oil, MP, supercooling) in logging, summaries, item lists and address lookups, while the
 * daily sheet and the printout put MP fourth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using Common;
using System.Drawing;
using Util;
using Common.ExcelDraw;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    class PT_SCCoolerBitzer1cyclessPremiumV103 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Holds the one shared instance; volatile so that a thread reading it outside the lock
        /// sees a fully built object.
        /// </summary>
        private static volatile PT_SCCoolerBitzer1cyclessPremiumV103 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Returns the shared instance using double-checked locking, so the lock is taken only
        /// while no instance exists yet.
        /// </summary>
        public static PT_SCCoolerBitzer1cyclessPremiumV103 Instance()
        {
            if( _instance == null)
            {
                lock( syncRoot)
                {
                    // Checks again inside the lock, because another thread may have created the
                    // instance between the outer check and taking the lock.
                    if( _instance == null) _instance = new PT_SCCoolerBitzer1cyclessPremiumV103();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the change-log line shown when a setting at the given register address is changed
        /// to value, in the form "name changed : text". Each address belongs to one formatting
        /// group. Addresses not listed, and values an enumerated case does not list, leave the
        /// result as the empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strText = string.Empty;

            switch (address)
            {
                // Numeric settings where 0 means the feature is off: value 0 prints the localized
                // "unused", and any other value prints the number followed by itemUnit, for
                // example 5 with unit "min" gives "5min".
                case 248: 
                case 249:
                case 250:  
                case 251: 
                case 252: 
                case 265:  
                case 274:  
                case 276: 
                case 277: 
                case 278: 
                case 279: 
                case 280: 
                case 281: 
                case 282: 
                case 289: 
                case 290: 
                case 291: 
                case 292: 
                case 293: 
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
                case 305: 
                case 306: 
                case 308: 
                case 397: 
                case 401:
                     
                        if (value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else strText = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // On/off switches: 0 prints "unused" and 1 prints "used"; any other value gives an
                // empty string.
                case 253: 
                case 312: 
                case 313: 
                case 314: 
                case 315: 
                case 316: 
                case 317: 
                case 392:
                        if (value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Negative values on this register stand for fixed capacity steps (-2 prints 100%,
                // -1 prints 75%), 0 prints "unused", and anything else prints as a number with its
                // unit.
                case 254:
                        if(value == -2) strText = String.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                        else if (value == -1) strText = String.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        else if(value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else strText = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Plain numeric settings with no special values; every value prints as the number
                // followed by itemUnit.
                case 255: 
                case 256: 
                case 257: 
                case 258: 
                case 259: 
                case 260: 
                case 261: 
                case 262: 
                case 267: 
                case 268: 
                case 283: 
                case 284: 
                case 286: 
                case 307: 
                case 309: 
                case 320: 
                case 321: 
                case 322: 
                case 323: 
                case 324: 
                case 325: 
                case 326: 
                case 327: 
                case 330: 
                case 331: 
                case 332: 
                case 333: 
                case 334: 
                case 335: 
                case 336: 
                case 337: 
                case 338: 
                case 339: 
                case 340: 
                case 341: 
                case 342: 
                case 343: 
                case 344: 
                case 345: 
                case 346: 
                case 347:
                case 348:
                case 349:
                case 350:
                case 351:
                case 352:
                case 356:
                case 357:
                case 358:
                case 359:
                case 382:
                case 383:
                case 384:
                case 385:
                case 390:
                case 391:
                case 394:
                case 395:
                case 398:
                case 402:
                case 403:
                    strText = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Two-way choice: 0 prints the MP label and 1 prints the LP label.
                case 404:
                    if (value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mp"));
                    else if (value == 1) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("lp"));
                    break;
                // Control mode: 0 pressure, 1 temperature, 2 temperature and pressure.
                // UpdateUIForControllerItem reads the same register to choose which values it
                // shows.
                case 263:
                        if (value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                        else if (value == 1) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 2) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_pressure"));
                    break;
                case 264:
                    if (value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 266:
                    if (value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;
                case 269:
                case 270:
                    if (value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    else if (value == 1) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
                    break;
                case 271:
                    if (value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else if (value == 1) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    break;
                case 272:
                    if (value == 0) strText = String.Format("{0} {1} : CSH", itemName, Res2Str("changed"));
                    else if (value == 1) strText = String.Format("{0} {1} : HS64", itemName, Res2Str("changed"));
                    else if (value == 2) strText = String.Format("{0} {1} : HS74", itemName, Res2Str("changed"));
                    else if (value == 3) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hanbell"));
                    break;
                case 273:
                    if (value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                    else if (value == 1) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    break;
                case 275:
                    if (value == 0) strText = String.Format("{0} {1} : 1단계", itemName, Res2Str("changed"), Res2Str("step1_2"));
                    else if (value == 1) strText = String.Format("{0} {1} : 3단계", itemName, Res2Str("changed"), Res2Str("step3_2"));
                    break;
                case 285:
                        if (value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 2) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                // -50.1 is the "unused" marker for this register. The test compares doubles
                // exactly, so only a value equal to -50.1 gets the unused text.
                case 400:
                        if (value == -50.1) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else strText = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern as register 400, but here the unused marker is -45.1.
                case 310: 
                case 311: 
                        if (value == -45.1) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else strText = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 318: 
                    if (value == 0) strText = String.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 1) strText = String.Format("{0} {1} : MP", itemName, Res2Str("changed"));
                    break;
                case 319: 
                    if (value == 0) strText = String.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    else if (value == 1) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));
                    break;
                case 328:
                    if (value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 3) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;
                case 329: 
                    if (value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 2) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_count"));
                    else if (value == 3) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;
                case 374:
                case 375:
                    if (value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                    else if(value == 1) strText = String.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 2) strText = String.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    break;
                case 393:
                    if (value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strText = String.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                    else if (value == 2) strText = String.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                    else if (value == 3) strText = String.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                        break;
                case 396:
                    if (value == 0) strText = String.Format("{0} {1} : OFS", itemName, Res2Str("changed"));
                    else if (value == 1) strText = String.Format("{0} {1} : MPV", itemName, Res2Str("changed"));
                    break;
                // The labels for values 1 and 2 depend on the controller's current mode in
                // recent_data[63]: mode 1 gives temperature-based labels, modes 0 and 2 give
                // pressure-based ones. Any other mode leaves the text empty. Within a known mode,
                // values above 2 print "unknown".
                case 399:
                    if (controller.recent_data[63] == 1)
                    {
                        if (value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 2) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                        else strText = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    else if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
                    {
                        if (value == 0) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                        else if (value == 2) strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_press"));
                        else strText = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    break;
            }

            // Is empty when neither the address nor the value matched a branch, so callers should
            // be ready for an empty string.
            return strText;
        }

        /// <summary>
        /// Fills items with one entry per active alarm bit in registers 245 and 246 and returns how
        /// many there are. Returns -1 if items is null. Each key is the bit position counted across
        /// both registers: 0–15 for register 245 and 16–31 for register 246.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Clearing first keeps entries from an earlier call out of the result and stops Add
            // from throwing on a key that is already present.
            items.Clear();

            // A register takes two bytes with the high byte first, so data[addr + 1] is the low
            // byte (bits 0–7) and data[addr] is the high byte (bits 8–15).
            int addr = CalAddress.mGetConverterAddressPos(245);

            // The label for bit 0 depends on the setting in recent_data[71]: 0 uses the localized
            // air-blow alarm, and any other value uses a fixed literal label.
            if (controller.recent_data[71] == 0)
            {
                if ((data[addr + 1] & 0x1) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            }
            else
            {
                if ((data[addr + 1] & 0x1) > 0) items.Add(0, "펌프 점검");
            }
            if ((data[addr + 1] & 0x2) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[addr + 1] & 0x4) > 0) items.Add(2, Res2Str("lp_input_alarm"));
            if ((data[addr + 1] & 0x8) > 0) items.Add(3, Res2Str("hp_input_alarm"));
            if ((data[addr + 1] & 0x10) > 0) items.Add(4, Res2Str("int_alarm"));
            // Bit 5 has the same kind of setting-dependent label, chosen by recent_data[196].
            if (controller.recent_data[196] == 0)
            {
                if ((data[addr + 1] & 0x20) > 0) items.Add(5, "오일 흐름 점검");
            }
            else
            {
                if ((data[addr + 1] & 0x20) > 0) items.Add(5, "MPV 점검");
            }
            if ((data[addr + 1] & 0x40) > 0) items.Add(6, Res2Str("oil_level_alarm"));
            if ((data[addr + 1] & 0x80) > 0) items.Add(7, Res2Str("oil_dp_alarm"));

            // High byte of register 245 gives keys 8–15. For example, register value 0x0104 yields
            // key 2 (lp_input_alarm) from the low byte and key 8 (alarm_rp) from the high byte.
            if ((data[addr] & 0x1) > 0) items.Add(8, Res2Str("alarm_rp"));
            if ((data[addr] & 0x2) > 0) items.Add(9, Res2Str("cf1_alarm"));
            if ((data[addr] & 0x4) > 0) items.Add(10, Res2Str("cf2_alarm"));
            if ((data[addr] & 0x8) > 0) items.Add(11, Res2Str("cf3_alarm"));
            if ((data[addr] & 0x10) > 0) items.Add(12, Res2Str("cf4_alarm"));
            if ((data[addr] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable_alarm"));
            if ((data[addr] & 0x40) > 0) items.Add(14, Res2Str("hp_alarm"));
            if ((data[addr] & 0x80) > 0) items.Add(15, Res2Str("dp_alarm"));

            // Register 246 continues the numbering at 16, with its low byte giving keys 16–23 and
            // its high byte keys 24–31.
            addr = CalAddress.mGetConverterAddressPos(246);

            if ((data[addr + 1] & 0x1) > 0) items.Add(16, Res2Str("lp_sensor_alarm"));
            if ((data[addr + 1] & 0x2) > 0) items.Add(17, Res2Str("hp_sensor_alarm"));
            if ((data[addr + 1] & 0x4) > 0) items.Add(18, Res2Str("op_sensor_alarm"));
            if ((data[addr + 1] & 0x8) > 0) items.Add(19, Res2Str("discharge_sensor_alarm"));
            if ((data[addr + 1] & 0x10) > 0) items.Add(20, Res2Str("control_sensor_alarm"));
            if ((data[addr + 1] & 0x20) > 0) items.Add(21, Res2Str("oil_sensor_alarm"));
            // Bit 6 of the low byte and bit 4 of the high byte both take their label from the
            // setting in recent_data[204], but with opposite tests (== 1 here, == 0 below).
            if (controller.recent_data[204] == 1)
            {
                if ((data[addr + 1] & 0x40) > 0) items.Add(22, Res2Str("check_mp_sensor"));
            }
            else
            {
                if ((data[addr + 1] & 0x40) > 0) items.Add(22, Res2Str("check_lp_outdoor_sensor"));
            }
            if ((data[addr + 1] & 0x80) > 0) items.Add(23, Res2Str("check_hp_outdoor_sensor"));

            if ((data[addr] & 0x1) > 0) items.Add(24, Res2Str("discharge_high_temp_alarm"));
            if ((data[addr] & 0x2) > 0) items.Add(25, Res2Str("oil_fan_alarm"));
            if ((data[addr] & 0x4) > 0) items.Add(26, Res2Str("alarm_low_temper"));
            if ((data[addr] & 0x8) > 0) items.Add(27, Res2Str("alarm_high_temper"));

            if (controller.recent_data[204] == 0)
            {
                if ((data[addr] & 0x10) > 0) items.Add(28, Res2Str("mp_alarm"));
            }
            else
            {
                if ((data[addr] & 0x10) > 0) items.Add(28, Res2Str("lp_alarm"));
            }
            if ((data[addr] & 0x20) > 0) items.Add(29, Res2Str("water_flow_alarm"));
            if ((data[addr] & 0x40) > 0) items.Add(30, Res2Str("supercooling_alarm"));
            if ((data[addr] & 0x80) > 0) items.Add(31, "MPV");

            // Counts only the bits that were set, so 0 means no alarm.
            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of the low byte of register 244, the same register that
        /// RunControl changes.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(244);
            if ((data[addr + 1] & 0x1) > 0) return true;

            return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(245);

            // Checks the four bytes starting at register 245's position; with two bytes per
            // register this covers both alarm registers, so any set bit that CheckWarningData
            // would list makes this true.
            if (data[addr] > 0 || data[addr + 1] > 0 || data[addr + 2] > 0 || data[addr + 3] > 0) return true;

            return false;
        }

        /// <summary>
        /// For each of the eight trend slots, adds a sample scaled by 0.1 when the enable flag for
        /// that item in recent_data[112..119] is 1, and otherwise resets the slot. The source
        /// indexes 17, 18 and 22–27 are the trend addresses 217, 218 and 222–227 less 200, the
        /// start of the first poll.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            if (controller.recent_data[112] == 1) //  LP
                AccumTrend(controller, 17, 0.1, 0);
            else InitTrend(controller, 0);
            if (controller.recent_data[113] == 1) //  HP
                AccumTrend(controller, 18, 0.1, 1);
            else InitTrend(controller, 1);
            if (controller.recent_data[114] == 1) //  OP
                AccumTrend(controller, 22, 0.1, 2);
            else InitTrend(controller, 2);
            if (controller.recent_data[115] == 1) //  토출
                AccumTrend(controller, 23, 0.1, 3);
            else InitTrend(controller, 3);
            if (controller.recent_data[116] == 1) //  제어
                AccumTrend(controller, 24, 0.1, 4);
            else InitTrend(controller, 4);
            if (controller.recent_data[117] == 1) //  오일
                AccumTrend(controller, 25, 0.1, 5);
            else InitTrend(controller, 5);
            if (controller.recent_data[118] == 1) //  MP
                AccumTrend(controller, 26, 0.1, 6);
            else InitTrend(controller, 6);
            if (controller.recent_data[119] == 1) //  과냉각
                AccumTrend(controller, 27, 0.1, 7);
            else InitTrend(controller, 7);
        }

        /// <summary>
        /// Builds summary statistics for the eight trend addresses into a new TrendLogItems. It
        /// then starts a new logging period by clearing the buffer and resetting the start time.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            Common.TrendLogItems items = new Common.TrendLogItems(controller);
            StatTrendData(controller, items, 217, 0);   //  LP
            StatTrendData(controller, items, 218, 1);   //  HP
            StatTrendData(controller, items, 222, 2);   //  OP
            StatTrendData(controller, items, 223, 3);   //  토출
            StatTrendData(controller, items, 224, 4);   //  제어
            StatTrendData(controller, items, 225, 5);   //  오일
            StatTrendData(controller, items, 226, 6);   //  MP
            StatTrendData(controller, items, 227, 7);   //  과냉각

            // Must come after every StatTrendData call, because those calls read the buffered
            // samples that this clears.
            controller.ClearLoggingBuffer();

            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes one controller's daily block (layout, then values) starting at column datum.
        /// Returns false if any step throws.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);
                // Moves datum past this block's eight columns so that the next controller's block
                // starts beside it. Because this is inside the try, a failed write leaves datum
                // unchanged.
                datum += 8;
            }
            catch { return false; }

            return true;
        }

        /// <summary>
        /// Lists the eight exported trend columns with their register addresses, in slot order, so
        /// index i here matches GetTrendDataItemAddress(i).
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]{   
                new ExcelTrenditems(Res2Str("lp"), 217),
                new ExcelTrenditems(Res2Str("hp"), 218),
                new ExcelTrenditems(Res2Str("op"), 222),
                new ExcelTrenditems(Res2Str("discharge_temper"), 223),
                new ExcelTrenditems(Res2Str("control_temper"), 224),
                new ExcelTrenditems(Res2Str("oil_temper"), 225),
                new ExcelTrenditems(Res2Str("mp"), 226),
                new ExcelTrenditems(Res2Str("supercooling"), 227)});

            return group;
        }

        /// <summary>
        /// Draws the empty daily table for one controller in columns datum to datum+7. Row 4 holds
        /// the merged controller name, rows 5–6 hold the column headers, and the data rows run from
        /// 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int colIndex = datum;
            string cell = String.Empty;

            colIndex = datum + 7;
            // Title spans all eight columns of row 4; with datum 2, for example, the address is
            // B4:I4.
            cell = ExcelCellBase.GetAddress(4, datum, 4, colIndex);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10,	"", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            
            colIndex = datum;

            // Each header cell merges rows 5 and 6 of one column. The postfix colIndex++ passes
            // the current column and then moves to the next, so the headers fill datum..datum+7
            // from left to right. This order (MP fourth) must match the order in
            // ExcelPrintData_Daily.
            cell = ExcelCellBase.GetAddress(5, datum, 6, colIndex++);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));
            cell = ExcelCellBase.GetAddress(5, colIndex, 6, colIndex++);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));
            cell = ExcelCellBase.GetAddress(5, colIndex, 6, colIndex++);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("op"));

            cell = ExcelCellBase.GetAddress(5, colIndex, 6, colIndex++);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mp"));
                
            cell = ExcelCellBase.GetAddress(5, colIndex, 6, colIndex++);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));

            cell = ExcelCellBase.GetAddress(5, colIndex, 6, colIndex++);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));
                
            cell = ExcelCellBase.GetAddress(5, colIndex, 6, colIndex++);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oil_temper"));

            cell = ExcelCellBase.GetAddress(5, colIndex, 6, colIndex++);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("supercooling"));
                
            //  테두리
            colIndex = datum + 7;
            // Thin outline around the whole block, from the title row to the last data row.
            this.SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, colIndex), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colIndex), ExcelBorderStyle.Thin);

            colIndex = datum + 7;
            cell = ExcelCellBase.GetAddress(5, datum, 5, colIndex);
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            colIndex = datum;
            colIndex += 7;
            cell = ExcelCellBase.GetAddress(6, datum, 6, colIndex);
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            colIndex = datum;
            // Draws a right border on each of the eight columns from the header rows to the last
            // data row, which gives every column a vertical divider.
            cell = ExcelCellBase.GetAddress(5, colIndex, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colIndex);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colIndex++;
            cell = ExcelCellBase.GetAddress(5, colIndex, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colIndex);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colIndex++;
            cell = ExcelCellBase.GetAddress(5, colIndex, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colIndex);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colIndex++;
            cell = ExcelCellBase.GetAddress(5, colIndex, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colIndex);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colIndex++;
            cell = ExcelCellBase.GetAddress(5, colIndex, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colIndex);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colIndex++;
            cell = ExcelCellBase.GetAddress(5, colIndex, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colIndex);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colIndex++;
            cell = ExcelCellBase.GetAddress(5, colIndex, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colIndex);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colIndex++;
            cell = ExcelCellBase.GetAddress(5, colIndex, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colIndex);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            colIndex = Convert.ToChar(datum + 7);
            // Dotted lines go under every data row except the last, which already has the thin
            // outline at its bottom.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, colIndex);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the logged values for each address to consecutive indexes starting at datum. The
        /// order here is the same as the header order in ExcelBaseLayout_Daily. Returns without
        /// writing if the sheet or the log is null.
        /// </summary>
        private void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            int rowIndex = datum;
            string cell = String.Empty;
            rowIndex = datum;
            ExcelPrintLogValues(ws, logValues, 217, rowIndex++);  //  LP
            ExcelPrintLogValues(ws, logValues, 218, rowIndex++);  //  HP
            ExcelPrintLogValues(ws, logValues, 222, rowIndex++);  //  OP
            ExcelPrintLogValues(ws, logValues, 226, rowIndex++);  //  MP
            ExcelPrintLogValues(ws, logValues, 223, rowIndex++);  //  토출
            ExcelPrintLogValues(ws, logValues, 224, rowIndex++);  //  제어
            ExcelPrintLogValues(ws, logValues, 225, rowIndex++);  //  오일
            ExcelPrintLogValues(ws, logValues, 227, rowIndex++);  //  과냉각
        }

        /// <summary>
        /// Fills items with the eight localized trend names in slot order and returns 8. Returns -1
        /// if the list is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("lp"));
            items.Add(Res2Str("hp"));
            items.Add(Res2Str("op"));
            items.Add(Res2Str("discharge_temper"));
            items.Add(Res2Str("control_temper"));
            items.Add(Res2Str("oil_temper"));
            items.Add(Res2Str("mp"));
            items.Add(Res2Str("supercooling"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend slot index to its register address. Slots 0–1 map to 217–218 and slots 2–7
        /// to 222–227; an index outside 0–7 returns the sentinel 65535.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 65535;

            if (index == 0) addr = 217;
            else if (index == 1) addr = 218;
            else if (index == 2) addr = 222;
            else if (index == 3) addr = 223;
            else if (index == 4) addr = 224;
            else if (index == 5) addr = 225;
            else if (index == 6) addr = 226;
            else if (index == 7) addr = 227;

            return addr;
        }

        /// <summary>
        /// Two requests make up one full read, matching indexes 0 and 1 in GetPollingData and the
        /// two-part buffering in CheckRecvData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus read request (function 0x03) for the given slave id: start
        /// register and register count, each high byte first, then a CRC over the first six bytes.
        /// Any index other than 0 or 1 returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort startaddr = 0;
            ushort numofaddr = 0;
            byte[] temp = null;

            if (index == 0)
            {
                byte[] btResult = new byte[8];
                btResult[0] = id;
                btResult[1] = 0x03;
                // BitConverter gives the low byte first on a little-endian host, so temp[1] is
                // written first to send the address high byte first.
                startaddr = 200; // 0xC8;
                temp = BitConverter.GetBytes(startaddr);
                btResult[2] = temp[1];
                btResult[3] = temp[0];
                // 101 registers starting at 200 covers 200 through 300, which ends where the
                // second request begins.
                numofaddr = 101; // 0x65;
                temp = BitConverter.GetBytes(numofaddr);
                btResult[4] = temp[1];
                btResult[5] = temp[0];
                // The CRC covers bytes 0–5 and fills bytes 6–7 in the same temp[1]-then-temp[0]
                // order as the fields before it.
                startaddr = CRC.GetCRC16(btResult, 6);
                temp = BitConverter.GetBytes(startaddr);
                btResult[6] = temp[1];
                btResult[7] = temp[0];
                return btResult;
            }
            else if (index == 1)
            {
                byte[] btResult = new byte[8];
                btResult[0] = id;
                btResult[1] = 0x03;
                // The second block, 104 registers starting at 301, covers 301 through 404, the
                // highest register this protocol reads.
                startaddr = 301; // 0x12D;
                temp = BitConverter.GetBytes(startaddr);
                btResult[2] = temp[1];
                btResult[3] = temp[0];
                numofaddr = 104; // 0x68;
                temp = BitConverter.GetBytes(numofaddr);
                btResult[4] = temp[1];
                btResult[5] = temp[0];
                startaddr = CRC.GetCRC16(btResult, 6);
                temp = BitConverter.GetBytes(startaddr);
                btResult[6] = temp[1];
                btResult[7] = temp[0];
                return btResult;
            }

            return null;
        }

        /// <summary>
        /// Joins the two poll replies into the controller buffer and returns true only once the
        /// second reply has been added to a buffered first reply. An unexpected length at either
        /// stage clears the buffer and starts over.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // 207 bytes is the size of the first reply: 3 header bytes, 101 registers × 2 =
                // 202 data bytes, and 2 CRC bytes. It is buffered from offset 0 without the final
                // 2 CRC bytes.
                if (length == 207) controller.BufferingData(packet, 0, (length - 2));
                else controller.ClearDataBuffer();
            }
            else
            {
                // 213 bytes is the size of the second reply: 3 + 104 × 2 + 2. It is added from
                // offset 3, which leaves out its header so its data follows the first part.
                if (length == 213)
                {
                    controller.BufferingData(packet, 3, (length - 3));
                    return true;
                }
                else controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// 400 pixels fits the eight printed columns at 50 pixels each.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 400;
        }

        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // The controller name takes 30 pixels from a top offset of 70, the headers take 40
            // more, and the data rows start at 140.
            int topOffset = 70;

            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset+50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("op"), g, mNormalFont, leftOffset+100, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mp"), g, mNormalFont, leftOffset + 150, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge"), g, mNormalFont, leftOffset+200, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control"), g, mNormalFont, leftOffset + 250, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil"), g, mNormalFont, leftOffset + 300, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("supercooling"), g, mNormalFont, leftOffset + 350, topOffset, 50, 40, mSFAlignmentCenter);

            topOffset += 40;

            int topOffsetSave = topOffset;

            // Each column is 50 pixels wide, and the columns go from left to right in the same
            // order as the headers above (MP fourth).
            PrintLogDataItem(g, 217, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 226, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 224, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 225, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 227, logValues, leftOffset, topOffset, false, PageNo);

        }

        /// <summary>
        /// Creates a detail view for this controller and initializes its UI before returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_SCCoolerBitzer1cyclessPremiumV103(controller);
            view.InitializeUI();

            return view;
        }

        /// <summary>
        /// Creates the list row with placeholder labels and "-" values. UpdateUIForControllerItem
        /// replaces these once data arrives.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(
                    controller.ConverterID, controller.ID, controller.Name,
                    string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting")), "-", Res2Str("hp"), "-", "", "", "", "",
                    2, false, false, false);                                //  ControllerItem 만들기
            
            return item;
        }

        /// <summary>
        /// Only resets the row's data; the controller is not used.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list row from a received packet based on the control mode in register 263:
        /// 0 is pressure, 1 is temperature, 2 is both. Registers 312, 313, 314 and 316 act as
        /// enable flags, and a value shows only when its flag is above zero. For a mode outside 0–2
        /// the value fields keep their previous state.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];
            short value = 0;
            string str = string.Empty;
            int addr;

            //  renewal current values

            int nOption = CalAddress.mGetConverterAddrToInt16(packet, 263);

            // Pressure mode shows LP with its setpoint (217/257) and HP (218). Raw values are
            // tenths, so raw 125 is shown as 12.5bar.
            if (nOption == 0)
            {
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;
                addr = CalAddress.mGetConverterAddrToInt16(packet, 312);
                if (addr > 0)
                {
                    item.IsShowValue1 = true;

                    item.Value1Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    item.Value1Current = string.Format("{0:F1}/{1:F1}bar", CalAddress.mGetConverterAddrToInt16(packet, 217)*0.1, CalAddress.mGetConverterAddrToInt16(packet, 257)*0.1);
                }
                else
                {
                    item.IsShowValue1 = false;
                }

                addr = CalAddress.mGetConverterAddrToInt16(packet, 313);
                if (addr > 0)
                {
                    item.IsShowValue2 = true;

                    item.Value2Name = Res2Str("hp");
                    item.Value2Current = string.Format("{0:F1}bar", CalAddress.mGetConverterAddrToInt16(packet, 218) * 0.1);
                }
                else
                {
                    item.IsShowValue2 = false;
                }
            }
            else if (nOption == 1)
            {
                // Temperature mode shows only the control temperature (224) against its setting
                // (255), for example raw 45 and 50 give "4.5/5.0℃".
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                addr = CalAddress.mGetConverterAddrToInt16(packet, 316);
                if (addr > 0)
                {
                    item.IsShowValue1 = true;

                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    item.Value1Current = string.Format("{0:F1}/{1:F1}℃", CalAddress.mGetConverterAddrToInt16(packet, 224) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 255) * 0.1);
                }
                else
                {
                    item.IsShowValue1 = false;
                }
            }
            else if (nOption == 2)
            {
                // Combined mode shows up to four values: temperature/setting, LP/setpoint, HP, and
                // OP (222), each behind its own enable flag.
                addr = CalAddress.mGetConverterAddrToInt16(packet, 316);
                if (addr > 0)
                {
                    item.IsShowValue1 = true;

                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    item.Value1Current = string.Format("{0:F1}/{1:F1}℃", CalAddress.mGetConverterAddrToInt16(packet, 224)*0.1, CalAddress.mGetConverterAddrToInt16(packet, 255)*0.1);
                }
                else item.IsShowValue1 = false;

                addr = CalAddress.mGetConverterAddrToInt16(packet, 312);
                if (addr > 0)
                {
                    item.IsShowValue2 = true;

                    item.Value2Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    item.Value2Current = string.Format("{0:F1}/{1:F1}bar", CalAddress.mGetConverterAddrToInt16(packet, 217)*0.1, CalAddress.mGetConverterAddrToInt16(packet, 257)*0.1);
                }
                else item.IsShowValue2 = false;

                addr = CalAddress.mGetConverterAddrToInt16(packet, 313);
                if (addr > 0)
                {
                    item.IsShowValue3 = true;

                    item.Value3Name = Res2Str("hp");
                    item.Value3Current = string.Format("{0:F1}bar", CalAddress.mGetConverterAddrToInt16(packet, 218)*0.1);
                }
                else
                {
                    item.IsShowValue3 = false;
                }

                addr = CalAddress.mGetConverterAddrToInt16(packet, 314);
                if (addr > 0)
                {
                    item.IsShowValue4 = true;

                    item.Value4Name = "OP";
                    value = CalAddress.mGetConverterAddrToInt16(packet, 222);
                    item.Value4Current = string.Format("{0:F1}bar", value * 0.1);
                }
                else
                {
                    item.IsShowValue4 = false;
                }
            }
            
            // Run and warning state come from flags already stored on the controller, not from
            // this packet, and receiving a packet marks the row as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Hands the floor-plan update to the shared instance of another panel updater class.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_SCDDC470SCREW1CYCLEPREMIUMV201001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Switches the run bit in register 244 on or off through the protocol manager, with "Run"
        /// and "Stop" as the labels for the two states.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            DateTime parseTime = DateTime.Now;
            // Writes six registers starting at 200 with the local time: hour, minute, second, day,
            // month and year minus 2000.
            byte[] btResult = GetFC16Packet(controller.ID, 200, new int[] { parseTime.Hour, parseTime.Minute, parseTime.Second, parseTime.Day, parseTime.Month, parseTime.Year - 2000 });
            // If no packet could be built, nothing is sent.
            if (btResult == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, btResult, btResult.Length);
        }
        /// <summary>
        /// Uses the default floor-plan panel type for this controller.
        /// </summary>
        public override FloorPlanPanel GetFloorPlanPanel()
        {
            return new DefaultFloorPlanPanel2();
        }
    }
}
