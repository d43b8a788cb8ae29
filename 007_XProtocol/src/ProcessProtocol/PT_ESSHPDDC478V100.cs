/*
 * Implements one controller model's protocol as a lazily created singleton. It builds three Modbus
 * read-holding-register requests covering registers 200–459 and stitches the three replies into
 * the controller's buffer. It then decodes run, warning and defrost bits and scaled temperatures
 * from that buffer. Decoded values feed the list item, the floor-plan panel, the detail view and a
 * per-controller trend log, which TrendDataLogging fills slot by slot and SummaryTrendData reduces
 * to max/avg/min and then clears. One fixed item order (AI1–AI8, MC8NT1–3, superheat, HP, LP at
 * addresses 213–220, 229–231, 238–240) repeats across trend labels, address lookup, logging slots,
 * printing and Excel export, so these lists must change together; the Excel paths leave out
 * superheat.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Text;


using Common;
using Util;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common.ExcelDraw;
using DynamicDataDisplay.Markers;

using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields. Each method works only on the Controller, packet, worksheet or
    /// log passed in, which lets the single object from Instance() serve every controller of this
    /// model.
    /// </summary>
    class PT_ESSHPDDC478V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        // singletone
        private static volatile PT_ESSHPDDC478V100 _instance = null;
        /// <summary>
        /// Lock object for the double-checked creation in Instance(). _instance is volatile, so a
        /// thread that skips the lock never sees a partly built object.
        /// </summary>
        private static object syncRoot = new Object();

        // singletone
        public static PT_ESSHPDDC478V100 Instance()
        {
            // Fast path: once the instance exists, no lock is taken.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Second test under the lock: two threads can both pass the outer check, and
                    // only the first one to enter creates the object.
                    if (_instance == null)
                        _instance = new PT_ESSHPDDC478V100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log text for a value written to one setting register. Every branch formats
        /// "&lt;itemName&gt; &lt;changed&gt; : &lt;text&gt;", where text is either a localized
        /// option name or the number followed by itemUnit. The controller argument is not read.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty when the address has no case, or when the value matches none of that
            // case's options (for example 302 with value 3).
            string returnValue = String.Empty;

            switch (address)
            {
                case 302:
                    // Register 302 is an enumerated mode: 0, 1 and 2 map to the cold water, hot
                    // water and hybrid texts, and any other value leaves the result empty.
                    if (value == 0)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cold_water"));
                    else if (value == 1)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hot_water"));
                    else if (value == 2)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("Hybrid"));
                    break;
                // Plain numeric settings: the value is printed as given, followed by the unit. For
                // example, itemName "X", value 5 and unit "℃" give "X <changed> : 5℃".
                case 303:
                case 304:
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
                    returnValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these settings 0 means off. Value 0 prints the localized "unused" text
                // instead of "0", and any other value prints the number and unit.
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

                case 456:
                case 458:
                    if (value == 0)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Register 314 is a three-way option: 0 is unused, 1 and 2 map to the "always2"
                // and "run" texts, and any other value leaves the result empty.
                case 314:
                    if (value == 0)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always2"));
                    else if (value == 2)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;
                // These settings mark "unused" with the value -1.1 rather than 0, so 0 is printed
                // here as an ordinary number.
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
                    // This is an exact double comparison, so only a value equal to the literal
                    // -1.1 selects the unused text.
                    if (value == -1.1)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 325:
                    // The unused marker for register 325 is -40.0 - 0.1 (about -40.1), computed in
                    // double. Only a value equal to that result prints "unused".
                    if (value == (-40.0 - 0.1))
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 438:
                    // Same scheme as register 325, with the marker -50.0 - 0.1 (about -50.1).
                    if (value == (-50.0 - 0.1))
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Register 455 picks a refrigerant by index 0–6. The names are printed as literal
                // strings without localization, and an index above 6 or a fractional value leaves
                // the result empty.
                case 455:
                    if (value == 0d)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R22");
                    else if (value == 1d)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R134a");
                    else if (value == 2d)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R404a");
                    else if (value == 3d)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R407");
                    else if (value == 4d)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R410");
                    else if (value == 5d)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R507");
                    else if (value == 6d)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R744");
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit in registers 298–301 and returns how many
        /// were added, or -1 when items is null. Keys 0–37 come in a fixed order and are unique.
        /// Each register takes two bytes with its high byte first, so data[address + 1] holds bits
        /// 0–7 and data[address] holds bits 8–15. Example: register 298 reading 0x0009 makes
        /// data[address + 1] equal 0x09, which adds key 0 (pump) and key 3 (comp) and returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first so entries from an earlier call do not linger and the Add calls below
            // cannot hit an existing key.
            items.Clear();
            // The result is used as a byte offset into data: address is the register's first byte
            // and address + 1 its second.
            int address = CalAddress.mGetConverterAddressPos(298);
            if ((data[address + 1] & 0x01) > 0)
                items.Add(0, Res2Str("pump"));
            if ((data[address + 1] & 0x02) > 0)
                items.Add(1, Res2Str("fan1"));
            if ((data[address + 1] & 0x04) > 0)
                items.Add(2, Res2Str("fan2"));
            if ((data[address + 1] & 0x08) > 0)
                items.Add(3, Res2Str("comp"));
            if ((data[address + 1] & 0x10) > 0)
                items.Add(4, "WFS1");
            if ((data[address + 1] & 0x20) > 0)
                items.Add(5, "WFS2");
            if ((data[address + 1] & 0x40) > 0)
                items.Add(6, "NPR");
            if ((data[address + 1] & 0x80) > 0)
                items.Add(7, Res2Str("cold_water_outlet_low_temp"));

            // High byte of register 298. Bit 0x10 is not listed here, although
            // CheckControllerIsWarning still counts it.
            if ((data[address] & 0x01) > 0)
                items.Add(8, Res2Str("hot_water_outlet_high_temp"));
            if ((data[address] & 0x02) > 0)
                items.Add(9, Res2Str("hot_water_outlet_low_temp"));
            if ((data[address] & 0x04) > 0)
                items.Add(10, Res2Str("cold_water_outlet_high_temp"));
            if ((data[address] & 0x08) > 0)
                items.Add(11, Res2Str("defrost_unstable"));

            if ((data[address] & 0x20) > 0)
                items.Add(12, Res2Str("oa_inhale_temp_diff"));
            if ((data[address] & 0x40) > 0)
                items.Add(13, Res2Str("discharge_high_temp"));
            if ((data[address] & 0x80) > 0)
                items.Add(14, Res2Str("hp"));

            // Register 299 uses only bits 0, 2 and 3 of its low byte; bit 1 and the whole high
            // byte add no entry.
            address = CalAddress.mGetConverterAddressPos(299);
            if ((data[address + 1] & 0x01) > 0)
                items.Add(15, Res2Str("lp"));
            if ((data[address + 1] & 0x04) > 0)
                items.Add(16, Res2Str("freeze"));
            if ((data[address + 1] & 0x08) > 0)
                items.Add(17, "OCS");

            // Register 300 maps all 16 bits: the low byte to AI1–AI8 (keys 18–25) and the high
            // byte to MC-8NT ports 1–8 (keys 26–33).
            address = CalAddress.mGetConverterAddressPos(300);
            if ((data[address + 1] & 0x01) > 0)
                items.Add(18, "AI1");
            if ((data[address + 1] & 0x02) > 0)
                items.Add(19, "AI2");
            if ((data[address + 1] & 0x04) > 0)
                items.Add(20, "AI3");
            if ((data[address + 1] & 0x08) > 0)
                items.Add(21, "AI4");
            if ((data[address + 1] & 0x10) > 0)
                items.Add(22, "AI5");
            if ((data[address + 1] & 0x20) > 0)
                items.Add(23, "AI6");
            if ((data[address + 1] & 0x40) > 0)
                items.Add(24, "AI7");
            if ((data[address + 1] & 0x80) > 0)
                items.Add(25, "AI8");

            if ((data[address] & 0x01) > 0)
                items.Add(26, "MC-8NT Port1");
            if ((data[address] & 0x02) > 0)
                items.Add(27, "MC-8NT Port2");
            if ((data[address] & 0x04) > 0)
                items.Add(28, "MC-8NT Port3");
            if ((data[address] & 0x08) > 0)
                items.Add(29, "MC-8NT Port4");
            if ((data[address] & 0x10) > 0)
                items.Add(30, "MC-8NT Port5");
            if ((data[address] & 0x20) > 0)
                items.Add(31, "MC-8NT Port6");
            if ((data[address] & 0x40) > 0)
                items.Add(32, "MC-8NT Port7");
            if ((data[address] & 0x80) > 0)
                items.Add(33, "MC-8NT Port8");

            // Register 301 contributes only bits 0–3 of its low byte, keys 34–37.
            address = CalAddress.mGetConverterAddressPos(301);
            if ((data[address + 1] & 0x01) > 0)
                items.Add(34, Res2Str("hp_sensor"));
            if ((data[address + 1] & 0x02) > 0)
                items.Add(35, Res2Str("lp_sensor"));
            if ((data[address + 1] & 0x04) > 0)
                items.Add(36, Res2Str("eev_comm"));
            if ((data[address + 1] & 0x08) > 0)
                items.Add(37, Res2Str("mc8nt_comm"));

            // Between 0 and 38, the number of entries just added.
            return items.Count();
        }

        /// <summary>
        /// The running state is bit 0 of register 297, taken from its second (low) byte. RunControl
        /// writes to the same register.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(297);
            if ((data[address + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reports a warning when any of the eight bytes starting at register 298 is non-zero, that
        /// is, any bit of registers 298–301, including bits that CheckWarningData does not name.
        /// The data must hold those four registers back to back, two bytes each, from the offset of
        /// 298.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(298);

            if (data[address] > 0 || data[address + 1] > 0 || data[address + 2] > 0 || data[address + 3] > 0 ||
                data[address + 4] > 0 || data[address + 5] > 0 || data[address + 6] > 0 || data[address + 7] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Appends one sample to each of the 14 slots of controller.loggingDataForStatus, in the
        /// order GetTrendDataItems lists them. Slots 0–7 (AI1–AI8) are gated by bits 0–7 of
        /// recent_data[134], and slots 8–10 (MC8NT1–3) by bits 0–2 of recent_data[235]. A slot
        /// whose bit is off is cleared instead, which also drops any samples gathered earlier in
        /// the current period, so SummaryTrendData later finds its count at 0 and leaves it out.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double loggingValue;
            // loggingIndex advances after every block, so adding or removing a block shifts every
            // later slot; SummaryTrendData and GetTrendDataItems must be shifted to match.
            int loggingIndex = 0;

            // The value indices 13–20 used below correspond to trend addresses 213–220 minus 200,
            // and 29–31 to 229–231. The raw value is scaled by 0.1, so 253 becomes about 25.3.
            if ((controller.recent_data[134] & 0x01) > 0)
            {
                loggingValue = (double)(controller.recent_data[13]) * 0.1d;
                controller.loggingDataForStatus[loggingIndex].AddValue(loggingValue, true);
            }
            else
                controller.loggingDataForStatus[loggingIndex].Clear();
            loggingIndex++;

            if ((controller.recent_data[134] & 0x02) > 0)
            {
                loggingValue = (double)(controller.recent_data[14]) * 0.1d;
                controller.loggingDataForStatus[loggingIndex].AddValue(loggingValue, true);
            }
            else
                controller.loggingDataForStatus[loggingIndex].Clear();
            loggingIndex++;

            if ((controller.recent_data[134] & 0x04) > 0)
            {
                loggingValue = (double)(controller.recent_data[15]) * 0.1d;
                controller.loggingDataForStatus[loggingIndex].AddValue(loggingValue, true);
            }
            else
                controller.loggingDataForStatus[loggingIndex].Clear();
            loggingIndex++;

            if ((controller.recent_data[134] & 0x08) > 0)
            {
                loggingValue = (double)(controller.recent_data[16]) * 0.1d;
                controller.loggingDataForStatus[loggingIndex].AddValue(loggingValue, true);
            }
            else
                controller.loggingDataForStatus[loggingIndex].Clear();
            loggingIndex++;

            if ((controller.recent_data[134] & 0x10) > 0)
            {
                loggingValue = (double)(controller.recent_data[17]) * 0.1d;
                controller.loggingDataForStatus[loggingIndex].AddValue(loggingValue, true);
            }
            else
                controller.loggingDataForStatus[loggingIndex].Clear();
            loggingIndex++;

            if ((controller.recent_data[134] & 0x20) > 0)
            {
                loggingValue = (double)(controller.recent_data[18]) * 0.1d;
                controller.loggingDataForStatus[loggingIndex].AddValue(loggingValue, true);
            }
            else
                controller.loggingDataForStatus[loggingIndex].Clear();
            loggingIndex++;

            if ((controller.recent_data[134] & 0x40) > 0)
            {
                loggingValue = (double)(controller.recent_data[19]) * 0.1d;
                controller.loggingDataForStatus[loggingIndex].AddValue(loggingValue, true);
            }
            else
                controller.loggingDataForStatus[loggingIndex].Clear();
            loggingIndex++;

            if ((controller.recent_data[134] & 0x80) > 0)
            {
                loggingValue = (double)(controller.recent_data[20]) * 0.1d;
                controller.loggingDataForStatus[loggingIndex].AddValue(loggingValue, true);
            }
            else
                controller.loggingDataForStatus[loggingIndex].Clear();
            loggingIndex++;

            // MC8NT1–3 take their enable bits from a separate byte, recent_data[235], and only its
            // low three bits are tested.
            if ((controller.recent_data[235] & 0x01) > 0)
            {
                loggingValue = (double)(controller.recent_data[29]) * 0.1d;
                controller.loggingDataForStatus[loggingIndex].AddValue(loggingValue, true);
            }
            else
                controller.loggingDataForStatus[loggingIndex].Clear();
            loggingIndex++;

            if ((controller.recent_data[235] & 0x02) > 0)
            {
                loggingValue = (double)(controller.recent_data[30]) * 0.1d;
                controller.loggingDataForStatus[loggingIndex].AddValue(loggingValue, true);
            }
            else
                controller.loggingDataForStatus[loggingIndex].Clear();
            loggingIndex++;


            if ((controller.recent_data[235] & 0x04) > 0)
            {
                loggingValue = (double)(controller.recent_data[31]) * 0.1d;
                controller.loggingDataForStatus[loggingIndex].AddValue(loggingValue, true);
            }
            else
                controller.loggingDataForStatus[loggingIndex].Clear();
            loggingIndex++;


            //superheat
            loggingValue = Math.Round(((double)controller.recent_data[38]) * 0.1d, 1);
            // From here on, superheat, HP and LP are sampled on every call with no enable bit. The
            // value just computed is rounded to one decimal, so raw 47 gives 4.7.
            controller.loggingDataForStatus[loggingIndex].AddValue(loggingValue, true);
            loggingIndex++;

            //hp
            loggingValue = Math.Round(((double)controller.recent_data[39]) * 0.1d, 1);
            controller.loggingDataForStatus[loggingIndex].AddValue(loggingValue, true);
            loggingIndex++;

            //lp
            loggingValue = Math.Round(((double)controller.recent_data[40]) * 0.1d, 1);
            // Slot 13, the last one. No increment follows because nothing else is logged.
            controller.loggingDataForStatus[loggingIndex].AddValue(loggingValue, true);
        }

        /// <summary>
        /// Reduces the samples gathered since the last summary to one max/avg/min triple per slot,
        /// tagged with that slot's trend address. It then empties the log and restarts its period
        /// timer. Slots with no samples are skipped, which also keeps the average from dividing by
        /// zero.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These three are reused for every slot, and each block reads them only after setting
            // them.
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems trendData = new TrendLogItems(controller);

            //AI1
            int index = 0;
            // A count of 0 means the slot was cleared or never sampled in this period, so no trend
            // item is added for it.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                // The average comes from the running sum and count and is then rounded to one
                // decimal. For example, sum 75.9 with count 3 gives 25.3.
                avg = (double)(controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // 213 is the address GetTrendDataItemAddress returns for index 0, which ties slot
                // 0 to the AI1 trend.
                trendData.AddTrendItem(213, max, avg, min);
            }
            index++;

            //AI2
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendData.AddTrendItem(214, max, avg, min);
            }
            index++;


            //AI3
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendData.AddTrendItem(215, max, avg, min);
            }
            index++;


            //AI4
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendData.AddTrendItem(216, max, avg, min);
            }
            index++;

            //AI5
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendData.AddTrendItem(217, max, avg, min);
            }
            index++;


            //AI6
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendData.AddTrendItem(218, max, avg, min);
            }
            index++;



            //AI7
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendData.AddTrendItem(219, max, avg, min);
            }
            index++;



            //AI8
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendData.AddTrendItem(220, max, avg, min);
            }
            index++;

            //MC8NT1
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendData.AddTrendItem(229, max, avg, min);
            }
            index++;

            //MC8NT2
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendData.AddTrendItem(230, max, avg, min);
            }
            index++;

            //MC8NT3
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendData.AddTrendItem(231, max, avg, min);
            }
            index++;

            //superheat
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Superheat summary at address 238. The printout has a column for it; the Excel
                // template and daily sheet do not.
                trendData.AddTrendItem(238, max, avg, min);
            }
            index++;

            //hp
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendData.AddTrendItem(239, max, avg, min);
            }
            index++;

            //lp
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendData.AddTrendItem(240, max, avg, min);
            }

            // Clearing after the summary starts a new period, so a second call right away adds no
            // trend items.
            controller.ClearLoggingBuffer();
            // first_data_logging_time marks the start of the new period.
            controller.first_data_logging_time = DateTime.Now;

            return trendData;
        }

        /// <summary>
        /// Writes one controller's daily block starting at datum and advances datum for the next
        /// controller. Any exception from either step is swallowed and reported as false. In that
        /// case datum is left unchanged, but cells already written stay in the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Draws labels and borders first, then writes the values over the same positions.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // 13 is the block width: positions datum to datum + 12, one for each of the 13
                // items.
                datum += 13;
            }
            catch
            {
                return false;
            }

            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Lists the same 13 items and addresses as the daily sheet, in the same order and
            // without superheat (238). The first ten set horizontalWidth to 10; MC8NT3, HP and LP
            // keep the ExcelTrenditems default.
            ExcelTrendGroup trendTemplate4Excel = new ExcelTrendGroup(controller.Name,
            new ExcelTrenditems[] {new ExcelTrenditems("AI1", 213) {horizontalWidth = 10},
                                     new ExcelTrenditems("AI2", 214) {horizontalWidth = 10},
                                     new ExcelTrenditems("AI3", 215) {horizontalWidth = 10},
                                     new ExcelTrenditems("AI4", 216) {horizontalWidth = 10},
                                     new ExcelTrenditems("AI5", 217) {horizontalWidth = 10},
                                     new ExcelTrenditems("AI6", 218) {horizontalWidth = 10},
                                     new ExcelTrenditems("AI7", 219) {horizontalWidth = 10},
                                     new ExcelTrenditems("AI8", 220) {horizontalWidth = 10},
                                     new ExcelTrenditems("MC8NT1", 229) {horizontalWidth = 10},
                                     new ExcelTrenditems("MC8NT2", 230) {horizontalWidth = 10},
                                     new ExcelTrenditems("MC8NT3", 231),
                                     new ExcelTrenditems("HP", 239),
                                     new ExcelTrenditems("LP", 240)});


            return trendTemplate4Excel;
        }

        /// <summary>
        /// Draws the frame of one controller's block. ExcelCellBase.GetAddress takes the row first
        /// and the column second, so despite its name the variable row holds a column index here.
        /// The block spans columns datum to datum + 12, one per item, and rows 4 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT. A null sheet draws nothing.
        /// </summary>
        void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string address = string.Empty;

            // 12 is the offset of the block's last column, giving 13 columns for the 13 items.
            int excelGap = 12;

            //controller name
            row = datum + excelGap;
            // Row 4, columns datum to datum + 12, merged into one cell that holds the controller
            // name.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            // ExcelDrawTrendItem receives positions datum to datum + 12 in turn.
            // ExcelPrintDataForDaily pairs values with these labels only by position, so the two
            // orders must match.
            ExcelDrawTrendItem(ws, row++, "AI1", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "AI2", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, row++, "AI3", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "AI4", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, row++, "AI5", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "AI6", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, row++, "AI7", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "AI8", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, row++, "MC8NT1", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "MC8NT2", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, row++, "MC8NT3", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "HP", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "LP", ref excelCellColor4, false);

            row = datum + excelGap;
            // Thin outline around the whole block: rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // columns datum to datum + 12.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + excelGap;
            // Row 5 gets top and bottom lines across the block.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum + excelGap;
            // Row 6 gets a bottom line across the block.
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum+1;
            // Columns datum + 1, + 3, …, + 11 get left and right lines over rows 5 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT. Each pair draws the edges on both sides of its
            // column, so every boundary inside the block gets a line while only six columns are
            // touched.
            for (; row < datum + excelGap; row += 2)
            {
                address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }

            // Convert.ToChar and the implicit conversion back to int leave row at datum + 12.
            // Convert.ToChar throws OverflowException above 65535, which ExcelPrintData reports as
            // false.
            row = Convert.ToChar(datum + excelGap);
            // Dotted bottom lines on rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT across the
            // block. The last record row is left to the thin outline.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT-1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Writes the logged values of the 13 items from position datum onward, in the same order
        /// as the labels from ExcelBaseLayoutForDaily. A null sheet or null log writes nothing and
        /// returns normally, so ExcelPrintData still reports true.
        /// </summary>
        void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;

            // row advances once per item as each one's position, mirroring the layout method; the
            // address order here must match its label order.
            row = datum;
            ExcelPrintLogValues(ws, logValues, 213, row++, false);
            ExcelPrintLogValues(ws, logValues, 214, row++, false);
            ExcelPrintLogValues(ws, logValues, 215, row++, false);
            ExcelPrintLogValues(ws, logValues, 216, row++, false);

            ExcelPrintLogValues(ws, logValues, 217, row++, false);
            ExcelPrintLogValues(ws, logValues, 218, row++, false);
            ExcelPrintLogValues(ws, logValues, 219, row++, false);
            ExcelPrintLogValues(ws, logValues, 220, row++, false);

            ExcelPrintLogValues(ws, logValues, 229, row++, false);
            ExcelPrintLogValues(ws, logValues, 230, row++, false);
            ExcelPrintLogValues(ws, logValues, 231, row++, false);

            ExcelPrintLogValues(ws, logValues, 239, row++, false);
            ExcelPrintLogValues(ws, logValues, 240, row++, false);

        }

        #region Trend

        /// <summary>
        /// Fills items with the 14 trend labels and returns 14, or -1 for a null list. A label's
        /// index is the index passed to GetTrendDataItemAddress and the slot TrendDataLogging
        /// fills, so all three must keep the same order.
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
            // Index 11 is the only localized label; it pairs with address 238.
            items.Add(Res2Str("superheat_degree"));
            items.Add("HP");
            items.Add("LP");
            return items.Count();
        }
        /// <summary>
        /// Maps a trend index from GetTrendDataItems to its register address, returning 0xFFFF for
        /// any index outside 0–13. For example, index 8 gives 229, since the mapping jumps from 220
        /// straight to 229.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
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
        #endregion Trend

        #region Polling
        /// <summary>
        /// Three requests make up one full poll, and GetPollingData accepts indexes 0 to 2.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 3;
        }

        /// <summary>
        /// Builds the 8-byte Modbus RTU request for read holding registers (function 0x03) for one
        /// part of the poll: slave id, function, start address, register count, CRC. Index 0 reads
        /// registers 200–289, index 1 reads 290–379 and index 2 reads 380–459, so together they
        /// cover 200–459 without gaps; any other index returns null. CheckRecvData expects the
        /// replies in this order.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index == 0)
            {
                byte[] data = new byte[8];
                data[0] = (byte)id;
                data[1] = 0x03;
                ushort startaddress = 200;
                // BitConverter follows the host byte order. On a little-endian host element 1 is
                // the high byte, so writing [1] then [0] puts the high byte first as Modbus
                // requires; 200 = 0x00C8 becomes 0x00, 0xC8.
                byte[] tempara = BitConverter.GetBytes(startaddress);
                data[2] = (byte)tempara[1];
                data[3] = (byte)tempara[0];
                // 90 registers are 180 data bytes, so the reply is 3 header bytes + 180 + 2 CRC =
                // 185, the length CheckRecvData checks for.
                ushort length = 90;
                tempara = BitConverter.GetBytes(length);
                data[4] = (byte)tempara[1];
                data[5] = (byte)tempara[0];
                // CRC over the first six bytes. startaddress is reused to hold it, and its bytes
                // go out in the same [1], [0] order as the fields above.
                startaddress = CRC.GetCRC16(data, 6);
                tempara = BitConverter.GetBytes(startaddress);
                data[6] = (byte)tempara[1];
                data[7] = (byte)tempara[0];

                return data;
            }
            else if (index == 1)
            {
                byte[] data = new byte[8];
                data[0] = (byte)id;
                data[1] = 0x03;
                // The second block starts where the first ends: 200 + 90 = 290.
                ushort startaddress = 290;
                byte[] tempara = BitConverter.GetBytes(startaddress);
                data[2] = (byte)tempara[1];
                data[3] = (byte)tempara[0];
                ushort length = 90;
                tempara = BitConverter.GetBytes(length);
                data[4] = (byte)tempara[1];
                data[5] = (byte)tempara[0];
                startaddress = CRC.GetCRC16(data, 6);
                tempara = BitConverter.GetBytes(startaddress);
                data[6] = (byte)tempara[1];
                data[7] = (byte)tempara[0];

                return data;

            }
            else if (index == 2)
            {
                byte[] data = new byte[8];
                data[0] = (byte)id;
                data[1] = 0x03;
                // The third block starts at 290 + 90 = 380. Its 80 registers end at 459 and give a
                // 165-byte reply.
                ushort startaddress = 380;
                byte[] tempara = BitConverter.GetBytes(startaddress);
                data[2] = (byte)tempara[1];
                data[3] = (byte)tempara[0];
                ushort length = 80;
                tempara = BitConverter.GetBytes(length);
                data[4] = (byte)tempara[1];
                data[5] = (byte)tempara[0];
                startaddress = CRC.GetCRC16(data, 6);
                tempara = BitConverter.GetBytes(startaddress);
                data[6] = (byte)tempara[1];
                data[7] = (byte)tempara[0];

                return data;
            }

            return null;
        }

        /// <summary>
        /// Stitches the three poll replies into the controller's buffer, using
        /// controller.DataBufferingCount as the stage. The first two replies must be 185 bytes and
        /// the third 165, matching the 90/90/80-register requests. A stage above 1 is handled as
        /// the third. Returns true only after the third reply is buffered; a reply of the wrong
        /// length at any stage clears the buffer and returns false.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 185)
                {
                    // First reply: the arguments are 0 and 183 (185 − 2). This keeps the 3-byte
                    // header (id, function, byte count) and stops before the last two bytes, the
                    // CRC.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else if (controller.DataBufferingCount == 1)
            {
                if (length == 185)
                {
                    // Second reply: offset 3 and 180 bytes (185 − 5), which is only the register
                    // data, so it lines up right after the first block.
                    controller.BufferingData(packet, 3, length - 5);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if (length == 165)
                {
                    // Third reply: offset 3 and 165 − 3 = 162 bytes.
                    controller.BufferingData(packet, 3, length - 3);
                    // The only true result: all three parts of the poll are in the buffer.
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }
        #endregion
        #region Print
        public int GetPrintPageWidth()
        {
            // 700 = 14 columns of 50 px, the widths PrintLogData uses for its labels and values.
            return 700;
        }

        /// <summary>
        /// Prints one controller's page. The name is centered across 700 px at top 70, then a 40 px
        /// header row of 14 labels, each 50 px wide, then each address's values in the column under
        /// its label. Unlike the Excel sheet, the printout includes the superheat column (238).
        /// leftOffset is a value parameter, so stepping it per column affects only this call.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            top += 30;

            // Labels follow the order of GetTrendDataItems, 50 px apart starting at leftOffset.
            DrawTextWithRect("AI1", g, mNormalFont, leftOffset, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 50, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 100, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 150, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI5", g, mNormalFont, leftOffset + 200, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI6", g, mNormalFont, leftOffset + 250, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI7", g, mNormalFont, leftOffset + 300, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI8", g, mNormalFont, leftOffset + 350, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT1", g, mNormalFont, leftOffset + 400, top, 50, 40, mSFAlignmentCenter);

            DrawTextWithRect("MC8NT2", g, mNormalFont, leftOffset + 450, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT3", g, mNormalFont, leftOffset + 500, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("superheat_degree"), g, mNormalFont, leftOffset + 550, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("HP", g, mNormalFont, leftOffset + 600, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("LP", g, mNormalFont, leftOffset + 650, top, 50, 40, mSFAlignmentCenter);

            // Values start below the 30 px name row and the 40 px label row, at 70 + 30 + 40 =
            // 140.
            top += 40;

            // Each value column sits 50 px right of the previous one, and the address order must
            // match the label order above.
            PrintLogDataItem(g, 213, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 214, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 215, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 216, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 217, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 218, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 219, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 220, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 229, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 230, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 238, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 239, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 240, logValues, leftOffset, top, false, PageNo);
        }

        #endregion
        #region UI
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {

            // The view runs InitializeUI before it is returned, so the caller receives an
            // initialized view.
            BaseDetailView dv = new DV_ESSHPDDC478V100(controller);
            dv.InitializeUI();

            return dv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with blank name and value strings, a 0 and all flags false;
            // UpdateUIForControllerItem fills them from each packet.
            ControllerItem controllerItem = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "", "", "", "", "", "", "", "", 0, false, false, false, false);
            return controllerItem;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // On a missing reply the item resets itself through InitDataForNoReply, and no
            // register is read.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Chooses which four temperatures the list item shows. Register 441 selects the layout.
        /// With 0 it shows outdoor air (213), Comp In (216), Water In (219) and Water Out (220).
        /// With 1 it shows hot water in/out (219, 220) and cold water in/out (229, 230). Any other
        /// value shows heat-source in/out (214, 215) and load-side in/out (219, 220). Each slot
        /// shows only when its sensor's enable bit is set: register 334 bits 0–7 for 213–220,
        /// register 435 bits 0–1 for 229–230.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short curValue;

            UInt16 value1 = CalAddress.mGetConverterAddrToUInt16(packet, 334);
            // These bit positions match the ones TrendDataLogging tests in recent_data[134] and
            // [235]. Bits 4 and 5 (217, 218) are not read because no layout shows those sensors.
            bool isShowValue1 = (value1 & 0x0001) > 0;
            bool isShowValue2 = ((value1 >> 1) & 0x0001) > 0;
            bool isShowValue3 = ((value1 >> 2) & 0x0001) > 0;
            bool isShowValue4 = ((value1 >> 3) & 0x0001) > 0;
            bool isShowValue7 = ((value1 >> 6) & 0x0001) > 0;
            bool isShowValue8 = ((value1 >> 7) & 0x0001) > 0;

            UInt16 value2 = CalAddress.mGetConverterAddrToUInt16(packet, 435);
            bool isShowValue9 = (value2 & 0x0001) > 0;
            bool isShowValue10 = ((value2 >> 1) & 0x0001) > 0;

            UInt16 value3 = CalAddress.mGetConverterAddrToUInt16(packet, 441);
            // When a flag is false its name and text are not written, so the item keeps the
            // strings from earlier updates and relies on IsShowValueN to hide them.
            if (value3 == 0)
            {
                item.IsShowValue1 = isShowValue1;
                item.IsShowValue2 = isShowValue4;
                item.IsShowValue3 = isShowValue7;
                item.IsShowValue4 = isShowValue8;

                if (isShowValue1)
                {
                    item.Value1Name = Res2Str("oa_temper");
                    curValue = CalAddress.mGetConverterAddrToInt16(packet, 213);
                    // Signed 16-bit value in tenths of a degree: raw -55 gives -5.5, printed with
                    // F1 as "-5.5℃".
                    item.Value1Current = string.Format("{0:F1}℃", curValue * 0.1d);
                }
                if (isShowValue4)
                {
                    item.Value2Name = "Comp In";
                    curValue = CalAddress.mGetConverterAddrToInt16(packet, 216);
                    item.Value2Current = string.Format("{0:F1}℃", curValue * 0.1d);
                }
                if (isShowValue7)
                {
                    item.Value3Name = "Water In";
                    curValue = CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value3Current = string.Format("{0:F1}℃", curValue * 0.1d);
                }
                if (isShowValue8)
                {
                    item.Value4Name = "Water Out";
                    curValue = CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value4Current = string.Format("{0:F1}℃", curValue * 0.1d);
                }
            }
            else if (value3 == 1)
            {
                // Hot and cold water layout; the two water pairs take their enable bits from
                // different registers (334 and 435).
                item.IsShowValue1 = isShowValue7;
                item.IsShowValue2 = isShowValue8;
                item.IsShowValue3 = isShowValue9;
                item.IsShowValue4 = isShowValue10;

                if (isShowValue7)
                {
                    item.Value1Name = string.Format("{0} IN", Res2Str("hot_water"));
                    curValue = CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value1Current = string.Format("{0:F1}℃", curValue * 0.1d);
                }
                if (isShowValue8)
                {
                    item.Value2Name = string.Format("{0} Out", Res2Str("hot_water"));
                    curValue = CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value2Current = string.Format("{0:F1}℃", curValue * 0.1d);
                }
                if (isShowValue9)
                {
                    item.Value3Name = string.Format("{0} In", Res2Str("cold_water"));
                    curValue = CalAddress.mGetConverterAddrToInt16(packet, 229);
                    item.Value3Current = string.Format("{0:F1}℃", curValue * 0.1d);
                }
                if (isShowValue10)
                {
                    item.Value4Name = string.Format("{0} Out", Res2Str("cold_water"));
                    curValue = CalAddress.mGetConverterAddrToInt16(packet, 230);
                    item.Value4Current = string.Format("{0:F1}℃", curValue * 0.1d);
                }
            }
            else
            {
                // Reached for any value of register 441 other than 0 or 1.
                item.IsShowValue1 = isShowValue2;
                item.IsShowValue2 = isShowValue3;
                item.IsShowValue3 = isShowValue7;
                item.IsShowValue4 = isShowValue8;

                if (isShowValue2)
                {
                    item.Value1Name = string.Format("{0} IN", Res2Str("heat_source_side"));
                    curValue = CalAddress.mGetConverterAddrToInt16(packet, 214);
                    item.Value1Current = string.Format("{0:F1}℃", curValue * 0.1d);
                }
                if (isShowValue3)
                {
                    item.Value2Name = string.Format("{0} Out", Res2Str("heat_source_side"));
                    curValue = CalAddress.mGetConverterAddrToInt16(packet, 215);
                    item.Value2Current = string.Format("{0:F1}℃", curValue * 0.1d);
                }
                if (isShowValue7)
                {
                    item.Value3Name = string.Format("{0} In", Res2Str("load_side"));
                    curValue = CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value3Current = string.Format("{0:F1}℃", curValue * 0.1d);
                }
                if (isShowValue8)
                {
                    item.Value4Name = string.Format("{0} Out", Res2Str("load_side"));
                    curValue = CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value4Current = string.Format("{0:F1}℃", curValue * 0.1d);
                }
            }

            // Running, warning and connected state are copied from the controller rather than
            // decoded from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            UInt16 value = CalAddress.mGetConverterAddrToUInt16(packet, 297);
            // Defrosting is bit 4 of register 297, the same register whose bit 0
            // CheckControllerIsRunning reads.
            item.IsDefrosting = ((value >> 4) & 0x0001) > 0;
            item.IsConnected = controller.IsConnected;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared FPP_ESSHP101 instance along with the same
            // packet.
            FPP_ESSHP101.Instance.UpdateFPP(panel, controller, packet);
        }

        #endregion

        #region Control
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes the run state through XProtocolManager's ChangeBit on register 297, passing
            // the localized action label and the "Run"/"Stop" texts. CheckControllerIsRunning
            // reads the same register.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 297, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
