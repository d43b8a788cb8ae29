/*
 * Translates between one controller model's raw reply bytes and the application's logging, report,
 * print and UI layers. A polling cycle sends two read requests (GetPollingData index 0, then 1).
 * CheckRecvData accepts a 205-byte reply followed by a 217-byte reply and joins them in the
 * controller's buffer, and fixed status bytes are read for running and warning state.
 * TrendDataLogging folds each sample into the controller's loggingDataForStatus slots 0 to 9, and
 * SummaryTrendData turns those slots into trend items keyed by the addresses 213 through 233. The
 * same ten addresses, in one fixed order, key the Excel template, the sheet and page writers and
 * the trend item lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Controls;
using OfficeOpenXml;
using OfficeOpenXml.Style;

using Util;
using Common;
using Common.ExcelDraw;
using XProtocol.FPContainer;

using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// One shared handler for this model, reached through Instance(). It declares no instance
    /// fields, so every per-device value it reads or updates lives on the Controller passed into
    /// each call. The fonts, cell colors and daily report record counts it uses come from
    /// BaseProcessProtocolData.
    /// </summary>
    public class PT_DryDehumi_DDC470_V119 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Lazily created shared instance. It is volatile so that a thread which sees it non-null
        /// outside the lock also sees a fully constructed object, which the unlocked first test in
        /// Instance() relies on.
        /// </summary>
        private static volatile PT_DryDehumi_DDC470_V119 _instance = null;
        /// <summary>
        /// Lock object used only by Instance() to serialize the first construction.
        /// </summary>
        private static object syncRoot = new Object();


        /// <summary>
        /// Returns the single shared handler and creates it on first use. The outer null test skips
        /// locking once the instance exists. The inner test, made while holding syncRoot, stops two
        /// threads that both passed the outer test from each constructing one, so every caller gets
        /// the same object.
        /// </summary>
        public static PT_DryDehumi_DDC470_V119 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Second check under the lock, because another thread may have assigned
                    // _instance between the first test and taking the lock.
                    if (_instance == null)
                        _instance = new PT_DryDehumi_DDC470_V119();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the change-log text for a write of value to a setting address and chooses the
        /// wording by address: a plain number with unit, a number or 'unused', or a fixed label per
        /// enumerated value. The text pieces are looked up through Res2Str keys. Any address not
        /// handled, or listed only with a bare break, and any enumerated value with no matching
        /// branch leave path empty. Callers therefore get an empty string, never null. The
        /// controller argument is not read.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Empty default, returned whenever no branch below assigns a text.
            string path = string.Empty;

            switch (address)
            {
                // Numeric settings: item name, the localized 'changed' word, then the value and
                // the unit with no space between them. For example, itemName "Temp", value 25.5
                // and unit "℃" give "Temp <changed> : 25.5℃".
                case 275:
                case 276:
                case 301:
                case 302:
                case 328:
                case 329:
                case 348:
                case 349:
                case 350:
                case 351:
                case 372:
                case 373:
                case 374:
                case 375:
                case 376:
                case 377:
                case 378:
                case 379:
                case 380:
                case 381:
                case 384:
                case 385:
                case 386:
                case 387:
                case 388:
                case 389:
                case 390:
                case 391:
                case 392:
                case 393:
                case 394:
                case 395:
                case 396:
                case 397:
                case 399:
                case 400:
                case 401:
                case 402:
                    // The double goes through default formatting, so a value of 25.0 prints as 25
                    // with no decimal part.
                    path = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Numeric settings where exactly 0.0 prints the 'unused' text instead of a number.
                // Any other value, including negatives, prints as number plus unit.
                case 255:
                case 256:
                case 257:
                case 258:
                case 259:
                case 260:
                case 261:
                case 262:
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
                case 316:
                case 317:
                case 318:
                case 319:
                case 323:
                case 324:
                case 325:
                case 326:
                case 405:
                    if (value == 0.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        path = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Run state: 0 shows the 'stop' text and any nonzero value shows the 'run' text.
                case 208:
                    path = string.Format("{0}{1} : {2}", itemName, Res2Str("changed"), value == 0.0 ? Res2Str("stop") : Res2Str("run"));
                    break;

                // Four-way choice: 0 is 'unused'; values below 3, including fractions and
                // negatives, print as number plus unit; exactly 3 or 4 pick the direct or inverse
                // proportional labels. Anything above 4, or a fraction between 3 and 4 such as
                // 3.5, matches no branch and leaves the text empty.
                case 265:
                case 266:
                    if (value == 0.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value < 3.0)
                        path = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else if (value == 3.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    break;
                    
                // Same pattern as addresses 265 and 266, shifted up by two. Numbers below 5 print
                // with the unit, and 5 and 6 select the proportional labels. A value of 5.5 or 7
                // gives an empty string.
                case 267:
                case 268:
                    if (value == 0.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value < 5.0)
                        path = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else if (value == 5.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    break;

                // Two-valued setting: 0 maps to the 'sequencial' key and 1 to 'runtime'. Other
                // values produce no text.
                case 269:
                case 270:
                case 271:
                case 272:
                    if (value == 0.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;

                // Mode selector with four labels for 0 through 3. A value of 4 or any fraction
                // returns an empty string.
                case 273:
                    if (value == 0.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else if (value == 2.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    else if (value == 3.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rotor_dehumi"));
                    break;

                // 0 selects the 'heater' label and 1 selects 'humidify'. Other values leave the
                // text empty.
                case 274:
                    if (value == 0.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 1.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    break;

                // Weekday selector counted from 1: 1 is 'sunday' through 7 'saturday'. There is no
                // branch for 0, so a zero value yields an empty string, as does 8 or more.
                case 277:
                    if (value == 1.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sunday"));
                    else if (value == 2.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("monday"));
                    else if (value == 3.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("tuesday"));
                    else if (value == 4.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wednesday"));
                    else if (value == 5.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("thursday"));
                    else if (value == 6.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("friday"));
                    else if (value == 7.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("saturday"));
                    break;

                // On/off flags: exactly 0 shows 'unused' and every other value shows 'used', so 2
                // or -1 also read as 'used'.
                case 299:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 338:
                case 398:
                case 403:
                case 404:
                    path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0.0 ? Res2Str("unused") : Res2Str("used"));
                    break;

                // Four addresses share one table of twelve labels, numbered 0 through 11. For
                // example, value 5 gives the 'damper1' label and 11 gives 'humidify'. Values of 12
                // or more, or fractions, match nothing and leave the text empty.
                case 344:
                case 345:
                case 346:
                case 347:
                    if (value == 0.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pre_cooling"));
                    else if (value == 3.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pre_heating"));
                    else if (value == 4.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("react_heating"));
                    else if (value == 5.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper1"));
                    else if (value == 6.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper2"));
                    else if (value == 7.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper3"));
                    else if (value == 8.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper4"));
                    else if (value == 9.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 10.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 11.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    break;

                // 0 selects 'manual' and 1 selects 'auto'; anything else returns empty.
                case 339:
                    if (value == 0.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1.0)
                        path = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;



                // The addresses from here down only break, so they return the same empty string as
                // an unlisted address. To give one of them a text, remove its bare case first,
                // because C# rejects the same case label twice in one switch.
                case 263:
                    break;

                case 264:
                    break;


                case 278:
                    break;

                case 279:
                    break;

                case 280:
                    break;

                case 281:
                    break;

                case 282:
                    break;

                case 283:
                    break;

                case 284:
                    break;

                case 285:
                    break;

                case 286:
                    break;

                case 287:
                    break;

                case 288:
                    break;

                case 289:
                    break;

                case 290:
                    break;

                case 291:
                    break;

                case 292:
                    break;

                case 293:
                    break;

                case 294:
                    break;

                case 295:
                    break;

                case 296:
                    break;

                case 297:
                    break;

                case 298:
                    break;

                case 300:
                    break;

                case 303:
                    break;

                case 304:
                    break;


                case 320:
                    break;

                case 321:
                    break;

                case 322:
                    break;


                case 327:
                    break;

                case 330:
                    break;

                case 331:
                    break;


                case 337:
                    break;

                case 340:
                    break;

                case 341:
                    break;

                case 342:
                    break;

                case 343:
                    break;


                case 352:
                    break;

                case 353:
                    break;

                case 354:
                    break;

                case 355:
                    break;


                case 356:
                    break;

                case 357:
                    break;

                case 358:
                    break;

                case 359:
                    break;

                case 360:
                    break;

                case 361:
                    break;

                case 362:
                    break;

                case 363:
                    break;

                case 364:
                    break;

                case 365:
                    break;

                case 366:
                    break;

                case 367:
                    break;

                case 368:
                    break;

                case 369:
                    break;

                case 370:
                    break;

                case 371:
                    break;

                case 382:
                    break;

                case 383:
                    break;
            }

            return path;
        }

        /// <summary>
        /// Refills items with one entry per set alarm bit and returns how many there are, or -1
        /// when items is null. Four status bytes are read in the order 108, 107, 110, 109, and the
        /// keys run 0 to 24 in that order. A key therefore always names the same byte and bit,
        /// whatever other alarms are active. The controller argument is not read, and data must
        /// reach index 110 or the indexing throws.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary is reported as -1 instead of throwing. Otherwise the dictionary is
            // emptied first, so alarms from a previous call disappear and the Add calls below
            // cannot hit a duplicate key.
            if (items == null)
                return -1;
            else
                items.Clear();
	
            // Bits 0 to 7 of byte 108 become keys 0 to 7. For example, a value of 0x11 sets bits 0
            // and 4 and adds key 0 ('main_fan') and key 4 ('comp1').
            ushort sAddressTemp = 108;
            if ((data[sAddressTemp] & 1) > 0) { items.Add(0, Res2Str("main_fan")); }
            if ((data[sAddressTemp] & 2) > 0) { items.Add(1, Res2Str("process_fan")); }
            if ((data[sAddressTemp] & 4) > 0) { items.Add(2, Res2Str("react_fan")); }
            if ((data[sAddressTemp] & 8) > 0) { items.Add(3, Res2Str("geared_motor")); }
            if ((data[sAddressTemp] & 0x10) > 0) { items.Add(4, Res2Str("comp1")); }
            if ((data[sAddressTemp] & 0x20) > 0) { items.Add(5, Res2Str("comp2")); }
            if ((data[sAddressTemp] & 0x40) > 0) { items.Add(6, Res2Str("pre_comp1")); }
            if ((data[sAddressTemp] & 0x80) > 0) { items.Add(7, Res2Str("pre_comp2")); }

            // Byte 107 supplies keys 8 to 15: bit n gives key 8 + n.
            sAddressTemp = 107;
            if ((data[sAddressTemp] & 1) > 0) { items.Add(8, Res2Str("reheater")); }
            if ((data[sAddressTemp] & 2) > 0) { items.Add(9, Res2Str("react_heater")); }
            if ((data[sAddressTemp] & 4) > 0) { items.Add(10, Res2Str("wl")); }
            if ((data[sAddressTemp] & 8) > 0) { items.Add(11, Res2Str("filter")); }
            if ((data[sAddressTemp] & 0x10) > 0) { items.Add(12, Res2Str("alarm_low_temper")); }
            if ((data[sAddressTemp] & 0x20) > 0) { items.Add(13, Res2Str("alarm_high_temper")); }
            if ((data[sAddressTemp] & 0x40) > 0) { items.Add(14, Res2Str("low_humi")); }
            if ((data[sAddressTemp] & 0x80) > 0) { items.Add(15, Res2Str("high_humi")); }


            // Byte 110 supplies keys 16 to 23: bit n gives key 16 + n.
            sAddressTemp = 110;
            if ((data[sAddressTemp] & 1) > 0) { items.Add(16, Res2Str("control_temper_sensor")); }
            if ((data[sAddressTemp] & 2) > 0) { items.Add(17, Res2Str("control_humi_sensor")); }
            if ((data[sAddressTemp] & 4) > 0) { items.Add(18, Res2Str("outlet_temper_sensor")); }
            if ((data[sAddressTemp] & 8) > 0) { items.Add(19, Res2Str("outlet_humi_sensor")); }
            if ((data[sAddressTemp] & 0x10) > 0) { items.Add(20, Res2Str("pre_sensor")); }
            if ((data[sAddressTemp] & 0x20) > 0) { items.Add(21, Res2Str("rotor_sensor")); }
            if ((data[sAddressTemp] & 0x40) > 0) { items.Add(22, Res2Str("reserved_sensor")); }
            if ((data[sAddressTemp] & 0x80) > 0) { items.Add(23, Res2Str("react_sensor")); }

            // Only bit 0 of byte 109 is listed, as key 24. Its other bits add no entry here.
            sAddressTemp = 109;
            if ((data[sAddressTemp] & 1) > 0) { items.Add(24, Res2Str("react_overheat")); }

            // A result of 0 means none of the checked bits is set.
            return items.Count();
        }

        /// <summary>
        /// Running depends only on bit 0 of status byte 106. For example, 0x01 or 0x03 gives true
        /// and 0x02 gives false. The controller argument is not read.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[106] & 0x1) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reports a warning when any of the four alarm bytes read by CheckWarningData is nonzero.
        /// Every bit of byte 109 counts here, while CheckWarningData lists only bit 0, so this
        /// method can return true while that one returns a count of 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[108] > 0 || data[107] > 0 || data[110] > 0 || data[109] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Folds the current sample into the running statistics in controller.loggingDataForStatus,
        /// one slot per trend item. Each raw value from recent_data is scaled by 0.1, so a stored
        /// 235 becomes 23.5. A slot with count 0 is seeded with max, min and sum; later samples
        /// update them, and every sample increments count. SummaryTrendData reads these same slot
        /// numbers, so the two methods must agree on them.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // logging for SP Temper
            double dataValue = controller.recent_data[13] * 0.1;
            // Slot 0 is sampled from recent_data[13] on every call, with no presence flag. A zero
            // count marks an empty slot, so the first value becomes max, min and sum at once. For
            // example, samples 23.5 then 24.0 leave max 24.0, min 23.5, sum 47.5 and count 2.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = dataValue;
                controller.loggingDataForStatus[0].min = dataValue;
                controller.loggingDataForStatus[0].sum = dataValue;
            }
            else
            {
                // Later samples only widen the range and add to the sum. Averaging is left to
                // SummaryTrendData.
                if (dataValue > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = dataValue;
                if (dataValue < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = dataValue;
                controller.loggingDataForStatus[0].sum += dataValue;
            }
            // Counted on both paths, which sends the next call to the update branch.
            controller.loggingDataForStatus[0].count++;

            // logging for SP Humi
            dataValue = controller.recent_data[14] * 0.1;
            // Slot 1 repeats the same update for recent_data[14], also on every call.
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = dataValue;
                controller.loggingDataForStatus[1].min = dataValue;
                controller.loggingDataForStatus[1].sum = dataValue;
            }
            else
            {
                if (dataValue > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = dataValue;
                if (dataValue < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = dataValue;
                controller.loggingDataForStatus[1].sum += dataValue;
            }
            controller.loggingDataForStatus[1].count++;


            #region Outlet or Mix Temper & Humi
            // logging for Outlet or Mix Temper & Humi
            if (controller.recent_data[132] == 1)
            {
                // Runs only while recent_data[132] is exactly 1. Slots 2 and 3 take
                // recent_data[30] and [31] together, so they appear in or vanish from the summary
                // as a pair.
                dataValue = controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = dataValue;
                    controller.loggingDataForStatus[2].min = dataValue;
                    controller.loggingDataForStatus[2].sum = dataValue;
                }
                else
                {
                    if (dataValue > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = dataValue;
                    if (dataValue < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = dataValue;
                    controller.loggingDataForStatus[2].sum += dataValue;
                }
                controller.loggingDataForStatus[2].count++;

                // Slot 3 uses the same seed-or-update steps on recent_data[31].
                dataValue = controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = dataValue;
                    controller.loggingDataForStatus[3].min = dataValue;
                    controller.loggingDataForStatus[3].sum = dataValue;
                }
                else
                {
                    if (dataValue > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = dataValue;
                    if (dataValue < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = dataValue;
                    controller.loggingDataForStatus[3].sum += dataValue;
                }
                controller.loggingDataForStatus[3].count++;
            }
            #endregion
            else
            {
                // When the flag is anything but 1, only count is zeroed, and that is enough.
                // SummaryTrendData skips slots with count 0, and the first sample after the flag
                // returns reseeds max, min and sum instead of mixing in older values. Samples
                // gathered before the flag dropped are discarded.
                controller.loggingDataForStatus[2].count = 0;
                controller.loggingDataForStatus[3].count = 0;
            }


            #region "This is a few exceptional coding2" Pre온도 유무 판별
            // logging for Pre Temper
            if (controller.recent_data[133] == 1)
            {
                // Slot 4 tracks recent_data[20] only while recent_data[133] is 1.
                dataValue = controller.recent_data[20] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = dataValue;
                    controller.loggingDataForStatus[4].min = dataValue;
                    controller.loggingDataForStatus[4].sum = dataValue;
                }
                else
                {
                    if (dataValue > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = dataValue;
                    if (dataValue < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = dataValue;
                    controller.loggingDataForStatus[4].sum += dataValue;
                }
                controller.loggingDataForStatus[4].count++;
            }
            #endregion
            else
            {
                // Flag not 1: slot 4 drops what it had gathered in this period.
                controller.loggingDataForStatus[4].count = 0;
            }


            #region "This is a few exceptional coding3" Rotor온도 유무 판별
            // logging for Rotor Temper
            if (controller.recent_data[134] == 1)
            {
                // Slot 5 tracks recent_data[21] only while recent_data[134] is 1.
                dataValue = controller.recent_data[21] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = dataValue;
                    controller.loggingDataForStatus[5].min = dataValue;
                    controller.loggingDataForStatus[5].sum = dataValue;
                }
                else
                {
                    if (dataValue > controller.loggingDataForStatus[5].max)
                        controller.loggingDataForStatus[5].max = dataValue;
                    if (dataValue < controller.loggingDataForStatus[5].min)
                        controller.loggingDataForStatus[5].min = dataValue;
                    controller.loggingDataForStatus[5].sum += dataValue;
                }
                controller.loggingDataForStatus[5].count++;
            }
            #endregion
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }

            #region "This is a few exceptional coding4" Reserved온도 유무 판별
            // logging for Reserved Temper
            if (controller.recent_data[135] == 1)
            {
                // Slot 6 tracks recent_data[22] only while recent_data[135] is 1.
                dataValue = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = dataValue;
                    controller.loggingDataForStatus[6].min = dataValue;
                    controller.loggingDataForStatus[6].sum = dataValue;
                }
                else
                {
                    if (dataValue > controller.loggingDataForStatus[6].max)
                        controller.loggingDataForStatus[6].max = dataValue;
                    if (dataValue < controller.loggingDataForStatus[6].min)
                        controller.loggingDataForStatus[6].min = dataValue;
                    controller.loggingDataForStatus[6].sum += dataValue;
                }
                controller.loggingDataForStatus[6].count++;
            }
            #endregion
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }

            // logging for React Temper
            if (controller.recent_data[136] == 1)
            {
                // Slot 7 tracks recent_data[23] only while recent_data[136] is 1. Unlike slots 2
                // to 6, its summary also carries a setting value.
                dataValue = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = dataValue;
                    controller.loggingDataForStatus[7].min = dataValue;
                    controller.loggingDataForStatus[7].sum = dataValue;
                }
                else
                {
                    if (dataValue > controller.loggingDataForStatus[7].max)
                        controller.loggingDataForStatus[7].max = dataValue;
                    if (dataValue < controller.loggingDataForStatus[7].min)
                        controller.loggingDataForStatus[7].min = dataValue;
                    controller.loggingDataForStatus[7].sum += dataValue;
                }
                controller.loggingDataForStatus[7].count++;
            }
            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }


            #region Inlet Temper & Humi Sensor
            // logging for Inlet Value
            if (controller.recent_data[138] == 1)
            {
                // Slots 8 and 9 take recent_data[32] and [33] and are gated together by
                // recent_data[138].
                dataValue = controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = dataValue;
                    controller.loggingDataForStatus[8].min = dataValue;
                    controller.loggingDataForStatus[8].sum = dataValue;
                }
                else
                {
                    if (dataValue > controller.loggingDataForStatus[8].max)
                        controller.loggingDataForStatus[8].max = dataValue;
                    if (dataValue < controller.loggingDataForStatus[8].min)
                        controller.loggingDataForStatus[8].min = dataValue;
                    controller.loggingDataForStatus[8].sum += dataValue;
                }
                controller.loggingDataForStatus[8].count++;

                dataValue = controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = dataValue;
                    controller.loggingDataForStatus[9].min = dataValue;
                    controller.loggingDataForStatus[9].sum = dataValue;
                }
                else
                {
                    if (dataValue > controller.loggingDataForStatus[9].max)
                        controller.loggingDataForStatus[9].max = dataValue;
                    if (dataValue < controller.loggingDataForStatus[9].min)
                        controller.loggingDataForStatus[9].min = dataValue;
                    controller.loggingDataForStatus[9].sum += dataValue;
                }
                controller.loggingDataForStatus[9].count++;
            }
            #endregion
            else
            {
                // Both inlet slots are reset together, matching the paired update above.
                controller.loggingDataForStatus[8].count = 0;
                controller.loggingDataForStatus[9].count = 0;
            }
        }

        /// <summary>
        /// Turns the accumulated slots into a TrendLogItems for this controller, then resets the
        /// accumulation. Each slot with at least one sample adds one item keyed by its trend
        /// address, with max, average and min rounded to one decimal. Empty slots add nothing, so a
        /// sensor whose flag stayed off has no entry. Items appear only after TrendDataLogging has
        /// put samples into the slots.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Reused for every slot. Each branch overwrites all three values before they are
            // passed on.
            double maxValue = 0.0f;
            double minValue = 0.0f;
            double avgValue = 0.0f;
            TrendLogItems trendLogItems = new TrendLogItems(controller);


            // A count above 0 keeps the average from being taken over zero samples.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);
                
                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);

                // The average is sum over count; for example, a sum of 70.5 over 3 samples gives
                // 23.5. Math.Round with no mode rounds an exact midpoint to the even digit.
                avgValue = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avgValue = Math.Round(avgValue, 1);

                // Temperature item 213 carries the setting from recent_data[184] scaled by 0.1 and
                // a true flag. Items without a setting pass 0 and false instead.
                trendLogItems.AddTrendItem(213, maxValue, avgValue, minValue, controller.recent_data[184] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxValue = controller.loggingDataForStatus[1].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[1].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avgValue = Math.Round(avgValue, 1);

                // Humidity item 214 takes its setting from recent_data[185].
                trendLogItems.AddTrendItem(214, maxValue, avgValue, minValue, controller.recent_data[185] * 0.1, true);
            }


            // logging for outlet or mix temper
            if (controller.loggingDataForStatus[2].count > 0)
            {
                maxValue = controller.loggingDataForStatus[2].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[2].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avgValue = Math.Round(avgValue, 1);

                // Measure-only item: setting 0 and flag false, in line with address 230 having
                // only a measure column in the sheet and print layouts.
                trendLogItems.AddTrendItem(230, maxValue, avgValue, minValue, 0, false);
            }

            // logging for outlet or mix humi
            if (controller.loggingDataForStatus[3].count > 0)
            {
                maxValue = controller.loggingDataForStatus[3].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[3].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avgValue = Math.Round(avgValue, 1);

                trendLogItems.AddTrendItem(231, maxValue, avgValue, minValue, 0, false);
            }

            // logging for pre temper
            if (controller.loggingDataForStatus[4].count > 0)
            {
                maxValue = controller.loggingDataForStatus[4].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[4].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avgValue = Math.Round(avgValue, 1);

                // Pre, rotor and reserved temperatures (220 to 222) are measure-only items, like
                // 230 and 231.
                trendLogItems.AddTrendItem(220, maxValue, avgValue, minValue, 0, false);
            }

            // logging for rotor temper
            if (controller.loggingDataForStatus[5].count > 0)
            {
                maxValue = controller.loggingDataForStatus[5].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[5].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avgValue = Math.Round(avgValue, 1);

                trendLogItems.AddTrendItem(221, maxValue, avgValue, minValue, 0, false);
            }

            // logging for reserved temper
            if (controller.loggingDataForStatus[6].count > 0)
            {
                maxValue = controller.loggingDataForStatus[6].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[6].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avgValue = Math.Round(avgValue, 1);

                trendLogItems.AddTrendItem(222, maxValue, avgValue, minValue, 0, false);
            }

            // logging for react temper
            if (controller.loggingDataForStatus[7].count > 0)
            {
                maxValue = controller.loggingDataForStatus[7].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[7].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avgValue = Math.Round(avgValue, 1);

                // Item 223 is the only sensor besides 213 and 214 that carries a setting, read
                // from recent_data[189]. This matches the setting and measure pair it gets in the
                // sheet and page layouts.
                trendLogItems.AddTrendItem(223, maxValue, avgValue, minValue, controller.recent_data[189] * 0.1, true);
            }

            // logging for inlet temper
            if (controller.loggingDataForStatus[8].count > 0)
            {
                maxValue = controller.loggingDataForStatus[8].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[8].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avgValue = Math.Round(avgValue, 1);

                // Inlet temperature and humidity, 232 and 233, appear only if the flag at
                // recent_data[138] kept their slots counting during the period.
                trendLogItems.AddTrendItem(232, maxValue, avgValue, minValue, 0, false);
            }

            // logging for Inlet humi
            if (controller.loggingDataForStatus[9].count > 0)
            {
                maxValue = controller.loggingDataForStatus[9].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[9].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                avgValue = Math.Round(avgValue, 1);

                trendLogItems.AddTrendItem(233, maxValue, avgValue, minValue, 0, false);
            }

            // ClearLoggingBuffer is called only after every slot has been read into trendLogItems.
            // first_data_logging_time is then reset to the current local time.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }

        /// <summary>
        /// Writes one controller's 13-column block to the daily sheet, starting at column datum:
        /// the layout first, then the values. It then advances datum by 13 so the next controller's
        /// block starts right after. Any exception from either step is caught and reported as
        /// false. datum is then left unchanged, because the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // datum is a column number here, because both helpers pass it as the column
                // argument of ExcelCellBase.GetAddress.
                ExcelBaseLayoutForDryDehumiV102Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForDryDehumiV102Daily(worksheet, datum, log);
                // 13 is the count of columns datum through datum + 12 that the layout fills.
                datum += 13;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the ten trend items as an export template. Temperature and humidity each carry
        /// a setting and a measure sub-item on the same address, told apart by the boolean. The
        /// other eight are single entries with a width hint. The array order and addresses match
        /// GetTrendDataItems and GetTrendDataItemAddress.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;
            ExcelTrendGroup excelTrendGroup;
            // The array is sized to exactly ten entries. To add an item, raise the size together
            // with the initializer, or the compiler rejects the mismatch.
            ExcelTrenditems[] excelTrendItems = new ExcelTrenditems[10]
            {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]
                {
                    new ExcelTrenditem(Res2Str("setting"), 213, true),
                    new ExcelTrenditem(Res2Str("measure"), 213, false)
                }),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[]
                {
                    new ExcelTrenditem(Res2Str("setting"), 214, true),
                    new ExcelTrenditem(Res2Str("measure"), 214, false)
                }),
                new ExcelTrenditems(Res2Str("outlet_or_mix_temper"), 230) { horizontalWidth = 14 },
                new ExcelTrenditems(Res2Str("outlet_or_mix_humi"), 231) { horizontalWidth = 14 },
                new ExcelTrenditems(Res2Str("pre_temper"), 220) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("rotor_temper"), 221) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("reserved_temper"), 222) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("react_temper"), 223) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("inlet_temper"), 232) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("inlet_humi"), 233) { horizontalWidth= 10 }
            };

            excelTrendGroup = new ExcelTrendGroup(controllerName, excelTrendItems);

            return excelTrendGroup;
        }

        /// <summary>
        /// Draws the fixed frame of one controller's block and returns quietly when ws is null.
        /// EPPlus GetAddress takes (fromRow, fromCol, toRow, toCol), so the variable named row
        /// actually walks columns. Sheet row 4 holds the controller name across columns datum to
        /// datum + 12, row 5 the item labels and row 6 the setting or measure captions. Data rows
        /// start at 7.
        /// </summary>
        private void ExcelBaseLayoutForDryDehumiV102Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row;
            string cellAddress = string.Empty;

            // The name cell is merged across all 13 columns of the block.
            row = datum + 12;
            cellAddress = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row++;
            // Item labels on row 5: 'temper' spans columns datum and datum + 1, for its setting
            // and measure pair.
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            row++;
            // 'humi' spans datum + 2 and datum + 3. C# evaluates arguments left to right, so the
            // second argument still sees datum + 2 before ++row moves row to datum + 3.
            cellAddress = ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            row++;
            cellAddress = ExcelCellBase.GetAddress(5, row, 5, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("outlet_or_mix_temper"));
            // The width goes on the column just labeled, datum + 4, since row holds a column
            // number. The value 14 matches the horizontalWidth given to this item in
            // ExcelExportTemplate.
            ws.Column(row).Width = 14;

            row++;
            cellAddress = ExcelCellBase.GetAddress(5, row, 5, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("outlet_or_mix_humi"));
            ws.Column(row).Width = 14;

            // pre_temper, rotor_temper and reserved_temper take one column each, datum + 6 to
            // datum + 8.
            row++;
            cellAddress = ExcelCellBase.GetAddress(5, row, 5, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("pre_temper"));

            row++;
            cellAddress = ExcelCellBase.GetAddress(5, row, 5, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("rotor_temper"));

            row++;
            cellAddress = ExcelCellBase.GetAddress(5, row, 5, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("reserved_temper"));

            row++;
            // 'react_temper' spans datum + 9 and datum + 10, for a setting and a measure. The same
            // left-to-right argument order as for 'humi' advances row.
            cellAddress = ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("react_temper"));

            row++;
            // Inlet temperature and humidity close the block at datum + 11 and datum + 12.
            cellAddress = ExcelCellBase.GetAddress(5, row, 5, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("inlet_temper"));

            row++;
            cellAddress = ExcelCellBase.GetAddress(5, row, 5, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("inlet_humi"));


            // Row 6 captions restart from the first column: setting and measure for temperature,
            // then for humidity, then plain 'measure' for the five single sensors.
            row = datum;
            cellAddress = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            cellAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            cellAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 7.63;

            cellAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // Columns datum + 4 to datum + 8 are the five measure-only sensors, so none gets a
            // 'setting' caption.
            cellAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            cellAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            cellAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            cellAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            cellAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            // datum + 9 and datum + 10 hold the setting and measure under 'react_temper'.
            cellAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            cellAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // datum + 11 and datum + 12 hold the inlet temperature and humidity measures.
            cellAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            cellAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            //외곽라인
            row = datum + 12;
            // Thin outline whose four corner cells bound rows 4 through 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum + 12. This covers the
            // header plus one row per daily record.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 12;
            // Thin lines above and below the label row 5 across the whole block.
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row = row + 12;
            // Thin line under the caption row 6.
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted right edge on every cell from the caption row down to the last record row,
            // giving faint column separators. The thin right edges set next replace it where an
            // item's columns end, because the later assignment wins.
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // 항목별 가로줄 추가.
            row = datum + 1;
            // Thin right edge on the last column of each item group, from row 5 to the last record
            // row. datum + 1 ends temperature, and the following calls close each later group in
            // turn.
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Skip by two, from datum + 1 to datum + 3, the end of the humidity pair.
            row = row + 2;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            cellAddress = ExcelCellBase.GetAddress(5, ++row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            cellAddress = ExcelCellBase.GetAddress(5, ++row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            cellAddress = ExcelCellBase.GetAddress(5, ++row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            cellAddress = ExcelCellBase.GetAddress(5, ++row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            cellAddress = ExcelCellBase.GetAddress(5, ++row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Skip from datum + 8 to datum + 10, the end of the react_temper pair; datum + 11 and
            // datum + 12 follow.
            row = row + 2;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            cellAddress = ExcelCellBase.GetAddress(5, ++row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            cellAddress = ExcelCellBase.GetAddress(5, ++row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // The char carries datum + 12 as its character code and converts implicitly back to
            // the same int when passed to GetAddress, so the dotted lines end at column datum +
            // 12. Convert.ToChar throws if datum + 12 falls outside 0 to 65535.
            char temp = Convert.ToChar(datum + 12);
            // Dotted bottom edges under record rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            // The last record row is left to the thin outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, temp);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows of the block from the logged values. Record i goes to sheet row i
        /// + 7, and each address writes into the column its label occupies in the layout. Only
        /// records whose bSet is true are written. Each value array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries, or the loop indexes past its end. A null ws or
        /// logValues makes it return without writing.
        /// </summary>
        private void ExcelPrintDataForDryDehumiV102Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string Address = string.Empty;

            // row is a column counter here, as in the layout method, and starts at datum + 1.
            row = datum;
            row++;

            // temper
            if (logValues.ContainsKey(213))
            {
                // Temperature writes its setting (guide) at column datum and its average at datum
                // + 1, under the 'setting' and 'measure' captions.
                LogValue[] items = null;
                if (logValues.TryGetValue(213, out items))
                {
                    // A key present with a null array writes nothing for that item.
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Records without a value leave their cells untouched.
                            if (items[i].bSet)
                            {
                                Address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].guide);
                                Address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            // humi
            row++;
            // Humidity: row is now datum + 2. The setting lands there and the average one column
            // to the right, at datum + 3.
            if (logValues.ContainsKey(214))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(214, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                Address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].guide);
                                Address = ExcelCellBase.GetAddress(i + 7, row + 1);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            // Jump past the humidity pair to datum + 4, the first measure-only column.
            row = row + 2;

            // outlet_or_mix_temper
            if (logValues.ContainsKey(230))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(230, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                // Single-column items write only the average; their guide value
                                // does not appear on the sheet.
                                Address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            // outlet_or_mix_humi
            row++;
            if (logValues.ContainsKey(231))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(231, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                Address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            // pre_temper
            row++;
            if (logValues.ContainsKey(220))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(220, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                Address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            // rotor_temper
            row++;
            if (logValues.ContainsKey(221))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(221, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                Address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }


            // reserved_temper
            row++;
            if (logValues.ContainsKey(222))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(222, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                Address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }


            // react_temper
            row++;
            if (logValues.ContainsKey(223))
            {
                // react_temper at datum + 9 is the third paired item: its setting goes in its own
                // column and its average at datum + 10.
                LogValue[] items = null;
                if (logValues.TryGetValue(223, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                Address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].guide);
                                Address = ExcelCellBase.GetAddress(i + 7, row + 1);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            // Step over the react pair to datum + 11 for the inlet items.
            row = row + 2;

            // inlet_temper
            if (logValues.ContainsKey(232))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(232, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                Address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            // inlet_humi
            row++;
            // Inlet humidity ends the block at datum + 12, the last of the 13 columns counted by
            // ExcelPrintData.
            if (logValues.ContainsKey(233))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(233, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                Address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, Address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refills items with the localized names of the ten trend items and returns 10, or -1 for
        /// a null list. A name's position is the index that GetTrendDataItemAddress turns into an
        /// address, so the two lists must change together.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            else
                items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("outlet_or_mix_temper"));
            items.Add(Res2Str("outlet_or_mix_humi"));
            items.Add(Res2Str("pre_temper"));
            items.Add(Res2Str("rotor_temper"));
            items.Add(Res2Str("reserved_temper"));
            items.Add(Res2Str("react_temper"));
            items.Add(Res2Str("inlet_temper"));
            items.Add(Res2Str("inlet_humi"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend item position to its address; for example, index 4 gives 220 and index 8
        /// gives 232. Any index outside 0 to 9, including negatives, returns the 0xFFFF default.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort wAddress = 0xFFFF;

            if (index == 0)
                wAddress = 213;
            else if (index == 1)
                wAddress = 214;
            else if (index == 2)
                wAddress = 230;
            else if (index == 3)
                wAddress = 231;
            else if (index == 4)
                wAddress = 220;
            else if (index == 5)
                wAddress = 221;
            else if (index == 6)
                wAddress = 222;
            else if (index == 7)
                wAddress = 223;
            else if (index == 8)
                wAddress = 232;
            else if (index == 9)
                wAddress = 233;

            return wAddress;
        }

        /// <summary>
        /// Number of requests in one polling cycle; GetPollingData answers only indexes 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds the 8-byte request for polling step index. The bytes are the device id, function
        /// byte 3, a two-byte start value and a two-byte count (both high byte first), then the
        /// CRC16 of those six bytes. Index 0 asks from 200 for 100, and index 1 from 300 for 106.
        /// Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            // CRC16 holds the start value and the count before it holds the checksum.
            ushort CRC16;
            Byte[] ChangedByte = null;

            if (index == 0)
            {
                Byte[] sndBuf = new byte[8];

                sndBuf[0] = id;
                sndBuf[1] = 3;
                CRC16 = 200;
                // BitConverter.GetBytes puts the low byte first on a little-endian host, so
                // element 1 is the high byte. For example, 200 (0x00C8) is stored as 0x00, 0xC8.
                ChangedByte = BitConverter.GetBytes(CRC16);
                sndBuf[2] = ChangedByte[1];
                sndBuf[3] = ChangedByte[0];
                // A count of 100 is stored as 0x00, 0x64.
                CRC16 = 100;
                ChangedByte = BitConverter.GetBytes(CRC16);
                sndBuf[4] = ChangedByte[1];
                sndBuf[5] = ChangedByte[0];
                // The checksum covers bytes 0 to 5 only and is appended high byte first in bytes 6
                // and 7.
                CRC16 = CRC.GetCRC16(sndBuf, 6);
                ChangedByte = BitConverter.GetBytes(CRC16);
                sndBuf[6] = ChangedByte[1];
                sndBuf[7] = ChangedByte[0];

                return sndBuf;
            }
            else if (index == 1)
            {
                Byte[] sndBuf = new Byte[8];

                sndBuf[0] = id;
                sndBuf[1] = 3;
                // Second block: start value 300 is stored as 0x01, 0x2C.
                CRC16 = 300;
                ChangedByte = BitConverter.GetBytes(CRC16);
                sndBuf[2] = ChangedByte[1];
                sndBuf[3] = ChangedByte[0];
                // Count 106 becomes 0x00, 0x6A; this larger count goes with the longer second
                // reply that CheckRecvData expects.
                CRC16 = 106;
                ChangedByte = BitConverter.GetBytes(CRC16);
                sndBuf[4] = ChangedByte[1];
                sndBuf[5] = ChangedByte[0];
                CRC16 = CRC.GetCRC16(sndBuf, 6);
                ChangedByte = BitConverter.GetBytes(CRC16);
                sndBuf[6] = ChangedByte[1];
                sndBuf[7] = ChangedByte[0];

                return sndBuf;
            }

            return null;
        }

        /// <summary>
        /// Assembles the two replies of a polling cycle in the controller's buffer and returns true
        /// only when the second reply completes it. With an empty buffer, the reply must be 205
        /// bytes (5 + 2 × 100, matching the first request's count). Otherwise it must be 217 bytes
        /// (5 + 2 × 106). Any other length clears the buffer.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // First reply: buffered from offset 0 without its last two bytes. The method still
                // returns false, since the cycle is not complete yet.
                if (length == 0xCD) // 205
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Second reply: buffered from offset 3, skipping its first three bytes. For
                // example, a 217-byte reply passes length 214.
                if (length == 0xD9) // 217
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                // Wrong length while a first reply is held: the buffer is dropped, and a new
                // 205-byte reply is needed before a 217-byte one is accepted again.
                controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// Total width of the printed table: ten header cells of 100 or 50 units, summing to 650.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 650;
        }


        /// <summary>
        /// Draws one page of a controller's daily log: a name banner, two header rows, then
        /// max_count record rows of 20 units each, drawn column by column. PageNo counts from 1,
        /// and 0 is treated like page 1. Each column restarts at the same top. Records without a
        /// value, and items missing from logValues, get empty boxes so the grid stays complete.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical layout: the banner starts at 70 with height 30, the header rows sit at 100
            // and 120, and records start at 140.
            int startVPos = 70;
            int PAGE_WIDTH = GetPrintPageWidth();
            int max_count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // This comparison uses PageNo before it is decremented, so the final page's record
            // count applies when PageNo equals DAILY_REPORT_PAGE_COUNT.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                max_count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // PageNo 가 0 이상이면 1을 감소시켜서 계산한다 - Index address
            if (PageNo != 0) PageNo--;


            // PageNo is now a zero-based index; for example, page 3 becomes 2 and its first record
            // is at 2 × DAILY_REPORT_RECORD_COUNT_PER_PAGE. The banner spans the full 650 width.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, startVPos, PAGE_WIDTH, 30, mSFAlignmentCenter);
            startVPos += 30;

            // Item headers: paired items (temperature, humidity, react) take 100 units and single
            // ones 50. These x offsets must match the value columns drawn below.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, startVPos, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, startVPos, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("outlet_or_mix_temper"), g, mNormalFont, leftOffset + 200, startVPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("outlet_or_mix_humi"), g, mNormalFont, leftOffset + 250, startVPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("pre_temper"), g, mNormalFont, leftOffset + 300, startVPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("rotor_temper"), g, mNormalFont, leftOffset + 350, startVPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("reserved_temper"), g, mNormalFont, leftOffset + 400, startVPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("react_temper"), g, mNormalFont, leftOffset + 450, startVPos, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("inlet_temper"), g, mNormalFont, leftOffset + 550, startVPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("inlet_humi"), g, mNormalFont, leftOffset + 600, startVPos, 50, 20, mSFAlignmentCenter);
            startVPos += 20;

            // Sub-header captions, 50 units each, at the same x offsets as the values beneath
            // them.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, startVPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, startVPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, startVPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, startVPos, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, startVPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, startVPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, startVPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, startVPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, startVPos, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 450, startVPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, startVPos, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, startVPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, startVPos, 50, 20, mSFAlignmentCenter);

            startVPos += 20;


            // Every column starts from this y, so the ten columns line up row for row.
            int top = startVPos;
            if (logValues.ContainsKey(213))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(213, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < max_count; i++)
                        {
                            // Reads this page's record. The array must be long enough for the
                            // highest index on the last page.
                            if (items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                // Paired column: the setting (guide) on the left and the average
                                // on the right, each in a 50-wide bordered cell.
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, startVPos, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, startVPos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // No value recorded: empty boxes keep the grid intact.
                                g.DrawRectangle(Pens.Black, leftOffset, startVPos, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, startVPos, 50, 20);
                            }
                            startVPos += 20;
                        }
                    }
                }
            }
            else
            {
                // Item absent from logValues: the whole column is drawn as empty boxes. A key
                // present with a null array, by contrast, draws nothing and leaves a gap.
                for (int i = 0; i < max_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, startVPos, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, startVPos, 50, 20);
                    startVPos += 20;
                }
            }

            // Back to the top for the humidity pair at x + 100 and x + 150.
            startVPos = top;
            if (logValues.ContainsKey(214))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(214, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < max_count; i++)
                        {
                            if (items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, startVPos, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, startVPos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, startVPos, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, startVPos, 50, 20);
                            }
                            startVPos += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, startVPos, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, startVPos, 50, 20);
                    startVPos += 20;
                }
            }

            // Single-value columns from here on draw only the average.
            startVPos = top;
            if (logValues.ContainsKey(230))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(230, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < max_count; i++)
                        {
                            if (items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 200, startVPos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, startVPos, 50, 20);
                            }
                            startVPos += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, startVPos, 50, 20);
                    startVPos += 20;
                }
            }


            startVPos = top;
            if (logValues.ContainsKey(231))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(231, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < max_count; i++)
                        {
                            if (items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 250, startVPos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 250, startVPos, 50, 20);
                            }
                            startVPos += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 250, startVPos, 50, 20);
                    startVPos += 20;
                }
            }


            startVPos = top;
            if (logValues.ContainsKey(220))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(220, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < max_count; i++)
                        {
                            if (items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 300, startVPos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 300, startVPos, 50, 20);
                            }
                            startVPos += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 300, startVPos, 50, 20);
                    startVPos += 20;
                }
            }

            startVPos = top;
            if (logValues.ContainsKey(221))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(221, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < max_count; i++)
                        {
                            if (items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 350, startVPos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 350, startVPos, 50, 20);
                            }
                            startVPos += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 350, startVPos, 50, 20);
                    startVPos += 20;
                }
            }


            startVPos = top;
            if (logValues.ContainsKey(222))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(222, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < max_count; i++)
                        {
                            if (items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 400, startVPos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 400, startVPos, 50, 20);
                            }
                            startVPos += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 400, startVPos, 50, 20);
                    startVPos += 20;
                }
            }

            // react_temper is drawn as a pair at x + 450 and x + 500, like temperature.
            startVPos = top;
            if (logValues.ContainsKey(223))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(223, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < max_count; i++)
                        {
                            if (items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 450, startVPos, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 500, startVPos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 450, startVPos, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 500, startVPos, 50, 20);
                            }
                            startVPos += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 450, startVPos, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 500, startVPos, 50, 20);
                    startVPos += 20;
                }
            }


            startVPos = top;
            if (logValues.ContainsKey(232))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(232, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < max_count; i++)
                        {
                            if (items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 550, startVPos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 550, startVPos, 50, 20);
                            }
                            startVPos += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 550, startVPos, 50, 20);
                    startVPos += 20;
                }
            }

            // Inlet humidity at x + 600 is the last column and ends at the 650 page width.
            startVPos = top;
            if (logValues.ContainsKey(233))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(233, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < max_count; i++)
                        {
                            if (items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 600, startVPos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 600, startVPos, 50, 20);
                            }
                            startVPos += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 600, startVPos, 50, 20);
                    startVPos += 20;
                }
            }
        }


        /// <summary>
        /// Creates a new detail view from the controller and its name on every call, and
        /// initializes its UI before returning it.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_DryDehumi_DDC470_V119(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Builds the list entry with temperature and humidity captions, showing '-0℃' and '-0%'
        /// until UpdateUIForControllerItem writes real readings.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%", "", "", "", "", 2, false, false, false);
        }

        /// <summary>
        /// On a missed reply, only the item's own reset is invoked; the controller argument is not
        /// read.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Shows the current temperature and humidity from a raw reply packet. Each reading is a
        /// signed 16-bit value stored high byte first, at packet[29..30] and packet[31..32]; the
        /// swap into ChangeByte lets BitConverter read it on a little-endian host. For example,
        /// bytes 0x00, 0xEB give 235 and display 23.5℃, while 0xFF, 0x9C give -100 and display
        /// -10.0℃.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] ChangeByte = new byte[2];
            ChangeByte[0] = packet[30];
            ChangeByte[1] = packet[29];

            short temp = BitConverter.ToInt16(ChangeByte, 0);
            item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);

            ChangeByte[0] = packet[32];
            ChangeByte[1] = packet[31];
            temp = BitConverter.ToInt16(ChangeByte, 0);
            item.Value2Current = string.Format("{0:F1}%", temp * 0.1);

            // The run and warning flags are copied from the controller rather than decoded from
            // this packet. IsConnected is set because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan drawing is handed to another shared handler, with the same panel, controller
        /// and packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.FPP_DDDDC470V102001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Passes the localized 'run_handling' caption, address 251, the value 1, the requested
        /// state and the 'Run' and 'Stop' labels to XProtocolManager's ChangeBit.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)251, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sends the PC's local time to the controller as six values starting at address 200: hour,
        /// minute, second, day, month, and the year as an offset from 2000. The packet is handed to
        /// SetCommandForController only when GetFC16Packet returns one.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            byte[] data = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });
            if (data == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, data, data.Length);
        }
    }
}
