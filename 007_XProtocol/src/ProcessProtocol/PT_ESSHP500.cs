/*
 * Implements the process-protocol interface for one controller type as a single shared instance,
 * covering polling, reply reassembly, status and warning decoding, trend logging, Excel and print
 * reports, and list-item updates. Polling sends two Modbus read-holding-register requests
 * (function 3), one for addresses 200–319 and one for 320–444. CheckRecvData joins the two replies
 * in the controller's buffer and reports completion only once the second reply is in. The other
 * members decode registers from that buffer or from controller.recent_data, scaling most raw words
 * by 0.1. The trend, Excel, print and log-list members all use one ordered list of twenty register
 * addresses (213–220, 229–235, 238–240, 254, 255), so a change to that list must be made in every
 * one of them at the same slot position.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller state: every method receives the Controller, packet or buffer it
    /// works on, so the one shared instance serves all controllers of this type.
    /// </summary>
    class PT_ESSHP500 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// volatile so that a thread skipping the lock in Instance sees a fully built object rather
        /// than a stale null or a partly constructed one.
        /// </summary>
        private static volatile PT_ESSHP500 _instance = null;
        /// <summary>
        /// Lock object used only by Instance, to serialise the first creation.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking. The unlocked null test keeps later calls lock-free. The second
        /// test inside the lock stops two threads that both saw null from each building an
        /// instance.
        /// </summary>
        public static PT_ESSHP500 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ESSHP500();
                }
            }
            return _instance;
        }
        #endregion Singleton

        #region 상태 정보
        /// <summary>
        /// Builds the event-log text for a write to one setting address, in the form 'itemName
        /// changed : value', with localized words from Res2Str. The addresses are grouped by how
        /// their value is shown: a plain number with unit, zero meaning unused, an enumerated mode,
        /// or a per-address sentinel meaning unused. An address that is not listed returns
        /// string.Empty. So does an enumerated address whose value has no branch, so callers should
        /// treat an empty result as no message.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strMessage = string.Empty;
            switch (address)
            {
                // Three-way mode: 0, 1 and 2 map to the cooling, heating and cooling_heating
                // resources. For example, value 1 gives 'name changed : heating' in the current
                // language. Any other value leaves the message empty.
                case 302:
                    {
                        if (value == 0)
                            strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                        else if (value == 1)
                            strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                        else if (value == 2)
                            strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_heating"));
                    }
                    break;
                case 303:
                case 304:
                case 310:
                case 311:
                case 312:
                case 313:
                case 316:
                case 318:
                case 323:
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
                case 439:
                case 441:
                case 442:
                case 443:
                case 444:
                    {
                        // The unit is appended with no separator, so value 5 with unit "min" gives
                        // 'name changed : 5min'. The double is formatted by string.Format with the
                        // current culture.
                        strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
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
                case 372:
                case 373:
                case 374:
                case 375:
                case 376:
                case 377:
                case 378:
                case 391:
                case 392:
                case 393:
                case 397:
                case 398:
                case 399:
                case 402:
                case 403:
                case 404:
                case 408:
                case 409:
                case 410:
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
                    {
                        // For these addresses zero is the off state and is shown as the unused
                        // word rather than as 0 plus the unit. Any non-zero value, negative ones
                        // included, is printed as a number with its unit.
                        if (value == 0)
                            strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 314:
                    {
                        // Values 0, 1 and 2 select the unused, always2 and run resources. A value
                        // outside 0–2 leaves the message empty.
                        if (value == 0)
                            strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always2"));
                        else if (value == 2)
                            strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    }
                    break;
                case 325:
                case 326:
                case 440:
                    {
                        // -1.1 marks unused for these addresses. The test is exact double
                        // equality, so only that exact double gives the unused word; any other
                        // value, such as -1.0, prints as a number with its unit.
                        if (value == -1.1)
                            strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 330:
                case 332:
                    {
                        // -0.1 is the unused marker for these two addresses, compared exactly in
                        // the same way.
                        if (value == -0.1)
                            strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 438:
                    {
                        // -50.1 is the unused marker for this address. Any other value, such as
                        // -50, prints as a number with its unit.
                        if (value == -50.1)
                            strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
            }
            // Still string.Empty when no case or branch matched.
            return strMessage;
        }
        #endregion

        #region Warning, Running
        /// <summary>
        /// Decodes the four warning registers at 298–301 into a key-to-label map and returns the
        /// number of warnings set, or -1 when items is null. Each key is tied to one fixed bit, so
        /// a given key always means the same warning. data must be the converted buffer in which
        /// CalAddress locates these addresses.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // -1 separates a null list from a result of zero warnings.
            if (items == null)
                return -1;

            // Clearing first means keys 0–48 are each added at most once per call, so Add cannot
            // throw on a duplicate key.
            items.Clear();

            #region warning group 1
            // Keys 0–7 come from the byte at offset +1 and keys 8–15 from the byte at offset +0,
            // from bit 0 upward in each. For example, if the byte at +1 is 0x09, bits 0 and 3 add
            // key 0 (pump) and key 3 (comp).
            int addressPos = CalAddress.mGetConverterAddressPos(298);
            if ((data[addressPos + 1] & (1 << 0)) > 0)
                items.Add(0, Res2Str("pump"));
            if ((data[addressPos + 1] & (1 << 1)) > 0)
                items.Add(1, Res2Str("fan1"));
            if ((data[addressPos + 1] & (1 << 2)) > 0)
                items.Add(2, Res2Str("fan2"));
            if ((data[addressPos + 1] & (1 << 3)) > 0)
                items.Add(3, Res2Str("comp"));
            if ((data[addressPos + 1] & (1 << 4)) > 0)
                items.Add(4, "WFS1");
            if ((data[addressPos + 1] & (1 << 5)) > 0)
                items.Add(5, "WFS2");
            if ((data[addressPos + 1] & (1 << 6)) > 0)
                items.Add(6, "NPR");
            if ((data[addressPos + 1] & (1 << 7)) > 0)
                items.Add(7, Res2Str("water_outlet_low_temp"));

            if ((data[addressPos + 0] & (1 << 0)) > 0)
                items.Add(8, Res2Str("water_outlet_high_temp"));
            if ((data[addressPos + 0] & (1 << 1)) > 0)
                items.Add(9, Res2Str("water_inlet_low_temp"));
            if ((data[addressPos + 0] & (1 << 2)) > 0)
                items.Add(10, Res2Str("water_inlet_high_temp"));
            if ((data[addressPos + 0] & (1 << 3)) > 0)
                items.Add(11, Res2Str("defrost_unstable"));
            if ((data[addressPos + 0] & (1 << 4)) > 0)
                items.Add(12, Res2Str("lp_unstable"));
            if ((data[addressPos + 0] & (1 << 5)) > 0)
                items.Add(13, Res2Str("oa_inhale_temp_diff"));
            if ((data[addressPos + 0] & (1 << 6)) > 0)
                items.Add(14, Res2Str("discharge_temper"));
            if ((data[addressPos + 0] & (1 << 7)) > 0)
                items.Add(15, Res2Str("hp"));
            #endregion

            #region warning group 2
            // Only ten bits of this register are mapped: all eight of byte +1 (keys 16–23) and
            // bits 0–1 of byte +0 (keys 24–25). Other set bits are ignored.
            addressPos = CalAddress.mGetConverterAddressPos(299);
            if ((data[addressPos + 1] & (1 << 0)) > 0)
                items.Add(16, Res2Str("lp"));
            if ((data[addressPos + 1] & (1 << 1)) > 0)
                items.Add(17, Res2Str("emergency_hp"));
            if ((data[addressPos + 1] & (1 << 2)) > 0)
                items.Add(18, Res2Str("freeze"));
            if ((data[addressPos + 1] & (1 << 3)) > 0)
                items.Add(19, "OCS");
            if ((data[addressPos + 1] & (1 << 4)) > 0)
                items.Add(20, Res2Str("comp2"));
            if ((data[addressPos + 1] & (1 << 5)) > 0)
                items.Add(21, Res2Str("oa_inhale_temp2_diff"));
            if ((data[addressPos + 1] & (1 << 6)) > 0)
                items.Add(22, Res2Str("lp2_unstable"));
            if ((data[addressPos + 1] & (1 << 7)) > 0)
                items.Add(23, Res2Str("hp2"));

            if ((data[addressPos + 0] & (1 << 0)) > 0)
                items.Add(24, Res2Str("lp2"));
            if ((data[addressPos + 0] & (1 << 1)) > 0)
                items.Add(25, Res2Str("discharge2_temper_cal"));
            #endregion

            #region warning group 3
            // All sixteen bits of this register are mapped, to keys 26–41. Several labels are
            // fixed text rather than resource lookups, so they stay the same in every language.
            addressPos = CalAddress.mGetConverterAddressPos(300);
            if ((data[addressPos + 1] & (1 << 0)) > 0)
                items.Add(26, Res2Str("oa_temper"));
            if ((data[addressPos + 1] & (1 << 1)) > 0)
                items.Add(27, "Coil1 In");
            if ((data[addressPos + 1] & (1 << 2)) > 0)
                items.Add(28, "Coil1 Out");
            if ((data[addressPos + 1] & (1 << 3)) > 0)
                items.Add(29, "Comp1 In");
            if ((data[addressPos + 1] & (1 << 4)) > 0)
                items.Add(30, "Comp1 Out");
            if ((data[addressPos + 1] & (1 << 5)) > 0)
                items.Add(31, "PHE1 Out");
            if ((data[addressPos + 1] & (1 << 6)) > 0)
                items.Add(32, "Water1 In");
            if ((data[addressPos + 1] & (1 << 7)) > 0)
                items.Add(33, "Water1 Out");

            if ((data[addressPos + 0] & (1 << 0)) > 0)
                items.Add(34, "Comp2 In");
            if ((data[addressPos + 0] & (1 << 1)) > 0)
                items.Add(35, "Comp2 Out");
            if ((data[addressPos + 0] & (1 << 2)) > 0)
                items.Add(36, "Coil2 In");
            if ((data[addressPos + 0] & (1 << 3)) > 0)
                items.Add(37, "Coil2 Out");
            if ((data[addressPos + 0] & (1 << 4)) > 0)
                items.Add(38, "PHE2 Out");
            if ((data[addressPos + 0] & (1 << 5)) > 0)
                items.Add(39, "Water2 In");
            if ((data[addressPos + 0] & (1 << 6)) > 0)
                items.Add(40, "Water2 Out");
            if ((data[addressPos + 0] & (1 << 7)) > 0)
                items.Add(41, "MC-8NT PORT8");
            #endregion

            #region warning group 4
            // Only bits 0–6 of byte +1 are mapped here (keys 42–48). Byte +0 of this register is
            // not examined.
            addressPos = CalAddress.mGetConverterAddressPos(301);
            if ((data[addressPos + 1] & (1 << 0)) > 0)
                items.Add(42, Res2Str("hp_sensor"));
            if ((data[addressPos + 1] & (1 << 1)) > 0)
                items.Add(43, Res2Str("lp_sensor"));
            if ((data[addressPos + 1] & (1 << 2)) > 0)
                items.Add(44, Res2Str("pressure_sensor_comm"));
            if ((data[addressPos + 1] & (1 << 3)) > 0)
                items.Add(45, Res2Str("mc8nt_comm"));
            if ((data[addressPos + 1] & (1 << 4)) > 0)
                items.Add(46, Res2Str("hp2_sensor"));
            if ((data[addressPos + 1] & (1 << 5)) > 0)
                items.Add(47, Res2Str("lp2_sensor"));
            if ((data[addressPos + 1] & (1 << 6)) > 0)
                items.Add(48, Res2Str("pressure_sensor2_comm"));
            #endregion

            // Number of warnings added; 0 when none of the mapped bits is set.
            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of the byte at offset +1 of address 297. A byte of 0x11 reports
        /// running, while 0x10 does not. Bit 4 of the same byte is read as defrosting in
        /// UpdateUIForControllerItem.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addressPos = CalAddress.mGetConverterAddressPos(297);
            if ((data[addressPos + 1] & (1 << 0)) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when any of the eight bytes starting at address 298's position is
        /// non-zero. Every set bit in those bytes counts, whether or not CheckWarningData maps it
        /// to a label, so this check and that method's count are separate views of the data.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addressPos = CalAddress.mGetConverterAddressPos(298);
            if (data[addressPos + 0] > 0 || data[addressPos + 1] > 0 || data[addressPos + 2] > 0 || data[addressPos + 3] > 0
                || data[addressPos + 4] > 0 || data[addressPos + 5] > 0 || data[addressPos + 6] > 0 || data[addressPos + 7] > 0)
                return true;

            return false;
        }
        #endregion

        #region 트랜드
        /// <summary>
        /// Adds one sample to each of the twenty slots of controller.loggingDataForStatus, which
        /// SummaryTrendData later reduces to max, average and min. Raw recent_data words are
        /// multiplied by 0.1, so a raw 235 is logged as 23.5. Slot order is fixed: slot k here
        /// pairs with the k-th address in SummaryTrendData and in GetTrendDataItemAddress. For
        /// example, recent_data[13] feeds slot 0, which is reported as address 213.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double dValue;
            int index = 0;
            // Slots 0–7 are gated by bits 0–7 of recent_data[134]. When a bit is clear, that slot
            // is cleared instead of gaining a sample. Bits 0, 6 and 7 gate the slots later
            // reported as 213, 219 and 220, the same bit positions UpdateUIForControllerItem reads
            // at address 334 to show those values.
            if ((controller.recent_data[134] & (1 << 0)) > 0)
            {
                dValue = controller.recent_data[13] * 0.1;
                controller.loggingDataForStatus[index].AddValue(dValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            // index advances before every block, so inserting or removing a block shifts every
            // later slot. Any such change must be matched in SummaryTrendData.
            index++;
            if ((controller.recent_data[134] & (1 << 1)) > 0)
            {
                dValue = controller.recent_data[14] * 0.1;
                controller.loggingDataForStatus[index].AddValue(dValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[134] & (1 << 2)) > 0)
            {
                dValue = controller.recent_data[15] * 0.1;
                controller.loggingDataForStatus[index].AddValue(dValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[134] & (1 << 3)) > 0)
            {
                dValue = controller.recent_data[16] * 0.1;
                controller.loggingDataForStatus[index].AddValue(dValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[134] & (1 << 4)) > 0)
            {
                dValue = controller.recent_data[17] * 0.1;
                controller.loggingDataForStatus[index].AddValue(dValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[134] & (1 << 5)) > 0)
            {
                dValue = controller.recent_data[18] * 0.1;
                controller.loggingDataForStatus[index].AddValue(dValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[134] & (1 << 6)) > 0)
            {
                dValue = controller.recent_data[19] * 0.1;
                controller.loggingDataForStatus[index].AddValue(dValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[134] & (1 << 7)) > 0)
            {
                dValue = controller.recent_data[20] * 0.1;
                controller.loggingDataForStatus[index].AddValue(dValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            // Slots 8–14 are gated by bits 0–6 of recent_data[235] and read recent_data[29]
            // through [35], which are reported as addresses 229–235.
            if ((controller.recent_data[235] & (1 << 0)) > 0)
            {
                dValue = controller.recent_data[29] * 0.1;
                controller.loggingDataForStatus[index].AddValue(dValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[235] & (1 << 1)) > 0)
            {
                dValue = controller.recent_data[30] * 0.1;
                controller.loggingDataForStatus[index].AddValue(dValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[235] & (1 << 2)) > 0)
            {
                dValue = controller.recent_data[31] * 0.1;
                controller.loggingDataForStatus[index].AddValue(dValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[235] & (1 << 3)) > 0)
            {
                dValue = controller.recent_data[32] * 0.1;
                controller.loggingDataForStatus[index].AddValue(dValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[235] & (1 << 4)) > 0)
            {
                dValue = controller.recent_data[33] * 0.1;
                controller.loggingDataForStatus[index].AddValue(dValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[235] & (1 << 5)) > 0)
            {
                dValue = controller.recent_data[34] * 0.1;
                controller.loggingDataForStatus[index].AddValue(dValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[235] & (1 << 6)) > 0)
            {
                dValue = controller.recent_data[35] * 0.1;
                controller.loggingDataForStatus[index].AddValue(dValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            // The last five slots (recent_data 38, 39, 40, 54 and 55) are always sampled, with no
            // gate bit. They are rounded to one decimal here, so raw 123 is stored as 12.3 without
            // binary noise such as 12.300000000000001. The gated slots are rounded only at summary
            // time.
            dValue = Math.Round(controller.recent_data[38] * 0.1, 1);
            controller.loggingDataForStatus[index].AddValue(dValue, true);

            index++;
            dValue = Math.Round(controller.recent_data[39] * 0.1, 1);
            controller.loggingDataForStatus[index].AddValue(dValue, true);

            index++;
            dValue = Math.Round(controller.recent_data[40] * 0.1, 1);
            controller.loggingDataForStatus[index].AddValue(dValue, true);

            index++;
            dValue = Math.Round(controller.recent_data[54] * 0.1, 1);
            controller.loggingDataForStatus[index].AddValue(dValue, true);

            index++;
            dValue = Math.Round(controller.recent_data[55] * 0.1, 1);
            controller.loggingDataForStatus[index].AddValue(dValue, true);
        }

        /// <summary>
        /// Turns the samples gathered since the last summary into one TrendLogItems entry per slot
        /// that has samples, then empties the buffers and restarts the logging period. Each entry
        /// carries the address, max, average and min, each rounded to one decimal. For example,
        /// samples 23.5, 24.0 and 24.6 give max 24.6, min 23.5 and avg 72.1 / 3 = 24.033…, which
        /// rounds to 24.0.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max;
            double min;
            double avg;

            TrendLogItems logItems = new TrendLogItems(controller);

            int index = 0;
            // Slots with count 0 are skipped, which also keeps the average from dividing by zero.
            // Slot 0 pairs with address 213, and the slot-to-address pairs below follow the order
            // in which TrendDataLogging fills the slots.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                // The cast makes this a floating-point division whatever numeric type sum has.
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(213, max, avg, min, 0, false);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(214, max, avg, min, 0, false);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(215, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(216, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(217, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(218, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(219, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(220, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(229, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(230, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(231, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(232, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(233, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(234, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(235, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(238, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(239, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(240, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(254, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(255, max, avg, min, 0, false);
            }

            // The buffers are cleared and the start time reset only after every slot has been
            // read. Clearing any earlier would drop this period's samples from the summary.
            controller.ClearLoggingBuffer();
            // Marks the start of the next logging period in local time.
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }
        #endregion

        #region Excel
        /// <summary>
        /// Writes one controller's daily block into the worksheet starting at column datum: the
        /// header layout first, then the logged values. On success datum advances by 20, so the
        /// next controller's block starts in the column right after this one. Any exception from
        /// either step is swallowed and returns false with datum unchanged, but cells written
        /// before the failure stay on the sheet.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // 20 matches the columns datum through datum + 19 that the layout draws and that
                // the twenty addresses are printed into.
                datum = datum + 20;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the trend columns offered for Excel export: fifteen items, each pairing a
        /// label with the register address whose logged values it shows. The first ten set
        /// horizontalWidth to 10; the last five keep the ExcelTrenditems default.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, new Common.ExcelDraw.ExcelTrenditems[]
            {
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 213 ){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("Coil In",214 ){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("Coil Out",215 ){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("Comp In",216 ){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("Comp Out",217 ){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("DRH",218 ){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("Water In",229 ){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("Water Out",230 ){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("PHE In",231 ){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("PHE Out" ,232 ){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("superheat_degree"), 238),
                new Common.ExcelDraw.ExcelTrenditems("HP1", 239),
                new Common.ExcelDraw.ExcelTrenditems("LP1", 240),
                new Common.ExcelDraw.ExcelTrenditems("HP2", 254),
                new Common.ExcelDraw.ExcelTrenditems("LP2", 255),
            });

            return group;
        }

        /// <summary>
        /// Draws the fixed frame for one controller block: the name merged across row 4, one label
        /// per column, outer and inner borders, and dotted row separators. The columns run from
        /// datum to datum + 19, twenty in all, to match the twenty values ExcelPrintDataForDaily
        /// writes. The rows run from 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. Nothing is drawn
        /// when ws is null.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int end_datum;
            string addressTemp = string.Empty;

            // 19 is the offset of the last column, not a count: the block spans displayPointCount
            // + 1 = 20 columns.
            int displayPointCount = 19;     //기간설정 데이터의 Excel rows 개수
            end_datum = datum + displayPointCount;

            // GetAddress takes a row, then a column, so this is row 4 from column datum to datum +
            // 19. That range is merged to hold the centred controller name.
            addressTemp = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, end_datum);
            ws.Cells[addressTemp].Merge = true;
            SetExcelText(ws, addressTemp, 10f, "", true, ref excelFontColor, ref excelCellColor,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            end_datum = datum;
            // end_datum serves as a column cursor here. Each call draws one label and moves one
            // column right, with excelCellColor3 and excelCellColor4 alternating from column to
            // column.
            ExcelDrawTrendItem(ws, end_datum++, Res2Str("oa_temper"), ref excelCellColor3);
            ExcelDrawTrendItem(ws, end_datum++, "Coil1 In", ref excelCellColor4);
            ExcelDrawTrendItem(ws, end_datum++, "Coil1 Out", ref excelCellColor3);
            ExcelDrawTrendItem(ws, end_datum++, "Comp1 In", ref excelCellColor4);
            ExcelDrawTrendItem(ws, end_datum++, "Comp1 Out", ref excelCellColor3);
            ExcelDrawTrendItem(ws, end_datum++, "PHE Out", ref excelCellColor4);
            ExcelDrawTrendItem(ws, end_datum++, "Water1 In", ref excelCellColor3);
            ExcelDrawTrendItem(ws, end_datum++, "Water1 Out", ref excelCellColor4);
            ExcelDrawTrendItem(ws, end_datum++, "Comp2 In", ref excelCellColor3);
            ExcelDrawTrendItem(ws, end_datum++, "Comp2 Out", ref excelCellColor4);
            ExcelDrawTrendItem(ws, end_datum++, "Coil2 In", ref excelCellColor3);
            ExcelDrawTrendItem(ws, end_datum++, "Coil2 Out", ref excelCellColor4);
            ExcelDrawTrendItem(ws, end_datum++, "PHE2 Out", ref excelCellColor3);
            ExcelDrawTrendItem(ws, end_datum++, "Water2 In", ref excelCellColor4);
            ExcelDrawTrendItem(ws, end_datum++, "Water2 Out", ref excelCellColor3);
            ExcelDrawTrendItem(ws, end_datum++, Res2Str("superheat_degree"), ref excelCellColor4);
            ExcelDrawTrendItem(ws, end_datum++, "HP1", ref excelCellColor3);
            ExcelDrawTrendItem(ws, end_datum++, "LP1", ref excelCellColor4);
            ExcelDrawTrendItem(ws, end_datum++, "HP2", ref excelCellColor3);
            ExcelDrawTrendItem(ws, end_datum++, "LP2", ref excelCellColor4);

            end_datum = datum + displayPointCount;
            // Thin outline around the whole block, from row 4 to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, given by its four corner cells.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(4, end_datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, end_datum),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            // 제어기 명칭 border
            end_datum = datum + displayPointCount;
            addressTemp = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum,
               5, end_datum);

            // Row 5, where the labels sit, gets top and bottom lines across all twenty columns.
            ws.Cells[addressTemp].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addressTemp].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            end_datum = datum;
            end_datum += displayPointCount;
            addressTemp = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, end_datum);
            // Row 6 gets a bottom line that separates the header rows from the data rows below.
            ws.Cells[addressTemp].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Starting at datum + 1 and stepping by 2 frames every other column: datum + 1, + 3,
            // up to + 17, nine columns in all, from row 5 to the last row. Their left and right
            // lines also serve as the edges of the columns next to them, so every column ends up
            // separated.
            end_datum = datum + 1;

            for (; end_datum < datum + displayPointCount; end_datum += 2)
            {
                addressTemp = OfficeOpenXml.ExcelCellBase.GetAddress(5, end_datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, end_datum);
                ws.Cells[addressTemp].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                ws.Cells[addressTemp].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            }

            end_datum = Convert.ToChar(datum + displayPointCount);

            // Dotted lines under rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The final row
            // is left to the thin outer border drawn above.
            for (int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; col++)
            {
                addressTemp = OfficeOpenXml.ExcelCellBase.GetAddress(col + 7, datum, col + 7, end_datum);
                ws.Cells[addressTemp].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the twenty data columns of the block, one register address per column starting at
        /// datum, in the same order as GetTrendDataItemAddress. Returns without writing when the
        /// sheet or the log dictionary is null. An address with no entry in the dictionary is left
        /// to ExcelPrintLogValues to handle.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int end_datum;

            end_datum = datum;

            // end_datum++ passes the current column and then moves to the next, so address 213
            // lands in column datum and 255 in column datum + 19.
            ExcelPrintLogValues(ws, logValues, 213, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 214, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 215, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 216, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 217, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 218, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 219, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 220, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 229, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 230, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 231, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 232, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 233, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 234, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 235, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 238, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 239, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 240, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 254, end_datum++, false);
            ExcelPrintLogValues(ws, logValues, 255, end_datum++, false);
        }

        #endregion

        #region 로그

        /// <summary>
        /// Fills items with the twenty trend labels and returns 20, or -1 when items is null. The
        /// list is cleared first, and label k belongs to GetTrendDataItemAddress(k), so both must
        /// change together when an item is added or moved.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("oa_temper"));
            items.Add("Coil1 In");
            items.Add("Coil1 Out");
            items.Add("Comp1 In");
            items.Add("Comp1 Out");
            items.Add("PHE1 Out");
            items.Add("Water1 In");
            items.Add("Water1 Out");
            items.Add("Comp2 In");
            items.Add("Comp2 Out");
            items.Add("Coil2 In");
            items.Add("Coil2 Out");
            items.Add("PHE2 Out");
            items.Add("Water2 In");
            items.Add("Water2 Out");
            items.Add(Res2Str("superheat_degree"));
            items.Add("HP1");
            items.Add("LP1");
            items.Add("HP2");
            items.Add("LP2");

            return items.Count();
        }

        /// <summary>
        /// Maps a trend list index 0–19 to its register address; for example, index 8 gives 229 and
        /// index 15 gives 238. Any other index, negative ones included, returns 0xFFFF as a
        /// not-found marker.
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
                address = 232;
            else if (index == 12)
                address = 233;
            else if (index == 13)
                address = 234;
            else if (index == 14)
                address = 235;
            else if (index == 15)
                address = 238;
            else if (index == 16)
                address = 239;
            else if (index == 17)
                address = 240;
            else if (index == 18)
                address = 254;
            else if (index == 19)
                address = 255;

            return address;
        }
        #endregion

        #region 수신데이터 처리
        /// <summary>
        /// Number of request frames in each poll cycle. GetPollingData answers indexes 0 and 1, and
        /// CheckRecvData expects their two replies in that order.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read-holding-registers request (function 3) for slave id.
        /// Index 0 reads 120 registers from 200, covering 200–319; index 1 reads 125 from 320,
        /// covering 320–444. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort addressIndex;
            byte[] packetTemp = null;

            if (index == 0)
            {
                byte[] protocolPacketData = new byte[8];

                protocolPacketData[0] = id;
                protocolPacketData[1] = 3;

                addressIndex = 200;
                // BitConverter returns bytes in host order, so on a little-endian host [1] is the
                // high byte. Writing [1] and then [0] puts the value on the wire big-endian: 200 =
                // 0x00C8 becomes 0x00, 0xC8.
                packetTemp = BitConverter.GetBytes(addressIndex);
                protocolPacketData[2] = packetTemp[1];
                protocolPacketData[3] = packetTemp[0];

                addressIndex = 120;
                packetTemp = BitConverter.GetBytes(addressIndex);
                protocolPacketData[4] = packetTemp[1];
                protocolPacketData[5] = packetTemp[0];

                // The CRC covers the first six bytes only. Its two bytes are written high byte of
                // the returned value first, in the same way as the fields above.
                addressIndex = CRC.GetCRC16(protocolPacketData, 6);
                packetTemp = BitConverter.GetBytes(addressIndex);
                protocolPacketData[6] = packetTemp[1];
                protocolPacketData[7] = packetTemp[0];

                return protocolPacketData;
            }
            else if (index == 1)
            {
                byte[] protocolPacketData = new byte[8];

                protocolPacketData[0] = id;
                protocolPacketData[1] = 3;

                // Starts right after the first block ends, so the two replies together cover 200
                // through 444 with no gap.
                addressIndex = 320;
                packetTemp = BitConverter.GetBytes(addressIndex);
                protocolPacketData[2] = packetTemp[1];
                protocolPacketData[3] = packetTemp[0];

                addressIndex = 125;
                packetTemp = BitConverter.GetBytes(addressIndex);
                protocolPacketData[4] = packetTemp[1];
                protocolPacketData[5] = packetTemp[0];

                addressIndex = CRC.GetCRC16(protocolPacketData, 6);
                packetTemp = BitConverter.GetBytes(addressIndex);
                protocolPacketData[6] = packetTemp[1];
                protocolPacketData[7] = packetTemp[0];

                return protocolPacketData;
            }

            return null;
        }

        /// <summary>
        /// Joins the two poll replies in the controller's buffer and returns true only once the
        /// second has been appended. A Modbus reply is 3 header bytes, 2 bytes per register and 2
        /// CRC bytes, so 120 registers give 245 bytes and 125 give 255. Any other length clears the
        /// buffer and returns false, so the next cycle starts again from the first reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // An empty buffer means the first reply is expected. It is stored from offset 0 with
            // its last two bytes, the CRC, dropped, so its header stays at the front of the
            // buffer.
            if (controller.DataBufferingCount == 0)
            {
                if (length == 245)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Second reply: its 3-byte header is skipped, so its register data follows the
                // first block's data directly.
                if (length == 255)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }
        #endregion

        #region 로그데이터 출력
        /// <summary>
        /// Page width in the same units as the column layout in PrintLogData: twenty columns 50
        /// wide fill exactly 1000.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 1000;
        }

        /// <summary>
        /// Prints one controller's log page. The controller name spans the page at top 70, a
        /// 40-high row of twenty column labels follows, and each address's values are drawn below
        /// it by PrintLogDataItem. leftOffset is reused as the column cursor, so column k starts at
        /// the caller's offset plus 50 × k.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;

            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Coil1 In", g, mNormalFont, leftOffset + 50, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Coil1 Out", g, mNormalFont, leftOffset + 100, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Comp1 In", g, mNormalFont, leftOffset + 150, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Comp1 Out", g, mNormalFont, leftOffset + 200, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("PHE1 Out", g, mNormalFont, leftOffset + 250, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Water1 In", g, mNormalFont, leftOffset + 300, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Water1 Out", g, mNormalFont, leftOffset + 350, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Comp2 In", g, mNormalFont, leftOffset + 400, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Comp2 Out", g, mNormalFont, leftOffset + 450, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Coil2 In", g, mNormalFont, leftOffset + 500, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Coil2 Out", g, mNormalFont, leftOffset + 550, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("PHE2 Out", g, mNormalFont, leftOffset + 600, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Water2 In", g, mNormalFont, leftOffset + 650, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Water2 Out", g, mNormalFont, leftOffset + 700, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("superheat_degree"), g, mNormalFont, leftOffset + 750, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("HP1", g, mNormalFont, leftOffset + 800, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("LP1", g, mNormalFont, leftOffset + 850, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("HP2", g, mNormalFont, leftOffset + 900, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("LP2", g, mNormalFont, leftOffset + 950, top, 50, 40, mSFAlignmentCenter);

            // Data starts below the label row, at 70 + 30 + 40 = 140.
            top += 40;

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
            PrintLogDataItem(g, 232, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 233, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 234, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 238, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 239, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 240, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 254, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 255, logValues, leftOffset, top, false, PageNo);
        }
        #endregion

        #region UI 화면 출력
        /// <summary>
        /// Builds the detail view for this controller type. InitializeUI runs before the view is
        /// returned, so the caller gets a view ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_ESSHP500(controller);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// Creates the list item with four labelled values: inlet water, outlet water, outdoor air
        /// and superheat. Each shows the "-℃" placeholder until UpdateUIForControllerItem writes a
        /// reading.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                this.Res2Str("inlet_water_temper"), "-℃",
                this.Res2Str("water_outlet_temper"), "-℃",
                this.Res2Str("oa_temper"), "-℃",
                this.Res2Str("superheat_degree"), "-℃",
                4, false, false, false, false);
        }

        /// <summary>
        /// When no reply arrives, the item resets its own display through InitDataForNoReply.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a received packet. Values 1–3 are shown only when their
        /// enable bit in byte +1 of address 334 is set: bit 6 for 219, bit 7 for 220 and bit 0 for
        /// 213. Otherwise that value is hidden and its last text is left as it was. Raw signed
        /// words are scaled by 0.1 and formatted with one decimal, so raw -52 becomes "-5.2℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short value;

            int ai = CalAddress.mGetConverterAddressPos(334);
            if ((packet[ai + 1] & (1 << 6)) > 0)
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 219);
                item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
                item.IsShowValue1 = true;
            }
            else
            {
                item.IsShowValue1 = false;
            }

            if ((packet[ai + 1] & (1 << 7)) > 0)
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            if ((packet[ai + 1] & (1 << 0)) > 0)
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // The superheat value at 238 has no enable bit and is always updated.
            value = CalAddress.mGetConverterAddrToInt16(packet, 238);
            item.Value4Current = string.Format("{0:F1}℃", value * 0.1);

            // Running and warning are copied from the controller's flags rather than decoded from
            // this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            ai = CalAddress.mGetConverterAddressPos(297);
            // Defrost is bit 4 of the same byte of address 297 whose bit 0
            // CheckControllerIsRunning reads.
            item.IsDefrosting = (packet[ai + 1] & (1 << 4)) > 0;
            // Every packet processed here marks the item connected.
            item.IsConnected = true;
        }

        /// <summary>
        /// Hands the floor-plan panel update to the shared FPP_ESSHP101 instance, passing the same
        /// packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_ESSHP101.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region 제어
        /// <summary>
        /// Sends a run or stop change through XProtocolManager.ChangeBit, passing address 297, 1
        /// and the requested state. The run_handling label and the "Run"/"Stop" texts are passed
        /// along with them.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, this.Res2Str("run_handling"), 297, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }
        #endregion
    }
}
