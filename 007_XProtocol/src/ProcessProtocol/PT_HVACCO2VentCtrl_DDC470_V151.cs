/*
 * Adapts one controller model to the program's shared protocol interface. It builds two
 * Modbus-style read requests, stitches their two reply frames into the controller's buffer, and
 * decodes running and alarm bits from fixed register words. Polled values in
 * controller.recent_data feed three consumers: TrendDataLogging folds them into thirteen statistic
 * slots on controller.loggingDataForStatus, SummaryTrendData turns those slots into trend items
 * and clears them, and UpdateUIForControllerItem formats the live list entry. The same thirteen
 * series run through the trend list, the Excel template, the Excel report and the printed report,
 * always in the address order 213, 214, 246, 223, 229 to 234, then 220 to 222, so a change to one
 * must be matched in all of them. GetControllingString separately turns a changed setting address
 * and value into readable history text, and Instance() hands out one shared object.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Report constants, fonts, cell colours and helpers such as Res2Str, SetExcelText,
    /// DrawTextWithRect and SetBorderAround come from BaseProcessProtocolData. The methods here
    /// decide register addresses, cell and page positions and the texts placed in them.
    /// </summary>
    class PT_HVACCO2VentCtrl_DDC470_V151 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Holds the one shared instance. The field is volatile so that a thread seeing it non-null
        /// at the unlocked check in Instance also sees the fully built object, not a partly
        /// published reference.
        /// </summary>
        private static volatile PT_HVACCO2VentCtrl_DDC470_V151 _instance = null;
        /// <summary>
        /// Lock object used only by Instance to serialise the first creation.
        /// </summary>
        static object syncRoot = new Object();

        /// <summary>
        /// Double-checked lazy creation. The outer test skips the lock once the object exists. The
        /// inner test inside the lock stops two threads that both saw null from each building an
        /// instance.
        /// </summary>
        public static PT_HVACCO2VentCtrl_DDC470_V151 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_HVACCO2VentCtrl_DDC470_V151();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Turns a changed setting into a one-line history text: itemName, the resource text for
        /// changed, a colon, then the value. The address picks how value is read. It may be a plain
        /// number with its unit, a number where one sentinel means unused, or an enumerated code
        /// mapped to a resource key. Any address not listed below, and any code a branch does not
        /// handle, returns the empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            // Value tests below use exact double equality, so the caller must pass the same double
            // that the literals produce. Number text comes from string.Format and follows the
            // current culture, so 21.5 may print with a comma on some systems.
            switch (address)
            {
                // Plain numeric settings where 0 means the feature is off. Example: itemName X,
                // unit ℃ and value 0 give X, the changed text, a colon and the unused text. Value
                // 21.5 gives the same prefix followed by 21.5℃, with no space before the unit.
                case 256:
                case 257:
                case 258:
                case 259:
                case 260:
                case 261:
                case 266:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 307:
                case 308:
                case 309:
                case 310:
                case 311:
                case 314:
                case 315:
                case 385:
                case 396:
                case 402:
                case 403:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these two addresses the off marker is -20.1 rather than 0, so a value of 0
                // prints as an ordinary number with its unit.
                case 262:
                case 263:
                    if (value == -20.1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Here -0.1 marks unused. Zero and every other value print as number plus unit.
                case 264:
                case 265:
                    if (value == -0.1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Numeric settings with no off marker: every value, including 0 and negatives,
                // prints as the number followed directly by itemUnit.
                case 267:
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
                case 320:
                case 321:
                case 337:
                case 338:
                case 339:
                case 340:
                case 341:
                case 342:
                case 343:
                case 344:
                case 353:
                case 354:
                case 355:
                case 356:
                case 364:
                case 365:
                case 366:
                case 367:
                case 368:
                case 369:
                case 373:
                case 374:
                case 375:
                case 379:
                case 380:
                case 381:
                case 382:
                case 383:
                case 384:
                case 386:
                case 389:
                case 390:
                case 391:
                case 392:
                case 399:
                case 400:
                case 405:
                case 406:
                case 407:
                case 408:
                case 409:
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Coded setting: 0 means unused, and 4 and 5 select the direct or inverse
                // proportional texts. Any other value prints as the number followed by the step
                // text instead of itemUnit, so 2 becomes 2 joined to the step text.
                case 273:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 4) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 5) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Three-way code: 0 means unused and 1 means cooling defrost. Every other value,
                // including 2 or a negative number, falls through to the heating defrost text.
                case 274:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    break;
                // Same shape as 273, but the proportional codes move to 5 and 6. Values 1 to 4 and
                // anything above 6 print as a step count.
                case 275:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Codes 3 and 4 select the proportional texts. Unlike 273 and 275, the fallback
                // prints only the step text, without the numeric value.
                case 276:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                // On/off switches: 0 gives unused and any non-zero value gives used.
                // UpdateUIForControllerItem reads 361 to 363 from this group to decide whether to
                // show the outdoor, exhaust and mixed temperatures.
                case 277:
                case 357:
                case 358:
                case 359:
                case 360:
                case 361:
                case 362:
                case 363:
                case 388:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Output-assignment codes 0 to 13, each mapped to a resource key. Codes 5 and 8
                // both print the oa_damper text, and 11 prints a fixed CO₂REC label. Any value
                // above 13 or below 0 leaves result empty.
                case 333:
                case 334:
                case 335:
                case 336:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper"));
                    else if (value == 6) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ea_damper"));
                    else if (value == 7) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_damper"));
                    else if (value == 8) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper"));
                    else if (value == 9) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_direct_prop"));
                    else if (value == 10) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_inverse_prop"));
                    else if (value == 11) result = string.Format("{0} {1} : CO₂REC", itemName, Res2Str("changed"));
                    else if (value == 12) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_damper"));
                    else if (value == 13) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan_rate"));
                    break;
                // Binary choice: 0 prints the wl text and any other value prints the dehumidify
                // text.
                case 345:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                // 0 selects sequence shift and any non-zero value selects integral shift.
                case 347:
                case 348:
                case 349:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                    else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // 0 prints manual; anything else prints the interlock text.
                case 394:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    break;
                // Only 0, 1 and 2 are mapped, so a value of 3 or more produces an empty string.
                case 395:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan_heater"));
                    break;
                // 0 prints the fixed label AI; any other value prints the comm text.
                case 397:
                    if (value == 0) result = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comm"));
                    break;
                // 0 is cooling mode, 1 is heating mode, and every other value is constant
                // temperature mode.
                case 398:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp_mode"));
                    break;
                // 0 is unused, 1 is cycle, 2 is compressor run time, and any value from 3 up
                // prints the temperature text.
                case 401:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                // 0 is unused, 1 is manual, and anything else is auto.
                case 404:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
            }

            // An unlisted address reaches this return with result still empty.
            return result;
        }

        /// <summary>
        /// Rebuilds items with one entry per set alarm bit in the two words that CalAddress locates
        /// for addresses 253 and 254, and returns how many it found. Keys are the fixed numbers 0
        /// to 26, each tied to one bit, so callers can match alarms across calls. Each key is added
        /// at most once, so Add never meets a duplicate. A null items returns -1 without reading
        /// data.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Clearing first means the result lists only bits set in this data, with no alarms
            // left from an earlier call.
            items.Clear();
            // Byte offset into data for address 253. Both bytes of that word are tested, datum + 1
            // and datum + 0.
            int datum = CalAddress.mGetConverterAddressPos(253);

            // (Int32)Math.Pow(2, n) is the mask 1 << n, so this line tests bit 0 of the second
            // byte. Example: a second byte of 0x05 has bits 0 and 2 set, which adds keys 0 and 2.
            if ((data[datum + 1] & (Int32)Math.Pow(2, 0)) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[datum + 1] & (Int32)Math.Pow(2, 1)) > 0) items.Add(1, Res2Str("ra_fan"));
            if ((data[datum + 1] & (Int32)Math.Pow(2, 2)) > 0) items.Add(2, Res2Str("co2_sensor"));

            // Bits 3 to 6 of this byte are not mapped to any alarm, so key 3 comes from bit 7.
            if ((data[datum + 1] & (Int32)Math.Pow(2, 7)) > 0) items.Add(3, Res2Str("defrost_temper_sensor_alarm"));
            // The first byte of word 253 supplies keys 4 to 11, one for each bit 0 to 7 in order.
            if ((data[datum + 0] & (Int32)Math.Pow(2, 0)) > 0) items.Add(4, Res2Str("temper_sensor_alarm"));
            if ((data[datum + 0] & (Int32)Math.Pow(2, 1)) > 0) items.Add(5, Res2Str("humi_sensor_alarm"));
            if ((data[datum + 0] & (Int32)Math.Pow(2, 2)) > 0) items.Add(6, Res2Str("comp1_alarm"));
            if ((data[datum + 0] & (Int32)Math.Pow(2, 3)) > 0) items.Add(7, Res2Str("comp2_alarm"));
            if ((data[datum + 0] & (Int32)Math.Pow(2, 4)) > 0) items.Add(8, Res2Str("comp3_alarm"));
            if ((data[datum + 0] & (Int32)Math.Pow(2, 5)) > 0) items.Add(9, Res2Str("lamp2_alarm"));
            if ((data[datum + 0] & (Int32)Math.Pow(2, 6)) > 0) items.Add(10, Res2Str("heating_alarm"));
            if ((data[datum + 0] & (Int32)Math.Pow(2, 7)) > 0) items.Add(11, Res2Str("humidify_alarm"));


            // Word 254 continues the numbering: its second byte gives keys 12 to 19 for bits 0 to
            // 7.
            datum = CalAddress.mGetConverterAddressPos(254);

            if ((data[datum + 1] & (Int32)Math.Pow(2, 0)) > 0) items.Add(12, Res2Str("wl"));
            if ((data[datum + 1] & (Int32)Math.Pow(2, 1)) > 0) items.Add(13, Res2Str("water_level_sensor_alarm"));
            if ((data[datum + 1] & (Int32)Math.Pow(2, 2)) > 0) items.Add(14, Res2Str("low_water_level"));
            if ((data[datum + 1] & (Int32)Math.Pow(2, 3)) > 0) items.Add(15, Res2Str("alarm_low_temper"));
            if ((data[datum + 1] & (Int32)Math.Pow(2, 4)) > 0) items.Add(16, Res2Str("alarm_high_temper"));
            if ((data[datum + 1] & (Int32)Math.Pow(2, 5)) > 0) items.Add(17, Res2Str("low_humi_alarm"));
            if ((data[datum + 1] & (Int32)Math.Pow(2, 6)) > 0) items.Add(18, Res2Str("high_humi_alarm"));
            if ((data[datum + 1] & (Int32)Math.Pow(2, 7)) > 0) items.Add(19, Res2Str("water_supply_alarm"));

            // Bit 1 of the first byte of 254 is skipped, so bits 0 and 2 to 7 give keys 20 to 26.
            if ((data[datum + 0] & (Int32)Math.Pow(2, 0)) > 0) items.Add(20, Res2Str("dp_alarm"));
            if ((data[datum + 0] & (Int32)Math.Pow(2, 2)) > 0) items.Add(21, Res2Str("oa_temper_sensor_alarm"));
            if ((data[datum + 0] & (Int32)Math.Pow(2, 3)) > 0) items.Add(22, Res2Str("oa_humi_sensor_alarm"));
            if ((data[datum + 0] & (Int32)Math.Pow(2, 4)) > 0) items.Add(23, Res2Str("ea_temper_sensor_alarm"));
            if ((data[datum + 0] & (Int32)Math.Pow(2, 5)) > 0) items.Add(24, Res2Str("ea_humi_sensor_alarm"));
            if ((data[datum + 0] & (Int32)Math.Pow(2, 6)) > 0) items.Add(25, Res2Str("mix_temp_sensor_alarm"));
            if ((data[datum + 0] & (Int32)Math.Pow(2, 7)) > 0) items.Add(26, Res2Str("mix_humi_sensor_alarm"));

            // At most 27 entries can come back: 4 and 8 from the two bytes of 253, then 8 and 7
            // from the two bytes of 254.
            return items.Count();
        }

        /// <summary>
        /// Reports running from bit 0 of the second byte of word 252, the same address RunControl
        /// writes through ChangeBit. Any other bit in that word is ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int datum = CalAddress.mGetConverterAddressPos(252);
            if ((data[datum + 1] & (Int32)Math.Pow(2, 0)) > 0) return true;

            return false;
        }

        /// <summary>
        /// Treats the controller as warning when any of the four bytes starting at the 253 position
        /// is non-zero. That span covers both alarm words that CheckWarningData decodes. Every bit
        /// counts here, so a bit CheckWarningData leaves unnamed, such as bit 1 of the first byte
        /// of 254, makes this return true while CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int datum = CalAddress.mGetConverterAddressPos(253);

            if (data[datum + 0] > 0 || data[datum + 1] > 0 || data[datum + 2] > 0 || data[datum + 3] > 0) return true;

            return false;
        }

        /// <summary>
        /// Folds the latest polled values into thirteen running max, min, sum and count slots on
        /// controller.loggingDataForStatus. It is called repeatedly between summaries;
        /// SummaryTrendData then averages the slots and clears them. Slot n is reported under the
        /// address at position n in SummaryTrendData and GetTrendDataItemAddress, so the slot order
        /// must stay identical to theirs.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // index walks slots 0 to 12 and advances after every block, including gated ones, so a
            // switched-off sensor still occupies its slot.
            int index = 0;

            // Register values are tenths, so 235 becomes 23.5. Each recent_data index here is 200
            // below the address this slot is reported under: 13 goes to 213 and 14 goes to 214.
            double recvData = ((double)controller.recent_data[13] * 0.1);
            // A count of 0 marks a fresh slot, so the first sample seeds max, min and sum instead
            // of being compared against old or default numbers. Example: samples 23.5, 24.1 and
            // 22.9 leave max 24.1, min 22.9, sum 70.5 and count 3.
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = recvData;
                controller.loggingDataForStatus[index].min = recvData;
                controller.loggingDataForStatus[index].sum = recvData;
            }
            else
            {
                if (recvData > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = recvData;
                if (recvData < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = recvData;
                controller.loggingDataForStatus[index].sum += recvData;
            }
            // count is raised after either branch, so it always equals the number of samples
            // folded into sum.
            controller.loggingDataForStatus[index].count += 1;
            index++;

            recvData = ((double)controller.recent_data[14] * 0.1);
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = recvData;
                controller.loggingDataForStatus[index].min = recvData;
                controller.loggingDataForStatus[index].sum = recvData;
            }
            else
            {
                if (recvData > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = recvData;
                if (recvData < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = recvData;
                controller.loggingDataForStatus[index].sum += recvData;
            }
            controller.loggingDataForStatus[index].count += 1;
            index++;

            // Slot 2 is taken unscaled, unlike the other slots, and SummaryTrendData reports it
            // under address 246.
            recvData = controller.recent_data[46];
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = recvData;
                controller.loggingDataForStatus[index].min = recvData;
                controller.loggingDataForStatus[index].sum = recvData;
            }
            else
            {
                if (recvData > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = recvData;
                if (recvData < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = recvData;
                controller.loggingDataForStatus[index].sum += recvData;
            }
            controller.loggingDataForStatus[index].count += 1;
            index++;

            // From here on each slot is gated by a switch value. When recent_data[160] is non-zero
            // the sample is recorded; otherwise the slot's count is reset to 0. A reset throws
            // away what was gathered earlier in the period, so SummaryTrendData skips the slot
            // until the switch is on again and a new sample arrives. That sample then reseeds max
            // and min through the count == 0 branch.
            if (controller.recent_data[160] > 0)
            {
                recvData = ((double)controller.recent_data[23] * 0.1);
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = recvData;
                    controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum = recvData;
                }
                else
                {
                    if (recvData > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = recvData;
                    if (recvData < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum += recvData;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                // Resetting only count is enough, because the next recorded sample sees count 0
                // and overwrites max, min and sum.
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            // Slots 4 and 5 share the switch at recent_data[161], so they start and stop together.
            // That index is 200 below address 361, which UpdateUIForControllerItem also reads to
            // show or hide the outdoor temperature.
            if (controller.recent_data[161] > 0)
            {
                recvData = ((double)controller.recent_data[29] * 0.1);
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = recvData;
                    controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum = recvData;
                }
                else
                {
                    if (recvData > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = recvData;
                    if (recvData < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum += recvData;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            // Second slot under the 161 switch, recording recent_data[30] for address 230.
            if (controller.recent_data[161] > 0)
            {
                recvData = ((double)controller.recent_data[30] * 0.1);
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = recvData;
                    controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum = recvData;
                }
                else
                {
                    if (recvData > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = recvData;
                    if (recvData < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum += recvData;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            // Slots 6 and 7 share the switch at recent_data[162], matching the 362 switch used for
            // the exhaust temperature display.
            if (controller.recent_data[162] > 0)
            {
                recvData = ((double)controller.recent_data[31] * 0.1);
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = recvData;
                    controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum = recvData;
                }
                else
                {
                    if (recvData > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = recvData;
                    if (recvData < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum += recvData;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            // Second slot under the 162 switch, for address 232.
            if (controller.recent_data[162] > 0)
            {
                recvData = ((double)controller.recent_data[32] * 0.1);
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = recvData;
                    controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum = recvData;
                }
                else
                {
                    if (recvData > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = recvData;
                    if (recvData < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum += recvData;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            // Slots 8 and 9 share the switch at recent_data[163], matching the 363 switch used for
            // the mixed temperature display.
            if (controller.recent_data[163] > 0)
            {
                recvData = ((double)controller.recent_data[33] * 0.1);
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = recvData;
                    controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum = recvData;
                }
                else
                {
                    if (recvData > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = recvData;
                    if (recvData < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum += recvData;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            // Second slot under the 163 switch, for address 234.
            if (controller.recent_data[163] > 0)
            {
                recvData = ((double)controller.recent_data[34] * 0.1);
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = recvData;
                    controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum = recvData;
                }
                else
                {
                    if (recvData > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = recvData;
                    if (recvData < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum += recvData;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;


            // The last three slots each have their own switch at 157, 158 and 159. They record
            // recent_data[20], [21] and [22] for addresses 220, 221 and 222.
            if (controller.recent_data[157] > 0)
            {
                recvData = ((double)controller.recent_data[20] * 0.1);
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = recvData;
                    controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum = recvData;
                }
                else
                {
                    if (recvData > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = recvData;
                    if (recvData < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum += recvData;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            // Slot 11, switched by recent_data[158].
            if (controller.recent_data[158] > 0)
            {
                recvData = ((double)controller.recent_data[21] * 0.1);
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = recvData;
                    controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum = recvData;
                }
                else
                {
                    if (recvData > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = recvData;
                    if (recvData < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum += recvData;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
            index++;

            // Slot 12 is the last one, so no index increment follows it.
            if (controller.recent_data[159] > 0)
            {
                recvData = ((double)controller.recent_data[22] * 0.1);
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = recvData;
                    controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum = recvData;
                }
                else
                {
                    if (recvData > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = recvData;
                    if (recvData < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = recvData;
                    controller.loggingDataForStatus[index].sum += recvData;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
        }

        /// <summary>
        /// Turns the accumulated slots into a TrendLogItems list, adding one AddTrendItem for each
        /// slot whose count is above 0. It then empties the buffer and restarts the logging period.
        /// Slots with no samples, such as a switched-off sensor, add nothing rather than zeros.
        /// TrendDataLogging fills the slots and this reads and clears them, so two calls in a row
        /// give an empty second result unless logging ran in between.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These are reused for each slot and overwritten before every AddTrendItem, so nothing
            // carries over from a skipped slot.
            double max = 0, min = 0, average = 0;

            TrendLogItems result = new TrendLogItems(controller);
            int index = 0;

            // Max and min are rounded to one decimal place. The average is sum divided by count,
            // also rounded. Example: sum 70.5 over count 3 gives 23.5.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                // Math.Round with no mode rounds halves to even, so an average of exactly 23.25
                // becomes 23.2, not 23.3.
                average = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                average = Math.Round(average, 1);

                // For temperature the fifth argument comes from recent_data[67] in tenths, the
                // index 200 below address 267, and true is passed with it. The last nine slots
                // pass 0 and false instead.
                result.AddTrendItem(213, max, average, min, controller.recent_data[67] * 0.1, true);
            }
            // Advanced even when the slot was skipped, so each later block still reads its own
            // slot.
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                average = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                average = Math.Round(average, 1);

                // Humidity pairs with recent_data[68] in tenths.
                result.AddTrendItem(214, max, average, min, controller.recent_data[68] * 0.1, true);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                average = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                average = Math.Round(average, 1);

                // Slot 2 pairs with recent_data[173], unscaled like the slot value itself.
                result.AddTrendItem(246, max, average, min, controller.recent_data[173], true);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                average = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                average = Math.Round(average, 1);

                // The defrost slot pairs with recent_data[207] in tenths. It is the last slot that
                // passes a second value.
                result.AddTrendItem(223, max, average, min, controller.recent_data[207] * 0.1, true);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                average = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                average = Math.Round(average, 1);

                // From here on the slots pass 0 and false, so only the summary figures are stored
                // for them.
                result.AddTrendItem(229, max, average, min, 0, false);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                average = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                average = Math.Round(average, 1);

                result.AddTrendItem(230, max, average, min, 0, false);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                average = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                average = Math.Round(average, 1);

                result.AddTrendItem(231, max, average, min, 0, false);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                average = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                average = Math.Round(average, 1);

                result.AddTrendItem(232, max, average, min, 0, false);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                average = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                average = Math.Round(average, 1);

                result.AddTrendItem(233, max, average, min, 0, false);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                average = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                average = Math.Round(average, 1);

                result.AddTrendItem(234, max, average, min, 0, false);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                average = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                average = Math.Round(average, 1);

                result.AddTrendItem(220, max, average, min, 0, false);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                average = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                average = Math.Round(average, 1);

                result.AddTrendItem(221, max, average, min, 0, false);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                average = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                average = Math.Round(average, 1);

                result.AddTrendItem(222, max, average, min, 0, false);
            }


            // Clearing resets every slot to count 0, so the next TrendDataLogging call reseeds
            // them. The start time is set to now so the next period is measured from this summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return result;
        }

        /// <summary>
        /// Writes one controller's block into a daily report sheet, starting at column datum:
        /// headers and borders first, then the logged values. On success datum advances by 17, the
        /// width of the block, so the next controller starts beside it.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Layout runs before data because ExcelBaseLayout sets the merges and styles that
                // the data cells sit inside.
                ExcelBaseLayout(worksheet, datum, controller.Name);

                ExcelPrintData(worksheet, datum, log);

                // The block is 17 columns: four setting and measure pairs (8 columns) plus nine
                // single measure columns, from datum to datum + 16.
                datum += 17;
            }
            catch
            {
                // Any exception from layout or data writing is caught here and shown only as a
                // false return. datum keeps its value, and cells already written stay in the
                // sheet.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the 13 trend series for export, in the same order as GetTrendDataItems. Each
        /// of the first three series has a setting entry and a measure entry on the same address,
        /// told apart by the true or false flag. The other ten are single series on one address
        /// with horizontalWidth 10.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;
            // The array size must equal the number of trend series, 13.
            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[13];
            items[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[] {
                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)213, true),
                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)213, false) });
            items[1] = new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[] {
                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)214, true),
                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)214, false) });
            items[2] = new ExcelDraw.ExcelTrenditems("CO₂", new ExcelDraw.ExcelTrenditem[] {
                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)246, true),
                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)246, false) });
            items[3] = new ExcelDraw.ExcelTrenditems(Res2Str("defrost_temper"), (ushort)223) { horizontalWidth = 10 };
            items[4] = new ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), (ushort)229) { horizontalWidth = 10 };
            items[5] = new ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), (ushort)230) { horizontalWidth = 10 };
            items[6] = new ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), (ushort)231) { horizontalWidth = 10 };
            items[7] = new ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), (ushort)232) { horizontalWidth = 10 };
            items[8] = new ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), (ushort)233) { horizontalWidth = 10 };
            items[9] = new ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), (ushort)234) { horizontalWidth = 10 };
            items[10] = new ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper1"), (ushort)220) { horizontalWidth = 10 };
            items[11] = new ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper2"), (ushort)221) { horizontalWidth = 10 };
            items[12] = new ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper3"), (ushort)222) { horizontalWidth = 10 };

            var results = new ExcelDraw.ExcelTrendGroup(controllerName, items);


            return results;
        }

        /// <summary>
        /// Draws the header and grid for one block. Row 4 holds the controller name across all 17
        /// columns, row 5 the item titles, row 6 the setting and measure subheads, and rows 7
        /// onward the data. ExcelPrintData writes into the same column positions, so the two must
        /// change together.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null sheet draws nothing here. The public ExcelPrintData still advances datum
            // afterwards.
            if (ws == null) return;

            int column = datum;
            string address = string.Empty;

            // Merges row 4 from datum to datum + 16 for the controller name.
            column += 16;
            address = ExcelCellBase.GetAddress(4, datum, 4, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            column = datum;
            column++;
            // The first title spans datum and datum + 1, above its setting and measure columns.
            address = ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Arguments are evaluated left to right: column = column + 1 gives the start column
            // and column += 1 gives the end. Example: with column at datum + 1, this merges datum
            // + 2 to datum + 3 and leaves column at datum + 3 for the next title.
            address = ExcelCellBase.GetAddress(5, column = column + 1, 5, column += 1);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            address = ExcelCellBase.GetAddress(5, column = column + 1, 5, column += 1);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "CO₂");

            address = ExcelCellBase.GetAddress(5, column = column + 1, 5, column += 1);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "제상온도");

            // Single-column items merge rows 5 and 6 in one column because they have no setting
            // subhead; start and end are the same column. The first lands on datum + 8, and the
            // ninth and last on datum + 16.
            address = ExcelCellBase.GetAddress(5, column = column + 1, 6, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            address = ExcelCellBase.GetAddress(5, column = column + 1, 6, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            address = ExcelCellBase.GetAddress(5, column = column + 1, 6, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            address = ExcelCellBase.GetAddress(5, column = column + 1, 6, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            address = ExcelCellBase.GetAddress(5, column = column + 1, 6, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            address = ExcelCellBase.GetAddress(5, column = column + 1, 6, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            address = ExcelCellBase.GetAddress(5, column = column + 1, 6, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_temper1"));

            address = ExcelCellBase.GetAddress(5, column = column + 1, 6, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_temper2"));

            address = ExcelCellBase.GetAddress(5, column = column + 1, 6, column);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_temper3"));

            // row
            for (column = datum; column < datum + 8; column++)
            {
                // column advances twice per pass, once here and once in the for header. The loop
                // therefore runs four times, at datum, datum + 2, datum + 4 and datum + 6, writing
                // a setting then a measure subhead each time.
                address = ExcelCellBase.GetAddress(6, column);
                SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                // Widths of 6.63 are set only on the eight paired columns. The nine single columns
                // keep whatever width the sheet already has.
                ws.Column(column).Width = 6.63;
                address = ExcelCellBase.GetAddress(6, column += 1);
                SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(column).Width = 6.63;
            }

            column = datum + 16;
            // Outlines the whole block from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws,
                     ExcelCellBase.GetAddress(4, datum),
                       ExcelCellBase.GetAddress(4, column),
                       ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                       ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column),
                       ExcelBorderStyle.Thin);

            // Horizontal rules above and below the title row 5, and below the subhead row 6.
            column = datum + 16;
            address = ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            column = datum;
            column += 16;
            address = ExcelCellBase.GetAddress(6, datum, 6, column);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted lines at datum + 1, + 3, + 5 and + 7 separate each setting column from its
            // measure column, from row 6 down.
            column = datum + 1;
            address = ExcelCellBase.GetAddress(6, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            column += 2;
            address = ExcelCellBase.GetAddress(6, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            column += 2;
            address = ExcelCellBase.GetAddress(6, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            column += 2;
            address = ExcelCellBase.GetAddress(6, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin verticals run from row 5 down at datum + 2 to datum + 16 in steps of 2. From
            // datum + 6 onward both the left and right edges are set, which together put a line
            // between every pair of adjacent single columns.
            column = datum + 2;
            address = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            column += 2;
            address = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            column += 2;
            address = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            column += 2;
            address = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            column += 2;
            address = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            column += 2;
            address = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            column += 2;
            address = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            column += 2;
            address = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Dotted rules go under each data row except the last, rows 7 to 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT. The last row's bottom edge comes from
            // SetBorderAround.
            column = datum + 16;
            for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; count++)
            {
                address = ExcelCellBase.GetAddress(7 + count, datum, 7 + count, column);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

        }

        /// <summary>
        /// Fills the data rows of one block from logValues, which is keyed by address; record count
        /// lands on row count + 7, just under the subheads. The first four addresses write guide
        /// into the setting column and avg into the measure column; the last nine write only avg. A
        /// missing key or null array leaves that column blank. Each array present must hold at
        /// least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int column = datum;
            string address = string.Empty;


            column = datum;
            column++;

            // Address 213 uses column datum for guide and datum + 1 for avg.
            if (logValues.ContainsKey(213))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(213, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT; count++)
                        {
                            // Rows whose bSet is false stay empty, so gaps in the day show as
                            // blank cells.
                            if (logValue[count].bSet)
                            {
                                address = ExcelCellBase.GetAddress(count + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].guide);
                                address = ExcelCellBase.GetAddress(count + 7, column);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].avg);
                            }
                        }
                    }
                }
            }

            // datum moves by 2 for each paired item: 214 uses datum + 2 and + 3, 246 uses + 4 and
            // + 5, and 223 uses + 6 and + 7 of the starting column.
            datum += 2;
            column = datum;
            column++;

            if (logValues.ContainsKey(214))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(214, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT; count++)
                        {
                            if (logValue[count].bSet)
                            {
                                address = ExcelCellBase.GetAddress(count + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].guide);
                                address = ExcelCellBase.GetAddress(count + 7, column);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].avg);
                            }
                        }
                    }
                }
            }

            datum += 2;
            column = datum;
            column++;

            if (logValues.ContainsKey(246))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(246, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT; count++)
                        {
                            if (logValue[count].bSet)
                            {
                                address = ExcelCellBase.GetAddress(count + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].guide);
                                address = ExcelCellBase.GetAddress(count + 7, column);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].avg);
                            }
                        }
                    }
                }
            }

            datum += 2;
            column = datum;
            column++;

            if (logValues.ContainsKey(223))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(223, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT; count++)
                        {
                            if (logValue[count].bSet)
                            {
                                address = ExcelCellBase.GetAddress(count + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].guide);
                                address = ExcelCellBase.GetAddress(count + 7, column);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].avg);
                            }
                        }
                    }
                }
            }
            // After the last pair, column is at datum + 7 of the starting column. This increment
            // puts 229 on datum + 8, matching the first single-column header in ExcelBaseLayout.
            // Each following address moves one column right, ending with 222 on datum + 16.
            column++;

            if (logValues.ContainsKey(229))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(229, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT; count++)
                        {
                            if (logValue[count].bSet)
                            {
                                address = ExcelCellBase.GetAddress(count + 7, column);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(230))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(230, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT; count++)
                        {
                            if (logValue[count].bSet)
                            {
                                address = ExcelCellBase.GetAddress(count + 7, column);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(231))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(231, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT; count++)
                        {
                            if (logValue[count].bSet)
                            {
                                address = ExcelCellBase.GetAddress(count + 7, column);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(232))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(232, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT; count++)
                        {
                            if (logValue[count].bSet)
                            {
                                address = ExcelCellBase.GetAddress(count + 7, column);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(233))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(233, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT; count++)
                        {
                            if (logValue[count].bSet)
                            {
                                address = ExcelCellBase.GetAddress(count + 7, column);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(234))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(234, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT; count++)
                        {
                            if (logValue[count].bSet)
                            {
                                address = ExcelCellBase.GetAddress(count + 7, column);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(220))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(220, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT; count++)
                        {
                            if (logValue[count].bSet)
                            {
                                address = ExcelCellBase.GetAddress(count + 7, column);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(221))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(221, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT; count++)
                        {
                            if (logValue[count].bSet)
                            {
                                address = ExcelCellBase.GetAddress(count + 7, column);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(222))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(222, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT; count++)
                        {
                            if (logValue[count].bSet)
                            {
                                address = ExcelCellBase.GetAddress(count + 7, column);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[count].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the 13 trend labels and returns 13, or returns -1 for a null list.
        /// Position n here, position n in GetTrendDataItemAddress and item n in ExcelExportTemplate
        /// all describe the same series.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            // CO₂ is written as a fixed label, not a resource lookup, in every place this series
            // is named in this class.
            items.Add("CO₂");
            items.Add(Res2Str("defrost_temper"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));
            items.Add(Res2Str("monitoring_temper1"));
            items.Add(Res2Str("monitoring_temper2"));
            items.Add(Res2Str("monitoring_temper3"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend list position to its register address.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF (65535) is returned for any index outside 0 to 12.
            ushort result = 0xFFFF;

            if (index == 0) result = 213;
            else if (index == 1) result = 214;
            else if (index == 2) result = 246;
            else if (index == 3) result = 223;
            else if (index == 4) result = 229;
            else if (index == 5) result = 230;
            else if (index == 6) result = 231;
            else if (index == 7) result = 232;
            else if (index == 8) result = 233;
            else if (index == 9) result = 234;
            else if (index == 10) result = 220;
            else if (index == 11) result = 221;
            else if (index == 12) result = 222;

            return result;
        }

        /// <summary>
        /// Two requests per polling cycle, matching indices 0 and 1 of GetPollingData and the two
        /// frames CheckRecvData expects.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: device id, function code 3, then start address and
        /// register count with the high byte first, then a CRC16 over the first six bytes. Index 0
        /// reads 100 registers from 200 and index 1 reads 110 from 300. Any other index returns
        /// null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort crc;
            byte[] data = null;

            if (index == 0)
            {
                byte[] pollingData = new byte[8];

                // Byte 0 is the device id, as in a Modbus RTU frame. Byte 1, function code 3,
                // requests holding registers.
                pollingData[0] = (byte)id;
                pollingData[1] = (byte)3;
                // The variable named crc briefly holds the start address. 200 is 0x00C8, so bytes
                // 2 and 3 become 0x00 and 0xC8 when BitConverter is little-endian, because data[1]
                // is then the high byte.
                crc = (ushort)200;
                data = BitConverter.GetBytes(crc);
                pollingData[2] = data[1];
                pollingData[3] = data[0];
                // The register count 100 (0x0064) goes into bytes 4 and 5 the same way.
                crc = (ushort)100;
                data = BitConverter.GetBytes(crc);
                pollingData[4] = data[1];
                pollingData[5] = data[0];
                // The CRC covers bytes 0 to 5. Its two bytes are stored as data[1] then data[0],
                // the same way round as the fields above.
                crc = CRC.GetCRC16(pollingData, 6);
                data = BitConverter.GetBytes(crc);
                pollingData[6] = data[1];
                pollingData[7] = data[0];

                return pollingData;
            }
            else if (index == 1)
            {
                byte[] pollingData = new byte[8];

                pollingData[0] = (byte)id;
                pollingData[1] = (byte)3;
                // Second block: start 300 (0x012C) becomes bytes 0x01 and 0x2C.
                crc = (ushort)300;
                data = BitConverter.GetBytes(crc);
                pollingData[2] = data[1];
                pollingData[3] = data[0];
                // 110 registers (0x006E), so this reply carries 220 data bytes.
                crc = (ushort)(110);
                data = BitConverter.GetBytes(crc);
                pollingData[4] = data[1];
                pollingData[5] = data[0];
                crc = CRC.GetCRC16(pollingData, 6);
                data = BitConverter.GetBytes(crc);
                pollingData[6] = data[1];
                pollingData[7] = data[0];



                return pollingData;
            }

            return null;
        }

        /// <summary>
        /// Reassembles one polling cycle from two reply frames and returns true only once the
        /// second is buffered. The lengths follow from the requests: 3 header bytes, 2 bytes per
        /// register and 2 CRC bytes. So 100 registers give 3 + 200 + 2 = 205 and 110 registers give
        /// 3 + 220 + 2 = 225. A frame of the wrong size for the current step empties the buffer so
        /// the cycle restarts.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // An empty buffer means the first frame is expected.
            if (controller.DataBufferingCount == 0)
            {
                // The first frame is kept from offset 0, header included, with length - 2 = 203,
                // leaving out the two trailing CRC bytes. False is still returned because the
                // second block has not arrived.
                if (length == 205) controller.BufferingData(packet, 0, length - 2);
                else controller.ClearDataBuffer();
            }
            else
            {
                // With the first block already buffered, only a 225-byte frame completes the
                // cycle. A second 205-byte frame reaching this point clears the buffer rather than
                // starting over with it.
                if (length == 225)
                {
                    // Passes offset 3 to skip the id, function and byte-count header of the second
                    // frame, with length - 3 = 222.
                    controller.BufferingData(packet, 3, (length - 3));
                    return true;
                }
                else
                {
                    // A wrong-size second frame drops the buffered first block, so the cycle must
                    // begin again with a 205-byte frame.
                    controller.ClearDataBuffer();
                }
            }

            // False is returned for an accepted first frame as well as for a discarded frame.
            return false;
        }

        /// <summary>
        /// 850 is the sum of the printed columns: four paired items of 100 units each plus nine
        /// single items of 50 units each, 400 + 450.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 850;
        }

        /// <summary>
        /// Draws one printed page for this controller: the name, two header rows, then recordCount
        /// rows of 20 units, one column at a time. PageNo is treated as 1-based, though 0 is also
        /// accepted, and is turned into a 0-based page to pick records. An address missing from
        /// logValues still gets a column of empty boxes, so the grid stays complete.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();
            // Ordinary pages print DAILY_REPORT_RECORD_COUNT_PER_PAGE rows; the last page's count
            // is chosen on the next line.
            int recordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The final page may hold a different number of rows. The test uses the page number
            // before it is decremented.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) recordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Converts to 0-based, so pages 0 and 1 both print from record 0. Page p then starts
            // at record (p - 1) * DAILY_REPORT_RECORD_COUNT_PER_PAGE, so page 3 starts two full
            // pages in.
            if (PageNo != 0) PageNo--;

            // The page starts 70 units from the top. The 30-unit name row puts the item titles at
            // 100, the subheads at 120 and the data at 140.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            // first line
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset + (0), topOffset, 100, 20, mSFAlignmentCenter);
            // Paired items get 100-unit titles at x 0, 100, 200 and 300, spanning their setting
            // and measure cells. Single items from x 400 onward get 50-unit titles.
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + (0 + 100), topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("CO₂", g, mNormalFont, leftOffset + (0 + 200), topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + (0 + 300), topOffset, 100, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + (0 + 400), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + (0 + 450), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + (0 + 500), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + (0 + 550), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + (0 + 600), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + (0 + 650), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper1"), g, mNormalFont, leftOffset + (0 + 700), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper2"), g, mNormalFont, leftOffset + (0 + 750), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper3"), g, mNormalFont, leftOffset + (0 + 800), topOffset, 50, 20, mSFAlignmentCenter);

            // second line
            topOffset += 20;
            // Setting and measure subheads for the four paired items, then measure only for the
            // nine single items from x 400 to 800.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + (0), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (0 + 50), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + (0 + 100), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (0 + 150), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + (0 + 200), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (0 + 250), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + (0 + 300), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (0 + 350), topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (0 + 400), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (0 + 450), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (0 + 500), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (0 + 550), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (0 + 600), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (0 + 650), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (0 + 700), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (0 + 750), topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (0 + 800), topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            // Every column starts at this y and is reset to it afterwards, so all thirteen columns
            // draw over the same rows.
            int tmpTopOffset = topOffset;
            if (logValues.ContainsKey(213))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(213, out logValue))
                {
                    if (logValue != null)
                    {
                        // The record index adds the page start, so each array must be long enough
                        // for the last row of the final page.
                        for (int count = 0; count < recordCount; count++)
                        {
                            if (logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                // guide goes in the setting cell and avg in the measure cell, each
                                // turned to text with ToString in the current culture.
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + (0), topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (0 + 50), topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records still get empty boxes, so the grid lines stay
                                // continuous.
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 0, topOffset, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 50), topOffset, 50, 20);
                            }
                            // Each record row is 20 units tall, the same height as the empty
                            // boxes, so columns line up whether or not data exists.
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // When the address is absent, a full column of empty boxes is drawn instead.
                for (int count = 0; count < recordCount; count++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 0, topOffset, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 50), topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            // Back to the first data row for the next column.
            topOffset = tmpTopOffset;
            if (logValues.ContainsKey(214))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(214, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < recordCount; count++)
                        {
                            if (logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + (0 + 100), topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (0 + 150), topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 100), topOffset, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 150), topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int count = 0; count < recordCount; count++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 100), topOffset, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 150), topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = tmpTopOffset;
            if (logValues.ContainsKey(246))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(246, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < recordCount; count++)
                        {
                            if (logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + (0 + 200), topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (0 + 250), topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 200), topOffset, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 250), topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int count = 0; count < recordCount; count++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 200), topOffset, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 250), topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = tmpTopOffset;
            if (logValues.ContainsKey(223))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(223, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < recordCount; count++)
                        {
                            if (logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + (0 + 300), topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (0 + 350), topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 300), topOffset, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 350), topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int count = 0; count < recordCount; count++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 300), topOffset, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 350), topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = tmpTopOffset;
            // From 229 on, each address has a single 50-unit measure column: 229 at x 400, each
            // next one 50 further right, ending with 222 at x 800.
            if (logValues.ContainsKey(229))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(229, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < recordCount; count++)
                        {
                            if (logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                // Only avg is drawn; guide is not printed for the single columns.
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (0 + 400), topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 400), topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int count = 0; count < recordCount; count++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 400), topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = tmpTopOffset;
            if (logValues.ContainsKey(230))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(230, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < recordCount; count++)
                        {
                            if (logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (0 + 450), topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 450), topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int count = 0; count < recordCount; count++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 450), topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = tmpTopOffset;
            if (logValues.ContainsKey(231))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(231, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < recordCount; count++)
                        {
                            if (logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (0 + 500), topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 500), topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int count = 0; count < recordCount; count++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 500), topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = tmpTopOffset;
            if (logValues.ContainsKey(232))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(232, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < recordCount; count++)
                        {
                            if (logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (0 + 550), topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 550), topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int count = 0; count < recordCount; count++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 550), topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = tmpTopOffset;
            if (logValues.ContainsKey(233))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(233, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < recordCount; count++)
                        {
                            if (logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (0 + 600), topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 600), topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int count = 0; count < recordCount; count++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 600), topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = tmpTopOffset;
            if (logValues.ContainsKey(234))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(234, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < recordCount; count++)
                        {
                            if (logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (0 + 650), topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 650), topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int count = 0; count < recordCount; count++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 650), topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = tmpTopOffset;
            if (logValues.ContainsKey(220))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(220, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < recordCount; count++)
                        {
                            if (logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (0 + 700), topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 700), topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int count = 0; count < recordCount; count++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 700), topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = tmpTopOffset;
            if (logValues.ContainsKey(221))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(221, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < recordCount; count++)
                        {
                            if (logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (0 + 750), topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 750), topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int count = 0; count < recordCount; count++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 750), topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = tmpTopOffset;
            if (logValues.ContainsKey(222))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(222, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int count = 0; count < recordCount; count++)
                        {
                            if (logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logValue[count + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (0 + 800), topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 800), topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int count = 0; count < recordCount; count++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (0 + 800), topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            
        }

        /// <summary>
        /// Creates a new detail view for this controller on each call and runs InitializeUI on it
        /// before returning it.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_HVACCO2VentCtrl_DDC470_V151(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        /// <summary>
        /// Builds the list entry with placeholder text that stays until the first packet arrives.
        /// Its four value slots are a combined temperature and humidity value, then the outdoor,
        /// exhaust and mixed temperatures, which UpdateUIForControllerItem later fills in the same
        /// order.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper_humi2"), "-0℃ / -0%", Res2Str("oa_temper"), "-0℃",
                                                Res2Str("ea_temper"), "-0℃", Res2Str("mix_temp"), "-0℃", 4, false, false, false);
        }

        /// <summary>
        /// The no-reply reset is left to the item itself.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list entry from a polled packet. Values are read as signed 16-bit tenths
        /// and formatted to one decimal, so raw -15 gives -1.5℃ and raw 455 gives 45.5%. Each of
        /// the three extra temperatures is hidden when its on/off switch reads 0.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];

            // Value1Current combines 213 and 214 into text such as 23.5℃ / 45.5%.
            Int16 value = CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value1Current += string.Format(" / {0:F1}%", value * 0.1);

            // oa temp
            value = CalAddress.mGetConverterAddrToInt16(packet, 229);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
            // Switch 361 is read through mGetConverterAddrToUInt16IgnoreHighBit. A result of 0
            // hides the outdoor temperature, and any other value shows it.
            int sensorUse = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 361);
            if (sensorUse == 0) item.IsShowValue2 = false;
            else item.IsShowValue2 = true;

            // ea temp
            value = CalAddress.mGetConverterAddrToInt16(packet, 231);
            item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
            // Switch 362 controls whether the exhaust temperature is shown.
            sensorUse = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 362);
            if (sensorUse == 0) item.IsShowValue3 = false;
            else item.IsShowValue3 = true;

            // mix temp
            value = CalAddress.mGetConverterAddrToInt16(packet, 233);
            item.Value4Current = string.Format("{0:F1}℃", value * 0.1);
            // Switch 363 controls whether the mixed temperature is shown.
            sensorUse = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 363);
            if (sensorUse == 0) item.IsShowValue4 = false;
            else item.IsShowValue4 = true;

            // Running and warning are copied from the controller's flags, not decoded from this
            // packet. IsConnected is set because a packet has just been received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor plan updates are passed to the shared instance of the FPP processor.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.FPP_HVACCO2VentCtrl_DDC470_V150.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Sends the run or stop change through XProtocolManager to address 252, the word whose bit
        /// 0 CheckControllerIsRunning reads. The run_handling resource text and the Run and Stop
        /// strings are passed along with it.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 252, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }
    }
}
