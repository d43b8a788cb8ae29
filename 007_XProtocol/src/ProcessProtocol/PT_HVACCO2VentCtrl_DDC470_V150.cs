/*
 * Protocol handler for one model of ventilation controller that polls two Modbus register blocks,
 * decodes run and alarm flags from them, and renders their values as text, trend statistics, an
 * Excel block and a printed page. CheckRecvData joins the two polled responses into the
 * controller's buffer, and the check, UI-update and logging methods then read fixed register
 * addresses from it. TrendDataLogging accumulates per-sample max, min, sum and count into
 * controller.loggingDataForStatus, and SummaryTrendData later reads those slots in the same order
 * before clearing them. The trend addresses 0xD5 to 0xEA keep the same order across
 * GetTrendDataItems, GetTrendDataItemAddress, the Excel export and the printed report, so their
 * columns line up.
 */
using Common;
using FloorPlanPanel = XProtocol.FPContainer.FloorPlanPanel;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Util;
using XControls;
using XProtocol.FPPProcess;
using XProtocol.DetailView;
using XProtocol;
using XProtocol.ProcessProtocol;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from the singleton, so one instance serves every controller of this type,
    /// and all per-controller state lives on the Controller object passed to each call.
    /// </summary>
    class PT_HVACCO2VentCtrl_DDC470_V150 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread reading the field outside the lock in Instance sees a
        /// fully constructed object once the field is non-null.
        /// </summary>
        static private volatile PT_HVACCO2VentCtrl_DDC470_V150 _instance = null;
        static private object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PT_HVACCO2VentCtrl_DDC470_V150 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACCO2VentCtrl_DDC470_V150();
                }
            }
            return _instance;
        }
        /// <summary>
        /// Builds the log line for a written setting as "name changed : text". The register address
        /// picks how value is rendered: as a number with itemUnit, as a fixed label, or as
        /// used/unused. An address with no case returns the empty string, and so does a value that
        /// no branch of a multi-choice case matches. Example: itemName "Set", value 25, unit "℃" at
        /// address 256 gives "Set &lt;changed&gt; : 25℃", where &lt;changed&gt; is the localized
        /// text for "changed".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                // Numeric settings in which 0 is the sentinel for "unused", so a stored 0 is
                // logged as the "unused" label and any other value is logged as a number with its
                // unit.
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
                    if (value == 0)  // unused
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                // The sentinel for these two addresses is the exact double -20.1 rather than 0, so
                // 0 here is logged as an ordinary number.
                case 262:
                case 263:
                    if (value == -20.1)  // unused
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                // The sentinel here is the exact double -0.1, so a value of 0 prints as "0"
                // followed by the unit, not as "unused".
                case 264:
                case 265:
                    if (value == -0.1)  // unused
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                // Plain numeric settings with no sentinel: every value, 0 included, is printed
                // with itemUnit appended.
                case 267:
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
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
                case 376:
                case 377:
                case 378:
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
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;


                // Mixed mode/step setting: 0 is unused, 4 and 5 are labelled proportional modes,
                // and every other value is printed as a number followed by the localized "step"
                // text instead of itemUnit. For example, 3 shows as "3" plus the step label.
                case 273:
                    if (value == 0)  // unused
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 4)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    }
                    else if (value == 5)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    }
                    break;
                // Three-way choice where only 0 and 1 are tested, so 2 and every other non-zero,
                // non-1 value fall into the heating-defrost label.
                case 274:
                    if (value == 0)  // unused
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    }
                    break;
                // Same shape as address 273, but the proportional labels sit at 5 and 6, so here 4
                // counts as a step count.
                case 275:
                    if (value == 0)  // unused
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 5)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    }
                    else if (value == 6)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    }
                    break;
                // Proportional labels sit at 3 and 4. Unlike 273 and 275, any other non-zero value
                // shows only the "step" label, with no number.
                case 276:
                    if (value == 0)  // unused
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 3)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    }
                    else if (value == 4)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    }
                    break;

                // On/off selections: 0 is unused and any non-zero value is "used". Registers 361
                // to 363 are the same flags that UpdateUIForControllerItem reads to show or hide
                // values 2 to 4 on the controller item.
                case 277:
                case 360:
                case 361:
                case 362:
                case 363:
                case 388:
                    if (value == 0)  // unused
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    }
                    break;

                // Function assignment for four output registers, mapped one label per value from 0
                // to 13. A value outside 0..13 matches no branch and leaves str empty.
                case 333:
                case 334:
                case 335:
                case 336:
                    if (value == 0)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    }
                    else if (value == 1)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    }
                    else if (value == 2)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    }
                    else if (value == 3)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    }
                    else if (value == 4)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    }
                    else if (value == 5)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper"));
                    }
                    else if (value == 6)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ea_damper"));
                    }
                    else if (value == 7)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_damper"));
                    }
                    else if (value == 8)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper"));
                    }
                    else if (value == 9)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_direct_prop"));
                    }
                    else if (value == 10)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_inverse_prop"));
                    }
                    else if (value == 11)
                    {
                        // This label is a literal and not a resource key, so it is not localized.
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CO₂REC");
                    }
                    else if (value == 12)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_damper"));
                    }
                    else if (value == 13)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan_rate"));
                    }

                    break;

                // Two-way choice: 0 selects one label and any other value selects the other.
                case 345:
                    if (value == 0)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    }
                    break;

                // Two-way shift-type choice shared by three registers: 0 gives one label and any
                // non-zero value the other.
                case 347:
                case 348:
                case 349:
                    if (value == 0)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    }
                    break;
                // Operation source: 0 is manual and any non-zero value is the interlock label.
                case 394:
                    if (value == 0)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    }
                    break;
                // Three explicit values. A value above 2 matches no branch, so the method returns
                // an empty string for it.
                case 395:
                    if (value == 0)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan"));
                    }
                    else if (value == 1)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    }
                    else if (value == 2)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan_heater"));
                    }
                    break;
                // Input source: 0 is shown as the literal "AI" and any non-zero value as the
                // localized "comm" label.
                case 397:
                    if (value == 0)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI");
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comm"));
                    }
                    break;
                // Operating mode: 0 and 1 are cooling and heating, and every other value is the
                // constant-temperature label.
                case 398:
                    if (value == 0)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    }
                    else if (value == 1)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp_mode"));
                    }
                    break;

                // Four-way choice where 3 and every value above it are shown as the temperature
                // label.
                case 401:
                    if (value == 0)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    }
                    else if (value == 2)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    }
                    break;

                // Three-way choice: 0 unused, 1 manual, and any higher value auto.
                case 404:
                    if (value == 0)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    }
                    break;

            }

            // Empty for any address not listed above, so callers get "" rather than null for an
            // unknown register.
            return str;
        }

        /// <summary>
        /// Rebuilds items from scratch with one entry per set alarm bit in registers 253 and 254.
        /// The keys 0 to 26 are fixed per bit, so a given key always names the same alarm. Returns
        /// -1 when items is null, otherwise the number of active alarms (0 to 27). data must hold
        /// the polled block that covers both registers.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Cleared before filling, so the keys are unique within one call and Add cannot throw
            // on a duplicate.
            items.Clear();

            // mGetConverterAddressPos converts register 253 to its byte offset in data. The
            // register is read as two bytes: tempPos + 1 carries keys 0 to 3 and tempPos carries
            // keys 4 to 11.
            int tempPos = CalAddress.mGetConverterAddressPos(253);

            // Only bits 0x01, 0x02, 0x04 and 0x80 of this byte are mapped; the bits between them
            // produce no entry.
            if ((data[tempPos + 1] & 0x01) > 0)
            {
                items.Add(0, Res2Str("sa_fan"));
            }

            if ((data[tempPos + 1] & 0x02) > 0)
            {
                items.Add(1, Res2Str("ra_fan"));
            }

            if ((data[tempPos + 1] & 0x04) > 0)
            {
                items.Add(2, Res2Str("co2_sensor"));
            }

            if ((data[tempPos + 1] & 0x80) > 0)
            {
                items.Add(3, Res2Str("defrost_temper_sensor_alarm"));
            }

            // All eight bits of this byte are mapped, to keys 4 through 11 in bit order.
            if ((data[tempPos] & 0x01) > 0)
            {
                items.Add(4, Res2Str("temper_sensor_alarm"));
            }

            if ((data[tempPos] & 0x02) > 0)
            {
                items.Add(5, Res2Str("humi_sensor_alarm"));
            }

            if ((data[tempPos] & 0x04) > 0)
            {
                items.Add(6, Res2Str("comp1_alarm"));
            }

            if ((data[tempPos] & 0x08) > 0)
            {
                items.Add(7, Res2Str("comp2_alarm"));
            }

            if ((data[tempPos] & 0x10) > 0)
            {
                items.Add(8, Res2Str("comp3_alarm"));
            }

            if ((data[tempPos] & 0x20) > 0)
            {
                items.Add(9, Res2Str("lamp2_alarm"));
            }

            if ((data[tempPos] & 0x40) > 0)
            {
                items.Add(10, Res2Str("heating_alarm"));
            }

            if ((data[tempPos] & 0x80) > 0)
            {
                items.Add(11, Res2Str("humidify_alarm"));
            }

            // Same decoding for register 254, continuing the key numbering at 12 so that the keys
            // from both registers share one dictionary.
            tempPos = CalAddress.mGetConverterAddressPos(254);

            // All bits of this byte except 0x02 are mapped, to keys 12 to 19.
            if ((data[tempPos + 1] & 0x01) > 0)
            {
                items.Add(12, Res2Str("wl"));
            }

            if ((data[tempPos + 1] & 0x02) > 0)
            {
                items.Add(13, Res2Str("water_level_sensor_alarm"));
            }

            if ((data[tempPos + 1] & 0x04) > 0)
            {
                items.Add(14, Res2Str("low_water_level"));
            }

            if ((data[tempPos + 1] & 0x08) > 0)
            {
                items.Add(15, Res2Str("alarm_low_temper"));
            }

            if ((data[tempPos + 1] & 0x10) > 0)
            {
                items.Add(16, Res2Str("alarm_high_temper"));
            }

            if ((data[tempPos + 1] & 0x20) > 0)
            {
                items.Add(17, Res2Str("low_humi_alarm"));
            }

            if ((data[tempPos + 1] & 0x40) > 0)
            {
                items.Add(18, Res2Str("high_humi_alarm"));
            }

            if ((data[tempPos + 1] & 0x80) > 0)
            {
                items.Add(19, Res2Str("water_supply_alarm"));
            }

            // Bit 0x02 of this byte has no entry, so keys 20 to 26 map to bits 0x01 and 0x04
            // through 0x80.
            if ((data[tempPos] & 0x01) > 0)
            {
                items.Add(20, Res2Str("dp_alarm"));
            }

            if ((data[tempPos] & 0x04) > 0)
            {
                items.Add(21, Res2Str("oa_temper_sensor_alarm"));
            }

            if ((data[tempPos] & 0x08) > 0)
            {
                items.Add(22, Res2Str("oa_humi_sensor_alarm"));
            }

            if ((data[tempPos] & 0x10) > 0)
            {
                items.Add(23, Res2Str("ea_temper_sensor_alarm"));
            }

            if ((data[tempPos] & 0x20) > 0)
            {
                items.Add(24, Res2Str("ea_humi_sensor_alarm"));
            }

            if ((data[tempPos] & 0x40) > 0)
            {
                items.Add(25, Res2Str("mix_temp_sensor_alarm"));
            }

            if ((data[tempPos] & 0x80) > 0)
            {
                items.Add(26, Res2Str("mix_humi_sensor_alarm"));
            }

            // Count of the entries just added, which equals the number of mapped alarm bits that
            // were set.
            return items.Count();
        }
        /// <summary>
        /// Running is bit 0x01 of the byte at tempPos + 1 for register 252, the same bit that
        /// RunControl writes through ChangeBit.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int tempPos = CalAddress.mGetConverterAddressPos(252);

            if ((data[tempPos + 1] & 0x01) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Reports a warning when any bit is set in the four bytes starting at register 253, which
        /// covers register 253 and the two bytes that follow it. This is a whole-byte test, not a
        /// test of the bits that CheckWarningData names.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int tempPos = CalAddress.mGetConverterAddressPos(253);

            if (data[tempPos] > 0 || data[tempPos + 1] > 0 || data[tempPos + 2] > 0 || data[tempPos + 3] > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Adds one sample per trend slot to controller.loggingDataForStatus, in the slot order
        /// that SummaryTrendData reads (0 to 9). The recent_data indices equal the trend address
        /// minus 200, where 200 is the first register of the first polled block: slot 0 reads
        /// recent_data[13] for 0xD5, which is 213. Slots 3 to 9 only accumulate while their
        /// enabling flag in recent_data[160..163] is non-zero.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int LoggingCount = 0;
            double value;

            // Raw readings are in tenths, so 235 becomes 23.5.
            value = controller.recent_data[13] * 0.1;

            // The first sample of a window seeds max, min and sum with the value itself, so there
            // are no stale extremes from a previous window. Example: samples of 23.1 then 24.5
            // give max 24.5, min 23.1, sum 47.6 and count 2.
            if (controller.loggingDataForStatus[LoggingCount].count == 0)
            {
                controller.loggingDataForStatus[LoggingCount].max = value;
                controller.loggingDataForStatus[LoggingCount].min = value;
                controller.loggingDataForStatus[LoggingCount].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[LoggingCount].max)
                {
                    controller.loggingDataForStatus[LoggingCount].max = value;
                }

                if (value < controller.loggingDataForStatus[LoggingCount].min)
                {
                    controller.loggingDataForStatus[LoggingCount].min = value;
                }

                // The sum is kept so that the average can be computed at summary time as sum /
                // count.
                controller.loggingDataForStatus[LoggingCount].sum += value;
            }

            // Incremented after the max/min/sum update on both branches, so the count matches the
            // number of values added to sum.
            controller.loggingDataForStatus[LoggingCount].count++;


            LoggingCount++;
            value = controller.recent_data[14] * 0.1;

            if (controller.loggingDataForStatus[LoggingCount].count == 0)
            {
                controller.loggingDataForStatus[LoggingCount].max = value;
                controller.loggingDataForStatus[LoggingCount].min = value;
                controller.loggingDataForStatus[LoggingCount].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[LoggingCount].max)
                {
                    controller.loggingDataForStatus[LoggingCount].max = value;
                }

                if (value < controller.loggingDataForStatus[LoggingCount].min)
                {
                    controller.loggingDataForStatus[LoggingCount].min = value;
                }

                controller.loggingDataForStatus[LoggingCount].sum += value;
            }

            controller.loggingDataForStatus[LoggingCount].count++;


            LoggingCount++;
            // This slot is stored unscaled, unlike the other slots, so the raw register value is
            // what is summarized and reported.
            value = controller.recent_data[22];

            if (controller.loggingDataForStatus[LoggingCount].count == 0)
            {
                controller.loggingDataForStatus[LoggingCount].max = value;
                controller.loggingDataForStatus[LoggingCount].min = value;
                controller.loggingDataForStatus[LoggingCount].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[LoggingCount].max)
                {
                    controller.loggingDataForStatus[LoggingCount].max = value;
                }

                if (value < controller.loggingDataForStatus[LoggingCount].min)
                {
                    controller.loggingDataForStatus[LoggingCount].min = value;
                }

                controller.loggingDataForStatus[LoggingCount].sum += value;
            }

            controller.loggingDataForStatus[LoggingCount].count++;


            LoggingCount++;
            // Slot 3 is gated by recent_data[160], which is register 360. While that flag is 0 the
            // count is reset to 0 instead of sampled, so SummaryTrendData skips the slot, and the
            // next sample after the flag returns reseeds max, min and sum.
            if (controller.recent_data[160] > 0)
            {
                value = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[LoggingCount].count == 0)
                {
                    controller.loggingDataForStatus[LoggingCount].max = value;
                    controller.loggingDataForStatus[LoggingCount].min = value;
                    controller.loggingDataForStatus[LoggingCount].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[LoggingCount].max)
                    {
                        controller.loggingDataForStatus[LoggingCount].max = value;
                    }

                    if (value < controller.loggingDataForStatus[LoggingCount].min)
                    {
                        controller.loggingDataForStatus[LoggingCount].min = value;
                    }

                    controller.loggingDataForStatus[LoggingCount].sum += value;
                }

                controller.loggingDataForStatus[LoggingCount].count++;
            }
            else
                controller.loggingDataForStatus[LoggingCount].count = 0;


            LoggingCount++;
            // recent_data[161] (register 361) gates both slot 4 (recent_data[29]) and slot 5
            // (recent_data[30]), so those two switch on and off together.
            if (controller.recent_data[161] > 0)
            {
                value = controller.recent_data[29] * 0.1;
                if (controller.loggingDataForStatus[LoggingCount].count == 0)
                {
                    controller.loggingDataForStatus[LoggingCount].max = value;
                    controller.loggingDataForStatus[LoggingCount].min = value;
                    controller.loggingDataForStatus[LoggingCount].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[LoggingCount].max)
                    {
                        controller.loggingDataForStatus[LoggingCount].max = value;
                    }

                    if (value < controller.loggingDataForStatus[LoggingCount].min)
                    {
                        controller.loggingDataForStatus[LoggingCount].min = value;
                    }

                    controller.loggingDataForStatus[LoggingCount].sum += value;
                }

                controller.loggingDataForStatus[LoggingCount].count++;
            }
            else
                controller.loggingDataForStatus[LoggingCount].count = 0;


            LoggingCount++;
            if (controller.recent_data[161] > 0)
            {
                value = controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[LoggingCount].count == 0)
                {
                    controller.loggingDataForStatus[LoggingCount].max = value;
                    controller.loggingDataForStatus[LoggingCount].min = value;
                    controller.loggingDataForStatus[LoggingCount].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[LoggingCount].max)
                    {
                        controller.loggingDataForStatus[LoggingCount].max = value;
                    }

                    if (value < controller.loggingDataForStatus[LoggingCount].min)
                    {
                        controller.loggingDataForStatus[LoggingCount].min = value;
                    }

                    controller.loggingDataForStatus[LoggingCount].sum += value;
                }

                controller.loggingDataForStatus[LoggingCount].count++;
            }
            else
                controller.loggingDataForStatus[LoggingCount].count = 0;


            LoggingCount++;
            // recent_data[162] (register 362) gates slots 6 and 7, reading recent_data[31] and
            // recent_data[32].
            if (controller.recent_data[162] > 0)
            {
                value = controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[LoggingCount].count == 0)
                {
                    controller.loggingDataForStatus[LoggingCount].max = value;
                    controller.loggingDataForStatus[LoggingCount].min = value;
                    controller.loggingDataForStatus[LoggingCount].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[LoggingCount].max)
                    {
                        controller.loggingDataForStatus[LoggingCount].max = value;
                    }

                    if (value < controller.loggingDataForStatus[LoggingCount].min)
                    {
                        controller.loggingDataForStatus[LoggingCount].min = value;
                    }

                    controller.loggingDataForStatus[LoggingCount].sum += value;
                }

                controller.loggingDataForStatus[LoggingCount].count++;
            }
            else
                controller.loggingDataForStatus[LoggingCount].count = 0;


            LoggingCount++;
            if (controller.recent_data[162] > 0)
            {
                value = controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[LoggingCount].count == 0)
                {
                    controller.loggingDataForStatus[LoggingCount].max = value;
                    controller.loggingDataForStatus[LoggingCount].min = value;
                    controller.loggingDataForStatus[LoggingCount].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[LoggingCount].max)
                    {
                        controller.loggingDataForStatus[LoggingCount].max = value;
                    }

                    if (value < controller.loggingDataForStatus[LoggingCount].min)
                    {
                        controller.loggingDataForStatus[LoggingCount].min = value;
                    }

                    controller.loggingDataForStatus[LoggingCount].sum += value;
                }

                controller.loggingDataForStatus[LoggingCount].count++;
            }
            else
                controller.loggingDataForStatus[LoggingCount].count = 0;


            LoggingCount++;
            // recent_data[163] (register 363) gates the final pair, slots 8 and 9, reading
            // recent_data[33] and recent_data[34].
            if (controller.recent_data[163] > 0)
            {
                value = controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[LoggingCount].count == 0)
                {
                    controller.loggingDataForStatus[LoggingCount].max = value;
                    controller.loggingDataForStatus[LoggingCount].min = value;
                    controller.loggingDataForStatus[LoggingCount].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[LoggingCount].max)
                    {
                        controller.loggingDataForStatus[LoggingCount].max = value;
                    }

                    if (value < controller.loggingDataForStatus[LoggingCount].min)
                    {
                        controller.loggingDataForStatus[LoggingCount].min = value;
                    }

                    controller.loggingDataForStatus[LoggingCount].sum += value;
                }

                controller.loggingDataForStatus[LoggingCount].count++;
            }
            else
                controller.loggingDataForStatus[LoggingCount].count = 0;


            LoggingCount++;
            if (controller.recent_data[163] > 0)
            {
                value = controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[LoggingCount].count == 0)
                {
                    controller.loggingDataForStatus[LoggingCount].max = value;
                    controller.loggingDataForStatus[LoggingCount].min = value;
                    controller.loggingDataForStatus[LoggingCount].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[LoggingCount].max)
                    {
                        controller.loggingDataForStatus[LoggingCount].max = value;
                    }

                    if (value < controller.loggingDataForStatus[LoggingCount].min)
                    {
                        controller.loggingDataForStatus[LoggingCount].min = value;
                    }

                    controller.loggingDataForStatus[LoggingCount].sum += value;
                }

                controller.loggingDataForStatus[LoggingCount].count++;
            }
            else
                controller.loggingDataForStatus[LoggingCount].count = 0;
        }
        /// <summary>
        /// Turns the samples accumulated since the last call into one TrendLogItems, then empties
        /// the buffer. Each slot whose count is 0 (never sampled, or disabled by its flag) is left
        /// out of the result rather than added as zeros. Must be called after TrendDataLogging has
        /// filled the slots, and the clear at the end starts a new window.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max, min, avg;
            max = 0;
            min = 0;
            avg = 0;
            TrendLogItems newItems = new TrendLogItems(controller);
            int LoggingCount = 0;

            // temper
            if (controller.loggingDataForStatus[LoggingCount].count > 0)
            {
                // Max and min are rounded to one decimal so they match the resolution of the
                // readings.
                max = controller.loggingDataForStatus[LoggingCount].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[LoggingCount].min;
                min = Math.Round(min, 1);
                // Average is sum over count rounded to one decimal: a sum of 47.6 over 2 samples
                // gives 23.8.
                avg = (double)controller.loggingDataForStatus[LoggingCount].sum / controller.loggingDataForStatus[LoggingCount].count;
                avg = Math.Round(avg, 1);


                // The trend item for address 0xD5 also takes recent_data[67] in tenths, while the
                // items for outdoor, exhaust and mix values further down pass 0 and false in that
                // position.
                newItems.AddTrendItem(0xD5/*213*/, max, avg, min, controller.recent_data[67] * 0.1);
            }

            // humi
            LoggingCount++;
            if (controller.loggingDataForStatus[LoggingCount].count > 0)
            {
                max = controller.loggingDataForStatus[LoggingCount].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[LoggingCount].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[LoggingCount].sum / controller.loggingDataForStatus[LoggingCount].count;
                avg = Math.Round(avg, 1);

                newItems.AddTrendItem(0xD6/*214*/, max, avg, min, controller.recent_data[68] * 0.1);
            }


            // co2
            LoggingCount++;
            if (controller.loggingDataForStatus[LoggingCount].count > 0)
            {
                max = controller.loggingDataForStatus[LoggingCount].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[LoggingCount].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[LoggingCount].sum / controller.loggingDataForStatus[LoggingCount].count;
                avg = Math.Round(avg, 1);


                // The CO₂ companion value recent_data[173] is passed unscaled, in line with the
                // unscaled CO₂ samples.
                newItems.AddTrendItem(0xDE, max, avg, min, controller.recent_data[173]);
            }

            // defrost_temper
            LoggingCount++;
            if (controller.loggingDataForStatus[LoggingCount].count > 0)
            {
                max = controller.loggingDataForStatus[LoggingCount].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[LoggingCount].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[LoggingCount].sum / controller.loggingDataForStatus[LoggingCount].count;
                avg = Math.Round(avg, 1);

                // The defrost companion value comes from recent_data[207] in tenths.
                newItems.AddTrendItem(0xDF, max, avg, min, controller.recent_data[207] * 0.1);
            }

            // oa_temper
            LoggingCount++;
            if (controller.loggingDataForStatus[LoggingCount].count > 0)
            {
                max = controller.loggingDataForStatus[LoggingCount].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[LoggingCount].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[LoggingCount].sum / controller.loggingDataForStatus[LoggingCount].count;
                avg = Math.Round(avg, 1);

                // From here on each item passes 0 and false in place of a companion value, so the
                // six sensor slots carry only max, average and min.
                newItems.AddTrendItem(0xE5, max, avg, min, 0, false);
            }

            // oa_humi
            LoggingCount++;
            if (controller.loggingDataForStatus[LoggingCount].count > 0)
            {
                max = controller.loggingDataForStatus[LoggingCount].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[LoggingCount].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[LoggingCount].sum / controller.loggingDataForStatus[LoggingCount].count;
                avg = Math.Round(avg, 1);

                newItems.AddTrendItem(0xE6, max, avg, min, 0, false);
            }

            // ea_temper
            LoggingCount++;
            if (controller.loggingDataForStatus[LoggingCount].count > 0)
            {
                max = controller.loggingDataForStatus[LoggingCount].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[LoggingCount].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[LoggingCount].sum / controller.loggingDataForStatus[LoggingCount].count;
                avg = Math.Round(avg, 1);

                newItems.AddTrendItem(0xE7, max, avg, min, 0, false);
            }


            // ea_humi
            LoggingCount++;
            if (controller.loggingDataForStatus[LoggingCount].count > 0)
            {
                max = controller.loggingDataForStatus[LoggingCount].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[LoggingCount].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[LoggingCount].sum / controller.loggingDataForStatus[LoggingCount].count;
                avg = Math.Round(avg, 1);

                newItems.AddTrendItem(0xE8, max, avg, min, 0, false);
            }

            // mix_temp
            LoggingCount++;
            if (controller.loggingDataForStatus[LoggingCount].count > 0)
            {
                max = controller.loggingDataForStatus[LoggingCount].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[LoggingCount].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[LoggingCount].sum / controller.loggingDataForStatus[LoggingCount].count;
                avg = Math.Round(avg, 1);

                newItems.AddTrendItem(0xE9, max, avg, min, 0, false);
            }

            // mix_humi
            LoggingCount++;
            if (controller.loggingDataForStatus[LoggingCount].count > 0)
            {
                max = controller.loggingDataForStatus[LoggingCount].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[LoggingCount].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[LoggingCount].sum / controller.loggingDataForStatus[LoggingCount].count;
                avg = Math.Round(avg, 1);

                newItems.AddTrendItem(0xEA, max, avg, min, 0, false);
            }


            // Clearing has to come after every slot has been read; the summaries above use the
            // buffer contents, and the clear resets them for the next window.
            controller.ClearLoggingBuffer();

            // Marks the start of the next logging window.
            controller.first_data_logging_time = DateTime.Now;

            return newItems;
        }
        /// <summary>
        /// The block for this controller starts at column datum. Afterwards datum moves 14 columns
        /// on for the next controller. If either step throws, false is returned and datum is left
        /// unchanged.
        /// </summary>
        public Boolean ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout is drawn first and the values written over it. Any exception from
                // either step skips the datum advance below, which keeps the next controller's
                // block from being shifted.
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                // 14 columns per controller: four setting/measure pairs (8 columns) plus six
                // single-value columns, matching datum to datum + 13 in ExcelBaseLayout.
                datum += 14;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Chart template for the Excel export. Only temperature (0xD5) and humidity (0xD6) appear,
        /// each as a setting series (true) and a measure series (false) from the same address.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string deviceName = controller.Name;


            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[2];

            // Both series in a group share one address, and the boolean picks which part of that
            // address's log each series draws.
            items[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[] { new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0xD5, true),
                                                                                                                                              new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0xD5, false) });

            items[1] = new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[] { new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0xD6, true),
                                                                                                                                                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0xD6, false) });

            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(deviceName, items);

            return group;
        }
        /// <summary>
        /// Draws the fixed header and borders of one controller's block. Rows are absolute: row 4
        /// holds the controller name, row 5 the item names, row 6 the setting/measure labels, and
        /// rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT the data. Columns run from datum to datum
        /// + 13. rpos is used as a column index throughout. Returns without drawing when ws is
        /// null.
        /// </summary>
        void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int rpos;
            String stringCell = String.Empty;

            rpos = datum + 13;

            // The name spans all 14 columns of the block in row 4.
            stringCell = ExcelCellBase.GetAddress(4, datum, 4, rpos);
            ws.Cells[stringCell].Merge = true;

            SetExcelText(ws, stringCell, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);


            // Temperature takes columns datum and datum + 1 of row 5, above its setting and
            // measure columns.
            rpos = datum;
            rpos++; 
            stringCell = ExcelCellBase.GetAddress(5, datum, 5, rpos);
            ws.Cells[stringCell].Merge = true;
            SetExcelText(ws, stringCell, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

            rpos++;
            // C# evaluates arguments left to right, so the first rpos is read before ++rpos
            // increments it. With datum = 2, rpos is 4 here, and this merges row 5 over columns 4
            // to 5, after which rpos is 5.
            stringCell = ExcelCellBase.GetAddress(5, rpos, 5, ++rpos);
            ws.Cells[stringCell].Merge = true;
            SetExcelText(ws, stringCell, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("humi"));

            rpos++;
            stringCell = ExcelCellBase.GetAddress(5, rpos, 5, ++rpos);
            ws.Cells[stringCell].Merge = true;
            SetExcelText(ws, stringCell, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "CO₂");

            rpos++; 
            stringCell = ExcelCellBase.GetAddress(5, rpos, 5, ++rpos);
            ws.Cells[stringCell].Merge = true;
            // This header is a literal string and not a resource key, so it is not localized like
            // the others.
            SetExcelText(ws, stringCell, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "제상온도");

            rpos++; 
            // The six single-value items each merge rows 5 and 6 in one column (datum + 8 to datum
            // + 13), because they have no setting/measure sub-header.
            stringCell = ExcelCellBase.GetAddress(5, rpos, 6, rpos);
            ws.Cells[stringCell].Merge = true;
            SetExcelText(ws, stringCell, 10f, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            rpos++; 
            stringCell = ExcelCellBase.GetAddress(5, rpos, 6, rpos);
            ws.Cells[stringCell].Merge = true;
            SetExcelText(ws, stringCell, 10f, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            rpos++; 
            stringCell = ExcelCellBase.GetAddress(5, rpos, 6, rpos);
            ws.Cells[stringCell].Merge = true;
            SetExcelText(ws, stringCell, 10f, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            rpos++; 
            stringCell = ExcelCellBase.GetAddress(5, rpos, 6, rpos);
            ws.Cells[stringCell].Merge = true;
            SetExcelText(ws, stringCell, 10f, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            rpos++; 
            stringCell = ExcelCellBase.GetAddress(5, rpos, 6, rpos);
            ws.Cells[stringCell].Merge = true;
            SetExcelText(ws, stringCell, 10f, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            rpos++; 
            stringCell = ExcelCellBase.GetAddress(5, rpos, 6, rpos);
            ws.Cells[stringCell].Merge = true;
            SetExcelText(ws, stringCell, 10f, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));


            // Row 6 labels for the four paired items alternate setting and measure across datum to
            // datum + 7. Only these eight columns get an explicit width.
            rpos = datum;
            stringCell = ExcelCellBase.GetAddress(6, rpos);
            SetExcelText(ws, stringCell, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rpos).Width = 6.63;
            stringCell = ExcelCellBase.GetAddress(6, ++rpos);
            SetExcelText(ws, stringCell, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rpos).Width = 6.63;

            stringCell = ExcelCellBase.GetAddress(6, ++rpos);
            SetExcelText(ws, stringCell, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rpos).Width = 6.63;
            stringCell = ExcelCellBase.GetAddress(6, ++rpos);
            SetExcelText(ws, stringCell, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rpos).Width = 6.63;
            stringCell = ExcelCellBase.GetAddress(6, ++rpos);
            SetExcelText(ws, stringCell, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rpos).Width = 6.63;
            stringCell = ExcelCellBase.GetAddress(6, ++rpos);
            SetExcelText(ws, stringCell, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rpos).Width = 6.63;


            stringCell = ExcelCellBase.GetAddress(6, ++rpos);
            SetExcelText(ws, stringCell, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rpos).Width = 6.63;
            stringCell = ExcelCellBase.GetAddress(6, ++rpos);
            SetExcelText(ws, stringCell, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rpos).Width = 6.63;






            // A medium frame around the whole block, from row 4 to the last data row and from
            // column datum to datum + 13.
            rpos = datum + 13;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rpos), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rpos), ExcelBorderStyle.Medium);

            // Medium lines above and below the item-name row set it apart from the name and the
            // sub-header.
            rpos = datum + 13;
            stringCell = ExcelCellBase.GetAddress(5, datum, 5, rpos);
            ws.Cells[stringCell].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[stringCell].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            rpos = datum;
            rpos += 13;
            stringCell = ExcelCellBase.GetAddress(6, datum, 6, rpos);
            ws.Cells[stringCell].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            // A thin left border on each measure column (datum + 1, + 3, + 5, + 7) from row 6 down
            // splits each setting/measure pair.
            rpos = datum + 1;
            stringCell = ExcelCellBase.GetAddress(6, rpos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rpos);
            ws.Cells[stringCell].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            rpos += 2;
            stringCell = ExcelCellBase.GetAddress(6, rpos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rpos);
            ws.Cells[stringCell].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            rpos += 2;
            stringCell = ExcelCellBase.GetAddress(6, rpos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rpos);
            ws.Cells[stringCell].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            rpos += 2;
            stringCell = ExcelCellBase.GetAddress(6, rpos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rpos);
            ws.Cells[stringCell].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Medium left borders at datum + 2 to datum + 12 in steps of 2 separate item groups
            // from row 5 down. Some of these cells also get a medium right border.
            rpos = datum + 2;
            stringCell = ExcelCellBase.GetAddress(5, rpos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rpos);
            ws.Cells[stringCell].Style.Border.Left.Style = ExcelBorderStyle.Medium;
            rpos += 2;
            stringCell = ExcelCellBase.GetAddress(5, rpos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rpos);
            ws.Cells[stringCell].Style.Border.Left.Style = ExcelBorderStyle.Medium;
            rpos += 2;
            stringCell = ExcelCellBase.GetAddress(5, rpos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rpos);
            ws.Cells[stringCell].Style.Border.Left.Style = ExcelBorderStyle.Medium;
            ws.Cells[stringCell].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            rpos += 2;
            stringCell = ExcelCellBase.GetAddress(5, rpos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rpos);
            ws.Cells[stringCell].Style.Border.Left.Style = ExcelBorderStyle.Medium;
            ws.Cells[stringCell].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            rpos += 2;
            stringCell = ExcelCellBase.GetAddress(5, rpos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rpos);
            ws.Cells[stringCell].Style.Border.Left.Style = ExcelBorderStyle.Medium;
            ws.Cells[stringCell].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            rpos += 2;
            stringCell = ExcelCellBase.GetAddress(5, rpos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rpos);
            ws.Cells[stringCell].Style.Border.Left.Style = ExcelBorderStyle.Medium;
            ws.Cells[stringCell].Style.Border.Right.Style = ExcelBorderStyle.Medium;


            // Thin horizontal lines between data rows. The loop stops one short because the last
            // row's bottom edge is already drawn by the frame.
            rpos = datum + 13;
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                stringCell = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, rpos);
                ws.Cells[stringCell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// Writes logged values into the grid from ExcelBaseLayout, row 7 + i for record i. datum
        /// is a copy and is moved locally to each pair's first column. Paired items write guide
        /// into the setting column and avg into the measure column, while single items write only
        /// avg. Records with bSet false, absent keys and null arrays leave their cells blank.
        /// </summary>
        void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;


            int rpos;
            String stringCell = String.Empty;

            // rpos is the measure column, one to the right of the setting column at datum.
            rpos = datum;
            rpos++;
            LogValue[] addressLogs;

            if (logValues.ContainsKey(0xD5))
            {
                addressLogs = null;

                if (logValues.TryGetValue(0xD5, out addressLogs))
                {
                    if (addressLogs != null)
                    {
                        // Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries,
                        // because every index up to that count is read.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Unset records are skipped entirely, so the cell keeps whatever the
                            // layout step left there.
                            if (addressLogs[i].bSet == true)
                            {
                                stringCell = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, stringCell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, addressLogs[i].guide);
                                stringCell = ExcelCellBase.GetAddress(7 + i, rpos);
                                SetExcelText(ws, stringCell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, addressLogs[i].avg);
                            }
                        }
                    }
                }
            }


            // Steps to the next pair: setting at datum + 2, measure one column further.
            datum += 2;
            rpos = datum + 1;

            if (logValues.ContainsKey(0xD6))
            {
                addressLogs = null;

                if (logValues.TryGetValue(0xD6, out addressLogs))
                {
                    if (addressLogs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (addressLogs[i].bSet == true)
                            {
                                stringCell = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, stringCell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, addressLogs[i].guide);
                                stringCell = ExcelCellBase.GetAddress(7 + i, rpos);
                                SetExcelText(ws, stringCell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, addressLogs[i].avg);
                            }
                        }
                    }
                }
            }


            datum += 2;
            rpos = datum + 1;


            if (logValues.ContainsKey(0xDE))
            {
                addressLogs = null;

                if (logValues.TryGetValue(0xDE, out addressLogs))
                {
                    if (addressLogs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (addressLogs[i].bSet == true)
                            {
                                stringCell = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, stringCell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, addressLogs[i].guide);
                                stringCell = ExcelCellBase.GetAddress(7 + i, rpos);
                                SetExcelText(ws, stringCell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, addressLogs[i].avg);
                            }
                        }
                    }
                }
            }


            datum += 2;
            rpos = datum + 1;

            if (logValues.ContainsKey(0xDF))
            {
                addressLogs = null;

                if (logValues.TryGetValue(0xDF, out addressLogs))
                {
                    if (addressLogs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (addressLogs[i].bSet == true)
                            {
                                stringCell = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, stringCell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, addressLogs[i].guide);
                                stringCell = ExcelCellBase.GetAddress(7 + i, rpos);
                                SetExcelText(ws, stringCell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, addressLogs[i].avg);
                            }
                        }
                    }
                }
            }


            // Here datum points at the defrost pair (original datum + 6) and rpos at its measure
            // column, so this moves rpos to original datum + 8, the first single-value column.
            rpos++;

            // Only avg is written for these items, one column each, with rpos moved one column
            // right before each item.
            if (logValues.ContainsKey(0xE5))
            {
                addressLogs = null;

                if (logValues.TryGetValue(0xE5, out addressLogs))
                {
                    if (addressLogs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (addressLogs[i].bSet == true)
                            {
                                stringCell = ExcelCellBase.GetAddress(7 + i, rpos);
                                SetExcelText(ws, stringCell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, addressLogs[i].avg);
                            }
                        }
                    }
                }
            }


            rpos++;

            if (logValues.ContainsKey(0xE6))
            {
                addressLogs = null;

                if (logValues.TryGetValue(0xE6, out addressLogs))
                {
                    if (addressLogs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (addressLogs[i].bSet == true)
                            {
                                stringCell = ExcelCellBase.GetAddress(7 + i, rpos);
                                SetExcelText(ws, stringCell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, addressLogs[i].avg);
                            }
                        }
                    }
                }
            }

            rpos++;

            if (logValues.ContainsKey(0xE7))
            {
                addressLogs = null;

                if (logValues.TryGetValue(0xE7, out addressLogs))
                {
                    if (addressLogs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (addressLogs[i].bSet == true)
                            {
                                stringCell = ExcelCellBase.GetAddress(7 + i, rpos);
                                SetExcelText(ws, stringCell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, addressLogs[i].avg);
                            }
                        }
                    }
                }
            }


            rpos++;

            if (logValues.ContainsKey(0xE8))
            {
                addressLogs = null;

                if (logValues.TryGetValue(0xE8, out addressLogs))
                {
                    if (addressLogs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (addressLogs[i].bSet == true)
                            {
                                stringCell = ExcelCellBase.GetAddress(7 + i, rpos);
                                SetExcelText(ws, stringCell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, addressLogs[i].avg);
                            }
                        }
                    }
                }
            }

            rpos++;

            if (logValues.ContainsKey(0xE9))
            {
                addressLogs = null;

                if (logValues.TryGetValue(0xE9, out addressLogs))
                {
                    if (addressLogs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (addressLogs[i].bSet == true)
                            {
                                stringCell = ExcelCellBase.GetAddress(7 + i, rpos);
                                SetExcelText(ws, stringCell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, addressLogs[i].avg);
                            }
                        }
                    }
                }
            }

            rpos++;

            if (logValues.ContainsKey(0xEA))
            {
                addressLogs = null;

                if (logValues.TryGetValue(0xEA, out addressLogs))
                {
                    if (addressLogs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (addressLogs[i].bSet == true)
                            {
                                stringCell = ExcelCellBase.GetAddress(7 + i, rpos);
                                SetExcelText(ws, stringCell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, addressLogs[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Item names in trend-slot order; index i of this list corresponds to
        /// GetTrendDataItemAddress(i). Returns -1 when items is null, otherwise 10.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("CO₂");
            items.Add(Res2Str("defrost_temper"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi")); 
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi")); 

            return items.Count();
        }
        /// <summary>
        /// Maps a trend-list index to its register address, in the same order as GetTrendDataItems.
        /// An index outside 0 to 9 returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort wAddress = 0xFFFF;

            if (index == 0) wAddress = 0xD5;
            else if (index == 1) wAddress = 0xD6;
            else if (index == 2) wAddress = 0xDE;
            else if (index == 3) wAddress = 0xDF;
            else if (index == 4) wAddress = 0xE5;
            else if (index == 5) wAddress = 0xE6;
            else if (index == 6) wAddress = 0xE7;
            else if (index == 7) wAddress = 0xE8;
            else if (index == 8) wAddress = 0xE9;
            else if (index == 9) wAddress = 0xEA;

            return wAddress;
        }
        /// <summary>
        /// Two polling requests per cycle, matching indices 0 and 1 of GetPollingData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }
        /// <summary>
        /// Builds a Modbus read-holding-registers request (function 0x03) for the given slave id.
        /// Index 0 reads 100 registers from 0x00C8 (200), and index 1 reads 110 registers from
        /// 0x012C (300), so together they cover registers 200 to 409. Any other index returns null.
        /// </summary>
        public Byte[] GetPollingData(Byte id, int index)
        {
            UInt16 crc;
            byte[] bytes = null;

            if (index == 0)
            {
                byte[] totallog = new byte[8] { id, 0x03,
                                          0x00, 0xC8,
                                          0x00, 0x64,
                                          0x00,0x00 };

                // The CRC is computed over the first six bytes only: id, function, start address
                // and count.
                crc = CRC.GetCRC16(totallog, 6);

                bytes = BitConverter.GetBytes(crc);

                // bytes[1] is written before bytes[0]; on a little-endian host that places the
                // high-order byte of the returned value first.
                totallog[6] = bytes[1];
                totallog[7] = bytes[0];

                return totallog;
            }
            else if (index == 1)
            {
                byte[] totallog = new byte[] { id, 0x03,
                                          0x01, 0x2C,
                                          0x00, 0x6E,
                                          0x00,0x00 };

                crc = CRC.GetCRC16(totallog, 6);

                bytes = BitConverter.GetBytes(crc);

                totallog[6] = bytes[1];
                totallog[7] = bytes[0];

                return totallog;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Joins the two polling responses into one buffer. The first response must be 205 bytes
        /// (id, function, byte count, 200 data bytes, 2-byte CRC), and the second 225 bytes for 110
        /// registers. Returns true only once the second response has been buffered; a wrong length
        /// at either stage clears the buffer, so the cycle restarts from the first request.
        /// </summary>
        public Boolean CheckRecvData(Controller controller, Byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == (100 * 2 + 5)) // 1개 Address * 2Byte(100)
                {
                    // The first chunk keeps its 3-byte header and drops the 2-byte CRC (length - 2
                    // bytes from offset 0).
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if (length == (110 * 2 + 5))
                {
                    // The second chunk is taken from offset 3, which skips its header, so its data
                    // follows the first chunk's.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            // False both after a good first chunk, which is still waiting for the second, and
            // after any length mismatch.
            return false;
        }

        /// <summary>
        /// Width used for the controller-name box at the top of the printed page.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 600;
        }
        /// <summary>
        /// Prints one page of the daily log as a grid of 20-pixel rows starting at y = 70. Each
        /// item gets its own column group, and top is reset to the first data row for each group.
        /// The first four items take a setting and a measure column of 50 pixels each, and the
        /// remaining six take one measure column each, ending at leftOffset + 700.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int width = GetPrintPageWidth();
            int LogCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The final page may hold a different number of records, so LogCount is switched
            // before PageNo is changed below; the comparison uses the caller's page number.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) LogCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;


            // Converts the page number to a zero-based page index, and treats 0 the same as 1.
            // With 30 records per page, page 3 becomes index 2 and reads records 60 to 89.
            if (PageNo != 0) PageNo--;

            // Name row (30 high), then item-name row and sub-header row (20 each), so data starts
            // 70 pixels below the initial top.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;

            // Paired items take 100-pixel headers over their two sub-columns, while the
            // single-value items take 50.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("CO₂", g, mNormalFont, leftOffset + 200, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 300, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 600, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 650, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            // Setting/measure sub-headers for the four paired items, then measure-only labels for
            // the six single columns.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 650, top, 50, 20, mSFAlignmentCenter);

            top += 20;

            // Saved so that every column group starts drawing from the same first data row.
            int tmpTop = top;
            LogValue[] addressLog;
            // Present and set records draw guide and avg as text; unset records draw empty boxes
            // so the grid stays continuous. If the key exists but its array is null, nothing is
            // drawn for this column on this page.
            if (logValues.ContainsKey(0xD5))
            {
                addressLog = null;

                if (logValues.TryGetValue(0xD5, out addressLog))
                {
                    if (addressLog != null)
                    {
                        for (int i = 0; i < LogCount; i++)
                        {
                            // The record index is the row within the page plus the page offset, so
                            // each array must cover every record of the last page.
                            if (addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);

                                DrawTextWithRect(addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                            }

                            top += 20;
                        }
                    }
                }
            }
            else
            {
                // With no log at all for this address, the column is still drawn as empty boxes
                // for every row of the page.
                for (int i = 0; i < LogCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);

                    top += 20;
                }
            }

            // Reset so that this column lines up with the first.
            top = tmpTop;
            if (logValues.ContainsKey(0xD6))
            {
                addressLog = null;

                if (logValues.TryGetValue(0xD6, out addressLog))
                {
                    if (addressLog != null)
                    {
                        for (int i = 0; i < LogCount; i++)
                        {
                            if (addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                            }

                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < LogCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);

                    top += 20;
                }
            }

            top = tmpTop;
            if (logValues.ContainsKey(0xDE))
            {
                addressLog = null;

                if (logValues.TryGetValue(0xDE, out addressLog))
                {
                    if (addressLog != null)
                    {
                        for (int i = 0; i < LogCount; i++)
                        {
                            if (addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 250, top, 50, 20);
                            }

                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < LogCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 250, top, 50, 20);

                    top += 20;
                }
            }

            top = tmpTop;
            if (logValues.ContainsKey(0xDF))
            {
                addressLog = null;

                if (logValues.TryGetValue(0xDF, out addressLog))
                {
                    if (addressLog != null)
                    {
                        for (int i = 0; i < LogCount; i++)
                        {
                            if (addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 300, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 350, top, 50, 20);
                            }

                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < LogCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 300, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 350, top, 50, 20);

                    top += 20;
                }
            }

            top = tmpTop;
            // From here on only avg is printed, in one 50-pixel column per item, matching the
            // measure-only headers.
            if (logValues.ContainsKey(0xE5))
            {
                addressLog = null;

                if (logValues.TryGetValue(0xE5, out addressLog))
                {
                    if (addressLog != null)
                    {
                        for (int i = 0; i < LogCount; i++)
                        {
                            if (addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 400, top, 50, 20);
                            }

                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < LogCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 400, top, 50, 20);

                    top += 20;
                }
            }

            top = tmpTop;
            if (logValues.ContainsKey(0xE6))
            {
                addressLog = null;

                if (logValues.TryGetValue(0xE6, out addressLog))
                {
                    if (addressLog != null)
                    {
                        for (int i = 0; i < LogCount; i++)
                        {
                            if (addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 450, top, 50, 20);
                            }

                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < LogCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 450, top, 50, 20);

                    top += 20;
                }
            }

            top = tmpTop;
            if (logValues.ContainsKey(0xE7))
            {
                addressLog = null;

                if (logValues.TryGetValue(0xE7, out addressLog))
                {
                    if (addressLog != null)
                    {
                        for (int i = 0; i < LogCount; i++)
                        {
                            if (addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 500, top, 50, 20);
                            }

                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < LogCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 500, top, 50, 20);

                    top += 20;
                }
            }

            top = tmpTop;
            if (logValues.ContainsKey(0xE8))
            {
                addressLog = null;

                if (logValues.TryGetValue(0xE8, out addressLog))
                {
                    if (addressLog != null)
                    {
                        for (int i = 0; i < LogCount; i++)
                        {
                            if (addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 550, top, 50, 20);
                            }

                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < LogCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 550, top, 50, 20);

                    top += 20;
                }
            }

            top = tmpTop;
            if (logValues.ContainsKey(0xE9))
            {
                addressLog = null;

                if (logValues.TryGetValue(0xE9, out addressLog))
                {
                    if (addressLog != null)
                    {
                        for (int i = 0; i < LogCount; i++)
                        {
                            if (addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 600, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 600, top, 50, 20);
                            }

                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < LogCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 600, top, 50, 20);

                    top += 20;
                }
            }
            top = tmpTop;
            if (logValues.ContainsKey(0xEA))
            {
                addressLog = null;

                if (logValues.TryGetValue(0xEA, out addressLog))
                {
                    if (addressLog != null)
                    {
                        for (int i = 0; i < LogCount; i++)
                        {
                            if (addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(addressLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 650, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 650, top, 50, 20);
                            }

                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < LogCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 650, top, 50, 20);

                    top += 20;
                }
            }
        }

        /// <summary>
        /// Builds this model's detail view and initializes its UI before returning it, so the
        /// caller gets a ready view.
        /// </summary>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView tmpView = new DV_HVACCO2VentCtrl_DDC470_V150(controller, controller.Name);
            tmpView.InitializeUI();
            return tmpView;
        }

        /// <summary>
        /// Initial list item with placeholder text for the three extra temperature values.
        /// UpdateUIForControllerItem replaces the placeholders once data arrives, and the labels
        /// here give their order: outdoor, exhaust, mix.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper_humi2"),
                "-0℃ / -0%",                //temper/humi
                Res2Str("oa_temper"),
                "-0℃",                  //other1Temper
                Res2Str("ea_temper"),
                "-0℃",                  //other2Temper
                Res2Str("mix_temp"),
                "-0℃",                  //other3Temper
                4, false, false, false);
        }

        /// <summary>
        /// Delegates the no-reply state entirely to the item's own reset.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the list item from a received packet. Registers 213 and 214 are signed tenths
        /// shown with one decimal, so raw 235 and 451 give "23.5℃ / 45.1%", and a raw -52 gives
        /// "-5.2℃". Values 2 to 4 come from 229, 231 and 233 and are only shown when their flags in
        /// 361 to 363 are non-zero.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            var tmpValue = CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value1Current = string.Format("{0:F1}℃", tmpValue * 0.1);

            tmpValue = CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value1Current += string.Format(" / {0:F1}%", tmpValue * 0.1);

            tmpValue = CalAddress.mGetConverterAddrToInt16(packet, 229);
            item.Value2Current = string.Format("{0:F1}℃", tmpValue * 0.1);

            // The flag is read with its high bit ignored, so only the lower 15 bits decide
            // visibility. These are the same registers that gate trend slots 4 to 9 in
            // TrendDataLogging.
            int usedotherTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 361);

            if (usedotherTemp == 0) item.IsShowValue2 = false;
            else item.IsShowValue2 = true;

            tmpValue = CalAddress.mGetConverterAddrToInt16(packet, 231);
            item.Value3Current = string.Format("{0:F1}℃", tmpValue * 0.1);

            usedotherTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 362);

            if (usedotherTemp == 0) item.IsShowValue3 = false;
            else item.IsShowValue3 = true;

            tmpValue = CalAddress.mGetConverterAddrToInt16(packet, 233);
            item.Value4Current = string.Format("{0:F1}℃", tmpValue * 0.1);

            usedotherTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 363);

            if (usedotherTemp == 0) item.IsShowValue4 = false;
            else item.IsShowValue4 = true;

            // Running and warning come from the controller's state, not from this packet.
            // Connected is set to true because a packet was just received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan drawing is delegated to the matching panel handler's singleton.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_HVACCO2VentCtrl_DDC470_V150.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Sets or clears bit 0x01 of register 252, the bit CheckControllerIsRunning reads, with
        /// "Run" and "Stop" passed as the two state texts.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 252, 0x01, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
