/*
 * Reads and drives one kind of controller over Modbus-style register requests, and turns its
 * register values into setting-change text, alarm lists, trend statistics, Excel blocks and
 * printed pages. A poller asks GetPollingDataCount and GetPollingData for three read requests.
 * CheckRecvData then collects the three replies into the controller's buffer and returns true only
 * when the third one is accepted. The alarm, running and display methods read register words from
 * packets through Util.CalAddress. TrendDataLogging feeds fourteen per-controller accumulators
 * from recent_data, and SummaryTrendData drains them and resets the buffer, so the two work as a
 * pair. The slot order, register list and labels are repeated in several methods and must stay
 * aligned.
 */
using Common;
using Common.ExcelDraw;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller fields of its own. Every method works only from the Controller,
    /// packet, buffer or sheet passed in, plus helpers, fonts and colors inherited from
    /// BaseProcessProtocolData, so one shared instance serves every controller of this type.
    /// </summary>
    class PT_ESSHPDDC478HEATAIRV101 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so a thread that reads a non-null reference also sees the fully
        /// constructed object that another thread assigned.
        /// </summary>
        private static volatile PT_ESSHPDDC478HEATAIRV101 _instance = null;
        /// <summary>
        /// Lock object used only to guard the first creation of the instance.
        /// </summary>
        private static object syncRoot = new object();
        /// <summary>
        /// Returns the shared instance and creates it on first use with double-checked locking.
        /// </summary>
        public static PT_ESSHPDDC478HEATAIRV101 Instance()
        {
            // This first check skips the lock on every call after the instance exists.
            if (_instance == null)
            {
                // Only threads that saw null reach this point, and they take turns here.
                lock (syncRoot)
                {
                    // The second check inside the lock stops a thread that waited on the lock from
                    // building a second instance after another thread has already built one.
                    if (_instance == null)
                        _instance = new PT_ESSHPDDC478HEATAIRV101();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the history text for a write to one setting register: the item name, the
        /// localized word for changed, and then either a localized state name or the raw value with
        /// its unit. The address picks the pattern. An address not listed, or an enumerated value
        /// outside its listed states, leaves the empty string, and the caller receives that as-is.
        /// The controller argument is not read.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty unless a case below assigns it.
            string controllingString = string.Empty;

            switch (address)
            {
                // Three-state selector. 0, 1 and 2 each map to their own resource key. For
                // example, value 1 gives the item name, the changed text, a colon and the text for
                // the hot_water key. Any other value, 3 included, leaves the result empty.
                case 302:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cold_water"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hot_water"));
                    else if(value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("Hybrid"));
                    break;
                // Seven-state selector covering values 0 to 6, each with its own resource key in
                // the order listed. A value such as 7 or 2.5 matches nothing and returns empty.
                case 270:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ready"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wait"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("delay_before_execution"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("under_equal_pressure"));
                    else if (value == 4)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rest"));
                    else if (value == 5)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("purging"));
                    else if (value == 6)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("delay_after_close"));
                    break;
                // Plain numeric settings. The value is printed with no sentinel check, so zero and
                // negatives appear as numbers.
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
                    // The value and unit are joined with no separator, and string.Format uses the
                    // current culture. So 5.5 with unit ℃ prints as 5.5℃ (or 5,5℃ under a
                    // comma-decimal culture). An empty unit prints the number alone.
                    controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Settings where zero means switched off. Exactly 0 shows the unused text, and any
                // other value, negatives included, is shown as number plus unit.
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
                case 471:
                case 472:
                    // The zero test is an exact double comparison, which 0.0 and -0.0 both pass.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Three-state setting: 0 is unused, and 1 and 2 have their own resource keys. Any
                // other value leaves the result empty.
                case 314:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always2"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;
                // Settings whose off marker is -1.1 instead of zero. Here a value of 0 is printed
                // as a number, not as unused.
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
                    // Exact double equality. Only a value that is the same double as the literal
                    // -1.1 matches. A value computed as -11 * 0.1 is -1.1000000000000001, so it
                    // would be printed as a number.
                    if (value == -1.1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // A single setting whose off marker is -40.1. It is compared exactly, the same way
                // as the -1.1 group.
                case 325:
                    if (value == -40.1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // A single setting whose off marker is -50.1, also compared exactly.
                case 438:
                    if (value == -50.1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            // Empty when no case or listed state matched.
            return controllingString;
        }

        /// <summary>
        /// 경고 정보
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Fills items with one entry per active alarm bit, keyed by a fixed alarm number, and
            // returns how many were added. A null dictionary returns -1 before the packet is
            // touched.
            if (items == null)
                return -1;

            // Cleared first so the result reflects only this packet. Dictionary.Add throws on a
            // repeated key, and every key added below is distinct, so one pass cannot collide with
            // itself.
            items.Clear();
            // pos is the offset of register 298 in data. Each register takes two bytes: the high
            // byte at pos and the low byte at pos + 1, as Modbus sends register data.
            int pos = Util.CalAddress.mGetConverterAddressPos(298);
            // Low-byte bits 0x01 through 0x80 map in order to keys 0 through 7. For example, a low
            // byte of 0x09 with everything else clear adds key 0 (pump) and key 3 (comp), and the
            // method returns 2.
            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("pump"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("fan1"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(2, Res2Str("fan2"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(3, Res2Str("comp"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(4, "WFS1");
            if ((data[pos + 1] & 0x20) > 0) items.Add(5, "WFS2");
            if ((data[pos + 1] & 0x40) > 0) items.Add(6, "NPR");
            if ((data[pos + 1] & 0x80) > 0) items.Add(7, Res2Str("cold_water_outlet_low_temp"));
            // High-byte bits of register 298 start at key 8. Only bits 0x01, 0x02, 0x04, 0x08,
            // 0x20 and 0x80 are read.
            if ((data[pos + 0] & 0x01) > 0) items.Add(8, Res2Str("hot_water_outlet_high_temp"));
            if ((data[pos + 0] & 0x02) > 0) items.Add(9, Res2Str("hot_water_outlet_low_temp"));
            if ((data[pos + 0] & 0x04) > 0) items.Add(10, Res2Str("cold_water_outlet_high_temp"));
            if ((data[pos + 0] & 0x08) > 0) items.Add(11, Res2Str("defrost_unstable"));
            // Bit 0x20 becomes key 12, and bit 0x10 of this byte is not read.
            if ((data[pos + 0] & 0x20) > 0) items.Add(12, Res2Str("oa_inhale_temp_diff"));
            // Bit 0x80 becomes key 14. Key 13 is filled from register 237 just below.
            if ((data[pos + 0] & 0x80) > 0) items.Add(14, Res2Str("hp"));

            // Register 237 contributes only its lowest low-byte bit, as key 13.
            pos = Util.CalAddress.mGetConverterAddressPos(237);
            if ((data[pos + 1] & 0x01) > 0) items.Add(13, Res2Str("discharge_high_temp"));


            // Register 299: low-byte bits 0x01, 0x04, 0x08 and 0x10 become keys 15, 17, 38 and 39.
            // No bit produces key 16.
            pos = Util.CalAddress.mGetConverterAddressPos(299);
            if ((data[pos + 1] & 0x01) > 0) items.Add(15, Res2Str("lp"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(17, Res2Str("freeze"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(38, "OCS");
            if ((data[pos + 1] & 0x10) > 0) items.Add(39, "COMP2");


            // Register 300 maps all sixteen bits one-to-one onto keys 18 to 33. The low byte comes
            // first (AI1 to AI8), then the high byte (MC-8NT ports 1 to 8).
            pos = Util.CalAddress.mGetConverterAddressPos(300);
            if ((data[pos + 1] & 0x01) > 0) items.Add(18, "AI1");
            if ((data[pos + 1] & 0x02) > 0) items.Add(19, "AI2");
            if ((data[pos + 1] & 0x04) > 0) items.Add(20, "AI3");
            if ((data[pos + 1] & 0x08) > 0) items.Add(21, "AI4");
            if ((data[pos + 1] & 0x10) > 0) items.Add(22, "AI5");
            if ((data[pos + 1] & 0x20) > 0) items.Add(23, "AI6");
            if ((data[pos + 1] & 0x40) > 0) items.Add(24, "AI7");
            if ((data[pos + 1] & 0x80) > 0) items.Add(25, "AI8");
            if ((data[pos + 0] & 0x01) > 0) items.Add(26, "MC-8NT Port1");
            if ((data[pos + 0] & 0x02) > 0) items.Add(27, "MC-8NT Port2");
            if ((data[pos + 0] & 0x04) > 0) items.Add(28, "MC-8NT Port3");
            if ((data[pos + 0] & 0x08) > 0) items.Add(29, "MC-8NT Port4");
            if ((data[pos + 0] & 0x10) > 0) items.Add(30, "MC-8NT Port5");
            if ((data[pos + 0] & 0x20) > 0) items.Add(31, "MC-8NT Port6");
            if ((data[pos + 0] & 0x40) > 0) items.Add(32, "MC-8NT Port7");
            if ((data[pos + 0] & 0x80) > 0) items.Add(33, "MC-8NT Port8");

            // Register 301: the four lowest low-byte bits become keys 34 to 37.
            pos = Util.CalAddress.mGetConverterAddressPos(301);
            if ((data[pos + 1] & 0x01) > 0) items.Add(34, Res2Str("hp_sensor"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(35, Res2Str("lp_sensor"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(36, "SPG-FC 통신");
            if ((data[pos + 1] & 0x08) > 0) items.Add(37, Res2Str("mc8nt_comm"));


            // Equal to items.Count, because the predicate accepts every entry. With no bits set
            // the result is 0.
            return items.Where(x => true).Count();
        }

        /// <summary>
        /// 운전 여부
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is judged from register 297 alone.
            int pos = Util.CalAddress.mGetConverterAddressPos(297);      //운전상태  
            // Only bit 0x01 of the low byte counts. Other bits of the word are ignored here, such
            // as the 0x10 bit that UpdateUIForControllerItem reads as defrost.
            if ((data[pos + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 경보 여부
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // True as soon as any alarm bit of register 298 is set. The bits tested here are
            // exactly the bits of 298 that CheckWarningData turns into entries.
            int pos = Util.CalAddress.mGetConverterAddressPos(298);      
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
            // Reached only when every tested bit of 298 is clear. It checks the same four bits of
            // 299 that CheckWarningData reads.
            pos = Util.CalAddress.mGetConverterAddressPos(299);
            if ((data[pos + 1] & 0x01) > 0 ||
                (data[pos + 1] & 0x04) > 0 ||
                (data[pos + 1] & 0x08) > 0 ||
                (data[pos + 1] & 0x10) > 0)
                return true;
            // Registers 237, 300 and 301 are not consulted, so an entry CheckWarningData builds
            // from them does not by itself make this return true.
            return false;
        }
        /// <summary>
        /// 추세 로깅
        /// </summary>
        /// <param name="controller"></param>

        public void TrendDataLogging(Controller controller)
        {
            // Appends one sample per trend slot from controller.recent_data. Slots 0 to 10 are
            // gated by enable bits, and slots 11 to 13 are sampled on every call. The slot order
            // must match SummaryTrendData, GetTrendDataItems and GetTrendDataItemAddress.
            double value;
            // logIndex walks loggingDataForStatus from 0 to 13, advancing once after each slot.
            int logIndex = 0;

            // 0 : AI1
            if ((controller.recent_data[134] & 0x01) > 0)
            {
                // The raw reading is scaled by 0.1, so a stored 253 is logged as about 25.3. No
                // rounding is applied to slots 0 to 10.
                value = controller.recent_data[13] * 0.1;
                // Fed only while bit 0x01 of recent_data[134] is set. When the bit is off, the
                // else branch clears the slot instead, and SummaryTrendData then judges the slot
                // by its count.
                controller.loggingDataForStatus[logIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logIndex].Clear();
            // Advanced whether or not a sample was added, so a disabled channel keeps its slot
            // index and later slots do not shift.
            logIndex++;

            // 1 : AI2
            if ((controller.recent_data[134] & 0x02) > 0)
            {
                // The same pattern for AI2: enable bit 0x02 and value index 14. Each later AI slot
                // moves one bit left and one index up, ending at bit 0x80 and index 20 for AI8.
                value = controller.recent_data[14] * 0.1;
                controller.loggingDataForStatus[logIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logIndex].Clear();
            logIndex++;

            // 2 : AI3
            if ((controller.recent_data[134] & 0x04) > 0)
            {
                value = controller.recent_data[15] * 0.1;
                controller.loggingDataForStatus[logIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logIndex].Clear();
            logIndex++;

            // 3 : AI4
            if ((controller.recent_data[134] & 0x08) > 0)
            {
                value = controller.recent_data[16] * 0.1;
                controller.loggingDataForStatus[logIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logIndex].Clear();
            logIndex++;

            // 4 : AI5
            if ((controller.recent_data[134] & 0x10) > 0)
            {
                value = controller.recent_data[17] * 0.1;
                controller.loggingDataForStatus[logIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logIndex].Clear();
            logIndex++;

            // 5 : AI6
            if ((controller.recent_data[134] & 0x20) > 0)
            {
                value = controller.recent_data[18] * 0.1;
                controller.loggingDataForStatus[logIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logIndex].Clear();
            logIndex++;

            // 6 : AI7
            if ((controller.recent_data[134] & 0x40) > 0)
            {
                value = controller.recent_data[19] * 0.1;
                controller.loggingDataForStatus[logIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logIndex].Clear();
            logIndex++;

            // 7 : AI8
            if ((controller.recent_data[134] & 0x80) > 0)
            {
                value = controller.recent_data[20] * 0.1;
                controller.loggingDataForStatus[logIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logIndex].Clear();
            logIndex++;

            // 8 : MC8NT1
            if ((controller.recent_data[235] & 0x01) > 0)
            {
                // Slots 8 to 10 use a second enable byte, recent_data[235], with bits 0x01 to
                // 0x04, and take their values from indices 29, 30 and 31.
                value = controller.recent_data[29] * 0.1;
                controller.loggingDataForStatus[logIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logIndex].Clear();
            logIndex++;

            // 9 : MC8NT2
            if ((controller.recent_data[235] & 0x02) > 0)
            {
                value = controller.recent_data[30] * 0.1;
                controller.loggingDataForStatus[logIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logIndex].Clear();
            logIndex++;

            // 10 : MC8NT3
            if ((controller.recent_data[235] & 0x04) > 0)
            {
                value = controller.recent_data[31] * 0.1;
                controller.loggingDataForStatus[logIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[logIndex].Clear();
            logIndex++;

            // Slots 11 to 13 read indices 38, 39 and 40 with no enable check, so they get a sample
            // on every call. Each value is rounded to one decimal before it is added.
            value = Math.Round(controller.recent_data[38] * 0.1, 1);
            controller.loggingDataForStatus[logIndex].AddValue(value, true);
            logIndex++;

            value = Math.Round(controller.recent_data[39] * 0.1, 1);
            controller.loggingDataForStatus[logIndex].AddValue(value, true);
            logIndex++;

            value = Math.Round(controller.recent_data[40] * 0.1, 1);
            // Nothing is advanced after the last slot, so exactly fourteen slots (0 to 13) are
            // used.
            controller.loggingDataForStatus[logIndex].AddValue(value, true);

        }

        /// <summary>
        /// Turns each non-empty trend slot into one item of max, average and min keyed by a
        /// register address, then resets the accumulators and restarts the logging window. It must
        /// follow the TrendDataLogging calls whose samples it summarizes, because it resets them at
        /// the end.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Reused across slots. Each slot that passes its count check overwrites all three
            // before use, so no value carries over from an earlier slot.
            double max = 0;
            double min = 0;
            double avg = 0;
            // The result starts empty and grows only by slots that hold samples.
            TrendLogItems trendLogItems = new TrendLogItems(controller);


            int logIndex = 0;
            // Slots with no samples are skipped, so the result holds fewer than fourteen items
            // when channels were disabled. The same check keeps the average from dividing by zero.
            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                // Max and min are rounded to one decimal with Math.Round, which rounds an exact
                // midpoint to the even digit by default.
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);

                // The average is sum over count, rounded to one decimal. For example, a sum of
                // 75.5 over 3 samples gives 25.1666… and is stored as 25.2.
                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);

                // Argument order is max, avg, min. Slot 0 is keyed as register 213.
                trendLogItems.AddTrendItem(213, max, avg, min);
            }
            // Each later block repeats the same steps for the next slot. The addresses run 213 to
            // 220, 229, 230, 231, 238, 239 and 240, matching GetTrendDataItemAddress index for
            // index.
            logIndex++;

            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(214, max, avg, min);
            }
            logIndex++;

            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(215, max, avg, min);
            }
            logIndex++;

            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(216, max, avg, min);
            }
            logIndex++;

            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(217, max, avg, min);
            }
            logIndex++;

            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(218, max, avg, min);
            }
            logIndex++;

            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(219, max, avg, min);
            }
            logIndex++;

            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(220, max, avg, min);
            }
            logIndex++;

            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);

                // Slot 8 is keyed 229, not 221: the three MC8NT channels use their own run of
                // registers.
                trendLogItems.AddTrendItem(229, max, avg, min);
            }
            logIndex++;

            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(230, max, avg, min);
            }
            logIndex++;

            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(231, max, avg, min);
            }
            logIndex++;

            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);

                // Slot 11, which GetTrendDataItems labels as superheat, is keyed 238.
                trendLogItems.AddTrendItem(238, max, avg, min);
            }
            logIndex++;

            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(239, max, avg, min);
            }
            logIndex++;

            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(240, max, avg, min);
            }
            
            // Runs only after every slot has been read, because it resets the values summarized
            // above.
            controller.ClearLoggingBuffer();
            // Marks the start of the next accumulation window at the moment of summarizing.
            controller.first_data_logging_time = DateTime.Now;

            // The caller owns the returned items. The controller keeps only the freshly reset
            // buffer.
            return trendLogItems;
        }

        /// <summary>
        /// Excel export
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Writes one controller's block at datum and, on success, moves datum past it so the
            // next controller's block follows.
            try
            {
                // The frame and labels are drawn first, then the values, both at the same datum.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Advances by 13 positions, one per item the two helpers draw. It is skipped when
                // either helper throws, so datum moves only after a full write.
                datum += 13;
            }
            catch
            {
                // Any exception is swallowed and reported as false. Cells written before the
                // failure stay in the sheet.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns as label, register address and optional width. Its thirteen
        /// entries match the registers ExcelPrintDataForDaily writes and leave out 238, which the
        /// trend summary and the printed page both include.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The last three entries set no horizontalWidth, so they keep whatever default
            // ExcelTrenditems gives them.
            ExcelTrendGroup controllerGroup = new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems[]{
                new ExcelTrenditems("AI1", 213) { horizontalWidth = 10.0 },
                new ExcelTrenditems("AI2", 214) { horizontalWidth = 10.0 },
                new ExcelTrenditems("AI3", 215) { horizontalWidth = 10.0 },
                new ExcelTrenditems("AI4", 216) { horizontalWidth = 10.0 },
                new ExcelTrenditems("AI5", 217) { horizontalWidth = 10.0 },
                new ExcelTrenditems("AI6", 218) { horizontalWidth = 10.0 },
                new ExcelTrenditems("AI7", 219) { horizontalWidth = 10.0 },
                new ExcelTrenditems("AI8", 220) { horizontalWidth = 10.0 },
                new ExcelTrenditems("MC8NT1", 229) { horizontalWidth = 10.0 },
                new ExcelTrenditems("MC8NT2", 230) { horizontalWidth = 10.0 },
                new ExcelTrenditems("MC8NT3", 231), 
                new ExcelTrenditems("HP", 239), 
                new ExcelTrenditems("LP", 240)});

            return controllerGroup;
        }

        /// <summary>
        /// Draws the fixed frame for one controller's block. EPPlus GetAddress takes the row before
        /// the column, so datum acts here as a column index, and the block spans positions datum to
        /// datum + 12 across the rows named below.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null sheet draws nothing and raises no error.
            if (ws == null)
                return;

            int endRow;
            string address = String.Empty;

            // Thirteen items occupy offsets 0 to 12 from datum, so datum + rowCount is the last of
            // them.
            int rowCount = 12;
            endRow = datum + rowCount;

            // 장비명
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, endRow);
            // The cells of row 4 across the whole block are merged to hold the controller name.
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            // 운전 정보
            endRow = datum;
            // One label per item, drawn at successive positions from datum, alternating the two
            // fill colors from the base class.
            ExcelDrawTrendItem(ws,endRow++, "AI1",ref BaseProcessProtocolData.excelCellColor3, false);
            ExcelDrawTrendItem(ws,endRow++, "AI2",ref BaseProcessProtocolData.excelCellColor4, false);
            ExcelDrawTrendItem(ws,endRow++, "AI3",ref BaseProcessProtocolData.excelCellColor3, false);
            ExcelDrawTrendItem(ws,endRow++, "AI4",ref BaseProcessProtocolData.excelCellColor4, false);
            ExcelDrawTrendItem(ws,endRow++, "AI5",ref BaseProcessProtocolData.excelCellColor3, false);
            ExcelDrawTrendItem(ws,endRow++, "AI6",ref BaseProcessProtocolData.excelCellColor4, false); 
            ExcelDrawTrendItem(ws,endRow++, "AI7",ref BaseProcessProtocolData.excelCellColor3, false); 
            ExcelDrawTrendItem(ws,endRow++, "AI8",ref BaseProcessProtocolData.excelCellColor4, false); 
            ExcelDrawTrendItem(ws,endRow++, "MC8NT1",ref BaseProcessProtocolData.excelCellColor3, false); 
            ExcelDrawTrendItem(ws,endRow++, "MC8NT2",ref BaseProcessProtocolData.excelCellColor4, false); 
            ExcelDrawTrendItem(ws,endRow++, "MC8NT3",ref BaseProcessProtocolData.excelCellColor3, false);
            // HP takes excelCellColor3 right after MC8NT3 did, so the alternation restarts here,
            // and LP then takes color 4.
            ExcelDrawTrendItem(ws,endRow++, "HP",ref BaseProcessProtocolData.excelCellColor3, false); 
            ExcelDrawTrendItem(ws,endRow++, "LP",ref BaseProcessProtocolData.excelCellColor4, false); 
 
            // 전체 테이블을 감싸는 라인
            endRow = datum + rowCount ;
            // Passes the corner cells at row 4 and at row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT on
            // both ends of the block, and outlines the whole block with a thin line.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, endRow),
                                            OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, endRow), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            // 장비명 사이의 라인
            endRow = datum + rowCount;
            // Row 5 gets top and bottom lines across every position of the block.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, endRow);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            endRow = datum;
            endRow += rowCount;
            // Row 6 gets a bottom line across the block.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, endRow);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // 2줄 마다 좌우 테두리
            endRow = datum;
            endRow++;
            endRow = datum + 1;
            // Starts at datum + 1, steps by 2 and stops before datum + 12, so it touches offsets
            // 1, 3, 5, 7, 9 and 11. Each gets left and right lines from row 5 to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, giving a band at every other item.
            for (; endRow < datum + rowCount; endRow += 2)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(5, endRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, endRow);
                ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            }

            // 기록 column 사이 line
            var lastAlphabetLetter = (Convert.ToChar(datum + rowCount));
            // Rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT get dotted bottom lines. The last
            // record row is left to the outline.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                // lastAlphabetLetter is a char whose code equals datum + 12. It widens back to
                // that int in GetAddress, so each range ends at the same position as the rest of
                // the block.
                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, lastAlphabetLetter);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the logged values for the same 13 registers, one per position from datum, in the
        /// order the layout drew their labels.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            // A null log dictionary writes nothing and raises no error, so ExcelPrintData still
            // returns true.
            if (logValues == null)
                return;

            int endRow;
            string address = string.Empty;

            endRow = datum;
            // ExcelPrintLogValues receives the register address as the key into logValues, and the
            // position where that item's values go.
            ExcelPrintLogValues(ws, logValues, 213, endRow++);
            ExcelPrintLogValues(ws, logValues, 214, endRow++);
            ExcelPrintLogValues(ws, logValues, 215, endRow++);
            ExcelPrintLogValues(ws, logValues, 216, endRow++);
            ExcelPrintLogValues(ws, logValues, 217, endRow++);
            ExcelPrintLogValues(ws, logValues, 218, endRow++);
            ExcelPrintLogValues(ws, logValues, 219, endRow++);
            ExcelPrintLogValues(ws, logValues, 220, endRow++);
            ExcelPrintLogValues(ws, logValues, 229, endRow++);
            ExcelPrintLogValues(ws, logValues, 230, endRow++);
            ExcelPrintLogValues(ws, logValues, 231, endRow++);
            ExcelPrintLogValues(ws, logValues, 239, endRow++);
            ExcelPrintLogValues(ws, logValues, 240, endRow++);
        }

        /// <summary>
        /// Fills items with the fourteen trend labels in slot order and returns 14. A null list
        /// returns -1. Position i in this list is the index that GetTrendDataItemAddress turns into
        /// a register.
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
            // Index 11 is the only localized label here, and it pairs with register 238.
            items.Add(Res2Str("superheat_degree"));            
            items.Add("HP");
            items.Add("LP");

            // Always 14 once the adds above have run.
            return items.Where(x => true).Count();
        }

        /// <summary>
        /// Maps a trend item index from GetTrendDataItems to its register address. Any index
        /// outside 0 to 13, negatives included, gives 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF stays as the result when none of the fourteen indices matched.
            ushort address = 0xFFFF;
            if (index == 0)
                address = 213;
            else if (index == 1)
                address = 214;
            else if (index == 2)
                address = 215;
            else if (index == 3)
                address = 216;
            else if (index == 4)
                address = 217;
            else if (index == 5)
                address = 218;
            else if (index == 6)
                address = 219;
            else if (index == 7)
                address = 220;
            else if (index == 8)
                address = 229;
            else if (index == 9)
                address = 230;
            else if (index == 10)
                address = 231;
            else if (index == 11)
                address = 238;
            else if (index == 12)
                address = 239;
            else if (index == 13)
                address = 240;

            return address;
        }

        /// <summary>
        /// 추가 polling item 개수 반환
        /// </summary>
        public int GetPollingDataCount()
        {
            // Matches the three indices GetPollingData accepts: 0, 1 and 2.
            return 3;
        }

        /// <summary>
        /// 추가 polling item packet 생성
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            // Each branch builds an 8-byte Modbus RTU request: slave id, function 0x03 (read
            // holding registers), start address, register count and CRC.
            ushort address;
            byte[] bytes = null;

            if (index == 0)
            {
                // The request is a fixed eight bytes: two for id and function, two each for start
                // and count, two for the CRC.
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = (byte)0x03;
                // Start address 200. On a little-endian host BitConverter puts the low byte first,
                // so bytes[1] is the high byte and is written first, giving big-endian order on
                // the wire: 200 becomes 0x00, 0xC8.
                address = 200;
                bytes = BitConverter.GetBytes(address);
                packet[2] = bytes[1];
                packet[3] = bytes[0];
                // Register count 90, also high byte first (0x00, 0x5A), so this request covers
                // registers 200 to 289.
                address = 90;
                bytes = BitConverter.GetBytes(address);
                packet[4] = bytes[1];
                packet[5] = bytes[0];
                // The CRC covers the first six bytes only. Its word is written bytes[1] then
                // bytes[0], the same order as the fields above.
                address = Util.CRC.GetCRC16(packet, 6);
                bytes = BitConverter.GetBytes(address);
                packet[6] = bytes[1];
                packet[7] = bytes[0];

                return packet;
            }
            else if (index == 1)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = (byte)0x03;
                // Second request: 100 registers starting at 290, covering 290 to 389 and following
                // on from the first request with no gap.
                address = 290;
                bytes = BitConverter.GetBytes(address);
                packet[2] = bytes[1];
                packet[3] = bytes[0];
                address = 100;
                bytes = BitConverter.GetBytes(address);
                packet[4] = bytes[1];
                packet[5] = bytes[0];
                address = Util.CRC.GetCRC16(packet, 6);
                bytes = BitConverter.GetBytes(address);
                packet[6] = bytes[1];
                packet[7] = bytes[0];

                return packet;
            }
            else if (index == 2)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = (byte)0x03;
                // Third request: 83 registers starting at 390, covering 390 to 472. Together the
                // three requests span 200 to 472, which includes the highest setting address
                // GetControllingString handles.
                address = 390;
                bytes = BitConverter.GetBytes(address);
                packet[2] = bytes[1];
                packet[3] = bytes[0];
                address = 83;
                bytes = BitConverter.GetBytes(address);
                packet[4] = bytes[1];
                packet[5] = bytes[0];
                address = Util.CRC.GetCRC16(packet, 6);
                bytes = BitConverter.GetBytes(address);
                packet[6] = bytes[1];
                packet[7] = bytes[0];

                return packet;
            }

            // Any index other than 0, 1 or 2 returns null.
            return null;
        }

        /// <summary>
        /// 계용 프로토콜
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Collects the three poll replies into the controller buffer in order, with
            // DataBufferingCount choosing the stage. It returns true only when the third reply is
            // accepted. A reply of the wrong length at any stage clears the buffer and returns
            // false.
            bool bExecute = false;
            if (controller.DataBufferingCount == 0)
            {
                // Stage 0 accepts exactly 185 bytes, the size of a reply to the 90-register
                // request (3 header bytes + 180 data bytes + 2 CRC). It copies everything except
                // the last two bytes, starting at offset 0.
                if (length == (100 + 83 + 2))
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 1)
            {
                // Stage 1 accepts exactly 205 bytes, the size of a 100-register reply (3 + 200 +
                // 2).
                if (length == (200 + 5))
                {
                    // Starts after the 3 header bytes and takes length - 5, so exactly the 200
                    // data bytes are copied.
                    controller.BufferingData(packet, 3, length - 5);
                }
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Every later stage must be exactly 171 bytes, the size of an 83-register reply (3
                // + 166 + 2).
                if (length == (166 + 5))
                {
                    // Copies from offset 3 with length - 3, which is 168 bytes: the 166 data bytes
                    // plus the two trailing bytes.
                    controller.BufferingData(packet, 3, length - 3);
                    bExecute = true;
                }
                else
                    controller.ClearDataBuffer();
            }

            // False for the first two accepted replies and for every rejected one.
            return bExecute;
        }

        #region Log Printing
        /// <summary>
        /// Fourteen columns of 50 pixels: 14 × 50 = 700, which is also the width of the title row.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 700;
        }

        /// <summary>
        /// Draws one controller's print section: a title row, a header row of fourteen labels, then
        /// one column of logged values per register beneath each label.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Controller Name
            int offsetY = 70;
            // The title spans the full page width, so it stays centered over all fourteen columns.
            int width = GetPrintPageWidth();

            // Title Column

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offsetY, width, 30, mSFAlignmentCenter);
            // The title takes y 70 to 100, and the 40-pixel header row starts at 100.
            offsetY += 30;
            // Header columns sit at leftOffset plus multiples of 50 and must keep the same order
            // as the value columns drawn below.
            DrawTextWithRect("AI1", g, mNormalFont, leftOffset, offsetY, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 50, offsetY, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 100, offsetY, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 150, offsetY, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI5", g, mNormalFont, leftOffset + 200, offsetY, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI6", g, mNormalFont, leftOffset + 250, offsetY, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI7", g, mNormalFont, leftOffset + 300, offsetY, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI8", g, mNormalFont, leftOffset + 350, offsetY, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT1", g, mNormalFont, leftOffset + 400, offsetY, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT2", g, mNormalFont, leftOffset + 450, offsetY, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT3", g, mNormalFont, leftOffset + 500, offsetY, 50, 40, mSFAlignmentCenter);
            // The localized superheat label is the twelfth header, at offset 550, above the column
            // for register 238.
            DrawTextWithRect(Res2Str("superheat_degree"), g, mNormalFont, leftOffset + 550, offsetY, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("HP", g, mNormalFont, leftOffset + 600, offsetY, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("LP", g, mNormalFont, leftOffset + 650, offsetY, 50, 40, mSFAlignmentCenter);
          
            // Values start at y 140, just under the header row.
            offsetY += 40;
         
            int CommonOffsetY = offsetY;

            // 온도 정보
            PrintLogDataItem(g, 213, logValues, leftOffset, offsetY, false, PageNo);
            // leftOffset is a by-value parameter, so stepping it by 50 per column places each
            // value column under its header without affecting the caller.
            leftOffset += 50;

            PrintLogDataItem(g, 214, logValues, leftOffset, offsetY, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 215, logValues, leftOffset, offsetY, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 216, logValues, leftOffset, offsetY, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 217, logValues, leftOffset, offsetY, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 218, logValues, leftOffset, offsetY, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 219, logValues, leftOffset, offsetY, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 220, logValues, leftOffset, offsetY, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 229, logValues, leftOffset, offsetY, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 230, logValues, leftOffset, offsetY, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 231, logValues, leftOffset, offsetY, false, PageNo);
            leftOffset += 50;

            // The twelfth column, under the superheat header, prints register 238.
            PrintLogDataItem(g, 238, logValues, leftOffset, offsetY, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 239, logValues, leftOffset, offsetY, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 240, logValues, leftOffset, offsetY, false, PageNo);
            leftOffset += 50;

         

        }
        #endregion

        #region Controller Item
        /// <summary>
        /// Builds the detail view for this controller type.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.DV_ESSHPDDC478HEATAIRV101 DView = new DetailView.DV_ESSHPDDC478HEATAIRV101(controller);
            // InitializeUI runs before the view is returned, so callers get a view whose UI is
            // already set up.
            DView.InitializeUI();
            return DView;
        }
        /// <summary>
        /// 공통 화면 아이템 생성
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with empty value texts, zero and false for the remaining arguments.
            // UpdateUIForControllerItem fills in names, values and flags once a packet arrives.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, "", "", "", "", "", "", "", "",
                0, false, false, false, false);
        }
        /// <summary>
        /// 공통 화면 아이템 업데이트
        /// </summary>

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // When the controller stops replying, the item is reset through its own
            // InitDataForNoReply.
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Picks which four temperatures the item shows from a mode word and enable bits in the
        /// packet, then copies the running, warning, defrost and connection flags. The bytes array
        /// is not read.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] bytes = new byte[2];
            short valueInt16;

            // Register 334 holds one enable bit per AI channel: bit 0 for AI1 through bit 7 for
            // AI8.
            ushort uiAi = Util.CalAddress.mGetConverterAddrToUInt16(packet, 334);
            bool showValue1 = (uiAi & 0x01) > 0;
            bool showValue2 = ((uiAi >> 1) & 0x01) > 0;
            bool showValue3 = ((uiAi >> 2) & 0x01) > 0;
            bool showValue4 = ((uiAi >> 3) & 0x01) > 0;
            bool showValue5 = ((uiAi >> 4) & 0x01) > 0;
            bool showValue6 = ((uiAi >> 5) & 0x01) > 0;
            bool showValue7 = ((uiAi >> 6) & 0x01) > 0;
            bool showValue8 = ((uiAi >> 7) & 0x01) > 0;

            // Register 435 bits 0 to 2 enable the three MC8NT channels. Mode 1 shows the first
            // two.
            ushort uiMC8NT = Util.CalAddress.mGetConverterAddrToUInt16(packet, 435);
            bool MC8NTCHII1 = (uiMC8NT & 0x01) > 0;
            bool MC8NTCHII2 = ((uiMC8NT >> 1) & 0x01) > 0;
            bool MC8NTCHII3 = ((uiMC8NT >> 2) & 0x01) > 0;

            // Register 441 chooses the layout: 0, 1, or any other value.
            ushort uiChiller = Util.CalAddress.mGetConverterAddrToUInt16(packet, 441);

            // Mode 0 shows AI1, AI4, AI7 and AI8, read from registers 213, 216, 219 and 220.
            if (uiChiller == 0)
            {
                // The visibility flags are always assigned. Names and values below are written
                // only for shown slots, so a hidden slot keeps whatever text it had before.
                item.IsShowValue1 = showValue1;
                item.IsShowValue2 = showValue4;
                item.IsShowValue3 = showValue7;
                item.IsShowValue4 = showValue8;

                if (showValue1)
                {
                    item.Value1Name = Res2Str("oa_temper");
                    // Read as a signed 16-bit value so readings below zero survive.
                    valueInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                    // Tenths scale with one decimal place: a raw -53 prints as -5.3℃ and a raw 215
                    // as 21.5℃.
                    item.Value1Current = string.Format("{0:F1}℃", valueInt16 * 0.1);
                }

                if (showValue4)
                {
                    item.Value2Name = "Comp In";
                    valueInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 216);
                    item.Value2Current = string.Format("{0:F1}℃", valueInt16 * 0.1);
                }

                if (showValue7)
                {
                    item.Value3Name = "Water In";
                    valueInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value3Current = string.Format("{0:F1}℃", valueInt16 * 0.1);
                }

                if (showValue8)
                {
                    item.Value4Name = "Water Out";
                    valueInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value4Current = string.Format("{0:F1}℃", valueInt16 * 0.1);
                }
            }
            else if(uiChiller == 1) //hybrid hot water
            {
                // Mode 1 shows AI7, AI8 and MC8NT channels 1 and 2, read from registers 219, 220,
                // 229 and 230.
                item.IsShowValue1 = showValue7;
                item.IsShowValue2 = showValue8;
                item.IsShowValue3 = MC8NTCHII1;
                item.IsShowValue4 = MC8NTCHII2;

                if (showValue7)
                {
                    // In this mode AI7 and AI8 are labeled with the localized hot_water text plus
                    // IN or Out.
                    item.Value1Name = string.Format("{0} IN", Res2Str("hot_water"));
                    valueInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value1Current = string.Format("{0:F1}℃", valueInt16 * 0.1);
                }

                if (showValue8)
                {
                    item.Value2Name = string.Format("{0} Out", Res2Str("hot_water"));
                    valueInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value2Current = string.Format("{0:F1}℃", valueInt16 * 0.1);
                }

                if (MC8NTCHII1)
                {
                    // The MC8NT channels take the localized cold_water labels and use the same
                    // signed tenths scaling.
                    item.Value3Name = string.Format("{0} In", Res2Str("cold_water"));
                    valueInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 229);
                    item.Value3Current = string.Format("{0:F1}℃", valueInt16 * 0.1);
                }

                if (MC8NTCHII2)
                {
                    item.Value4Name = string.Format("{0} Out", Res2Str("cold_water"));
                    valueInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
                    item.Value4Current = string.Format("{0:F1}℃", valueInt16 * 0.1);
                }

            }
            else // hybrid cold water
            {
                // Any other mode value, not only 2, shows AI2, AI3, AI7 and AI8 from registers
                // 214, 215, 219 and 220.
                item.IsShowValue1 = showValue2;
                item.IsShowValue2 = showValue3;
                item.IsShowValue3 = showValue7;
                item.IsShowValue4 = showValue8;

                if (showValue2)
                {
                    // AI2 and AI3 are labeled with the localized heat_source_side text, and AI7
                    // and AI8 below with the load_side text.
                    item.Value1Name = string.Format("{0} IN", Res2Str("heat_source_side"));
                    valueInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
                    item.Value1Current = string.Format("{0:F1}℃", valueInt16 * 0.1);
                }

                if (showValue3)
                {
                    item.Value2Name = string.Format("{0} Out", Res2Str("heat_source_side"));
                    valueInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 215);
                    item.Value2Current = string.Format("{0:F1}℃", valueInt16 * 0.1);
                }

                if (showValue7)
                {
                    item.Value3Name = string.Format("{0} In", Res2Str("load_side"));
                    valueInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value3Current = string.Format("{0:F1}℃", valueInt16 * 0.1);
                }

                if (showValue8)
                {
                    item.Value4Name = string.Format("{0} Out", Res2Str("load_side"));
                    valueInt16 = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value4Current = string.Format("{0:F1}℃", valueInt16 * 0.1);
                }
            }

            // Running and warning come from the controller's own properties, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            // Register 297 is the status word, whose bit 0x01 CheckControllerIsRunning reads as
            // running.
            ushort uiStatus = Util.CalAddress.mGetConverterAddrToUInt16(packet, 297);
            // Defrost is bit 0x10 of that word.
            item.IsDefrosting = (uiStatus & 0x10) > 0;

            // Connection state also comes from the controller, so it is set even when no value
            // slot is shown.
            item.IsConnected = controller.IsConnected;
        }
        /// <summary>
        /// 공통 평면도 > 단위이용기기 업데이트
        /// </summary>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
        }

        #endregion

        #region Control Operation

        /// <summary>
        /// Switches the controller on or off through the shared manager.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            // Passes register 297 and 1 to ChangeBit, along with the localized label, bRun and the
            // Run and Stop texts. Register 297 is the word whose lowest bit
            // CheckControllerIsRunning reads.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 297, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // Captured once so all seven fields come from the same instant.
            DateTime now = DateTime.Now;

            // A function 16 write of seven consecutive registers starting at 200: hour, minute,
            // second, day, month, year minus 2000, and weekday. A year of 2000 + n is sent as n.
            byte[] packet = GetFC16Packet(controller.ID, 200,
            new int[]{
                now.Hour,
                now.Minute,
                now.Second,
                now.Day,
                now.Month,
                now.Year - 2000,
                DayOfWeekToInt(now.DayOfWeek)
            });
            // When no packet is built, nothing is queued and the method simply returns.
            if (packet == null)
                return;

            // Queued through the manager with the full packet length.
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        /// <summary>
        /// Maps Sunday through Saturday to 0 through 6, the same numbers the DayOfWeek enum uses.
        /// The default branch handles only values outside the enum, and gives them 0.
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
