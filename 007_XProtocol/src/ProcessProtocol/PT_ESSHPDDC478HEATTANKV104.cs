/*
 * Implements the protocol handling for one kind of controller. It builds three register-read
 * requests for polling, joins the three replies into one buffer, and then decodes running, warning
 * and alarm bits, trend samples and list-view values from addresses in that buffer. Trend handling
 * runs in two steps that share the controller's loggingDataForStatus slots: TrendDataLogging adds
 * one sample per slot on each call, and SummaryTrendData later reduces every slot to max, average
 * and min and then clears the buffer. The trend addresses 213–220, 229–231 and 238–240 are
 * repeated in one order across the trend list, address lookup, printing and Excel export (Excel
 * leaves out 238), so a change must be made in all of them. Write commands go through
 * XProtocolManager: run/stop flips a bit at address 297, and the clock is written as a block
 * starting at 200.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Threading;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// One shared instance serves every controller of this type. The class declares no instance
    /// fields of its own, so all per-controller state lives in the Controller passed to each
    /// method.
    /// </summary>
    internal class PT_ESSHPDDC478HEATTANKV104 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singlton
        /// <summary>
        /// Marked volatile so that a thread which sees a non-null reference outside the lock also
        /// sees a fully constructed object.
        /// </summary>
        private static volatile PT_ESSHPDDC478HEATTANKV104 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking. The first null test skips the lock once the instance
        /// exists. The second test, inside the lock, stops two threads that both saw null from each
        /// creating an instance.
        /// </summary>
        public static PT_ESSHPDDC478HEATTANKV104 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_ESSHPDDC478HEATTANKV104();
                }
            }
            return _instance;
        }
        #endregion

        /// <summary>
        /// Turns a written register value into a log line of the form "itemName, changed text :
        /// value text". The switch on address decides how the value is rendered: either as a named
        /// state taken from resources, or as the raw number followed by itemUnit. An address that
        /// is not listed, or an enumerated address whose value matches none of its branches, yields
        /// an empty string. The controller argument is not used.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string retString = string.Empty;
            switch (address)
            {
                // Address 302 is a three-way choice: 0 gives the cold_water text, 1 the hot_water
                // text and 2 the Hybrid text. Any other value leaves the result empty.
                case 302:
                    {
                        if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cold_water"));
                        else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str( "hot_water"));
                        else if (value == 2) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("Hybrid"));
                    }
                    break;
                // Address 270 is a seven-state status in which values 0 to 6 each map to one
                // resource key. A value of 7 or more gives an empty string.
                case 270:
                    {
                        if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ready"));
                        else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wait"));
                        else if (value == 2) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("delay_before_execution"));
                        else if (value == 3) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("under_equal_pressure"));
                        else if (value == 4) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rest"));
                        else if (value == 5) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("purging"));
                        else if (value == 6) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("delay_after_close"));
                    }
                    break;
                // These are plain numeric settings. The double is printed with default formatting
                // and the unit is appended with no space, so 45 with unit "℃" ends in "45℃" and
                // 4.5 ends in "4.5℃".
                case 303:
                case 304:
                case 305:
                case 310:
                case 311:
                case 312:
                case 313:
                case 316:
                case 318:
                case 327:
                case 328:
                case 329:
                case 331:
                case 333:
                case 335:
                case 336:
                case 337:
                case 338:
                case 339:
                case 340:
                case 343:
                case 344:
                case 345:
                case 346:
                case 347:
                case 348:
                case 349:
                case 350:
                case 394:
                case 395:
                case 396:
                case 400:
                case 401:
                case 405:
                case 406:
                case 407:
                case 411:
                case 412:
                case 416:
                case 417:
                case 418:
                case 422:
                case 423:
                case 427:
                case 428:
                case 429:
                case 433:
                case 434:
                case 444:
                case 445:
                case 446:
                case 448:
                case 449:
                case 450:
                case 451:
                case 452:
                case 453:
                case 454:
                case 457:
                case 459:
                    {
                        retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // For these settings 0 means the function is switched off and prints the unused
                // text. Any other value prints the number and unit in the same way as the group
                // above.
                case 306:
                case 307:
                case 308:
                case 309:
                case 315:
                case 317:
                case 319:
                case 321:
                case 322:
                case 324:
                case 330:
                case 353:
                case 354:
                case 355:
                case 356:
                case 357:
                case 358:
                case 359:
                case 360:
                case 361:
                case 362:
                case 364:
                case 371:
                case 373:
                case 374:
                case 375:
                case 376:
                case 377:
                case 378:
                case 391:
                case 392:
                case 393:
                case 402:
                case 403:
                case 404:
                case 413:
                case 414:
                case 415:
                case 419:
                case 420:
                case 421:
                case 424:
                case 425:
                case 426:
                case 430:
                case 431:
                case 432:
                case 439:
                case 455:
                case 456:
                case 458:
                    {
                        if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else{
                            retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;
                // Address 314 has three named states: 0 prints unused, 1 prints the always2
                // resource text and 2 prints run. Other values give an empty string.
                case 314:
                {
                    if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always2"));
                    else if (value == 2) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),  Res2Str("run"));
                }
                break;
                // These settings use -1.1 instead of 0 as the off marker, so 0 is printed as an
                // ordinary reading. The test is exact double equality, so only a value equal to
                // the double literal -1.1 matches.
                case 326:        
                case 397:
                case 398:
                case 399:
                case 408:
                case 409:
                case 410:
                case 440:
                case 443:
                case 447:
                    {
                        if (value==-1.1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else{
                            retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;
                // Address 325 follows the same pattern, with -40.1 as its off marker.
                case 325:
                    {
                        if (value == -40.1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                        {
                            retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;
                // Address 438 follows the same pattern, with -50.1 as its off marker.
                case 438:
                    {
                        if (value == -50.1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                        {
                            retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;
            }
            // When no case applies, callers receive string.Empty, never null.
            return retString;
        }

        /// <summary>
        /// Rebuilds items as a map from a fixed alarm number to its display text, with one entry
        /// per set alarm bit, and returns how many alarms are set. A null items returns -1 before
        /// data is read. Each register is located with mGetConverterAddressPos. The code takes the
        /// first eight alarms of a register from byte +1 and the next eight from byte +0, so the
        /// register is laid out high byte first.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // The dictionary is cleared first because Dictionary.Add throws on a key that is
            // already present. Every key below is used only once, so a single pass cannot collide.
            items.Clear();

            // Register 298 supplies alarms 0–12 and alarm 14. Bits 0x10 and 0x40 of its high byte
            // produce no entries.
            int startPos = Util.CalAddress.mGetConverterAddressPos( 298);
            if ((data[startPos + 1] & 0x01) > 0) items.Add(0, Res2Str("pump"));
            if ((data[startPos + 1] & 0x02) > 0) items.Add(1, Res2Str("fan1"));
            if ((data[startPos + 1] & 0x04) > 0) items.Add(2, Res2Str("fan2"));
            if ((data[startPos + 1] & 0x08) > 0) items.Add(3, Res2Str("comp"));
            if ((data[startPos + 1] & 0x10) > 0) items.Add(4, "WFS1");
            if ((data[startPos + 1] & 0x20) > 0) items.Add(5, "WFS2");
            if ((data[startPos + 1] & 0x40) > 0) items.Add(6, "NPR");
            if ((data[startPos + 1] & 0x80) > 0) items.Add(7, Res2Str("cold_water_outlet_low_temp"));
            if ((data[startPos + 0] & 0x01) > 0) items.Add(8, Res2Str("hot_water_outlet_high_temp"));
            if ((data[startPos + 0] & 0x02) > 0) items.Add(9, Res2Str("hot_water_outlet_low_temp"));
            if ((data[startPos + 0] & 0x04) > 0) items.Add(10, Res2Str("cold_water_outlet_high_temp"));
            if ((data[startPos + 0] & 0x08) > 0) items.Add(11, Res2Str("defrost_unstable"));
            if ((data[startPos + 0] & 0x20) > 0) items.Add(12, Res2Str("oa_inhale_temp_diff"));
            if ((data[startPos + 0] & 0x80) > 0) items.Add(14, Res2Str("hp"));

            // Key 13 is read from register 237 instead of 298, which is why the last bit of 298
            // above was given key 14.
            startPos = Util.CalAddress.mGetConverterAddressPos( 237);
            if ((data[startPos + 1] & 0x01) > 0) items.Add(13, Res2Str("discharge_high_temp"));

            // Register 299 supplies low pressure, emergency high pressure and freeze (keys 15–17),
            // plus key 38, the highest key, from bit 3.
            startPos = Util.CalAddress.mGetConverterAddressPos( 299);
            if ((data[startPos + 1] & 0x01) > 0) items.Add(15, Res2Str("lp"));
            if ((data[startPos + 1] & 0x02) > 0) items.Add(16, Res2Str("emergency_hp"));
            if ((data[startPos + 1] & 0x04) > 0) items.Add(17, Res2Str("freeze"));
            if ((data[startPos + 1] & 0x08) > 0) items.Add(38, "OCS");

            // In register 300 the low byte maps to AI1–AI8 (keys 18–25) and the high byte to
            // MC-8NT ports 1–8 (keys 26–33). These entries use fixed text, not resources.
            startPos = Util.CalAddress.mGetConverterAddressPos( 300);
            if ((data[startPos + 1] & 0x01) > 0) items.Add(18, "AI1");
            if ((data[startPos + 1] & 0x02) > 0) items.Add(19, "AI2");
            if ((data[startPos + 1] & 0x04) > 0) items.Add(20, "AI3");
            if ((data[startPos + 1] & 0x08) > 0) items.Add(21, "AI4");
            if ((data[startPos + 1] & 0x10) > 0) items.Add(22, "AI5");
            if ((data[startPos + 1] & 0x20) > 0) items.Add(23, "AI6");
            if ((data[startPos + 1] & 0x40) > 0) items.Add(24, "AI7");
            if ((data[startPos + 1] & 0x80) > 0) items.Add(25, "AI8");
            if ((data[startPos + 0] & 0x01) > 0) items.Add(26, "MC-8NT Port1");
            if ((data[startPos + 0] & 0x02) > 0) items.Add(27, "MC-8NT Port2");
            if ((data[startPos + 0] & 0x04) > 0) items.Add(28, "MC-8NT Port3");
            if ((data[startPos + 0] & 0x08) > 0) items.Add(29, "MC-8NT Port4");
            if ((data[startPos + 0] & 0x10) > 0) items.Add(30, "MC-8NT Port5");
            if ((data[startPos + 0] & 0x20) > 0) items.Add(31, "MC-8NT Port6");
            if ((data[startPos + 0] & 0x40) > 0) items.Add(32, "MC-8NT Port7");
            if ((data[startPos + 0] & 0x80) > 0) items.Add(33, "MC-8NT Port8");

            // Register 301 supplies sensor and communication faults as keys 34–37. Key 36 uses
            // fixed text instead of a resource.
            startPos = Util.CalAddress.mGetConverterAddressPos( 301);
            if ((data[startPos + 1] & 0x01) > 0) items.Add(34, Res2Str("hp_sensor"));
            if ((data[startPos + 1] & 0x02) > 0) items.Add(35, Res2Str("lp_sensor"));
            if ((data[startPos + 1] & 0x04) > 0) items.Add(36, "SPG-FC 통신");
            if ((data[startPos + 1] & 0x08) > 0) items.Add(37, Res2Str("mc8nt_comm") );

            // Count() here is the LINQ extension method and returns the same number as
            // items.Count.
            return items.Count();
        }

        /// <summary>
        /// The running state is bit 0 of register 297, which is the same bit RunControl writes. The
        /// controller argument is not used.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int startPos = Util.CalAddress.mGetConverterAddressPos( 297);
            if ((data[startPos + 1] & 0x01) > 0) return true;
            else return false;
        }

        /// <summary>
        /// Reports a warning when any of the eight bytes starting at register 298's position is
        /// non-zero. If registers are laid out two bytes each back to back, these bytes cover
        /// registers 298–301. Any set bit counts, including bits that CheckWarningData gives no
        /// entry, while register 237 takes no part here.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int startPos = Util.CalAddress.mGetConverterAddressPos( 298);
            if (data[startPos + 0] > 0 || data[startPos + 1] > 0 || data[startPos + 2] > 0 || data[startPos + 3] > 0
                || data[startPos + 4] > 0 || data[startPos + 5] > 0 || data[startPos + 6] > 0 || data[startPos + 7] > 0)
                return true;
            else return false;
        }

        /// <summary>
        /// Adds one sample to each trend slot from controller.recent_data. In every slot the index
        /// read is the trend address minus 200: slot 0 reads index 13 for address 213, slot 8 reads
        /// index 29 for 229, and slot 11 reads index 38 for 238. The slot order here is the order
        /// in which SummaryTrendData reads the slots back, so the two methods must change together.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double value;
            int index = 0;
            // Slots 0–7 are gated by bits 0–7 of recent_data[134]. When a bit is clear the slot is
            // cleared instead of sampled, so SummaryTrendData sees a count of 0 and reports
            // nothing for that address. Raw values are in tenths, so a raw 253 is stored as 25.3.
            if ((controller.recent_data[134] & 0x01) > 0)
            {
                value = controller.recent_data[13] * 0.1;
                controller.loggingDataForStatus[index].AddValue(value);
            }
            else controller.loggingDataForStatus[index].Clear();
            index++;
            if ((controller.recent_data[134] & 0x02) > 0)
            {
                value = controller.recent_data[14] * 0.1;
                controller.loggingDataForStatus[index].AddValue( value);
            }
            else controller.loggingDataForStatus[index].Clear();
            index++;
            if ((controller.recent_data[134] & 0x04) > 0)
            {
                value = controller.recent_data[15] * 0.1;
                controller.loggingDataForStatus[index].AddValue( value);
            }
            else controller.loggingDataForStatus[index].Clear();
            index++;
            if ((controller.recent_data[134] & 0x08) > 0)
            {
                value = controller.recent_data[16] * 0.1;
                controller.loggingDataForStatus[index].AddValue( value);
            }
            else controller.loggingDataForStatus[index].Clear();
            index++;
            if ((controller.recent_data[134] & 0x10) > 0)
            {
                value = controller.recent_data[17] * 0.1;
                controller.loggingDataForStatus[index].AddValue( value);
            }
            else controller.loggingDataForStatus[index].Clear();
            index++;
            if ((controller.recent_data[134] & 0x20) > 0)
            {
                value = controller.recent_data[18] * 0.1;
                controller.loggingDataForStatus[index].AddValue( value);
            }
            else controller.loggingDataForStatus[index].Clear();
            index++;
            if ((controller.recent_data[134] & 0x40) > 0)
            {
                value = controller.recent_data[19] * 0.1;
                controller.loggingDataForStatus[index].AddValue( value);
            }
            else controller.loggingDataForStatus[index].Clear();
            index++;
            if ((controller.recent_data[134] & 0x80) > 0)
            {
                value = controller.recent_data[20] * 0.1;
                controller.loggingDataForStatus[index].AddValue( value);
            }
            else controller.loggingDataForStatus[index].Clear();
            index++;
            // Slots 8–10 take their enable bits from bits 0–2 of recent_data[235] and read
            // recent_data[29] to [31].
            if ((controller.recent_data[235] & 0x1) > 0)
            {
                value = controller.recent_data[29] * 0.1;
                controller.loggingDataForStatus[index].AddValue( value);
            }
            else controller.loggingDataForStatus[index].Clear();
            index++;
            if ((controller.recent_data[235] & 0x2) > 0)
            {
                value = controller.recent_data[30] * 0.1;
                controller.loggingDataForStatus[index].AddValue( value);
            }
            else controller.loggingDataForStatus[index].Clear();
            index++;
            if ((controller.recent_data[235] & 0x4) > 0)
            {
                value = controller.recent_data[31] * 0.1;
                controller.loggingDataForStatus[index].AddValue( value);
            }
            else controller.loggingDataForStatus[index].Clear();
            index++;
            // Slots 11–13 have no enable bit and are sampled on every call. Unlike the slots
            // above, these values are rounded to one decimal before they are stored.
            value = Math.Round( controller.recent_data[38] * 0.1, 1);
            controller.loggingDataForStatus[index].AddValue( value);
            index++;
            value = Math.Round( controller.recent_data[39] * 0.1, 1);
            controller.loggingDataForStatus[index].AddValue( value);
            index++;
            value = Math.Round( controller.recent_data[40] * 0.1, 1);
            controller.loggingDataForStatus[index].AddValue( value);
        }

        /// <summary>
        /// Reduces each of the 14 slots filled by TrendDataLogging to one trend item holding max,
        /// average and min, each rounded to one decimal. The item is filed under the address that
        /// slot was sampled from. Empty slots add nothing, so the result can hold fewer than 14
        /// items. For example, samples 25.0, 25.3 and 25.3 give sum 75.6 and count 3, so avg is
        /// 25.2, max is 25.3 and min is 25.0.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            Common.TrendLogItems items = new Common.TrendLogItems( controller);

            int index = 0;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round( max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round( min, 1);
                // The count > 0 test above guards this division. The cast to double keeps the mean
                // fractional.
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round( avg, 1);
                items.AddTrendItem( (UInt16)213, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((UInt16)214, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((UInt16)215, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((UInt16)216, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((UInt16)217, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((UInt16)218, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((UInt16)219, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((UInt16)220, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((UInt16)229, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((UInt16)230, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((UInt16)231, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((UInt16)238, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((UInt16)239, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem((UInt16)240, max, avg, min, 0, false);
            }
            // The buffer is cleared and first_data_logging_time is restarted only after every item
            // has been built. Moving these two steps earlier would summarize slots that had
            // already been cleared.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        /// <summary>
        /// Writes one controller's block into the daily sheet at datum, then advances datum by 13,
        /// the number of exported trend items. On any exception it returns false and leaves datum
        /// unchanged, because the increment comes after both drawing calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 13;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the trend columns for Excel export as 13 items. It leaves out address 238,
        /// which the trend list and the print layout include. Only the first ten items set
        /// horizontalWidth.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup( controller.Name,
                new Common.ExcelDraw.ExcelTrenditems("AI1", (UInt16)213) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("AI2",  (UInt16)214) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("AI3",  (UInt16)215) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("AI4",  (UInt16)216) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("AI5",  (UInt16)217) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("AI6" , (UInt16)218) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("AI7",  (UInt16)219) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("AI8" , (UInt16)220) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("MC8NT1", (UInt16)229) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("MC8NT2", (UInt16)230) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("MC8NT3", (UInt16)231),
                new Common.ExcelDraw.ExcelTrenditems("HP", (UInt16)239),
                new Common.ExcelDraw.ExcelTrenditems("LP", (UInt16)240));
            return group;
        }

        /// <summary>
        /// Draws the frame for one controller block; a null worksheet returns without drawing.
        /// EPPlus GetAddress takes rows before columns, so datum is used here as a column index.
        /// The block therefore runs across columns datum to datum+12, one per trend item, and down
        /// from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int column, row;
            string address = string.Empty;

            // rowDepth is the offset of the last of the 13 columns, so datum+12 is inclusive.
            int rowDepth = 12;
            row = datum + rowDepth;
            // Row 4 is merged across the whole block and holds the controller name.
            address = OfficeOpenXml.ExcelCellBase.GetAddress( 4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            // Each heading receives the next value from datum to datum+12, in the same order in
            // which ExcelPrintDataForDaily writes the values.
            ExcelDrawTrendItem(ws, row++, "AI1", ref excelCellColor3);
            ExcelDrawTrendItem(ws, row++, "AI2", ref excelCellColor4);
            ExcelDrawTrendItem(ws, row++, "AI3", ref excelCellColor3);
            ExcelDrawTrendItem(ws, row++, "AI4", ref excelCellColor4);
            ExcelDrawTrendItem(ws, row++, "AI5", ref excelCellColor3);
            ExcelDrawTrendItem(ws, row++, "AI6", ref excelCellColor4);
            ExcelDrawTrendItem(ws, row++, "AI7", ref excelCellColor3);
            ExcelDrawTrendItem(ws, row++, "AI8", ref excelCellColor4);
            ExcelDrawTrendItem(ws, row++, "MC8NT1", ref excelCellColor3);
            ExcelDrawTrendItem(ws, row++, "MC8NT2", ref excelCellColor4);
            ExcelDrawTrendItem(ws, row++, "MC8NT3", ref excelCellColor3);
            ExcelDrawTrendItem(ws, row++, "HP", ref excelCellColor3);
            ExcelDrawTrendItem(ws, row++, "LP", ref excelCellColor4);

            row = datum + rowDepth;
            // Draws a thin border around the whole block, from row 4 down to the last record row,
            // 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress( 4, datum), OfficeOpenXml.ExcelCellBase.GetAddress( 4, row),
                OfficeOpenXml.ExcelCellBase.GetAddress( 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress( 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);

            row = datum + rowDepth;
            // Row 5 gets top and bottom lines and row 6 gets a bottom line across the block. These
            // separate the headings from the records, which start at row 7.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum;
            row += rowDepth;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 1;
            // Every second column (datum+1, datum+3, up to datum+11) gets left and right lines
            // from row 5 down. Together with the outer border, this draws a line between every two
            // neighbouring columns.
            for (row = datum + 1; row < datum + rowDepth; row += 2)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }

            // Converting to char and back to int leaves the number unchanged, so column is
            // datum+12, the block's last column.
            column = System.Convert.ToChar(datum + rowDepth);
            // Draws dotted lines under record rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            // The last record row is left to the solid outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, column);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the logged values for the 13 exported addresses into successive positions
        /// starting at datum, in the heading order of ExcelBaseLayoutForDaily. A null worksheet or
        /// a null log dictionary returns without writing anything.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum,
            Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            int column, row;
            string address = string.Empty;

            row = datum;
            ExcelPrintLogValues(ws, logValues, (UInt16)213, row++);
            ExcelPrintLogValues(ws, logValues, (UInt16)214, row++);
            ExcelPrintLogValues(ws, logValues, (UInt16)215, row++);
            ExcelPrintLogValues(ws, logValues, (UInt16)216, row++);
            ExcelPrintLogValues(ws, logValues, (UInt16)217, row++);
            ExcelPrintLogValues(ws, logValues, (UInt16)218, row++);
            ExcelPrintLogValues(ws, logValues, (UInt16)219, row++);
            ExcelPrintLogValues(ws, logValues, (UInt16)220, row++);
            ExcelPrintLogValues(ws, logValues, (UInt16)229, row++);
            ExcelPrintLogValues(ws, logValues, (UInt16)230, row++);
            ExcelPrintLogValues(ws, logValues, (UInt16)231, row++);
            ExcelPrintLogValues(ws, logValues, (UInt16)239, row++);
            ExcelPrintLogValues(ws, logValues, (UInt16)240, row++);
        }

        /// <summary>
        /// Fills items with 14 trend names and returns 14, or returns -1 for a null list. Index i
        /// here must name the address that GetTrendDataItemAddress returns for i; for example,
        /// index 11, the superheat_degree text, pairs with 238.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;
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
            items.Add(Res2Str("superheat_degree"));
            items.Add("HP");
            items.Add("LP");
            return items.Count();
        }
        //item 갯수와 같은 순서로 동일한 trend type을 제공해 주어야 한다. 0xffff를 반환하면 trend data가 없는 것으로 처리한다.
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // Starts at 0xFFFF so that any index outside 0–13 falls through to that value.
            UInt16 retAddr = 0xFFFF;
            if (index == 0) retAddr = 213;
            else if (index == 1) retAddr = 214;
            else if (index == 2) retAddr = 215;
            else if (index == 3) retAddr = 216;
            else if (index == 4) retAddr = 217;
            else if (index == 5) retAddr = 218;
            else if (index == 6) retAddr = 219;
            else if (index == 7) retAddr = 220;
            else if (index == 8) retAddr = 229;
            else if (index == 9) retAddr = 230;
            else if (index == 10) retAddr = 231;
            else if (index == 11) retAddr = 238;
            else if (index == 12) retAddr = 239;
            else if (index == 13) retAddr = 240; 
            return retAddr;
        }

        /// <summary>
        /// This is the number of read requests GetPollingData can build, for indexes 0 to 2.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 3;
        }

        /// <summary>
        /// Builds the 8-byte read request for polling step index, laid out as a Modbus RTU
        /// read-holding-registers frame. The frame holds the station id, function 3, the start
        /// address and the register count (each high byte first), then a CRC of the first six
        /// bytes. The three requests read 90 registers from 200, 100 from 290 and 81 from 390,
        /// which covers 200–289, 290–389 and 390–470 back to back. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 addr;

            byte[] tempBytes = null;

            if (index == 0)
            {
                byte[] retBytes = new byte[8];
                retBytes[0] = id;
                retBytes[1] = 3;
                addr = 0;
                addr = (ushort)200;
                // BitConverter returns bytes in platform order, which is little-endian on common
                // platforms, so tempBytes[1] is the high byte and is written first.
                tempBytes = BitConverter.GetBytes(addr);
                retBytes[2] = tempBytes[1];
                retBytes[3] = tempBytes[0];
                addr = (ushort)90;
                tempBytes = BitConverter.GetBytes(addr);
                retBytes[4] = tempBytes[1];
                retBytes[5] = tempBytes[0];
                // The CRC covers bytes 0–5 only. Its two bytes are written tempBytes[1] first, in
                // the same way as the fields above.
                addr = Util.CRC.GetCRC16(retBytes, 6);
                tempBytes = BitConverter.GetBytes(addr);
                retBytes[6] = tempBytes[1];
                retBytes[7] = tempBytes[0];
                return retBytes;
            }
            else if (index == 1)
            {
                byte[] retBytes = new byte[8];
                retBytes[0] = id;
                retBytes[1] = 3;
                addr = 0;
                addr = (ushort)290;
                tempBytes = BitConverter.GetBytes(addr);
                retBytes[2] = tempBytes[1];
                retBytes[3] = tempBytes[0];
                addr = (ushort)100;
                tempBytes = BitConverter.GetBytes(addr);
                retBytes[4] = tempBytes[1];
                retBytes[5] = tempBytes[0];
                addr = Util.CRC.GetCRC16(retBytes, 6);
                tempBytes = BitConverter.GetBytes(addr);
                retBytes[6] = tempBytes[1];
                retBytes[7] = tempBytes[0];
                return retBytes;
            }
            else if (index == 2)
            {
                byte[] retBytes = new byte[8];
                retBytes[0] = id;
                retBytes[1] = 3;
                addr = 0;
                addr = (ushort)390;
                tempBytes = BitConverter.GetBytes(addr);
                retBytes[2] = tempBytes[1];
                retBytes[3] = tempBytes[0];
                addr = (ushort)81;
                tempBytes = BitConverter.GetBytes(addr);
                retBytes[4] = tempBytes[1];
                retBytes[5] = tempBytes[0];
                addr = Util.CRC.GetCRC16(retBytes, 6);
                tempBytes = BitConverter.GetBytes(addr);
                retBytes[6] = tempBytes[1];
                retBytes[7] = tempBytes[0];
                return retBytes;
            }
            return null;
        }

        /// <summary>
        /// Collects the replies to the three GetPollingData requests into the controller's buffer,
        /// using DataBufferingCount to tell which reply is expected. Each expected length is 3
        /// header bytes plus two bytes per register plus 2 CRC bytes: 3+90*2+2 = 185, 3+100*2+2 =
        /// 205 and 3+81*2+2 = 167. A reply of the wrong length calls ClearDataBuffer. Only
        /// acceptance of the third reply returns true.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is passed from offset 0 with its 3 header bytes, with length - 2
                // = 183, which drops the 2 CRC bytes.
                if (length == 185)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 1)
            {
                if (length == 205)
                {
                    // The second reply is passed from offset 3 with length - 5 = 200, which skips
                    // the header and the CRC.
                    controller.BufferingData(packet, 3, length - 5);
                }
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 167)
                {                     
                    // The third reply is passed from offset 3 with length - 3 = 164.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }

        /// <summary>
        /// The value 700 equals the 14 print columns of 50 units each that PrintLogData draws.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 700;
        }

        /// <summary>
        /// Prints one controller's log page. It draws a name row 30 high across the page width
        /// starting at y 70, then a heading row 40 high with 14 columns 50 wide, then one column of
        /// values under each heading. The addresses follow the trend list order, including 238
        /// under the superheat heading, so the headings and the PrintLogDataItem calls must stay
        /// paired.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int toffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, toffset, pageWidth, 30, mSFAlignmentCenter);
            toffset += 30;

            DrawTextWithRect( "AI1", g, mNormalFont, leftOffset, toffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset+50, toffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 100, toffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 150, toffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI5", g, mNormalFont, leftOffset + 200, toffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI6", g, mNormalFont, leftOffset + 250, toffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI7", g, mNormalFont, leftOffset + 300, toffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI8", g, mNormalFont, leftOffset + 350, toffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT1", g, mNormalFont, leftOffset + 400, toffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT2", g, mNormalFont, leftOffset + 450, toffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT3", g, mNormalFont, leftOffset + 500, toffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("superheat_degree"), g, mNormalFont, leftOffset + 550, toffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("HP", g, mNormalFont, leftOffset + 600, toffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("LP", g, mNormalFont, leftOffset + 650, toffset, 50, 40, mSFAlignmentCenter);
            toffset += 40;
            int y = toffset;
            // After each column, leftOffset moves right by 50 so that each value column sits under
            // its heading at leftOffset, leftOffset+50 and so on.
            PrintLogDataItem(g, 213, logValues, leftOffset, toffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 214, logValues, leftOffset, toffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 215, logValues, leftOffset, toffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 216, logValues, leftOffset, toffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 217, logValues, leftOffset, toffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 218, logValues, leftOffset, toffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 219, logValues, leftOffset, toffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 220, logValues, leftOffset, toffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 229, logValues, leftOffset, toffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 230, logValues, leftOffset, toffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, toffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 238, logValues, leftOffset, toffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 239, logValues, leftOffset, toffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 240, logValues, leftOffset, toffset, false, PageNo);
            leftOffset += 50;
        }

        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers receive a view that
            // is ready to use.
            XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_ESSHPDDC478HEATTANKV104(controller);
            detailView.InitializeUI();
            return detailView;
        }

        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Creates a list entry with the converter id, controller id and name, with every value
            // text empty and every flag false. UpdateUIForControllerItem fills these in on each
            // reply.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, "", "", "",
                "", "", "", "", "",
                0, false, false, false, false);
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            // Resets the entry's values when the controller did not answer. The controller
            // argument is not used.
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Chooses which four values the list entry shows, based on the operating mode in register
        /// 441 and the enable bits in registers 334 (bits 0–7) and 435 (bits 0–2). It then copies
        /// the run, warning and connection state from controller and the defrost state from
        /// register 297. Temperatures are signed tenths, so a raw -53 shows as "-5.3℃".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] address = new byte[2];
            Int16 temper;
            // Register 334 is 200 + 134 and register 435 is 200 + 235, which match the recent_data
            // indexes from which TrendDataLogging takes its enable bits.
            UInt16 operation1 = Util.CalAddress.mGetConverterAddrToUInt16(packet, 334);
            bool bOperationValue10 = ((operation1 & 0x01) > 0);
            bool bOperationValue11 = ((operation1 >> 1 & 0x01) > 0);
            bool bOperationValue12 = ((operation1 >> 2 & 0x01) > 0);
            bool bOperationValue13 = ((operation1 >> 3 & 0x01) > 0);
            bool bOperationValue20 = ((operation1 >> 4 & 0x01) > 0);
            bool bOperationValue21 = ((operation1 >> 5 & 0x01) > 0);
            bool bOperationValue22 = ((operation1 >> 6 & 0x01) > 0);
            bool bOperationValue23 = ((operation1 >> 7 & 0x01) > 0);

            UInt16 operation2 = Util.CalAddress.mGetConverterAddrToUInt16(packet, 435);
            bool bOperationValue30 = ((operation2 & 0x01) > 0);
            bool bOperationValue31 = ((operation2 >> 1 & 0x01) > 0);
            bool bOperationValue32 = ((operation2 >> 2 & 0x01) > 0);

            UInt16 operationMode = Util.CalAddress.mGetConverterAddrToUInt16(packet, 441);

            // Mode 0 shows the readings at 213, 216, 219 and 220, gated by bits 0, 3, 6 and 7 of
            // register 334. When a bit is clear, only IsShowValue is set to false; the name and
            // text from an earlier reply are left as they were.
            if (operationMode == 0)
            {
                item.IsShowValue1 = bOperationValue10;
                item.IsShowValue2 = bOperationValue13;
                item.IsShowValue3 = bOperationValue22;
                item.IsShowValue4 = bOperationValue23;

                if (bOperationValue10)
                {
                    item.Value1Name = Res2Str("oa_temper");
                    temper = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                    item.Value1Current = string.Format("{0:F1}℃", temper * 0.1);
                }
                if (bOperationValue13)
                {
                    item.Value2Name = "Comp In";
                    temper = Util.CalAddress.mGetConverterAddrToInt16(packet, 216);
                    item.Value2Current = string.Format("{0:F1}℃", temper * 0.1);
                }
                if (bOperationValue22)
                {
                    item.Value3Name = "Water In";
                    temper = Util.CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value3Current = string.Format("{0:F1}℃", temper * 0.1);
                }
                if (bOperationValue23)
                {
                    item.Value4Name = "Water Out";
                    temper = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value4Current = string.Format("{0:F1}℃", temper * 0.1);
                }
            }
            else if (operationMode == 1)
            {
                // Mode 1 shows hot-water in/out at 219 and 220 (bits 6 and 7 of 334) and
                // cold-water in/out at 229 and 230 (bits 0 and 1 of 435).
                item.IsShowValue1 = bOperationValue22;
                item.IsShowValue2 = bOperationValue23;
                item.IsShowValue3 = bOperationValue30;
                item.IsShowValue4 = bOperationValue31;


                if (bOperationValue22)
                {
                    item.Value1Name = string.Format("{0} IN",Res2Str("hot_water"));
                    temper = Util.CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value1Current = string.Format("{0:F1}℃", temper * 0.1);
                }
                if (bOperationValue23)
                {
                    item.Value2Name = string.Format("{0} Out", Res2Str("hot_water"));
                    temper = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value2Current = string.Format("{0:F1}℃", temper * 0.1);
                }
                if (bOperationValue30)
                {
                    item.Value3Name = string.Format("{0} In", Res2Str("cold_water"));
                    temper = Util.CalAddress.mGetConverterAddrToInt16(packet, 229);
                    item.Value3Current = string.Format("{0:F1}℃", temper * 0.1);
                }
                if (bOperationValue31)
                {
                    item.Value4Name = string.Format("{0} Out", Res2Str("cold_water"));
                    temper = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
                    item.Value4Current = string.Format("{0:F1}℃", temper * 0.1);
                }
                
            }
            else
            {
                // Any mode other than 0 or 1 shows heat-source side in/out at 214 and 215 (bits 1
                // and 2 of 334) and load side in/out at 219 and 220 (bits 6 and 7).
                item.IsShowValue1 = bOperationValue11;
                item.IsShowValue2 = bOperationValue12;
                item.IsShowValue3 = bOperationValue22;
                item.IsShowValue4 = bOperationValue23;

                if (bOperationValue11)
                {
                    item.Value1Name = string.Format("{0} IN", Res2Str("heat_source_side"));
                    temper = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
                    item.Value1Current = string.Format("{0:F1}℃", temper * 0.1);
                }
                if (bOperationValue12)
                {
                    item.Value2Name = string.Format("{0} Out", Res2Str("heat_source_side"));
                    temper = Util.CalAddress.mGetConverterAddrToInt16(packet, 215);
                    item.Value2Current = string.Format("{0:F1}℃", temper * 0.1);
                }
                if (bOperationValue22)
                {
                    item.Value3Name = string.Format("{0} In", Res2Str("load_side"));
                    temper = Util.CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value3Current = string.Format("{0:F1}℃", temper * 0.1);
                }
                if (bOperationValue23)
                {
                    item.Value4Name = string.Format("{0} Out", Res2Str("load_side"));
                    temper = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value4Current =  string.Format("{0:F1}℃", temper * 0.1);
                }
            }
            
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            ushort operation3 = Util.CalAddress.mGetConverterAddrToUInt16(packet, 297);

            // Defrost is bit 4 (0x10) of register 297, the same register whose bit 0 holds the run
            // state.
            item.IsDefrosting = (operation3 & 0x10) > 0;

            item.IsConnected = controller.IsConnected;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Changes bit 0x01 of register 297 through XProtocolManager; this is the bit
            // CheckControllerIsRunning reads. The last two strings are supplied for the on and off
            // states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 297, 0x01, bRun, "Run", "Stop");
        }


        #region SET CLOCK
        /// <summary>
        /// Writes the PC's current time through GetFC16Packet as seven registers from address 200:
        /// hour, minute, second, day, month, year minus 2000, and weekday with Sunday as 0. Nothing
        /// is sent if the packet comes back null.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
            DateTime tm = DateTime.Now;

            byte[] setBytes = GetFC16Packet( controller.ID, 200, new int[]{tm.Hour, tm.Minute, tm.Second,
                tm.Day, tm.Month, tm.Year-2000, DayOfWeekToInt( tm.DayOfWeek)}); 

            if (setBytes == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, setBytes, setBytes.Length);
        }

        /// <summary>
        /// Maps DayOfWeek to 0 for Sunday through 6 for Saturday, the same numbers as the enum's
        /// own values. The default branch returns 0 for any value outside the defined days.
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
                default:
                    return 0;
            }
        }
        #endregion
    }
}
