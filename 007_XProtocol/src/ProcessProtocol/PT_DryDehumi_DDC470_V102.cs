/*
 * Implements one dehumidifier controller protocol as a single shared instance. Polling sends the
 * two register-read requests built by GetPollingData. CheckRecvData joins the two replies into the
 * controller's data buffer, and CheckControllerIsRunning, CheckControllerIsWarning and
 * CheckWarningData read bytes from that buffer. TrendDataLogging adds scaled readings to ten
 * statistics slots, and SummaryTrendData turns those slots into trend items under addresses 213,
 * 214, 230, 231, 220–223, 232 and 233, then clears them. The Excel template, the Excel daily
 * block, the printed page and the trend label list all use these ten addresses in one fixed order,
 * so they must stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using HVACControlLibrary;
using XProtocol.DetailView;
using Newtonsoft.Json;
using XControls;
using Common;
using Common.ExcelDraw;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Util;
using System.Windows;
using XLanguage;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Readings, buffers and statistics are reached through each method's arguments rather than
    /// kept in fields of this class, which lets one instance serve every controller that uses this
    /// protocol.
    /// </summary>
    public class PT_DryDehumi_DDC470_V102 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Created on first use. It is volatile so that a thread which sees a non-null reference
        /// also sees a fully constructed object.
        /// </summary>
        private static volatile PT_DryDehumi_DDC470_V102 _instance = null;
        /// <summary>
        /// Lock object used only while the shared instance is being created.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the test outside the lock skips locking once the instance
        /// exists, and the second test inside the lock stops two threads that both saw null from
        /// each building an instance.
        /// </summary>
        public static PT_DryDehumi_DDC470_V102 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Only the first thread to enter the lock finds the field still null and
                    // constructs the object. A thread that waited on the lock finds it already set
                    // and leaves it alone.
                    if (_instance == null)
                        _instance = new PT_DryDehumi_DDC470_V102();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log line for a change written to the register at address. The text is
        /// itemName, the localized "changed" word, a colon, and then either the raw value followed
        /// by itemUnit or a localized word picked by value. The controller argument is not read.
        /// Because value is a double, the exact comparisons against 0, 1, 2 and so on match only
        /// whole numbers.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty unless a case below assigns it. That empty string is what any unlisted
            // address, and any value a case has no wording for, returns.
            string debugString = string.Empty;

            switch (address)
            {
                // Plain numeric settings: the value is printed as it is, with the unit appended.
                // For example, value 25 with unit ℃ gives "<item> <changed> : 25℃". No scaling
                // happens here, so value must already be in display units.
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
                    // No format string is used, so the double prints in its default form: 25
                    // prints as 25 and 25.5 as 25.5.
                    debugString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Numeric settings where 0 means not in use: 0 prints the localized "unused" word,
                // and any other value prints like the first group.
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
                    // Exact comparison with 0. Every other value, including a fraction close to
                    // zero, takes the numeric branch.
                    if (value == 0)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        debugString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Register 208 is shown as a two-state switch: 0 gives the "stop" word and any
                // other value gives "run".
                case 208:
                    debugString = string.Format("{0}{1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("stop") : Res2Str("run"));
                    break;

                // 0 means unused. Values below 3 (1 and 2, or any fraction or negative number)
                // print as numbers with the unit. 3 and 4 pick the direct and inverse proportional
                // words. Anything above 4 leaves the string empty.
                case 265:
                case 266:
                    if (value == 0)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value < 3)
                        debugString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else if (value == 3)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    break;

                // Same shape as 265/266 with two more numeric steps: 1–4 print as numbers, 5 is
                // direct, 6 is inverse, and anything above 6 gives no text.
                case 267:
                case 268:
                    if (value == 0)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value < 5)
                        debugString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else if (value == 5)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    break;
                // Two-way choice: 0 gives the "sequencial" word and 1 gives "runtime". Any other
                // value leaves the string empty.
                case 269:
                case 270:
                case 271:
                case 272:
                    if (value == 0)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;

                // Four-way mode list: 0 unused, 1 cooling defrost, 2 heating defrost, 3 rotor
                // dehumidifying. 4 and above produce no text.
                case 273:
                    if (value == 0)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else if (value == 2)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    else if (value == 3)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rotor_dehumi"));
                    break;

                // 0 selects the heater word and 1 the humidify word. Other values give an empty
                // string.
                case 274:
                    if (value == 0)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 1)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    break;

                // Day of week numbered from 1: 1 is Sunday through 7 Saturday, so value 4 yields
                // the "wednesday" word. 0 and values above 7 produce no text.
                case 277:
                    if (value == 1)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sunday"));
                    else if (value == 2)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("monday"));
                    else if (value == 3)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("tuesday"));
                    else if (value == 4)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wednesday"));
                    else if (value == 5)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("thursday"));
                    else if (value == 6)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("friday"));
                    else if (value == 7)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("saturday"));
                    break;

                // On/off flags: 0 gives "unused" and any nonzero value gives "used".
                case 299:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 338:
                case 398:
                    debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("unused") : Res2Str("used"));
                    break;

                // Assignment registers that take 0–11, each mapped to one localized word in this
                // order: cooling, heating, pre-cooling, pre-heating, react heating, damper 1 to 4,
                // temper, humi, humidify. For example, 6 gives "damper2". Values above 11 give no
                // text.
                case 344:
                case 345:
                case 346:
                case 347:
                    if (value == 0)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pre_cooling"));
                    else if (value == 3)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pre_heating"));
                    else if (value == 4)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("react_heating"));
                    else if (value == 5)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper1"));
                    else if (value == 6)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper2"));
                    else if (value == 7)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper3"));
                    else if (value == 8)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper4"));
                    else if (value == 9)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 10)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 11)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    break;

                // 0 is shown as manual and 1 as auto. Other values give no text.
                case 339:
                    if (value == 0)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        debugString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;

                // These addresses break out with the string still empty. That is the same result
                // as an address missing from the switch, so writes to them produce no log line.
                case 263:
                case 264:
                case 278:
                case 279:
                case 280:
                case 281:
                case 282:
                case 283:
                case 284:
                case 285:
                case 286:
                case 287:
                case 288:
                case 289:
                case 290:
                case 291:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                case 300:
                case 303:
                case 304:
                case 320:
                case 321:
                case 322:
                case 327:
                case 330:
                case 331:
                case 337:
                case 340:
                case 341:
                case 342:
                case 343:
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
                case 370:
                case 371:
                case 382:
                case 383:
                    break;
            }

            return debugString;
        }

        /// <summary>
        /// Fills items with the active warnings read from the buffered bytes and returns how many
        /// there are, or -1 when items is null. Each key is a fixed warning number from 0 to 24 and
        /// each value its localized name, so a caller can identify a warning by key whatever the
        /// display language. data must reach index 110 at least.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // The null check comes before data is touched, so -1 is never returned alongside a
            // partly filled list.
            if (items == null)
                return -1;

            // Clearing first removes keys left from an earlier call, so Add never meets a
            // duplicate key. Each key below is added at most once per call.
            items.Clear();

            // Byte 108 bits 0–7 map to keys 0–7, bit n to key n. For example, data[108] = 0x05 has
            // bits 0 and 2 set, so it adds key 0 (main_fan) and key 2 (react_fan).
            ushort address = 108;
            {
                // Each test masks a single bit, so the result is nonzero only when that bit is
                // set.
                if ((data[address] & 0b00000001) > 0)
                    items.Add(0, Res2Str("main_fan"));

                if ((data[address] & 0b00000010) > 0)
                    items.Add(1, Res2Str("process_fan"));

                if ((data[address] & 0b00000100) > 0)
                    items.Add(2, Res2Str("react_fan"));

                if ((data[address] & 0b00001000) > 0)
                    items.Add(3, Res2Str("geared_motor"));

                if ((data[address] & 0b00010000) > 0)
                    items.Add(4, Res2Str("comp1"));

                if ((data[address] & 0b00100000) > 0)
                    items.Add(5, Res2Str("comp2"));

                if ((data[address] & 0b01000000) > 0)
                    items.Add(6, Res2Str("pre_comp1"));

                if ((data[address] & 0b10000000) > 0)
                    items.Add(7, Res2Str("pre_comp2"));
            }

            // Byte 107 supplies keys 8–15, bit n to key 8 + n. For example, 0x80 adds only key 15.
            address = 107;
            {
                if ((data[address] & 0b00000001) > 0)
                    items.Add(8, Res2Str("reheater"));

                if ((data[address] & 0b00000010) > 0)
                    items.Add(9, Res2Str("react_heater"));

                if ((data[address] & 0b00000100) > 0)
                    items.Add(10, Res2Str("wl"));

                if ((data[address] & 0b00001000) > 0)
                    items.Add(11, Res2Str("filter"));

                if ((data[address] & 0b00010000) > 0)
                    items.Add(12, Res2Str("alarm_low_temper"));

                if ((data[address] & 0b00100000) > 0)
                    items.Add(13, Res2Str("alarm_high_temper"));

                if ((data[address] & 0b01000000) > 0)
                    items.Add(14, Res2Str("low_humi"));

                if ((data[address] & 0b10000000) > 0)
                    items.Add(15, Res2Str("high_humi"));

            }

            // Byte 110 supplies keys 16–23, bit n to key 16 + n.
            address = 110;
            {
                if ((data[address] & 0b00000001) > 0)
                    items.Add(16, Res2Str("control_temper_sensor"));

                if ((data[address] & 0b00000010) > 0)
                    items.Add(17, Res2Str("control_humi_sensor"));

                if ((data[address] & 0b00000100) > 0)
                    items.Add(18, Res2Str("outlet_temper_sensor"));

                if ((data[address] & 0b00001000) > 0)
                    items.Add(19, Res2Str("outlet_humi_sensor"));

                if ((data[address] & 0b00010000) > 0)
                    items.Add(20, Res2Str("pre_sensor"));

                if ((data[address] & 0b00100000) > 0)
                    items.Add(21, Res2Str("rotor_sensor"));

                if ((data[address] & 0b01000000) > 0)
                    items.Add(22, Res2Str("reserved_sensor"));

                if ((data[address] & 0b10000000) > 0)
                    items.Add(23, Res2Str("react_sensor"));
            }

            // Only bit 0 of byte 109 is listed, as key 24. The other seven bits of that byte add
            // no item here.
            address = 109;
            {
                if ((data[address] & 0b00000001) > 0)
                    items.Add(24, Res2Str("react_overheat"));
            }

            // Number of keys added: 0 when every checked bit is clear, 25 at most.
            return items.Count();
        }

        /// <summary>
        /// Running when bit 0 of buffered byte 106 is set. The other bits of that byte are ignored,
        /// and the controller argument is not read.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            if ((data[106] & 0b00000001) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Tests the four warning bytes as whole bytes, so any set bit counts. That includes bits
        /// of byte 109 other than bit 0, which CheckWarningData lists no item for, so this can
        /// return true while that method returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            if (data[108] > 0 || data[107] > 0 || data[110] > 0 || data[109] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample to each running statistics slot in controller.loggingDataForStatus. It
        /// is called repeatedly between calls to SummaryTrendData, which reads the slots and then
        /// clears the buffer. Every reading is a raw recent_data value times 0.1, so a raw 253
        /// becomes 25.3. Slots 0 and 1 always get a sample. Slots 2–9 get one only while a paired
        /// recent_data entry equals 1.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Slot 0 comes from recent_data[13]. A slot whose count is 0 is seeded with this value
            // as max, min and sum, and later samples widen max and min and add to sum. For
            // example, samples 25.3 then 24.9 leave max 25.3, min 24.9, sum 50.2 and count 2.
            double value = controller.recent_data[13] * 0.1;
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // count rises once per sample. SummaryTrendData divides sum by it to get the average,
            // and a count of 0 marks the slot as empty.
            controller.loggingDataForStatus[0].count++;

            // Slot 1 comes from recent_data[14] and uses the same seeding rule.
            value = controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;

            // Slots 2 and 3 (from recent_data[30] and [31]) are sampled together, and only while
            // recent_data[132] is exactly 1.
            if (controller.recent_data[132] == 1)
            {
                value = controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = value;
                    if (value < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum += value;
                }
                controller.loggingDataForStatus[2].count++;

                value = controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = value;
                    controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = value;
                    if (value < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum += value;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                // When the gate is not 1 the counts drop to 0, which discards what was gathered.
                // SummaryTrendData skips a slot with count 0, and the first sample after the gate
                // reopens re-seeds max, min and sum instead of merging with old values.
                controller.loggingDataForStatus[2].count = 0;
                controller.loggingDataForStatus[3].count = 0;
            }

            // Slot 4 comes from recent_data[20] and is gated by recent_data[133].
            if (controller.recent_data[133] == 1)
            {
                value = controller.recent_data[20] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = value;
                    controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = value;
                    if (value < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum += value;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                // Reset in the same way as slots 2 and 3, so the slot restarts empty.
                controller.loggingDataForStatus[4].count = 0;
            }

            // Slot 5 comes from recent_data[21] and is gated by recent_data[134].
            if (controller.recent_data[134] == 1)
            {
                value = controller.recent_data[21] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = value;
                    controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[5].max)
                        controller.loggingDataForStatus[5].max = value;
                    if (value < controller.loggingDataForStatus[5].min)
                        controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum += value;
                }
                controller.loggingDataForStatus[5].count++;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }

            // Slot 6 comes from recent_data[22] and is gated by recent_data[135].
            if (controller.recent_data[135] == 1)
            {
                value = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = value;
                    controller.loggingDataForStatus[6].min = value;
                    controller.loggingDataForStatus[6].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[6].max)
                        controller.loggingDataForStatus[6].max = value;
                    if (value < controller.loggingDataForStatus[6].min)
                        controller.loggingDataForStatus[6].min = value;
                    controller.loggingDataForStatus[6].sum += value;
                }
                controller.loggingDataForStatus[6].count++;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }

            // Slot 7 comes from recent_data[23] and is gated by recent_data[136].
            if (controller.recent_data[136] == 1)
            {
                value = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = value;
                    controller.loggingDataForStatus[7].min = value;
                    controller.loggingDataForStatus[7].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[7].max)
                        controller.loggingDataForStatus[7].max = value;
                    if (value < controller.loggingDataForStatus[7].min)
                        controller.loggingDataForStatus[7].min = value;
                    controller.loggingDataForStatus[7].sum += value;
                }
                controller.loggingDataForStatus[7].count++;
            }
            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }

            // Slots 8 and 9 (from recent_data[32] and [33]) share the gate recent_data[138]. Index
            // 137 is not used as a gate here.
            if (controller.recent_data[138] == 1)
            {
                value = controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = value;
                    controller.loggingDataForStatus[8].min = value;
                    controller.loggingDataForStatus[8].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[8].max)
                        controller.loggingDataForStatus[8].max = value;
                    if (value < controller.loggingDataForStatus[8].min)
                        controller.loggingDataForStatus[8].min = value;
                    controller.loggingDataForStatus[8].sum += value;
                }
                controller.loggingDataForStatus[8].count++;

                value = controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = value;
                    controller.loggingDataForStatus[9].min = value;
                    controller.loggingDataForStatus[9].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[9].max)
                        controller.loggingDataForStatus[9].max = value;
                    if (value < controller.loggingDataForStatus[9].min)
                        controller.loggingDataForStatus[9].min = value;
                    controller.loggingDataForStatus[9].sum += value;
                }
                controller.loggingDataForStatus[9].count++;
            }
            else
            {
                controller.loggingDataForStatus[8].count = 0;
                controller.loggingDataForStatus[9].count = 0;
            }
        }

        /// <summary>
        /// Closes a logging interval: each slot with at least one sample becomes a trend item, and
        /// then the buffer is cleared. Max, min and average are rounded to one decimal, so a sum of
        /// 50.2 over count 2 gives an average of 25.1. The slots map in order to addresses 213,
        /// 214, 230, 231, 220, 221, 222, 223, 232 and 233, the same order GetTrendDataItemAddress
        /// uses for indices 0–9.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // Scratch values shared by every slot below. Each is overwritten before it is used.
            double dataMax = 0;
            double dataMin = 0;
            double dataAvg = 0;

            // An item is added only for a slot that has samples, so the returned collection can
            // hold fewer than ten entries, or none at all.
            TrendLogItems logItems = new TrendLogItems(controller);
            // The count > 0 test also keeps the division below from dividing by zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                dataMax = controller.loggingDataForStatus[0].max;
                dataMax = Math.Round(dataMax, 1);
                dataMin = controller.loggingDataForStatus[0].min;
                dataMin = Math.Round(dataMin, 1);
                // The division uses the unrounded sum, and rounding happens only afterwards, so
                // rounding error does not build up across samples.
                dataAvg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                dataAvg = Math.Round(dataAvg, 1);

                // Slot 0 goes to address 213 with the flag true and a second figure,
                // recent_data[184] × 0.1, taken when the summary runs rather than accumulated.
                logItems.AddTrendItem((ushort)213, dataMax, dataAvg, dataMin, controller.recent_data[184] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                dataMax = controller.loggingDataForStatus[1].max;
                dataMax = Math.Round(dataMax, 1);
                dataMin = controller.loggingDataForStatus[1].min;
                dataMin = Math.Round(dataMin, 1);
                dataAvg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                dataAvg = Math.Round(dataAvg, 1);

                // Slot 1 goes to 214, with recent_data[185] × 0.1 as its extra figure.
                logItems.AddTrendItem((ushort)214, dataMax, dataAvg, dataMin, controller.recent_data[185] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                dataMax = controller.loggingDataForStatus[2].max;
                dataMax = Math.Round(dataMax, 1);
                dataMin = controller.loggingDataForStatus[2].min;
                dataMin = Math.Round(dataMin, 1);
                dataAvg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                dataAvg = Math.Round(dataAvg, 1);

                // Slots 2–6, 8 and 9 pass 0 and false in place of the extra figure.
                logItems.AddTrendItem((ushort)230, dataMax, dataAvg, dataMin, 0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                dataMax = controller.loggingDataForStatus[3].max;
                dataMax = Math.Round(dataMax, 1);
                dataMin = controller.loggingDataForStatus[3].min;
                dataMin = Math.Round(dataMin, 1);
                dataAvg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                dataAvg = Math.Round(dataAvg, 1);

                logItems.AddTrendItem((ushort)231, dataMax, dataAvg, dataMin, 0, false);
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {
                dataMax = controller.loggingDataForStatus[4].max;
                dataMax = Math.Round(dataMax, 1);
                dataMin = controller.loggingDataForStatus[4].min;
                dataMin = Math.Round(dataMin, 1);
                dataAvg = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                dataAvg = Math.Round(dataAvg, 1);

                logItems.AddTrendItem((ushort)220, dataMax, dataAvg, dataMin, 0, false);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                dataMax = controller.loggingDataForStatus[5].max;
                dataMax = Math.Round(dataMax, 1);
                dataMin = controller.loggingDataForStatus[5].min;
                dataMin = Math.Round(dataMin, 1);
                dataAvg = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                dataAvg = Math.Round(dataAvg, 1);

                logItems.AddTrendItem((ushort)221, dataMax, dataAvg, dataMin, 0, false);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                dataMax = controller.loggingDataForStatus[6].max;
                dataMax = Math.Round(dataMax, 1);
                dataMin = controller.loggingDataForStatus[6].min;
                dataMin = Math.Round(dataMin, 1);
                dataAvg = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                dataAvg = Math.Round(dataAvg, 1);

                logItems.AddTrendItem((ushort)222, dataMax, dataAvg, dataMin, 0, false);
            }
            if (controller.loggingDataForStatus[7].count > 0)
            {
                dataMax = controller.loggingDataForStatus[7].max;
                dataMax = Math.Round(dataMax, 1);
                dataMin = controller.loggingDataForStatus[7].min;
                dataMin = Math.Round(dataMin, 1);
                dataAvg = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                dataAvg = Math.Round(dataAvg, 1);

                // Slot 7 goes to 223 and, like slots 0 and 1, carries an extra figure, read from
                // recent_data[189].
                logItems.AddTrendItem((ushort)223, dataMax, dataAvg, dataMin, controller.recent_data[189] * 0.1, true);
            }
            if (controller.loggingDataForStatus[8].count > 0)
            {
                dataMax = controller.loggingDataForStatus[8].max;
                dataMax = Math.Round(dataMax, 1);
                dataMin = controller.loggingDataForStatus[8].min;
                dataMin = Math.Round(dataMin, 1);
                dataAvg = (double)controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                dataAvg = Math.Round(dataAvg, 1);

                logItems.AddTrendItem((ushort)232, dataMax, dataAvg, dataMin, 0, false);
            }

            if (controller.loggingDataForStatus[9].count > 0)
            {
                dataMax = controller.loggingDataForStatus[9].max;
                dataMax = Math.Round(dataMax, 1);
                dataMin = controller.loggingDataForStatus[9].min;
                dataMin = Math.Round(dataMin, 1);
                dataAvg = (double)controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                dataAvg = Math.Round(dataAvg, 1);

                logItems.AddTrendItem((ushort)233, dataMax, dataAvg, dataMin, 0, false);
            }

            // The logging buffer is cleared only after every slot has been read into logItems, and
            // first_data_logging_time is then set to the current local time.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return logItems;
        }

        /// <summary>
        /// Writes this controller's daily block into worksheet starting at column datum: the header
        /// and grid first, then the values. On success datum moves on by 13, the width of the block
        /// (columns datum to datum + 12), so the next controller's block lands to its right.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDryDehumiV102Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForDryDehumiV102Daily(worksheet, datum, log);

                // Reached only if both steps finished, so a failed controller does not move the
                // column.
                datum += 13;
            }
            catch
            {
                // Any exception, such as a values array shorter than
                // DAILY_REPORT_TOTAL_RECORD_COUNT, becomes false. Cells already written stay in
                // the sheet.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the ten exported trend columns in the same order as the sheet layout.
        /// Temperature and humidity each hold a setting sub-item and a measure sub-item under the
        /// same address, told apart by the boolean. The other eight are single columns, 14 wide for
        /// the outlet or mix pair and 10 wide for the rest.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string name = controller.Name;

            ExcelTrenditems[] items = new ExcelTrenditems[]
            {
                        new ExcelTrenditems(this.Res2Str("temper"), new ExcelTrenditem(this.Res2Str("setting"), 213, true),
                                                                new ExcelTrenditem(this.Res2Str("measure"), 213, false)),
                        new ExcelTrenditems(this.Res2Str("humi"), new ExcelTrenditem(this.Res2Str("setting"), 214, true),
                                                                new ExcelTrenditem(this.Res2Str("measure"), 214, false)),
                        new ExcelTrenditems(this.Res2Str("outlet_or_mix_temper"), 230){horizontalWidth = 14},
                        new ExcelTrenditems(this.Res2Str("outlet_or_mix_humi"), 231){horizontalWidth = 14},
                        new ExcelTrenditems(this.Res2Str("pre_temper"), 220){horizontalWidth = 10},
                        new ExcelTrenditems(this.Res2Str("rotor_temper"), 221){horizontalWidth = 10},
                        new ExcelTrenditems(this.Res2Str("reserved_temper"), 222){horizontalWidth = 10},
                        new ExcelTrenditems(this.Res2Str("react_temper"), 223){horizontalWidth = 10},
                        new ExcelTrenditems(this.Res2Str("inlet_temper"), 232){horizontalWidth = 10},
                        new ExcelTrenditems(this.Res2Str("inlet_humi"), 233){horizontalWidth = 10}
            };

            return new ExcelTrendGroup(name, items);
        }

        /// <summary>
        /// Draws the header and grid of one 13-column block. Row 4 holds the controller name, row 5
        /// the group titles and row 6 the setting or measure labels, with
        /// DAILY_REPORT_TOTAL_RECORD_COUNT data rows from row 7. Columns relative to datum are:
        /// +0/+1 temperature, +2/+3 humidity, +4 outlet or mix temperature, +5 outlet or mix
        /// humidity, +6 pre, +7 rotor, +8 reserved, +9/+10 react, +11 inlet temperature and +12
        /// inlet humidity.
        /// </summary>
        private void ExcelBaseLayoutForDryDehumiV102Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null sheet writes nothing and raises no error.
            if (ws == null)
                return;

            // Kept so that offset can be reset to the block's first column while offset itself
            // moves.
            int startColumn_datum = datum;
            int offset;

            string range_datum = string.Empty;

            // datum + 12 is the last of the 13 columns, so the name row is merged across the whole
            // block.
            offset = datum + 12;
            range_datum = ExcelCellBase.GetAddress(4, datum, 4, offset);
            ws.Cells[range_datum].Merge = true;
            SetExcelText(ws, range_datum, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // From here, offset holds the rightmost column used so far, and each group title
            // begins one column past it.
            offset = startColumn_datum;
            offset += 1;
            range_datum = ExcelCellBase.GetAddress(5, datum, 5, offset);
            ws.Cells[range_datum].Merge = true;
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            offset += 1;
            // C# evaluates arguments left to right, so the first column is offset and ++offset
            // makes the second column offset + 1. For example, with datum 2 this merges columns 4
            // and 5 and leaves offset at 5.
            range_datum = ExcelCellBase.GetAddress(5, offset, 5, ++offset);
            ws.Cells[range_datum].Merge = true;
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            offset += 1;
            range_datum = ExcelCellBase.GetAddress(5, offset, 5, offset);
            ws.Cells[range_datum].Merge = true;
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("outlet_or_mix_temper"));
            // Only the two outlet or mix columns are widened to 14 here.
            ws.Column(offset).Width = 14;

            offset += 1;
            range_datum = ExcelCellBase.GetAddress(5, offset, 5, offset);
            ws.Cells[range_datum].Merge = true;
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("outlet_or_mix_humi"));
            ws.Column(offset).Width = 14;

            offset += 1;
            range_datum = ExcelCellBase.GetAddress(5, offset, 5, offset);
            ws.Cells[range_datum].Merge = true;
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("pre_temper"));

            offset += 1;
            range_datum = ExcelCellBase.GetAddress(5, offset, 5, offset);
            ws.Cells[range_datum].Merge = true;
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("rotor_temper"));

            offset += 1;
            range_datum = ExcelCellBase.GetAddress(5, offset, 5, offset);
            ws.Cells[range_datum].Merge = true;
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("reserved_temper"));

            offset += 1;
            // The react title spans two columns, like temperature and humidity, because the react
            // group has its own setting column at datum + 9.
            range_datum = ExcelCellBase.GetAddress(5, offset, 5, ++offset);
            ws.Cells[range_datum].Merge = true;
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("react_temper"));

            offset += 1;
            range_datum = ExcelCellBase.GetAddress(5, offset, 5, offset);
            ws.Cells[range_datum].Merge = true;
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("inlet_temper"));

            offset += 1;
            range_datum = ExcelCellBase.GetAddress(5, offset, 5, offset);
            ws.Cells[range_datum].Merge = true;
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("inlet_humi"));

            // The row 6 labels restart at datum and step one column at a time with ++offset. Each
            // two-column group gets setting then measure, and each single column gets measure.
            offset = datum;
            range_datum = ExcelCellBase.GetAddress(6, offset);
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Widths are set only for the columns of the two-cell groups. The humidity setting
            // column gets 7.63 and the others 6.63.
            ws.Column(offset).Width = 6.63;

            range_datum = ExcelCellBase.GetAddress(6, ++offset);
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(offset).Width = 6.63;

            range_datum = ExcelCellBase.GetAddress(6, ++offset);
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(offset).Width = 7.63;

            range_datum = ExcelCellBase.GetAddress(6, ++offset);
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(offset).Width = 6.63;

            range_datum = ExcelCellBase.GetAddress(6, ++offset);
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            range_datum = ExcelCellBase.GetAddress(6, ++offset);
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            range_datum = ExcelCellBase.GetAddress(6, ++offset);
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            range_datum = ExcelCellBase.GetAddress(6, ++offset);
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            range_datum = ExcelCellBase.GetAddress(6, ++offset);
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            range_datum = ExcelCellBase.GetAddress(6, ++offset);
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(offset).Width = 6.63;

            range_datum = ExcelCellBase.GetAddress(6, ++offset);
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(offset).Width = 6.63;

            range_datum = ExcelCellBase.GetAddress(6, ++offset);
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            range_datum = ExcelCellBase.GetAddress(6, ++offset);
            SetExcelText(ws, range_datum, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            // Outer thin frame from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across all 13 columns.
            offset = datum + 12;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, offset), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset),
                                                                                                    ExcelBorderStyle.Thin);

            offset = datum + 12;

            // Thin lines above and below the group-title row.
            range_datum = ExcelCellBase.GetAddress(5, datum, 5, offset);
            ws.Cells[range_datum].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[range_datum].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            offset = datum;
            offset += 12;

            // Thin line under the setting/measure label row, separating it from the first data
            // row.
            range_datum = ExcelCellBase.GetAddress(6, datum, 6, offset);
            ws.Cells[range_datum].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted right edges on every column of the label and data rows. The thin edges set
            // next overwrite these at group boundaries.
            range_datum = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset);
            ws.Cells[range_datum].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Thin right edges, from row 5 down, at the last column of each group: +1, +3, +4, +5,
            // +6, +7, +8, +10, +11 and +12. The steps of 2 pass over the inner column of the
            // humidity and react pairs, which keep their dotted edge.
            offset = datum + 1;

            range_datum = ExcelCellBase.GetAddress(5, offset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset);
            ws.Cells[range_datum].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            offset += 2;

            range_datum = ExcelCellBase.GetAddress(5, offset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset);
            ws.Cells[range_datum].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            offset += 1;

            range_datum = ExcelCellBase.GetAddress(5, offset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset);
            ws.Cells[range_datum].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            offset += 1;

            range_datum = ExcelCellBase.GetAddress(5, offset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset);
            ws.Cells[range_datum].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            offset += 1;

            range_datum = ExcelCellBase.GetAddress(5, offset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset);
            ws.Cells[range_datum].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            offset += 1;

            range_datum = ExcelCellBase.GetAddress(5, offset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset);
            ws.Cells[range_datum].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            offset += 1;

            range_datum = ExcelCellBase.GetAddress(5, offset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset);
            ws.Cells[range_datum].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            offset += 2;

            range_datum = ExcelCellBase.GetAddress(5, offset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset);
            ws.Cells[range_datum].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            offset += 1;

            range_datum = ExcelCellBase.GetAddress(5, offset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset);
            ws.Cells[range_datum].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            offset += 1;

            range_datum = ExcelCellBase.GetAddress(5, offset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset);
            ws.Cells[range_datum].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Convert.ToChar followed by the implicit widening back to int leaves the value at
            // datum + 12, the last column of the block.
            offset = Convert.ToChar(datum + 12);

            // Dotted lines go under data rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // last data row is left to the outer thin frame, which is why the loop runs one short
            // of the count.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                range_datum = ExcelCellBase.GetAddress(i + 7, datum, i + 7, offset);

                ws.Cells[range_datum].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows of a block laid out by ExcelBaseLayoutForDryDehumiV102Daily. For
        /// each trend address, record i goes into row 7 + i: guide and avg for the addresses that
        /// have setting columns (213, 214, 223), and avg alone for the rest. Records whose bSet is
        /// false leave their cells empty.
        /// </summary>
        private void ExcelPrintDataForDryDehumiV102Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            // Without log values only the empty grid drawn by the layout method remains.
            if (logValues == null)
                return;

            int startColumn_datum = datum;
            int offset;

            string range_datum = string.Empty;

            // offset starts at datum + 1 and moves on after every address block, whether or not
            // that address is present. A missing address therefore leaves its columns blank
            // without shifting the ones after it.
            offset = startColumn_datum;
            offset += 1;

            if (logValues.ContainsKey(213))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(213, out values))
                {
                    if (values != null)
                    {
                        // The loop runs to the full daily record count, not to the array length,
                        // so each array must hold at least that many records.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                // Address 213 puts guide in column datum and avg in datum + 1,
                                // under the temperature setting and measure labels.
                                range_datum = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, range_datum, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                range_datum = ExcelCellBase.GetAddress(i + 7, offset);
                                SetExcelText(ws, range_datum, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            // Humidity pair: guide in datum + 2 and avg in datum + 3.
            offset += 1;
            if (logValues.ContainsKey(214))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(214, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                range_datum = ExcelCellBase.GetAddress(i + 7, offset);
                                SetExcelText(ws, range_datum, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                range_datum = ExcelCellBase.GetAddress(i + 7, offset + 1);
                                SetExcelText(ws, range_datum, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // Steps past both humidity columns to reach datum + 4 for address 230.
            offset += 2;

            if (logValues.ContainsKey(230))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(230, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                range_datum = ExcelCellBase.GetAddress(i + 7, offset);
                                SetExcelText(ws, range_datum, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // Single columns follow one step apart: 231 at +5, then 220 at +6, 221 at +7 and 222
            // at +8.
            offset += 1;

            if (logValues.ContainsKey(231))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(231, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                range_datum = ExcelCellBase.GetAddress(i + 7, offset);
                                SetExcelText(ws, range_datum, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            offset += 1;

            if (logValues.ContainsKey(220))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(220, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                range_datum = ExcelCellBase.GetAddress(i + 7, offset);
                                SetExcelText(ws, range_datum, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            offset += 1;

            if (logValues.ContainsKey(221))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(221, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                range_datum = ExcelCellBase.GetAddress(i + 7, offset);
                                SetExcelText(ws, range_datum, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            offset += 1;

            if (logValues.ContainsKey(222))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(222, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                range_datum = ExcelCellBase.GetAddress(i + 7, offset);
                                SetExcelText(ws, range_datum, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // 223 sits at datum + 9, with guide there and avg at datum + 10, so the next step is
            // 2.
            offset += 1;

            if (logValues.ContainsKey(223))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(223, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                range_datum = ExcelCellBase.GetAddress(i + 7, offset);
                                SetExcelText(ws, range_datum, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                range_datum = ExcelCellBase.GetAddress(i + 7, offset + 1);
                                SetExcelText(ws, range_datum, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // 232 goes at datum + 11, then 233 at datum + 12, the last column.
            offset += 2;
            if (logValues.ContainsKey(232))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(232, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                range_datum = ExcelCellBase.GetAddress(i + 7, offset);
                                SetExcelText(ws, range_datum, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            offset += 1;

            if (logValues.ContainsKey(233))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(233, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                range_datum = ExcelCellBase.GetAddress(i + 7, offset);
                                SetExcelText(ws, range_datum, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the ten trend labels, or -1 for a null list. Position n names the trend stored
        /// under GetTrendDataItemAddress(n), so the two lists must change together.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps earlier entries from shifting positions away from their address
            // indices.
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
        /// Maps a label index from GetTrendDataItems to its trend address. For example, index 4
        /// gives 220 and index 8 gives 232.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Returned unchanged for any index outside 0–9, including negative ones.
            ushort address = 0xFFFF;

            if (index == 0)
                address = 213;
            else if (index == 1)
                address = 214;
            else if (index == 2)
                address = 230;
            else if (index == 3)
                address = 231;
            else if (index == 4)
                address = 220;
            else if (index == 5)
                address = 221;
            else if (index == 6)
                address = 222;
            else if (index == 7)
                address = 223;
            else if (index == 8)
                address = 232;
            else if (index == 9)
                address = 233;

            return address;
        }

        /// <summary>
        /// Number of requests in one polling round. GetPollingData accepts index 0 and index 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds the 8-byte read request for polling step index, in the Modbus RTU
        /// read-holding-registers layout: slave id, function 0x03, start address, register count,
        /// then the CRC. Index 0 reads 100 registers from 200 and index 1 reads 103 from 300. Any
        /// other index returns null. CheckRecvData expects the replies in this order.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort address;
            byte[] tmp2 = null;

            if (index == 0)
            {
                // Both indices use the same 8-byte layout; only the start address and the count
                // differ.
                byte[] tmp1 = new byte[8];
                tmp1[0] = id;
                tmp1[1] = 0x03;

                address = 200;
                // BitConverter.GetBytes uses host byte order. On a little-endian host tmp2[1] is
                // the high byte, so the pair is written big-endian: 200 = 0x00C8 becomes 0x00,
                // 0xC8.
                tmp2 = BitConverter.GetBytes(address);
                tmp1[2] = tmp2[1];
                tmp1[3] = tmp2[0];

                // 100 registers means 200 data bytes in the reply.
                address = 100;
                tmp2 = BitConverter.GetBytes(address);
                tmp1[4] = tmp2[1];
                tmp1[5] = tmp2[0];

                // The CRC covers the first six bytes. The high byte of the value returned by
                // Util.CRC.GetCRC16 is placed first, at index 6.
                address = Util.CRC.GetCRC16(tmp1, 6);
                tmp2 = BitConverter.GetBytes(address);
                tmp1[6] = tmp2[1];
                tmp1[7] = tmp2[0];

                return tmp1;
            }

            if (index == 1)
            {
                byte[] tmp1 = new byte[8];
                tmp1[0] = id;
                tmp1[1] = 0x03;

                // Second block: 300 = 0x012C, written as 0x01, 0x2C.
                address = 300;
                tmp2 = BitConverter.GetBytes(address);
                tmp1[2] = tmp2[1];
                tmp1[3] = tmp2[0];

                // 103 registers are three more than the first block, which is why CheckRecvData
                // expects a reply 6 bytes longer.
                address = 103;
                tmp2 = BitConverter.GetBytes(address);
                tmp1[4] = tmp2[1];
                tmp1[5] = tmp2[0];

                address = Util.CRC.GetCRC16(tmp1, 6);
                tmp2 = BitConverter.GetBytes(address);
                tmp1[6] = tmp2[1];
                tmp1[7] = tmp2[0];

                return tmp1;
            }

            return null;
        }

        /// <summary>
        /// Joins the two polling replies into one controller buffer and returns true only when the
        /// second has arrived. The lengths follow from the requests: 3 header bytes, plus 2 bytes
        /// per register, plus 2 CRC bytes. So 100 registers give 205 and 103 registers give 211.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // A DataBufferingCount of 0 means no first reply is held yet. In that state only a
            // 205-byte packet is accepted, and any other length clears the buffer so the next
            // packet is again treated as the first.
            if (controller.DataBufferingCount == 0)
            {
                // For the first reply, everything except the last two bytes is buffered (203
                // bytes), so its 3 leading bytes stay at the front of the buffer.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 211)
                {
                    // For the second reply, copying starts past its first three bytes with length
                    // - 3 (208) as the count argument, and the method reports the set complete.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    // A second reply of the wrong length discards the first one as well, and the
                    // sequence starts over.
                    controller.ClearDataBuffer();
                }
            }

            // False both while waiting for the second reply and after any rejected packet.
            return false;
        }

        /// <summary>
        /// Width of the table drawn by PrintLogData: 13 cells of 50 units each, ending at 650.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 650;
        }

        /// <summary>
        /// Draws one page of the daily table with its left edge at leftOffset: a 30-high name row,
        /// a 20-high group-title row, a 20-high setting/measure row, then one 20-high row per
        /// record. Cells are 50 wide, at the same 13 positions and in the same address order as the
        /// Excel block. Records with bSet false, and every row of an address missing from
        /// logValues, are drawn as empty boxes.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Fixed top margin of 70 above the name row.
            int top = 70;
            int wide;
            wide = GetPrintPageWidth();
            // Rows on this page; reduced below when this is the last page.
            int nDayReportPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The page numbered DAILY_REPORT_PAGE_COUNT is the last one and shows
            // DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows instead of the full per-page count.
            // This test uses the page number before it is made 0-based below.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
            {
                nDayReportPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            }

            // Page numbers are made 0-based, with 0 left as it is, so pages 0 and 1 both start at
            // record 0. The record index is i + PageNo × DAILY_REPORT_RECORD_COUNT_PER_PAGE; with
            // a per-page count of 20, page 3 would start at record 40.
            if (PageNo != 0)
                PageNo -= 1;

            // The name row spans the full page width of 650.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, wide, 30, mSFAlignmentCenter);

            top += 30;

            // Group titles: the two-cell groups (temperature, humidity, react) are 100 wide and
            // the others 50.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("outlet_or_mix_temper"), g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("outlet_or_mix_humi"), g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("pre_temper"), g, mNormalFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("rotor_temper"), g, mNormalFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("reserved_temper"), g, mNormalFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("react_temper"), g, mNormalFont, leftOffset + 450, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("inlet_temper"), g, mNormalFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("inlet_humi"), g, mNormalFont, leftOffset + 600, top, 50, 20, mSFAlignmentCenter);

            top += 20;

            // The second header row labels each 50-wide cell. These positions must match the value
            // columns drawn below.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, top, 50, 20, mSFAlignmentCenter);

            top += 20;

            int started_top;

            // Each address block draws its column from started_top downwards, and top is then
            // reset to it so the next column starts on the same row.
            started_top = top;

            if (logValues.ContainsKey(213))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(213, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < nDayReportPerPage; i++)
                        {
                            // bSet decides between printing the guide and avg text and drawing
                            // only the cell outlines.
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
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
                // For an address missing from logValues, blank cells are drawn so the grid stays
                // complete. A present key whose array is null draws nothing at all in that column.
                for (int i = 0; i < nDayReportPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);

                    top += 20;
                }
            }

            // Back to the first data row for the next column.
            top = started_top;

            // Humidity goes at leftOffset + 100 (guide) and + 150 (avg).
            if (logValues.ContainsKey(214))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(214, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < nDayReportPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < nDayReportPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                    top += 20;
                }
            }

            top = started_top;

            // The single-value columns draw avg only: 230 at +200, 231 at +250, 220 at +300, 221
            // at +350 and 222 at +400.
            if (logValues.ContainsKey(230))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(230, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < nDayReportPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < nDayReportPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
                    top += 20;
                }
            }

            top = started_top;

            if (logValues.ContainsKey(231))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(231, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < nDayReportPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 250, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < nDayReportPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 250, top, 50, 20);
                    top += 20;
                }
            }

            top = started_top;

            if (logValues.ContainsKey(220))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(220, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < nDayReportPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 300, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < nDayReportPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 300, top, 50, 20);
                    top += 20;
                }
            }

            top = started_top;

            if (logValues.ContainsKey(221))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(221, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < nDayReportPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 350, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < nDayReportPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 350, top, 50, 20);
                    top += 20;
                }
            }

            top = started_top;

            if (logValues.ContainsKey(222))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(222, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < nDayReportPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < nDayReportPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 400, top, 50, 20);
                    top += 20;
                }
            }

            top = started_top;

            // 223 prints guide at +450 and avg at +500, matching its 100-wide react title.
            if (logValues.ContainsKey(223))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(223, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < nDayReportPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 450, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 500, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < nDayReportPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 450, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 500, top, 50, 20);
                    top += 20;
                }
            }

            top = started_top;

            // 232 goes at +550 and 233 at +600, so the last cell ends at the page width of 650.
            if (logValues.ContainsKey(232))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(232, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < nDayReportPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < nDayReportPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 550, top, 50, 20);
                    top += 20;
                }
            }

            top = started_top;

            if (logValues.ContainsKey(233))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(233, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < nDayReportPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 600, top, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < nDayReportPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 600, top, 50, 20);
                    top += 20;
                }
            }
        }

        /// <summary>
        /// Chooses the detail view class from the controller's protocol key. The one key compared
        /// here gets the V115 view, and every other key gets the V102 view. InitializeUI has
        /// already been called on the view that is returned.
        /// </summary>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView detailView;

            if(controller.ProtocolKey.Equals("DDDDC470V115001"))
            {
                detailView = new DV_DryDehumi_DDC470_V115(controller, controller.Name);
            }
            else
            {
                detailView = new DV_DryDehumi_DDC470_V102(controller, controller.Name);
            }
            
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Creates the list tile for this controller, with temperature and humidity labels and the
        /// placeholder readings "-0℃" and "-0%". The placeholders show until
        /// UpdateUIForControllerItem supplies real values.
        /// </summary>
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃",
                                                                                    Res2Str("humi"), "-0%", "", "", "", "", 2, false, false, false);

            return item;
        }

        /// <summary>
        /// When the controller does not reply, the tile resets itself through InitDataForNoReply.
        /// The controller argument is not used.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads two signed 16-bit values stored big-endian in packet at bytes 29–30 and 31–32,
        /// scales each by 0.1 and shows it with one decimal. The bytes are swapped into buf because
        /// BitConverter.ToInt16 reads in host order, which assumes a little-endian host. For
        /// example, 0x00, 0xFD gives 253, shown as "25.3℃", and 0xFF, 0xF6 gives -10, shown as
        /// "-1.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            double value;
            byte[] buf = new byte[2];

            buf[0] = packet[30];
            buf[1] = packet[29];
            // ToInt16 keeps the sign, so readings below zero display as negative.
            value = BitConverter.ToInt16(buf, 0);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            buf[0] = packet[32];
            buf[1] = packet[31];
            value = BitConverter.ToInt16(buf, 0);
            item.Value2Current = string.Format("{0:F1}%", value * 0.1);

            // The running and warning flags come from the controller object, not from packet.
            // Receiving a packet is what marks the tile connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates are handed unchanged to the FPP_DDDDC470V102001 singleton.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            FPP_DDDDC470V102001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Run and stop go through XProtocolManager.ChangeBit with register 251, the value 1 and
        /// bRun, together with the localized "run_handling" label and the "Run"/"Stop" texts.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 251, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {

        }
    }
}
