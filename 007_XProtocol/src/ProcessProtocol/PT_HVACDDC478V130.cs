/*
 * Implements the protocol for one HVAC controller model. It builds two register-read requests and
 * joins their two replies into the controller's buffer. From received byte arrays it derives
 * running and warning state, alarm lists, list-view text and change-log text. TrendDataLogging
 * adds a sample on each call into controller.loggingDataForStatus, and SummaryTrendData reduces
 * those samples to max/avg/min entries and then clears the buffer. Ten trend items are keyed by
 * the codes 213, 214, 222, 223 and 230–235, in one fixed order. The Excel template, the Excel
 * writer, the printed report and GetTrendDataItemAddress all reuse those codes and that order, so
 * they must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using XProtocol.DetailView;
using System.Drawing;
using XControls;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using System.Diagnostics;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields of its own apart from the singleton pair. Per-device values are
    /// read from and written to the Controller argument of each method, while colours, fonts and
    /// helpers come from BaseProcessProtocolData.
    /// </summary>
    public class PT_HVACDDC478V130 : BaseProcessProtocolData, IProcessProtocolData
    {
        // For thread safe singleton pattern
        private static volatile PT_HVACDDC478V130 _instance = null;
        /// <summary>
        /// Private lock object used only by Instance, so no outside code can take the same lock and
        /// block construction.
        /// </summary>
        private static object syncRoot = new object();


        #region Override Function
        /// <summary>
        /// Double-checked locking. The outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from each constructing an
        /// object. Every call after the first returns the same reference.
        /// </summary>
        public static PT_HVACDDC478V130 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_HVACDDC478V130();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the change-log text for a write of value to register address. Every branch
        /// produces "itemName changed-label : X", where X is either a localized label or the value
        /// followed by a unit. Addresses not listed in any case return the empty string. So do the
        /// selector registers 329–332/380–383 when value is outside 0–9.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                // These registers use 0 as the "unused" marker. For example, value 0 gives
                // "<itemName> <changed> : <unused>", and value 12 with itemUnit "℃" gives
                // "<itemName> <changed> : 12℃", because a whole double formats without decimals.
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 262:
                case 379:
                    {
                        if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                // Same pattern as the group above, but the unused marker is -20.1. The test is an
                // exact double equality, so only a value equal to the literal -20.1 prints the
                // label; anything else prints as a number with itemUnit.
                case 258:
                case 259:
                    {
                        if (value == -20.1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                // Same pattern again, with -0.1 as the unused marker and the same exact
                // comparison.
                case 260:
                case 261:
                    {
                        if (value == -0.1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                // Plain numeric registers with no special values. For example, value 2.5 with
                // itemUnit "%" yields "<itemName> <changed> : 2.5%", and value 0 prints "0%"
                // rather than the unused label.
                case 263:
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
                case 388:
                case 389:
                    {
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                // Register 269: 0 means unused, and 3 and 4 pick the direct/inverse proportional
                // labels. Any other value prints the number followed by the "step" label instead
                // of itemUnit, so value 2 gives "<itemName> <changed> : 2<step>".
                case 269:
                    {
                        if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 3) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 4) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                        else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        break;
                    }
                // Three-way choice: 0 is unused, 1 is the cooling-defrost label, and every other
                // value, including negatives and fractions, falls to the heating-defrost label.
                case 270:
                    {
                        if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                        else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                        break;
                    }
                // Same shape as 269, but the direct/inverse proportional labels sit at values 6
                // and 7 instead of 3 and 4.
                case 271:
                    {
                        if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 6) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                        else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        break;
                    }
                // Same selection as 269, except that the fallback prints only the "step" label and
                // does not include the number.
                case 272:
                    {
                        if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 3) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 4) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                        else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                        break;
                    }
                // Selector registers with ten defined values. 0–4 map to localized labels, 5–8 to
                // the fixed abbreviations OA, EA, RA and SA, and 9 to FAN. There is no else
                // branch, so a value such as 10 or 2.5 leaves result empty.
                case 329:
                case 330:
                case 331:
                case 332:
                case 380:
                case 381:
                case 382:
                case 383:
                    {
                        if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                        else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                        else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                        else if (value == 3) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 4) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                        else if (value == 5) result = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                        else if (value == 6) result = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                        else if (value == 7) result = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                        else if (value == 8) result = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                        else if (value == 9) result = string.Format("{0} {1} : FAN", itemName, Res2Str("changed"));
                        break;
                    }
                // Two-way choice: 0 gives the "wl" label, and any nonzero value gives the
                // dehumidify label.
                case 341:
                    {
                        if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                        else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                        break;
                    }
                // Two-way choice: 0 gives the sequence-shift label, and any nonzero value gives
                // the integral-shift label.
                case 343:
                case 344:
                case 345:
                    {
                        if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                        else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                        break;
                    }
                // On/off registers: 0 prints the unused label and any nonzero value prints the
                // used label. The numeric value itself is never shown.
                case 273:
                case 357:
                case 358:
                case 359:
                case 366:
                    {
                        if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                        break;
                    }
            }

            // Still empty when no case matched, and callers get that empty string back rather than
            // null.
            return result;
        }

        /// <summary>
        /// Decodes alarm bits from data[101]–data[104] into items, keyed 0–27. The keys do not
        /// follow byte order: byte 102 gives keys 0–5, byte 101 gives 6–11, byte 104 gives 12–19
        /// and byte 103 gives 20–27. Returns -1 when items is null and otherwise the number of
        /// alarms found. data must hold at least 105 bytes or indexing throws.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Clearing first lets one dictionary be reused every poll. Without it, Dictionary.Add
            // would throw on a key left over from the previous call.
            items.Clear();

            // Byte 102 reads bits 0x01, 0x02 and 0x10–0x80; bits 0x04 and 0x08 map to no item. For
            // example, data[102] = 0x21 adds key 0 (sa_fan) and key 3 (ai2_sensor).
            ushort wordAddress = 102;
            if ((data[wordAddress] & 0x01) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[wordAddress] & 0x02) > 0) items.Add(1, Res2Str("ra_fan"));
            if ((data[wordAddress] & 0x10) > 0) items.Add(2, Res2Str("ai1_sensor"));
            if ((data[wordAddress] & 0x20) > 0) items.Add(3, Res2Str("ai2_sensor"));
            if ((data[wordAddress] & 0x40) > 0) items.Add(4, Res2Str("ai3_sensor"));
            if ((data[wordAddress] & 0x80) > 0) items.Add(5, Res2Str("ai4_sensor"));
            // Byte 101 reads bits 0x01–0x08, 0x40 and 0x80; bits 0x10 and 0x20 map to no item.
            wordAddress = 101;
            if ((data[wordAddress] & 0x01) > 0) items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[wordAddress] & 0x02) > 0) items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[wordAddress] & 0x04) > 0) items.Add(8, Res2Str("comp1_alarm"));
            if ((data[wordAddress] & 0x08) > 0) items.Add(9, Res2Str("comp2_alarm"));
            if ((data[wordAddress] & 0x40) > 0) items.Add(10, Res2Str("heater_alarm"));
            if ((data[wordAddress] & 0x80) > 0) items.Add(11, Res2Str("humidifier_alarm"));
            // Byte 104 uses all eight bits, low to high, for keys 12–19.
            wordAddress = 104;
            if ((data[wordAddress] & 0x01) > 0) items.Add(12, Res2Str("wl"));
            if ((data[wordAddress] & 0x02) > 0) items.Add(13, Res2Str("water_level_meter_check"));
            if ((data[wordAddress] & 0x04) > 0) items.Add(14, Res2Str("low_water_level"));
            if ((data[wordAddress] & 0x08) > 0) items.Add(15, Res2Str("alarm_low_temper"));
            if ((data[wordAddress] & 0x10) > 0) items.Add(16, Res2Str("alarm_high_temper"));
            if ((data[wordAddress] & 0x20) > 0) items.Add(17, Res2Str("low_humi_alarm"));
            if ((data[wordAddress] & 0x40) > 0) items.Add(18, Res2Str("high_humi_alarm"));
            if ((data[wordAddress] & 0x80) > 0) items.Add(19, Res2Str("water_supply_alarm"));
            // Byte 103 uses all eight bits, low to high, for keys 20–27.
            wordAddress = 103;
            if ((data[wordAddress] & 0x01) > 0) items.Add(20, Res2Str("dp_alarm"));
            if ((data[wordAddress] & 0x02) > 0) items.Add(21, Res2Str("comp5"));
            if ((data[wordAddress] & 0x04) > 0) items.Add(22, Res2Str("oa_temper_sensor_alarm"));
            if ((data[wordAddress] & 0x08) > 0) items.Add(23, Res2Str("oa_humi_sensor_alarm"));
            if ((data[wordAddress] & 0x10) > 0) items.Add(24, Res2Str("ea_temper_sensor_alarm"));
            if ((data[wordAddress] & 0x20) > 0) items.Add(25, Res2Str("ea_humi_sensor_alarm"));
            if ((data[wordAddress] & 0x40) > 0) items.Add(26, Res2Str("mix_temp_sensor_alarm"));
            if ((data[wordAddress] & 0x80) > 0) items.Add(27, Res2Str("mix_humi_sensor_alarm"));

            // Returns 0 with an empty dictionary when none of the mapped bits is set.
            return items.Count();
        }


        /// <summary>
        /// Running is only bit 0x01 of data[100], and the other bits of that byte are ignored. For
        /// example, 0x03 gives true and 0x02 gives false.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[100] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// Tests whole bytes, so any nonzero bit in 101–104 counts as a warning. That includes bits
        /// CheckWarningData does not map, such as 0x04 in byte 102, so this can return true while
        /// CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if ((data[101] > 0) || (data[102] > 0) || (data[103] > 0) || (data[104] > 0)) return true;
            return false;
        }

        /// <summary>
        /// Adds one sample per call to the running statistics in controller.loggingDataForStatus
        /// slots 0–9, each raw recent_data value scaled by 0.1. A slot whose count is 0 is seeded
        /// from the sample, so max, min and sum never keep values from before a reset. Slots 2–9
        /// are gated by bytes in recent_data, and while a gate reads 0 the slot's count is zeroed.
        /// SummaryTrendData later reads and clears these slots.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Holds each scaled sample in turn. The recent_data[177] test below chooses the source
            // for slots 0 and 1: indices 13/14 when it is 0, otherwise 20/21. Both sources land in
            // the same two slots, so a change of that byte during a logging period mixes both
            // sources in one summary.
            double value;
            // temper, humi
            if (controller.recent_data[177] == 0)
            {
                // fh_temper
                value = ((double)controller.recent_data[13]) * 0.1;
                // The first sample seeds all three fields. For example, raw 231 gives 23.1 and
                // sets max = min = sum = 23.1; a following raw 235 gives max 23.5, min 23.1 and
                // sum 46.6.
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
                // Counted in both branches, so the seeding sample is included; SummaryTrendData
                // divides sum by this count.
                controller.loggingDataForStatus[0].count++;

                // fh_humi
                value = ((double)controller.recent_data[14]) * 0.1;
                // Humidity slot 1, fed from index 14 on this path, with the same seed-or-update
                // rule.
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
                // rm_temper
                value = ((double)controller.recent_data[20]) * 0.1;
                // Alternate source for slot 0: index 20 instead of 13.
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

                // rm_humi
                value = ((double)controller.recent_data[21]) * 0.1;
                // Alternate source for slot 1: index 21 instead of 14.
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

            // temper_ai3
            if (controller.recent_data[155] > 0)
            {
                // Slot 2 samples index 22, but only while its gate recent_data[155] is greater
                // than zero.
                value = ((double)controller.recent_data[22]) * 0.1;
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
            {
                // Only count is reset, so max, min and sum keep old values. They are overwritten
                // by the seeding branch when the gate reopens, and SummaryTrendData skips the slot
                // while count is 0.
                controller.loggingDataForStatus[2].count = 0;
            }

            // temper_ai4
            if (controller.recent_data[156] > 0)
            {
                // Slot 3 samples index 23, gated by recent_data[156].
                value = ((double)controller.recent_data[23]) * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = value;
                    controller.loggingDataForStatus[3].min = value;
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
            {
                controller.loggingDataForStatus[3].count = 0;
            }

            // oa_temper
            if (controller.recent_data[157] > 0)
            {
                // Slots 4 and 5 share the gate recent_data[157] (sources 30 and 31), so they start
                // and stop together.
                value = ((double)controller.recent_data[30]) * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = value;
                    controller.loggingDataForStatus[4].min = value;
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
            {
                controller.loggingDataForStatus[4].count = 0;
            }

            // oa_humi
            if (controller.recent_data[157] > 0)
            {
                // Second slot under gate 157: humidity from index 31 into slot 5.
                value = ((double)controller.recent_data[31]) * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = value;
                    controller.loggingDataForStatus[5].min = value;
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
            {
                controller.loggingDataForStatus[5].count = 0;
            }

            // ea_temper
            if (controller.recent_data[158] > 0)
            {
                // Slots 6 and 7 share the gate recent_data[158] and read indices 32 and 33.
                value = ((double)controller.recent_data[32]) * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = value;
                    controller.loggingDataForStatus[6].min = value;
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
            {
                controller.loggingDataForStatus[6].count = 0;
            }

            // ea_humi
            if (controller.recent_data[158] > 0)
            {
                // Slot 7, the humidity of the pair gated by 158, from index 33.
                value = ((double)controller.recent_data[33]) * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = value;
                    controller.loggingDataForStatus[7].min = value;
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
            {
                controller.loggingDataForStatus[7].count = 0;
            }

            // mix_temper
            if (controller.recent_data[159] > 0)
            {
                // Slots 8 and 9 share the gate recent_data[159] and read indices 34 and 35.
                value = ((double)controller.recent_data[34]) * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = value;
                    controller.loggingDataForStatus[8].min = value;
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
            {
                controller.loggingDataForStatus[8].count = 0;
            }

            // mix_humi
            if (controller.recent_data[159] > 0)
            {
                // Slot 9, the humidity of the pair gated by 159, from index 35.
                value = ((double)controller.recent_data[35]) * 0.1;
                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = value;
                    controller.loggingDataForStatus[9].min = value;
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
            {
                controller.loggingDataForStatus[9].count = 0;
            }
        }

        /// <summary>
        /// Turns the accumulated slot statistics into a TrendLogItems, then empties the buffer and
        /// restarts the period. Each call therefore consumes the samples gathered since the
        /// previous call. A slot with count 0 adds no entry. Max and min are rounded to one
        /// decimal, and the average is sum/count rounded the same way; for example, sum 46.6 over 2
        /// samples gives 23.3.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Shared across all slots. Each block overwrites all three values before passing them
            // on, so nothing leaks from one slot into the next.
            double mMax = 0.0;
            double mMin = 0.0;
            double mAvg = 0.0;

            // A new collection is built on every call, and entries are added only for slots that
            // have samples.
            TrendLogItems mTrendItems = new TrendLogItems(controller);

            // fh_temper
            if (controller.loggingDataForStatus[0].count > 0)
            {
                mMax = controller.loggingDataForStatus[0].max;
                mMax = System.Math.Round(mMax, 1);
                mMin = controller.loggingDataForStatus[0].min;
                mMin = System.Math.Round(mMin, 1);
                mAvg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                mAvg = System.Math.Round(mAvg, 1);
                // Slot 0 is reported under code 213 together with recent_data[63]*0.1 and the flag
                // true. ExcelExportTemplate pairs code 213 with true for its "setting" column.
                mTrendItems.AddTrendItem(213, mMax, mAvg, mMin, ((double)controller.recent_data[63]) * 0.1, true);
            }

            // fh_humi
            if (controller.loggingDataForStatus[1].count > 0)
            {
                mMax = controller.loggingDataForStatus[1].max;
                mMax = System.Math.Round(mMax, 1);
                mMin = controller.loggingDataForStatus[1].min;
                mMin = System.Math.Round(mMin, 1);
                mAvg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                mAvg = System.Math.Round(mAvg, 1);
                // Slot 1 is reported under code 214 together with recent_data[64]*0.1 and the flag
                // true.
                mTrendItems.AddTrendItem(214, mMax, mAvg, mMin, ((double)controller.recent_data[64]) * 0.1, true);
            }

            // temper_ai3
            if (controller.loggingDataForStatus[2].count > 0)
            {
                mMax = controller.loggingDataForStatus[2].max;
                mMax = System.Math.Round(mMax, 1);
                mMin = controller.loggingDataForStatus[2].min;
                mMin = System.Math.Round(mMin, 1);
                mAvg = (double)controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count;
                mAvg = System.Math.Round(mAvg, 1);
                // Slots 2–9 pass 0.0 and false, since only temper and humi carry a second value.
                // Their codes 222, 223 and 230–235 follow slot order, matching
                // GetTrendDataItemAddress indices 2–9.
                mTrendItems.AddTrendItem(222, mMax, mAvg, mMin, 0.0, false);
            }

            // temper_ai4
            if (controller.loggingDataForStatus[3].count > 0)
            {
                mMax = controller.loggingDataForStatus[3].max;
                mMax = System.Math.Round(mMax, 1);
                mMin = controller.loggingDataForStatus[3].min;
                mMin = System.Math.Round(mMin, 1);
                mAvg = (double)controller.loggingDataForStatus[3].sum / (double)controller.loggingDataForStatus[3].count;
                mAvg = System.Math.Round(mAvg, 1);
                mTrendItems.AddTrendItem(223, mMax, mAvg, mMin, 0.0, false);
            }

            // oa_temper
            if (controller.loggingDataForStatus[4].count > 0)
            {
                mMax = controller.loggingDataForStatus[4].max;
                mMax = System.Math.Round(mMax, 1);
                mMin = controller.loggingDataForStatus[4].min;
                mMin = System.Math.Round(mMin, 1);
                mAvg = (double)controller.loggingDataForStatus[4].sum / (double)controller.loggingDataForStatus[4].count;
                mAvg = System.Math.Round(mAvg, 1);
                mTrendItems.AddTrendItem(230, mMax, mAvg, mMin, 0.0, false);
            }

            // oa_humi
            if (controller.loggingDataForStatus[5].count > 0)
            {
                mMax = controller.loggingDataForStatus[5].max;
                mMax = System.Math.Round(mMax, 1);
                mMin = controller.loggingDataForStatus[5].min;
                mMin = System.Math.Round(mMin, 1);
                mAvg = (double)controller.loggingDataForStatus[5].sum / (double)controller.loggingDataForStatus[5].count;
                mAvg = System.Math.Round(mAvg, 1);
                mTrendItems.AddTrendItem(231, mMax, mAvg, mMin, 0.0, false);
            }

            // ea_temper
            if (controller.loggingDataForStatus[6].count > 0)
            {
                mMax = controller.loggingDataForStatus[6].max;
                mMax = System.Math.Round(mMax, 1);
                mMin = controller.loggingDataForStatus[6].min;
                mMin = System.Math.Round(mMin, 1);
                mAvg = (double)controller.loggingDataForStatus[6].sum / (double)controller.loggingDataForStatus[6].count;
                mAvg = System.Math.Round(mAvg, 1);
                mTrendItems.AddTrendItem(232, mMax, mAvg, mMin, 0.0, false);
            }

            // ea_humi
            if (controller.loggingDataForStatus[7].count > 0)
            {
                mMax = controller.loggingDataForStatus[7].max;
                mMax = System.Math.Round(mMax, 1);
                mMin = controller.loggingDataForStatus[7].min;
                mMin = System.Math.Round(mMin, 1);
                mAvg = (double)controller.loggingDataForStatus[7].sum / (double)controller.loggingDataForStatus[7].count;
                mAvg = System.Math.Round(mAvg, 1);
                mTrendItems.AddTrendItem(233, mMax, mAvg, mMin, 0.0, false);
            }

            // mix_temper
            if (controller.loggingDataForStatus[8].count > 0)
            {
                mMax = controller.loggingDataForStatus[8].max;
                mMax = System.Math.Round(mMax, 1);
                mMin = controller.loggingDataForStatus[8].min;
                mMin = System.Math.Round(mMin, 1);
                mAvg = (double)controller.loggingDataForStatus[8].sum / (double)controller.loggingDataForStatus[8].count;
                mAvg = System.Math.Round(mAvg, 1);
                mTrendItems.AddTrendItem(234, mMax, mAvg, mMin, 0.0, false);
            }

            // mix_humi
            if (controller.loggingDataForStatus[9].count > 0)
            {
                mMax = controller.loggingDataForStatus[9].max;
                mMax = System.Math.Round(mMax, 1);
                mMin = controller.loggingDataForStatus[9].min;
                mMin = System.Math.Round(mMin, 1);
                mAvg = (double)controller.loggingDataForStatus[9].sum / (double)controller.loggingDataForStatus[9].count;
                mAvg = System.Math.Round(mAvg, 1);
                mTrendItems.AddTrendItem(235, mMax, mAvg, mMin, 0.0, false);
            }


            // Must come after every slot has been read; moving it earlier would leave every
            // summary empty. The time stamp on the next line marks the start of the new logging
            // period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return mTrendItems;
        }

        /// <summary>
        /// Writes one controller's block to the worksheet at column offset datum: layout first,
        /// then values. On success it advances datum by 12, the block's width (columns
        /// datum..datum+11), so a caller reusing the variable puts the next controller in the
        /// following columns. Any exception from either step is swallowed, returns false and leaves
        /// datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // In EPPlus, ExcelCellBase.GetAddress takes the row before the column. So datum,
                // and the helper locals named row, index columns in these Excel methods.
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                // The increment is placed after both writes, so it only runs when neither one
                // threw.
                datum += 12;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Describes the Excel export columns as ten groups, in the same order and with the same
        /// codes as GetTrendDataItems. Temper and humi each carry a setting/measure pair on codes
        /// 213 and 214, flagged true and false. The other eight groups hold a single code with
        /// horizontalWidth 10.0. A new group object is returned on every call.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;
            ExcelTrendGroup mExcelTrendGroups;

            ExcelTrenditems[] mExcelTrendingItems = new ExcelTrenditems[10]{
                                        new ExcelTrenditems(Res2Str("temper"),
                                                             new ExcelTrenditem(Res2Str("setting"), 213, true),
                                                             new ExcelTrenditem(Res2Str("measure"), 213, false) ),
                                        new ExcelTrenditems(Res2Str("humi"),
                                                             new ExcelTrenditem(Res2Str("setting"), 214, true),
                                                             new ExcelTrenditem(Res2Str("measure"), 214, false) ),
                                        new ExcelTrenditems("AI3 입력", 222){ horizontalWidth = 10.0 },
                                        new ExcelTrenditems("AI4 입력", 223){ horizontalWidth = 10.0 },
                                        new ExcelTrenditems(Res2Str("oa_temper"), 230){ horizontalWidth = 10.0 },
                                        new ExcelTrenditems(Res2Str("oa_humi"), 231){ horizontalWidth = 10.0 }, 
                                        new ExcelTrenditems(Res2Str("ea_temper"), 232){ horizontalWidth = 10.0 },
                                        new ExcelTrenditems(Res2Str("ea_humi"), 233){ horizontalWidth = 10.0 },
                                        new ExcelTrenditems(Res2Str("mix_temp"), 234){ horizontalWidth = 10.0 },
                                        new ExcelTrenditems(Res2Str("mix_humi"), 235){ horizontalWidth = 10.0 }
                            };
            mExcelTrendGroups = new ExcelTrendGroup(controllerName, mExcelTrendingItems);


            return mExcelTrendGroups;
        }
        #endregion

        #region Private Function
        /// <summary>
        /// Draws headers and borders for a block spanning columns datum..datum+11. Row 4 holds the
        /// merged controller name, row 5 the item names and row 6 the setting/measure captions for
        /// temper and humi. ExcelPrintData fills the rows 7 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// Nothing is drawn when ws is null.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int row;
            string address = string.Empty;

            // Here row is datum+11, the block's last column, so the name cell spans the full block
            // width on row 4.
            row = datum + 11;
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row++;
            // The temper label merges row 5 across columns datum and datum+1, above its setting
            // and measure captions.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            // Both ++row operands are evaluated left to right, giving row 5 columns
            // datum+2..datum+3 for humi and leaving row at datum+3.
            address = ExcelCellBase.GetAddress(5, ++row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));
            // From AI3 on, each label merges rows 5–6 in one column, because these items have only
            // a measured value. Columns datum+4 to datum+11 get AI3, AI4, oa_temper, oa_humi,
            // ea_temper, ea_humi, mix_temp and mix_humi, in that order.
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI3");
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI4");
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            // Row 6 captions alternate setting/measure in columns datum..datum+3. ws.Column(row)
            // also receives a column index here, giving those four columns a width of 6.63.
            row = datum;
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // 전체 border
            row = datum + 11;
            // Outer border drawn by SetBorderAround from four corner cells: rows 4 and
            // 6+DAILY_REPORT_TOTAL_RECORD_COUNT, columns datum and datum+11.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 11;
            // Thin lines above and below the item-name row 5 across the whole block.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 11;
            // Thin line under row 6, separating the captions from the value rows.
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted left edge on column datum+1 from row 6 down, between temper's setting and
            // measure columns.
            row = datum + 1;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            row = datum + 2;
            // Rows 5 to the last record row, columns datum+2..datum+3: thin left and right edges
            // box the humi pair. The second ++row leaves row at datum+3.
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Column datum+5 (AI4) gets thin edges on both sides. Together with the neighbouring
            // edges, every other single column is boxed.
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Column datum+7 (oa_humi) gets thin left and right edges.
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Column datum+9 (ea_humi) gets thin left and right edges.
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Column datum+11 (mix_humi) gets only a left edge; its right side is the block's
            // outer border drawn above.
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row = datum + 11;
            // Puts a dotted bottom edge on rows 7 up to one row before the last record row, across
            // the block's columns. The loop runs DAILY_REPORT_TOTAL_RECORD_COUNT-1 times, so the
            // last record row gets no dotted line.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the value cells from logValues, putting record i on row i+7. For temper and humi,
        /// guide goes into the left column and avg into the right; the other codes write only avg,
        /// in their own column. A missing code or null array leaves those cells blank, and entries
        /// with bSet false are skipped. Each present array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string address = string.Empty;
            row = datum;
            // row is now datum+1, the temper measure column; datum itself stays the temper setting
            // column.
            row++;

            LogValue[] logFItems;
            int i;

            // Code 213 (temper): guide in column datum and avg in column datum+1.
            if (logValues.ContainsKey(213))
            {
                logFItems = null;
                if (logValues.TryGetValue(213, out logFItems))
                {
                    if (logFItems != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logFItems[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logFItems[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logFItems[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is an int passed by value, so shifting it by 2 is local. The humi pair then
            // lands in columns datum+2 and datum+3 of the caller's block.
            datum += 2;
            row = datum + 1;
            // Code 214 (humi): guide in the shifted datum column and avg in the column after it.
            if (logValues.ContainsKey(214))
            {
                logFItems = null;
                if (logValues.TryGetValue(214, out logFItems))
                {
                    if (logFItems != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logFItems[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logFItems[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logFItems[i].avg);
                            }
                        }
                    }
                }
            }

            // row is now the original datum+4, the AI3 column. Each following increment moves one
            // column right, in header order, for codes 222, 223 and 230–235.
            row++;
            if (logValues.ContainsKey(222))
            {
                logFItems = null;
                if (logValues.TryGetValue(222, out logFItems))
                {
                    if (logFItems != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logFItems[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logFItems[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            // Code 223 (AI4) goes into the original datum+5.
            if (logValues.ContainsKey(223))
            {
                logFItems = null;
                if (logValues.TryGetValue(223, out logFItems))
                {
                    if (logFItems != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logFItems[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logFItems[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            // Code 230 (oa_temper) goes into the original datum+6.
            if (logValues.ContainsKey(230))
            {
                logFItems = null;
                if (logValues.TryGetValue(230, out logFItems))
                {
                    if (logFItems != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logFItems[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logFItems[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            // Code 231 (oa_humi) goes into the original datum+7.
            if (logValues.ContainsKey(231))
            {
                logFItems = null;
                if (logValues.TryGetValue(231, out logFItems))
                {
                    if (logFItems != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logFItems[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logFItems[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            // Code 232 (ea_temper) goes into the original datum+8.
            if (logValues.ContainsKey(232))
            {
                logFItems = null;
                if (logValues.TryGetValue(232, out logFItems))
                {
                    if (logFItems != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logFItems[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logFItems[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            // Code 233 (ea_humi) goes into the original datum+9.
            if (logValues.ContainsKey(233))
            {
                logFItems = null;
                if (logValues.TryGetValue(233, out logFItems))
                {
                    if (logFItems != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logFItems[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logFItems[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            // Code 234 (mix_temp) goes into the original datum+10.
            if (logValues.ContainsKey(234))
            {
                logFItems = null;
                if (logValues.TryGetValue(234, out logFItems))
                {
                    if (logFItems != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logFItems[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logFItems[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            // Code 235 (mix_humi) goes into the original datum+11, the block's last column.
            if (logValues.ContainsKey(235))
            {
                logFItems = null;
                if (logValues.TryGetValue(235, out logFItems))
                {
                    if (logFItems != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logFItems[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logFItems[i].avg);
                            }
                        }
                    }
                }
            }
            
        }

        
        #endregion

        #region Process Common

        /// <summary>
        /// Fills items with the ten trend display names, in the index order that
        /// GetTrendDataItemAddress maps to codes. Returns -1 for a null list and otherwise 10. The
        /// list is cleared first, so repeated calls do not append duplicates.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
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
        /// Maps a trend index to its code, for example 0 → 213 and 4 → 230. Any index outside 0–9,
        /// including negatives, returns 0xffff as the no-item value.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xffff;
            if (index == 0) address = 213;
            else if (index == 1) address = 214;
            else if (index == 2) address = 222;
            else if (index == 3) address = 223;
            else if (index == 4) address = 230;
            else if (index == 5) address = 231;
            else if (index == 6) address = 232;
            else if (index == 7) address = 233;
            else if (index == 8) address = 234;
            else if (index == 9) address = 235;
            return address;
        }


        /// <summary>
        /// Two requests per poll cycle, matching the indices 0 and 1 that GetPollingData answers.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read request with function 0x03: unit id, function, start
        /// address, register count and CRC. Index 0 reads 100 registers from 200, and index 1 reads
        /// 90 registers from 300. Any other index returns null. The reply sizes these produce are
        /// the lengths CheckRecvData accepts.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort address;
            byte[] value = null;
            if (index == 0)
            {
                byte[] packet1 = new byte[8];
                packet1[0] = id;
                packet1[1] = 0x03;
                address = 200;	// 현재 시간 읽기
                // BitConverter.GetBytes returns bytes in machine order. On a little-endian host
                // value[1] is the high byte, so writing [1] then [0] sends the address high byte
                // first; for example, 200 = 0x00C8 goes out as 0x00, 0xC8.
                value = BitConverter.GetBytes(address);
                packet1[2] = value[1];
                packet1[3] = value[0];
                // The register count is written the same way: 100 = 0x0064 goes out as 0x00, 0x64.
                address = 100;
                value = BitConverter.GetBytes(address);
                packet1[4] = value[1];
                packet1[5] = value[0];
                // The CRC covers bytes 0–5 only. Its two bytes fill positions 6 and 7 in the same
                // [1],[0] order as the fields above.
                address = CRC.GetCRC16(packet1, 6);
                value = BitConverter.GetBytes(address);
                packet1[6] = value[1];
                packet1[7] = value[0];
                return packet1;
            }
            else if (index == 1)
            {
                byte[] packet2 = new byte[8];
                packet2[0] = id;
                packet2[1] = 0x03;
                address = 300;
                value = BitConverter.GetBytes(address);
                packet2[2] = value[1];
                packet2[3] = value[0];
                // 90 = 0x005A, the register count whose reply length CheckRecvData expects on its
                // second step.
                address = 90;
                value = BitConverter.GetBytes(address);
                packet2[4] = value[1];
                packet2[5] = value[0];
                address = CRC.GetCRC16(packet2, 6);
                value = BitConverter.GetBytes(address);
                packet2[6] = value[1];
                packet2[7] = value[0];
                return packet2;
            }

            return null;
        }

        /// <summary>
        /// Joins the two poll replies. With an empty buffer, only a 205-byte frame (3 header + 200
        /// data + 2 CRC for 100 registers) is kept, passed with 0 and length-2 = 203. With data
        /// already buffered, only a 185-byte frame (3 + 180 + 2 for 90 registers) is kept, passed
        /// with 3 and 182, and true is returned to signal a complete set. Any other length clears
        /// the buffer and returns false, so replies must arrive in polling order 0 then 1.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 100 * 2 + 5)  // when start : 0x03, 0x64(100 times)
                {
                    // The first reply returns false even when kept, because the second part is
                    // still missing.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else controller.ClearDataBuffer();
            }
            else
            {
                if (length == 90 * 2 + 5)   // when backup : 0x03, 0x5a(90 times)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else controller.ClearDataBuffer();
            }
            return false;
        }
        
        


        #region Print
        /// <summary>
        /// 600 = 100 + 100 for the temper and humi pairs plus 8 single columns × 50, the layout
        /// drawn by PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 600;
        }


        /// <summary>
        /// Draws one controller on a print page. The title band is 30 high at y = 70, followed by
        /// two 20-high header rows at y = 100 and y = 120 and then the value columns from y = 140.
        /// leftOffset is a value parameter, so advancing it moves only this call's columns. PageNo
        /// is passed through unchanged to PrintLogDataItem.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y = 70;
            int width = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, width, 30, mSFAlignmentCenter); y += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 200, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 250, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 300, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 350, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 400, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 450, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 500, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 550, y, 50, 20, mSFAlignmentCenter); y += 20;

            // Caption row: setting/measure pairs under temper and humi, and "measure" alone under
            // each of the eight single columns, every cell 50 wide.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, y, 50, 20, mSFAlignmentCenter); y += 20;

            int y1 = y;

            // Column x positions follow the headers: 213 at 0 and 214 at +100 (true for the
            // two-column pairs), then 222 at +200 and each later code 50 further (false, single
            // column).
            PrintLogDataItem(g, 213, logValues, leftOffset, y, true, PageNo); leftOffset += 100;
            PrintLogDataItem(g, 214, logValues, leftOffset, y, true, PageNo); leftOffset += 100;
            PrintLogDataItem(g, 222, logValues, leftOffset, y, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, y, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 230, logValues, leftOffset, y, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, y, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 232, logValues, leftOffset, y, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 233, logValues, leftOffset, y, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 234, logValues, leftOffset, y, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, y, false, PageNo);

        }
        #endregion

       
        /// <summary>
        /// Creates a new detail view for each call and runs InitializeUI before returning, so
        /// callers receive a ready control.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView ctrl = new DV_HVACDDC470V130_Pressure(controller, controller.Name);
            ctrl.InitializeUI();
            return ctrl;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Placeholder texts for the four display groups before any data is received. They use
            // the same "℃" and "%" shapes that UpdateUIForControllerItem writes into
            // Value1Current..Value4Current.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, 
                    Res2Str("temper_humi2"), "-0℃ / -0%", 
                    Res2Str("oa_temper"), "-0℃", 
                    Res2Str("ea_temper"), "-0℃", 
                    Res2Str("mix_temp"), "-0℃", 
                    4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Delegates the no-reply state entirely to the item's own reset.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes list-view text from a received packet. Values are read as signed 16-bit
        /// numbers and scaled by 0.1, so raw -15 shows as "-1.5℃". packet[358] chooses codes
        /// 213/214 or 220/221 for the temperature/humidity pair. Value2–Value4 come from codes 230,
        /// 232 and 234, and each is visible only while packet[318], [320] or [322] is nonzero.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 value;
            if (packet[358] == 0)
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", (double)value * 0.1);
                value = CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += string.Format(" / {0:F1}%", (double)value * 0.1);
            }
            else
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", (double)value * 0.1);
                value = CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += string.Format(" / {0:F1}%", (double)value * 0.1);
            }
            value = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", (double)value * 0.1);
            // The value is always updated even when hidden, so it is current the moment the flag
            // turns visible.
            if (packet[318] == 0) item.IsShowValue2 = false;
            else item.IsShowValue2 = true;

            value = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", (double)value * 0.1);
            if (packet[320] == 0) item.IsShowValue3 = false;
            else item.IsShowValue3 = true;

            value = CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", (double)value * 0.1);
            if (packet[322] == 0) item.IsShowValue4 = false;
            else item.IsShowValue4 = true;

            // Running and warning come from the controller's stored state, not from this packet.
            // The item is marked connected because a packet has just been handled.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is delegated entirely to the shared FPP_HVDDC478V130001 instance.
            FPP_HVDDC478V130001.Instance.UpdateFPP(panel, controller, packet);
        }



        public void RunControl(Controller controller, bool bRun)
        {
            // Changes the run state through XProtocolManager.ChangeBit, passing address 248, 1 and
            // bRun. The "Run"/"Stop" texts and the run_handling label go along with them.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 248, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            int day = (int)now.DayOfWeek;
            // Writes seven values starting at register 200, the same start address as poll request
            // 0: hour, minute, second, day of month, month, year minus 2000, and .NET DayOfWeek as
            // a number (Sunday 0 to Saturday 6). The values come from the local clock at call
            // time.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000, day });
            // A null packet from GetFC16Packet ends the call without sending anything.
            if (packet == null) return;
            // The command is queued with its full length; nothing here waits for or checks a
            // reply.
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
        #endregion


    }
}
