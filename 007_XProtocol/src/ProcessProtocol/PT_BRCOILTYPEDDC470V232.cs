/*
 * Implements one controller protocol as a lazily created singleton. Two polling requests cover
 * addresses 200–299 and 300–394, and CheckRecvData checks each reply's length before handing it to
 * the controller's buffer. The other methods interpret the buffered data by address: words 243–246
 * give run, defrost and warning state, words 279–282 decide which sensors are in use for both the
 * list view and trend logging, and GetControllingString turns a changed setting into a display
 * line. TrendDataLogging accumulates min, max, sum and count into nine controller slots, and
 * SummaryTrendData turns the filled slots into a TrendLogItems keyed by address and then clears
 * the buffer. The same nine addresses (211, 212, 213, 225, 226, 235, 227, 228, 236) drive the
 * Excel template, the Excel block, the printed page and the trend item lists, so they must stay in
 * step.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using System.Drawing;

using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;
using OfficeOpenXml.Style;
using XProtocol;
using static Util.CalAddress;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Instances are created only through Instance(), because the constructor is private, so every
    /// caller of this protocol shares one object and one polling list.
    /// </summary>
    internal class PT_BRCOILTYPEDDC470V232 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile so that a thread passing the first null check outside the lock sees a fully
        /// constructed instance and not a partly published reference.
        /// </summary>
        private static volatile PT_BRCOILTYPEDDC470V232 _instance = null;
        /// <summary>
        /// Used only to serialise the first creation in Instance(); no other member locks on it.
        /// </summary>
        private static object syncRoot = new Object();

        public static PT_BRCOILTYPEDDC470V232 Instance()
        {
            //optimized by DoubleLock
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because another thread may have created the
                    // instance between the outer check and taking the lock; without it two
                    // instances could be built.
                    if (_instance == null)
                        _instance = new PT_BRCOILTYPEDDC470V232();
                }
            }
            return _instance;
        }

        private PT_BRCOILTYPEDDC470V232()
        {
            // The list is built once in the constructor and never changed afterwards, so
            // GetPollingDataCount and CheckRecvData see the same two entries for every controller.
            _polling = new List<PollingItem>();


            // The first request starts at 200 with quantity 100, covering 200–299; CheckRecvData
            // expects its reply to be 100 * 2 + 5 = 205 bytes long.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            // Continues at 300 with quantity 95, covering 300–394, so the two requests are
            // contiguous; the expected reply length is 95 * 2 + 5 = 195. All addresses used in
            // this class lie inside 200–394.
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 300, Quantity = 95 });


        }

        ///
        /// Converter에서 받은 데이터를 출력하기 위한 문자열 얻기
        ///
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty when the address is not listed below or the value matches none of the
            // branches for a listed address, for example address 261 with value 3 or address 248
            // with value 2; callers then receive string.Empty.
            string str = string.Empty;

            // Cases are grouped by how the value is shown: a fixed label per enumerated value, a
            // plain number with its unit, or a number with one sentinel value that shows as the
            // unused label.
            switch (address)
            {
                case 248:
                case 249:
                case 250:
                case 257:
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:

                    // Only 0 and 1 produce text here; the comparison is exact double equality, so
                    // 1.0 matches but 0.5 or 2 leave the result empty.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost_after_stop"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_op"));

                    break;

                case 241:
                case 269:
                case 270:
                case 271:
                case 272:
                case 274:
                case 276:
                case 277:
                case 286:
                case 287:
                case 288:
                case 292:
                case 293:
                case 294:
                case 295:
                case 300:
                case 301:
                case 316:
                case 317:
                case 318:
                case 319:
                case 320:
                case 321:
                case 322:
                case 323:
                case 324:
                case 325:
                case 326:
                case 327:
                case 328:
                case 329:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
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
                case 356:
                case 357:
                case 358:
                case 359:
                case 361:
                case 362:
                case 363:
                case 364:
                case 368:
                case 374:
                case 375:
                case 380:
                case 381:

                    // The number is inserted with string.Format's current-culture formatting
                    // directly before the unit with no space, e.g. value 4.5 and unit "min" give
                    // "<itemName> <changed> : 4.5min", where <changed> is the localized word.
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    break;

                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 258:
                case 259:
                case 278:
                case 305:
                case 306:
                case 307:
                case 308:
                case 309:
                case 310:
                case 311:
                case 312:
                case 313:
                case 314:
                case 315:
                case 377:
                    // Zero selects the unused label; every other value, negative ones included, is
                    // printed as a number with its unit.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    break;

                case 302:
                case 303:
                    // Here -90.1, not 0, selects the unused label; the match is exact, so a value
                    // of -90.0 is printed as a number.
                    if (value == -90.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    break;

                case 365:
                case 366:
                    // Same rule as the group above: zero prints the unused label and any other
                    // value prints as a number with unit.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    break;

                case 369:
                case 370:
                case 371:
                case 372:
                    // For these four addresses -1.1 is the value that selects the unused label.
                    if (value == -1.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    break;

                case 367:
                    // For 367 the value -40.1 selects the unused label; anything else prints as a
                    // number.
                    if (value == -40.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    break;

                case 260:
                    // A two-way choice where any nonzero value, not only 1, selects the coil_type
                    // label.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("coil_type"));
                    break;

                case 261:
                    // Three enumerated values 0 to 2; any other value leaves the string empty.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_2"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("general_operation_after_step"));
                    break;

                case 262:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;

                case 273:
                    // Unlike 261 and 262, here 0 is the unused label and 1 and 2 are the two
                    // active choices.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;

                case 275:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_cycle"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_defrost"));
                    break;

                case 280:
                case 281:
                case 282:
                case 285:
                    // Zero/one flags; 280–282 are the same words that TrendDataLogging and
                    // UpdateUIForControllerItem test as nonzero to decide whether a value is in
                    // use.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                case 283:
                case 284:
                    // Values 1 and 2 print literal text that is not passed through Res2Str, so
                    // only the unused label is localized.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "VOLTAGE");

                    break;

                case 296:
                case 297:
                    // As with 283 and 284, the active choices print literal text and only 0 goes
                    // through Res2Str.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM");
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM2");

                    break;

                case 298:
                case 299:
                    // Unlike 283 and 284, value 0 here is a signal range and there is no unused
                    // choice.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~5V");
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~10V");

                    break;

                case 360:
                    // Two labels for 0 and 1; other values leave the string empty.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("standard"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pump_down"));

                    break;

                case 373:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_pressure"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("expansion_tank"));

                    break;

                case 376:
                    // 376 and 378 treat every nonzero value as the second label.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_stop"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("low_high_step_stop"));

                    break;

                case 378:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indi_op"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_triggered"));

                    break;

                case 379:
                    // For 379 the value -50.1 selects the unused label.
                    if (value == -50.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    break;
            }

            return str;
        }

        public int CheckWarningData(Common.Controller controller, Byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary yields -1, which callers can tell apart from 0 meaning no active
            // warnings.
            if (items == null)
                return -1;

            // Cleared first so entries from a previous call cannot linger; each key below is added
            // at most once per call, so Add cannot meet a duplicate after the clear.
            items.Clear();

            // First of three 16-bit warning words (244, 245, 246), mapped in bit order to keys
            // 0–12, 13–25 and 26–29. Example: 0x0041 here adds key 0 "PT1" and key 3 low_temper,
            // and with the other two words zero the method returns 2.
            ushort wdata = mGetConverterAddrToUInt16(data, 244);

            if ((wdata & 0x0001) > 0)
                items.Add(0, "PT1");
            if ((wdata & 0x0002) > 0)
                items.Add(1, "PT2");
            if ((wdata & 0x0004) > 0)
                items.Add(2, "NTC");
            // Bits 0x0008 to 0x0020 of this word have no entry, so the keys run on from 2 to 3
            // while the masks jump from 0x0004 to 0x0040.
            if ((wdata & 0x0040) > 0)
                items.Add(3, Res2Str("low_temper"));
            if ((wdata & 0x0080) > 0)
                items.Add(4, Res2Str("high_temper"));
            if ((wdata & 0x0100) > 0)
                items.Add(5, Res2Str("comp_low_step"));
            if ((wdata & 0x0200) > 0)
                items.Add(6, Res2Str("comp_high_step"));
            if ((wdata & 0x0400) > 0)
                items.Add(7, Res2Str("ops_low_step"));
            if ((wdata & 0x0800) > 0)
                items.Add(8, Res2Str("ops_high_step"));
            if ((wdata & 0x1000) > 0)
                items.Add(9, Res2Str("int_low_step"));
            if ((wdata & 0x2000) > 0)
                items.Add(10, Res2Str("int_high_step"));
            if ((wdata & 0x4000) > 0)
                items.Add(11, "FAN");
            if ((wdata & 0x8000) > 0)
                items.Add(12, "CFM");

            // Keys continue at 13; only bits 0x0001 to 0x1000 of the second word are checked.
            wdata = mGetConverterAddrToUInt16(data, 245);

            if ((wdata & 0x0001) > 0)
                items.Add(13, Res2Str("low_step_pressure_sensor_comm"));
            if ((wdata & 0x0002) > 0)
                items.Add(14, Res2Str("low_step_low_pressure_sensor"));
            if ((wdata & 0x0004) > 0)
                items.Add(15, Res2Str("low_step_high_pressure_sensor"));
            if ((wdata & 0x0008) > 0)
                items.Add(16, Res2Str("high_step_pressure_sensor_comm"));
            if ((wdata & 0x0010) > 0)
                items.Add(17, Res2Str("high_step_low_pressure_sensor"));
            if ((wdata & 0x0020) > 0)
                items.Add(18, Res2Str("high_step_high_pressure_sensor"));
            if ((wdata & 0x0040) > 0)
                items.Add(19, Res2Str("op_sensor_comm"));
            if ((wdata & 0x0080) > 0)
                items.Add(20, Res2Str("low_step_op_sensor"));
            if ((wdata & 0x0100) > 0)
                items.Add(21, Res2Str("high_step_op_sensor"));
            if ((wdata & 0x0200) > 0)
                items.Add(22, "CFM2");
            if ((wdata & 0x0400) > 0)
                items.Add(23, Res2Str("cascade_over_cooling"));
            if ((wdata & 0x0800) > 0)
                items.Add(24, Res2Str("low_step_op_low_limit"));
            if ((wdata & 0x1000) > 0)
                items.Add(25, Res2Str("high_step_op_low_limit"));

            // Only the four low bits of the third word are mapped, to keys 26 to 29.
            wdata = mGetConverterAddrToUInt16(data, 246);

            if ((wdata & 0x0001) > 0)
                items.Add(26, Res2Str("low_step_low_press_low_limit"));
            if ((wdata & 0x0002) > 0)
                items.Add(27, Res2Str("low_step_low_press_high_limit"));
            if ((wdata & 0x0004) > 0)
                items.Add(28, Res2Str("high_step_low_press_low_limit"));
            if ((wdata & 0x0008) > 0)
                items.Add(29, Res2Str("high_step_low_press_high_limit"));

            // The count equals the number of labelled set bits found across the three words.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Common.Controller controller, Byte[] data)
        {
            ushort wdata = mGetConverterAddrToUInt16(data, 243);
            // Running state is bit 0x0002 of word 243; RunControl writes to the same word, and
            // UpdateUIForControllerItem reads its 0x0020 bit as defrosting.
            if ((wdata & 0x0002) > 0)
                return true;
            else
                return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, Byte[] data)
        {
            ushort wdata1 = mGetConverterAddrToUInt16(data, 244);
            ushort wdata2 = mGetConverterAddrToUInt16(data, 245);
            ushort wdata3 = mGetConverterAddrToUInt16(data, 246);
            // Whole words are compared with zero, so any nonzero value in any of the three words
            // reports a warning.
            if (wdata1 > 0 || wdata2 > 0 || wdata3 > 0)
                return true;
            else
                return false;
        }

        ///
        /// Trend에 Logging할 Data 저장
        ///
        public void TrendDataLogging(Common.Controller controller)
        {
            // Word 279 packs three bits that gate pairs of slots below: 0x0001 gates slots 3 and
            // 4, 0x0002 gates slots 5 and 6, and 0x0004 gates slots 7 and 8.
            bool bRemoteTempSensor = (mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0001) > 0;
            bool bLowStepOPSensor = (mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0002) > 0;
            bool bHighStepOPSensor = (mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0004) > 0;

            // Words 280–282 act as whole flags, nonzero meaning in use, for slots 0, 1 and 2;
            // UpdateUIForControllerItem applies the same tests.
            bool bUseEvaTemperSensor = mGetConverterAddrToUInt16(controller.byte_recent_data, 280) > 0;
            bool bUseCascadeTemperSensor = mGetConverterAddrToUInt16(controller.byte_recent_data, 281) > 0;
            bool bUseRemoteTemperSensor = mGetConverterAddrToUInt16(controller.byte_recent_data, 282) > 0;

            double log;

            // seq is the loggingDataForStatus slot and steps 0 through 8 in the order
            // SummaryTrendData reads back; slot n is filed there under an address 200 above the
            // recent_data index used here (11→211, 25→225, 35→235 and so on). Reordering here
            // requires the same change there.
            ushort seq = 0;

            if (bUseEvaTemperSensor)
            {
                // Raw values are scaled by 0.1, so a raw -185 becomes -18.5.
                log = controller.recent_data[11] * 0.1;
                // A zero count marks the slot as empty, either fresh or reset by the else branch,
                // so the first sample seeds max, min and sum instead of being compared with stale
                // values.
                if (controller.loggingDataForStatus[seq].count == 0)
                {
                    controller.loggingDataForStatus[seq].max = log;
                    controller.loggingDataForStatus[seq].min = log;
                    controller.loggingDataForStatus[seq].sum = log;
                }
                else
                {
                    if (log > controller.loggingDataForStatus[seq].max)
                        controller.loggingDataForStatus[seq].max = log;

                    if (log < controller.loggingDataForStatus[seq].min)
                        controller.loggingDataForStatus[seq].min = log;

                    // Worked example: samples -18.2, -18.6 and -18.1 leave max -18.1, min -18.6,
                    // sum -54.9 and count 3.
                    controller.loggingDataForStatus[seq].sum += log;
                }

                controller.loggingDataForStatus[seq].count++;
            }
            else
            {
                // When the sensor is not in use only count is zeroed; max, min and sum keep old
                // values, but the next sample reseeds them and SummaryTrendData skips a zero-count
                // slot, so switching a sensor off mid-period discards what was gathered for it.
                controller.loggingDataForStatus[seq].count = 0;
            }

            seq++;

            if (bUseCascadeTemperSensor)
            {
                log = controller.recent_data[12] * 0.1;
                if (controller.loggingDataForStatus[seq].count == 0)
                {
                    controller.loggingDataForStatus[seq].max = log;
                    controller.loggingDataForStatus[seq].min = log;
                    controller.loggingDataForStatus[seq].sum = log;
                }
                else
                {
                    if (log > controller.loggingDataForStatus[seq].max)
                        controller.loggingDataForStatus[seq].max = log;

                    if (log < controller.loggingDataForStatus[seq].min)
                        controller.loggingDataForStatus[seq].min = log;

                    controller.loggingDataForStatus[seq].sum += log;
                }

                controller.loggingDataForStatus[seq].count++;
            }
            else
            {
                controller.loggingDataForStatus[seq].count = 0;
            }

            seq++;

            if (bUseRemoteTemperSensor)
            {
                log = controller.recent_data[13] * 0.1;
                if (controller.loggingDataForStatus[seq].count == 0)
                {
                    controller.loggingDataForStatus[seq].max = log;
                    controller.loggingDataForStatus[seq].min = log;
                    controller.loggingDataForStatus[seq].sum = log;
                }
                else
                {
                    if (log > controller.loggingDataForStatus[seq].max)
                        controller.loggingDataForStatus[seq].max = log;

                    if (log < controller.loggingDataForStatus[seq].min)
                        controller.loggingDataForStatus[seq].min = log;

                    controller.loggingDataForStatus[seq].sum += log;
                }

                controller.loggingDataForStatus[seq].count++;
            }
            else
            {
                controller.loggingDataForStatus[seq].count = 0;
            }

            seq++;

            // Slots 3 and 4 both depend on the 0x0001 bit of word 279 and read indices 25 and 26.
            if (bRemoteTempSensor)
            {
                log = controller.recent_data[25] * 0.1;
                if (controller.loggingDataForStatus[seq].count == 0)
                {
                    controller.loggingDataForStatus[seq].max = log;
                    controller.loggingDataForStatus[seq].min = log;
                    controller.loggingDataForStatus[seq].sum = log;
                }
                else
                {
                    if (log > controller.loggingDataForStatus[seq].max)
                        controller.loggingDataForStatus[seq].max = log;

                    if (log < controller.loggingDataForStatus[seq].min)
                        controller.loggingDataForStatus[seq].min = log;

                    controller.loggingDataForStatus[seq].sum += log;
                }

                controller.loggingDataForStatus[seq].count++;
            }
            else
            {
                controller.loggingDataForStatus[seq].count = 0;
            }

            seq++;

            if (bRemoteTempSensor)
            {
                log = controller.recent_data[26] * 0.1;
                if (controller.loggingDataForStatus[seq].count == 0)
                {
                    controller.loggingDataForStatus[seq].max = log;
                    controller.loggingDataForStatus[seq].min = log;
                    controller.loggingDataForStatus[seq].sum = log;
                }
                else
                {
                    if (log > controller.loggingDataForStatus[seq].max)
                        controller.loggingDataForStatus[seq].max = log;

                    if (log < controller.loggingDataForStatus[seq].min)
                        controller.loggingDataForStatus[seq].min = log;

                    controller.loggingDataForStatus[seq].sum += log;
                }

                controller.loggingDataForStatus[seq].count++;
            }
            else
            {
                controller.loggingDataForStatus[seq].count = 0;
            }

            seq++;

            // The 0x0002 bit of word 279 feeds slots 5 and 6 from indices 27 and 28.
            if (bLowStepOPSensor)
            {
                log = controller.recent_data[27] * 0.1;
                if (controller.loggingDataForStatus[seq].count == 0)
                {
                    controller.loggingDataForStatus[seq].max = log;
                    controller.loggingDataForStatus[seq].min = log;
                    controller.loggingDataForStatus[seq].sum = log;
                }
                else
                {
                    if (log > controller.loggingDataForStatus[seq].max)
                        controller.loggingDataForStatus[seq].max = log;

                    if (log < controller.loggingDataForStatus[seq].min)
                        controller.loggingDataForStatus[seq].min = log;

                    controller.loggingDataForStatus[seq].sum += log;
                }

                controller.loggingDataForStatus[seq].count++;
            }
            else
            {
                controller.loggingDataForStatus[seq].count = 0;
            }

            seq++;

            if (bLowStepOPSensor)
            {
                log = controller.recent_data[28] * 0.1;
                if (controller.loggingDataForStatus[seq].count == 0)
                {
                    controller.loggingDataForStatus[seq].max = log;
                    controller.loggingDataForStatus[seq].min = log;
                    controller.loggingDataForStatus[seq].sum = log;
                }
                else
                {
                    if (log > controller.loggingDataForStatus[seq].max)
                        controller.loggingDataForStatus[seq].max = log;

                    if (log < controller.loggingDataForStatus[seq].min)
                        controller.loggingDataForStatus[seq].min = log;

                    controller.loggingDataForStatus[seq].sum += log;
                }

                controller.loggingDataForStatus[seq].count++;
            }
            else
            {
                controller.loggingDataForStatus[seq].count = 0;
            }

            seq++;

            // The 0x0004 bit of word 279 feeds slots 7 and 8 from indices 35 and 36.
            if (bHighStepOPSensor)
            {
                log = controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[seq].count == 0)
                {
                    controller.loggingDataForStatus[seq].max = log;
                    controller.loggingDataForStatus[seq].min = log;
                    controller.loggingDataForStatus[seq].sum = log;
                }
                else
                {
                    if (log > controller.loggingDataForStatus[seq].max)
                        controller.loggingDataForStatus[seq].max = log;

                    if (log < controller.loggingDataForStatus[seq].min)
                        controller.loggingDataForStatus[seq].min = log;

                    controller.loggingDataForStatus[seq].sum += log;
                }

                controller.loggingDataForStatus[seq].count++;
            }
            else
            {
                controller.loggingDataForStatus[seq].count = 0;
            }

            seq++;

            if (bHighStepOPSensor)
            {
                log = controller.recent_data[36] * 0.1;
                if (controller.loggingDataForStatus[seq].count == 0)
                {
                    controller.loggingDataForStatus[seq].max = log;
                    controller.loggingDataForStatus[seq].min = log;
                    controller.loggingDataForStatus[seq].sum = log;
                }
                else
                {
                    if (log > controller.loggingDataForStatus[seq].max)
                        controller.loggingDataForStatus[seq].max = log;

                    if (log < controller.loggingDataForStatus[seq].min)
                        controller.loggingDataForStatus[seq].min = log;

                    controller.loggingDataForStatus[seq].sum += log;
                }

                controller.loggingDataForStatus[seq].count++;
            }
            else
            {
                controller.loggingDataForStatus[seq].count = 0;
            }

            seq++;
        }

        /// <summary>
        /// 요약감시에 필요한 로깅 데이터를 찾아 DayliTrendData에 설정.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // These locals are reused for every slot, but each block assigns all three before it
            // uses them.
            double max = 0.0, min = 0.0, avg = 0.0;
            // One TrendLogItems per call; slots without samples add nothing, so the result can
            // hold anywhere from zero to nine items.
            TrendLogItems daily = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                // Rounding to one decimal happens only here; the accumulated values keep full
                // precision until the summary.
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // The average is sum over count, rounded: the example slot with sum -54.9 over 3
                // samples gives -18.3.
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Only address 211 carries a second value, recent_data[48] scaled by 0.1, together
                // with the flag true; the other eight pass 0.0 and false. The Excel and print
                // routines also give 211 a true flag.
                daily.AddTrendItem(211, max, avg, min, controller.recent_data[48] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = (double)controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                daily.AddTrendItem(212, max, avg, min, 0.0, false);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = (double)controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                daily.AddTrendItem(213, max, avg, min, 0.0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = (double)controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);

                // Slot 3 maps to 225; slots 5 and 6 then go to 227 and 228 before slot 7 goes to
                // 235, which differs from the label order used for display, so items are matched
                // by address rather than by position.
                daily.AddTrendItem(225, max, avg, min, 0.0, false);
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = (double)controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);

                daily.AddTrendItem(226, max, avg, min, 0.0, false);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = (double)controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);

                daily.AddTrendItem(227, max, avg, min, 0.0, false);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = (double)controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);

                daily.AddTrendItem(228, max, avg, min, 0.0, false);
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {
                max = (double)controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);

                daily.AddTrendItem(235, max, avg, min, 0.0, false);
            }

            if (controller.loggingDataForStatus[8].count > 0)
            {
                max = (double)controller.loggingDataForStatus[8].max;
                max = Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avg = Math.Round(avg, 1);

                daily.AddTrendItem(236, max, avg, min, 0.0, false);
            }

            // Clears the controller's logging buffer and restarts its window timestamp, so each
            // call closes one summary period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;

            return daily;
        }

        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from layout or data writing returns false and leaves datum unchanged,
            // because the advance happens only after both calls succeed.
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Each controller block spans ten columns, datum to datum + 9, so advancing by 10
                // places the next block directly to the right; e.g. datum 1 moves to 11.
                datum = datum + 10;
            }
            catch
            {
                return false;
            }

            return true;
        }

        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;
            ExcelDraw.ExcelTrendGroup group;

            // Control temperature is the only two-series group: setting and measure are both bound
            // to 211 and told apart by the boolean, true for setting, in line with the true flag
            // SummaryTrendData stores for 211.
            ExcelDraw.ExcelTrenditems items = new ExcelDraw.ExcelTrenditems(Res2Str("control_temper"),
                new ExcelDraw.ExcelTrenditem[]
                {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 211, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 211, false)
                })
            {
                horizontalWidth = 13,
            };
            // Group order follows the display order (225, 226, 235, then 227, 228, 236), the same
            // order used by GetTrendDataItems and GetTrendDataItemAddress.
            ExcelDraw.ExcelTrenditems[] coils = new ExcelDraw.ExcelTrenditems[]
            {
                items,
                new ExcelDraw.ExcelTrenditems(Res2Str("evaporator_temp"), 212)
                {
                    horizontalWidth = 13,
                },

                new ExcelDraw.ExcelTrenditems(Res2Str("cascade_temp"), 213)
                {
                    horizontalWidth = 13,
                },

                new ExcelDraw.ExcelTrenditems(Res2Str("low_step_low_pressure"), 225)
                {
                    horizontalWidth = 13,
                },
                new ExcelDraw.ExcelTrenditems(Res2Str("low_step_high_pressure"), 226)
                {
                    horizontalWidth = 13,
                },
                new ExcelDraw.ExcelTrenditems(Res2Str("low_step_op"), 235)
                {
                    horizontalWidth = 13,
                },
                new ExcelDraw.ExcelTrenditems(Res2Str("high_step_low_pressure"), 227)
                {
                    horizontalWidth = 13,
                },
                new ExcelDraw.ExcelTrenditems(Res2Str("high_step_high_pressure"), 228)
                {
                    horizontalWidth = 13,
                },
                new ExcelDraw.ExcelTrenditems(Res2Str("high_step_op"), 236)
                {
                    horizontalWidth = 13,
                }
            };

            group = new ExcelDraw.ExcelTrendGroup(name, coils);

            return group;
        }

        /// <summary>
        /// Draws the header and borders of one ten-column block starting at column datum.
        /// ExcelCellBase.GetAddress takes the row first and the column second, so the local named
        /// row holds column numbers throughout, and ws.Column(row) sets the widths of those
        /// columns.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row = 0;
            String address = String.Empty;

            int newRow = 9;

            // Row 4 carries the controller name merged across columns datum to datum + 9.
            row = datum + newRow;
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            // Arguments are evaluated left to right, so this merges row 5 from column datum to
            // datum + 1 and leaves row at datum + 1; control temperature spans two columns so that
            // row 6 can hold setting and measure beneath it.
            address = ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));
            ws.Column(row).Width = 15f;

            // Each following item pre-increments to the next column and merges rows 5 to 6 there,
            // placing the eight single-value items in columns datum + 2 to datum + 9.
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("evaporator_temp"));
            ws.Column(row).Width = 15f;

            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("cascade_temp"));
            ws.Column(row).Width = 15f;

            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_low_pressure"));
            ws.Column(row).Width = 15f;

            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_high_pressure"));
            ws.Column(row).Width = 15f;

            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_op"));
            ws.Column(row).Width = 15f;

            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_low_pressure"));
            ws.Column(row).Width = 15f;

            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_high_pressure"));
            ws.Column(row).Width = 15f;

            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_op"));
            ws.Column(row).Width = 15f;

            row = datum;
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // This width call runs after datum + 1 was set to 15 above, so the later 6.63 wins and
            // both control temperature columns end up narrow.
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + newRow;
            // The outer border spans rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across the
            // block's ten columns; data rows start at row 7.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + newRow;
            // Top and bottom lines on row 5 separate the name row above from the item headers.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += newRow;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Column datum + 1 gets a dotted left edge, dividing setting from measure, and a thin
            // right edge, from row 5 down to the last data row.
            row = datum + 1;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Columns datum + 3, + 5 and + 7 then get thin left and right edges, which with their
            // neighbours rule off each single-value column.
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = datum + newRow;
            // Dotted lines under data rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the last data
            // row is not included, its bottom edge coming from the outer border drawn above.
            for (int cal = 0; cal < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++cal)
            {
                address = ExcelCellBase.GetAddress(cal + 7, datum, cal + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each address's values into the column the layout headed for it; the fourth
        /// argument to ExcelPrintLogValues is that column, named row here as in the layout method.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            String address = String.Empty;
            row = datum;
            ExcelPrintLogValues(ws, logValues, 211, row++, true);
            // The extra increment skips column datum + 1, the measure column under control
            // temperature, so 212 lands in datum + 2 under its own header; 211 alone is written
            // with the true flag.
            row++;

            ExcelPrintLogValues(ws, logValues, 212, row++);
            ExcelPrintLogValues(ws, logValues, 213, row++);

            ExcelPrintLogValues(ws, logValues, 225, row++);
            ExcelPrintLogValues(ws, logValues, 226, row++);
            ExcelPrintLogValues(ws, logValues, 235, row++);
            ExcelPrintLogValues(ws, logValues, 227, row++);
            ExcelPrintLogValues(ws, logValues, 228, row++);
            ExcelPrintLogValues(ws, logValues, 236, row++);
        }

        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            // -1 for a null list; otherwise the list is cleared and refilled with nine labels
            // whose positions match the indexes of GetTrendDataItemAddress.
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("control_temper"));
            items.Add(Res2Str("evaporator_temp"));
            items.Add(Res2Str("cascade_temp"));

            items.Add(Res2Str("low_step_low_pressure"));
            items.Add(Res2Str("low_step_high_pressure"));
            items.Add(Res2Str("low_step_op"));

            items.Add(Res2Str("high_step_low_pressure"));
            items.Add(Res2Str("high_step_high_pressure"));
            items.Add(Res2Str("high_step_op"));

            return items.Count();
        }


        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0 to 8, negatives included.
            ushort address = 0xFFFF;

            if (index == 0)
                address = 211;
            else if (index == 1)
                address = 212;
            else if (index == 2)
                address = 213;
            else if (index == 3)
                address = 225;
            else if (index == 4)
                address = 226;
            else if (index == 5)
                address = 235;
            else if (index == 6)
                address = 227;
            else if (index == 7)
                address = 228;
            else if (index == 8)
                address = 236;

            return address;
        }




        public int GetPollingDataCount()
        {
            return _polling.Count;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            // An index at or past the end of the list gives null; the id is passed on to
            // MakePollingData together with the item's function, start address and quantity.
            if (index < _polling.Count)
            {
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
            }
            else
                return null;
        }

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // The expected length comes from the polling item at position DataBufferingCount, so
            // each reply is judged against the request in the same position: 205 bytes for the
            // first and 195 for the second. Any mismatch discards the buffered data and returns
            // false.
            int len = (_polling[controller.DataBufferingCount].Quantity * 2) + 5;

            if (controller.DataBufferingCount == 0)
            {
                // The first reply is buffered from offset 0 with length - 2, and the method still
                // returns false because the data set is not complete yet.
                if (length == len)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == len)
                {
                    // Later replies are buffered from offset 3 with length - 3, and true tells the
                    // caller the data set is complete; with two polling items this is the second
                    // reply.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }

        public int GetPrintPageWidth()
        {
            // 500 matches the layout PrintLogData draws: 100 for control temperature plus eight
            // columns 50 wide.
            return 500;
        }

        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Header layout: a name row 30 high starting at y = 70, a label row 20 high and a
            // sub-label row 20 high, so data starts at y = 120.
            int topOffset = 70;

            int dw = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, dw, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("evaporator_temp"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("cascade_temp"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_low_pressure"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_high_pressure"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_op"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_low_pressure"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_high_pressure"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_op"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // Setting and measure split the 100-wide control temperature column; every other
            // column gets a single measure label.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int firstOffset = topOffset;

            // leftOffset advances by the same widths as the header, 100 and then 50 each, so every
            // item prints under its label; the order follows the header, not the slot order of
            // TrendDataLogging.
            PrintLogDataItem(g, 211, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;

            PrintLogDataItem(g, 212, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 225, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 226, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 235, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 227, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 228, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 236, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_BRCOILTYPEDDC470V232(controller, controller.Name);
            // The view is initialized here before it is returned.
            view.InitializeUI();

            return view;
        }


        public ControllerItem GetControllerItem(Controller controller)
        {
            // The three label/value pairs correspond to Value1Current to Value3Current set in
            // UpdateUIForControllerItem; the "-0℃" texts are initial placeholders.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                       $"{Res2Str("control_temper")} / {Res2Str("setting")}", "-0℃",
                                       Res2Str("evaporator_temp"), "-0℃",
                                       Res2Str("cascade_temp"), "-0℃", "", "",
                                       3, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, Byte[] packet)
        {
            byte[] data = new byte[2];
            // The same words 280–282 that gate trend slots 0 to 2 decide here whether each value
            // is shown or replaced by the unused label.
            bool una = (mGetConverterAddrToUInt16(packet, 280) > 0);
            bool unb = (mGetConverterAddrToUInt16(packet, 281) > 0);
            bool unc = (mGetConverterAddrToUInt16(packet, 282) > 0);

            short value, valueCurrent;

            if (una)
            {
                // Signed reads allow sub-zero values, scaled by 0.1 with one decimal, e.g. raw
                // -185 gives -18.5℃. Value1 shows address 211 first, then 223, separated by a
                // slash.
                valueCurrent = mGetConverterAddrToInt16(packet, 223);
                value = mGetConverterAddrToInt16(packet, 211);
                item.Value1Current = $"{value * 0.1:F1}℃ / {valueCurrent * 0.1:F1}℃";
            }
            else
                item.Value1Current = Res2Str("unused");

            if (unb)
            {
                value = mGetConverterAddrToInt16(packet, 212);
                item.Value2Current = $"{value * 0.1:F1}℃";
            }
            else
                item.Value2Current = Res2Str("unused");

            if (unc)
            {
                value = mGetConverterAddrToInt16(packet, 213);
                item.Value3Current = $"{value * 0.1:F1}℃";
            }
            else
                item.Value3Current = Res2Str("unused");

            item.ShowDefrosting = true;
            // Defrosting is bit 0x0020 of word 243, the word whose 0x0002 bit
            // CheckControllerIsRunning reads.
            item.IsDefrosting = (mGetConverterAddrToUInt16(packet, 243) & 0x0020) > 0;
            // Running and warning are copied from the controller's own flags rather than worked
            // out from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Marked connected on every update; when there is no reply, NoReplyForControllerItem
            // is used instead.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, Byte[] packet)
        {
            // Floor-plan drawing is handed unchanged to the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }


        public void RunControl(Controller controller, bool bRun)
        {
            // Requests a bit change on word 243 through XProtocolManager, with "Run" and "Stop" as
            // the texts for the two states; 243 is the word CheckControllerIsRunning tests.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 243, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            DateTime dt = DateTime.Now;

            // Six consecutive values are written from address 200: hour, minute, second, day,
            // month and year minus 2000, all taken from one DateTime.Now so they describe the same
            // instant.
            byte[] data = GetFC16Packet(controller.ID, 200, new int[] { dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000 });
            // If no packet is built, nothing is queued for the controller.
            if (data == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, data, data.Length);
        }

    }
}
