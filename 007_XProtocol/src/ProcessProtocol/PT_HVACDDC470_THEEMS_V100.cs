/*
 * Implements the protocol handling for one controller type. It builds two Modbus-style register
 * read requests, rejoins their replies in the controller's buffer, and decodes status, alarm and
 * setting registers from that data. Run and alarm state come from bit tests on registers 244 to
 * 246, and setting changes become log text chosen by register address and value. Trend values are
 * added per sample into ten slots and then summarized by SummaryTrendData, which also clears the
 * logging buffer, so accumulation must come before each summary. The same ten items, in the same
 * order, drive the trend list, the Excel daily block, the Excel trend template and the printed
 * page.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using XProtocol.DetailView;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol {
    using mLogValue = Dictionary<ushort, Common.LogValue[]>;
    using mExcelRangeBase = OfficeOpenXml.ExcelRangeBase;
    using mExcelCellBase = OfficeOpenXml.ExcelCellBase;
    using mExcelBorderStyle = OfficeOpenXml.Style.ExcelBorderStyle;
    using mExcelHorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment;
    using mExcelVerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment;

    /// <summary>
    /// Holds no instance fields of its own. Every method works on the Controller, packet, log or
    /// worksheet passed in, using helpers and styling fields inherited from BaseProcessProtocolData
    /// such as Res2Str, AccumTrend, StatTrendData and SetExcelText.
    /// </summary>
    class PT_HVACDDC470_THEEMS_V100 : BaseProcessProtocolData, IProcessProtocolData {
        // First sheet row of a controller block in the daily report (as in the other daily layouts).
        private const int ExcelColumnStart = 4;

        #region SINGLETON PATTERN
        /// <summary>
        /// Volatile, so a thread that sees a non-null reference in the unlocked check also sees a
        /// fully built object.
        /// </summary>
        private static volatile PT_HVACDDC470_THEEMS_V100 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking. The outer test skips the lock once the instance exists. The
        /// inner test under syncRoot stops two threads that both saw null from each creating an
        /// instance.
        /// </summary>
        public static PT_HVACDDC470_THEEMS_V100 Instance() {
            if (_instance == null) {
                lock (syncRoot) {
                    if (_instance == null)
                        _instance = new PT_HVACDDC470_THEEMS_V100();
                }
            }
            return _instance;
        }
        #endregion
        /// <summary>
        /// Builds the log line for a written setting from its register address and new value. The
        /// text is the item name, the localized 'changed' word, and then either the value with
        /// itemUnit or a localized label for a coded value. Addresses not listed, and coded values
        /// with no matching branch, leave the result empty. Values are compared with exact
        /// equality, so a label is chosen only when the caller's scaled value equals the literal
        /// exactly.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value) {
            string log_string = string.Empty;

            switch (address) {
                // For these settings 0 means unused. Any other value is printed with its unit, so
                // 25 with unit ℃ gives '<name> <changed> : 25℃'.
                case 248: case 249: case 250: case 251: case 252: case 253: case 258: case 375: 
                    if (value == 0.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Here the unused marker is -20.1 rather than 0, so a real value of 0 is still
                // printed as a number.
                case 254: case 255:
                    if (value == -20.1)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For this pair the unused marker is -0.1.
                case 256: case 257:
                    if (value == -0.1)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Plain numeric settings are always printed as value plus unit, with no unused
                // marker.
                case 259: case 260: case 261: case 262: case 263: case 264:
                case 294: case 295: case 296: case 297: case 298: case 299: case 300: case 301:
                case 302: case 303:
                case 306: case 307:
                case 312: case 313:
                case 329: case 330: case 331: case 332: case 333: case 334: case 335: case 336:
                case 342: case 345: case 346: case 347: case 348:
                case 356: case 357: case 358: case 359: case 360: case 361:
                case 365: case 366: case 367: case 368:
                case 371: case 372:
                case 374:
                case 377: case 378: 
                    log_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Codes 0, 5 and 6 map to labels. Any other value is a step count printed with the
                // 'step' text in place of itemUnit, so 3 gives '<name> <changed> : 3<step>'.
                case 265:
                    if (value == 0.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        log_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // Only 0 and 1 are tested; every other value, not just 2, is reported as heating.
                case 266:
                    if (value == 0.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;

                // Same scheme as 265 shifted by one code: direct and inverse proportional are 6
                // and 7 here.
                case 267:
                    if (value == 0.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        log_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // Codes 3 and 4 are proportional. Other nonzero values print the 'step' label
                // without the number, unlike 265 and 267, which include it.
                case 268:
                    if (value == 0.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;

                // Codes 0 to 11 select a function label; some labels are localized and some are
                // fixed abbreviations. A value above 11, or any fraction, leaves the string empty.
                case 325: case 326: case 327: case 328:
                    if (value == 0.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5.0)
                        log_string = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6.0)
                        log_string = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7.0)
                        log_string = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8.0)
                        log_string = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9.0)
                        log_string = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    else if (value == 10.0)
                        log_string = string.Format("{0} {1} : S/Fan", itemName, Res2Str("changed"));
                    else if (value == 11.0)
                        log_string = string.Format("{0} {1} : R/Fan", itemName, Res2Str("changed"));
                    break;

                // Two-way choice: 0 selects the 'wl' label and any other value selects 'dehumi'.
                case 337:
                    if (value == 0.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;

                // 0 selects sequential switching and anything else selects integral shift.
                case 339: case 340: case 341:
                    if (value == 0.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;

                // On/off flags: only exactly 0 or 1 produce text; other values give an empty
                // string.
                case 269: case 338: case 351: case 352: case 353: case 354: case 355: case 362:
                    if (value == 0.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // 0 and any nonzero value select two fixed input-type labels, written as literals
                // rather than resource keys. The same register decides which value pair
                // UpdateUIForControllerItem shows first.
                case 373:
                    if (value == 0.0)
                        log_string = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else
                        log_string = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;

                // How this value reads depends on the cached register at recent_data[66]. With 1,
                // codes 1 to 4 are step counts and 5 and 6 are proportional. With 2, codes 1 to 5
                // are steps and 6 and 7 are proportional. Any other cached value, or an unmatched
                // code, gives an empty string. The step texts are fixed literals, not Res2Str
                // lookups.
                case 376:
                    if (controller.recent_data[66] == 1) {
                        if (value == 0.0)
                            log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1.0)
                            log_string = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2.0)
                            log_string = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3.0)
                            log_string = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4.0)
                            log_string = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5.0)
                            log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6.0)
                            log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else if (controller.recent_data[66] == 2) {
                        // Same as the branch above with one more step, which moves the
                        // proportional modes up to 6 and 7.
                        if (value == 0.0)
                            log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1.0)
                            log_string = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2.0)
                            log_string = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3.0)
                            log_string = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4.0)
                            log_string = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5.0)
                            log_string = string.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6.0)
                            log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7.0)
                            log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
            }

            // Empty whenever no case or branch matched.
            return log_string;
        } // End of GetControllingString()
        /// <summary>
        /// Rebuilds items from the alarm bits of registers 245 and 246. Each register is read as
        /// two bytes, with the high byte at pos and the low byte at pos + 1. Every set bit adds a
        /// fixed key from 0 to 28, so a given alarm always has the same key. The return is the
        /// number of active alarms, or -1 when items is null.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items) {
            if (items == null)
                return -1;

            // Cleared first so alarms that have ended drop out; Add would also throw on a key left
            // over from the previous call.
            items.Clear();

            int pos;
            // pos is the byte offset of register 245 in the received data, and data must reach at
            // least pos + 1. In the low byte tested below, bits 0x04 and 0x08 are not checked.
            pos = Util.CalAddress.mGetConverterAddressPos(245);
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("sa_fan"));
            if ((data[pos + 1] & 0x02) > 0)
                items.Add(1, Res2Str("ra_fan"));
            if ((data[pos + 1] & 0x10) > 0)
                items.Add(2, Res2Str("control_temper_sensor"));
            if ((data[pos + 1] & 0x20) > 0)
                items.Add(3, Res2Str("control_humi_sensor"));
            if ((data[pos + 1] & 0x40) > 0)
                items.Add(4, Res2Str("monitoring_temper"));
            if ((data[pos + 1] & 0x80) > 0)
                items.Add(5, Res2Str("monitoring_humi"));

            // High byte of 245: the sensor, compressor, heater and humidifier alarms, keys 6 to
            // 13.
            if ((data[pos] & 0x01) > 0)
                items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[pos] & 0x02) > 0)
                items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[pos] & 0x04) > 0)
                items.Add(8, Res2Str("comp1_alarm"));
            if ((data[pos] & 0x08) > 0)
                items.Add(9, Res2Str("comp2_alarm"));
            if ((data[pos] & 0x10) > 0)
                items.Add(10, Res2Str("comp3_alarm"));
            if ((data[pos] & 0x20) > 0)
                items.Add(11, Res2Str("comp4_alarm"));
            if ((data[pos] & 0x40) > 0)
                items.Add(12, Res2Str("heater_alarm"));
            if ((data[pos] & 0x80) > 0)
                items.Add(13, Res2Str("humidifier_alarm"));

            // In register 246 the low byte gives keys 14 to 21 and the high byte keys 22 to 28.
            // Bit 0x02 of the high byte is not checked.
            pos = Util.CalAddress.mGetConverterAddressPos(246);
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(14, Res2Str("wl"));
            if ((data[pos + 1] & 0x02) > 0)
                items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[pos + 1] & 0x04) > 0)
                items.Add(16, Res2Str("low_water_level"));
            if ((data[pos + 1] & 0x08) > 0)
                items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[pos + 1] & 0x10) > 0)
                items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[pos + 1] & 0x20) > 0)
                items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[pos + 1] & 0x40) > 0)
                items.Add(20, Res2Str("high_humi_alarm"));
            if ((data[pos + 1] & 0x80) > 0)
                items.Add(21, Res2Str("water_supply_alarm"));
            if ((data[pos] & 0x01) > 0)
                items.Add(22, Res2Str("dp_alarm"));
            if ((data[pos] & 0x04) > 0)
                items.Add(23, Res2Str("oa_temper_sensor"));
            if ((data[pos] & 0x08) > 0)
                items.Add(24, Res2Str("oa_humi_sensor"));
            if ((data[pos] & 0x10) > 0)
                items.Add(25, Res2Str("sa_temper_sensor"));
            if ((data[pos] & 0x20) > 0)
                items.Add(26, Res2Str("sa_en_humi_sensor"));
            if ((data[pos] & 0x40) > 0)
                items.Add(27, Res2Str("mix_temp_sensor"));
            if ((data[pos] & 0x80) > 0)
                items.Add(28, Res2Str("mix_humi_sensor"));
            // For example, a low byte of 0x03 in register 245 and no other bits set gives keys 0
            // and 1 and a return of 2.
            return items.Count();
        } // End of CheckWarningData()
        /// <summary>
        /// The running state is bit 0x01 of the low byte of register 244; other bits are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data) {
            int pos = Util.CalAddress.mGetConverterAddressPos(244);
            if ((data[pos + 1] & 0x01) > 0)
                return true;
            else
                return false;
        } // End of CheckControllerIsRunning()
        /// <summary>
        /// Tests the four bytes from register 245's offset, which at two bytes per register cover
        /// all of 245 and 246. Any nonzero byte counts, including bits CheckWarningData does not
        /// map, so this can report a warning while that method returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data) {
            int pos = Util.CalAddress.mGetConverterAddressPos(245);
            if (data[pos + 0] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;
            else
                return false;
        } // End of CheckControllerIsWarning()
        /// <summary>
        /// Called per sample to add current values into ten trend slots, each with scale 0.1. Slot
        /// numbers match the index argument that SummaryTrendData passes to StatTrendData. Slots 0
        /// and 1 always accumulate. Each pair from 2 to 9 accumulates only while its enable flag in
        /// recent_data is nonzero.
        /// </summary>
        public void TrendDataLogging(Controller controller) {
            // A nonzero recent_data[173] switches slots 0 and 1 to the source pair 20/21 instead
            // of 13/14.
            bool temper_2stage_type = controller.recent_data[173] > 0;
            if (temper_2stage_type) {
                AccumTrend(controller, 20, 0.1, 0);
                AccumTrend(controller, 21, 0.1, 1);
            }
            else {
                AccumTrend(controller, 13, 0.1, 0);
                AccumTrend(controller, 14, 0.1, 1);
            }

            // recent_data[153], [154], [155] and [151] enable the pairs for slots 2-3, 4-5, 6-7
            // and 8-9 in that order.
            if (controller.recent_data[153] > 0) {
                AccumTrend(controller, 30, 0.1, 2);
                AccumTrend(controller, 31, 0.1, 3);
            }
            else {
                // A disabled pair is re-initialized on every sample instead of accumulated.
                InitTrend(controller, 2);
                InitTrend(controller, 3);
            }

            if (controller.recent_data[154] > 0) {
                AccumTrend(controller, 32, 0.1, 4);
                AccumTrend(controller, 33, 0.1, 5);
            }
            else {
                InitTrend(controller, 4);
                InitTrend(controller, 5);
            }

            if (controller.recent_data[155] > 0) {
                AccumTrend(controller, 34, 0.1, 6);
                AccumTrend(controller, 35, 0.1, 7);
            }
            else {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }

            if (controller.recent_data[151] > 0) {
                AccumTrend(controller, 22, 0.1, 8);
                AccumTrend(controller, 23, 0.1, 9);
            }
            else {
                InitTrend(controller, 8);
                InitTrend(controller, 9);
            }
        } // End of TrendDataLogging()
        /// <summary>
        /// Closes a logging period. It turns each slot's accumulated data into statistics under its
        /// register address, then clears the controller's logging buffer and restarts the period
        /// clock. It must therefore run after the TrendDataLogging calls it is meant to summarize.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller) {
            TrendLogItems items = new TrendLogItems(controller);

            // Only the first two items carry a set value, taken from recent_data[59] and [60] and
            // scaled by 0.1, so 245 becomes 24.5.
            StatTrendData(controller, items, 213, 0, 1, controller.recent_data[59] * 0.1, true);
            StatTrendData(controller, items, 214, 1, 1, controller.recent_data[60] * 0.1, true);
            // Items 2 to 9 have no set value; 0.0 only fills the argument and the flag is false.
            StatTrendData(controller, items, 230, 2, 1, 0.0, false);
            StatTrendData(controller, items, 231, 3, 1, 0.0, false);
            StatTrendData(controller, items, 232, 4, 1, 0.0, false);
            StatTrendData(controller, items, 233, 5, 1, 0.0, false);
            StatTrendData(controller, items, 234, 6, 1, 0.0, false);
            StatTrendData(controller, items, 235, 7, 1, 0.0, false);
            StatTrendData(controller, items, 222, 8, 1, 0.0, false);
            StatTrendData(controller, items, 223, 9, 1, 0.0, false);

            // Clearing here and stamping the current time start the next period from this moment.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        } // End of SummaryTrendData()
        /// <summary>
        /// Writes one controller's 12-column block at column datum. Only on success does it move
        /// datum 12 columns right for the next controller. Any exception leaves datum unchanged and
        /// returns false, but cells already written stay on the sheet.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, mLogValue log) {
            try {
                // Layout and values use the same datum, so headers and data land in the same
                // columns.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // 12 matches the layout width, columns datum to datum + 11.
                datum += 12;
            }
            catch {
                return false;
            }
            return true;
        } // End of ExcelPrintData()
        /// <summary>
        /// Describes the exported trend chart. Temperature and humidity each plot a set series and
        /// a measured series on addresses 213 and 214. The other eight addresses each plot one
        /// series with width 10. The order matches GetTrendDataItems and GetTrendDataItemAddress.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller) {
            string controllerName = controller.Name;
            Common.ExcelDraw.ExcelTrendGroup trendGroup = new Common.ExcelDraw.ExcelTrendGroup(controllerName, new Common.ExcelDraw.ExcelTrenditems[] {
                                                                                     new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), 
                                                                                                                          new Common.ExcelDraw.ExcelTrenditem[2] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true),
                                                                                                                                                                   new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false)}),               
                                                                                     new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"),
                                                                                                                          new Common.ExcelDraw.ExcelTrenditem[2] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true),
                                                                                                                                                                   new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false)}),
                                                                                     new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10 },
                                                                                     new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 231) { horizontalWidth = 10 },
                                                                                     new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 232) { horizontalWidth = 10 },
                                                                                     new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 233) { horizontalWidth = 10 },
                                                                                     new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 234) { horizontalWidth = 10 },
                                                                                     new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 235) { horizontalWidth = 10 },
                                                                                     new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper"), 222) { horizontalWidth = 10 },
                                                                                     new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_humi"), 223) { horizontalWidth = 10 }});

            return trendGroup;
        } // End of ExcelExportTemplate()

        /// <summary>
        /// Draws the fixed header of a daily block. EPPlus GetAddress takes the row first, so the
        /// sheet rows are the literals 4, 5 and 6, while datum and the local named row step across
        /// columns datum to datum + 11. Row 4 holds the controller name, row 5 the item names and
        /// row 6 the set/measured sub-headers. Data rows run from 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName) {
            if (ws == null)
                return;

            int col = ExcelColumnStart, row = datum;
            string address = string.Empty;

            // The controller name is merged across all 12 columns of row 4.
            row = datum + 11;
            address = mExcelCellBase.GetAddress(4, datum, 4, row);
            (ws.Cells[address]).Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, mExcelHorizontalAlignment.CenterContinuous, mExcelVerticalAlignment.Center, controllerName);

            #region 1 번째 행
            row = datum;
            row++;
            // The temperature title spans columns datum and datum + 1 of row 5, above its set and
            // measured columns.
            address = mExcelCellBase.GetAddress(5, datum, 5, row);
            (ws.Cells[address]).Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, mExcelHorizontalAlignment.CenterContinuous, mExcelVerticalAlignment.Center, Res2Str("temper"));

            col = 5; row = row + 1;
            // The fourth argument also moves row to datum + 3, so humidity spans columns datum + 2
            // to datum + 3.
            address = mExcelCellBase.GetAddress(col, row, 5, row = row + 1);
            (ws.Cells[address]).Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, mExcelHorizontalAlignment.CenterContinuous, mExcelVerticalAlignment.Center, Res2Str("humi"));

            col = 5; row = row + 1;
            // Each single-value item merges rows 5 and 6 in one column, from datum + 4 for outside
            // temperature through datum + 11 for the last monitoring humidity.
            address = mExcelCellBase.GetAddress(col, row, 6, row);
            (ws.Cells[address]).Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, mExcelHorizontalAlignment.CenterContinuous, mExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            col = 5; row = row + 1;
            address = mExcelCellBase.GetAddress(col, row, 6, row);
            (ws.Cells[address]).Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, mExcelHorizontalAlignment.CenterContinuous, mExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            col = 5; row = row + 1;
            address = mExcelCellBase.GetAddress(col, row, 6, row);
            (ws.Cells[address]).Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, mExcelHorizontalAlignment.CenterContinuous, mExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            col = 5; row = row + 1;
            address = mExcelCellBase.GetAddress(col, row, 6, row);
            (ws.Cells[address]).Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, mExcelHorizontalAlignment.CenterContinuous, mExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            col = 5; row = row + 1;
            address = mExcelCellBase.GetAddress(col, row, 6, row);
            (ws.Cells[address]).Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, mExcelHorizontalAlignment.CenterContinuous, mExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            col = 5; row = row + 1;
            address = mExcelCellBase.GetAddress(col, row, 6, row);
            (ws.Cells[address]).Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, mExcelHorizontalAlignment.CenterContinuous, mExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            col = 5; row = row + 1;
            address = mExcelCellBase.GetAddress(col, row, 6, row);
            (ws.Cells[address]).Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, mExcelHorizontalAlignment.CenterContinuous, mExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));

            col = 5; row = row + 1;
            address = mExcelCellBase.GetAddress(col, row, 6, row);
            (ws.Cells[address]).Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, mExcelHorizontalAlignment.CenterContinuous, mExcelVerticalAlignment.Center, Res2Str("monitoring_humi"));

            // Row 6 sub-headers sit under the two-column items, alternating set and measured at
            // columns datum to datum + 3. Each of those columns gets width 6.63.
            col = 6; row = datum;
            address = mExcelCellBase.GetAddress(col, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, mExcelHorizontalAlignment.CenterContinuous, mExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            row = row + 1;
            address = mExcelCellBase.GetAddress(col, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, mExcelHorizontalAlignment.CenterContinuous, mExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = row + 1;
            address = mExcelCellBase.GetAddress(col, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, mExcelHorizontalAlignment.CenterContinuous, mExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            row = row + 1;
            address = mExcelCellBase.GetAddress(col, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, mExcelHorizontalAlignment.CenterContinuous, mExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            #endregion

            #region BORDER
            row = datum + 11;
            // The four corners span rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT over columns
            // datum to datum + 11.
            SetBorderAround(ws, mExcelCellBase.GetAddress(4, datum), mExcelCellBase.GetAddress(4, row), mExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), mExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), mExcelBorderStyle.Thin);

            row = datum + 11;
            // Thin lines above and below the title row 5 across the whole block.
            address = mExcelCellBase.GetAddress(5, datum, 5, row);
            (ws.Cells[address]).Style.Border.Top.Style = mExcelBorderStyle.Thin;
            (ws.Cells[address]).Style.Border.Bottom.Style = mExcelBorderStyle.Thin;

            row = datum;
            row = row + 11;
            // Thin line under the sub-header row 6.
            address = mExcelCellBase.GetAddress(6, datum, 6, row);
            (ws.Cells[address]).Style.Border.Bottom.Style = mExcelBorderStyle.Thin;

            row = datum + 1;
            // Dotted line on the left of column datum + 1, from row 6 down to the last data row,
            // separating temperature set from measured.
            address = mExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            (ws.Cells[address]).Style.Border.Left.Style = mExcelBorderStyle.Dotted;

            row = datum + 2;
            // The pre-increment makes the range columns datum + 2 to datum + 3 and leaves row at
            // datum + 3, the base for the steps of two below.
            address = mExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);
            (ws.Cells[address]).Style.Border.Left.Style = mExcelBorderStyle.Thin;
            (ws.Cells[address]).Style.Border.Right.Style = mExcelBorderStyle.Thin;

            row = row + 2;
            // Columns datum + 5, datum + 7 and datum + 9 in turn get thin side lines from row 5
            // down, so every other single-value column is framed.
            address = mExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            (ws.Cells[address]).Style.Border.Left.Style = mExcelBorderStyle.Thin;
            (ws.Cells[address]).Style.Border.Right.Style = mExcelBorderStyle.Thin;

            row = row + 2;
            address = mExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            (ws.Cells[address]).Style.Border.Left.Style = mExcelBorderStyle.Thin;
            (ws.Cells[address]).Style.Border.Right.Style = mExcelBorderStyle.Thin;

            row = row + 2;
            address = mExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            (ws.Cells[address]).Style.Border.Left.Style = mExcelBorderStyle.Thin;
            (ws.Cells[address]).Style.Border.Right.Style = mExcelBorderStyle.Thin;
            
            row = row + 2;
            // Column datum + 11 gets only a left line.
            address = mExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            (ws.Cells[address]).Style.Border.Left.Style = mExcelBorderStyle.Thin;

            row = datum + 11;
            // Dotted line under each data row from 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, with
            // the last data row left out of the loop. For a count of 24, that is rows 7 to 29.
            for (int r = 0; r < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; r++) {
                address = mExcelCellBase.GetAddress((r + 7), datum, (r + 7), row);
                (ws.Cells[address]).Style.Border.Bottom.Style = mExcelBorderStyle.Dotted;
            }
            #endregion
        }//End of ExcelBaseLayoutForDaily()
        /// <summary>
        /// Fills the daily block with logged values; as in the layout, the local named row is the
        /// column passed on. After 213 and 214, which are called with true, the position advances
        /// by 2 to match their set and measured header columns. The other eight items advance by 1.
        /// Nothing is written when the sheet or the log is null.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, mLogValue logValues) {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int row = datum;
            string address = string.Empty;

            #region 1 번째 행
            row = datum;

            ExcelPrintLogValues(ws, logValues, 213, row, true);
            row += 2;

            ExcelPrintLogValues(ws, logValues, 214, row, true);
            row += 2;

            ExcelPrintLogValues(ws, logValues, 230, row, false);
            row++;
            ExcelPrintLogValues(ws, logValues, 231, row, false);
            row++;

            ExcelPrintLogValues(ws, logValues, 232, row, false);
            row++;
            ExcelPrintLogValues(ws, logValues, 233, row, false);
            row++;

            ExcelPrintLogValues(ws, logValues, 234, row, false);
            row++;
            ExcelPrintLogValues(ws, logValues, 235, row, false);
            row++;

            ExcelPrintLogValues(ws, logValues, 222, row, false);
            row++;
            ExcelPrintLogValues(ws, logValues, 223, row, false);
            #endregion
        }//End of ExcelPrintDataForDaily()
        /// <summary>
        /// Fills items with the ten trend names in slot order 0 to 9 and returns 10, or returns -1
        /// when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items) {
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
        } // End of GetTrendDataItems()
        /// <summary>
        /// Maps a trend slot index to its register address, in the same order as GetTrendDataItems.
        /// Any index outside 0 to 9 returns ushort.MaxValue as a no-address value.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index) {
            ushort addr = ushort.MaxValue;
            if (index == 0)
                addr = 213;
            else if (index == 1)
                addr = 214;
            else if (index == 2)
                addr = 230;
            else if (index == 3)
                addr = 231;
            else if (index == 4)
                addr = 232;
            else if (index == 5)
                addr = 233;
            else if (index == 6)
                addr = 234;
            else if (index == 7)
                addr = 235;
            else if (index == 8)
                addr = 222;
            else if (index == 9)
                addr = 223;

            return addr;
        } // End of GetTrendDataItemAddress()
        /// <summary>
        /// Number of polling requests; GetPollingData answers only indexes below this count.
        /// </summary>
        public int GetPollingDataCount() {
            return 2;
        } // End of GetPollingDataCount()
        /// <summary>
        /// Builds an 8-byte read request: id, function 0x03, start address, register count, then a
        /// CRC16 over the first six bytes. Index 0 reads 100 registers from 200 (200 to 299), and
        /// index 1 reads 81 registers from 300 (300 to 380). Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index) {
            ushort startAddr;
            byte[] startAddrByte = null;

            if (index == 0) {
                byte[] buf = new byte[8] { id, 0x03, 0, 0, 0, 0, 0, 0 };
                startAddr = 200;
                // On a little-endian host BitConverter gives the low byte first, so element 1 is
                // taken first to put the high byte in buf[2].
                startAddrByte = BitConverter.GetBytes(startAddr);	// convert to byte array
                buf[2] = startAddrByte[1];                      // net-work get CPU insert
                buf[3] = startAddrByte[0];
                // 100 registers ask for 200 data bytes, which sets the 205-byte reply length that
                // CheckRecvData expects first.
                startAddr = 100;  // 데이터 개수
                startAddrByte = BitConverter.GetBytes(startAddr);	// convert to byte array
                buf[4] = startAddrByte[1];                      // net-work get CPU insert
                buf[5] = startAddrByte[0];
                // The CRC is computed only after bytes 0 to 5 are final, and it is stored in the
                // same high-then-low element order as the fields.
                startAddr = Util.CRC.GetCRC16(buf, 6);
                startAddrByte = BitConverter.GetBytes(startAddr);	// convert to byte array
                buf[6] = startAddrByte[1];                      // net-work get CPU insert
                buf[7] = startAddrByte[0];

                return buf;
            }
            else if (index == 1) {
                byte[] buf = new byte[8] { id, 0x03, 0, 0, 0, 0, 0, 0 };
                // The second block starts at 300 and ends at 380, covering the setting addresses
                // that GetControllingString decodes.
                startAddr = 300;
                startAddrByte = BitConverter.GetBytes(startAddr);	// convert to byte array
                buf[2] = startAddrByte[1];                      // net-work get CPU insert
                buf[3] = startAddrByte[0];
                // 81 registers give 162 data bytes and the 167-byte reply that CheckRecvData
                // expects second.
                startAddr = 81;  // 데이터 개수
                startAddrByte = BitConverter.GetBytes(startAddr);	// convert to byte array
                buf[4] = startAddrByte[1];                      // net-work get CPU insert
                buf[5] = startAddrByte[0];
                startAddr = Util.CRC.GetCRC16(buf, 6);
                startAddrByte = BitConverter.GetBytes(startAddr);	// convert to byte array
                buf[6] = startAddrByte[1];                      // net-work get CPU insert
                buf[7] = startAddrByte[0];

                return buf;

            }
            else
                return null;
        } // End of GetPollingData()
        /// <summary>
        /// Rejoins the two polling replies in the controller's buffer. It returns true only when
        /// the second reply completes the set. Any unexpected length clears the buffer, so the set
        /// restarts from the first reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length) {
            if (controller.DataBufferingCount == 0) {
                // 205 = 3 header bytes + 200 data bytes + 2 check bytes. The reply is stored from
                // offset 0 without its last two bytes, so the header stays at the front of the
                // buffer.
                if (length == 205) {
                    controller.BufferingData(packet, 0, length - 2);
                }
                else 
                    controller.ClearDataBuffer();
            }
            else {
                // 167 = 3 + 162 + 2. Storing from offset 3 drops this reply's header, so the
                // second block's data follows the first block's data directly.
                if (length == 167) {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        } // End of CheckRecvData()
        /// <summary>
        /// Matches the printed layout: two 100-wide items plus eight 50-wide items make 600.
        /// </summary>
        public int GetPrintPageWidth() {
            return 600;
        } // End of GetPrintPageWidth()
        /// <summary>
        /// Prints one controller's page. The name band is at top 70 with height 30, the item names
        /// at 100, the set/measured labels at 120, and values from 140 down. Temperature and
        /// humidity are 100 wide, over two 50-wide set and measured labels. The other eight items
        /// are 50 wide each.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, mLogValue logValues, int leftOffset, int PageNo) {
            int topOffset = 70;
            int rect_width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, rect_width, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont,  leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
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
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int load_topOffset = topOffset;
            // leftOffset advances by the same widths as the header cells, so each value column
            // lines up under its label.
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, true, PageNo);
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
        } // End of PrintLogData()
        /// <summary>
        /// Creates a new detail view for the controller on each call and initializes its UI before
        /// returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller) {
            BaseDetailView view = null;
            view = new DV_HVACDDC470_THEEMS_V100(controller);
            view.InitializeUI();
            return view;
        }
        public XControls.ControllerItem GetControllerItem(Controller controller) {
            // Placeholder texts fill the four value slots until UpdateUIForControllerItem sets
            // Value1Current to Value4Current.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper_humi2"), "-0℃ / -0%", Res2Str("oa_temper"), "-0℃", Res2Str("sa_en_temper"), "-0℃", Res2Str("mix_temp"), "-0℃", 4, false, false, false);
        } // End of GetControllerItem()
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller) {
            // Lost contact is handled entirely by the item's own reset.
            item.InitDataForNoReply();
        } // End of NoReplyForControllerItem()
        /// <summary>
        /// Refreshes the list item from a received packet. Register values are read as signed,
        /// scaled by 0.1 and shown with one decimal, so a raw 235 gives '23.5℃'. Values 2 to 4 are
        /// hidden when registers 353, 354 and 355 read zero with their high bit ignored. These are
        /// the same addresses that GetControllingString logs as used or unused.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet) {
            byte[] tempData = new byte[2];
            short val = 0;

            // A nonzero register 373 switches the first value to the pair 220/221 instead of
            // 213/214.
            if (Util.CalAddress.mGetConverterAddrToInt16(packet, 373) > 0) {
                val = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", (double)val * 0.1);
                val = Util.CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += string.Format(" / {0:F1}%", (double)val * 0.1);
            }
            else {
                val = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", (double)val * 0.1);
                val = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += string.Format(" / {0:F1}%", (double)val * 0.1);
            }

            val = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", (double)val * 0.1);
            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, (353)) == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            val = Util.CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", (double)val * 0.1);
            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, (354)) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            val = Util.CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", (double)val * 0.1);
            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, (355)) == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // Running and warning come from the controller's cached state rather than this packet;
            // connected is set true unconditionally.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        } // End of UpdateUIForControllerItem()
        /// <summary>
        /// Floor-plan drawing is delegated to the shared FPP_HVACDDC470_V146 updater.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet) {
            FPPProcess.FPP_HVACDDC470_V146.Instance.UpdateFPP(panel, controller, packet);
        }
        public void RunControl(Controller controller, bool bRun) {
            // Sends the run/stop change through the protocol manager on register 244, the register
            // that CheckControllerIsRunning reads. The two strings are passed as the on and off
            // texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1,  bRun, "Run", "Stop");
        } // End of RunControl()
        /// <summary>
        /// Writes the PC clock to six registers starting at 200: hour, minute, second, day, month,
        /// and the year minus 2000, so the year goes out as a two-digit value. These are the first
        /// registers of the range read by polling request 0.
        /// </summary>
        public void SetClock(Controller controller) {
            DateTime now = DateTime.Now;
            byte[] buf = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, 
                                                                       now.Minute, 
                                                                       now.Second, 
                                                                       now.Day, 
                                                                       now.Month, 
                                                                       now.Year - 2000 });
            // No command is queued when the packet could not be built.
            if (buf == null)
                return;
            XProtocolManager.Instance().SetCommandForController(controller, buf, buf.Length);
        } // End of SetClock()
    } // End of class PT_HVACDDC470_THEEMS_V100
} // End of namespace XProtocol.ProcessProtocol
