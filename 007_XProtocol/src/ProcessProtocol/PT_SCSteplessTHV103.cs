/*
 * Implements the protocol behaviour for one controller model. It builds two Modbus RTU style read
 * requests, one for registers 200–300 and one for 301–407, and joins the two replies into the
 * controller's buffer. It then reads that buffer for run and alarm state, list rows, floor plan
 * panels and detail views. Between reports, TrendDataLogging accumulates a running max, min, sum
 * and count for nine measured values, and SummaryTrendData turns them into rounded trend items and
 * clears the window, so the two are called in that order. The same nine addresses (213, 214, 220,
 * 222, 223 and 230–233) appear in the same order in the trend list, the Excel template and daily
 * sheet, and the printed log. Settings writes are rendered as readable text by address, and
 * per-address sentinel values are shown as unused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;

using Common;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no per-controller fields of its own. Buffers, logging slots and recent_data all
    /// live on the Controller passed into each method, so the one shared instance serves every
    /// controller of this model.
    /// </summary>
    class PT_SCSteplessTHV103 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread which sees a non-null reference in the unlocked first
        /// check also sees a fully constructed object.
        /// </summary>
        private static volatile PT_SCSteplessTHV103 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking. The outer null test skips the lock once the instance
        /// exists. The inner test, inside the lock, stops two threads that both passed the outer
        /// test from each constructing an instance.
        /// </summary>
        public static PT_SCSteplessTHV103 Instance()
        {
            if (_instance == null)
                lock (syncRoot)
                    if (_instance == null)
                        _instance = new PT_SCSteplessTHV103();

            return _instance;
        }
        //---------------------------------------------------------

        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Builds the history text for a settings write. Any address not listed below leaves
            // the text empty, so callers get an empty string for unknown registers rather than an
            // exception. Most branches produce the item name, the 'changed' resource, a colon,
            // then either a label or the value followed by itemUnit. For example, value 25.5 with
            // unit ℃ gives '<name> <changed> : 25.5℃'.
            string text = string.Empty;

            // Addresses are grouped by how their value is interpreted: a sentinel meaning unused,
            // a plain number, a mode selector, or an on/off flag.
            switch (address)
            {
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                case 299:
                case 300:
                case 301:
                case 302:
                case 303:
                case 306:

                case 373:
                case 375:

                case 378:
                case 382:
                case 383:
                case 384:
                case 385:
                case 386:
                case 387:
                case 391:
                    // In this group zero means unused; any other value, negatives included, is
                    // printed with its unit.
                    if (value == 0)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        text = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 254:
                case 255:
                    // For 254 and 255 the unused sentinel is -20.1, not zero, so a value of 0 is
                    // printed as '0' plus the unit. The comparison is exact: only a value equal to
                    // the double -20.1 selects the unused label, and -20.0 is printed as a number.
                    if (value == -20.1)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        text = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:
                case 257:
                    // Here -0.1 marks unused, so 0.0 is shown as a real value.
                    if (value == -0.1)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        text = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 258:
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 312:
                case 313:
                case 329:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 345:
                case 346:
                case 347:
                case 348:
                case 356:
                case 357:
                case 358:
                case 359:
                case 365:
                case 366:
                case 367:
                case 368:
                case 369:
                case 371:
                case 372:
                case 374:
                case 377:
                case 388:
                case 389:
                case 392:
                case 393:
                case 394:
                case 395:
                case 396:
                case 397:
                case 398:
                case 399:
                case 401:
                case 403:
                    // These registers have no sentinel: every value, zero included, is printed
                    // with its unit.
                    text = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 265:
                    // Mode selector. 0 is unused, 2 and 3 map to the two proportional labels, and
                    // any other value is printed as a number followed by the 'step' text. For
                    // example, 5 gives '5' followed by that text.
                    if (value == 0)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 2)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 3)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        text = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 266:
                    // Only 0 and 1 have their own labels; every other value, 2 or anything else,
                    // gets the 'heating' label.
                    if (value == 0)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 267:
                    // Same shape as 265, but the proportional labels sit on 6 and 7, so values 2
                    // and 3 fall through to the numbered step text.
                    if (value == 0)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        text = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 268:
                    // Here the proportional labels sit on 3 and 4. Unlike 265 and 267, the
                    // fallback shows only the 'step' label, without the number.
                    if (value == 0)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                case 269:
                case 349:
                case 351:
                case 352:
                case 353:
                case 354:
                case 362:
                case 379:
                    // On/off flags: 0 is unused and any non-zero value is used. Registers 349 and
                    // 351–354 are also the ones whose recent_data copies gate trend logging in
                    // TrendDataLogging.
                    if (value == 0)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 325:
                case 326:
                case 327:
                case 328:
                    // Output assignment selector with a fixed Korean label for each value from 0
                    // to 8. Any other value, including fractions and negatives, gets the last
                    // label.
                    if (value == 0)
                        text = string.Format("{0} 변경 : 냉방비례", itemName);
                    else if (value == 1)
                        text = string.Format("{0} 변경 : 난방비례", itemName);
                    else if (value == 2)
                        text = string.Format("{0} 변경 : 가습비례", itemName);
                    else if (value == 3)
                        text = string.Format("{0} 변경 : 온도비례", itemName);
                    else if (value == 4)
                        text = string.Format("{0} 변경 : 습도비례", itemName);
                    else if (value == 5)
                        text = string.Format("{0} 변경 : OA댐퍼", itemName);
                    else if (value == 6)
                        text = string.Format("{0} 변경 : EA댐퍼", itemName);
                    else if (value == 7)
                        text = string.Format("{0} 변경 : RA댐퍼", itemName);
                    else if (value == 8)
                        text = string.Format("{0} 변경 : SA댐퍼", itemName);
                    else                            
                        text = string.Format("{0} 변경 : 팬", itemName);
                    break;
                case 337:
                    // Two-way choice: 0 gives the 'wl' resource and every other value gives
                    // 'dehumi'.
                    if (value == 0)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 340:
                case 341:
                    // 0 and any non-zero value pick one of two fixed Korean labels.
                    if (value == 0)
                        text = string.Format("{0} 변경 : 순차", itemName);
                    else
                        text = string.Format("{0} 변경 : 적산", itemName);
                    break;
                case 360:
                case 361:
                    // For 360 and 361 the unused sentinel is -1.1.
                    if (value == -1.1)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        text = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 376:
                    if (value == 0)
                        text = string.Format("{0} 변경 : Y-D방식", itemName);
                    else                            
                        text = string.Format("{0} 변경 : Y-D방식", itemName);
                    break;
                case 380:
                case 381:
                    // 0 and any non-zero value pick one of two fixed labels.
                    if (value == 0)
                        text = string.Format("{0} 변경 : ON시 ON", itemName);
                    else
                        text = string.Format("{0} 변경 : ON시 OFF", itemName);
                    break;
                case 390:
                    // Three-way choice: 0 is unused, 1 gives a fixed label, and anything else
                    // gives the 'temper' resource.
                    if (value == 0)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        text = string.Format("{0} 변경 : 시간", itemName);
                    else
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                case 400:
                case 402:
                case 404:
                case 405:
                case 406:
                case 407:
                    // For this group the unused sentinel is -5.1; every other value is printed
                    // with the unit.
                    if (value == -5.1)
                        text = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        text = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            
            return text;
        }

        /// <summary>
        /// Decodes alarm registers 245 and 246 into entries keyed by bit number 0–31. Returns how
        /// many bits are set, or -1 when items is null. Each register takes two bytes at the
        /// position from mGetConverterAddressPos: byte index+1 carries bits 0–7 and byte index
        /// carries bits 8–15, so the high byte comes first. Example: for register 245, index+1 =
        /// 0x05 and index = 0x01 give keys 0, 2 and 8.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first so the dictionary reflects only this packet. After the clear, each key
            // from 0 to 31 is added at most once, so Add never hits a duplicate key.
            items.Clear();

            int index = CalAddress.mGetConverterAddressPos(245);
            if ((data[index + 1] & 0b_0000_0001) > 0)
                items.Add(0, "S/F 점검");
            if ((data[index + 1] & 0b_0000_0010) > 0)
                items.Add(1, "R/F 점검");
            if ((data[index + 1] & 0b_0000_0100) > 0)
                items.Add(2, Res2Str("lp_unstable"));
            if ((data[index + 1] & 0b_0000_1000) > 0)
                items.Add(3, "INT이상");
            if ((data[index + 1] & 0b_0001_0000) > 0)
                items.Add(4, "토출센서 이상");
            if ((data[index + 1] & 0b_0010_0000) > 0)
                items.Add(5, "차압2상한 이상");
            if ((data[index + 1] & 0b_0100_0000) > 0)
                items.Add(6, "차압1센서 이상");
            if ((data[index + 1] & 0b_1000_0000) > 0)
                items.Add(7, "차압2센서 이상");
            
            // The first byte of the pair holds the upper eight alarm bits, numbered 8–15.
            if ((data[index] & 0b_0000_0001) > 0)
                items.Add(8, "온도센서 이상");
            if ((data[index] & 0b_0000_0010) > 0)
                items.Add(9, "습도센서 이상");
            if ((data[index] & 0b_0000_0100) > 0)
                items.Add(10, "콤프 이상");
            if ((data[index] & 0b_0000_1000) > 0)
                items.Add(11, "토출고온경보");
            if ((data[index] & 0b_0001_0000) > 0)
                items.Add(12, Res2Str("lp_alarm"));
            if ((data[index] & 0b_0010_0000) > 0)
                items.Add(13, Res2Str("hp_alarm"));
            if ((data[index] & 0b_0100_0000) > 0)
                items.Add(14, "난방기 이상");
            if ((data[index] & 0b_1000_0000) > 0)
                items.Add(15, "가습기 이상");

            // Register 246 continues the numbering at 16, with the same byte order as register
            // 245.
            index = CalAddress.mGetConverterAddressPos(246);
            if ((data[index + 1] & 0b_0000_0001) > 0)
                items.Add(16, "누수 이상");
            if ((data[index + 1] & 0b_0000_0010) > 0)
                items.Add(17, "수위봉센서 이상");
            if ((data[index + 1] & 0b_0000_0100) > 0)
                items.Add(18, "저수위 경보");
            if ((data[index + 1] & 0b_0000_1000) > 0)
                items.Add(19, Res2Str("alarm_low_temper"));
            if ((data[index + 1] & 0b_0001_0000) > 0)
                items.Add(20, Res2Str("alarm_high_temper"));
            if ((data[index + 1] & 0b_0010_0000) > 0)
                items.Add(21, "저습경보");
            if ((data[index + 1] & 0b_0100_0000) > 0)
                items.Add(22, "고습경보");
            if ((data[index + 1] & 0b_1000_0000) > 0)
                items.Add(23, "급수이상");

            if ((data[index] & 0b_0000_0001) > 0)
                items.Add(24, "차압1상한 이상");
            if ((data[index] & 0b_0000_0010) > 0)
                items.Add(25, "차압1하한 이상");
            if ((data[index] & 0b_0000_0100) > 0)
                items.Add(26, "감시1온도센서 이상");
            if ((data[index] & 0b_0000_1000) > 0)
                items.Add(27, "감시1습도센서 이상");
            if ((data[index] & 0b_0001_0000) > 0)
                items.Add(28, "감시2온도센서 이상");
            if ((data[index] & 0b_0010_0000) > 0)
                items.Add(29, "감시2습도센서 이상");
            if ((data[index] & 0b_0100_0000) > 0)
                items.Add(30, Res2Str("alarm_rp"));
            if ((data[index] & 0b_1000_0000) > 0)
                items.Add(31, "차압2하한 이상");

            // The count equals the number of set bits across the four bytes, so it ranges from 0
            // to 32.
            return items.Count();
        }

        /// <summary>
        /// Running is bit 0 of data[92]. If the buffer keeps the three reply header bytes and then
        /// two bytes per register from 200, index 92 is the low byte of register 244 (3 + 44*2 +
        /// 1). That is the register RunControl writes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[92] & 0b_0000_0001) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when any of bytes 93–96 is non-zero. Under the same layout these are
        /// the two bytes each of registers 245 and 246, the ones CheckWarningData decodes bit by
        /// bit.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample to each of nine accumulators in controller.loggingDataForStatus. Slots
        /// 0–8 hold addresses 213, 214, 220, 222, 223, 230, 231, 232 and 233. recent_data is
        /// indexed by address minus 200 (213 reads index 13), and each raw value is scaled by 0.1,
        /// so raw 253 becomes 25.3. When count is zero the sample seeds max, min and sum; later
        /// samples widen max and min and add to sum.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;

            // 213 : 온도
            value = controller.recent_data[13] * 0.1;
            // Slots 0 and 1 are sampled on every call; the other slots depend on an enable
            // register.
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
            controller.loggingDataForStatus[0].count++;

            // 214 : 습도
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


            // Slots 2–8 are sampled only while their enable register is non-zero. These are
            // addresses 349, 351, 352, 353 and 354, read at index address minus 200. When the
            // register is zero the count is reset, which discards the window so far. The next
            // enabled sample then reseeds max, min and sum instead of mixing with old values.
            if (controller.recent_data[149] > 0)      // 220: 토출온도
            {
                value = controller.recent_data[20] * 0.1;
                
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
            }
            else
            {
                // Resetting count alone is enough: with count zero the next sample overwrites max,
                // min and sum, and SummaryTrendData skips the slot.
                controller.loggingDataForStatus[2].count = 0;
            }
            if (controller.recent_data[151] > 0)      // 222: 차압1
            {
                value = controller.recent_data[22] * 0.1;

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
                controller.loggingDataForStatus[3].count = 0;
            }
            if (controller.recent_data[152] > 0)      // 223: 차압2
            {
                value = controller.recent_data[23] * 0.1;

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
                controller.loggingDataForStatus[4].count = 0;
            }
            if (controller.recent_data[153] > 0)      // 230: 감시1 온도
            {
                value = controller.recent_data[30] * 0.1;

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
            // Slots 5 and 6 share enable index 153 (address 353), so these two values start and
            // stop together.
            if (controller.recent_data[153] > 0)      // 231: 감시1 습도
            {
                value = controller.recent_data[31] * 0.1;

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
            // Slots 7 and 8 likewise share enable index 154 (address 354).
            if (controller.recent_data[154] > 0)      // 232: 감시2 온도
            {
                value = controller.recent_data[32] * 0.1;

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
            if (controller.recent_data[154] > 0)      // 233: 감시2 습도
            {
                value = controller.recent_data[33] * 0.1;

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
            }
            else
            {
                controller.loggingDataForStatus[8].count = 0;
            }

        }

        /// <summary>
        /// Turns the accumulators into one trend item per slot that has samples. Max, min and
        /// average are each rounded to one decimal; for example, sum 75.3 over count 3 gives
        /// average 25.1. A slot with count zero, such as a disabled sensor, produces no item.
        /// AddTrendItem receives max, avg and min in that order, followed by 0.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;


			TrendLogItems logItems = new TrendLogItems(controller);
            // The count > 0 guard also keeps the average division below from dividing by zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Each slot reports under its register address, in the same order as
                // GetTrendDataItemAddress.
                logItems.AddTrendItem(213, max, avg, min, 0);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(214, max, avg, min, 0);
            }
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(220, max, avg, min, 0);
            }
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(222, max, avg, min, 0);
            }
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(223, max, avg, min, 0);
            }
            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(230, max, avg, min, 0);
            }
            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(231, max, avg, min, 0);
            }
            if (controller.loggingDataForStatus[7].count > 0)
            {
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(232, max, avg, min, 0);
            }
            if (controller.loggingDataForStatus[8].count > 0)
            {
                max = controller.loggingDataForStatus[8].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(233, max, avg, min, 0);
            }

            // Clearing the logging buffer and restarting first_data_logging_time closes this
            // window, so later TrendDataLogging calls build the next one.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

			return logItems;
        }

        /// <summary>
        /// Writes this controller's block of the daily sheet starting at datum and then advances
        /// datum by 9, one per item, so the next controller starts beside this block. Any exception
        /// from the layout or the data writing returns false. In that case datum is left unchanged,
        /// because the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The frame is drawn before the values, so the value cells written next keep their
                // own styling on top of it.
                ExcelBaseLayoutForSCSLTHV100Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForSCSLTHV100Daily(worksheet, datum, log);
                datum += 9;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the nine export columns, each with its label and trend address, in the same
        /// order as slots 0–8 and GetTrendDataItemAddress. horizontalWidth 10 is set only on the
        /// discharge item and the four monitor items.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[] { new ExcelTrenditems(Res2Str("temper"), 213)
                                                                                               , new ExcelTrenditems(Res2Str("humi"), 214)
                                                                                               , new ExcelTrenditems(Res2Str("discharge_temper"), 220) { horizontalWidth = 10 }
                                                                                               , new ExcelTrenditems("차압1", 222)
                                                                                               , new ExcelTrenditems(Res2Str("dp2"), 223)
                                                                                               , new ExcelTrenditems("감시1 온도", 230) { horizontalWidth = 10 }
                                                                                               , new ExcelTrenditems("감시1 습도", 231) { horizontalWidth = 10 }
                                                                                               , new ExcelTrenditems("감시2 온도", 232) { horizontalWidth = 10 }
                                                                                               , new ExcelTrenditems("감시2 습도", 233) { horizontalWidth = 10 }
                                                                                               });

            return group;
        }

        /// <summary>
        /// Draws the fixed frame for one controller. ExcelCellBase.GetAddress takes the row first,
        /// so datum and the local named row are column numbers here. Row 4 holds the controller
        /// name merged across columns datum to datum+8, rows 5–6 hold each item's label in its own
        /// column, and records go in rows 7 onward. The label order must match the order in which
        /// ExcelPrintDataForSCSLTHV100Daily writes values.
        /// </summary>
        private void ExcelBaseLayoutForSCSLTHV100Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;


            int row;
            string address = string.Empty;

            // row is datum+8 here, the last of the nine columns, so the name merge spans all of
            // them.
            row = datum + 8;

            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            // Each label merges rows 5 and 6 in a single column; row steps one column per item.
            address = ExcelCellBase.GetAddress(5, datum, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("humi"));

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "차압1");

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("dp2"));

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "감시1온도");

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "감시1습도");

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "감시2온도");

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "감시2습도");







            //---------------------------------------
            // set border
            //

            row = datum + 8;
            // Draws a thick outline using the four corners passed. It covers rows 4 to 6 plus
            // DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum+8: the name row, the two
            // label rows and one row per record.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thick);

            row = datum + 8;
            address = ExcelCellBase.GetAddress(5, datum, 6, row);
            // Thick lines above and below label rows 5–6 across the whole block.
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thick;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thick;

            row = datum;
            // Each of the nine blocks from here on gives one column, from row 5 down to the last
            // record row, a thick right edge, separating the items.
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thick;

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thick;
            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thick;
            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thick;
            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thick;
            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thick;
            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thick;
            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thick;
            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thick;

            row = Convert.ToChar(datum + 8);
            // Draws medium bottom edges under record rows 7 through 5 plus the record count,
            // across all nine columns. The last record row is left out because the thick outline
            // already closes it. For example, with 24 records, rows 7–29 get the line and row 30
            // relies on the outline.
            for (int column = 0; column < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; column++)
            {
                address = ExcelCellBase.GetAddress(column + 7, datum, column + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;
            }
        }

        /// <summary>
        /// Fills values into the frame. Each item's column, starting at datum in slot order, gets
        /// data[k].avg in row 7+k for every record k whose bSet is true, so unset records leave
        /// blank cells. An item that is absent from the dictionary, or mapped to null, leaves its
        /// column empty. Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries;
        /// otherwise indexing throws and ExcelPrintData returns false.
        /// </summary>
        private void ExcelPrintDataForSCSLTHV100Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            string address = string.Empty;

            // row starts at datum and advances after every item, whether or not it is present, so
            // a missing item still keeps the later items in their own columns.
            row = datum;
            if (logValues.ContainsKey(213))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue(213, out data))
                {
                    if (data != null)
                    {
                        for (int column = 0; column < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; column++)
                        {
                            if (data[column].bSet)
                            {
                                // The first argument is the sheet row, so record k lands in row
                                // k+7, directly under the label rows.
                                address = ExcelCellBase.GetAddress(column + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[column].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(214))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue(214, out data))
                {
                    if (data != null)
                    {
                        for (int column = 0; column < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; column++)
                        {
                            if (data[column].bSet)
                            {
                                address = ExcelCellBase.GetAddress(column + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[column].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(220))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue(220, out data))
                {
                    if (data != null)
                    {
                        for (int column = 0; column < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; column++)
                        {
                            if (data[column].bSet)
                            {
                                address = ExcelCellBase.GetAddress(column + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[column].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(222))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue(222, out data))
                {
                    if (data != null)
                    {
                        for (int column = 0; column < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; column++)
                        {
                            if (data[column].bSet)
                            {
                                address = ExcelCellBase.GetAddress(column + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[column].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(223))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue(223, out data))
                {
                    if (data != null)
                    {
                        for (int column = 0; column < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; column++)
                        {
                            if (data[column].bSet)
                            {
                                address = ExcelCellBase.GetAddress(column + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[column].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(230))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue(230, out data))
                {
                    if (data != null)
                    {
                        for (int column = 0; column < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; column++)
                        {
                            if (data[column].bSet)
                            {
                                address = ExcelCellBase.GetAddress(column + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[column].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(231))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue(231, out data))
                {
                    if (data != null)
                    {
                        for (int column = 0; column < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; column++)
                        {
                            if (data[column].bSet)
                            {
                                address = ExcelCellBase.GetAddress(column + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[column].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(232))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue(232, out data))
                {
                    if (data != null)
                    {
                        for (int column = 0; column < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; column++)
                        {
                            if (data[column].bSet)
                            {
                                address = ExcelCellBase.GetAddress(column + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[column].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(233))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue(233, out data))
                {
                    if (data != null)
                    {
                        for (int column = 0; column < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; column++)
                        {
                            if (data[column].bSet)
                            {
                                address = ExcelCellBase.GetAddress(column + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[column].avg);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Fills items with the nine trend labels in slot order, so a list position matches
        /// GetTrendDataItemAddress. Returns 9, or -1 when the list is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // The plain string labels and the resource labels must stay in this order; callers
            // translate a position back to an address.
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("discharge_temper"));
            items.Add("차압1");
            items.Add(Res2Str("dp2"));
            items.Add("감시1 온도");
            items.Add("감시1 습도");
            items.Add("감시2 온도");
            items.Add("감시2 습도");


            return items.Count();
        }

        /// <summary>
        /// Maps a list position from GetTrendDataItems to its register address. Any index outside
        /// 0–8, such as -1 or 9, returns 65535.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 65535;

            if (index == 0)
                address = 213;
            else if (index == 1)
                address = 214;
            else if (index == 2)
                address = 220;
            else if (index == 3)
                address = 222;
            else if (index == 4)
                address = 223;
            else if (index == 5)
                address = 230;
            else if (index == 6)
                address = 231;
            else if (index == 7)
                address = 232;
            else if (index == 8)
                address = 233;
            
            return address;
        }


        /// <summary>
        /// Two requests per polling cycle, matching the indices 0 and 1 that GetPollingData
        /// accepts.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request with function code 0x03. The layout is slave id, function
        /// code, start register and register count as big-endian pairs, then the CRC from
        /// CRC.GetCRC16 over the first six bytes. Index 0 reads 101 registers from 200 (200–300)
        /// and index 1 reads 107 from 301 (301–407). Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort data;
            byte[] byteBuff = null;

            if (index == 0)
            {
                byte[] buff = new byte[8];

                buff[0] = id;
                buff[1] = 0x03;
                data = 200;
                // On a little-endian host BitConverter puts the low byte first, so byte 1 is
                // written as the high byte; 200 becomes 0x00, 0xC8.
                byteBuff = BitConverter.GetBytes(data);
                buff[2] = byteBuff[1];
                buff[3] = byteBuff[0];
                data = 101;
                byteBuff = BitConverter.GetBytes(data);
                buff[4] = byteBuff[1];
                buff[5] = byteBuff[0];

                data = CRC.GetCRC16(buff, 6);
                byteBuff = BitConverter.GetBytes(data);
                // The CRC word is written high byte first, the same way as the other fields.
                buff[6] = byteBuff[1];
                buff[7] = byteBuff[0];

                return buff;
            }
            else if (index == 1)
            {
                byte[] buff = new byte[8];

                buff[0] = id;
                buff[1] = 0x03;
                // Start 301 is written as 0x01, 0x2D and count 107 as 0x00, 0x6B.
                data = 301;
                byteBuff = BitConverter.GetBytes(data);
                buff[2] = byteBuff[1];
                buff[3] = byteBuff[0];
                data = 107;
                byteBuff = BitConverter.GetBytes(data);
                buff[4] = byteBuff[1];
                buff[5] = byteBuff[0];

                data = CRC.GetCRC16(buff, 6);
                byteBuff = BitConverter.GetBytes(data);
                buff[6] = byteBuff[1];
                buff[7] = byteBuff[0];

                return buff;
            }

            return null;
        }

        /// <summary>
        /// Reassembles the two poll replies and returns true only when the second reply completes
        /// the buffer. The expected lengths follow from 3 header bytes (id, function, byte count),
        /// two bytes per register and a 2-byte CRC: 3 + 101*2 + 2 = 207 and 3 + 107*2 + 2 = 219. A
        /// wrong length at either stage clears the buffer, so the next cycle must start again with
        /// the first reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // First reply: length minus 2 (205) is passed, leaving out the CRC but keeping the
                // header at the front. The method then returns false, because only half the data
                // has arrived.
                if (length == 207)
                {
                    controller.BufferingData(packet, 0, length - 2);     // store only data area.
                }
                else
                {
                    controller.ClearDataBuffer();
                    return false;
                }
            }
            else
            {
                // Second reply: offset 3 skips its header and length minus 3 (216) is passed, so
                // its registers follow on from the first reply's data.
                if (length == 219)
                {
                    controller.BufferingData(packet, 3, length - 3);    
                    return true;
                }
                else
                {
                    // After clearing, execution falls through to return false.
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        /// <summary>
        /// Nine columns of 50 units each give 450, the width PrintLogData uses for the name banner.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 450;
        }

        /// <summary>
        /// Prints one controller's log block. It draws a 30-high name banner, a 20-high label row
        /// and a 20-high row of 'measure' captions, then the nine item columns starting at
        /// topOffset 140 (70 + 30 + 20 + 20). Column x positions step by 50 from leftOffset, in the
        /// same slot order as the other views.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            // The banner spans the full print width, so changing GetPrintPageWidth changes it too.
            int jusoWidth = GetPrintPageWidth();


            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, jusoWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("차압1", g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("dp2"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("감시1온도", g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("감시1습도", g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("감시2온도", g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("감시2습도", g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int saveOffset = topOffset;
            // left is a plain local, passed by value and reset to false before each call, so every
            // step adds 50. This places the values at the same offsets as the headers above (0,
            // 50, … 400).
            bool left = false;
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, left, PageNo);
            leftOffset += (left ? 100 : 50);

            left = false;
            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, left, PageNo);
            leftOffset += (left ? 100 : 50);

            left = false;
            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, left, PageNo);
            leftOffset += (left ? 100 : 50);

            left = false;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, left, PageNo);
            leftOffset += (left ? 100 : 50);

            left = false;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, left, PageNo);
            leftOffset += (left ? 100 : 50);

            left = false;
            PrintLogDataItem(g, 230, logValues, leftOffset, topOffset, left, PageNo);
            leftOffset += (left ? 100 : 50);

            left = false;
            PrintLogDataItem(g, 231, logValues, leftOffset, topOffset, left, PageNo);
            leftOffset += (left ? 100 : 50);

            left = false;
            PrintLogDataItem(g, 232, logValues, leftOffset, topOffset, left, PageNo);
            leftOffset += (left ? 100 : 50);

            left = false;
            PrintLogDataItem(g, 233, logValues, leftOffset, topOffset, left, PageNo);
        }


        /// <summary>
        /// InitializeUI is called before the view is returned, so callers receive the view after
        /// its UI setup has run.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_SCSteplessTHV103(controller, controller.Name);

            detailView.InitializeUI();

            return detailView;
        }


        /// <summary>
        /// Creates the list row with four caption and value pairs, each value initially '-'. The
        /// order matches the one UpdateUIForControllerItem fills: main temperature/humidity,
        /// monitor 1, monitor 2, then discharge temperature.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "온/습도", "-", "감시1 온/습도", "-", "감시2 온/습도", "-", Res2Str("discharge_temper"), "-", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list row from a packet. Each register is two bytes, high byte first, so
        /// the bytes are swapped into valueData before BitConverter.ToInt16 on a little-endian
        /// host. The signed result is then scaled by 0.1. Example: 0x00, 0xFD gives 253 and '25.3',
        /// while 0xFF, 0xEC gives -20 and '-2.0'.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] valueData = new byte[2];
            short value1, value2;
            int offset = 0;
            string unit = string.Empty;

            // valueData is reused for every register, so each value must be converted before the
            // next pair overwrites it.
            offset = CalAddress.mGetConverterAddressPos(213);
            valueData[0] = packet[offset + 1];
            valueData[1] = packet[offset];
            value1 = BitConverter.ToInt16(valueData, 0);

            offset = CalAddress.mGetConverterAddressPos(214);
            valueData[0] = packet[offset + 1];
            valueData[1] = packet[offset];
            value2 = BitConverter.ToInt16(valueData, 0);
            // Temperature and humidity share one cell, each formatted to one decimal, for example
            // '25.3℃ / 45.0%'.
            item.Value1Current = String.Format("{0:F1}℃ / {1:F1}%", value1 * 0.1, value2 * 0.1);

            offset = CalAddress.mGetConverterAddressPos(230);
            valueData[0] = packet[offset + 1];
            valueData[1] = packet[offset];
            value1 = BitConverter.ToInt16(valueData, 0);

            offset = CalAddress.mGetConverterAddressPos(231);
            valueData[0] = packet[offset + 1];
            valueData[1] = packet[offset];
            value2 = BitConverter.ToInt16(valueData, 0);
            item.Value2Current = String.Format("{0:F1}℃ / {1:F1}%", value1 * 0.1, value2 * 0.1);

            offset = CalAddress.mGetConverterAddressPos(232);
            valueData[0] = packet[offset + 1];
            valueData[1] = packet[offset];
            value1 = BitConverter.ToInt16(valueData, 0);

            offset = CalAddress.mGetConverterAddressPos(233);
            valueData[0] = packet[offset + 1];
            valueData[1] = packet[offset];
            value2 = BitConverter.ToInt16(valueData, 0);
            item.Value3Current = String.Format("{0:F1}℃ / {1:F1}%", value1 * 0.1, value2 * 0.1);

            offset = CalAddress.mGetConverterAddressPos(220);
            valueData[0] = packet[offset + 1];
            valueData[1] = packet[offset];
            value1 = BitConverter.ToInt16(valueData, 0);
            // The discharge value is shown alone, with only the ℃ unit.
            item.Value4Current = String.Format("{0:F1}℃", value1 * 0.1);

            // The run and warning flags come from the controller, not from this packet, and
            // IsConnected is set to true on every update.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor plan rendering is handed to the FPP_SCDDC470SLTH100001 singleton, so this model
        /// shares that class's panel update.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_SCDDC470SLTH100001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Passes register 244, bit argument 1 and bRun to XProtocolManager.ChangeBit, along with
        /// the 'run_handling' resource and the 'Run' and 'Stop' texts.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
