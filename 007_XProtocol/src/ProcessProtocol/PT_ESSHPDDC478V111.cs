/*
 * Encodes one controller model's register map for the host program. It builds Modbus read
 * requests, joins their replies, and decodes the run, warning and alarm bits. It also turns polled
 * values into status text, trend samples, daily Excel columns and printed pages. GetPollingData
 * asks for registers 200–459 in three blocks, and CheckRecvData stitches the replies into the
 * controller's buffer. The other methods read those bytes by register address through CalAddress,
 * or, in TrendDataLogging, through controller.recent_data. TrendDataLogging runs on each poll to
 * fill controller.loggingDataForStatus, and SummaryTrendData later folds those slots into one
 * TrendLogItems and empties them, so the channel order of the two must stay identical.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using Common;
using Util;
using Facilities;

using XControls;

using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    class PT_ESSHPDDC478V111    :   BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Double-checked locking for the one shared instance. The volatile field makes sure a
        /// thread that sees a non-null reference also sees a fully constructed object, so the
        /// unlocked first check in Instance is sound.
        /// </summary>
        static volatile PT_ESSHPDDC478V111  _instance = null;
        /// <summary>
        /// Lock object used only while the instance is being created; once _instance is set,
        /// Instance never takes the lock again.
        /// </summary>
        static         object                syncRoot = new object();

        #region GetControllingString
        /// <summary>
        /// Returns the shared instance and creates it on first use. The second null check inside
        /// the lock stops two threads that both passed the first check from each building one.
        /// </summary>
        public static PT_ESSHPDDC478V111 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ESSHPDDC478V111();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log text for a setting change at a register address: "&lt;itemName&gt;
        /// &lt;changed&gt; : &lt;shown value&gt;". The cases below decide whether the value is
        /// shown as a number plus unit, as a localized word, or as a fixed label. For example,
        /// address 303 with value 7.5 and unit "℃" yields "Name &lt;changed&gt; : 7.5℃".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty unless a case below assigns it, so callers get an empty string rather
            // than null.
            string retValue = string.Empty;
            // An address that is not listed returns an empty string. So does a value outside an
            // enumerated case's range, such as 302 with value 3.
            switch (address)
            {
                // Mode setting: 0, 1 and 2 map to the localized cold_water, hot_water and Hybrid
                // words, and anything else produces no text.
                case 302:
                    if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cold_water"));
                    else if (value == 1) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hot_water"));
                    else if (value == 2) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("Hybrid"));
                    break;

                // Plain numeric settings with no special value. Every value, including 0, prints
                // as a number followed by the unit.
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
                    // The double is formatted with the current culture's default format, so 7.5
                    // may print with a comma as the decimal mark in some locales.
                    retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // In this group, 0 is a marker shown as the localized "unused" word. Any other
                // value, including negatives, prints as a number plus unit.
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
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Three-state setting: 0 is unused, 1 is always2, and 2 is run. Other values leave
                // the text empty, because there is no else branch.
                case 314:
                    if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always2"));
                    else if (value == 2) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    
                    break;

                // In this group the "unused" marker is -1.1 instead of 0, so a 0 here prints as
                // "0" plus the unit.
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
                    // The test is exact double equality, so the unused word appears only when the
                    // passed value is the same double as the literal -1.1.
                    if (value == -1.1)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Same pattern as the group above, but address 325 uses -40.1 as its unused
                // marker.
                case 325:
                    if (value == -40.1)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Address 438 uses -50.1 as its unused marker; any other value prints as a number
                // plus unit.
                case 438:
                    if (value == -50.1)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Values 0 to 6 select literal labels that skip Res2Str, so they read the same in
                // every language. A value of 7 or more gives an empty string.
                case 455:
                    if ( value == 0 )
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R22");
                    else if ( value == 1 )
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R134a");
                    else if ( value == 2 )
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R404a");
                    else if ( value == 3 )
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R407");
                    else if ( value == 4 )
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R410");
                    else if ( value == 5 )
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R507");
                    else if ( value == 6 )
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R744");

                    break;
            }
            return retValue;
        }
        #endregion

        #region CheckWarningData
        /// <summary>
        /// Decodes the alarm bits of registers 298–301 into the caller's dictionary. Each key is a
        /// fixed position from 0 to 37 and each value is a display name. Returns the number of
        /// active alarms.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1, which the caller can tell apart from 0 (no active
            // alarms). Otherwise the dictionary is cleared first, so entries from an earlier call
            // never remain.
            if (items == null) return -1;
            items.Clear();

            // mIndex is the byte offset of register 298 inside data. The second byte (mIndex + 1)
            // is read as bits 0–7 and the first byte as bits 8–15, which matches the big-endian
            // byte order of the register fields. For example, the value 0x0001 sets key 0 and
            // 0x0100 sets key 8.
            int mIndex = CalAddress.mGetConverterAddressPos(298);
            if ( ( data[mIndex + 1] & 0x01 ) > 0 ) items.Add(0, Res2Str("pump"));
            if ( ( data[mIndex + 1] & 0x02 ) > 0 ) items.Add(1, Res2Str("fan1"));
            if ((data[mIndex + 1] & 0x04) > 0) items.Add(2, Res2Str("fan2"));
            if ((data[mIndex + 1] & 0x08) > 0) items.Add(3, Res2Str("comp"));
            if ((data[mIndex + 1] & 0x10) > 0) items.Add(4, "WFS1");
            if ((data[mIndex + 1] & 0x20) > 0) items.Add(5, "WFS2");
            if ((data[mIndex + 1] & 0x40) > 0) items.Add(6, "NPR");
            if ((data[mIndex + 1] & 0x80) > 0) items.Add(7, Res2Str("cold_water_outlet_low_temp"));
            // Keys 8 onward come from the first byte, where bit 0x01 stands for register bit 8.
            if ((data[mIndex + 0] & 0x01) > 0) items.Add(8, Res2Str("hot_water_outlet_high_temp"));
            if ((data[mIndex + 0] & 0x02) > 0) items.Add(9, Res2Str("hot_water_outlet_low_temp"));
            if ((data[mIndex + 0] & 0x04) > 0) items.Add(10, Res2Str("cold_water_outlet_high_temp"));
            if ((data[mIndex + 0] & 0x08) > 0) items.Add(11, Res2Str("defrost_unstable"));
            // Bit 0x10 of this byte is not checked, so key 12 comes from bit 0x20. Keys are
            // numbered by hand and stay consecutive, so adding a bit means renumbering every later
            // key.
            if ((data[mIndex + 0] & 0x20) > 0) items.Add(12, Res2Str("oa_inhale_temp_diff"));
            if ((data[mIndex + 0] & 0x40) > 0) items.Add(13, Res2Str("discharge_high_temp"));
            if ((data[mIndex + 0] & 0x80) > 0) items.Add(14, Res2Str("hp"));
            // Register 299 only contributes bits 0x01, 0x04 and 0x08 of its second byte, as keys
            // 15–17. Its other bits do not show up in the list.
            mIndex = CalAddress.mGetConverterAddressPos(299);
            if ((data[mIndex + 1] & 0x01) > 0) items.Add(15, Res2Str("lp"));
            if ((data[mIndex + 1] & 0x04) > 0) items.Add(16, Res2Str("freeze"));
            if ((data[mIndex + 1] & 0x08) > 0) items.Add(17, "OCS");
            // Register 300 uses all sixteen bits. The second byte gives AI1–AI8 (keys 18–25), and
            // the first byte gives the eight MC-8NT ports (keys 26–33).
            mIndex = CalAddress.mGetConverterAddressPos(300);
            if ((data[mIndex + 1] & 0x01) > 0) items.Add(18, "AI1");
            if ((data[mIndex + 1] & 0x02) > 0) items.Add(19, "AI2");
            if ((data[mIndex + 1] & 0x04) > 0) items.Add(20, "AI3");
            if ((data[mIndex + 1] & 0x08) > 0) items.Add(21, "AI4");
            if ((data[mIndex + 1] & 0x10) > 0) items.Add(22, "AI5");
            if ((data[mIndex + 1] & 0x20) > 0) items.Add(23, "AI6");
            if ((data[mIndex + 1] & 0x40) > 0) items.Add(24, "AI7");
            if ((data[mIndex + 1] & 0x80) > 0) items.Add(25, "AI8");
            // Port labels are literal strings, so they are not translated.
            if ((data[mIndex + 0] & 0x01) > 0) items.Add(26, "MC-8NT Port1");
            if ((data[mIndex + 0] & 0x02) > 0) items.Add(27, "MC-8NT Port2");
            if ((data[mIndex + 0] & 0x04) > 0) items.Add(28, "MC-8NT Port3");
            if ((data[mIndex + 0] & 0x08) > 0) items.Add(29, "MC-8NT Port4");
            if ((data[mIndex + 0] & 0x10) > 0) items.Add(30, "MC-8NT Port5");
            if ((data[mIndex + 0] & 0x20) > 0) items.Add(31, "MC-8NT Port6");
            if ((data[mIndex + 0] & 0x40) > 0) items.Add(32, "MC-8NT Port7");
            if ((data[mIndex + 0] & 0x80) > 0) items.Add(33, "MC-8NT Port8");
            // Register 301 contributes the low four bits of its second byte, as keys 34–37. Each
            // key is a distinct constant and the dictionary was cleared, so Add cannot hit a
            // duplicate key in one call.
            mIndex = CalAddress.mGetConverterAddressPos(301);
            if ((data[mIndex + 1] & 0x01) > 0) items.Add(34, Res2Str("hp_sensor"));
            if ((data[mIndex + 1] & 0x02) > 0) items.Add(35, Res2Str("lp_sensor"));
            // This label is a literal rather than a Res2Str lookup, so it shows the same text in
            // every language.
            if ((data[mIndex + 1] & 0x04) > 0) items.Add(36, "SPG-FC 통신");
            if ((data[mIndex + 1] & 0x08) > 0) items.Add(37, Res2Str("mc8nt_comm"));

            // Between 0 and 38, because there are 38 distinct keys.
            return items.Count();
        }
        #endregion

        #region CheckControllerIsRunning
        /// <summary>
        /// Reports running when bit 0x01 of the second byte of register 297 is set. RunControl
        /// writes this same register.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int mIndex = CalAddress.mGetConverterAddressPos(297);
            if ((data[mIndex + 1] & 0x01) > 0) return true;
            return false;
        }
        #endregion

        #region CheckControllerIsWarning
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Reports a warning if any of the eight bytes starting at register 298's offset is
            // nonzero. This includes bits that CheckWarningData does not name, such as bit 0x10 of
            // register 298's first byte. So the controller can be in warning while that method
            // adds no entry.
            int mIndex = CalAddress.mGetConverterAddressPos(298);
            if ( data[mIndex + 0] > 0 || data[mIndex + 1] > 0 || data[mIndex + 2] > 0 || data[mIndex + 3] > 0 ||
                data[mIndex + 4] > 0 || data[mIndex + 5] > 0 || data[mIndex + 6] > 0 || data[mIndex + 7] > 0 )
                return true;
            return false;
        }
        #endregion

        #region TrendDataLogging
        /// <summary>
        /// Appends one sample per channel to controller.loggingDataForStatus on each poll. There
        /// are 14 channels, in slot order 0–13, and SummaryTrendData reads them later in the same
        /// order.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            // Slot index into loggingDataForStatus. Each block below ends with mIndex++, so
            // inserting or removing a block shifts every later slot and must be mirrored in
            // SummaryTrendData.
            int mIndex = 0;

            #region OA_Temp
            // The recent_data indices used here equal the register addresses used elsewhere in
            // this class minus 200, the first polled address. For example, 134 pairs with register
            // 334 and 13 with register 213. Bits 0x01–0x80 of entry 134 enable channels 0–7 in
            // turn.
            if ((controller.recent_data[134] & 0x01) > 0)
            {
                // Raw counts are tenths. A raw 253 becomes 25.3, give or take the usual double
                // rounding.
                value = controller.recent_data[13] * 0.1;

                // Only enabled channels accumulate. When the bit is off, the else branch clears
                // this slot and drops the samples gathered so far, so the summary skips the
                // channel unless samples arrive again before it runs.
                controller.loggingDataForStatus[mIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[mIndex].Clear();
            mIndex++;
            #endregion

            #region Comp In
            if ((controller.recent_data[134] & 0x02) > 0)
            {
                value = controller.recent_data[14] * 0.1;

                controller.loggingDataForStatus[mIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[mIndex].Clear();
            mIndex++;
            #endregion

            #region Comp Out
            if ((controller.recent_data[134] & 0x04) > 0)
            {
                value = controller.recent_data[15] * 0.1;

                controller.loggingDataForStatus[mIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[mIndex].Clear();
            mIndex++;
            #endregion

            #region Water In
            if ((controller.recent_data[134] & 0x08) > 0)
            {
                value = controller.recent_data[16] * 0.1;

                controller.loggingDataForStatus[mIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[mIndex].Clear();
            mIndex++;
            #endregion

            #region Water Out
            if ((controller.recent_data[134] & 0x10) > 0)
            {
                value = controller.recent_data[17] * 0.1;

                controller.loggingDataForStatus[mIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[mIndex].Clear();
            mIndex++;
            #endregion

            #region Hot Water In
            if ((controller.recent_data[134] & 0x20) > 0)
            {
                value = controller.recent_data[18] * 0.1;

                controller.loggingDataForStatus[mIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[mIndex].Clear();
            mIndex++;
            #endregion

            #region Hot Water Out
            if ((controller.recent_data[134] & 0x40) > 0)
            {
                value = controller.recent_data[19] * 0.1;

                controller.loggingDataForStatus[mIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[mIndex].Clear();
            mIndex++;
            #endregion

            #region Cold Water In
            if ((controller.recent_data[134] & 0x80) > 0)
            {
                value = controller.recent_data[20] * 0.1;

                controller.loggingDataForStatus[mIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[mIndex].Clear();
            mIndex++;
            #endregion

            #region Cold Water Out
            // Channels 8–10 take their enable bits 0x01, 0x02 and 0x04 from entry 235 (register
            // 435) instead of 134.
            if ((controller.recent_data[235] & 0x01) > 0)
            {
                value = controller.recent_data[29] * 0.1;

                controller.loggingDataForStatus[mIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[mIndex].Clear();
            mIndex++;
            #endregion

            #region Hybrid In
            if ((controller.recent_data[235] & 0x02) > 0)
            {
                value = controller.recent_data[30] * 0.1;

                controller.loggingDataForStatus[mIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[mIndex].Clear();
            mIndex++;
            #endregion

            #region Hybrid Out
            if ((controller.recent_data[235] & 0x04) > 0)
            {
                value = controller.recent_data[31] * 0.1;

                controller.loggingDataForStatus[mIndex].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[mIndex].Clear();
            mIndex++;
            #endregion

            #region MC8NT1
            // The last three channels have no enable bit and are sampled on every call. Unlike the
            // others, each value is rounded to one decimal before it is added.
            value = Math.Round(controller.recent_data[38] * 0.1, 1);
            controller.loggingDataForStatus[mIndex].AddValue(value, true);
            mIndex++;
            #endregion

            #region MC8NT2
            // Slot 12, taken from entry 39 (register 239).
            value = Math.Round(controller.recent_data[39] * 0.1, 1);
            controller.loggingDataForStatus[mIndex].AddValue(value, true);
            mIndex++;
            #endregion

            #region MC8NT3
            // Slot 13 is the final slot, matching the last block SummaryTrendData reads.
            value = Math.Round(controller.recent_data[40] * 0.1, 1);
            controller.loggingDataForStatus[mIndex].AddValue(value, true);
            mIndex++;
            #endregion


        }
        #endregion

        #region SummaryTrendData
        /// <summary>
        /// Turns each non-empty logging slot into a max/avg/min trend record keyed by register
        /// address. It then empties all slots and restarts the period, so each call covers only the
        /// samples taken since the previous one.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Reused for each channel below; they are always assigned before use inside each
            // non-empty branch.
            double max, min, avg;

            TrendLogItems trendLogs = new TrendLogItems(controller);

            // Walks the same slot order 0–13 that TrendDataLogging writes.
            int mIndex = 0;
            // OA_Temp
            if ( controller.loggingDataForStatus[mIndex].count > 0 )
            {
                // An empty slot (count 0) is skipped, which also avoids dividing by zero. Max and
                // min are rounded to one decimal before they are stored.
                max = controller.loggingDataForStatus[mIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[mIndex].min;
                min = Math.Round(min, 1);
                // The average is sum divided by count; for example, a sum of 75.6 over 3 samples
                // gives 25.2. The cast forces floating-point division whatever the type of sum.
                avg = (double)controller.loggingDataForStatus[mIndex].sum / controller.loggingDataForStatus[mIndex].count;
                avg = Math.Round(avg, 1);

                // Slot 0 is recorded under address 213. The addresses used below (213–220,
                // 229–231, 238–240) are the ones GetTrendDataItemAddress returns for indices 0–13,
                // each slot's address being its recent_data index plus 200.
                trendLogs.AddTrendItem(213, max, avg, min, 0, false);
            }
            mIndex++;

            // Comp In
            if ( controller.loggingDataForStatus[mIndex].count > 0 )
            {
                max = controller.loggingDataForStatus[mIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[mIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[mIndex].sum / controller.loggingDataForStatus[mIndex].count;
                avg = Math.Round(avg, 1);

                trendLogs.AddTrendItem(214, max, avg, min, 0, false);
            }
            mIndex++;

            // Comp Out
            if ( controller.loggingDataForStatus[mIndex].count > 0 )
            {
                max = controller.loggingDataForStatus[mIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[mIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[mIndex].sum / controller.loggingDataForStatus[mIndex].count;
                avg = Math.Round(avg, 1);

                trendLogs.AddTrendItem(215, max, avg, min, 0, false);
            }
            mIndex++;

            // Water In
            if ( controller.loggingDataForStatus[mIndex].count > 0 )
            {
                max = controller.loggingDataForStatus[mIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[mIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[mIndex].sum / controller.loggingDataForStatus[mIndex].count;
                avg = Math.Round(avg, 1);

                trendLogs.AddTrendItem(216, max, avg, min, 0, false);

            }
            mIndex++;

            // Water Out
            if ( controller.loggingDataForStatus[mIndex].count > 0 )
            {
                max = controller.loggingDataForStatus[mIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[mIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[mIndex].sum / controller.loggingDataForStatus[mIndex].count;
                avg = Math.Round(avg, 1);

                trendLogs.AddTrendItem(217, max, avg, min, 0, false);
            }
            mIndex++;

            // Hot Water In
            if ( controller.loggingDataForStatus[mIndex].count > 0 )
            {
                max = controller.loggingDataForStatus[mIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[mIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[mIndex].sum / controller.loggingDataForStatus[mIndex].count;
                avg = Math.Round(avg, 1);

                trendLogs.AddTrendItem(218, max, avg, min, 0, false);
            }
            mIndex++;

            // Hot Water Out
            if ( controller.loggingDataForStatus[mIndex].count > 0 )
            {
                max = controller.loggingDataForStatus[mIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[mIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[mIndex].sum / controller.loggingDataForStatus[mIndex].count;
                avg = Math.Round(avg, 1);

                trendLogs.AddTrendItem(219, max, avg, min, 0, false);
            }
            mIndex++;

            // Cold Water In
            if ( controller.loggingDataForStatus[mIndex].count > 0 )
            {
                max = controller.loggingDataForStatus[mIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[mIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[mIndex].sum / controller.loggingDataForStatus[mIndex].count;
                avg = Math.Round(avg, 1);

                trendLogs.AddTrendItem(220, max, avg, min, 0, false);
            }
            mIndex++;

            // Cold Water Out
            if ( controller.loggingDataForStatus[mIndex].count > 0 )
            {
                max = controller.loggingDataForStatus[mIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[mIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[mIndex].sum / controller.loggingDataForStatus[mIndex].count;
                avg = Math.Round(avg, 1);

                // The address jumps from 220 to 229 here, mirroring the jump from recent_data[20]
                // to [29] in TrendDataLogging.
                trendLogs.AddTrendItem(229, max, avg, min, 0, false);
            }
            mIndex++;

            // Hybrid In
            if ( controller.loggingDataForStatus[mIndex].count > 0 )
            {
                max = controller.loggingDataForStatus[mIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[mIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[mIndex].sum / controller.loggingDataForStatus[mIndex].count;
                avg = Math.Round(avg, 1);

                trendLogs.AddTrendItem(230, max, avg, min, 0, false);
            }
            mIndex++;

            // Hybrid Out
            if ( controller.loggingDataForStatus[mIndex].count > 0 )
            {
                max = controller.loggingDataForStatus[mIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[mIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[mIndex].sum / controller.loggingDataForStatus[mIndex].count;
                avg = Math.Round(avg, 1);

                trendLogs.AddTrendItem(231, max, avg, min, 0, false);
            }
            mIndex++;

            // MC8NT1
            if ( controller.loggingDataForStatus[mIndex].count > 0 )
            {
                max = controller.loggingDataForStatus[mIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[mIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[mIndex].sum / controller.loggingDataForStatus[mIndex].count;
                avg = Math.Round(avg, 1);

                // The last three slots go to 238, 239 and 240, in line with recent_data entries
                // 38–40.
                trendLogs.AddTrendItem(238, max, avg, min, 0, false);
            }
            mIndex++;

            // MC8NT2
            if ( controller.loggingDataForStatus[mIndex].count > 0 )
            {
                max = controller.loggingDataForStatus[mIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[mIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[mIndex].sum / controller.loggingDataForStatus[mIndex].count;
                avg = Math.Round(avg, 1);

                trendLogs.AddTrendItem(239, max, avg, min, 0, false);
            }
            mIndex++;

            // MC8NT3
            if ( controller.loggingDataForStatus[mIndex].count > 0 )
            {
                max = controller.loggingDataForStatus[mIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[mIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[mIndex].sum / controller.loggingDataForStatus[mIndex].count;
                avg = Math.Round(avg, 1);

                trendLogs.AddTrendItem(240, max, avg, min, 0, false);
            }

            // Clearing here ends the current period. Calling this method again before new samples
            // arrive returns no items for channels that had no new samples.
            controller.ClearLoggingBuffer();
            // Marks the start of the next logging period.
            controller.first_data_logging_time = DateTime.Now;

            return trendLogs;
        }
        #endregion

        #region ExcelPrintData
        /// <summary>
        /// Writes one controller's block into a daily sheet, starting at column datum. On success
        /// it moves datum past the block so the next controller's block follows.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout must be drawn before the values, because the values are written into
                // the cells it formats.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // The block spans 13 columns, one per item, from datum to datum + 12. datum
                // advances only after both writes succeed, so after an exception it is unchanged
                // and false is returned.
                datum += 13;
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region ExcelExportTemplate
        /// <summary>
        /// Lists the export column labels with their trend addresses. The 13 entries follow the
        /// same order as ExcelBaseLayoutForDaily and ExcelPrintDataForDaily, and there is no entry
        /// for 238. The first eleven columns get width 10, and the last two keep the default.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(controller.Name,
                                                                                new ExcelDraw.ExcelTrenditems[]{    new ExcelDraw.ExcelTrenditems("AI1", 213) { horizontalWidth = 10 },
                                                                                                                    new ExcelDraw.ExcelTrenditems("AI2", 214) { horizontalWidth = 10 },
                                                                                                                    new ExcelDraw.ExcelTrenditems("AI3", 215) { horizontalWidth = 10 },
                                                                                                                    new ExcelDraw.ExcelTrenditems("AI4", 216) { horizontalWidth = 10 },
                                                                                                                    new ExcelDraw.ExcelTrenditems("AI5", 217) { horizontalWidth = 10 },
                                                                                                                    new ExcelDraw.ExcelTrenditems("AI6", 218) { horizontalWidth = 10 },
                                                                                                                    new ExcelDraw.ExcelTrenditems("AI7", 219) { horizontalWidth = 10 },
                                                                                                                    new ExcelDraw.ExcelTrenditems("AI8", 220) { horizontalWidth = 10 },
                                                                                                                    new ExcelDraw.ExcelTrenditems("MC8NT1", 229) { horizontalWidth = 10 },
                                                                                                                    new ExcelDraw.ExcelTrenditems("MC8NT2", 230) { horizontalWidth = 10 },
                                                                                                                    new ExcelDraw.ExcelTrenditems("MC8NT3", 231) ,
                                                                                                                    new ExcelDraw.ExcelTrenditems("HP", 239),
                                                                                                                    new ExcelDraw.ExcelTrenditems("LP", 240)
                                                                                });
            return group;
        }
        /// <summary>
        /// Formats one controller's block. EPPlus's GetAddress takes the row first and then the
        /// column, so datum and curY are column numbers here. The block covers columns datum to
        /// datum + 12 and rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null sheet draws nothing, but ExcelPrintData still advances datum afterwards.
            if (ws == null) return;

            int curY;
            string cellAddress = string.Empty;
            // The distance from the block's first column to its last. With 13 items it equals the
            // item count minus one.
            int mergeOffset = 12;

            // 1. Title field
            curY = datum + mergeOffset;
            // Row 4 across all 13 columns is merged into one title cell holding the controller
            // name.
            cellAddress = ExcelCellBase.GetAddress(4, datum, 4, curY);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // 2. Item field
            curY = datum;
            // Each label goes in its own column as curY steps from datum. Cell colors alternate
            // between 3 and 4, except that MC8NT3 and HP both use color 3.
            ExcelDrawTrendItem(ws, curY++, "AI1", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, curY++, "AI2", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, curY++, "AI3", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, curY++, "AI4", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, curY++, "AI5", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, curY++, "AI6", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, curY++, "AI7", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, curY++, "AI8", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, curY++, "MC8NT1", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, curY++, "MC8NT2", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, curY++, "MC8NT3", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, curY++, "HP", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, curY++, "LP", ref excelCellColor4, false);

            // Border around value field (Text, Date 영역을 제외한다.)
            curY = datum + mergeOffset;
            // Thin outer frame from row 4 down to the last record row, across the block's first to
            // last column.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, curY), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, curY), ExcelBorderStyle.Thin);

            // try to create only border at two cells below.
            curY = datum + mergeOffset;
            // Row 5 gets top and bottom borders across the block and row 6 gets a bottom border,
            // which sets the header rows apart from the record rows.
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, curY);
            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            curY = datum;
            curY += mergeOffset;
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6, curY);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            curY = datum;
            curY++;
            // Columns at odd offsets datum+1, +3, …, +11 (six columns) get left and right borders
            // from row 5 down. Each one also draws the edges it shares with its neighbours, so a
            // vertical line ends up between every pair of columns in the block.
            for (curY = datum + 1; curY < datum + mergeOffset; curY += 2)
            {
                cellAddress = ExcelCellBase.GetAddress(5, curY, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, curY);
                ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }

            // Convert.ToChar gives the character whose code is datum + 12. GetAddress takes an
            // int, so the char converts back to that same number, and curPos is simply the last
            // column.
            char curPos = Convert.ToChar(datum + mergeOffset);
            // Rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT get dotted bottom lines between
            // records. The last record row is left to the thin outer frame.
            for (int item = 0; item < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; item++)
            {
                cellAddress = ExcelCellBase.GetAddress((item + 7), datum, (item + 7), curPos);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Fills each label's column with the logged values for its address, using curY as the
        /// column. The address order must match the labels drawn by ExcelBaseLayoutForDaily, or
        /// values land under the wrong heading.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            // A null log writes nothing, but the layout drawn before this call stays on the sheet.
            if (logValues == null) return;

            int curY;
            string cellAddress = string.Empty;

            curY = datum;
            ExcelPrintLogValues(ws, logValues, 213, curY++, false);
            ExcelPrintLogValues(ws, logValues, 214, curY++, false);
            ExcelPrintLogValues(ws, logValues, 215, curY++, false);
            ExcelPrintLogValues(ws, logValues, 216, curY++, false);
            ExcelPrintLogValues(ws, logValues, 217, curY++, false);
            ExcelPrintLogValues(ws, logValues, 218, curY++, false);
            ExcelPrintLogValues(ws, logValues, 219, curY++, false);
            ExcelPrintLogValues(ws, logValues, 220, curY++, false);
            // The jump from 220 to 229 follows the same gap as the layout's MC8NT1 column.
            ExcelPrintLogValues(ws, logValues, 229, curY++, false);
            ExcelPrintLogValues(ws, logValues, 230, curY++, false);
            ExcelPrintLogValues(ws, logValues, 231, curY++, false);
            // Address 238 is skipped, so HP and LP take the 12th and 13th columns.
            ExcelPrintLogValues(ws, logValues, 239, curY++, false);
            ExcelPrintLogValues(ws, logValues, 240, curY++, false);
        }
        #endregion

        #region GetTrendDataItems
        /// <summary>
        /// Fills the caller's list with 14 display names whose positions match
        /// GetTrendDataItemAddress. Entry 11 is the localized superheat label, which pairs with
        /// address 238.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1. Otherwise the list is cleared and 14 is returned.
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
            // Localized, unlike the literal labels around it.
            items.Add(Res2Str("superheat_degree"));
            items.Add("HP");
            items.Add("LP");

            return items.Count();
        }
        #endregion

        #region GetTrendDataItemAddress
        /// <summary>
        /// Maps a trend item's position to its register address. Any index outside 0–13 returns
        /// 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xffff;
            if (index == 0) address = 213;
            else if (index == 1) address = 214;
            else if (index == 2) address = 215;
            else if (index == 3) address = 216;
            else if (index == 4) address = 217;
            else if (index == 5) address = 218;
            else if (index == 6) address = 219;
            else if (index == 7) address = 220;
            else if (index == 8) address = 229;
            else if (index == 9) address = 230;
            else if (index == 10) address = 231;
            else if (index == 11) address = 238;
            else if (index == 12) address = 239;
            else if (index == 13) address = 240;
            return address;
        }
        #endregion

        #region GetPollingDataCount
        public int GetPollingDataCount()
        {
            // PollingData indices 0 to 2 are valid, and CheckRecvData expects their replies in
            // that order.
            return 3;
        }
        #endregion

        #region GetPollingData
        /// <summary>
        /// Builds an 8-byte Modbus read-holding-registers request: slave id, function 0x03, start
        /// address, register count and CRC. The three blocks are 200–289, 290–379 and 380–459,
        /// which together form the continuous range the other methods read.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort tempValue;
            byte[] data = null;

            if (index == 0)
            {
                //! 1. Running Status & Alarm
                byte[] retData = new byte[8];

                retData[0] = id;        // 요청 ID
                retData[1] = 0x03;      // Function

                tempValue = 200;                            // 시작주소
                // On a little-endian host BitConverter puts the low byte first, so copying data[1]
                // and then data[0] writes the field big-endian. For example, 200 = 0x00C8 is sent
                // as 0x00 then 0xC8.
                data = BitConverter.GetBytes(tempValue);
                retData[2] = data[1];
                retData[3] = data[0];

                // 90 registers is 0x005A. The extra five reply bytes are the id, the function, the
                // byte count and two CRC bytes.
                tempValue = 90;                             // ( 2 x 90 ) + 5 = 185
                data = BitConverter.GetBytes(tempValue);
                retData[4] = data[1];
                retData[5] = data[0];

                // The CRC covers bytes 0–5 and is stored in the same data[1], data[0] order as the
                // other fields.
                tempValue = CRC.GetCRC16(retData, 6);         // CRC값 
                data = BitConverter.GetBytes(tempValue);
                retData[6] = data[1];
                retData[7] = data[0];

                return retData;

            }
            else if (index == 1)
            {
                //! 2. Parameter
                byte[] retData = new byte[8];

                retData[0] = id;        // 요청 ID
                retData[1] = 0x03;      // Function

                // The second block continues where the first ends: 200 + 90 = 290, covering
                // registers 290–379.
                tempValue = 290;                        // 시작주소
                data = BitConverter.GetBytes(tempValue);
                retData[2] = data[1];
                retData[3] = data[0];

                tempValue = 90;                             // ( 2 x 90 ) + 5 = 185
                data = BitConverter.GetBytes(tempValue);
                retData[4] = data[1];
                retData[5] = data[0];

                tempValue = CRC.GetCRC16(retData, 6);         // CRC값 
                data = BitConverter.GetBytes(tempValue);
                retData[6] = data[1];
                retData[7] = data[0];

                return retData;
            }
            else if (index == 2)
            {
                //! 3. Parameter2
                byte[] retData = new byte[8];

                retData[0] = id;        // 요청 ID
                retData[1] = 0x03;      // Function

                // 380 = 290 + 90, and 80 registers reach 459, the highest address used in this
                // class.
                tempValue = 380;                        // 시작주소
                data = BitConverter.GetBytes(tempValue);
                retData[2] = data[1];
                retData[3] = data[0];

                tempValue = 80;                             // ( 2 x 80 ) + 5 = 165
                data = BitConverter.GetBytes(tempValue);
                retData[4] = data[1];
                retData[5] = data[0];

                tempValue = CRC.GetCRC16(retData, 6);         // CRC값 
                data = BitConverter.GetBytes(tempValue);
                retData[6] = data[1];
                retData[7] = data[0];

                return retData;
            }
            // Any index other than 0–2 gives null.
            return null;
        }
        #endregion

        #region CheckRecvData
        /// <summary>
        /// Joins the three replies into the controller's data buffer, choosing the expected reply
        /// by the controller's buffering count. Returns true only once the third reply has been
        /// stored.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // A reply with the wrong length at any stage clears the buffer, so a partial set is
            // dropped rather than joined with later replies.
            if (controller.DataBufferingCount == 0)
            {
                // 93 + 92 = 185, the size of a reply to a 90-register read. The first reply is
                // kept from byte 0 with its two CRC bytes dropped, so the buffer starts with the
                // 3-byte header.
                if (length == 93 + 92)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 1)
            {
                if (length == 93 + 92)
                {
                    // The second reply stores 185 − 5 = 180 bytes starting at offset 3. That is
                    // register data only, so it follows straight after the first block's data.
                    controller.BufferingData(packet, 3, length - 5);
                }
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // 93 + 72 = 165 is the size of the 80-register reply. length − 3 = 162 bytes from
                // offset 3 are stored, and this is the only path that returns true.
                if (length == 93 + 72)
                {
                    controller.BufferingData(packet, 3, length - 3);

                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            // The first two stages always return false, whether the reply was stored or the buffer
            // was cleared.
            return false;
        }
        #endregion

        #region PrintLogData
        /// <summary>
        /// 700 = 14 columns × 50 units, matching the column steps in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 700;
        }

        /// <summary>
        /// Draws a 30-high title bar at y 70, then a 40-high header row of 14 labels, then each
        /// address's values in a 50-wide column below, left to right. The order is the same as
        /// GetTrendDataItems.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int PageWidth = GetPrintPageWidth();

            // The title spans the full page width returned by GetPrintPageWidth.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, PageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect("AI1", g, mNormalFont, leftOffset, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 100, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 150, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI5", g, mNormalFont, leftOffset + 200, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI6", g, mNormalFont, leftOffset + 250, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI7", g, mNormalFont, leftOffset + 300, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI8", g, mNormalFont, leftOffset + 350, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT1", g, mNormalFont, leftOffset + 400, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT2", g, mNormalFont, leftOffset + 450, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT3", g, mNormalFont, leftOffset + 500, topOffset, 50, 40, mSFAlignmentCenter);
            // The 12th column uses the localized superheat label and pairs with address 238 below.
            DrawTextWithRect(Res2Str("superheat_degree"), g, mNormalFont, leftOffset + 550, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("HP", g, mNormalFont, leftOffset + 600, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("LP", g, mNormalFont, leftOffset + 650, topOffset, 50, 40, mSFAlignmentCenter);

            // Value rows start directly under the 40-high header row.
            topOffset += 40;

            int ypos = topOffset;

            // Each call draws one column at the current leftOffset, and the += 50 after it keeps
            // the values aligned under the headers. The address order must match the header
            // labels.
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 215, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 216, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 217, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 219, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 229, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 230, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 231, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            // Address 238 appears here, although the Excel export leaves it out.
            PrintLogDataItem(g, 238, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 239, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 240, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
        }
        #endregion

        #region GetDetailView
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView retDetailView;
            // A new detail view is created on every call, and InitializeUI runs before it is
            // returned.
            retDetailView = new DV_ESSHPDDC478V111(controller);
            retDetailView.InitializeUI();

            return retDetailView;
        }
        #endregion

        #region GetControllerItem
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Only the converter id, controller id and name are set. The eight text arguments
            // start empty and the remaining number and flags start at zero and false, until
            // UpdateUIForControllerItem fills them in.
            return new ControllerItem( controller.ConverterID, controller.ID, controller.Name, "", "", "", "", "", "", "", "", 0, false, false, false, false );
        }
        #endregion

        #region NoReplyForControllerItem
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Called when the controller does not reply; InitDataForNoReply resets the item's
            // data.
            item.InitDataForNoReply();
        }
        #endregion

        #region UpdateUIForControllerItem
        /// <summary>
        /// Fills the four display slots of a list item from a received packet. Register 441 decides
        /// which sensors go into the slots, and per-sensor enable bits decide which slots are
        /// shown.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short value;

            // Register 334 is a bit set. Bit 0 sets bOATemp, bits 1 and 2 the heat-source in/out
            // flags, bit 3 bCompInTemper, and bits 6 and 7 the water in/out flags.
            ushort indicatingElement = CalAddress.mGetConverterAddrToUInt16(packet, 334);
            bool bOATemp = (indicatingElement & 0x01) > 0;
            bool bHeatSourceInTemper = (indicatingElement >> 1 & 0x01) > 0;
            bool bHeatSourceOutTemper = (indicatingElement >> 2 & 0x01) > 0;
            bool bCompInTemper = (indicatingElement >> 3 & 0x01) > 0;
            bool bWaterInTemper = (indicatingElement >> 6 & 0x01) > 0;
            bool bWaterOutTemper = (indicatingElement >> 7 & 0x01) > 0;

            // Register 435's bits 0 and 1 gate the bCHWInTemper and bCHWOutTemper pair, which only
            // the mode 1 branch uses.
            ushort element2 = CalAddress.mGetConverterAddrToUInt16(packet, 435);
            bool bCHWInTemper = (element2 & 0x01) > 0;
            bool bCHWOutTemper = (element2 >> 1 & 0x01) > 0;


            // 운전 모드
            ushort chmode = CalAddress.mGetConverterAddrToUInt16(packet, 441);
            // Value 0 has its own layout and value 1 has another. Any other value, not just 2,
            // falls through to the last branch.
            if ( chmode == 0 ) // 냉방
            {
                // A slot whose flag is off keeps the name and value text from earlier updates,
                // because only IsShowValue changes for it.
                item.IsShowValue1 = bOATemp;
                item.IsShowValue2 = bCompInTemper;
                item.IsShowValue3 = bWaterInTemper;
                item.IsShowValue4 = bWaterOutTemper;

                if ( bOATemp )
                {
                    item.Value1Name = Res2Str("oa_temper");
                    // Readings are signed 16-bit tenths of a degree, so a raw -52 shows as "-5.2℃"
                    // and 253 as "25.3℃".
                    value = CalAddress.mGetConverterAddrToInt16(packet, 213);
                    item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
                }
                // Slot 2 is gated by the comp-in flag (bit 3) but shows register 216.
                if ( item.IsShowValue2 )
                {
                    item.Value2Name = "Comp In";
                    value = CalAddress.mGetConverterAddrToInt16(packet, 216);
                    item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
                }
                if ( item.IsShowValue3 )
                {
                    item.Value3Name = "Water In";
                    value = CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
                }
                if ( item.IsShowValue4 )
                {
                    item.Value4Name = "Water Out";
                    value = CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value4Current = string.Format("{0:F1}℃", value * 0.1);
                }
            }
            else if ( chmode == 1 ) // 온수
            {
                // Mode 1 reuses registers 219 and 220 as the hot-water pair. It fills slots 3 and
                // 4 from registers 229 and 230, gated by register 435.
                item.IsShowValue1 = bWaterInTemper;
                item.IsShowValue2 = bWaterOutTemper;
                item.IsShowValue3 = bCHWInTemper;
                item.IsShowValue4 = bCHWOutTemper;

                if ( item.IsShowValue1 )
                {
                    item.Value1Name = string.Format("{0} IN", Res2Str("hot_water"));
                    value = CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
                }
                if ( item.IsShowValue2 )
                {
                    item.Value2Name = string.Format("{0} Out", Res2Str("hot_water"));
                    value = CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
                }
                if ( item.IsShowValue3 )
                {
                    item.Value3Name = string.Format("{0} In", Res2Str("cold_water"));
                    // Register 229 feeds trend slot 8 and appears only in this branch of the list
                    // item.
                    value = CalAddress.mGetConverterAddrToInt16(packet, 229);
                    item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
                }
                if ( item.IsShowValue4 )
                {
                    item.Value4Name = string.Format("{0} Out", Res2Str("cold_water"));
                    value = CalAddress.mGetConverterAddrToInt16(packet, 230);
                    item.Value4Current = string.Format("{0:F1}℃", value * 0.1);
                }
            }
            else // 복합
            {
                // The remaining mode shows registers 214 and 215 as the heat-source pair, and the
                // same 219 and 220 as the load side.
                item.IsShowValue1 = bHeatSourceInTemper;
                item.IsShowValue2 = bHeatSourceOutTemper;
                item.IsShowValue3 = bWaterInTemper;
                item.IsShowValue4 = bWaterOutTemper;


                if ( item.IsShowValue1 )
                {
                    item.Value1Name = string.Format("{0} IN", Res2Str("heat_source_side"));
                    value = CalAddress.mGetConverterAddrToInt16(packet, 214);
                    item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
                }
                if ( item.IsShowValue2 )
                {
                    item.Value2Name = string.Format("{0} Out", Res2Str("heat_source_side"));
                    value = CalAddress.mGetConverterAddrToInt16(packet, 215);
                    item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
                }
                if ( item.IsShowValue3 )
                {
                    item.Value3Name = string.Format("{0} In", Res2Str("load_side"));
                    value = CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
                }
                if ( item.IsShowValue4 )
                {
                    item.Value4Name = string.Format("{0} Out", Res2Str("load_side"));
                    value = CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value4Current = string.Format("{0:F1}℃", value * 0.1);
                }
            }

            // The run and warning states are copied from the controller rather than decoded from
            // this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            ushort element3 = CalAddress.mGetConverterAddrToUInt16(packet, 297);
            // Defrosting comes from bit 0x10 of register 297, the same register that holds the
            // running bit.
            item.IsDefrosting = (element3 & 0x10) > 0;

            // Copied last, so the other fields are already updated when the item's connection
            // state is set.
            item.IsConnected = controller.IsConnected;
        }
        #endregion

        #region UpdateFloorPlanPanel
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates are handed to the shared FPP_ESSHP101 handler along with the same
            // packet.
            FPP_ESSHP101.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes register 297 through XProtocolManager's ChangeBit, passing the localized
            // run_handling label and the Run and Stop texts. CheckControllerIsRunning reads this
            // same register.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 297, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
        }
    }
}
