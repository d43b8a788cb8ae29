/*
 * Handles one controller model's side of a Modbus RTU exchange and everything built on its
 * register data. Each polling cycle sends two read requests (GetPollingData), and CheckRecvData
 * joins the two replies in the controller's buffer. The buffered registers are then decoded into
 * run and alarm state, setting-change log lines, and trend samples. Fourteen trend slots, in one
 * fixed order of register addresses, are shared by the logging, summary, Excel, print and
 * item-list methods, so adding or moving a slot means changing all of them together.
 * SummaryTrendData empties the logging buffer after reading it, so it closes each logging period.
 */
using XProtocol.DetailView;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Util;
using XControls;
using System.Windows.Media;


namespace XProtocol.ProcessProtocol
{
    // 제조사 : HVAC
    // 제품명 : DDC470
    class PT_HVACDDC470V160 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The one lazily created instance that all callers share. It is volatile so that a thread
        /// skipping the lock in Instance reads a fully built object once it sees a non-null value.
        /// </summary>
        private static volatile PT_HVACDDC470V160 _instance = null;
        /// <summary>
        /// Lock object used only around the first creation in Instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking. The outer null test avoids taking the lock once the instance
        /// exists. The inner test stops two threads that both saw null from each building their own
        /// object.
        /// </summary>
        public static PT_HVACDDC470V160 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC470V160();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log line for a setting written to register address, shaped "itemName changed
        /// : text". Res2Str supplies the localized words. Any address not listed below returns
        /// string.Empty. A listed address whose value matches none of its branches also returns
        /// string.Empty, so callers must handle an empty line.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string result = string.Empty;

            // Cases are grouped by how the value is shown. An address added as a bare case label
            // without its own branch gets the rendering of the group it falls into.
            switch (address)
            {
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 258:
                case 375:
                    // Zero means the setting is switched off. For example, value 0 gives "name
                    // changed : unused" in the localized words. Value 25 with unit "℃" gives "name
                    // changed : 25℃": the number in default formatting with the unit appended
                    // directly.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 254:
                case 255:
                    // These two use -20.1 as their off marker instead of 0, tested by exact double
                    // equality. It is the scaled form of the raw -201 that TrendDataLogging skips
                    // for recent_data[54] and [55].
                    if (value == -20.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:
                case 257:
                    // Same pattern with -0.1 as the off marker, the scaled form of the raw -1 that
                    // TrendDataLogging skips for recent_data[56] and [57].
                    if (value == -0.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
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
                case 378:
                    // Plain numeric settings with no off value: the number and unit are always
                    // printed.
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Mode selector. 0 is off, 5 and 6 are the two named proportional modes, and any
                // other value prints as a number followed by the step word. For example, 3 gives
                // "name changed : 3" plus the step text.
                case 265:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Only 0 and 1 are tested. Every other value, including negatives and 2, prints
                // the heating text.
                case 266:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Same scheme as 265, but the named modes sit at 6 and 7, so 5 prints here as a
                // step count.
                case 267:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Named modes sit at 3 and 4. Unlike 265 and 267, the remaining values print the
                // step word alone, without the number.
                case 268:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                // Enumerated choice from 0 to 11. Values 0–4 use localized words and 5–11 use
                // fixed abbreviations. Anything outside 0–11 leaves the result empty.
                case 325:
                case 326:
                case 327:
                case 328:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        result = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        result = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        result = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        result = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9)
                        result = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    else if (value == 10)
                        result = string.Format("{0} {1} : S/Fan", itemName, Res2Str("changed"));
                    else if (value == 11)
                        result = string.Format("{0} {1} : R/Fan", itemName, Res2Str("changed"));
                    break;
                // Two-way choice: 0 gives one localized label, and every other value gives the
                // other.
                case 337:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                // Same split as 337: exactly 0 versus any other value, shared by three addresses.
                case 339:
                case 340:
                case 341:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // Only exactly 0 and 1 produce text. A value of 2 or more, or a negative one,
                // leaves the result empty.
                case 269:
                case 351:
                case 352:
                case 353:
                case 354:
                case 355:
                case 362:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // The nonzero branch here matches the case in UpdateUIForControllerItem where a
                // nonzero address 373 switches the main reading to addresses 220 and 221.
                case 373:
                    if (value == 0)
                        result = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else
                        result = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;
                // The allowed values depend on controller.recent_data[66]. When it is 1, steps run
                // 1–4 and 5 and 6 are the named modes. When it is 2, steps run 1–5 and the named
                // modes move to 6 and 7. Any other recent_data[66], or a value above the top of
                // the range, returns empty. The step texts are literal Korean strings, not Res2Str
                // keys.
                case 376:
                    if (controller.recent_data[66] == 1)
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            result = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            result = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            result = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            result = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else if (controller.recent_data[66] == 2)
                    {
                        // The same value can read differently in the two modes. For example, 5 is
                        // "5 steps" here but the direct-proportional text under mode 1.
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            result = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            result = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            result = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            result = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            result = string.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
            }

            // Empty when no case or branch matched; a caller should treat an empty string as
            // "nothing to log".
            return result;
        }

        /// <summary>
        /// Rebuilds items from the alarm bits of registers 245 and 246 and returns how many are
        /// set. Returns -1 when items is null. Each bit has a fixed key from 0 to 28, so a caller
        /// can identify an alarm by its key whatever else is active. data must already hold the
        /// registers at the positions CalAddress reports; there is no bounds check here.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps the fixed keys unique, because Dictionary.Add throws on a key
            // left over from a previous call.
            items.Clear();

            // mGetConverterAddressPos turns a register address into a byte offset in data. Each
            // register is read from the byte at pos+1 first, then the byte at pos.
            int pos = CalAddress.mGetConverterAddressPos(245);

            // Example: if data[pos+1] is 0x11, bits 0x01 and 0x10 are set, so keys 0 and 2 are
            // added. Bits 0x04 and 0x08 of this byte map to no item.
            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("ra_fan"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(2, Res2Str("control_temper_sensor"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(3, Res2Str("control_humi_sensor"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(4, Res2Str("monitoring_temper"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(5, Res2Str("monitoring_humi"));

            // The byte at pos supplies keys 6–13, with all eight bits mapped in order.
            if ((data[pos] & 0x01) > 0) items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[pos] & 0x02) > 0) items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[pos] & 0x04) > 0) items.Add(8, Res2Str("comp1_alarm"));
            if ((data[pos] & 0x08) > 0) items.Add(9, Res2Str("comp2_alarm"));
            if ((data[pos] & 0x10) > 0) items.Add(10, Res2Str("comp3_alarm"));
            if ((data[pos] & 0x20) > 0) items.Add(11, Res2Str("comp4_alarm"));
            if ((data[pos] & 0x40) > 0) items.Add(12, Res2Str("heater_alarm"));
            if ((data[pos] & 0x80) > 0) items.Add(13, Res2Str("humidifier_alarm"));

            // Register 246 is read the same two-byte way, with keys continuing from 14.
            pos = CalAddress.mGetConverterAddressPos(246);

            // All eight bits of this byte are mapped, to keys 14–21 in bit order.
            if ((data[pos + 1] & 0x01) > 0) items.Add(14, Res2Str("wl"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(16, Res2Str("low_water_level"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(20, Res2Str("high_humi_alarm"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(21, Res2Str("water_supply_alarm"));

            // Bit 0x02 of this byte is not mapped, so the keys step from 22 at bit 0x01 to 23 at
            // bit 0x04.
            if ((data[pos] & 0x01) > 0) items.Add(22, Res2Str("dp_alarm"));
            if ((data[pos] & 0x04) > 0) items.Add(23, Res2Str("oa_temper_sensor"));
            if ((data[pos] & 0x08) > 0) items.Add(24, Res2Str("oa_humi_sensor"));
            if ((data[pos] & 0x10) > 0) items.Add(25, Res2Str("ea_temper_sensor"));
            if ((data[pos] & 0x20) > 0) items.Add(26, Res2Str("ea_humi_sensor"));
            if ((data[pos] & 0x40) > 0) items.Add(27, Res2Str("mix_temp_sensor"));
            if ((data[pos] & 0x80) > 0) items.Add(28, Res2Str("mix_humi_sensor"));

            // Equals the number of mapped bits that are set, from 0 to 29.
            return items.Count();
        }

        /// <summary>
        /// Running means bit 0x01 of the byte at pos+1 for register 244 is set. RunControl writes
        /// to this same register.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(244);

            // Other bits of that byte and the whole byte at pos are ignored here.
            if((data[pos + 1] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at register 245's position is
        /// nonzero.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(245);

            // Whole bytes are tested rather than the mapped bits. So a bit that CheckWarningData
            // turns into no item, such as 0x04 of data[pos+1], still counts as a warning here.
            if(data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Passes one sample for each trend slot 0–13 to AccumTrend, with a recent_data index and
        /// the 0.1 scale factor. Slot numbers must match GetTrendDataItems, GetTrendDataItemAddress
        /// and SummaryTrendData. When a source is disabled or holds its off marker, InitTrend is
        /// called for that slot instead.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // recent_data[173] selects the source pair for slots 0 and 1.
            // UpdateUIForControllerItem makes the same choice between registers 220/221 and
            // 213/214 based on register 373, and these indices line up with those addresses minus
            // 200.
            bool isVarMode = (controller.recent_data[173] > 0 ? true : false);

            if (isVarMode)
            {
                // Positive flag: slots 0 and 1 take indices 20 and 21.
                AccumTrend(controller, 20, 0.1, 0);
                AccumTrend(controller, 21, 0.1, 1);
            }
            else
            {
                // Zero or negative flag: slots 0 and 1 take indices 13 and 14.
                AccumTrend(controller, 13, 0.1, 0);
                AccumTrend(controller, 14, 0.1, 1);
            }

            // Slots 2–9 each pair with an enable flag. recent_data[153] gates 30/31, [154] gates
            // 32/33, [155] gates 34/35, and [151] gates 22/23. A flag of zero or below makes both
            // slots of the pair take InitTrend.
            if (controller.recent_data[153] > 0)
            {
                AccumTrend(controller, 30, 0.1, 2);
                AccumTrend(controller, 31, 0.1, 3);
            }
            else
            {
                // InitTrend is called on every pass while the flag stays off, not only when it
                // changes.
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

            // The flag at 151 feeds slots 8 and 9, even though it is checked after the 153–155
            // group.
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

            // Slots 10–13 have no separate flag; each is skipped when its own value equals an off
            // marker. That is -201 for indices 54 and 55. These raw values match the -20.1 that
            // GetControllingString shows as unused for addresses 254 and 255.
            if (controller.recent_data[54] != -201)
            {
                AccumTrend(controller, 54, 0.1, 10);
            }
            else
            {
                InitTrend(controller, 10);
            }

            if (controller.recent_data[55] != -201)
            {
                AccumTrend(controller, 55, 0.1, 11);
            }
            else
            {
                InitTrend(controller, 11);
            }

            // Indices 56 and 57 use -1 as their off marker, the raw form of the -0.1 shown as
            // unused for addresses 256 and 257.
            if (controller.recent_data[56] != -1)
            {
                AccumTrend(controller, 56, 0.1, 12);
            }
            else
            {
                InitTrend(controller, 12);
            }

            if (controller.recent_data[57] != -1)
            {
                AccumTrend(controller, 57, 0.1, 13);
            }
            else
            {
                InitTrend(controller, 13);
            }
        }

        /// <summary>
        /// Computes the period summary for all 14 slots from the accumulated data, then clears the
        /// logging buffer and restarts the logging time. The statistics must be taken before the
        /// clear, which is why the reset comes last.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            var poSummaryData = new Common.TrendLogItems(controller);

            // Only slots 0 and 1 pass a setpoint, with the true flag. The setpoint is raw
            // recent_data[59] or [60] times 0.1; for example, 235 becomes 23.5.
            StatTrendData(controller, poSummaryData, 213, 0, 1, controller.recent_data[59] * 0.1, true);
            StatTrendData(controller, poSummaryData, 214, 1, 1, controller.recent_data[60] * 0.1, true);
            // Slots 2–13 pass 0 and false: they have no setpoint.
            StatTrendData(controller, poSummaryData, 230, 2, 1, 0, false);
            StatTrendData(controller, poSummaryData, 231, 3, 1, 0, false);
            StatTrendData(controller, poSummaryData, 232, 4, 1, 0, false);
            StatTrendData(controller, poSummaryData, 233, 5, 1, 0, false);
            StatTrendData(controller, poSummaryData, 234, 6, 1, 0, false);
            StatTrendData(controller, poSummaryData, 235, 7, 1, 0, false);
            StatTrendData(controller, poSummaryData, 222, 8, 1, 0, false);
            StatTrendData(controller, poSummaryData, 223, 9, 1, 0, false);
            StatTrendData(controller, poSummaryData, 254, 10, 1, 0, false);
            StatTrendData(controller, poSummaryData, 255, 11, 1, 0, false);
            StatTrendData(controller, poSummaryData, 256, 12, 1, 0, false);
            StatTrendData(controller, poSummaryData, 257, 13, 1, 0, false);

            controller.ClearLoggingBuffer();   // 하루의 요약 데이터를 구한 다음 로깅 정보를 Clear시키고, 현재 시간을 로깅 시작 시간으로 설정

            // Setting the time after the clear means the next period's start matches its empty
            // buffer.
            controller.first_data_logging_time = DateTime.Now;

            return poSummaryData;
        }

        /// <summary>
        /// Writes one controller's block in 16 columns starting at column datum, then moves datum
        /// past it so the next block starts right after. Any exception returns false with datum
        /// unchanged. Cells already written before the failure stay in the worksheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> log)
        {
            try
            {
                // The layout is drawn first and the values second, both anchored at the same
                // datum.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // 16 columns: datum through datum+15, as used by both the layout and the data.
                datum = datum + 16;
            }
            catch
            {
                // Every exception type is caught here, so the caller only learns that the block
                // failed, not why.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the same 14 items for chart export. Temperature and humidity each get a
        /// setting entry (true) and a measured entry (false) on one register. The other 12 are
        /// single measured series with width 10. Their order and addresses match
        /// GetTrendDataItemAddress.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string szPageName = controller.Name;
            // The controller's name becomes the group's page name, so two controllers with the
            // same name produce groups with the same name.
            var poTrendGroup = new Common.ExcelDraw.ExcelTrendGroup(szPageName,
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new[] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true), new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false) }),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), new[] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true), new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false) }),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 231) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 232) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 233) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 234) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 235) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper"), 222) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_humi"), 223) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("고온경보", 254) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("저온경보", 255) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("고습경보", 256) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("저습경보", 257) { horizontalWidth = 10 }
                );

            return poTrendGroup;
        }

        /// <summary>
        /// Draws the header and grid of one daily block. The title goes on row 4 across datum to
        /// datum+15, and item names go on row 5. Setting/measure captions go on row 6, and borders
        /// run down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. The temperature pair uses datum and
        /// datum+1, the humidity pair datum+2 and datum+3, and each other item one column from
        /// datum+4 to datum+15.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null worksheet makes this a no-op; ExcelPrintData then still goes on to the data
            // step.
            if (ws == null)
                return;

            int nColPos = 0;
            int nRowPos = 0;

            string szExcelPos = string.Empty;

            // datum+15 is the last column of the block.
            nColPos = datum + 15;

            // Unit Name
            szExcelPos = ExcelCellBase.GetAddress(4, datum, 4, nColPos);
            // The title cell is merged across all 16 columns before its text is set.
            ws.Cells[szExcelPos].Merge = true;
            SetExcelText(ws, szExcelPos, 10, "", true,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            nColPos = datum;

            // item name
            nColPos++;
            // The temperature label spans datum and datum+1 on row 5 only, leaving row 6 free for
            // the setting/measure captions.
            szExcelPos = ExcelCellBase.GetAddress(5, datum, 5, nColPos);
            ws.Cells[szExcelPos].Merge = true;
            SetExcelText(ws, szExcelPos, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Here nColPos is datum+2. The merge covers it and the next column, and the extra
            // increment afterwards leaves nColPos at datum+3, so the next ++ reaches datum+4.
            nRowPos = 5; nColPos++;
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos, 5, nColPos + 1);
            ws.Cells[szExcelPos].Merge = true;
            SetExcelText(ws, szExcelPos, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));
            nColPos++;

            // From here each item moves one column and merges rows 5–6, since it has no caption
            // row. The fill alternates between excelCellColor3 and excelCellColor4, so inserting
            // or removing an item flips the colours of all items after it.
            nRowPos = 5; nColPos++;
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos, 6, nColPos);
            ws.Cells[szExcelPos].Merge = true;
            SetExcelText(ws, szExcelPos, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            nRowPos = 5; nColPos++;
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos, 6, nColPos);
            ws.Cells[szExcelPos].Merge = true;
            SetExcelText(ws, szExcelPos, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            nRowPos = 5; nColPos++;
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos, 6, nColPos);
            ws.Cells[szExcelPos].Merge = true;
            SetExcelText(ws, szExcelPos, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            nRowPos = 5; nColPos++;
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos, 6, nColPos);
            ws.Cells[szExcelPos].Merge = true;
            SetExcelText(ws, szExcelPos, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            nRowPos = 5; nColPos++;
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos, 6, nColPos);
            ws.Cells[szExcelPos].Merge = true;
            SetExcelText(ws, szExcelPos, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            nRowPos = 5; nColPos++;
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos, 6, nColPos);
            ws.Cells[szExcelPos].Merge = true;
            SetExcelText(ws, szExcelPos, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            nRowPos = 5; nColPos++;
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos, 6, nColPos);
            ws.Cells[szExcelPos].Merge = true;
            SetExcelText(ws, szExcelPos, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));

            nRowPos = 5; nColPos++;
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos, 6, nColPos);
            ws.Cells[szExcelPos].Merge = true;
            SetExcelText(ws, szExcelPos, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_humi"));

            nRowPos = 5; nColPos++;
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos, 6, nColPos);
            ws.Cells[szExcelPos].Merge = true;
            // These four labels are literal Korean strings, not Res2Str keys, so they do not
            // follow the language resources. The same holds in ExcelExportTemplate,
            // GetTrendDataItems and PrintLogData.
            SetExcelText(ws, szExcelPos, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고온경보");

            nRowPos = 5; nColPos++;
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos, 6, nColPos);
            ws.Cells[szExcelPos].Merge = true;
            SetExcelText(ws, szExcelPos, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "저온경보");

            nRowPos = 5; nColPos++;
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos, 6, nColPos);
            ws.Cells[szExcelPos].Merge = true;
            SetExcelText(ws, szExcelPos, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고습경보");

            nRowPos = 5; nColPos++;
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos, 6, nColPos);
            ws.Cells[szExcelPos].Merge = true;
            SetExcelText(ws, szExcelPos, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "저습경보");

            // Captions for the two pairs go on row 6: setting in datum and datum+2, measure in
            // datum+1 and datum+3.
            nColPos = datum;
            nRowPos = 6;

            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos);
            SetExcelText(ws, szExcelPos, 9, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Only these four columns get a width set here; the widths of datum+4 onward are left
            // as the sheet already has them.
            ws.Column(nColPos).Width = 6.63;


            nColPos++;
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos);
            SetExcelText(ws, szExcelPos, 9, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nColPos).Width = 6.63;

            nColPos++;
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos);
            SetExcelText(ws, szExcelPos, 9, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nColPos).Width = 6.63;

            nColPos++;
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, nColPos);
            SetExcelText(ws, szExcelPos, 9, "", false,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nColPos).Width = 6.63;

            // The outer frame covers rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across datum to
            // datum+15.
            nColPos = datum + 15;

            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, nColPos), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nColPos), ExcelBorderStyle.Thin);

            nColPos = datum + 15;

            nRowPos = 5;

            // 상단 라인
            szExcelPos = ExcelCellBase.GetAddress(nRowPos, datum, nRowPos, nColPos);
            // Row 5, the item-name row, gets thin lines above and below across the whole block.
            ws.Cells[szExcelPos].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[szExcelPos].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nColPos = datum;

            nColPos += 15;
            szExcelPos = ExcelCellBase.GetAddress(6, datum, 6, nColPos);
            ws.Cells[szExcelPos].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted line between the temperature setting and measure columns, from row 6 down
            // to the last record row.
            nColPos = datum + 1;
            szExcelPos = ExcelCellBase.GetAddress(6, nColPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nColPos);
            ws.Cells[szExcelPos].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin sides on datum+2 and datum+3 frame the humidity pair. After the ++, nColPos is
            // datum+3, and each +2 below gives thin sides on datum+5, 7, 9 and 11, and a left side
            // on datum+13. Together with their neighbours' edges, these separate every single
            // column.
            nColPos = datum + 2;
            szExcelPos = ExcelCellBase.GetAddress(5, nColPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nColPos + 1);
            ws.Cells[szExcelPos].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[szExcelPos].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            nColPos++;

            nColPos += 2;
            szExcelPos = ExcelCellBase.GetAddress(5, nColPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nColPos);
            ws.Cells[szExcelPos].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[szExcelPos].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            nColPos += 2;
            szExcelPos = ExcelCellBase.GetAddress(5, nColPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nColPos);
            ws.Cells[szExcelPos].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[szExcelPos].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            nColPos += 2;
            szExcelPos = ExcelCellBase.GetAddress(5, nColPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nColPos);
            ws.Cells[szExcelPos].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[szExcelPos].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            nColPos += 2;
            szExcelPos = ExcelCellBase.GetAddress(5, nColPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nColPos);
            ws.Cells[szExcelPos].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[szExcelPos].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            nColPos += 2;
            szExcelPos = ExcelCellBase.GetAddress(5, nColPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nColPos);
            ws.Cells[szExcelPos].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[szExcelPos].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Only a left side is set here; the right edge of the block comes from the outer
            // frame.
            nColPos += 2;
            szExcelPos = ExcelCellBase.GetAddress(5, nColPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nColPos);
            ws.Cells[szExcelPos].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // nRowPos is reused here to hold the last column, datum+15, not a row.
            nRowPos = datum + 15;

            // Dotted bottoms go on rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, one row
            // fewer than the record count, so the last record row gets no dotted line.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                szExcelPos = ExcelCellBase.GetAddress(i + 7, datum, i + 7, nRowPos);
                ws.Cells[szExcelPos].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the values in the same order and columns as the layout. It does nothing when ws or
        /// logValues is null.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int nRowPos = 0;

            // Despite its name, nRowPos is a column index here, starting at datum.
            nRowPos = datum;

            // The two paired items pass true and advance two columns; every later item passes
            // false and advances one. The last item, 257, lands on datum+15.
            ExcelPrintLogValues(ws, logValues, 213, nRowPos, true);

            nRowPos += 2;
            ExcelPrintLogValues(ws, logValues, 214, nRowPos, true);

            nRowPos += 2;
            ExcelPrintLogValues(ws, logValues, 230, nRowPos, false);

            nRowPos += 1;
            ExcelPrintLogValues(ws, logValues, 231, nRowPos, false);

            nRowPos += 1;
            ExcelPrintLogValues(ws, logValues, 232, nRowPos, false);

            nRowPos += 1;
            ExcelPrintLogValues(ws, logValues, 233, nRowPos, false);

            nRowPos += 1;
            ExcelPrintLogValues(ws, logValues, 234, nRowPos, false);

            nRowPos += 1;
            ExcelPrintLogValues(ws, logValues, 235, nRowPos, false);

            nRowPos += 1;
            ExcelPrintLogValues(ws, logValues, 222, nRowPos, false);

            nRowPos += 1;
            ExcelPrintLogValues(ws, logValues, 223, nRowPos, false);

            nRowPos += 1;
            ExcelPrintLogValues(ws, logValues, 254, nRowPos, false);

            nRowPos += 1;
            ExcelPrintLogValues(ws, logValues, 255, nRowPos, false);

            nRowPos += 1;
            ExcelPrintLogValues(ws, logValues, 256, nRowPos, false);

            nRowPos += 1;
            ExcelPrintLogValues(ws, logValues, 257, nRowPos, false);
        }

        /// <summary>
        /// Display names of trend slots 0–13 in slot order; entry i corresponds to
        /// GetTrendDataItemAddress(i). Returns 14, or -1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            // The list is cleared first, so it holds exactly these 14 names afterwards.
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
        /// Maps a trend slot to its register address. Any index outside 0–13, negative ones
        /// included, returns 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 0xFFFF;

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

            // The addresses are the same ones, in the same order, used by SummaryTrendData, the
            // Excel methods and PrintLogData.
            return address;
        }

        /// <summary>
        /// Number of request frames in a polling cycle, matching GetPollingData's indices 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds Modbus RTU read-holding-registers requests (function 0x03) for the given slave
        /// id. Index 0 asks for 100 registers (0x64) from address 200 (0x00C8). Index 1 asks for 81
        /// registers (0x51) from address 300 (0x012C). Together they cover 200–380. Any other index
        /// returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 crc = 0;
            byte[] bytes = null;

            if(index == 0)
            {
                // Layout: slave id, function code, start address high and low bytes, register
                // count high and low bytes, then two CRC bytes filled in below.
                byte[] data = new byte[] { id, 0x03, 0x00 /* high */, 0xC8 /* low */, 0x00 /* high */, 0x64 /* low */, 0x00, 0x00 };
                // The CRC covers the first six bytes. Element 1 of the BitConverter bytes goes
                // into byte 6 and element 0 into byte 7.
                crc = Util.CRC.GetCRC16(data, 6);
                bytes = System.BitConverter.GetBytes(crc);
                data[6] = bytes[1];
                data[7] = bytes[0];

                return data;
            }
            else if(index == 1)
            {
                // Same frame shape as index 0, with a different start address and count.
                byte[] data = new byte[] { id, 0x03, 0x01 /* high */, 0x2C /* low */, 0x00 /* high */, 0x51 /* low */, 0x00, 0x00 };
                crc = Util.CRC.GetCRC16(data, 6);
                bytes = System.BitConverter.GetBytes(crc);
                data[6] = bytes[1];
                data[7] = bytes[0];

                return data;
            }

            return null;
        }

        /// <summary>
        /// Joins the two replies in the controller's buffer and returns true only when the second,
        /// completing reply has been stored. The expected sizes follow from the requests: 3 header
        /// bytes + 2 × 100 register bytes + 2 CRC bytes = 205, and 3 + 2 × 81 + 2 = 167.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet,int length)

        {
            // An empty buffer means the first reply is expected.
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is stored from offset 0 with length 203, leaving out its last
                // two bytes.
                if(length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // With data already buffered, only a 167-byte reply is accepted as the second
                // part.
                if (length == 167)
                {
                    // The second reply is stored from offset 3 with length 164, so its 3 header
                    // bytes are skipped.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    // A wrong length in either state clears the buffer, so the next cycle has to
                    // start again with a 205-byte first reply.
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        /// <summary>
        /// 800 = two 100-wide paired columns plus twelve 50-wide columns in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 800;
        }


        /// <summary>
        /// Draws one page of the log. The controller name goes in a 30-high band starting at y =
        /// 70, followed by a 20-high row of item names and a 20-high row of captions. The values of
        /// each item follow column by column. leftOffset is a value parameter, so moving it along
        /// the columns does not affect the caller.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            const int constTopOffset = 70;

            int nTopOffset = constTopOffset;
            // The title spans the full page width returned by GetPrintPageWidth.
            int nPrintPageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset
                                            , nTopOffset, nPrintPageWidth, 30, mSFAlignmentCenter);
            nTopOffset += 30;

            // The first two items are 100 wide so that each holds a setting and a measure
            // sub-column; every other item is 50 wide.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, nTopOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, nTopOffset, 100, 20, mSFAlignmentCenter);


            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 200, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 250, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 300, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 350, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 400, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 450, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper"), g, mNormalFont, leftOffset + 500, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_humi"), g, mNormalFont, leftOffset + 550, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("고온경보", g, mNormalFont, leftOffset + 600, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("저온경보", g, mNormalFont, leftOffset + 650, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("고습경보", g, mNormalFont, leftOffset + 700, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("저습경보", g, mNormalFont, leftOffset + 750, nTopOffset, 50, 20, mSFAlignmentCenter);

            nTopOffset += 20;

            // Captions under the pairs: setting on the left half and measure on the right, each 50
            // wide.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, nTopOffset, 50, 20, mSFAlignmentCenter);


            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, nTopOffset, 50, 20, mSFAlignmentCenter);



            // Each single item gets only a measure caption, from x+200 to x+750.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, nTopOffset, 50, 20, mSFAlignmentCenter);


            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, nTopOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, nTopOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, nTopOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, nTopOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 650, nTopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 700, nTopOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 750, nTopOffset, 50, 20, mSFAlignmentCenter);

            nTopOffset += 20;

            int posTop = nTopOffset;

            // Same addresses and order as the other outputs. The true flag goes with the two
            // 100-wide pairs, and after each call x moves on by that item's width.
            PrintLogDataItem(g, (ushort)213, logValues, leftOffset, nTopOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)214, logValues, leftOffset, nTopOffset, true, PageNo);
            leftOffset += 100;

            PrintLogDataItem(g, (ushort)230, logValues, leftOffset, nTopOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)231, logValues, leftOffset, nTopOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)232, logValues, leftOffset, nTopOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)233, logValues, leftOffset, nTopOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)234, logValues, leftOffset, nTopOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)235, logValues, leftOffset, nTopOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)222, logValues, leftOffset, nTopOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)223, logValues, leftOffset, nTopOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)254, logValues, leftOffset, nTopOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)255, logValues, leftOffset, nTopOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)256, logValues, leftOffset, nTopOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)257, logValues, leftOffset, nTopOffset, false, PageNo);
        }

        /// <summary>
        /// Creates the matching detail view and calls InitializeUI before returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView detailView = new DV_HVACDDC470V160(controller);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Initial list entry with placeholder texts shown until the first reply arrives;
        /// UpdateUIForControllerItem later replaces the four values.
        /// </summary>
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name
                                     , this.Res2Str("temper_humi2")
                                     , "-0℃ / -0%"
                                     , this.Res2Str("oa_temper")
                                     , "-0℃"
                                     , this.Res2Str("ea_temper")
                                     , "-0℃"
                                     , this.Res2Str("mix_temp")
                                     , "-0℃"
                                     , 4
                                     , false, false
                                     , false);
        }

        /// <summary>
        /// On a missed reply, resetting the entry is left entirely to the item.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Updates the list entry from a fresh reply packet. Registers are read as signed tenths;
        /// for example, raw 235 becomes "23.5℃" with one decimal place.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            Int16 value = 0;

            // A nonzero address 373 switches the main reading to 220/221 instead of 213/214, the
            // same choice TrendDataLogging makes for slots 0 and 1.
            if(CalAddress.mGetConverterAddrToInt16(packet, 373) > 0)
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
                value = CalAddress.mGetConverterAddrToInt16(packet, 221);
                // Humidity is appended to the temperature text, giving for example "23.5℃ /
                // 45.0%".
                item.Value1Current += string.Format(" / {0:F1}%", value * 0.1);
            }
            else
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
                value = CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += string.Format(" / {0:F1}%", value * 0.1);
            }

            // Values 2, 3 and 4 come from 230, 232 and 234. Each is shown only when 353, 354 or
            // 355 respectively is nonzero, which are the same flags that gate trend slots 2, 4 and
            // 6 through recent_data[153–155].
            value = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);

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

            // Running and warning states are copied from the controller as already set elsewhere.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Getting a packet here is what marks the entry connected; NoReplyForControllerItem
            // covers the opposite case.
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan drawing is handed over unchanged to another class's singleton, together with
        /// the same controller and packet.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            FPPProcess.FPP_HVACDDC470_V146.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Writes through the protocol manager to register 244, the same register whose 0x01 bit
        /// CheckControllerIsRunning reads. "Run" and "Stop" are passed as the texts for the two
        /// states.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, this.Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sends the PC's local clock as six registers written with function 16, starting at
        /// address 200, the first address of polling block 0.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
            System.DateTime now = System.DateTime.Now;

            // Order is hour, minute, second, day, month, year. For example, 14:05:09 gives 14, 5
            // and 9 for the first three registers, and the year is sent minus 2000.
            byte[] output = GetFC16Packet(controller.ID, 200, new int[] { now.Hour  /* HHMMSSDDMMYY */
                                                                        , now.Minute
                                                                        , now.Second
                                                                        , now.Day
                                                                        , now.Month
                                                                        , now.Year - 2000
            });

            // No command is queued when the packet could not be built.
            if (output == null) return;

            // The frame is handed to the manager's command path rather than sent from here.
            XProtocolManager.Instance().SetCommandForController(controller, output, output.Length);
        }
    }
}
