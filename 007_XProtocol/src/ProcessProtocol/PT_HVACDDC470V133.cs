/*
 * Talks to a temperature and humidity controller over a Modbus-style link. It builds two read
 * requests (function 0x03 with a CRC), joins the two replies in the controller's buffer, and
 * decodes run flags, alarm bits and scaled temperature and humidity words from the register image.
 * Every reporting path uses the same twelve trend addresses in one fixed order: 213, 214, 220 to
 * 223 and 230 to 235. So the trend template, the Excel columns, the printed columns,
 * GetTrendDataItems and GetTrendDataItemAddress must stay aligned. TrendDataLogging is called per
 * sample and adds max, min, sum and count into controller.loggingDataForStatus; SummaryTrendData
 * turns these into averages and clears them, closing one logging period. GetControllingString
 * turns a written setting address and value into a change-log line, and callers can share one
 * lazily created object through Instance().
 */
namespace XProtocol.ProcessProtocol {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using Common;
    using DetailView;
    using Util;
    using OfficeOpenXml;
    using OfficeOpenXml.Style;
    using ExcelDraw = Common.ExcelDraw;
    using System.Drawing;
    using XProtocol.FPContainer;
    using XProtocol.FPPProcess;

    /// <summary>
    /// Singleton (HVAC DDC 470V1.33)
    /// </summary>
    class PT_HVACDDC470V133 : BaseProcessProtocolData, IProcessProtocolData {
        /// <summary>
        /// Holds the lazily created shared object; volatile so a thread that sees a non-null value
        /// in the unlocked check also sees a fully constructed object.
        /// </summary>
        private static volatile PT_HVACDDC470V133 _instance = null;
        /// <summary>
        /// Lock object used only by Instance() to serialize the first creation.
        /// </summary>
        private static object syncRoot = new object();

        public PT_HVACDDC470V133() {
        }
        /// <summary>
        /// Get instance of PT_HVACDDC470V133
        /// </summary>
        /// <returns></returns>
        public static PT_HVACDDC470V133 Instance() {
            // Double-checked locking: the unlocked test skips the lock once the object exists, so
            // later calls never contend for it.
            if (PT_HVACDDC470V133._instance == null) {
                lock (PT_HVACDDC470V133.syncRoot) {
                    // Re-checked under the lock; without this test, a thread that waited on the
                    // lock while another thread created the object would create and store a second
                    // one.
                    if (PT_HVACDDC470V133._instance == null) PT_HVACDDC470V133._instance = new PT_HVACDDC470V133();
                }
            }
            return PT_HVACDDC470V133._instance;
        }
        /// <summary>
        /// Get string about controling
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value) {
            // Stays empty when the address is not one of the cases below, or when a case has no
            // branch for the given value. Callers then get an empty string rather than null, for
            // example for address 269 with value 2, or for address 400.
            string retStr = string.Empty;

            // Each group of addresses shares one rule for turning the written value into text.
            // Every line has the form: item name, the localized 'changed' text, a colon, then
            // either a label from Res2Str or the number followed by a unit.
            switch (address) {
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 258:
                case 375:
                    // For these eight addresses zero means the setting is switched off. Value 0
                    // gives 'name changed : unused', while value 25 with unit '%' gives 'name
                    // changed : 25%'.
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 254:
                case 255:
                    // Here the off marker is -20.1 instead of 0, compared with exact double
                    // equality, so the caller must pass exactly that double; a 0 on these
                    // addresses prints as an ordinary number.
                    if (value == -20.1) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:
                case 257:
                    // Same scheme as above, with -0.1 as the off marker for addresses 256 and 257.
                    if (value == -0.1) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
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
                case 306:
                case 307:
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
                case 371:
                case 372:
                case 374:
                case 377:
                    // These addresses have no special values: the number is printed as given,
                    // followed by itemUnit. For example, 3.5 with unit '%' gives 'name changed :
                    // 3.5%'.
                    retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 265:
                    // Address 265: 0 is off, and 5 and 6 select the two proportional modes. Any
                    // other value is printed as a number followed by the localized 'step' text
                    // instead of itemUnit, so 3 gives 'name changed : 3' plus that text.
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 266:
                    // Address 266 is three-way: 0 is off and 1 is cooling. Every other value reads
                    // as heating, not only 2.
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 267:
                    // Address 267 uses the same labels as 265, but its proportional modes sit at 6
                    // and 7, so value 5 here falls through to the numeric step text.
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 268:
                    // Address 268 puts the proportional modes at 3 and 4. Unlike 265 and 267, its
                    // fallback prints the 'step' label without the number, so values 1 and 2
                    // produce the same text.
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                case 325:
                case 326:
                case 327:
                case 328:
                    // Addresses 325 to 328 take a selector from 0 to 10: values 0 to 4 map to
                    // localized labels and 5 to 10 to fixed abbreviations. A value above 10, or a
                    // fractional value, matches no branch and leaves the string empty.
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5) retStr = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6) retStr = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7) retStr = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8) retStr = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9) retStr = string.Format("{0} {1} : Fan", itemName, Res2Str("changed"));
                    else if (value == 10) retStr = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    break;
                case 337:
                    // Address 337 is two-way: 0 gives the 'wl' label and any nonzero value gives
                    // the dehumidify label.
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 339:
                case 340:
                case 341:
                    // Addresses 339 to 341 choose between two labels: 0 gives the sequential
                    // switching text and anything else the integral shift text.
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 269:
                case 351:
                case 352:
                case 353:
                case 354:
                case 355:
                case 362:
                    // On/off flags: only 0 and 1 are mapped, and any other value returns an empty
                    // string. Addresses 353 to 355 are also the flags that
                    // UpdateUIForControllerItem reads to show or hide the widget's second to
                    // fourth values.
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 373:
                    // Address 373 selects an input source: 0 prints a fixed model text and any
                    // other value prints 'AI'.
                    if (value == 0) retStr = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else retStr = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;
                case 376:
                    // Address 376 is read against the mode stored in controller.recent_data[66].
                    // In mode 1, values 1 to 4 are steps and 5 and 6 the proportional modes; in
                    // mode 2, values 1 to 5 are steps and 6 and 7 the proportional modes. Any
                    // other mode, or a value outside those lists, leaves the string empty. The
                    // step lines are fixed literal text and do not go through Res2Str.
                    if (controller.recent_data[66] == 1) {
                        if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) retStr = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2) retStr = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3) retStr = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4) retStr = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    } else if (controller.recent_data[66] == 2) {
                        // Mode 2 adds a fifth step, which shifts the proportional modes up by one:
                        // value 5 is a step here but direct proportional in mode 1.
                        if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) retStr = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2) retStr = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3) retStr = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4) retStr = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5) retStr = string.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
            }

            return retStr;
        }
        /// <summary>
        /// Check warning status.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items) {
            // A null dictionary returns -1, which callers can tell apart from 0 active alarms.
            if (items == null) return -1;
            // Cleared first so the result describes only this packet. This also stops the fixed
            // keys below from colliding with keys left from an earlier call, which Dictionary.Add
            // would reject with an exception.
            items.Clear();

            // Alarm bits live in the two-byte word at address 245 and in the word at 246; pos is
            // the word's byte offset inside the packet, as computed by CalAddress. The second byte
            // (pos + 1) is tested first and yields keys 0 to 5, then the first byte yields keys 6
            // to 13.
            int pos = CalAddress.mGetConverterAddressPos(245);

            // Bits 0x04 and 0x08 of this byte are not tested, and the keys stay consecutive: bit
            // 0x10 maps to key 2, not 4.
            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("ra_fan"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(2, Res2Str("control_temper_sensor"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(3, Res2Str("control_humi_sensor"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(4, Res2Str("monitoring_temper"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(5, Res2Str("monitoring_humi"));

            // Every bit of the first byte is tested; for example, a byte value of 0x05 adds keys 6
            // and 8.
            if ((data[pos] & 0x01) > 0) items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[pos] & 0x02) > 0) items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[pos] & 0x04) > 0) items.Add(8, Res2Str("comp1_alarm"));
            if ((data[pos] & 0x08) > 0) items.Add(9, Res2Str("comp2_alarm"));
            if ((data[pos] & 0x10) > 0) items.Add(10, Res2Str("comp3_alarm"));
            if ((data[pos] & 0x20) > 0) items.Add(11, Res2Str("comp4_alarm"));
            if ((data[pos] & 0x40) > 0) items.Add(12, Res2Str("heater_alarm"));
            if ((data[pos] & 0x80) > 0) items.Add(13, Res2Str("humidifier_alarm"));

            // Second alarm word: its second byte yields keys 14 to 21 and its first byte keys 22
            // to 28.
            pos = CalAddress.mGetConverterAddressPos(246);
            if ((data[pos + 1] & 0x01) > 0) items.Add(14, Res2Str("wl"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(16, Res2Str("low_water_level"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(20, Res2Str("high_humi_alarm"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(21, Res2Str("water_supply_alarm"));

            // Bit 0x02 of this byte is not tested, so bit 0x04 maps to key 23, right after bit
            // 0x01 at key 22.
            if ((data[pos] & 0x01) > 0) items.Add(22, Res2Str("dp_alarm"));
            if ((data[pos] & 0x04) > 0) items.Add(23, Res2Str("oa_temper_sensor"));
            if ((data[pos] & 0x08) > 0) items.Add(24, Res2Str("oa_humi_sensor"));
            if ((data[pos] & 0x10) > 0) items.Add(25, Res2Str("ea_temper_sensor"));
            if ((data[pos] & 0x20) > 0) items.Add(26, Res2Str("ea_humi_sensor"));
            if ((data[pos] & 0x40) > 0) items.Add(27, Res2Str("mix_temp_sensor"));
            if ((data[pos] & 0x80) > 0) items.Add(28, Res2Str("mix_humi_sensor"));

            // The number of named alarm bits found, between 0 and 29, since keys 0 to 28 can each
            // be added at most once.
            return items.Count();
        }
        /// <summary>
        /// Check Controller is running.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data) {
            // Running is bit 0x01 of the second byte of address 244; the other bits of that word
            // are ignored here. RunControl writes to the same address.
            int pos = CalAddress.mGetConverterAddressPos(244);
            if ((data[pos + 1] & 0x01) > 0) return true;
            return false;
        }
        /// <summary>
        /// Check Controller is warning.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data) {
            int pos = CalAddress.mGetConverterAddressPos(245);
            // Reports a warning when any of the four bytes starting at the position of address 245
            // is nonzero, whether or not CheckWarningData names that bit. So a set bit that
            // CheckWarningData skips, such as 0x04 of byte pos + 1, makes this true while
            // CheckWarningData returns an empty list.
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos+2] >0 || data[pos+3]>0) return true;
            return false;
        }
        /// <summary>
        /// Logging current data for Status Trend Data(DataLogging)
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller) {
            // Channel 0: the raw value at recent_data[13] is in tenths, so 253 becomes 25.3.
            // Channels 0 and 1 are sampled on every call; channels 2 to 11 are sampled only while
            // their enable flag in recent_data[149] to [155] is above zero.
            double dValue = controller.recent_data[13] * 0.1;

            // A count of 0 marks an empty channel, so the first sample seeds max, min and sum
            // instead of being compared with values left over from an earlier period.
            if (controller.loggingDataForStatus[0].count == 0) {
                controller.loggingDataForStatus[0].max = dValue;
                controller.loggingDataForStatus[0].min = dValue;
                controller.loggingDataForStatus[0].sum = dValue;
            } else {
                if (dValue > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = dValue;
                if (dValue < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = dValue;
                controller.loggingDataForStatus[0].sum += dValue;
            }
            // count is raised after the update so SummaryTrendData can divide sum by it. Three
            // samples of 25.1, 25.3 and 25.2 leave max 25.3, min 25.1, sum 75.6 and count 3.
            controller.loggingDataForStatus[0].count++;

            // Channel 1 follows the same rule, using recent_data[14].
            dValue = controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0) {
                controller.loggingDataForStatus[1].max = dValue;
                controller.loggingDataForStatus[1].min = dValue;
                controller.loggingDataForStatus[1].sum = dValue;
            } else {
                if (dValue > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = dValue;
                if (dValue < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = dValue;
                controller.loggingDataForStatus[1].sum += dValue;
            }
            controller.loggingDataForStatus[1].count++;

            // Channel 2 is gated by recent_data[149] and reads recent_data[20].
            if (controller.recent_data[149] > 0) {
                dValue = controller.recent_data[20] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0) {
                    controller.loggingDataForStatus[2].max = dValue;
                    controller.loggingDataForStatus[2].min = dValue;
                    controller.loggingDataForStatus[2].sum = dValue;
                } else {
                    if (dValue > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = dValue;
                    if (dValue < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = dValue;
                    controller.loggingDataForStatus[2].sum += dValue;
                }
                controller.loggingDataForStatus[2].count++;
            } else {
                // While the flag is off, the count is forced to 0, so SummaryTrendData skips the
                // channel and the next enabled sample starts a fresh min, max and sum. Samples
                // taken before the flag went off are therefore left out of that period's average.
                controller.loggingDataForStatus[2].count = 0;
            }

            // Channels 3, 4 and 5 repeat the pattern, with flags recent_data[150], [151] and [152]
            // and values from recent_data[21], [22] and [23].
            if (controller.recent_data[150] > 0) {
                dValue = controller.recent_data[21] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0) {
                    controller.loggingDataForStatus[3].max = dValue;
                    controller.loggingDataForStatus[3].min = dValue;
                    controller.loggingDataForStatus[3].sum = dValue;
                } else {
                    if (dValue > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = dValue;
                    if (dValue < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = dValue;
                    controller.loggingDataForStatus[3].sum += dValue;
                }
                controller.loggingDataForStatus[3].count++;
            } else {
                controller.loggingDataForStatus[3].count = 0;
            }

            if (controller.recent_data[151] > 0) {
                dValue = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0) {
                    controller.loggingDataForStatus[4].max = dValue;
                    controller.loggingDataForStatus[4].min = dValue;
                    controller.loggingDataForStatus[4].sum = dValue;
                } else {
                    if (dValue > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = dValue;
                    if (dValue < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = dValue;
                    controller.loggingDataForStatus[4].sum += dValue;
                }
                controller.loggingDataForStatus[4].count++;
            } else {
                controller.loggingDataForStatus[4].count = 0;
            }

            if (controller.recent_data[152] > 0) {
                dValue = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0) {
                    controller.loggingDataForStatus[5].max = dValue;
                    controller.loggingDataForStatus[5].min = dValue;
                    controller.loggingDataForStatus[5].sum = dValue;
                } else {
                    if (dValue > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = dValue;
                    if (dValue < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = dValue;
                    controller.loggingDataForStatus[5].sum += dValue;
                }
                controller.loggingDataForStatus[5].count++;
            } else {
                controller.loggingDataForStatus[5].count = 0;
            }

            // Channels 6 and 7 share the flag recent_data[153] and read recent_data[30] and [31],
            // so they are enabled and reset together.
            if (controller.recent_data[153] > 0) {
                dValue = controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0) {
                    controller.loggingDataForStatus[6].max = dValue;
                    controller.loggingDataForStatus[6].min = dValue;
                    controller.loggingDataForStatus[6].sum = dValue;
                } else {
                    if (dValue > controller.loggingDataForStatus[6].max) controller.loggingDataForStatus[6].max = dValue;
                    if (dValue < controller.loggingDataForStatus[6].min) controller.loggingDataForStatus[6].min = dValue;
                    controller.loggingDataForStatus[6].sum += dValue;
                }
                controller.loggingDataForStatus[6].count++;
            } else {
                controller.loggingDataForStatus[6].count = 0;
            }

            if (controller.recent_data[153] > 0) {
                dValue = controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0) {
                    controller.loggingDataForStatus[7].max = dValue;
                    controller.loggingDataForStatus[7].min = dValue;
                    controller.loggingDataForStatus[7].sum = dValue;
                } else {
                    if (dValue > controller.loggingDataForStatus[7].max) controller.loggingDataForStatus[7].max = dValue;
                    if (dValue < controller.loggingDataForStatus[7].min) controller.loggingDataForStatus[7].min = dValue;
                    controller.loggingDataForStatus[7].sum += dValue;
                }
                controller.loggingDataForStatus[7].count++;
            } else {
                controller.loggingDataForStatus[7].count = 0;
            }

            // Channels 8 and 9 share recent_data[154] and read recent_data[32] and [33].
            if (controller.recent_data[154] > 0) {
                dValue = controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[8].count == 0) {
                    controller.loggingDataForStatus[8].max = dValue;
                    controller.loggingDataForStatus[8].min = dValue;
                    controller.loggingDataForStatus[8].sum = dValue;
                } else {
                    if (dValue > controller.loggingDataForStatus[8].max) controller.loggingDataForStatus[8].max = dValue;
                    if (dValue < controller.loggingDataForStatus[8].min) controller.loggingDataForStatus[8].min = dValue;
                    controller.loggingDataForStatus[8].sum += dValue;
                }
                controller.loggingDataForStatus[8].count++;
            } else {
                controller.loggingDataForStatus[8].count = 0;
            }

            if (controller.recent_data[154] > 0) {
                dValue = controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[9].count == 0) {
                    controller.loggingDataForStatus[9].max = dValue;
                    controller.loggingDataForStatus[9].min = dValue;
                    controller.loggingDataForStatus[9].sum = dValue;
                } else {
                    if (dValue > controller.loggingDataForStatus[9].max) controller.loggingDataForStatus[9].max = dValue;
                    if (dValue < controller.loggingDataForStatus[9].min) controller.loggingDataForStatus[9].min = dValue;
                    controller.loggingDataForStatus[9].sum += dValue;
                }
                controller.loggingDataForStatus[9].count++;
            } else {
                controller.loggingDataForStatus[9].count = 0;
            }

            // Channels 10 and 11 share recent_data[155] and read recent_data[34] and [35].
            if (controller.recent_data[155] > 0) {
                dValue = controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[10].count == 0) {
                    controller.loggingDataForStatus[10].max = dValue;
                    controller.loggingDataForStatus[10].min = dValue;
                    controller.loggingDataForStatus[10].sum = dValue;
                } else {
                    if (dValue > controller.loggingDataForStatus[10].max) controller.loggingDataForStatus[10].max = dValue;
                    if (dValue < controller.loggingDataForStatus[10].min) controller.loggingDataForStatus[10].min = dValue;
                    controller.loggingDataForStatus[10].sum += dValue;
                }
                controller.loggingDataForStatus[10].count++;
            } else {
                controller.loggingDataForStatus[10].count = 0;
            }

            if (controller.recent_data[155] > 0) {
                dValue = controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[11].count == 0) {
                    controller.loggingDataForStatus[11].max = dValue;
                    controller.loggingDataForStatus[11].min = dValue;
                    controller.loggingDataForStatus[11].sum = dValue;
                } else {
                    if (dValue > controller.loggingDataForStatus[11].max) controller.loggingDataForStatus[11].max = dValue;
                    if (dValue < controller.loggingDataForStatus[11].min) controller.loggingDataForStatus[11].min = dValue;
                    controller.loggingDataForStatus[11].sum += dValue;
                }
                controller.loggingDataForStatus[11].count++;
            } else {
                controller.loggingDataForStatus[11].count = 0;
            }
        }
        /// <summary>
        /// Get total trend data
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Controller controller) {
            // Reused for every channel. A channel with count 0 adds no item, so the result can
            // hold fewer than twelve items, or none.
            double max = 0, min = 0, avg = 0;

            TrendLogItems items = new TrendLogItems(controller);

            // Channel i maps to the trend address at the same position as
            // GetTrendDataItemAddress(i): 0 to 213, 1 to 214, 2 to 5 to addresses 220 to 223, and
            // 6 to 11 to addresses 230 to 235.
            if (controller.loggingDataForStatus[0].count > 0) {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average comes from the unrounded sum and count and is rounded only
                // afterwards; for example, a sum of 75.6 over a count of 3 gives 25.2. Max and min
                // are only rounded to one decimal.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Only the first two items carry a set value, passed with true: recent_data[59] in
                // tenths for address 213, and recent_data[60] for 214.
                items.AddTrendItem((ushort)213, max, avg, min, controller.recent_data[59] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0) {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((ushort)214, max, avg, min, controller.recent_data[60] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0) {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                // The remaining ten items have no set value, so 0 and false are passed.
                items.AddTrendItem((ushort)220, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0) {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((ushort)221, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[4].count > 0) {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((ushort)222, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[5].count > 0) {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((ushort)223, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[6].count > 0) {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((ushort)230, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[7].count > 0) {
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((ushort)231, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[8].count > 0) {
                max = controller.loggingDataForStatus[8].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((ushort)232, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[9].count > 0) {
                max = controller.loggingDataForStatus[9].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[9].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((ushort)233, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[10].count > 0) {
                max = controller.loggingDataForStatus[10].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[10].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[10].sum / controller.loggingDataForStatus[10].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((ushort)234, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[11].count > 0) {
                max = controller.loggingDataForStatus[11].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[11].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[11].sum / controller.loggingDataForStatus[11].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((ushort)235, max, avg, min, 0, false);
            }

            // Clearing here ends the period: each SummaryTrendData call covers only the samples
            // logged since the previous one.
            controller.ClearLoggingBuffer();

            // Marks the start of the next logging period.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }
        /// <summary>
        /// Writes one controller's fourteen-column block starting at column datum: first the fixed
        /// labels and borders, then the logged values. Any exception returns false before datum is
        /// moved, so the caller's column stays where it was.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[ ]> log) {
            try {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);

                ExcelPrintDataForDaily(worksheet, datum, log);

                // On success, the next controller starts 14 columns further right. That width is
                // two pairs for temperature and humidity plus ten single columns, matching datum
                // to datum + 13 in the layout.
                datum += 14;
            } catch {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Get excel trend template
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller) {
            string controllerName = controller.Name;

            ExcelDraw.ExcelTrendGroup group;
            // The first two groups put a setting and a measure sub-item on the same address, with
            // true for setting and false for measure. The other ten are single items of width 10.
            // The order and addresses match GetTrendDataItemAddress and the Excel columns.
            ExcelDraw.ExcelTrenditems[ ] items = new ExcelDraw.ExcelTrenditems[ ] {
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"),new ExcelDraw.ExcelTrenditem[ ] {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"),(ushort)213,true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"),(ushort)213,false),
                }),
                new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[ ] {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"),(ushort)214,true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"),(ushort)214,false),
                }),
                new ExcelDraw.ExcelTrenditems("AI1 입력",(ushort)220) { horizontalWidth=10 },
                new ExcelDraw.ExcelTrenditems("AI2 입력",(ushort)221) { horizontalWidth=10 },
                new ExcelDraw.ExcelTrenditems("AI3 입력",(ushort)222) { horizontalWidth=10 },
                new ExcelDraw.ExcelTrenditems("AI4 입력",(ushort)223) { horizontalWidth=10 },
                new ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"),(ushort)230) { horizontalWidth=10 },
                new ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), (ushort)231) { horizontalWidth=10 },
                new ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"),(ushort)232) { horizontalWidth=10 },
                new ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), (ushort)233) { horizontalWidth=10 },
                new ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"),(ushort)234) { horizontalWidth=10 },
                new ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), (ushort)235) { horizontalWidth=10 },
            };

            group = new ExcelDraw.ExcelTrendGroup(controllerName, items);

            return group;
        }
        /// <summary>
        /// Make base excel layout for trend data
        /// </summary>
        /// <param name="ws">ExcelWorksheet Instance</param>
        /// <param name="datum">Stating row index</param>
        /// <param name="controllerName">Controler Name</param>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName) {
            // EPPlus's ExcelCellBase.GetAddress takes the row first and the column second. So in
            // this method datum and the local named rows hold column numbers, and the block grows
            // to the right. Row 4 holds the controller name, row 5 the group labels, row 6 the
            // setting and measure headings, and the records start at row 7.
            if (ws == null) return;

            string addr = string.Empty;
            // Last column of the block, datum + 13; the name is merged across all fourteen columns
            // of row 4.
            int rows = datum + 13;

            addr = ExcelCellBase.GetAddress(4, datum, 4, rows);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // The temperature label spans columns datum and datum + 1 in row 5.
            rows = datum;
            rows++;
            addr = ExcelCellBase.GetAddress(5, datum, 5, rows);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            // C# evaluates arguments left to right, so the two increments give columns datum + 2
            // and datum + 3 for the humidity label and leave rows at datum + 3.
            addr = ExcelCellBase.GetAddress(5, ++rows, 5, ++rows);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // From here, each label takes one column merged down rows 5 and 6; rows + 1 and ++rows
            // name the same column, the next one. Control temperature lands in datum + 4, and the
            // last label, mix humidity, in datum + 13.
            addr = ExcelCellBase.GetAddress(5, rows + 1, 6, ++rows);
            ws.Cells[addr].Merge = true;
            // Temperature labels use excelCellColor3 and humidity labels use excelCellColor4,
            // alternating down the block.
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));
            addr = ExcelCellBase.GetAddress(5, rows + 1, 6, ++rows);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_humi"));

            addr = ExcelCellBase.GetAddress(5, rows + 1, 6, ++rows);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));
            addr = ExcelCellBase.GetAddress(5, rows + 1, 6, ++rows);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_humi"));

            addr = ExcelCellBase.GetAddress(5, rows + 1, 6, ++rows);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
            addr = ExcelCellBase.GetAddress(5, rows + 1, 6, ++rows);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            addr = ExcelCellBase.GetAddress(5, rows + 1, 6, ++rows);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));
            addr = ExcelCellBase.GetAddress(5, rows + 1, 6, ++rows);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            addr = ExcelCellBase.GetAddress(5, rows + 1, 6, ++rows);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));
            addr = ExcelCellBase.GetAddress(5, rows + 1, 6, ++rows);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            // Row 6 headings exist only under the two paired groups: setting and measure at datum
            // and datum + 1, then again at datum + 2 and datum + 3.
            rows = datum;
            addr = ExcelCellBase.GetAddress(6, rows);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column takes a column number, which is why rows is passed here; the four paired
            // columns get width 6.63.
            ws.Column(rows).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, ++rows);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rows).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, ++rows);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rows).Width = 6.63;
            addr = ExcelCellBase.GetAddress(6, ++rows);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rows).Width = 6.63;

            rows = datum + 13;
            // The outer border runs from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, which
            // is the last record row, since record i is written to row i + 7.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rows)
                , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum)
                , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rows)
                , ExcelBorderStyle.Thin);

            // Thin lines above and below the label row, across all fourteen columns.
            rows = datum + 13;
            addr = ExcelCellBase.GetAddress(5, datum, 5, rows);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rows = datum;
            rows += 13;
            // A thin line under the heading row separates it from the records.
            addr = ExcelCellBase.GetAddress(6, datum, 6, rows);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Column datum + 1 gets a dotted left edge from row 6 down to the last record,
            // splitting the temperature setting column from its measure column.
            rows = datum + 1;
            addr = ExcelCellBase.GetAddress(6, rows, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rows);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            rows = datum + 2;
            // Again, the two increments select columns datum + 2 and datum + 3, framing the
            // humidity pair with thin left and right edges from row 5 down.
            addr = ExcelCellBase.GetAddress(5, rows, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++rows);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            // Every second column after that, datum + 5, + 7, + 9 and + 11, gets thin left and
            // right edges. Column datum + 13 gets only a left edge, because the outer border
            // already draws its right side.
            rows += 2;
            addr = ExcelCellBase.GetAddress(5, rows, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rows);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            rows += 2;
            addr = ExcelCellBase.GetAddress(5, rows, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rows);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            rows += 2;
            addr = ExcelCellBase.GetAddress(5, rows, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rows);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            rows += 2;
            addr = ExcelCellBase.GetAddress(5, rows, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rows);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            rows += 2;
            addr = ExcelCellBase.GetAddress(5, rows, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rows);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            rows = datum + 13;
            // Dotted lines under each record row from row 7 to row 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT. The loop stops one short so the last record row
            // keeps the outer border's bottom edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++) {
                addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, rows);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Export to excel about temperature history data
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[ ]> logValues) {
            // Fills the record rows of the block built by ExcelBaseLayoutForDaily. As there,
            // GetAddress takes the row and then the column, so record i goes to row i + 7 and each
            // address gets its own column. A missing address, a null array, or an entry with bSet
            // false leaves those cells blank. Each array must hold at least
            // DAILY_REPORT_TOTAL_RECORD_COUNT entries.
            if (ws == null) return;
            if (logValues == null) return;

            string addr = string.Empty;

            int rows;

            rows = datum;
            // Column of the measure values, next to the setting column at datum.
            rows += 1;

            LogValue[ ] sTemps;
            int index;

            // Address 213 fills two columns: the guide value under setting at datum, and the
            // average under measure at datum + 1.
            if (logValues.ContainsKey((ushort)213)) {
                sTemps = null;
                if (logValues.TryGetValue((ushort)213, out sTemps)) {
                    if (sTemps != null) {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++) {
                            if (sTemps[index].bSet == false) continue;
                            addr = ExcelCellBase.GetAddress(index + 7, datum);
                            SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sTemps[index].guide);
                            addr = ExcelCellBase.GetAddress(index + 7, rows);
                            SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sTemps[index].avg);
                        }
                    }
                }
            }

            // Humidity uses the next pair of columns: guide at datum + 2 and average at datum + 3.
            datum += 2;
            rows = datum + 1;

            if (logValues.ContainsKey((ushort)214)) {
                sTemps = null;
                if (logValues.TryGetValue((ushort)214, out sTemps)) {
                    if (sTemps != null) {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++) {
                            if (sTemps[index].bSet == false) continue;
                            addr = ExcelCellBase.GetAddress(index + 7, datum);
                            SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sTemps[index].guide);
                            addr = ExcelCellBase.GetAddress(index + 7, rows);
                            SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sTemps[index].avg);
                        }
                    }
                }
            }

            // From here, each address writes only its average into one column, moving right by
            // one. Address 220 lands in datum + 4 and 235 in datum + 13, the same order as the
            // labels in the layout.
            rows++;

            if (logValues.ContainsKey((ushort)220)) {
                sTemps = null;
                if (logValues.TryGetValue((ushort)220, out sTemps)) {
                    if (sTemps != null) {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++) {
                            if (sTemps[index].bSet == false) continue;
                            addr = ExcelCellBase.GetAddress(index + 7, rows);
                            SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sTemps[index].avg);
                        }
                    }
                }
            }

            rows++;

            if (logValues.ContainsKey((ushort)221)) {
                sTemps = null;
                if (logValues.TryGetValue((ushort)221, out sTemps)) {
                    if (sTemps != null) {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++) {
                            if (sTemps[index].bSet == false) continue;
                            addr = ExcelCellBase.GetAddress(index + 7, rows);
                            SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sTemps[index].avg);
                        }
                    }
                }
            }

            rows++;

            if (logValues.ContainsKey((ushort)222)) {
                sTemps = null;
                if (logValues.TryGetValue((ushort)222, out sTemps)) {
                    if (sTemps != null) {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++) {
                            if (sTemps[index].bSet == false) continue;
                            addr = ExcelCellBase.GetAddress(index + 7, rows);
                            SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sTemps[index].avg);
                        }
                    }
                }
            }

            rows++;

            if (logValues.ContainsKey((ushort)223)) {
                sTemps = null;
                if (logValues.TryGetValue((ushort)223, out sTemps)) {
                    if (sTemps != null) {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++) {
                            if (sTemps[index].bSet == false) continue;
                            addr = ExcelCellBase.GetAddress(index + 7, rows);
                            SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sTemps[index].avg);
                        }
                    }
                }
            }

            rows++;

            if (logValues.ContainsKey((ushort)230)) {
                sTemps = null;
                if (logValues.TryGetValue((ushort)230, out sTemps)) {
                    if (sTemps != null) {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++) {
                            if (sTemps[index].bSet == false) continue;
                            addr = ExcelCellBase.GetAddress(index + 7, rows);
                            SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sTemps[index].avg);
                        }
                    }
                }
            }

            rows++;

            if (logValues.ContainsKey((ushort)231)) {
                sTemps = null;
                if (logValues.TryGetValue((ushort)231, out sTemps)) {
                    if (sTemps != null) {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++) {
                            if (sTemps[index].bSet == false) continue;
                            addr = ExcelCellBase.GetAddress(index + 7, rows);
                            SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sTemps[index].avg);
                        }
                    }
                }
            }

            rows++;

            if (logValues.ContainsKey((ushort)232)) {
                sTemps = null;
                if (logValues.TryGetValue((ushort)232, out sTemps)) {
                    if (sTemps != null) {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++) {
                            if (sTemps[index].bSet == false) continue;
                            addr = ExcelCellBase.GetAddress(index + 7, rows);
                            SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sTemps[index].avg);
                        }
                    }
                }
            }

            rows++;

            if (logValues.ContainsKey((ushort)233)) {
                sTemps = null;
                if (logValues.TryGetValue((ushort)233, out sTemps)) {
                    if (sTemps != null) {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++) {
                            if (sTemps[index].bSet == false) continue;
                            addr = ExcelCellBase.GetAddress(index + 7, rows);
                            SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sTemps[index].avg);
                        }
                    }
                }
            }

            rows++;

            if (logValues.ContainsKey((ushort)234)) {
                sTemps = null;
                if (logValues.TryGetValue((ushort)234, out sTemps)) {
                    if (sTemps != null) {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++) {
                            if (sTemps[index].bSet == false) continue;
                            addr = ExcelCellBase.GetAddress(index + 7, rows);
                            SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sTemps[index].avg);
                        }
                    }
                }
            }

            rows++;

            if (logValues.ContainsKey((ushort)235)) {
                sTemps = null;
                if (logValues.TryGetValue((ushort)235, out sTemps)) {
                    if (sTemps != null) {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++) {
                            if (sTemps[index].bSet == false) continue;
                            addr = ExcelCellBase.GetAddress(index + 7, rows);
                            SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sTemps[index].avg);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Get trend data items
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items"></param>
        /// <returns>Item Count</returns>
        public int GetTrendDataItems(Controller controller, List<string> items) {
            // Returns -1 for a null list. Otherwise fills twelve labels whose positions match
            // GetTrendDataItemAddress, so label i describes address GetTrendDataItemAddress(i),
            // and returns 12.
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("control_temper"));
            items.Add(Res2Str("control_humi"));
            items.Add(Res2Str("monitoring_temper"));
            items.Add(Res2Str("monitoring_humi"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));

            return items.Count();
        }
        /// <summary>
        /// Get trend data item address
        /// </summary>
        /// <param name="index">Ascending Number (Base is 0)</param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index) {
            // ushort.MaxValue is returned for any index outside 0 to 11, such as -1 or 12, so
            // callers must treat that value as no address.
            ushort temp = ushort.MaxValue;

            // The order is temperature and humidity first, then the four inputs 220 to 223, then
            // the six values 230 to 235, the same order used by every report in this class.
            if (index == 0) temp = 213;
            else if (index == 1) temp = 214;
            else if (index == 2) temp = 220;
            else if (index == 3) temp = 221;
            else if (index == 4) temp = 222;
            else if (index == 5) temp = 223;
            else if (index == 6) temp = 230;
            else if (index == 7) temp = 231;
            else if (index == 8) temp = 232;
            else if (index == 9) temp = 233;
            else if (index == 10) temp = 234;
            else if (index == 11) temp = 235;

            return temp;
        }
        /// <summary>
        /// Get polling data count
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount() {
            // Matches the two request indexes that GetPollingData answers; CheckRecvData expects
            // the replies in this order.
            return 2;
        }
        /// <summary>
        /// Get polling data
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[ ] GetPollingData(byte id, int index) {
            // Builds a read request in the Modbus RTU layout: unit id, function 0x03, start
            // address high and low, register count high and low, then a two-byte CRC. Index 0
            // reads 100 registers from 200 (200 to 299), and index 1 reads 78 from 300 (300 to
            // 377). Any other index returns null.
            ushort usAddress;
            byte[ ] result = null;
            if (index == 0) {
                // The initializer already holds 0x00C8 = 200 and 0x0064 = 100; the lines below
                // write the same values again from usAddress.
                byte[ ] request1 = new byte[ ] {id, 0x03, 0x0, 0xC8, 0x0, 0x64, 0x0, 0x0};
                // Read the 200th address value in the controller.

                usAddress = 200;
                result = BitConverter.GetBytes(usAddress);
                // On a little-endian machine BitConverter gives the low byte first, so result[1]
                // is the high byte and the field goes out high byte first.
                request1[2] = result[1];
                request1[3] = result[0];

                // Register count for this block: 100 words.
                usAddress = 100;
                result = BitConverter.GetBytes(usAddress);
                request1[4] = result[1];
                request1[5] = result[0];

                // usAddress is reused for the CRC, computed over the six bytes before it; its two
                // bytes are written in the same order, result[1] then result[0].
                usAddress = CRC.GetCRC16(request1, 6);
                result = BitConverter.GetBytes(usAddress);
                request1[6] = result[1];
                request1[7] = result[0];

                return request1;
            } else if (index == 1) {
                // Holds 0x012C = 300 and 0x004E = 78, which are again rewritten below.
                byte[ ] request2 = new byte[ ] {id, 0x03, 0x1, 0x2C, 0x0, 0x4E, 0x0, 0x0};

                usAddress = 300;
                result = BitConverter.GetBytes(usAddress);
                request2[2] = result[1];
                request2[3] = result[0];

                // Register count for the second block: 78 words.
                usAddress = 78;
                result = BitConverter.GetBytes(usAddress);
                request2[4] = result[1];
                request2[5] = result[0];

                usAddress = CRC.GetCRC16(request2, 6);
                result = BitConverter.GetBytes(usAddress);
                request2[6] = result[1];
                request2[7] = result[0];
                return request2;

            }

            return null;
        }
        /// <summary>
        /// Check protocol and return flag (true : transmit this one (packet), false : remove this one (packet) from the queue.)
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet">received data</param>
        /// <param name="length">received byte length</param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[ ] packet, int length) {
            // Reassembles the two replies. An empty buffer expects the reply to request 0, and a
            // non-empty buffer expects the reply to request 1. A reply of the wrong length clears
            // the buffer, so assembly starts over with the next reply to request 0.
            if (controller.DataBufferingCount == 0) {
                // 205 bytes is the size expected for request 0: 3 header bytes (id, function, byte
                // count), 200 data bytes for 100 registers, and 2 CRC bytes. BufferingData gets
                // offset 0 and length - 2 = 203.
                if (length == 205) {
                    // Buffering about present data
                    controller.BufferingData(packet, 0, length - 2);
                } else {
                    controller.ClearDataBuffer();
                }
            } else {
                // 161 bytes is 3 header bytes plus 156 data bytes for 78 registers plus 2 CRC
                // bytes. The header is skipped with offset 3, and length - 3 = 158 is passed.
                if (length == 161) {
                    controller.BufferingData(packet, 3, length - 3);
                    // true is returned only once both replies are in the buffer; every other path
                    // returns false.
                    return true;
                } else {
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }
        /// <summary>
        /// Get A4 paper width with margin
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth() {
            // 700 is the sum of the printed column widths: two 100-wide pairs plus ten 50-wide
            // columns.
            return 700;
        }
        /// <summary>
        /// Print log data
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues">The key is controller can print max count is double by itemcount, but rest of values is null reference.</param>
        /// <param name="leftOffset"></param>
        /// <param name="PageNo"></param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[ ]> logValues, int leftOffset, int PageNo) {
            // Draws one page: the controller name in a 30-high band at y 70, group labels at y
            // 100, setting and measure headings at y 120, and the data from y 140. The x positions
            // follow the same column order as the Excel block: 100 for each paired group and 50
            // for each single value.
            int topOffset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);

            topOffset += 30;

            // The two paired groups are 100 wide, so their setting and measure sub-headings fit
            // side by side underneath.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control_humi"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_humi"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 650, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            // The single-value columns have only a measure heading; setting appears only under
            // temperature and humidity.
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

            topOffset += 20;

            int olftTopOffset = topOffset;
            // Each call draws one column of values, and leftOffset advances by the same widths as
            // the headings above, so values line up with their headings. true is passed only for
            // addresses 213 and 214, the two items drawn under both setting and measure.
            PrintLogDataItem(g, (ushort)213, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)214, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)220, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)221, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)222, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)223, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)230, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)231, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)232, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)233, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)234, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)235, logValues, leftOffset, topOffset, false, PageNo);
        }
        /// <summary>
        /// Get DetailView instance of controller.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller) {
            // InitializeUI is called here so callers receive a view whose controls are already
            // built.
            BaseDetailView view = new DV_HVACDDC470V133(controller);

            view.InitializeUI();

            return view;
        }
        /// <summary>
        /// Get ControllerItem(Widget) instance by according to controller.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public XControls.ControllerItem GetControllerItem(Controller controller) {
            // Labels and placeholder texts are given in the order that UpdateUIForControllerItem
            // later fills Value1Current to Value4Current: temperature and humidity first, then the
            // three single temperatures at 230, 232 and 234.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper_humi2"), "-0℃ / -0%",
                Res2Str("oa_temper"), "-0℃", Res2Str("ea_temper"), "-0℃", Res2Str("mix_temp"), "-0℃", 4, false, false, false);
        }
        /// <summary>
        /// Format ControllerItem(widget) when not received packets from controller.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller) {
            // The no-reply display is left entirely to the widget's own reset.
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Update ControllerItem(Widget) for UI
        /// </summary>
        /// <param name="item">Widget</param>
        /// <param name="controller">Data Source</param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[ ] packet) {
            byte[ ] b = new byte[2];
            short temp;

            // Read as signed 16-bit tenths so negative temperatures keep their sign: raw 253 shows
            // '25.3℃' and raw -50 shows '-5.0℃'.
            temp = CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);
            temp = CalAddress.mGetConverterAddrToInt16(packet, 214);
            // Humidity is appended to the same text, giving for example '25.3℃ / 45.0%'.
            item.Value1Current += string.Format(" / {0:F1}%", temp * 0.1);

            temp = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", temp * 0.1);
            // The value at address 230 is shown only while the flag read from address 353 is
            // nonzero; 232 pairs with 354 and 234 with 355 in the same way.
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353) == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            temp = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", temp * 0.1);
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            temp = CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", temp * 0.1);
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // The run and warning states come from the controller object, not from this packet.
            // IsConnected is set to true on every call; the no-reply state is set through
            // NoReplyForControllerItem instead.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        /// <summary>
        /// Unpack the packet buffer, and updateing floor plan panel data.
        /// </summary>
        /// <param name="panel">FloorPlanPanel instance which is show floor plan.</param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[ ] packet) {
            // The floor plan update is passed whole to the shared FPP_HVDDC470V110001 object,
            // together with the controller and the packet.
            FPP_HVDDC470V110001.Instance.UpdateFPP(panel, controller, packet);
        }
        /// <summary>
        /// Send run/stop control packet.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Controller controller, bool bRun) {
            // Writes to address 244, the word whose bit 0x01 CheckControllerIsRunning reads,
            // passing a localized label and the 'Run' and 'Stop' texts along with the requested
            // state.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// Update for clock and send clock packet.
        /// </summary>
        /// <param name="controller"></param>
        public void SetClock(Controller controller) {

        }
    }
}
