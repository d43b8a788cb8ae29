/*
 * Implements the polling and display protocol for one controller model. Three
 * read-holding-register requests (function 0x03) fetch registers 200-472, and CheckRecvData
 * stitches the three replies into the controller's buffer; the other methods then read flags and
 * values out of that data by register number through CalAddress. TrendDataLogging samples
 * controller.recent_data into fourteen per-slot accumulators, and SummaryTrendData later reduces
 * each slot to max, average and min, then clears them all. One register list (213-220, 229-231,
 * 238-240) drives the trend item names, the printed log columns and, without 238, the Excel daily
 * rows, so the order in those methods must stay aligned. Writes go out through XProtocolManager: a
 * bit change on register 297 for run/stop, and a multi-register write at 200 for the clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using Common;
using Common.ExcelDraw;
using Util;

using XControls;

using XProtocol.FPContainer;
using XProtocol.DetailView;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Only one instance exists per process (see Instance). Most methods are stateless lookups
    /// against the controller's data. The Excel and print helpers draw through members inherited
    /// from BaseProcessProtocolData, such as SetExcelText, DrawTextWithRect and Res2Str.
    /// </summary>
    class PT_ESSHPDDC478HEATAIRV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Uses double-checked locking. The unlocked null test avoids taking the lock on every call
        /// once the instance exists. The second test inside the lock stops two threads that both
        /// saw null from each creating an instance.
        /// </summary>
        public static PT_ESSHPDDC478HEATAIRV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ESSHPDDC478HEATAIRV100();
                }
            }
            return _instance;
        }
        /// <summary>
        /// Marked volatile so a thread reading it outside the lock sees a fully published instance
        /// rather than a reordered write.
        /// </summary>
        private static volatile PT_ESSHPDDC478HEATAIRV100 _instance = null;
        /// <summary>
        /// Lock object, used only while Instance creates the first object.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Builds the log text for a value written to a register: itemName, the localized "changed"
        /// word, then either a localized state name or the value with itemUnit appended. The
        /// register number picks the rule. An address that is not listed, or a value outside the
        /// listed codes of an enumerated register, leaves the empty string. controller is not read.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strReturn = string.Empty;
            switch (address)
            {
                // Register 302 is enumerated: 0, 1 and 2 map to the cold_water, hot_water and
                // Hybrid resource strings. Value 1, for example, yields "<itemName> <changed> :
                // <hot_water text>".
                case 302:
                    if (value == 0)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cold_water"));
                    else if (value == 1)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hot_water"));
                    else if (value == 2)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("Hybrid"));
                    break;
                // Register 270 holds a state code from 0 to 6, each mapped to its own resource
                // string. A code of 7 or above yields an empty result.
                case 270:
                    if (value == 0)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ready"));
                    else if (value == 1)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wait"));
                    else if (value == 2)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("delay_before_execution"));
                    else if (value == 3)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("under_equal_pressure"));
                    else if (value == 4)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rest"));
                    else if (value == 5)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("purging"));
                    else if (value == 6)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("delay_after_close"));
                    break;
                // Plain numeric registers. The double is formatted with the current culture's
                // default format and the unit is appended with no space, so 25.5 with unit ℃
                // prints "25.5℃" under a culture that uses a decimal point.
                case 303: case 304: case 305: case 310: case 311: case 312: case 313: case 316: case 318:
                case 327: case 328: case 329: case 331: case 333: case 335: case 336: case 337: case 338:
                case 339: case 340: case 341: case 342: case 343: case 344: case 345: case 346: case 347:
                case 348: case 349: case 350: case 394: case 395: case 396: case 400: case 401: case 405:
                case 406: case 407: case 411: case 412: case 416: case 417: case 418: case 422: case 423:
                case 427: case 428: case 429: case 433: case 434: case 444: case 445: case 446: case 448:
                case 449: case 450: case 451: case 452: case 453: case 454: case 457: case 459:
                    strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Registers where 0 means the function is off. A value of 0 prints the unused
                // string; any other value prints like the plain numeric group.
                case 306: case 307: case 308: case 309: case 315: case 317: case 319: case 321: case 322:
                case 324: case 330: case 353: case 354: case 355: case 356: case 357: case 358: case 359:
                case 360: case 361: case 362: case 364: case 371: case 373: case 374: case 375: case 377:
                case 378: case 391: case 392: case 393: case 402: case 403: case 404: case 413: case 414:
                case 415: case 419: case 420: case 421: case 424: case 425: case 426: case 430: case 431:
                case 432: case 439: case 455: case 456: case 458: case 471: case 472:
                    if (value == 0)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Register 314 is a three-way option: 0 maps to unused, 1 to always2 and 2 to run,
                // named by their resource keys. Any other value leaves the result empty.
                case 314:
                    if (value == 0)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always2"));
                    else if (value == 2)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;
                // For these registers -1.1 marks unused. The test is exact double equality, so
                // only a value equal to the literal -1.1 prints the unused text; every other value
                // prints as a number with its unit.
                case 326: case 397: case 398: case 399: case 408: case 409: case 410: case 440: case 443: case 447:
                    if (value == -1.1)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern as above, with -40.1 as the unused marker.
                case 325:
                    if (value == -40.1)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern as above, with -50.1 as the unused marker.
                case 438:
                    if (value == -50.1)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            // Empty when no case and no value branch matched.
            return strReturn;
        }

        /// <summary>
        /// Rebuilds items as a map from a fixed fault key to a display name, one entry per set
        /// fault bit in registers 298, 237, 299, 300 and 301 of data. Returns the number of
        /// entries, or -1 when items is null. Keys are not in register order: key 13 comes from
        /// register 237, keys 38-39 from register 299, and key 16 is never used.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps Add from throwing on keys left over from an earlier call. It
            // also drops faults that have since cleared.
            items.Clear();

            int pos = 0;

            // pos is the byte offset of the register's two bytes in data. Byte pos + 1 is tested
            // for the flags mapped to keys 0-7, and byte pos for keys 8-14.
            pos = CalAddress.mGetConverterAddressPos(298);
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("pump"));
            if ((data[pos + 1] & 0x02) > 0) 
                items.Add(1, Res2Str("fan1"));
            if ((data[pos + 1] & 0x04) > 0)
                items.Add(2, Res2Str("fan2"));
            if ((data[pos + 1] & 0x08) > 0)
                items.Add(3, Res2Str("comp"));
            if ((data[pos + 1] & 0x10) > 0)
                items.Add(4, "WFS1");
            if ((data[pos + 1] & 0x20) > 0)
                items.Add(5, "WFS2");
            if ((data[pos + 1] & 0x40) > 0)
                items.Add(6, "NPR");
            if ((data[pos + 1] & 0x80) > 0)
                items.Add(7, Res2Str("cold_water_outlet_low_temp"));
            if ((data[pos + 0] & 0x01) > 0)
                items.Add(8, Res2Str("hot_water_outlet_high_temp"));
            if ((data[pos + 0] & 0x02) > 0)
                items.Add(9, Res2Str("hot_water_outlet_low_temp"));
            if ((data[pos + 0] & 0x04) > 0)
                items.Add(10, Res2Str("cold_water_outlet_high_temp"));
            if ((data[pos + 0] & 0x08) > 0)
                items.Add(11, Res2Str("defrost_unstable"));
            // Bits 0x10 and 0x40 of this byte are not tested. Key 12 comes from 0x20 and key 14
            // from 0x80; key 13 is taken from register 237 below.
            if ((data[pos + 0] & 0x20) > 0)
                items.Add(12, Res2Str("oa_inhale_temp_diff"));
            if ((data[pos + 0] & 0x80) > 0)
                items.Add(14, Res2Str("hp"));

            // Only bit 0x01 of register 237 is read, as key 13.
            pos = CalAddress.mGetConverterAddressPos(237);
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(13, Res2Str("discharge_high_temp"));

            // Register 299: bits 0x01, 0x04, 0x08 and 0x10 of byte pos + 1 map to keys 15, 17, 38
            // and 39.
            pos = CalAddress.mGetConverterAddressPos(299);
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(15, Res2Str("lp"));
            if ((data[pos + 1] & 0x04) > 0)
                items.Add(17, Res2Str("freeze"));
            if ((data[pos + 1] & 0x08) > 0)
                items.Add(38, "OCS");
            if ((data[pos + 1] & 0x10) > 0)
                items.Add(39, "COMP2");

            // Register 300 uses all sixteen bits. The eight bits of byte pos + 1 are AI1-AI8 (keys
            // 18-25), and those of byte pos are the eight MC-8NT ports (keys 26-33).
            pos = CalAddress.mGetConverterAddressPos(300);
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(18, "AI1");
            if ((data[pos + 1] & 0x02) > 0)
                items.Add(19, "AI2");
            if ((data[pos + 1] & 0x04) > 0)
                items.Add(20, "AI3");
            if ((data[pos + 1] & 0x08) > 0)
                items.Add(21, "AI4");
            if ((data[pos + 1] & 0x10) > 0)
                items.Add(22, "AI5");
            if ((data[pos + 1] & 0x20) > 0)
                items.Add(23, "AI6");
            if ((data[pos + 1] & 0x40) > 0)
                items.Add(24, "AI7");
            if ((data[pos + 1] & 0x80) > 0)
                items.Add(25, "AI8");
            if ((data[pos + 0] & 0x01) > 0)
                items.Add(26, "MC-8NT Port1");
            if ((data[pos + 0] & 0x02) > 0)
                items.Add(27, "MC-8NT Port2");
            if ((data[pos + 0] & 0x04) > 0)
                items.Add(28, "MC-8NT Port3");
            if ((data[pos + 0] & 0x08) > 0)
                items.Add(29, "MC-8NT Port4");
            if ((data[pos + 0] & 0x10) > 0)
                items.Add(30, "MC-8NT Port5");
            if ((data[pos + 0] & 0x20) > 0)
                items.Add(31, "MC-8NT Port6");
            if ((data[pos + 0] & 0x40) > 0)
                items.Add(32, "MC-8NT Port7");
            if ((data[pos + 0] & 0x80) > 0)
                items.Add(33, "MC-8NT Port8");

            // Register 301: the four lowest bits of byte pos + 1 give sensor and communication
            // faults, keys 34-37.
            pos = CalAddress.mGetConverterAddressPos(301);
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(34, Res2Str("hp_sensor"));
            if ((data[pos + 1] & 0x02) > 0)
                items.Add(35, Res2Str("lp_sensor"));
            if ((data[pos + 1] & 0x04) > 0)
                items.Add(36, "SPG-FC 통신");
            if ((data[pos + 1] & 0x08) > 0)
                items.Add(37, Res2Str("mc8nt_comm"));

            // With every tested bit set the count is 39, covering keys 0-15 and 17-39.
            return items.Count();
        }

        /// <summary>
        /// Returns true when bit 0x01 of byte pos + 1 of register 297 is set. RunControl writes
        /// this same bit.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(297);
            if ((data[pos+1] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Returns true when any fault bit of register 298 or 299 that CheckWarningData reports is
        /// set. Registers 237, 300 and 301 are not consulted, so a discharge, AI, port, sensor or
        /// communication fault appears in the warning list without making this return true.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(298);
            // Testing each of the eight bits of byte pos + 1 is the same as that byte being
            // non-zero. In byte pos only 0x01-0x08, 0x20 and 0x80 count, matching
            // CheckWarningData.
            if ((data[pos + 1] & 0x01) > 0 ||
                (data[pos + 1] & 0x02) > 0 ||
                (data[pos + 1] & 0x04) > 0 ||
                (data[pos + 1] & 0x08) > 0 ||
                (data[pos + 1] & 0x10) > 0 ||
                (data[pos + 1] & 0x20) > 0 ||
                (data[pos + 1] & 0x40) > 0 ||
                (data[pos + 1] & 0x80) > 0 ||
                (data[pos + 0] & 0x01) > 0 ||
                (data[pos + 0] & 0x02) > 0 ||
                (data[pos + 0] & 0x04) > 0 ||
                (data[pos + 0] & 0x08) > 0 ||
                (data[pos + 0] & 0x20) > 0 ||
                (data[pos + 0] & 0x80) > 0)
                return true;
            
            // Reached only when no tested bit of register 298 is set.
            pos = CalAddress.mGetConverterAddressPos(299);
            if ((data[pos + 1] & 0x01) > 0 ||
                (data[pos + 1] & 0x04) > 0 ||
                (data[pos + 1] & 0x08) > 0 ||
                (data[pos + 1] & 0x10) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Appends one sample per trend slot to controller.loggingDataForStatus, slots 0-13, in the
        /// register order SummaryTrendData expects. The recent_data indices line up with the
        /// register numbers used elsewhere less 200: 13-20 with 213-220, 134 with the sensor-use
        /// word 334, and 235 with word 435. A slot whose use bit is clear is cleared instead of
        /// sampled.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;

            int logPos = 0;
            // Bit 0x01 of index 134 enables slot 0. The following blocks step through bits
            // 0x02-0x80 for slots 1-7.
            if ((controller.recent_data[134] & 0x01) > 0)
            {
                // Raw values are tenths, so a raw 253 is logged as about 25.3. Unlike slots 11-13,
                // these slots are not rounded here; SummaryTrendData rounds their results later.
                value = controller.recent_data[13] * 0.1;
                controller.loggingDataForStatus[logPos].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logPos].Clear();

            logPos++;
            if ((controller.recent_data[134] & 0x02) > 0)
            {
                value = controller.recent_data[14] * 0.1;
                controller.loggingDataForStatus[logPos].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logPos].Clear();

            logPos++;
            if ((controller.recent_data[134] & 0x04) > 0)
            {
                value = controller.recent_data[15] * 0.1;
                controller.loggingDataForStatus[logPos].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logPos].Clear();

            logPos++;
            if ((controller.recent_data[134] & 0x08) > 0)
            {
                value = controller.recent_data[16] * 0.1;
                controller.loggingDataForStatus[logPos].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logPos].Clear();

            logPos++;
            if ((controller.recent_data[134] & 0x10) > 0)
            {
                value = controller.recent_data[17] * 0.1;
                controller.loggingDataForStatus[logPos].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logPos].Clear();

            logPos++;
            if ((controller.recent_data[134] & 0x20) > 0)
            {
                value = controller.recent_data[18] * 0.1;
                controller.loggingDataForStatus[logPos].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logPos].Clear();

            logPos++;
            if ((controller.recent_data[134] & 0x40) > 0)
            {
                value = controller.recent_data[19] * 0.1;
                controller.loggingDataForStatus[logPos].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logPos].Clear();

            logPos++;
            if ((controller.recent_data[134] & 0x80) > 0)
            {
                value = controller.recent_data[20] * 0.1;
                controller.loggingDataForStatus[logPos].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logPos].Clear();

            logPos++;
            // Slots 8-10 use bits 0x01-0x04 of index 235, with values at indices 29-31 (registers
            // 229-231).
            if ((controller.recent_data[235] & 0x01) > 0)
            {
                value = controller.recent_data[29] * 0.1;
                controller.loggingDataForStatus[logPos].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logPos].Clear();

            logPos++;
            if ((controller.recent_data[235] & 0x02) > 0)
            {
                value = controller.recent_data[30] * 0.1;
                controller.loggingDataForStatus[logPos].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logPos].Clear();

            logPos++;
            if ((controller.recent_data[235] & 0x04) > 0)
            {
                value = controller.recent_data[31] * 0.1;
                controller.loggingDataForStatus[logPos].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logPos].Clear();

            logPos++;
            // Slots 11-13 (indices 38-40, registers 238-240) have no enable bit. They are sampled
            // on every call and rounded to one decimal.
            value = Math.Round(controller.recent_data[38] * 0.1, 1);
            controller.loggingDataForStatus[logPos].AddValue(value, true);

            logPos++;
            value = Math.Round(controller.recent_data[39] * 0.1, 1);
            controller.loggingDataForStatus[logPos].AddValue(value, true);

            logPos++;
            value = Math.Round(controller.recent_data[40] * 0.1, 1);
            controller.loggingDataForStatus[logPos].AddValue(value, true);
        }

        /// <summary>
        /// Reduces each non-empty slot to its max, average and min, each rounded to one decimal,
        /// and adds them under the slot's register number. weight is passed as 0 for every item.
        /// Empty slots produce no item. Afterwards the whole logging buffer is cleared and the
        /// period start is reset, so each call summarizes only the samples taken since the previous
        /// call.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0; ;
            double min = 0;
            double avg = 0;
            double weight = 0;
            TrendLogItems trLogItems = new TrendLogItems(controller);

            int pos = 0;

            // The count > 0 check guards the average division. Slot 0 is reported as register 213.
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                max = controller.loggingDataForStatus[pos].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[pos].min; min = Math.Round(min, 1);
                // Average = sum / count. For example, samples 25.2, 25.3 and 25.4 give sum 75.9
                // and count 3, so the average is 25.3.
                avg = controller.loggingDataForStatus[pos].sum / (double)controller.loggingDataForStatus[pos].count; avg = Math.Round(avg, 1);
                trLogItems.AddTrendItem(213, max, avg, min, weight);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                max = controller.loggingDataForStatus[pos].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[pos].min; min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[pos].sum / (double)controller.loggingDataForStatus[pos].count; avg = Math.Round(avg, 1);
                trLogItems.AddTrendItem(214, max, avg, min, weight);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                max = controller.loggingDataForStatus[pos].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[pos].min; min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[pos].sum / (double)controller.loggingDataForStatus[pos].count; avg = Math.Round(avg, 1);
                trLogItems.AddTrendItem(215, max, avg, min, weight);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                max = controller.loggingDataForStatus[pos].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[pos].min; min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[pos].sum / (double)controller.loggingDataForStatus[pos].count; avg = Math.Round(avg, 1);
                trLogItems.AddTrendItem(216, max, avg, min, weight);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                max = controller.loggingDataForStatus[pos].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[pos].min; min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[pos].sum / (double)controller.loggingDataForStatus[pos].count; avg = Math.Round(avg, 1);
                trLogItems.AddTrendItem(217, max, avg, min, weight);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                max = controller.loggingDataForStatus[pos].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[pos].min; min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[pos].sum / (double)controller.loggingDataForStatus[pos].count; avg = Math.Round(avg, 1);
                trLogItems.AddTrendItem(218, max, avg, min, weight);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                max = controller.loggingDataForStatus[pos].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[pos].min; min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[pos].sum / (double)controller.loggingDataForStatus[pos].count; avg = Math.Round(avg, 1);
                trLogItems.AddTrendItem(219, max, avg, min, weight);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                max = controller.loggingDataForStatus[pos].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[pos].min; min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[pos].sum / (double)controller.loggingDataForStatus[pos].count; avg = Math.Round(avg, 1);
                trLogItems.AddTrendItem(220, max, avg, min, weight);
            }
            pos++;
            // Slot 8 jumps to register 229; slots 8-10 cover registers 229-231.
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                max = controller.loggingDataForStatus[pos].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[pos].min; min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[pos].sum / (double)controller.loggingDataForStatus[pos].count; avg = Math.Round(avg, 1);
                trLogItems.AddTrendItem(229, max, avg, min, weight);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                max = controller.loggingDataForStatus[pos].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[pos].min; min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[pos].sum / (double)controller.loggingDataForStatus[pos].count; avg = Math.Round(avg, 1);
                trLogItems.AddTrendItem(230, max, avg, min, weight);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                max = controller.loggingDataForStatus[pos].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[pos].min; min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[pos].sum / (double)controller.loggingDataForStatus[pos].count; avg = Math.Round(avg, 1);
                trLogItems.AddTrendItem(231, max, avg, min, weight);
            }
            pos++;
            // Slots 11-13 are registers 238, 239 and 240.
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                max = controller.loggingDataForStatus[pos].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[pos].min; min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[pos].sum / (double)controller.loggingDataForStatus[pos].count; avg = Math.Round(avg, 1);
                trLogItems.AddTrendItem(238, max, avg, min, weight);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                max = controller.loggingDataForStatus[pos].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[pos].min; min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[pos].sum / (double)controller.loggingDataForStatus[pos].count; avg = Math.Round(avg, 1);
                trLogItems.AddTrendItem(239, max, avg, min, weight);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                max = controller.loggingDataForStatus[pos].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[pos].min; min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[pos].sum / (double)controller.loggingDataForStatus[pos].count; avg = Math.Round(avg, 1);
                trLogItems.AddTrendItem(240, max, avg, min, weight);
            }

            // Runs only after all slots have been read; clearing earlier would lose the samples
            // being summarized.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trLogItems;
        }

        /// <summary>
        /// Draws one controller's block of lines on the daily sheet starting at datum, fills it
        /// from log, and on success moves datum past the block for the next controller. Any
        /// exception returns false and leaves datum unchanged, because the increment comes after
        /// both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 13;    //13번째줄부터 다음줄에 
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists the Excel trend columns as name and register for thirteen items. Register 238 is
        /// not included, so the Excel layout has 13 lines while GetTrendDataItems and the printout
        /// have 14. The last three items keep ExcelTrenditems' default width.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup templateGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
                new ExcelTrenditems("AI1", 213) { horizontalWidth = 10 },
                new ExcelTrenditems("AI2", 214) { horizontalWidth = 10 },
                new ExcelTrenditems("AI3", 215) { horizontalWidth = 10 },
                new ExcelTrenditems("AI4", 216) { horizontalWidth = 10 },
                new ExcelTrenditems("AI5", 217) { horizontalWidth = 10 },
                new ExcelTrenditems("AI6", 218) { horizontalWidth = 10 },
                new ExcelTrenditems("AI7", 219) { horizontalWidth = 10 },
                new ExcelTrenditems("AI8", 220) { horizontalWidth = 10 },
                new ExcelTrenditems("MC8NT1", 229) { horizontalWidth = 10 },
                new ExcelTrenditems("MC8NT2", 230) { horizontalWidth = 10 },
                new ExcelTrenditems("MC8NT3", 231),
                new ExcelTrenditems("HP", 239),
                new ExcelTrenditems("LP", 240),
            });

            return templateGroup;
        }
        /// <summary>
        /// Draws the fixed frame of a 13-line block: a merged cell with the controller name, one
        /// label per trend item, an outer thin border, and inner thin and dotted lines. The labels
        /// must follow the order in which ExcelPrintDataForDaily writes values. A null worksheet
        /// draws nothing.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int endRow;
            string strAddress = string.Empty;

            #region 이름 컬럼
            // deviceRow (12) is the offset of the block's last line, so datum to datum + 12 spans
            // 13 lines, one per trend item.
            int deviceRow = 12;
            endRow = datum + deviceRow;
            strAddress = ExcelCellBase.GetAddress(4, datum, 4, endRow);

            // Merging the whole span shows the controller name once, centred, beside all thirteen
            // items.
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, (float)10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            #endregion

            #region Trend Data 표시영역
            // Labels start again at datum, and the post-increment places item k at datum + k.
            endRow = datum;
            // Fills alternate between excelCellColor3 and excelCellColor4 through MC8NT3. HP then
            // uses color3 again, and LP uses color4.
            ExcelDrawTrendItem(ws, endRow++, "AI1", ref excelCellColor3);
            ExcelDrawTrendItem(ws, endRow++, "AI2", ref excelCellColor4);
            ExcelDrawTrendItem(ws, endRow++, "AI3", ref excelCellColor3);
            ExcelDrawTrendItem(ws, endRow++, "AI4", ref excelCellColor4);
            ExcelDrawTrendItem(ws, endRow++, "AI5", ref excelCellColor3);
            ExcelDrawTrendItem(ws, endRow++, "AI6", ref excelCellColor4);
            ExcelDrawTrendItem(ws, endRow++, "AI7", ref excelCellColor3);
            ExcelDrawTrendItem(ws, endRow++, "AI8", ref excelCellColor4);
            ExcelDrawTrendItem(ws, endRow++, "MC8NT1", ref excelCellColor3);
            ExcelDrawTrendItem(ws, endRow++, "MC8NT2", ref excelCellColor4);
            ExcelDrawTrendItem(ws, endRow++, "MC8NT3", ref excelCellColor3);
            // HP
            ExcelDrawTrendItem(ws, endRow++, "HP", ref excelCellColor3);
            // LP
            ExcelDrawTrendItem(ws, endRow++, "LP", ref excelCellColor4);
            #endregion

            #region 전체 영역 Border 설정
            endRow = datum + deviceRow;
            // Outer thin border around the block. It runs from index 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT in one direction, and from datum to datum + 12 in
            // the other.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, endRow), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, endRow), ExcelBorderStyle.Thin);
            #endregion

            #region DEVICE
            endRow = datum + deviceRow;
            // Thin top and bottom lines along index 5 over the full block.
            strAddress = ExcelCellBase.GetAddress(5, datum, 5, endRow);
            ws.Cells[strAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            #endregion

            #region 날짜 영역 Border 설정
            endRow = datum;
            endRow += deviceRow;
            // Thin bottom line along index 6 over the full block.
            strAddress = ExcelCellBase.GetAddress(6, datum, 6, endRow);
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            #endregion

            #region 시각 영역 Border 설정
            endRow = datum;
            endRow++;
            // Starts at datum + 1 and steps by 2 while below datum + 12. With datum 5 it draws at
            // 6, 8, 10, 12, 14 and 16, so six alternating lines get left and right thin borders.
            for (; endRow < datum + deviceRow; endRow += 2)
            {
                strAddress = ExcelCellBase.GetAddress(5, endRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, endRow);
                ws.Cells[strAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }

            // Convert.ToChar keeps the number datum + 12 as a char code. It throws
            // OverflowException if that sum is negative or above 65535.
            char startChar = Convert.ToChar(datum + deviceRow);
            // Dotted separators run at indices 7 up to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, which
            // is one fewer line than the record count.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, startChar);
                ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion
        }
        /// <summary>
        /// Writes the logged values for the thirteen Excel items, one line each starting at datum,
        /// in the same order as the labels drawn by ExcelBaseLayoutForDaily. A null worksheet or a
        /// null log writes nothing.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int endRow;

            // The post-increment puts each register on the line after the previous one, with AI1
            // at datum and LP at datum + 12.
            endRow = datum;

            // AI1
            ExcelPrintLogValues(ws, logValues, 213, endRow++);
            // AI2
            ExcelPrintLogValues(ws, logValues, 214, endRow++);
            // AI3
            ExcelPrintLogValues(ws, logValues, 215, endRow++);
            // AI4
            ExcelPrintLogValues(ws, logValues, 216, endRow++);
            // AI5
            ExcelPrintLogValues(ws, logValues, 217, endRow++);
            // AI6
            ExcelPrintLogValues(ws, logValues, 218, endRow++);
            // AI7
            ExcelPrintLogValues(ws, logValues, 219, endRow++);
            // AI8
            ExcelPrintLogValues(ws, logValues, 220, endRow++);
            // MC8NT1
            ExcelPrintLogValues(ws, logValues, 229, endRow++);
            // MC8NT2
            ExcelPrintLogValues(ws, logValues, 230, endRow++);
            // MC8NT3
            ExcelPrintLogValues(ws, logValues, 231, endRow++);
            // HP
            ExcelPrintLogValues(ws, logValues, 239, endRow++);
            // LP
            ExcelPrintLogValues(ws, logValues, 240, endRow++);
        }

        /// <summary>
        /// Fills items with the fourteen trend names and returns 14, or -1 if items is null. Each
        /// name's index is the index GetTrendDataItemAddress maps to a register, so the two lists
        /// must change together.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add("AI1");
            items.Add("AI2");
            items.Add("AI3");
            items.Add("AI4");
            items.Add("AI5");
            items.Add("AI6");
            items.Add("AI7");
            items.Add("AI8");
            items.Add("MC8NT1");
            items.Add("MC8NT2");
            items.Add("MC8NT3");
            // Index 11 (register 238) is the only entry with a localized name.
            items.Add(Res2Str("superheat_degree"));
            items.Add("HP");
            items.Add("LP");

            return items.Count();
        }

        /// <summary>
        /// Maps a trend index 0-13 to its register: 0-7 to 213-220, 8-10 to 229-231 and 11-13 to
        /// 238-240. Any other index returns 65535.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort data = 65535;

            if (index == 0)
                data = 213;
            else if (index == 1)
                data = 214;
            else if (index == 2)
                data = 215;
            else if (index == 3)
                data = 216;
            else if (index == 4)
                data = 217;
            else if (index == 5)
                data = 218;
            else if (index == 6)
                data = 219;
            else if (index == 7)
                data = 220;
            else if (index == 8)
                data = 229;
            else if (index == 9)
                data = 230;
            else if (index == 10)
                data = 231;
            else if (index == 11)
                data = 238;
            else if (index == 12)
                data = 239;
            else if (index == 13)
                data = 240;

            return data;
        }

        /// <summary>
        /// Number of request frames GetPollingData can build; valid indices are 0-2.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 3;
        }

        /// <summary>
        /// Builds an 8-byte read-holding-registers request (function 0x03) for device id: id,
        /// function, start register, register count, then CRC. Index 0 reads 90 registers from 200,
        /// index 1 reads 100 from 290 and index 2 reads 83 from 390, together covering 200-472 with
        /// no gap.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort temp;
            byte[] tempValue = null;

            if (index == 0)
            {
                byte[] pollingData0 = new byte[8];
                pollingData0[0] = id;
                pollingData0[1] = 0x03;
                temp = 200;
                // BitConverter follows the machine's byte order. On a little-endian machine
                // tempValue[1] is the high byte, so the start register goes out high byte first;
                // 200, for example, becomes 0x00 0xC8.
                tempValue = BitConverter.GetBytes(temp);
                pollingData0[2] = tempValue[1];
                pollingData0[3] = tempValue[0];
                temp = 90;
                tempValue = BitConverter.GetBytes(temp);
                pollingData0[4] = tempValue[1];
                pollingData0[5] = tempValue[0];
                // The CRC covers the six bytes before it. Its two bytes are written in the same
                // [1], [0] order as the earlier fields.
                temp = CRC.GetCRC16(pollingData0, 6);
                tempValue = BitConverter.GetBytes(temp);
                pollingData0[6] = tempValue[1];
                pollingData0[7] = tempValue[0];
                return pollingData0;
            }
            else if (index == 1)
            {
                byte[] pollingData1 = new byte[8];
                pollingData1[0] = id;
                pollingData1[1] = 0x03;
                temp = 290;
                tempValue = BitConverter.GetBytes(temp);
                pollingData1[2] = tempValue[1];
                pollingData1[3] = tempValue[0];
                temp = 100;
                tempValue = BitConverter.GetBytes(temp);
                pollingData1[4] = tempValue[1];
                pollingData1[5] = tempValue[0];
                temp = CRC.GetCRC16(pollingData1, 6);
                tempValue = BitConverter.GetBytes(temp);
                pollingData1[6] = tempValue[1];
                pollingData1[7] = tempValue[0];
                return pollingData1;
            }
            else if (index == 2)
            {
                byte[] pollingData2 = new byte[8];
                pollingData2[0] = id;
                pollingData2[1] = 0x03;
                temp = 390;
                tempValue = BitConverter.GetBytes(temp);
                pollingData2[2] = tempValue[1];
                pollingData2[3] = tempValue[0];
                temp = 83;
                tempValue = BitConverter.GetBytes(temp);
                pollingData2[4] = tempValue[1];
                pollingData2[5] = tempValue[0];
                temp = CRC.GetCRC16(pollingData2, 6);
                tempValue = BitConverter.GetBytes(temp);
                pollingData2[6] = tempValue[1];
                pollingData2[7] = tempValue[0];
                return pollingData2;
            }

            // No frame is built for indices outside 0-2.
            return null;
        }

        /// <summary>
        /// Collects the three replies to GetPollingData's requests into the controller's buffer;
        /// DataBufferingCount selects which reply is expected. Each accepted length equals 3 header
        /// bytes + 2 per register + 2 CRC bytes: 185 = 3 + 180 + 2, 205 = 3 + 200 + 2, and 171 = 3
        /// + 166 + 2. Returns true only when the third reply completes the set. A wrong length
        /// clears the buffer and returns false, so the next sequence starts over.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is buffered from offset 0, keeping its header; its last two
                // bytes are left out.
                if (length == 185)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 1)
            {
                if (length == 205)
                {
                    // Later replies are buffered from offset 3, past the reply's header.
                    controller.BufferingData(packet, 3, length - 5);
                }
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Any DataBufferingCount of 2 or more is treated as the last reply.
                if (length == 171)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                controller.ClearDataBuffer();
            }
            return false;
        }

        /// <summary>
        /// 700 equals the 14 printed columns at 50 each.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 700;
        }

        /// <summary>
        /// Prints one controller: its name in a 30-high line at topOffset 70, a 40-high header of
        /// fourteen 50-wide column names, then each register's logged values in its column below.
        /// Column k sits at leftOffset + k * 50, and the header order must match the
        /// PrintLogDataItem calls. Unlike the Excel export, register 238 is included here as column
        /// 11.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect("AI1", g, mNormalFont, leftOffset + 0 * 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 1 * 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 2 * 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 3 * 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI5", g, mNormalFont, leftOffset + 4 * 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI6", g, mNormalFont, leftOffset + 5 * 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI7", g, mNormalFont, leftOffset + 6 * 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI8", g, mNormalFont, leftOffset + 7 * 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT1", g, mNormalFont, leftOffset + 8 * 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT2", g, mNormalFont, leftOffset + 9 * 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT3", g, mNormalFont, leftOffset + 10 * 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("superheat_degree"), g, mNormalFont, leftOffset + 11 * 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("HP", g, mNormalFont, leftOffset + 12 * 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("LP", g, mNormalFont, leftOffset + 13 * 50, topOffset, 50, 40, mSFAlignmentCenter);
            topOffset += 40;

            PrintLogDataItem(g, 213, logValues, leftOffset + 0 * 50, topOffset, false, PageNo); // AI1

            PrintLogDataItem(g, 214, logValues, leftOffset + 50, topOffset, false, PageNo); // AI2
            
            PrintLogDataItem(g, 215, logValues, leftOffset + 2*50, topOffset, false, PageNo); // AI3
            
            PrintLogDataItem(g, 216, logValues, leftOffset + 3*50, topOffset, false, PageNo); // AI4
            
            PrintLogDataItem(g, 217, logValues, leftOffset + 4*50, topOffset, false, PageNo); // AI5
            
            PrintLogDataItem(g, 218, logValues, leftOffset + 5*50, topOffset, false, PageNo); // AI6
            
            PrintLogDataItem(g, 219, logValues, leftOffset + 6*50, topOffset, false, PageNo); // AI7
            
            PrintLogDataItem(g, 220 , logValues, leftOffset + 7*50, topOffset, false, PageNo); // AI8

            PrintLogDataItem(g, 229, logValues, leftOffset + 8*50, topOffset, false, PageNo); // MC8NT1
            
            PrintLogDataItem(g, 230, logValues, leftOffset + 9*50, topOffset, false, PageNo); // MC8NT2
            
            PrintLogDataItem(g, 231, logValues, leftOffset + 10*50, topOffset, false, PageNo); // MC8NT3

            PrintLogDataItem(g, 238, logValues, leftOffset + 11*50, topOffset, false, PageNo);
            PrintLogDataItem(g, 239, logValues, leftOffset + 12*50, topOffset, false, PageNo); // HP
            PrintLogDataItem(g, 240, logValues, leftOffset + 13*50, topOffset, false, PageNo); // LP
        }

        /// <summary>
        /// Creates the detail view for this model and calls InitializeUI before returning it.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_ESSHPDDC478HEATAIRV100(controller);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts the list item with the converter id, id and name, eight empty strings, 0 and
            // four false flags. UpdateUIForControllerItem fills in the displayed values later.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "", "", "", "", "", "", "", "", 0, false, false, false, false);
        }

        /// <summary>
        /// Only resets the item through InitDataForNoReply; controller is not read.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the four value slots of a list item from a received packet. Register 441 picks
        /// the layout: 0 shows AI1, AI4, AI7 and AI8; 1 shows the hot and cold water pairs; any
        /// other value shows the heat-source and load side pairs. Each slot is shown only if its
        /// use bit is set, and a hidden slot's name and text are not rewritten.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short temp;

            // Register 334 holds one use bit per analog input, from bit 0 for AI1 (register 213)
            // to bit 7 for AI8 (register 220).
            ushort CELL_Set = CalAddress.mGetConverterAddrToUInt16(packet, 334);
            bool bUsed1 = (CELL_Set & 0x0001) > 0;
            bool bUsed2 = ((CELL_Set >> 1) & 0x0001) > 0;
            bool bUsed3 = ((CELL_Set >> 2) & 0x0001) > 0;
            bool bUsed4 = ((CELL_Set >> 3) & 0x0001) > 0;
            bool bUsed5 = ((CELL_Set >> 4) & 0x0001) > 0;
            bool bUsed6 = ((CELL_Set >> 5) & 0x0001) > 0;
            bool bUsed7 = ((CELL_Set >> 6) & 0x0001) > 0;
            bool bUsed8 = ((CELL_Set >> 7) & 0x0001) > 0;

            // Bits 0 and 1 of register 435 gate the readings from registers 229 and 230 in the
            // hybrid layout.
            ushort reuse_set = CalAddress.mGetConverterAddrToUInt16(packet, 435);
            bool bReUse1 = (reuse_set & 0x0001) > 0;
            bool bReUse2 = ((reuse_set >> 1) & 0x0001) > 0;
            bool bReUse3 = ((reuse_set >> 2) & 0x0001) > 0;

            ushort controlType = CalAddress.mGetConverterAddrToUInt16(packet, 441);
            if (controlType == 0)
            {   // BASIC        
                item.IsShowValue1 = bUsed1;
                item.IsShowValue2 = bUsed4;
                item.IsShowValue3 = bUsed7;
                item.IsShowValue4 = bUsed8;

                if (bUsed1)
                {
                    item.Value1Name = Res2Str("oa_temper");
                    temp = CalAddress.mGetConverterAddrToInt16(packet, 213);
                    // Values are signed tenths of a degree, so raw -52 shows as "-5.2℃" and raw
                    // 253 as "25.3℃".
                    item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);
                }

                if (bUsed4)
                {
                    item.Value2Name = "Comp In";
                    temp = CalAddress.mGetConverterAddrToInt16(packet, 216);
                    item.Value2Current = string.Format("{0:F1}℃", temp * 0.1);
                }

                if (bUsed7)
                {
                    item.Value3Name = "Water In";
                    temp = CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value3Current = string.Format("{0:F1}℃", temp * 0.1);
                }

                if (bUsed8)
                {
                    item.Value4Name = "Water Out";
                    temp = CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value4Current = string.Format("{0:F1}℃", temp * 0.1);
                }
            }
            else if (controlType == 1)
            {   // Hybrid
                item.IsShowValue1 = bUsed7;
                item.IsShowValue2 = bUsed8;
                item.IsShowValue3 = bReUse1;
                item.IsShowValue4 = bReUse2;
                
                if(bUsed7)
                {
                    item.Value1Name = $"{Res2Str("hot_water")} IN";
                    temp = CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);
                }

                if(bUsed8)
                {
                    item.Value2Name = $"{Res2Str("hot_water")} Out";
                    temp = CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value2Current = string.Format("{0:F1}℃", temp * 0.1);
                }

                if (bReUse1)
                {
                    item.Value3Name = $"{Res2Str("cold_water")} In";
                    temp = CalAddress.mGetConverterAddrToInt16(packet, 229);
                    item.Value3Current = string.Format("{0:F1}℃", temp * 0.1);
                }

                if (bReUse2)
                {
                    item.Value4Name = $"{Res2Str("cold_water")} Out";
                    temp = CalAddress.mGetConverterAddrToInt16(packet, 230);
                    item.Value4Current = string.Format("{0:F1}℃", temp * 0.1);
                }
            }

            else
            {   // Heat Recovery
                // Reached for control type 2 or any other value besides 0 and 1.
                item.IsShowValue1 = bUsed2;
                item.IsShowValue2 = bUsed3;
                item.IsShowValue3 = bUsed7;
                item.IsShowValue4 = bUsed8;
                
                if(bUsed2)
                {
                    item.Value1Name = $"{Res2Str("heat_source_side")} IN";
                    temp = CalAddress.mGetConverterAddrToInt16(packet, 214);
                    item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);
                }

                if(bUsed3)
                {
                    item.Value2Name = $"{Res2Str("heat_source_side")} Out";
                    temp = CalAddress.mGetConverterAddrToInt16(packet, 215);
                    item.Value2Current = string.Format("{0:F1}℃", temp * 0.1);
                }

                if(bUsed7)
                {
                    item.Value3Name = $"{Res2Str("load_side")} In";
                    temp = CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value3Current = string.Format("{0:F1}℃", temp * 0.1);
                }

                if(bUsed8)
                {
                    item.Value4Name = $"{Res2Str("load_side")} Out";
                    temp = CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value4Current = string.Format("{0:F1}℃", temp * 0.1);
                }
            }

            // Running and warning come from the controller's own flags, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            ushort control_flag = CalAddress.mGetConverterAddrToUInt16(packet, 297);
            // Bit 0x0010 of register 297 is the defrost flag; bit 0x01 of the same word is the run
            // bit.
            item.IsDefrosting = (control_flag & 0x0010) > 0;
            item.IsConnected = controller.IsConnected;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {

        }
        public void RunControl(Controller controller, bool bRun)
        {
            // Changes bit 0x01 of register 297, the bit CheckControllerIsRunning reads. The last
            // two strings are the texts passed for the on and off states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 297, 0x01, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sets the controller clock with one multi-register write (FC16) at register 200. The
        /// values go in this order: hour, minute, second, day, month, year offset and weekday.
        /// Nothing is sent if GetFC16Packet returns null.
        /// </summary>
        public void SetClock(Controller controller)
        {
            var now = DateTime.Now;
            // now.Year - 2000 stores the year as an offset from 2000, so a year in the 2000s
            // becomes its last two digits.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000, DayOfWeekToInt(now.DayOfWeek) });

            if (packet == null)
                return;

            // Hands the packet to XProtocolManager to be sent to this controller.
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        /// <summary>
        /// Maps Sunday to 0 through Saturday to 6, which is also DayOfWeek's own numbering. The
        /// final 0 is returned only for a value outside the seven named days.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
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
            }
            return 0;
        }
    }
}
