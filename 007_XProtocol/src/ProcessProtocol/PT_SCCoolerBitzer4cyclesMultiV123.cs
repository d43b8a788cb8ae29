/*
 * Handles one controller type that reports up to four units, through a single shared instance.
 * Three function-3 (read holding registers) polls cover registers 200 to 526, and CheckRecvData
 * joins their replies into the controller's buffer in order, signalling completion after the
 * third. Status and warning checks read fault and run bits from a byte array, while
 * TrendDataLogging and SummaryTrendData gather and then report per-period max, average and min for
 * up to 28 readings, with units 2 to 4 included only when their bits in recent_data[320] are set.
 * The Excel, print and trend-template methods lay out those same 28 addresses in one fixed order
 * that must stay aligned across them. Outgoing commands are a run/stop bit change on register 335
 * and a clock write starting at register 200.
 */
using System.Collections.Generic;
using Common;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using System;
using System.Linq;
using MVVMBase;
using Util;

using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler for one controller type, reached only through Instance(). Most helpers it
    /// calls without qualification (Res2Str, AddWarning, MakePollingData, GetFC16Packet,
    /// SetExcelText, SetBorderAround, DrawTextWithRect, the excel colour fields and the fonts) are
    /// inherited from BaseProcessProtocolData or its ancestors, so their behaviour is defined
    /// there. Register addresses appear as plain numbers throughout, and the same 28 trend
    /// addresses are repeated in several methods, so a change to one list has to be made in all of
    /// them.
    /// </summary>
    class PT_SCCoolerBitzer4cyclesMultiV123 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Shared instance, created on the first Instance() call. volatile makes the write done by
        /// the locking thread visible to threads on the unlocked fast path, so none of them can see
        /// a non-null reference to an object that is not yet fully built.
        /// </summary>
        private static volatile PT_SCCoolerBitzer4cyclesMultiV123 _instance = null;
        /// <summary>
        /// Lock object for the creation step in Instance(). It is private and used nowhere else in
        /// the class, so no outside code can contend on it.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Private, so Instance() is the only way to get an object. The polling table is filled
        /// once here and shared by every caller of the singleton.
        /// </summary>
        private PT_SCCoolerBitzer4cyclesMultiV123()
        {
            // Three read requests with function 3, which in Modbus reads holding registers. They
            // tile one contiguous range: 200 + 120 = 320, 320 + 119 = 439, 439 + 88 = 527, so
            // registers 200 to 526 are read with no gap or overlap. The reply lengths
            // CheckRecvData accepts (245, 243, 181) follow from these quantities. GetPollingData
            // addresses this list by position 0 to 2, not by the Index field.
            _polling = new List<PollingItem>()
            {
                new PollingItem(){Index = 1, Function = 3, StartAddress = 200, Quantity = 120},
                new PollingItem(){Index = 2, Function = 3, StartAddress = 320, Quantity = 119},
                new PollingItem(){Index = 3, Function = 3, StartAddress = 439, Quantity = 88}
            };
        }

        #region IProcessProtocolData members


        /// <summary>
        /// Returns the single shared object and creates it on first use with double-checked
        /// locking. Repeated calls from any thread return the same reference.
        /// </summary>
        public static PT_SCCoolerBitzer4cyclesMultiV123 Instance()
        {
            // Unlocked fast path: once the instance exists, callers return without taking the
            // lock.
            if (_instance == null)
            {
                // Two threads can both see null above. The lock makes them reach the creation step
                // one at a time.
                lock (syncRoot)
                {
                    // Checked again inside the lock because a thread that waited may find the
                    // object already created by the thread that held the lock first. Without this
                    // second test, a second instance would replace the first.
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzer4cyclesMultiV123();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log text for a setting at address that was changed to value, in the form
        /// "itemName &lt;changed text&gt; : &lt;shown value&gt;". The address decides how value is
        /// shown: as a number with itemUnit, as a named choice, or as the unused text for an off
        /// marker. An address not listed in the switch, and a choice value outside a case's listed
        /// values, leave the result as the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty unless a case below assigns it. Callers get this empty string for
            // addresses the switch does not list.
            string str = string.Empty;

            switch (address)
            {
                // For these addresses 0 means the setting is switched off. 0 shows the "unused"
                // text and any other value prints as a number. Example: value 5 with itemUnit
                // "min" gives "itemName <changed> : 5min", because {2}{3} puts no space between
                // the number and the unit.
                case 337:
                case 338:
                case 339:
                case 340:
                case 341:
                case 372:
                case 379:
                case 383:
                case 396:
                case 397:
                case 398:
                case 399:
                case 400:
                case 401:
                case 402:
                case 403:
                case 404:
                case 405:
                case 406:
                case 407:
                case 408:
                case 409:
                case 410:
                case 411:
                case 412:
                case 413:
                case 415:
                case 512:
                case 514:
                case 515:
                case 519:
                    {
                        // Exact double comparison. Only a value equal to 0.0 (or -0.0, which
                        // compares equal) takes the unused branch.
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }

                    break;

                // Here the off marker is -45.1 instead of 0, so 0 is an ordinary reading that
                // prints as a number.
                case 417:
                case 418:
                case 457:
                case 459:
                    {

                        // Exact equality with the literal. Only a value equal to the double
                        // nearest -45.1 counts as unused, and every other value, however close,
                        // goes to the numeric branch.
                        if (value == -45.1)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }

                    break;

                // The off marker for these two addresses is -1.1, tested with the same exact
                // double equality as above.
                case 511:
                case 517:
                    {
                        if (value == -1.1)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }

                    break;

                // These addresses have no off marker. Every value, including 0 and negatives,
                // prints as a number followed by itemUnit.
                case 344:
                case 345:
                case 346:
                case 347:
                case 348:
                case 349:
                case 350:
                case 351:
                case 352:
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
                case 363:
                case 364:
                case 365:
                case 366:
                case 367:
                case 368:
                case 369:
                case 374:
                case 375:
                case 390:
                case 392:
                case 414:
                case 416:
                case 423:
                case 424:
                case 425:
                case 426:
                case 427:
                case 428:
                case 429:
                case 430:
                case 431:
                case 432:
                case 433:
                case 434:
                case 435:
                case 436:
                case 437:
                case 438:
                case 439:
                case 440:
                case 441:
                case 442:
                case 443:
                case 444:
                case 445:
                case 446:
                case 447:
                case 448:
                case 449:
                case 450:
                case 451:
                case 452:
                case 453:
                case 454:
                case 458:
                case 460:
                case 505:
                case 506:
                case 507:
                case 508:
                case 518:
                case 522:
                case 524:
                    {
                        // Example: itemName "Set", value 12.5 and itemUnit "A" give "Set <changed>
                        // : 12.5A". string.Format without a provider formats value with the
                        // current culture, so the decimal separator follows that culture.
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }

                    break;

                // Two-way choice: 0 shows the "pressure" text and 1 shows a fixed Korean literal
                // rather than a Res2Str key. Any other value leaves the string empty.
                case 370:
                    {
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                        // This is a second if rather than else if. Because 0 and 1 cannot both
                        // match, the result is the same either way.
                        if (value == 1)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "온도압력");
                    }

                    break;

                // 0 and 1 pick the "manual" and "auto" texts. Other values give an empty string.
                case 371:
                    {
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    }

                    break;

                // 0 and 1 pick the "sequential_operation" and "integral_shift" texts. Other values
                // give an empty string.
                case 373:
                    {
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequential_operation"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    }

                    break;

                // 0 and 1 pick the "unit_cooler" and "chiller" texts. Other values give an empty
                // string.
                case 376:
                    {
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    }

                    break;

                // Values 0 to 3 pick fixed model texts written straight into the format string,
                // and nothing is looked up through Res2Str. Any other value leaves the string
                // empty.
                case 377:
                    {
                        if (value == 0.0)
                            str = string.Format("{0} {1} : CSH", itemName, Res2Str("changed"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : HS64", itemName, Res2Str("changed"));
                        else if (value == 2)
                            str = string.Format("{0} {1} : HS85", itemName, Res2Str("changed"));
                        else if (value == 3)
                            str = string.Format("{0} {1} : HS85", itemName, Res2Str("changed"));
                    }

                    break;

                // Values 0 to 3 pick fixed refrigerant names written into the format string. Any
                // other value leaves the string empty.
                case 504:
                    {
                        if (value == 0.0)
                            str = string.Format("{0} {1} : R-22", itemName, Res2Str("changed"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : R-404A", itemName, Res2Str("changed"));
                        else if (value == 2)
                            str = string.Format("{0} {1} : R-448A", itemName, Res2Str("changed"));
                        else if (value == 3)
                            str = string.Format("{0} {1} : R-507A", itemName, Res2Str("changed"));
                    }
                    break;

                // 0 and 1 pick the "yd_type" and "pw_type" texts. Other values give an empty
                // string.
                case 378:
                    {
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    }

                    break;

                // 0 and 1 pick one of two fixed step texts written into the format string. Other
                // values leave the string empty.
                case 381:
                    {
                        if (value == 0.0)
                            str = string.Format("{0} {1} : 1단계", itemName, Res2Str("changed"), Res2Str("step1_2"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : 3단계", itemName, Res2Str("changed"), Res2Str("step3_2"));
                    }

                    break;

                // Three-way choice: 0 shows "unused", 1 shows "time" and 2 shows "temper". Other
                // values give an empty string.
                case 391:
                    {
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 2)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    }

                    break;

                // On/off settings: 0 shows "unused" and 1 shows "used". Any other value gives an
                // empty string rather than a number.
                case 342:
                case 419:
                case 420:
                case 421:
                case 422:
                case 520:
                    {
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    }
                    break;

                // 0 shows "control_temper", and 1 and 2 show the fixed texts LP and HP. Other
                // values give an empty string.
                case 487:
                case 488:
                case 489:
                case 490:
                case 491:
                case 492:
                case 493:
                case 494:
                    {
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                        else if (value == 2)
                            str = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    }
                    break;

                // 0 and 1 pick the fixed texts OFS and MPV. Other values give an empty string.
                case 513:
                    {
                        if (value == 0.0)
                            str = string.Format("{0} {1} : OFS", itemName, Res2Str("changed"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : MPV", itemName, Res2Str("changed"));
                    }

                    break;

                // Markers and numbers are mixed here: -2 and -1 show fixed percentages, 0 shows
                // "unused", and every other value, including positive ones, prints as a number
                // with itemUnit. The tests run in this order, so -2 and -1 never reach the numeric
                // branch.
                case 343:
                    {
                        if (value == -2.0)
                            str = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                        else if (value == -1.0)
                        {
                            str = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        }
                        else if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }

                    break;

                // This is the only case with a catch-all. Values other than 0, 1 and 2 print the
                // literal "unknown" instead of leaving the string empty.
                case 516:
                    {
                        if (value == 0.0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                        else if (value == 2)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_press"));
                        else
                            str = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }

                    break;

                // 0 and 1 pick one of two fixed Korean literals. Other values give an empty
                // string.
                case 523:
                    {
                        if (value == 0.0)
                            str = string.Format("{0} {1} : 기본", itemName, Res2Str("changed"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : 엔지니어", itemName, Res2Str("changed"));
                    }

                    break;

                // 0 picks a fixed Korean literal and 1 picks UNIT1. Other values give an empty
                // string.
                case 525:
                    {
                        if (value == 0.0)
                            str = string.Format("{0} {1} : 개별표시", itemName, Res2Str("changed"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : UNIT1", itemName, Res2Str("changed"));
                    }

                    break;
            }

            // Returns the empty string for unlisted addresses and for unmatched choice values.
            return str;
        }

        /// <summary>
        /// 현재 발생 중인 경고를 체크해서 목록에 추가한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns>경고 개수, items가 null이면 -1</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Only items is checked. data is indexed directly below, so it must be non-null and at
            // least 273 bytes long (the highest index read is 272), or the indexing throws.
            if (items == null)
                return -1;

            // Clearing first makes the result describe only the current data. It also lets the
            // unit 1 block below use Dictionary.Add, which throws on a key that is already
            // present.
            items.Clear();

            // Suppose data is the buffer CheckRecvData assembles, with the 3-byte reply header
            // kept in front and registers stored high byte first. Then register r starts at byte 3
            // + 2 * (r - 200), byte 257 is the high byte of register 327 and byte 258 is its low
            // byte. Each set bit adds one text under its own key, using keys 0 to 7 for this byte.
            UInt16 val = 258;
            if ((data[val] & 1) > 0)
                items.Add(0, "1호기-송풍/펌프점검");
            if ((data[val] & 2) > 0)
                items.Add(1, "1호기-콤프점검");
            if ((data[val] & 4) > 0)
                items.Add(2, "1호기-저압입력점검");
            if ((data[val] & 8) > 0)
                items.Add(3, "1호기-고압입력점검");
            if ((data[val] & 0x10) > 0)
                items.Add(4, "1호기-INT점검");
            if ((data[val] & 0x20) > 0)
                items.Add(5, "1호기-오일흐름/MPV점검");
            if ((data[val] & 0x40) > 0)
                items.Add(6, "1호기-오일레벨점검");
            if ((data[val] & 0x80) > 0)
                items.Add(7, "1호기-오일차압점검");

            // Other byte of the same register, using keys 8 to 15. Bits are tested from 0x01
            // upward, so within a byte the key rises with the bit value.
            val = 257;
            if ((data[val] & 1) > 0)
                items.Add(8, "1호기-역상점검");
            if ((data[val] & 2) > 0)
                items.Add(9, "1호기-C.F1점검");
            if ((data[val] & 4) > 0)
                items.Add(10, "1호기-C.F2점검");
            if ((data[val] & 8) > 0)
                items.Add(11, "1호기-C.F3점검");
            if ((data[val] & 0x10) > 0)
                items.Add(12, "1호기-C.F4점검");
            if ((data[val] & 0x20) > 0)
                items.Add(13, "1호기-저압불안정점검");
            if ((data[val] & 0x40) > 0)
                items.Add(14, "1호기-고압점검");
            if ((data[val] & 0x80) > 0)
                items.Add(15, "1호기-차압점검");

            // Bytes 260 and 259 are the next register in the same layout, again low byte first.
            // This byte maps to keys 16 to 24.
            val = 260;
            if ((data[val] & 1) > 0)
                items.Add(16, "1호기-저압센서점검");
            if ((data[val] & 2) > 0)
                items.Add(17, "1호기-고압센서점검");
            if ((data[val] & 4) > 0)
                items.Add(18, "1호기-유압센서점검");

            // Bit 0x08 jumps to key 20. Key 19 is used by no unit, so this byte uses keys 16 to 18
            // and 20 to 24.
            if ((data[val] & 8) > 0)
                items.Add(20, "1호기-토출센서점검");
            if ((data[val] & 0x10) > 0)
                items.Add(21, "1호기-제어센서점검");
            if ((data[val] & 0x20) > 0)
                items.Add(22, "1호기-오일센서점검");
            if ((data[val] & 0x40) > 0)
                items.Add(23, "1호기-흡입센서점검");
            if ((data[val] & 0x80) > 0)
                items.Add(24, "1호기-전류센서점검");

            // Last unit 1 byte, using keys 25 to 32. 32 is the highest key any block uses.
            val = 259;
            if ((data[val] & 1) > 0)
                items.Add(25, "1호기-토출고온점검");
            if ((data[val] & 2) > 0)
                items.Add(26, "1호기-오일팬점검");
            if ((data[val] & 4) > 0)
                items.Add(27, "1호기-저온점검");
            if ((data[val] & 8) > 0)
                items.Add(28, "1호기-고온점검");
            if ((data[val] & 0x10) > 0)
                items.Add(29, "1호기-저압점검");
            if ((data[val] & 0x20) > 0)
                items.Add(30, "1호기-슬레이브통신에러");
            if ((data[val] & 0x40) > 0)
                items.Add(31, "1호기-과냉점검");
            if ((data[val] & 0x80) > 0)
                items.Add(32, "1호기-오일고온점검");

            // Units 2 to 4 reuse keys 1 to 31 that unit 1 already added. When the same fault bit
            // is set on more than one unit, AddWarning joins the texts under that one key.
            val = 262;
            // Each further unit's bytes sit 4 above the previous unit's. For the first byte tested
            // per unit that gives 258, 262, 266 and 270, and the other three bytes follow the same
            // step.
            if ((data[val] & 2) > 0)
                AddWarning(items, 1, "2호기-콤프점검");
            if ((data[val] & 4) > 0)
                AddWarning(items, 2, "2호기-저압입력점검");
            if ((data[val] & 8) > 0)
                AddWarning(items, 3, "2호기-고압입력점검");
            if ((data[val] & 0x10) > 0)
                AddWarning(items, 4, "2호기-INT점검");
            if ((data[val] & 0x20) > 0)
                AddWarning(items, 5, "2호기-오일흐름/MPV점검");
            if ((data[val] & 0x40) > 0)
                AddWarning(items, 6, "2호기-오일레벨점검");
            if ((data[val] & 0x80) > 0)
                AddWarning(items, 7, "2호기-오일차압점검");

            // Unit 2's second byte. Each tested bit uses the key that unit 1 uses for the same bit
            // (8, 13, 14, 15).
            val = 261;
            if ((data[val] & 1) > 0)
                AddWarning(items, 8, "2호기-역상점검");

            if ((data[val] & 0x20) > 0)
                AddWarning(items, 13, "2호기-저압불안정점검");
            if ((data[val] & 0x40) > 0)
                AddWarning(items, 14, "2호기-고압점검");
            if ((data[val] & 0x80) > 0)
                AddWarning(items, 15, "2호기-차압점검");

            // Unit 2's sensor byte, using keys 16 to 18 and 20 to 24 as for unit 1.
            val = 264;
            if ((data[val] & 1) > 0)
                AddWarning(items, 16, "2호기-저압센서점검");
            if ((data[val] & 2) > 0)
                AddWarning(items, 17, "2호기-고압센서점검");
            if ((data[val] & 4) > 0)
                AddWarning(items, 18, "2호기-유압센서점검");

            if ((data[val] & 8) > 0)
                AddWarning(items, 20, "2호기-토출센서점검");
            if ((data[val] & 0x10) > 0)
                AddWarning(items, 21, "2호기-제어센서점검");
            if ((data[val] & 0x20) > 0)
                AddWarning(items, 22, "2호기-오일센서점검");
            if ((data[val] & 0x40) > 0)
                AddWarning(items, 23, "2호기-흡입센서점검");
            if ((data[val] & 0x80) > 0)
                AddWarning(items, 24, "2호기-전류센서점검");

            // Unit 2's last byte, with keys 25 to 31 as written on each line.
            val = 263;
            if ((data[val] & 1) > 0)
                AddWarning(items, 25, "2호기-토출고온점검");
            if ((data[val] & 2) > 0)
                AddWarning(items, 26, "2호기-오일팬점검");
            if ((data[val] & 4) > 0)
                AddWarning(items, 27, "2호기-저온점검");
            if ((data[val] & 8) > 0)
                AddWarning(items, 28, "2호기-고온점검");
            if ((data[val] & 0x10) > 0)
                AddWarning(items, 29, "2호기-저압점검");
            if ((data[val] & 0x20) > 0)
                AddWarning(items, 30, "2호기-슬레이브통신에러");

            if ((data[val] & 0x80) > 0)
                AddWarning(items, 31, "2호기-오일고온점검");

            // Unit 3 reads bytes 266, 265, 268 and 267, which are unit 2's bytes plus 4. It reuses
            // the same keys line for line.
            val = 266;
            if ((data[val] & 2) > 0)
                AddWarning(items, 1, "3호기-콤프점검");
            if ((data[val] & 4) > 0)
                AddWarning(items, 2, "3호기-저압입력점검");
            if ((data[val] & 8) > 0)
                AddWarning(items, 3, "3호기-고압입력점검");
            if ((data[val] & 0x10) > 0)
                AddWarning(items, 4, "3호기-INT점검");
            if ((data[val] & 0x20) > 0)
                AddWarning(items, 5, "3호기-오일흐름/MPV점검");
            if ((data[val] & 0x40) > 0)
                AddWarning(items, 6, "3호기-오일레벨점검");
            if ((data[val] & 0x80) > 0)
                AddWarning(items, 7, "3호기-오일차압점검");

            val = 265;
            if ((data[val] & 1) > 0)
                AddWarning(items, 8, "3호기-역상점검");
            // 32 is written in decimal here. It is the same mask as 0x20 in the other blocks.
            if ((data[val] & 32) > 0)
                AddWarning(items, 13, "3호기-저압불안정점검");
            if ((data[val] & 0x40) > 0)
                AddWarning(items, 14, "3호기-고압점검");
            if ((data[val] & 0x80) > 0)
                AddWarning(items, 15, "3호기-차압점검");

            val = 268;
            if ((data[val] & 1) > 0)
                AddWarning(items, 16, "3호기-저압센서점검");
            if ((data[val] & 2) > 0)
                AddWarning(items, 17, "3호기-고압센서점검");
            if ((data[val] & 4) > 0)
                AddWarning(items, 18, "3호기-유압센서점검");

            if ((data[val] & 8) > 0)
                AddWarning(items, 20, "3호기-토출센서점검");
            if ((data[val] & 0x10) > 0)
                AddWarning(items, 21, "3호기-제어센서점검");
            if ((data[val] & 0x20) > 0)
                AddWarning(items, 22, "3호기-오일센서점검");
            if ((data[val] & 0x40) > 0)
                AddWarning(items, 23, "3호기-흡입센서점검");
            if ((data[val] & 0x80) > 0)
                AddWarning(items, 24, "3호기-전류센서점검");

            val = 267;
            if ((data[val] & 1) > 0)
                AddWarning(items, 25, "3호기-토출고온점검");
            if ((data[val] & 2) > 0)
                AddWarning(items, 26, "3호기-오일팬점검");
            if ((data[val] & 4) > 0)
                AddWarning(items, 27, "3호기-저온점검");
            if ((data[val] & 8) > 0)
                AddWarning(items, 28, "3호기-고온점검");
            if ((data[val] & 0x10) > 0)
                AddWarning(items, 29, "3호기-저압점검");
            if ((data[val] & 0x20) > 0)
                AddWarning(items, 30, "3호기-슬레이브통신에러");
            if ((data[val] & 0x80) > 0)
                AddWarning(items, 31, "3호기-오일고온점검");

            // Unit 4 reads bytes 270, 269, 272 and 271. 272 is the highest index read, which sets
            // the 273-byte minimum for data.
            val = 270;
            if ((data[val] & 2) > 0)
                AddWarning(items, 1, "4호기-콤프점검");
            if ((data[val] & 4) > 0)
                AddWarning(items, 2, "4호기-저압입력점검");
            if ((data[val] & 8) > 0)
                AddWarning(items, 3, "4호기-고압입력점검");
            if ((data[val] & 0x10) > 0)
                AddWarning(items, 4, "4호기-INT점검");
            if ((data[val] & 0x20) > 0)
                AddWarning(items, 5, "4호기-오일흐름/MPV점검");
            if ((data[val] & 0x40) > 0)
                AddWarning(items, 6, "4호기-오일레벨점검");
            if ((data[val] & 0x80) > 0)
                AddWarning(items, 7, "4호기-오일차압점검");

            val = 269;
            if ((data[val] & 1) > 0)
                AddWarning(items, 8, "4호기-역상점검");

            if ((data[val] & 0x20) > 0)
                AddWarning(items, 13, "4호기-저압불안정점검");
            if ((data[val] & 0x40) > 0)
                AddWarning(items, 14, "4호기-고압점검");
            if ((data[val] & 0x80) > 0)
                AddWarning(items, 15, "4호기-차압점검");

            val = 272;
            if ((data[val] & 1) > 0)
                AddWarning(items, 16, "4호기-저압센서점검");
            if ((data[val] & 2) > 0)
                AddWarning(items, 17, "4호기-고압센서점검");
            if ((data[val] & 4) > 0)
                AddWarning(items, 18, "4호기-유압센서점검");

            if ((data[val] & 8) > 0)
                AddWarning(items, 20, "4호기-토출센서점검");
            if ((data[val] & 0x10) > 0)
                AddWarning(items, 21, "4호기-제어센서점검");
            if ((data[val] & 0x20) > 0)
                AddWarning(items, 22, "4호기-오일센서점검");
            if ((data[val] & 0x40) > 0)
                AddWarning(items, 23, "4호기-흡입센서점검");
            if ((data[val] & 0x80) > 0)
                AddWarning(items, 24, "4호기-전류센서점검");

            val = 271;
            if ((data[val] & 1) > 0)
                AddWarning(items, 25, "4호기-토출고온점검");
            if ((data[val] & 2) > 0)
                AddWarning(items, 26, "4호기-오일팬점검");
            if ((data[val] & 4) > 0)
                AddWarning(items, 27, "4호기-저온점검");
            if ((data[val] & 8) > 0)
                AddWarning(items, 28, "4호기-고온점검");
            if ((data[val] & 0x10) > 0)
                AddWarning(items, 29, "4호기-저압점검");
            if ((data[val] & 0x20) > 0)
                AddWarning(items, 30, "4호기-슬레이브통신에러");
            if ((data[val] & 0x80) > 0)
                AddWarning(items, 31, "4호기-오일고온점검");

            // Returns the number of keys, not the number of set bits. Example: with the compressor
            // bit set on units 1 and 2, unit 1 adds key 1 and AddWarning merges unit 2's text
            // under the same key, so that fault counts once. The result is 0 when no tested bit is
            // set.
            return items.Count();
        }

        /// <summary>
        /// Reports whether the run bit is set. It finds where register 335 sits in data through
        /// CalAddress.mGetConverterAddressPos and tests bit 0x01 of the byte after that position,
        /// which in a high-byte-first layout is the register's low byte. RunControl writes the run
        /// state to the same register 335.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos;
            pos = CalAddress.mGetConverterAddressPos(335);
            // Only bit 0x01 matters. The other bits of that byte do not affect the result.
            if ((data[pos + 1] & 1) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Yes/no warning test that builds no text, so it does less work than CheckWarningData.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos;
            // Sixteen bytes starting at register 327 cover the eight fault registers of units 1
            // to 4 (327-334). Any nonzero bit in them counts as a warning.
            pos = CalAddress.mGetConverterAddressPos(327);
            // Scans byte by byte and returns true at the first nonzero byte. All 16 bytes must be
            // zero for the result to be false.
            for (int i = 0; i < 16; i++)
                if (data[pos + i] > 0)
                    return true;
            return false;
        }

        /// <summary>
        /// Adds one sample to the running statistics in controller.loggingDataForStatus for each
        /// enabled reading. Unit 1's seven readings always take slots 0 to 6. Units 2, 3 and 4 add
        /// seven slots each, but only when bits 0x01, 0x02 and 0x04 of recent_data[320] are set.
        /// Slots are packed, so with unit 2 off, unit 3 fills slots 7 to 13. SummaryTrendData walks
        /// the slots in the same order under the same bit tests, so the bits must read the same at
        /// logging and at summary time for each slot to be reported under its own address.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Holds the scaled sample for the slot being updated and is overwritten for each slot.
            double val;
            // Slot number. The first block uses 0 directly, and each later block increments index
            // before using it.
            int index = 0;
            //저압(243)
            val = controller.recent_data[43] * 0.1;
            // The first sample of a period seeds max, min and sum, so later comparisons start from
            // a real reading rather than from the slot's earlier contents. Later samples widen max
            // and min and add to sum.
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            // count drives both the seeding test above and the average in SummaryTrendData.
            // Example: raw samples 253 and 249 scale to 25.3 and 24.9, leaving max 25.3, min 24.9,
            // sum 50.2 and count 2, which SummaryTrendData reports as average 25.1.
            controller.loggingDataForStatus[index].count++;

            // Slot 1 takes recent_data[44], which is reported as 244. recent_data indices sit 200
            // below the addresses SummaryTrendData uses (43 goes with 243).
            index++;
            val = controller.recent_data[44] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            controller.loggingDataForStatus[index].count++;

            index++;
            // Slot 2 takes recent_data[45], which is reported as 245.
            val = controller.recent_data[45] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            controller.loggingDataForStatus[index].count++;

            index++;
            // Slot 3 takes recent_data[46], which is reported as 246.
            val = controller.recent_data[46] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            controller.loggingDataForStatus[index].count++;

            index++;
            // recent_data[47] is skipped, so slot 4 takes index 48 (address 248). Addresses 247,
            // 255, 263 and 271 are left out of each trend, Excel and print list in this class.
            val = controller.recent_data[48] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            controller.loggingDataForStatus[index].count++;

            index++;
            // Slot 5 takes recent_data[49], which is reported as 249.
            val = controller.recent_data[49] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            controller.loggingDataForStatus[index].count++;

            // Slot 6 takes recent_data[50] (address 250), unit 1's last reading. index is 6 when
            // this block ends.
            index++;
            val = controller.recent_data[50] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            controller.loggingDataForStatus[index].count++;

            // Unit 2 is logged only when bit 0x01 of recent_data[320] is set on this call.
            if ((controller.recent_data[320] & 1) > 0)
            {
                // Inside the optional blocks index is incremented before each use, so the first
                // unit 2 slot is one past the last slot written, which here is 7.
                index++;
                val = controller.recent_data[51] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;

                index++;
                val = controller.recent_data[52] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;

                index++;
                val = controller.recent_data[53] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;

                index++;
                val = controller.recent_data[54] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;

                index++;
                // recent_data[55] is skipped, matching address 255 being absent from the other
                // lists.
                val = controller.recent_data[56] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;

                index++;
                val = controller.recent_data[57] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;

                index++;
                val = controller.recent_data[58] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;
            }

            // Unit 3 is logged only when bit 0x02 is set. Its first slot is 14 if unit 2 was
            // logged and 7 if it was not.
            if ((controller.recent_data[320] & 2) > 0)
            {
                index++;
                val = controller.recent_data[59] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;

                index++;
                val = controller.recent_data[60] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;

                index++;
                val = controller.recent_data[61] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;

                index++;
                val = controller.recent_data[62] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;

                index++;
                // recent_data[63] is skipped (address 263).
                val = controller.recent_data[64] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;

                index++;
                val = controller.recent_data[65] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;

                index++;
                val = controller.recent_data[66] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;
            }

            // Unit 4 needs bit 0x04. Its slots start at 7, 14 or 21 depending on how many of units
            // 2 and 3 were logged. At most 28 slots (0 to 27) are written, and
            // loggingDataForStatus must hold that many when all units are on.
            if ((controller.recent_data[320] & 4) > 0)
            {
                index++;
                val = controller.recent_data[67] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;
    
                index++;
                val = controller.recent_data[68] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;
    
                index++;
                val = controller.recent_data[69] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;
    
                index++;
                val = controller.recent_data[70] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;
    
                index++;
                // recent_data[71] is skipped (address 271).
                val = controller.recent_data[72] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;
    
                index++;
                val = controller.recent_data[73] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                controller.loggingDataForStatus[index].count++;
    
                index++;
                val = controller.recent_data[74] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = val;
                    controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = val;
                    if (val < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = val;
                    controller.loggingDataForStatus[index].sum += val;
                }
                // Nothing is returned. The results exist only in loggingDataForStatus until
                // SummaryTrendData reads them.
                controller.loggingDataForStatus[index].count++;
            }
        }

        /// <summary>
        /// Turns the statistics gathered by TrendDataLogging since the last summary into one
        /// TrendLogItems. It adds one entry per slot that received at least one sample, then clears
        /// the controller's logging buffer and restarts its period time. Slot order matches
        /// TrendDataLogging, including the packing of units that are switched off, and each entry
        /// is tagged with the address of its reading.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These variables are reused for every slot. Each is reassigned before AddTrendItem,
            // so no value carries over from one slot to the next.
            double val_max = 0;
            double val_min = 0;
            double val_avg = 0.0;

            // Collector for this period's entries. It is returned even when no entry is added.
            TrendLogItems items = new TrendLogItems(controller);
            int index = 0;

            //저압(243)
            if (controller.loggingDataForStatus[index].count > 0)
            {
                // max and min are rounded to one decimal with Math.Round's default midpoint rule,
                // which rounds half to even.
                val_max = controller.loggingDataForStatus[index].max;
                val_max = Math.Round(val_max, 1);

                val_min = controller.loggingDataForStatus[index].min;
                val_min = Math.Round(val_min, 1);

                // The average is sum divided by count, and the count > 0 test above keeps a zero
                // count out of the division. Example: sum 50.2 over count 2 gives 25.1.
                val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                val_avg = Math.Round(val_avg, 1);

                // Arguments go in the order address, max, average, min. The trailing 0 and false
                // are the same for every entry.
                items.AddTrendItem(243, val_max, val_avg, val_min, 0, false);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                val_max = controller.loggingDataForStatus[index].max;
                val_max = Math.Round(val_max, 1);

                val_min = controller.loggingDataForStatus[index].min;
                val_min = Math.Round(val_min, 1);

                val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                val_avg = Math.Round(val_avg, 1);

                items.AddTrendItem(244, val_max, val_avg, val_min, 0, false);
            }

            // Each block reads only its own slot, so a slot with no samples is skipped without
            // shifting the others.
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                val_max = controller.loggingDataForStatus[index].max;
                val_max = Math.Round(val_max, 1);

                val_min = controller.loggingDataForStatus[index].min;
                val_min = Math.Round(val_min, 1);

                val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                val_avg = Math.Round(val_avg, 1);

                items.AddTrendItem(245, val_max, val_avg, val_min, 0, false);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                val_max = controller.loggingDataForStatus[index].max;
                val_max = Math.Round(val_max, 1);

                val_min = controller.loggingDataForStatus[index].min;
                val_min = Math.Round(val_min, 1);

                val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                val_avg = Math.Round(val_avg, 1);

                items.AddTrendItem(246, val_max, val_avg, val_min, 0, false);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                val_max = controller.loggingDataForStatus[index].max;
                val_max = Math.Round(val_max, 1);

                val_min = controller.loggingDataForStatus[index].min;
                val_min = Math.Round(val_min, 1);

                val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                val_avg = Math.Round(val_avg, 1);

                // Slot 4 is reported under 248, matching the recent_data[48] sample that
                // TrendDataLogging put there.
                items.AddTrendItem(248, val_max, val_avg, val_min, 0, false);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                val_max = controller.loggingDataForStatus[index].max;
                val_max = Math.Round(val_max, 1);

                val_min = controller.loggingDataForStatus[index].min;
                val_min = Math.Round(val_min, 1);

                val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                val_avg = Math.Round(val_avg, 1);

                items.AddTrendItem(249, val_max, val_avg, val_min, 0, false);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                val_max = controller.loggingDataForStatus[index].max;
                val_max = Math.Round(val_max, 1);

                val_min = controller.loggingDataForStatus[index].min;
                val_min = Math.Round(val_min, 1);

                val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                val_avg = Math.Round(val_avg, 1);

                items.AddTrendItem(250, val_max, val_avg, val_min, 0, false);
            }

            // index moves to 7 before the unit 2 test, and each optional block below increments
            // once more at its end. A skipped unit therefore uses up no slot, and the next unit
            // reads the slot TrendDataLogging gave it.
            index++;
            // This tests the same bit as TrendDataLogging. Reading it from recent_data again here
            // is what ties each slot to its address.
            if ((controller.recent_data[320] & 1) > 0)
            {
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    // Slot 7 is reported under 251 only because unit 2 is on. With unit 2 off, the
                    // same slot belongs to unit 3 and is read in the next block under 259.
                    items.AddTrendItem(251, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(252, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(253, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(254, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(256, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(257, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(258, val_max, val_avg, val_min, 0, false);
                }

                // Leaves index at the first slot after unit 2's seven.
                index++;
            }

            // Unit 3's first slot is 14 if unit 2 is on, and 7 if it is not.
            if ((controller.recent_data[320] & 2) > 0)
            {
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(259, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(260, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(261, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(262, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(264, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(265, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(266, val_max, val_avg, val_min, 0, false);
                }

                index++;
            }

            // By the same counting, unit 4's first slot is 7, 14 or 21.
            if ((controller.recent_data[320] & 4) > 0)
            {
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(267, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(268, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(269, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(270, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(272, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(273, val_max, val_avg, val_min, 0, false);
                }

                index++;
                if (controller.loggingDataForStatus[index].count > 0)
                {
                    val_max = controller.loggingDataForStatus[index].max;
                    val_max = Math.Round(val_max, 1);

                    val_min = controller.loggingDataForStatus[index].min;
                    val_min = Math.Round(val_min, 1);

                    val_avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                    val_avg = Math.Round(val_avg, 1);

                    items.AddTrendItem(274, val_max, val_avg, val_min, 0, false);
                }

                index++;
            }
            // The buffer is cleared only after every slot has been read, so the next
            // TrendDataLogging call starts a new period.
            controller.ClearLoggingBuffer();
            // Marks the start of the next period with the local clock at the moment of the
            // summary.
            controller.first_data_logging_time = System.DateTime.Now;

            // Holds only slots that had samples. A reading whose slot had count 0 is absent rather
            // than reported as zeros.
            return items;
        }

        /// <summary>
        /// On success the column anchor moves right by 28 for the next block. Any exception is
        /// swallowed and reported as false, and in that case datum is left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The header layout is drawn first and the values are then written into the rows
                // below it. Both steps start at column datum.
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);
                // A block is 28 columns wide (datum to datum + 27), so the anchor moves by 28 and
                // the next controller's block starts right after this one.
                datum += 28;

            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the 28 trend columns, each labelled with unit and reading name and keyed by
        /// address. The order is the same as the Excel columns, the print columns and the
        /// GetTrendDataItemAddress indices. Unlike GetTrendDataItems, it lists all four units
        /// regardless of which are enabled.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup trend_items = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[] {
                    new ExcelDraw.ExcelTrenditems("1호기-저압", 243),
                    new ExcelDraw.ExcelTrenditems("1호기-고압", 244),
                    new ExcelDraw.ExcelTrenditems("1호기-유압", 245),
                    new ExcelDraw.ExcelTrenditems("1호기-토출", 246),
                    new ExcelDraw.ExcelTrenditems("1호기-오일", 248),
                    new ExcelDraw.ExcelTrenditems("1호기-흡입", 249),
                    new ExcelDraw.ExcelTrenditems("1호기-전류", 250),
                    new ExcelDraw.ExcelTrenditems("2호기-저압", 251),
                    new ExcelDraw.ExcelTrenditems("2호기-고압", 252),
                    new ExcelDraw.ExcelTrenditems("2호기-유압", 253),
                    new ExcelDraw.ExcelTrenditems("2호기-토출", 254),
                    new ExcelDraw.ExcelTrenditems("2호기-오일", 256),
                    new ExcelDraw.ExcelTrenditems("2호기-흡입", 257),
                    new ExcelDraw.ExcelTrenditems("2호기-전류", 258),
                    new ExcelDraw.ExcelTrenditems("3호기-저압", 259),
                    new ExcelDraw.ExcelTrenditems("3호기-고압", 260),
                    new ExcelDraw.ExcelTrenditems("3호기-유압", 261),
                    new ExcelDraw.ExcelTrenditems("3호기-토출", 262),
                    new ExcelDraw.ExcelTrenditems("3호기-오일", 264),
                    new ExcelDraw.ExcelTrenditems("3호기-흡입", 265),
                    new ExcelDraw.ExcelTrenditems("3호기-전류", 266),
                    new ExcelDraw.ExcelTrenditems("4호기-저압", 267),
                    new ExcelDraw.ExcelTrenditems("4호기-고압", 268),
                    new ExcelDraw.ExcelTrenditems("4호기-유압", 269),
                    new ExcelDraw.ExcelTrenditems("4호기-토출", 270),
                    new ExcelDraw.ExcelTrenditems("4호기-오일", 272),
                    new ExcelDraw.ExcelTrenditems("4호기-흡입", 273),
                    new ExcelDraw.ExcelTrenditems("4호기-전류", 274)
                });

            return trend_items;
        }

        /// <summary>
        /// Draws one controller's header block on a daily sheet, 28 columns wide starting at datum.
        /// Row 4 holds the controller name across the block, row 5 holds four merged unit headings
        /// of seven columns each, and row 6 holds one reading name per column. It then adds borders
        /// down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT and dotted separators between the data
        /// rows.
        /// </summary>
        private void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null sheet draws nothing and returns without error. ExcelPrintData then still
            // reports true and advances datum.
            if (ws == null) return;

            int colTo;
            string add = string.Empty;

            // datum + 27 is the last of the block's 28 columns. With datum 1, the title spans
            // columns 1 to 28.
            colTo = datum + 27;
            add = ExcelCellBase.GetAddress(4, datum, 4, colTo);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 true, ref excelFontColor, ref excelCellColor,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, controllerName);

            // Unit headings: unit 1 spans datum to datum + 6.
            colTo = datum + 6;
            // colTo++ passes the current value to GetAddress and then increments. After this call
            // colTo is datum + 7, the first column of the next heading.
            add = ExcelCellBase.GetAddress(5, datum, 5, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 true, ref excelFontColor, ref excelCellColor,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "1호기");

            // Adding 6 gives datum + 13, so unit 2 spans datum + 7 to datum + 13. Units 3 and 4
            // follow the same step, ending at datum + 20 and datum + 27.
            colTo += 6;
            add = ExcelCellBase.GetAddress(5, datum + 7, 5, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 true, ref excelFontColor, ref excelCellColor,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "2호기");

            colTo += 6;
            add = ExcelCellBase.GetAddress(5, datum + 14, 5, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 true, ref excelFontColor, ref excelCellColor,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "3호기");

            colTo += 6;
            add = ExcelCellBase.GetAddress(5, datum + 21, 5, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 true, ref excelFontColor, ref excelCellColor,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "4호기");

            //cell
            colTo = datum;

            // Arguments are evaluated left to right, so both column arguments get the same value
            // and the merge covers a single cell. colTo then moves on by one. The 28 such calls
            // run colTo from datum to datum + 27.
            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor3,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "저압");

            // Each reading name uses its own fill colour field (3, 4, 7, 8, 10, 11, 12 in that
            // order). The same sequence repeats for every unit, so a reading has the same colour
            // in all four units.
            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor4,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "고압");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor7,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "유압");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor8,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "토출");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor10,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "오일");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor11,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "흡입");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor12,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "전류");

            // Unit 2's seven labels start at datum + 7, under its heading.
            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor3,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "저압");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor4,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "고압");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor7,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "유압");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor8,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "토출");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor10,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "오일");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor11,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "흡입");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor12,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "전류");

            // Unit 3's labels start at datum + 14.
            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor3,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "저압");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor4,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "고압");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor7,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "유압");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor8,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "토출");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor10,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "오일");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor11,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "흡입");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor12,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "전류");

            // Unit 4's labels start at datum + 21 and end at datum + 27.
            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor3,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "저압");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor4,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "고압");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor7,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "유압");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor8,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "토출");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor10,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "오일");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor11,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "흡입");

            add = ExcelCellBase.GetAddress(6, colTo, 6, colTo++);
            ws.Cells[add].Merge = true;
            SetExcelText(ws, add, 10, "",
                 false, ref excelFontColor, ref excelCellColor12,
                 ExcelHorizontalAlignment.CenterContinuous,
                 ExcelVerticalAlignment.Center, "전류");


            // Thin outline for the whole block. SetBorderAround gets addresses spanning rows 4 to
            // 6 + DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum + 27.
            colTo = datum + 27;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                    ExcelCellBase.GetAddress(5, colTo),
                    ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                    ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo)
                    , ExcelBorderStyle.Thin);

            // Second outline over the same columns, from row 6 down, around the label row and the
            // data rows.
            colTo = datum + 27;
            SetBorderAround(ws, ExcelCellBase.GetAddress(6, datum),
                    ExcelCellBase.GetAddress(6, colTo),
                    ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                    ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo)
                    , ExcelBorderStyle.Thin);

            // Row 6 gets thin top and bottom edges across all 28 columns, separating the labels
            // from the headings above and the data below.
            colTo = datum + 27;
            add = ExcelCellBase.GetAddress(6, datum, 6, colTo);
            ws.Cells[add].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[add].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            colTo = datum;
            colTo += 7; // 데이터 오프셋
            add = ExcelCellBase.GetAddress(6, datum, 6, colTo);
            ws.Cells[add].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            colTo = datum;

            // Vertical rules: each column gets a thin right edge from row 5 to the last data row,
            // starting at datum and moving one column per step.
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // From here, at datum + 7, the steps cover unit 2's columns.
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // From datum + 14 the steps cover unit 3's columns.
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // From datum + 21 the steps cover unit 4's columns, up to datum + 26 in this run.
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colTo++;
            add = ExcelCellBase.GetAddress(5, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // The block's last column, datum + 27, gets its right edge starting from row 4. It
            // therefore also closes the title row, which the steps above start at row 5.
            colTo++;
            add = ExcelCellBase.GetAddress(4, colTo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, colTo);
            ws.Cells[add].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Convert.ToChar turns the int into a char and the assignment widens it back to int,
            // so colTo becomes datum + 27 again. An argument outside 0 to 65535 would make
            // Convert.ToChar throw OverflowException.
            colTo = Convert.ToChar(datum + 27);
            // 시간 표시줄 추가
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                // Dotted bottom edges go on rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT across
                // the block. The loop stops one row short, so the last data row, 6 +
                // DAILY_REPORT_TOTAL_RECORD_COUNT, gets no dotted edge here.
                add = ExcelCellBase.GetAddress(i + 7, datum, i + 7, colTo);
                ws.Cells[add].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the logged values of the 28 readings into the columns under the headers, one
        /// column per address from datum to datum + 27, each through ExcelPrintLogValues. The
        /// column for each address must match the label ExcelBaseLayout_Daily put above it, so both
        /// methods keep the same order.
        /// </summary>
        private void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // A null sheet or a null log leaves the sheet untouched, and ExcelPrintData still
            // counts the call as a success.
            if (ws == null) return;
            if (logValues == null) return;

            int colFrom;
            string add = string.Empty;

            // 로그 데이터 - 온도는 소수점 1째자리까지 출력

            //-------------------------------------------
            // 호기별 측정값 출력
            //-------------------------------------------
            colFrom = datum;

            // colFrom++ passes the current column and then advances it. So 243 lands in column
            // datum, 244 in datum + 1, and so on. The false flag is the same for every reading.
            ExcelPrintLogValues(ws, logValues, 243, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 244, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 245, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 246, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 248, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 249, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 250, colFrom++, false);

            // Unit 2 starts at column datum + 7.
            ExcelPrintLogValues(ws, logValues, 251, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 252, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 253, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 254, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 256, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 257, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 258, colFrom++, false);

            // Unit 3 starts at column datum + 14.
            ExcelPrintLogValues(ws, logValues, 259, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 260, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 261, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 262, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 264, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 265, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 266, colFrom++, false);

            // Unit 4 starts at column datum + 21. 274 lands in datum + 27, the block's last
            // column.
            ExcelPrintLogValues(ws, logValues, 267, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 268, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 269, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 270, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 272, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 273, colFrom++, false);
            ExcelPrintLogValues(ws, logValues, 274, colFrom++, false);
        }

        /// <summary>
        /// Fills items with the display names of the trend readings that are currently enabled.
        /// Unit 1 is always listed; units 2 to 4 depend on bits 0x01, 0x02 and 0x04 of
        /// recent_data[320], the same tests TrendDataLogging uses. Returns the count (7, 14, 21 or
        /// 28), or -1 if items is null. Example: with bits 0x01 and 0x04 set, units 1, 2 and 4 are
        /// listed and the count is 21.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list is reported with -1 before controller is read.
            if (items == null)
                return -1;

            // Existing entries are dropped, so the list describes only this call.
            items.Clear();

            // 트랜드 모니터링에 사용되는 아이템 리스트
            items.Add("1호기-저압");
            items.Add("1호기-고압");
            items.Add("1호기-유압");
            items.Add("1호기-토출");
            items.Add("1호기-오일");
            items.Add("1호기-흡입");
            items.Add("1호기-전류");
            
            // The bits are tested on the live value, so the list can differ between calls as the
            // controller's unit bits change.
            if ((controller.recent_data[320] & 1) > 0)
            {
                items.Add("2호기-저압");
                items.Add("2호기-고압");
                items.Add("2호기-유압");
                items.Add("2호기-토출");
                items.Add("2호기-오일");
                items.Add("2호기-흡입");
                items.Add("2호기-전류");
            }

            if ((controller.recent_data[320] & 2) > 0)
            {
                items.Add("3호기-저압");
                items.Add("3호기-고압");
                items.Add("3호기-유압");
                items.Add("3호기-토출");
                items.Add("3호기-오일");
                items.Add("3호기-흡입");
                items.Add("3호기-전류");
            }

            if ((controller.recent_data[320] & 4) > 0)
            {
                items.Add("4호기-저압");
                items.Add("4호기-고압");
                items.Add("4호기-유압");
                items.Add("4호기-토출");
                items.Add("4호기-오일");
                items.Add("4호기-흡입");
                items.Add("4호기-전류");
            }

            // Count() here is the LINQ extension. On a List it returns the same value as the Count
            // property.
            return items.Count();
        }

        /// <summary>
        /// Maps a trend position from 0 to 27 to its register address, in the fixed four-unit order
        /// used by ExcelExportTemplate. Positions 0 to 6 are unit 1, 7 to 13 unit 2, 14 to 20 unit
        /// 3 and 21 to 27 unit 4. The mapping does not look at which units are enabled.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 실시간 데이터 조회를 위한 아이템 Address 반환
            UInt16 addr = 0xFFFF;

            // Any index outside 0 to 27, negatives included, matches no case and returns 0xFFFF
            // (65535), a value no case uses.
            switch (index)
            {
                case 0: addr = 243;
                    break;
                case 1: addr = 244;
                    break;
                case 2: addr = 245;
                    break;
                case 3: addr = 246;
                    break;
                // Index 4 is 248, not 247. Each unit's run of eight addresses skips its fifth, so
                // 243 to 250 yields seven addresses.
                case 4: addr = 248;
                    break;
                case 5: addr = 249;
                    break;
                case 6: addr = 250;
                    break;
                case 7: addr = 251;
                    break;
                case 8: addr = 252;
                    break;
                case 9: addr = 253;
                    break;
                case 10: addr = 254;
                    break;
                case 11: addr = 256;
                    break;
                case 12: addr = 257;
                    break;
                case 13: addr = 258;
                    break;
                case 14: addr = 259;
                    break;
                case 15: addr = 260;
                    break;
                case 16: addr = 261;
                    break;
                case 17: addr = 262;
                    break;
                case 18: addr = 264;
                    break;
                case 19: addr = 265;
                    break;
                case 20: addr = 266;
                    break;
                case 21: addr = 267;
                    break;
                case 22: addr = 268;
                    break;
                case 23: addr = 269;
                    break;
                case 24: addr = 270;
                    break;
                case 25: addr = 272;
                    break;
                case 26: addr = 273;
                    break;
                case 27: addr = 274;
                    break;
            }

            return addr;
        }

        /// <summary>
        /// Returns three, the number of read requests set up in the constructor. GetPollingData
        /// takes indices from 0 to this count minus 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return _polling.Count;
        }

        /// <summary>
        /// Builds the request bytes for poll number index with MakePollingData, from that entry's
        /// function, start address and quantity. Example: index 1 asks for 119 registers starting
        /// at 320.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            // An index at or beyond the count returns null. A negative index passes this test, and
            // the List indexer then throws ArgumentOutOfRangeException.
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            // null is the out-of-range answer, and callers have to check for it before sending.
            return null;
        }

        /// <summary>
        /// 수신한 데이터가 제어기로부터 전체 수신된 응답 데이터 인지 체크한다.
        /// 또한 전체 수신인 경우 적합한 위치의 데이터로 Copy / Update 한다.
        /// </summary>
        /// <param name="packet">수신한 데이터</param>
        /// <param name="length">수신한 데이터 Length</param>
        /// <returns>전체 데이터 수신일 경우 (TRUE)</returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Becomes true only when the third reply has been accepted and the buffer is complete.
            bool bReady = false;

            // DataBufferingCount says which of the three replies is expected next: 0 means the
            // first, 1 the second, and anything else the third.
            if (controller.DataBufferingCount == 0)
            {
                // 245 = 120 * 2 + 5, the size of a complete reply to the first poll. length - 2 =
                // 243 bytes are kept from offset 0, so the 3-byte reply header stays in front of
                // the first 240 data bytes and only the two trailing check bytes are dropped. A
                // reply of any other length clears the buffer.
                if (length == 245)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 1)
            {
                // 243 = 119 * 2 + 5 for the second poll. Copying starts at offset 3 and takes
                // length - 5 = 238 bytes, exactly the data of the 119 registers. The header and
                // check bytes are dropped, so register 320's bytes follow directly after register
                // 319's.
                if (length == 243)
                    controller.BufferingData(packet, 3, length - 5);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // 받은 데이터가 Quantity * 2 + 5 와 일치하면 데이터를 갱신한다.
                if (length == (88 * 2 + 5))
                {
                    // The third reply is 88 * 2 + 5 = 181 bytes, and copying from offset 3 takes
                    // length - 3 = 178 bytes. With the earlier 243 + 238 bytes in front, register
                    // 439's data starts at byte 481, which equals 3 + 2 * (439 - 200), the same
                    // layout formula as for the first reply.
                    controller.BufferingData(packet, 3, length - 3);
                    // Only this branch returns true. A length mismatch at any stage clears the
                    // buffer and yields false.
                    bReady = true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return bReady;
        }

        /// <summary>
        /// Page width in the drawing units PrintLogData uses. PrintLogData also uses it as the
        /// width of the controller-name title box.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 1080;
        }

        /// <summary>
        /// Draws one controller's log page for all four units, whatever their unit bits. It draws
        /// the controller name as a title, two header rows with reading names and a "measure" label
        /// per column, and then one value column per address through PrintLogManyDataItem. Columns
        /// are 40 wide and units are 280 apart (7 * 40), so header and data positions agree.
        /// Example: unit 3's oil column is at leftOffset + 280 * 2 + 40 * 4 = leftOffset + 720.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // The title row is at 70, the header rows at 100 and 120, and the data starts at 140
            // after the increments below.
            int topOffset = 70;
            // The width comes from GetPrintPageWidth, so the title box and anything else using
            // that method agree.
            int PageWidth = GetPrintPageWidth();

            // 제어기명
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, PageWidth, 50, mSFAlignmentCenter);

            // 호기별 항목명
            topOffset += 30;

            // x = leftOffset + 280 * unit index + 40 * reading index, and each header cell is 40
            // wide and 20 high. These labels are fixed text, not Res2Str lookups.
            DrawTextWithRect("1호기    저압", g, mNormalFont, leftOffset + (280 * 0) + ( 40 * 0), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    고압", g, mNormalFont, leftOffset + (280 * 0) + ( 40 * 1), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    유압", g, mNormalFont, leftOffset + (280 * 0) + ( 40 * 2), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    토출", g, mNormalFont, leftOffset + (280 * 0) + ( 40 * 3), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    오일", g, mNormalFont, leftOffset + (280 * 0) + ( 40 * 4), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    흡입", g, mNormalFont, leftOffset + (280 * 0) + ( 40 * 5), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    전류", g, mNormalFont, leftOffset + (280 * 0) + ( 40 * 6), topOffset, 40, 20, mSFAlignmentCenter);
            
            // Unit 2's headers start at leftOffset + 280.
            DrawTextWithRect("2호기    저압", g, mNormalFont, leftOffset + (280 * 1) + ( 40 * 0), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    고압", g, mNormalFont, leftOffset + (280 * 1) + ( 40 * 1), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    유압", g, mNormalFont, leftOffset + (280 * 1) + ( 40 * 2), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    토출", g, mNormalFont, leftOffset + (280 * 1) + ( 40 * 3), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    오일", g, mNormalFont, leftOffset + (280 * 1) + ( 40 * 4), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    흡입", g, mNormalFont, leftOffset + (280 * 1) + ( 40 * 5), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    전류", g, mNormalFont, leftOffset + (280 * 1) + ( 40 * 6), topOffset, 40, 20, mSFAlignmentCenter);

            DrawTextWithRect("3호기    저압", g, mNormalFont, leftOffset + (280 * 2) + ( 40 * 0), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    고압", g, mNormalFont, leftOffset + (280 * 2) + ( 40 * 1), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    유압", g, mNormalFont, leftOffset + (280 * 2) + ( 40 * 2), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    토출", g, mNormalFont, leftOffset + (280 * 2) + ( 40 * 3), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    오일", g, mNormalFont, leftOffset + (280 * 2) + ( 40 * 4), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    흡입", g, mNormalFont, leftOffset + (280 * 2) + ( 40 * 5), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    전류", g, mNormalFont, leftOffset + (280 * 2) + ( 40 * 6), topOffset, 40, 20, mSFAlignmentCenter);

            DrawTextWithRect("4호기    저압", g, mNormalFont, leftOffset + (280 * 3) + ( 40 * 0), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("4호기    고압", g, mNormalFont, leftOffset + (280 * 3) + ( 40 * 1), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("4호기    유압", g, mNormalFont, leftOffset + (280 * 3) + ( 40 * 2), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("4호기    토출", g, mNormalFont, leftOffset + (280 * 3) + ( 40 * 3), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("4호기    오일", g, mNormalFont, leftOffset + (280 * 3) + ( 40 * 4), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("4호기    흡입", g, mNormalFont, leftOffset + (280 * 3) + ( 40 * 5), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("4호기    전류", g, mNormalFont, leftOffset + (280 * 3) + ( 40 * 6), topOffset, 40, 20, mSFAlignmentCenter);


            // 항목별 단위(현재 실시간 측정값)
            topOffset += 20;
            // Second header row: every column shows the same Res2Str("measure") text in the time
            // font.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 0) + ( 40 * 0), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 0) + ( 40 * 1), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 0) + ( 40 * 2), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 0) + ( 40 * 3), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 0) + ( 40 * 4), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 0) + ( 40 * 5), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 0) + ( 40 * 6), topOffset, 40, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 1) + ( 40 * 0), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 1) + ( 40 * 1), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 1) + ( 40 * 2), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 1) + ( 40 * 3), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 1) + ( 40 * 4), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 1) + ( 40 * 5), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 1) + ( 40 * 6), topOffset, 40, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 2) + ( 40 * 0), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 2) + ( 40 * 1), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 2) + ( 40 * 2), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 2) + ( 40 * 3), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 2) + ( 40 * 4), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 2) + ( 40 * 5), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 2) + ( 40 * 6), topOffset, 40, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 3) + ( 40 * 0), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 3) + ( 40 * 1), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 3) + ( 40 * 2), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 3) + ( 40 * 3), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 3) + ( 40 * 4), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 3) + ( 40 * 5), topOffset, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (280 * 3) + ( 40 * 6), topOffset, 40, 20, mSFAlignmentCenter);
            
            // 시간 표시줄
            topOffset += 20;
            // topOffset is now 70 + 30 + 20 + 20 = 140, the top of the value columns. Every
            // PrintLogManyDataItem call below uses this same top, and only leftOffset changes.
            int rightReference = topOffset;

            //-------------------------------------------
            // 호기별 측정값 출력
            //-------------------------------------------

            // 1호기 - 저압
            PrintLogManyDataItem(g, 243, logValues, leftOffset, topOffset, false, PageNo);
            // Moving by 40 after each column keeps value column k at leftOffset + 40 * k, directly
            // under its header, because 280 * u + 40 * i equals 40 * (7 * u + i).
            leftOffset += 40;            
            
            // 1호기 - 고압
            PrintLogManyDataItem(g, 244, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;            
            
            // 1호기 - 유압
            PrintLogManyDataItem(g, 245, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;            
            
            // 1호기 - 토출
            PrintLogManyDataItem(g, 246, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;            
            
            // 1호기 - 오일
            PrintLogManyDataItem(g, 248, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;
            
            // 1호기 - 흡입
            PrintLogManyDataItem(g, 249, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;
            
            // 1호기 - 전류
            PrintLogManyDataItem(g, 250, logValues, leftOffset, topOffset, false, PageNo);
            // After unit 1's seven columns, leftOffset has grown by 280, the unit stride of the
            // headers, so unit 2's first value column lines up with its header.
            leftOffset += 40;

            // 2호기 - 저압
            PrintLogManyDataItem(g, 251, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;            
            
            // 2호기 - 고압
            PrintLogManyDataItem(g, 252, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;            
            
            // 2호기 - 유압
            PrintLogManyDataItem(g, 253, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;            
            
            // 2호기 - 토출
            PrintLogManyDataItem(g, 254, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;            
            
            // 2호기 - 오일
            PrintLogManyDataItem(g, 256, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;
            
            // 2호기 - 흡입
            PrintLogManyDataItem(g, 257, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;
            
            // 2호기 - 전류
            PrintLogManyDataItem(g, 258, logValues, leftOffset, topOffset, false, PageNo);
            // Unit 3's value columns start at the original leftOffset + 560.
            leftOffset += 40;

            // 3호기 - 저압
            PrintLogManyDataItem(g, 259, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;            
            
            // 3호기 - 고압
            PrintLogManyDataItem(g, 260, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;            
            
            // 3호기 - 유압
            PrintLogManyDataItem(g, 261, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;            
            
            // 3호기 - 토출
            PrintLogManyDataItem(g, 262, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;            
            
            // 3호기 - 오일
            PrintLogManyDataItem(g, 264, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;
            
            // 3호기 - 흡입
            PrintLogManyDataItem(g, 265, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;
            
            // 3호기 - 전류
            PrintLogManyDataItem(g, 266, logValues, leftOffset, topOffset, false, PageNo);
            // Unit 4's value columns start at the original leftOffset + 840.
            leftOffset += 40;

            // 4호기 - 저압
            PrintLogManyDataItem(g, 267, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;            
            
            // 4호기 - 고압
            PrintLogManyDataItem(g, 268, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;            
            
            // 4호기 - 유압
            PrintLogManyDataItem(g, 269, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;            
            
            // 4호기 - 토출
            PrintLogManyDataItem(g, 270, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;            
            
            // 4호기 - 오일
            PrintLogManyDataItem(g, 272, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;
            
            // 4호기 - 흡입
            PrintLogManyDataItem(g, 273, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 40;
            
            // 4호기 - 전류
            PrintLogManyDataItem(g, 274, logValues, leftOffset, topOffset, false, PageNo);
        }

        /// <summary>
        /// Creates a new detail view on each call, bound to controller and titled with its name.
        /// InitializeUI is called here, before the view is returned.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            XProtocol.DetailView.BaseDetailView dv = new DV_SCCoolerBitzer4cyclesMultiV123(controller, controller.Name);
            dv.InitializeUI();
            return dv;
        }



        /// <summary>
        /// Creates a list item from the controller's converter ID, ID and name. The remaining text
        /// arguments are empty strings, and the numeric and flag arguments are 0 and false.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "", "", "", "", "", "", "", "", 0, false, false, false);
            return item;
        }

        /// <summary>
        /// When a poll gets no reply, the item is reset through its own InitDataForNoReply, and the
        /// controller is not read.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the item from the IsRunning and IsWarning values already stored on the
        /// controller rather than by decoding packet.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] buff = new byte[2];
            short val;
            string message = string.Empty;

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Marked connected on every update. NoReplyForControllerItem is the path for the
            // no-reply case.
            item.IsConnected = true;
        }

        /// <summary>
        /// Hands the floor-plan update to the shared FPP_SCCoolerBitzer1cyclesPremiumCyvitixV330
        /// instance, passing panel, controller and packet through unchanged.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.FPP_SCCoolerBitzer1cyclesPremiumCyvitixV330.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Asks XProtocolManager to change a bit on register 335, the register
        /// CheckControllerIsRunning reads. bRun is the wanted state, and the "Run"/"Stop" texts and
        /// the Res2Str("run_handling") text are passed to ChangeBit along with it.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 335, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sends the PC's local time to the controller as one multiple-register write (function 16)
        /// starting at register 200. Six values go in the order hour, minute, second, day, month,
        /// year, with the year sent as Year - 2000.
        /// </summary>
        public void SetClock(Controller controller)
        {
            // DateTime.Now is read once, so all six fields come from the same instant. Reading it
            // for each field could mix values across a second, minute or day boundary.
            DateTime dt = DateTime.Now;
            byte[] message = GetFC16Packet(controller.ID, 200, dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000);

            // If GetFC16Packet returns no packet, nothing is sent and the method returns without
            // error.
            if (message == null)
                return;

            // The packet is handed to XProtocolManager together with its full length.
            XProtocolManager.Instance().SetCommandForController(controller, message, message.Length);
        }
        #endregion IProcessProtocolData members
    }
}
