/*
 * Handles one kind of temperature and humidity controller for the shared protocol layer. It polls
 * registers 200 to 423 in two function-3 requests and joins the two replies in the controller's
 * buffer. From those registers it reads the run and alarm bits and the readings, which are stored
 * in tenths, and it words logged setting changes. Trend data moves in stages: TrendDataLogging
 * adds each sample to twelve slots, then SummaryTrendData turns the slots into a log keyed by
 * register address. The Excel, chart and print output read that log by the same addresses. The
 * slot order must stay the same in GetTrendDataItems, GetTrendDataItemAddress, TrendDataLogging
 * and SummaryTrendData.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using Util;
using Common.ExcelDraw;
using System.Runtime.CompilerServices;
using static Util.CalAddress;

namespace XProtocol.ProcessProtocol
{
    class PT_HVAC_HVHUMIUSE_V112 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The one shared instance. It is volatile so that the unlocked first check in Instance
        /// sees a fully built object once the field is non-null.
        /// </summary>
        private static volatile PT_HVAC_HVHUMIUSE_V112 _instance = null;
        /// <summary>
        /// Lock object used only by Instance while it creates the shared instance.
        /// </summary>
        private static object syncRoot = new object();
        
        /// <summary>
        /// Creates the instance on first use with double-checked locking. The outer test skips the
        /// lock once the instance exists. The inner test under the lock stops two threads that both
        /// passed the outer test from each building an instance.
        /// </summary>
        public static PT_HVAC_HVHUMIUSE_V112 Instance()
        {
            if (PT_HVAC_HVHUMIUSE_V112._instance == null)
            {
                lock (PT_HVAC_HVHUMIUSE_V112.syncRoot)
                {
                    if (PT_HVAC_HVHUMIUSE_V112._instance == null)
                        PT_HVAC_HVHUMIUSE_V112._instance = new PT_HVAC_HVHUMIUSE_V112();
                }
            }
            return PT_HVAC_HVHUMIUSE_V112._instance;
        }

        /// <summary>
        /// Builds the log text for a written setting: item name, the Res2Str text for "changed", a
        /// colon, then the new value. The address decides how the value is shown: as a number plus
        /// unit, as an off marker shown with the "unused" text, or as a code mapped to a named
        /// mode. Addresses with no case, and codes a case does not list, leave the result empty.
        /// For example, address 250 with 0 gives "name &lt;changed&gt; : &lt;unused&gt;", and with
        /// 23.5 and unit "℃" it gives "name &lt;changed&gt; : 23.5℃".
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string changingString = string.Empty;

            switch (address)
            {
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 259:
                case 295:
                case 296:
                case 297:
                case 301:
                case 302:
                case 303:
                case 304:
                case 307:
                case 308:
                case 309:
                case 310:
                case 376:
                    // In this group zero marks the setting as off, so it shows as the "unused"
                    // text instead of 0 plus the unit.
                    if (value == 0)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        changingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // These two use -20.1 as the off marker instead of zero, so 0 prints as a real
                // value here. The comparison is exact, so only a double equal to -20.1 shows as
                // unused.
                case 255:
                case 256:
                    if (value == -20.1d)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        changingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern as 255 and 256, with -0.1 as the off marker.
                case 257:
                case 258:
                    if (value == -0.1d)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        changingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Plain numeric settings with no off marker: the value and unit are always
                // printed, so 0 shows as "0" plus the unit.
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 265:
                case 313:
                case 314:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337:
                case 346:
                case 347:
                case 348:
                case 349:
                case 357:
                case 358:
                case 359:
                case 360:
                case 361:
                case 362:
                case 366:
                case 367:
                case 368:
                case 369:
                case 372:
                case 373:
                case 375:
                case 378:
                case 382:
                case 383:
                case 384:
                case 385:
                case 386:
                case 387:
                case 388:
                case 389:
                    changingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Code 0 is off, and 5 and 6 are direct or inverse proportional. Any other code
                // prints as the number followed by the step text, so 3 gives "3<step>".
                case 266:
                    if (value == 0d)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5d)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6d)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        changingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // Only 0 and 1 are named. Every other value, not just 2, gets the heating text.
                case 267:
                    if (value == 0d)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1d)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;

                // Same layout as 266, but here the proportional codes are 6 and 7.
                case 268:
                    if (value == 0d)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6d)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7d)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        changingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // Here 3 and 4 are the proportional codes. The remaining codes print the step text
                // alone, without the number.
                case 269:
                    if (value == 0d)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3d)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4d)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;

                // On/off flags: only 0 and 1 produce text, and any other value returns the empty
                // string.
                case 270:
                case 352:
                case 353:
                case 354:
                case 355:
                case 356:
                case 381:
                case 422:
                    if (value == 0)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // Codes 0 to 10 each map to a fixed name; the last six are literal abbreviations
                // instead of Res2Str lookups. Codes above 10 produce no text.
                case 326:
                case 327:
                case 328:
                case 329:
                    if (value == 0)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        changingString = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        changingString = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        changingString = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        changingString = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9)
                        changingString = string.Format("{0} {1} : Fan", itemName, Res2Str("changed"));
                    else if (value == 10)
                        changingString = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    break;

                // Zero gives the water-level text and every other value gives the dehumidify text.
                case 338:
                    if (value == 0)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;

                // A two-way choice in which zero picks the sequencial_switching text and any other
                // value picks integral_shift.
                case 340:
                case 341:
                case 342:
                    if (value == 0)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                        else
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // Zero names one sensor model and any non-zero value shows as AI.
                // UpdateUIForControllerItem reads this same register to choose which reading pair
                // to show.
                case 374:
                    if (value == 0)
                        changingString = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else
                        changingString = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;
                // The codes depend on recent_data index 67, which follows the register-minus-200
                // pattern used in this class (174 for 374, 154 for 354), so it holds register 267.
                // When it is 1 (the value 267 shows as cooling), steps run 1 to 4 and codes 5 and
                // 6 are proportional. Otherwise steps run 1 to 5 and the proportional codes are 6
                // and 7. The step texts are literal strings, not Res2Str lookups.
                case 377:
                    if (controller.recent_data[67] == 1)
                    {
                        if (value == 0)
                            changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            changingString = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            changingString = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            changingString = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            changingString = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6)
                            changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else
                    {
                        if (value == 0)
                            changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            changingString = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            changingString = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            changingString = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            changingString = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            changingString = string.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6)
                            changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7)
                            changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
                // Operating modes 0 to 4; any other value gives no text.
                case 379:
                    if (value == 0)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_mode"));
                    else if (value == 1)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    else if (value == 2)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    else if (value == 3)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp_mode"));
                    else if (value == 4)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("user_mode"));
                    break;
                // 0 shows a literal monitor label and 1 shows AI; other values give no text.
                case 423:
                    if (value == 0)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "모니터");
                    else if (value == 1)
                        changingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI");
                    break;
            }
            // Empty for any address or code not handled above; no exception is raised for those.
            return changingString;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit in registers 246 and 247, keyed 0 to 30 in
        /// a fixed order. Returns the number of entries, or -1 when items is null. The dictionary
        /// is cleared first, so each key is added at most once and Add never meets a duplicate.
        /// data must reach both bytes of each register at the positions mGetConverterAddressPos
        /// returns.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            {
                // In each register the byte at dataPos+1 supplies the lower eight keys and the
                // byte at dataPos the upper eight, starting with bit 0x01 in each.
                int dataPos = mGetConverterAddressPos(246);

                if ((data[dataPos + 1] & 0x01) > 0)
                    items.Add(0, Res2Str("sa_fan"));
                if ((data[dataPos + 1] & 0x02) > 0)
                    items.Add(1, Res2Str("ra_fan"));
                if ((data[dataPos + 1] & 0x04) > 0)
                    items.Add(2, Res2Str("medium_filter"));
                if ((data[dataPos + 1] & 0x08) > 0)
                    items.Add(3, Res2Str("hepa_filter"));
                if ((data[dataPos + 1] & 0x10) > 0)
                    items.Add(4, Res2Str("control_temper_sensor"));
                if ((data[dataPos + 1] & 0x20) > 0)
                    items.Add(5, Res2Str("control_humi_sensor"));
                if ((data[dataPos + 1] & 0x40) > 0)
                    items.Add(6, Res2Str("monitoring_temper"));
                if ((data[dataPos + 1] & 0x80) > 0)
                    items.Add(7, Res2Str("monitoring_humi"));
                if ((data[dataPos + 0] & 0x01) > 0)
                    items.Add(8, Res2Str("temper_sensor_alarm"));
                if ((data[dataPos + 0] & 0x02) > 0)
                    items.Add(9, Res2Str("humi_sensor_alarm"));
                if ((data[dataPos + 0] & 0x04) > 0)
                    items.Add(10, Res2Str("comp1_alarm"));
                if ((data[dataPos + 0] & 0x08) > 0)
                    items.Add(11, Res2Str("comp2_alarm"));
                if ((data[dataPos + 0] & 0x10) > 0)
                    items.Add(12, Res2Str("comp3_alarm"));
                if ((data[dataPos + 0] & 0x20) > 0)
                    items.Add(13, Res2Str("comp4_alarm"));
                if ((data[dataPos + 0] & 0x40) > 0)
                    items.Add(14, Res2Str("heater_alarm"));
                if ((data[dataPos + 0] & 0x80) > 0)
                    items.Add(15, Res2Str("humidifier_alarm"));
            }

            {
                // The second register continues at key 16. Bit 0x02 of the byte at dataPos has no
                // entry, so keys 24 and 25 come from bits 0x01 and 0x04 and the numbering has no
                // gap. For example, 0x05 in that byte adds keys 24 and 25.
                int dataPos = mGetConverterAddressPos(247);

                if ((data[dataPos + 1] & 0x01) > 0)
                    items.Add(16, Res2Str("wl"));
                if ((data[dataPos + 1] & 0x02) > 0)
                    items.Add(17, Res2Str("water_level_meter_check"));
                if ((data[dataPos + 1] & 0x04) > 0)
                    items.Add(18, Res2Str("low_water_level"));
                if ((data[dataPos + 1] & 0x08) > 0)
                    items.Add(19, Res2Str("alarm_low_temper"));
                if ((data[dataPos + 1] & 0x10) > 0)
                    items.Add(20, Res2Str("alarm_high_temper"));
                if ((data[dataPos + 1] & 0x20) > 0)
                    items.Add(21, Res2Str("low_humi_alarm"));
                if ((data[dataPos + 1] & 0x40) > 0)
                    items.Add(22, Res2Str("high_humi_alarm"));
                if ((data[dataPos + 1] & 0x80) > 0)
                    items.Add(23, Res2Str("water_supply_alarm"));
                if ((data[dataPos + 0] & 0x01) > 0)
                    items.Add(24, Res2Str("dp_alarm"));
                if ((data[dataPos + 0] & 0x04) > 0)
                    items.Add(25, Res2Str("oa_temper_sensor"));
                if ((data[dataPos + 0] & 0x08) > 0)
                    items.Add(26, Res2Str("oa_humi_sensor"));
                if ((data[dataPos + 0] & 0x10) > 0)
                    items.Add(27, Res2Str("ea_temper_sensor"));
                if ((data[dataPos + 0] & 0x20) > 0)
                    items.Add(28, Res2Str("ea_humi_sensor"));
                if ((data[dataPos + 0] & 0x40) > 0)
                    items.Add(29, Res2Str("mix_temp_sensor"));
                if ((data[dataPos + 0] & 0x80) > 0)
                    items.Add(30, Res2Str("mix_humi_sensor"));
            }

            // Number of labelled alarms found; 0 means no mapped bit is set.
            return items.Count();
        }
        /// <summary>
        /// The running state is bit 0x01 of the byte at dataPos+1 of register 245, the register
        /// RunControl writes.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int dataPos = mGetConverterAddressPos(245);

            if ((data[dataPos + 1] & 0x01) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Reports a warning when any of the four bytes from register 246's position is non-zero.
        /// With registers two bytes apart, these are the bytes CheckWarningData reads for 246 and
        /// 247. Whole bytes are tested, so a bit with no label there still counts.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int dataPos = mGetConverterAddressPos(246);

            if (data[dataPos + 0] > 0 || data[dataPos + 1] > 0 ||
                data[dataPos + 2] > 0 || data[dataPos + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds the latest sample to twelve trend slots through AccumTrend, scaling recent_data
        /// values by 0.1. Slot numbers must match the order of GetTrendDataItems and
        /// GetTrendDataItemAddress, because SummaryTrendData reads the slots back under those
        /// addresses.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // recent_data[174] is the register 374 flag that UpdateUIForControllerItem also reads.
            // When it is non-zero, slots 0 and 1 take indices 20 and 21 instead of 13 and 14, so
            // the logged pair matches the pair on screen.
            bool outdoor = (controller.recent_data[174] > 0);
            if(outdoor)
            { 
                AccumTrend(controller, 20, 0.1, 0);
                AccumTrend(controller, 21, 0.1, 1);
            }
            else
            {
                AccumTrend(controller, 13, 0.1, 0);
                AccumTrend(controller, 14, 0.1, 1);
            }
            // Slots 2 and 3 always take indices 43 and 44, which SummaryTrendData stores under
            // addresses 243 and 244.
            AccumTrend(controller, 43, 0.1, 2);
            AccumTrend(controller, 44, 0.1, 3);

            // Each optional sensor pair is added only while its enable flag (index 154, 155, 156
            // or 152, for registers 354 to 356 and 352) is non-zero. When the flag is off, each
            // sample calls InitTrend on both of the pair's slots instead of adding to them.
            if (controller.recent_data[154] > 0)
            {
                AccumTrend(controller, 30, 0.1, 4);
                AccumTrend(controller, 31, 0.1, 5);
            }
            else
            {
                InitTrend(controller, 4);
                InitTrend(controller, 5);
            }

            if (controller.recent_data[155] > 0)
            {
                AccumTrend(controller, 32, 0.1, 6);
                AccumTrend(controller, 33, 0.1, 7);
            }
            else
            {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }
            if (controller.recent_data[156] > 0)
            {
                AccumTrend(controller, 34, 0.1, 8);
                AccumTrend(controller, 35, 0.1, 9);
            }
            else
            {
                InitTrend(controller, 8);
                InitTrend(controller, 9);
            }

            if (controller.recent_data[152] > 0)
            {
                AccumTrend(controller, 22, 0.1, 10);
                AccumTrend(controller, 23, 0.1, 11);
            }
            else
            {
                InitTrend(controller, 10);
                InitTrend(controller, 11);
            }


        }
        
        /// <summary>
        /// Turns the accumulated slots into a TrendLogItems keyed by register address. It then
        /// clears the controller's logging buffer and resets first_data_logging_time to now, so the
        /// next period is timed from this call. The clear comes after all twelve StatTrendData
        /// calls.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            Common.TrendLogItems log = new Common.TrendLogItems(controller);

            // Only slots 0 and 1 get a current set value: index 43 or 44 times 0.1, so a raw 235
            // becomes 23.5. They also pass true, while the other ten slots pass 0 and false.
            StatTrendData(controller, log, 213, 0, 1, controller.recent_data[43] * 0.1, true);
            StatTrendData(controller, log, 214, 1, 1, controller.recent_data[44] * 0.1, true);
            StatTrendData(controller, log, 243, 2, 1, 0, false);
            StatTrendData(controller, log, 244, 3, 1, 0, false);
            StatTrendData(controller, log, 230, 4, 1, 0, false);
            StatTrendData(controller, log, 231, 5, 1, 0, false);
            StatTrendData(controller, log, 232, 6, 1, 0, false);
            StatTrendData(controller, log, 233, 7, 1, 0, false);
            StatTrendData(controller, log, 234, 8, 1, 0, false);
            StatTrendData(controller, log, 235, 9, 1, 0, false);
            StatTrendData(controller, log, 222, 10, 1, 0, false);
            StatTrendData(controller, log, 223, 11, 1, 0, false);
            controller.ClearLoggingBuffer();

            controller.first_data_logging_time = DateTime.Now;

            return log;
        }

        /// <summary>
        /// Draws one controller's twelve-column block of the daily report starting at column datum,
        /// then moves datum on by 12 so the next block starts right after it. Any exception returns
        /// false and leaves datum where it was.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 12;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Chart layout for export. Temperature pairs the setting series 243 with the measured 213,
        /// and humidity pairs 244 with 214. The eight single readings use the trend-slot addresses
        /// and a horizontalWidth of 10.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string captionName = controller.Name;
            ExcelTrendGroup chartItems = new ExcelTrendGroup(captionName, new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem(Res2Str("setting"), (ushort)243), new ExcelTrenditem(Res2Str("measure"), (ushort)213)),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem(Res2Str("setting"), (ushort)244), new ExcelTrenditem(Res2Str("measure"), (ushort)214)),
              new ExcelTrenditems(Res2Str("oa_temper"), (ushort)230) { horizontalWidth = 10 },
              new ExcelTrenditems(Res2Str("oa_humi"), (ushort)231) { horizontalWidth = 10 },
              new ExcelTrenditems(Res2Str("ea_temper"), (ushort)232) { horizontalWidth = 10 },
              new ExcelTrenditems(Res2Str("ea_humi"), (ushort)233) { horizontalWidth = 10 },
              new ExcelTrenditems(Res2Str("mix_temp"), (ushort)234) { horizontalWidth = 10 },
              new ExcelTrenditems(Res2Str("mix_humi"), (ushort)235) { horizontalWidth = 10 },
              new ExcelTrenditems(Res2Str("monitoring_temper"), (ushort)222) { horizontalWidth = 10 },
              new ExcelTrenditems(Res2Str("monitoring_humi"), (ushort)223) { horizontalWidth = 10 }
             );
            return chartItems;
        }

        /// <summary>
        /// Draws the header and borders of a daily-report block covering columns datum to datum+11
        /// and rows 4 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT. Row 4 holds the controller name, row 5
        /// the reading names, and row 6 the setting and measure labels under the two paired
        /// readings. A null worksheet draws nothing.
        /// </summary>
        void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int c;
            string addr = string.Empty;

            // Last column of the block: twelve columns counted from datum.
            c = datum + 11;

            addr = ExcelCellBase.GetAddress(4, datum, 4, c);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, controllerName);

            // The temperature header spans datum and datum+1, one column each for setting and
            // measure.
            c = datum;
            c = c + 1;
            addr = ExcelCellBase.GetAddress(5, datum, 5, c);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("temper"));
            c = c + 1;
            // Arguments are evaluated left to right, so the range starts at c (datum+2) and ends
            // at c after c += 1 (datum+3). That leaves c on the humidity block's second column.
            addr = ExcelCellBase.GetAddress(5, c, 5, c += 1);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("humi"));
            c = c + 1;
            // From datum+4 on, each reading has one column merged over rows 5 and 6, because it
            // has no setting sub-column. The last one, monitoring humidity, lands on datum+11.
            addr = ExcelCellBase.GetAddress(5, c, 6, c);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            c = c + 1;
            addr = ExcelCellBase.GetAddress(5, c, 6, c);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("oa_humi"));
            c = c + 1;
            addr = ExcelCellBase.GetAddress(5, c, 6, c);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            c = c + 1;
            addr = ExcelCellBase.GetAddress(5, c, 6, c);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("ea_humi"));
            c = c + 1;
            addr = ExcelCellBase.GetAddress(5, c, 6, c);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("mix_temp"));
            c = c + 1;
            addr = ExcelCellBase.GetAddress(5, c, 6, c);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            c = c + 1;
            addr = ExcelCellBase.GetAddress(5, c, 6, c);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));

            c = c + 1;
            addr = ExcelCellBase.GetAddress(5, c, 6, c);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("monitoring_humi"));


            c = datum;
            // Row 6 labels only the four sub-columns datum to datum+3, and only these get the
            // fixed width of 6.63.
            addr = ExcelCellBase.GetAddress(6, c);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(c).Width = 6.63d;

            addr = ExcelCellBase.GetAddress(6, c += 1);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(c).Width = 6.63d;

            addr = ExcelCellBase.GetAddress(6, c += 1);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(c).Width = 6.63d;

            addr = ExcelCellBase.GetAddress(6, c += 1);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(c).Width = 6.63d;

            c = datum + 11;
            // A thin frame around the whole block, from row 4 down to the last data row,
            // 6+DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, c), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, c), ExcelBorderStyle.Thin);

            c = datum + 11;
            addr = ExcelCellBase.GetAddress(5, datum, 5, c);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            c = datum;
            c += 11;
            addr = ExcelCellBase.GetAddress(6, datum, 6, c);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted line between the temperature setting and measure columns, lighter than the
            // thin lines between readings.
            c = datum + 1;
            addr = ExcelCellBase.GetAddress(6, c, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, c);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // From the humidity pair at datum+2 to datum+3, thin left and right borders go on
            // every second column (datum+5, +7, +9). That gives each reading column a thin edge.
            // datum+11 sets only its left edge, since the outer frame covers its right.
            c = datum + 2;
            addr = ExcelCellBase.GetAddress(5, c, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, c += 1);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            c += 2;
            addr = ExcelCellBase.GetAddress(5, c, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, c);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            c += 2;
            addr = ExcelCellBase.GetAddress(5, c, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, c);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            c += 2;
            addr = ExcelCellBase.GetAddress(5, c, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, c);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            c += 2;
            addr = ExcelCellBase.GetAddress(5, c, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, c);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            c = datum + 11;
            // Dotted lines under data rows 7 to 5+DAILY_REPORT_TOTAL_RECORD_COUNT. The loop stops
            // one row short, so the last row keeps the frame's thin bottom.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, c);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the logged values into the columns set up by ExcelBaseLayoutForDaily; nothing is
        /// written when the worksheet or the log is null. The true flag goes with 213 and 214,
        /// whose blocks are two columns wide, so c moves by 2 after them and by 1 after each single
        /// reading. That puts 223 on datum+11.
        /// </summary>
        void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int c;
            string addr = string.Empty;

            c = datum;
            ExcelPrintLogValues(ws, logValues, 213, c, true);

            c += 2;
            ExcelPrintLogValues(ws, logValues, 214, c, true);

            c += 2;
            ExcelPrintLogValues(ws, logValues, 230, c, false);

            c += 1;
            ExcelPrintLogValues(ws, logValues, 231, c, false);

            c += 1;
            ExcelPrintLogValues(ws, logValues, 232, c, false);

            c += 1;
            ExcelPrintLogValues(ws, logValues, 233, c, false);

            c += 1;
            ExcelPrintLogValues(ws, logValues, 234, c, false);

            c += 1;
            ExcelPrintLogValues(ws, logValues, 235, c, false);

            c += 1;
            ExcelPrintLogValues(ws, logValues, 222, c, false);

            c += 1;
            ExcelPrintLogValues(ws, logValues, 223, c, false);
        }




        /// <summary>
        /// Display names of the twelve trend slots in slot order; entry i names the slot that
        /// GetTrendDataItemAddress(i) maps to a register. The list is cleared first. Returns the
        /// count, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("current_set_temp"));
            items.Add(Res2Str("current_set_humi"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));
            items.Add(Res2Str("monitoring_temper"));
            items.Add(Res2Str("monitoring_humi"));
            return items.Count();
        }

        /// <summary>
        /// Register address for a trend slot, in the same order as GetTrendDataItems and the slots
        /// SummaryTrendData stores. Any index outside 0 to 11 returns 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 0xFFFF;

            if (index == 0)
                address = 213;
            else if (index == 1)
                address = 214;
            else if (index == 2)
                address = 243;
            else if (index == 3)
                address = 244;
            else if (index == 4)
                address = 230;
            else if (index == 5)
                address = 231;
            else if (index == 6)
                address = 232;
            else if (index == 7)
                address = 233;
            else if (index == 8)
                address = 234;
            else if (index == 9)
                address = 235;
            else if (index == 10)
               address = 222;
            else if (index == 11)
                address = 223;

            return address;
        }

        /// <summary>
        /// Number of requests GetPollingData builds (indices 0 and 1). CheckRecvData expects their
        /// replies in that order.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: id, function code 3, start register, register count, then
        /// the CRC16 of the first six bytes. On little-endian hosts BitConverter puts the low byte
        /// first, so taking addr[1] then addr[0] writes each field high byte first. Index 0 reads
        /// 100 registers from 200 (00 C8, 00 64) and index 1 reads 124 from 300 (01 2C, 00 7C),
        /// which together cover 200 to 423. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 startAddr;
            byte[] addr;

            if (index == 0)
            {
                byte[] packet = new byte[8];

                packet[0] = id;
                packet[1] = 3;
                startAddr = 200;            
                addr = BitConverter.GetBytes(startAddr);
                packet[2] = addr[1];
                packet[3] = addr[0];

                startAddr = 100;
                addr = BitConverter.GetBytes(startAddr);
                packet[4] = addr[1];
                packet[5] = addr[0];
          
                // The CRC bytes go in the same addr[1], addr[0] order as the fields above.
                startAddr = CRC.GetCRC16(packet, 6);
                addr = BitConverter.GetBytes(startAddr);
                packet[6] = addr[1];
                packet[7] = addr[0];

                return packet;
            }
            else if (index == 1)
            {
                byte[] packet = new byte[8];

                packet[0] = id;
                packet[1] = 3;
                startAddr = 300;
                addr = BitConverter.GetBytes(startAddr);
                packet[2] = addr[1];
                packet[3] = addr[0];

                startAddr = 124;
                addr = BitConverter.GetBytes(startAddr);
                packet[4] = addr[1];
                packet[5] = addr[0];

                startAddr = CRC.GetCRC16(packet, 6);
                addr = BitConverter.GetBytes(startAddr);
                packet[6] = addr[1];
                packet[7] = addr[0];

                return packet;
            }
            else return null;
        }

        /// <summary>
        /// Gathers the two replies in the controller's buffer and returns true only once the second
        /// has been buffered. With an empty buffer it expects 205 bytes: 3 header bytes, 200 data
        /// bytes for 100 registers and 2 CRC bytes. That reply is passed to BufferingData with
        /// offset 0 and length 203. With data already buffered it expects 253 bytes (3 + 124*2 +
        /// 2), passed from offset 3. Any other length clears the buffer and returns false, so the
        /// next reply must again be the first part.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 253)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }


        /// <summary>
        /// Width of the printed block: the sum of the header column widths in PrintLogData, 2*100 +
        /// 8*50.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 600;
        }

        /// <summary>
        /// Prints one controller's block. The name row sits at top offset 70 and is 30 high,
        /// followed by two 20-high label rows, so data starts at 140. Temperature and humidity get
        /// 100-wide columns split into setting and measure halves, and the eight single readings
        /// get 50 each. leftOffset serves as a running x position, moved after each column by the
        /// same widths as the headers.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset + 0, topOffset, 100, 20, mSFAlignmentCenter);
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

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 0, topOffset, 50, 20, mSFAlignmentCenter);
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
            int topOffsetBackup = topOffset;
            // true marks the two-column setting and measure items, as in ExcelPrintDataForDaily.
            PrintLogDataItem(g, (ushort)213, logValues, leftOffset + 0, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)214, logValues, leftOffset + 0, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)230, logValues, leftOffset + 0, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)231, logValues, leftOffset + 0, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)232, logValues, leftOffset + 0, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)233, logValues, leftOffset + 0, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)234, logValues, leftOffset + 0, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)235, logValues, leftOffset + 0, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)222, logValues, leftOffset + 0, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)223, logValues, leftOffset + 0, topOffset, false, PageNo);
        }

        /// <summary>
        /// Builds a new detail view for the controller on each call and calls InitializeUI on it
        /// before returning it.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            DetailView.BaseDetailView view = new DetailView.DV_HVAC_HVHUMIUSE_V112(controller);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// List item holding labels and placeholder texts until the first reply arrives. The three
        /// extra labels match Value2 to Value4, which UpdateUIForControllerItem fills from
        /// registers 230, 232 and 234.
        /// </summary>
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper_humi2"),
                    "-0℃ / -0%", Res2Str("oa_temper"), "-0℃", Res2Str("ea_temper"), "-0℃", Res2Str("mix_temp"), "-0℃", 4);
        }

        /// <summary>
        /// On a missed reply the item resets its own display; the controller argument is not used.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a reply. Readings are signed tenths, so 235 shows as
        /// "23.5℃" and -15 as "-1.5℃". A non-zero register 374 switches the main pair from 213/214
        /// to 220/221, the same switch TrendDataLogging makes for slots 0 and 1.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] signed_short = new byte[2];

            bool isDSP = (mGetConverterAddrToInt16(packet, 374) > 0);
            if (isDSP)
            {
                Int16 int16_temp = mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", int16_temp * 0.1);

                int16_temp = mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += string.Format(" / {0:F1}%", int16_temp * 0.1);
            }
            else
            {
                Int16 int16_temp = mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", int16_temp * 0.1);

                int16_temp = mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += string.Format(" / {0:F1}%", int16_temp * 0.1);
            }

            {
                Int16 int16_temp = mGetConverterAddrToInt16(packet, 230);
                item.Value2Current = string.Format("{0:F1}℃", int16_temp * 0.1);
                // Each extra reading shows only while its enable register (354, 355, 356) is
                // non-zero. The high bit is ignored in that test.
                if(mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0)
                    item.IsShowValue2 = false;
                else
                    item.IsShowValue2 = true;
            }

            {
                Int16 int16_temp = mGetConverterAddrToInt16(packet, 232);
                item.Value3Current = string.Format("{0:F1}℃", int16_temp * 0.1);
                if (mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0)
                    item.IsShowValue3 = false;
                else
                    item.IsShowValue3 = true;
            }

            {
                Int16 int16_temp = mGetConverterAddrToInt16(packet, 234);
                item.Value4Current = string.Format("{0:F1}℃", int16_temp * 0.1);
                if (mGetConverterAddrToUInt16IgnoreHighBit(packet, 356) == 0)
                    item.IsShowValue4 = false;
                else
                    item.IsShowValue4 = true;
            }           

            // Running and warning state come from the controller object, not from this packet.
            // Because a reply is being handled, the item is marked as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// All floor-plan updating is handed to the shared FPP_HVACDDC470_OPMode_V230 instance.
        /// </summary>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            FPPProcess.FPP_HVACDDC470_OPMode_V230.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Sends the run or stop change through the protocol manager on register 245, the register
        /// that CheckControllerIsRunning tests. "Run" and "Stop" are the texts passed for the two
        /// states.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)245, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
