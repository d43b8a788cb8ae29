/*
 * Translates one controller's register map into the program's common protocol interface. It builds
 * the two Modbus read requests, collects their replies, and decodes the running and alarm bits. It
 * also formats setting-change log text, accumulates trend statistics, and lays the results out in
 * Excel sheets, printed pages and list items. A caller takes the shared instance, sends
 * GetPollingData(id, 0) and then GetPollingData(id, 1), and passes each reply to CheckRecvData,
 * which reports success only after the second block. TrendDataLogging is called once per sample to
 * fill per-controller accumulators, and SummaryTrendData reads and clears them. The nine trend
 * addresses 213, 214, 220, 222, 223 and 230–233 appear in the same order in the trend, Excel,
 * print and list methods, so changing one list means changing all of them.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows;
using Util;
using System.Windows.Media;

using HVACControlLibrary;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements IProcessProtocolData on top of BaseProcessProtocolData, whose inherited helpers
    /// it uses throughout: Res2Str, SetExcelText, DrawTextWithRect, the fonts, the cell colours and
    /// DAILY_REPORT_TOTAL_RECORD_COUNT. Apart from the singleton fields it holds no state.
    /// Everything it accumulates is written into the Controller object passed to each call, so one
    /// instance can serve many controllers.
    /// </summary>
    public class PT_SCSteplessTHV101 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region ModuleVariables

        /// <summary>
        /// Holds the single shared instance. It is volatile so that a thread which sees a non-null
        /// value through the unlocked check in Instance also sees a fully constructed object.
        /// </summary>
        private static volatile PT_SCSteplessTHV101 _instance = null;

        /// <summary>
        /// Lock object used only to guard the first creation of _instance.
        /// </summary>
        private static object syncRoot = new object();

        #endregion

        #region SingleTone
        /// <summary>
        /// Returns the shared instance and creates it on first use. Once the field is set, later
        /// calls return it without taking the lock.
        /// </summary>
        public static PT_SCSteplessTHV101 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second null test inside the lock stops two threads that both passed the
                    // outer test from each creating an instance.
                    if (_instance == null)
                        _instance = new PT_SCSteplessTHV101();
                }
            }
            return _instance;
        }
        #endregion

        /// <summary>
        /// Builds the log text for a setting written to the controller. The address picks how the
        /// new value is shown, while itemName and itemUnit come from the caller, and the controller
        /// argument is not read. The text has the form name, localised 'changed' word, colon, then
        /// either the value followed by the unit or a word chosen for a special value. An address
        /// not listed in any case returns the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string sRet = string.Empty;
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
                    // For these addresses zero is shown as the 'unused' text instead of a number.
                    // Any other value prints as the number followed by itemUnit; for example, 12.5
                    // with unit "s" gives "name changed : 12.5s".
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 254:
                case 255:
                    // Only an exact double match with -20.1 is shown as unused. A value that
                    // differs only by rounding, such as -20.0999999, fails the == test and prints
                    // as a number with its unit.
                    if (value == -20.1)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:
                case 257:
                    // Here the unused marker is exactly -0.1 rather than zero, so a value of 0
                    // prints as "0" followed by the unit.
                    if (value == -0.1)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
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
                    // These addresses have no special values: every value, zero and negatives
                    // included, prints as the number followed by itemUnit.
                    sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 265:
                    // 265 mixes fixed modes with step counts. Values 0, 2 and 3 map to fixed
                    // words, and any other value prints as the number followed by the 'step' text
                    // instead of itemUnit; for example, 5 gives "name changed : 5" plus that text,
                    // and so does 1.
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 2)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 3)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 266:
                    // Three-way choice: 0 gives unused, 1 gives the 'cooling' text, and every
                    // other value, including 2 or a negative number, gives the 'heating' text.
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 267:
                    // Same pattern as 265, but the fixed words sit at 6 and 7, so values 2 and 3
                    // print here as step counts rather than words.
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 268:
                    // The fixed words sit at 3 and 4. Unlike 265 and 267, every other nonzero
                    // value prints the 'step' text alone, without the number.
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                case 269:
                case 349:
                case 351:
                case 352:
                case 353:
                case 354:
                case 362:
                case 379:
                    // On/off flags: zero shows the unused text, and any nonzero value, not only 1,
                    // shows the used text.
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 325:
                case 326:
                case 327:
                case 328:
                    // Values 0 through 8 select one of nine labels written directly into the
                    // format string rather than fetched through Res2Str, so they do not follow the
                    // resource language. Any value above 8, a negative value or a fractional one
                    // such as 1.5 matches none of the tests and gets the final label.
                    if (value == 0)
                        sRet = string.Format("{0} 변경 : 냉방비례", itemName);
                    else if (value == 1)
                        sRet = string.Format("{0} 변경 : 난방비례", itemName);
                    else if (value == 2)
                        sRet = string.Format("{0} 변경 : 가습비례", itemName);
                    else if (value == 3)
                        sRet = string.Format("{0} 변경 : 온도비례", itemName);
                    else if (value == 4)
                        sRet = string.Format("{0} 변경 : 습도비례", itemName);
                    else if (value == 5)
                        sRet = string.Format("{0} 변경 : OA댐퍼", itemName);
                    else if (value == 6)
                        sRet = string.Format("{0} 변경 : EA댐퍼", itemName);
                    else if (value == 7)
                        sRet = string.Format("{0} 변경 : RA댐퍼", itemName);
                    else if (value == 8)
                        sRet = string.Format("{0} 변경 : SA댐퍼", itemName);
                    else
                        sRet = string.Format("{0} 변경 : 팬", itemName);
                    break;
                case 337:
                    // Two-way choice: 0 selects the 'wl' text and any other value selects the
                    // 'dehumi' text.
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 340:
                case 341:
                    // Fixed, non-localised labels: zero picks the first label and anything else
                    // picks the second.
                    if (value == 0)
                        sRet = string.Format("{0} 변경 : 순차", itemName);
                    else
                        sRet = string.Format("{0} 변경 : 적산", itemName);
                    break;
                case 360:
                case 361:
                    // For these two addresses the unused marker is exactly -1.1, and other values
                    // print with their unit.
                    if (value == -1.1)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 376:
                    if (value == 0)
                        sRet = string.Format("{0} 변경 : Y-D방식", itemName);
                    else
                        sRet = string.Format("{0} 변경 : Y-D방식", itemName);
                    break;
                case 380:
                case 381:
                    // Zero and nonzero choose between two fixed labels that differ only in their
                    // final word.
                    if (value == 0)
                        sRet = string.Format("{0} 변경 : ON시 ON", itemName);
                    else
                        sRet = string.Format("{0} 변경 : ON시 OFF", itemName);
                    break;
                case 390:
                    // 0 gives unused, 1 gives a fixed non-localised label, and any other value
                    // gives the localised 'temper' text.
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        sRet = string.Format("{0} 변경 : 시간", itemName);
                    else
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                case 400:
                case 402:
                    // These addresses share the exact -1.1 unused marker with 360 and 361.
                    if (value == -1.1)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return sRet;
        }

        /// <summary>
        /// Rebuilds items from the four alarm bytes at offsets 94, 93, 96 and 95, taken in that
        /// order, giving each set bit a key from 0 to 31. Bit 0 of byte 94 is key 0, bit 7 of byte
        /// 94 is key 7, bit 0 of byte 93 is key 8, and bit 7 of byte 95 is key 31. Returns the
        /// number of entries, or -1 when items is null; data must hold at least 97 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first matters because Dictionary.Add throws on a duplicate key. Without it,
            // alarms from an earlier call would either remain or make the next Add fail.
            items.Clear();
            ushort address = 94;
            if ((data[address] & 0x01) > 0) items.Add(0, "S/F 점검");
            if ((data[address] & 0x02) > 0) items.Add(1, "R/F 점검");
            if ((data[address] & 0x04) > 0) items.Add(2, Res2Str("lp_unstable"));
            if ((data[address] & 0x08) > 0) items.Add(3, "INT이상");
            if ((data[address] & 0x10) > 0) items.Add(4, "토출센서 이상");
            if ((data[address] & 0x20) > 0) items.Add(5, "AI2센서 이상");
            if ((data[address] & 0x40) > 0) items.Add(6, "차압1센서 이상");
            if ((data[address] & 0x80) > 0) items.Add(7, "차압2센서 이상");

            // Example: if byte 93 is 0x05, bits 0 and 2 are set, so keys 8 and 10 are added and
            // nothing else from this byte. Reordering these byte blocks would renumber every later
            // alarm key.
            address = 93;
            if ((data[address] & 0x01) > 0) items.Add(8, "온도센서 이상");
            if ((data[address] & 0x02) > 0) items.Add(9, "습도센서 이상");
            if ((data[address] & 0x04) > 0) items.Add(10, "콤프 이상");
            if ((data[address] & 0x08) > 0) items.Add(11, "토출고온경보");
            if ((data[address] & 0x10) > 0) items.Add(12, Res2Str("lp_alarm"));
            if ((data[address] & 0x20) > 0) items.Add(13, Res2Str("hp_alarm"));
            if ((data[address] & 0x40) > 0) items.Add(14, "난방기 이상");
            if ((data[address] & 0x80) > 0) items.Add(15, "가습기 이상");

            address = 96;
            if ((data[address] & 0x01) > 0) items.Add(16, "누수 이상");
            if ((data[address] & 0x02) > 0) items.Add(17, "수위봉센서 이상");
            if ((data[address] & 0x04) > 0) items.Add(18, "저수위 경보");
            if ((data[address] & 0x08) > 0) items.Add(19, Res2Str("alarm_low_temper"));
            if ((data[address] & 0x10) > 0) items.Add(20, Res2Str("alarm_high_temper"));
            if ((data[address] & 0x20) > 0) items.Add(21, "저습경보");
            if ((data[address] & 0x40) > 0) items.Add(22, "고습경보");
            if ((data[address] & 0x80) > 0) items.Add(23, "급수이상");

            address = 95;
            if ((data[address] & 0x01) > 0) items.Add(24, "차압1 이상");
            if ((data[address] & 0x02) > 0) items.Add(25, "차압2 이상");
            if ((data[address] & 0x04) > 0) items.Add(26, "감시1온도센서 이상");
            if ((data[address] & 0x08) > 0) items.Add(27, "감시1습도센서 이상");
            if ((data[address] & 0x10) > 0) items.Add(28, "감시2온도센서 이상");
            if ((data[address] & 0x20) > 0) items.Add(29, "감시2습도센서 이상");
            if ((data[address] & 0x40) > 0) items.Add(30, Res2Str("alarm_rp"));
            if ((data[address] & 0x80) > 0) items.Add(31, "믹스습도센서 이상");

            return items.Count();
        }

        /// <summary>
        /// The running state is bit 0 of byte 92 alone, and the other seven bits of that byte are
        /// ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[92] & 0x01) > 0)
                return true;
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // True whenever any of bytes 93–96 is nonzero. This matches exactly the cases in which
            // CheckWarningData adds at least one entry, because that method tests all eight bits
            // of the same four bytes.
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Adds one sample to each active trend slot in controller.loggingDataForStatus, slots 0 to
        /// 8. Each slot keeps max, min, a running sum and a count until SummaryTrendData reads and
        /// clears it. Raw values are scaled by 0.1, so 235 becomes 23.5. Each recent_data index
        /// used here is the matching trend address less 200: 13 pairs with 213, 20 with 220, and 33
        /// with 233.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = controller.recent_data[13] * 0.1;
            // The first sample of a period seeds max, min and sum with itself, so the extremes are
            // never compared against leftover or zero values. Later samples widen max and min and
            // add to sum.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // Count is incremented after the branch, so after the first sample it is 1 and the
            // next call takes the compare-and-add path.
            controller.loggingDataForStatus[0].count++;

            value = controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;

            // Slots 2 to 8 are gated by recent_data[149] and recent_data[151] to [154]. These
            // indices line up with addresses 349 and 351–354, which GetControllingString reports
            // as used or unused. When a gate is zero, the slot's count is reset, so the slot is
            // left out of the next summary and is reseeded by its next enabled sample.
            if (controller.recent_data[149] > 0)
            {
                // 토출온도
                value = controller.recent_data[20] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = value;
                    if (value < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum += value;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                // 미사용 Clear
                controller.loggingDataForStatus[2].count = 0;
            }

            if (controller.recent_data[151] > 0)
            {
                // 차압
                value = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = value;
                    controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = value;
                    if (value < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum += value;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                // 미사용 Clear
                controller.loggingDataForStatus[3].count = 0;
            }

            if (controller.recent_data[152] > 0)
            {
                // 차압2
                value = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = value;
                    controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = value;
                    if (value < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum += value;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                // 미사용 Clear
                controller.loggingDataForStatus[4].count = 0;
            }

            // The single gate recent_data[153] controls both slot 5 and slot 6, so those two
            // readings always start and stop together.
            if (controller.recent_data[153] > 0)
            {
                // 감시1온도
                value = controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = value;
                    controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = value;
                    if (value < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum += value;
                }
                controller.loggingDataForStatus[5].count++;
            }
            else
            {
                // 미사용 Clear
                controller.loggingDataForStatus[5].count = 0;
            }

            if (controller.recent_data[153] > 0)
            {
                // 감시1습도
                value = controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = value;
                    controller.loggingDataForStatus[6].min = value;
                    controller.loggingDataForStatus[6].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[6].max) controller.loggingDataForStatus[6].max = value;
                    if (value < controller.loggingDataForStatus[6].min) controller.loggingDataForStatus[6].min = value;
                    controller.loggingDataForStatus[6].sum += value;
                }
                controller.loggingDataForStatus[6].count++;
            }
            else
            {
                // 미사용 Clear
                controller.loggingDataForStatus[6].count = 0;
            }

            // recent_data[154] likewise governs both slot 7 and slot 8.
            if (controller.recent_data[154] > 0)
            {
                // 감시2온도
                value = controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = value;
                    controller.loggingDataForStatus[7].min = value;
                    controller.loggingDataForStatus[7].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[7].max) controller.loggingDataForStatus[7].max = value;
                    if (value < controller.loggingDataForStatus[7].min) controller.loggingDataForStatus[7].min = value;
                    controller.loggingDataForStatus[7].sum += value;
                }
                controller.loggingDataForStatus[7].count++;
            }
            else
            {
                // 미사용 Clear
                controller.loggingDataForStatus[7].count = 0;
            }
            if (controller.recent_data[154] > 0)
            {
                // 감시2습도
                value = controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = value;
                    controller.loggingDataForStatus[8].min = value;
                    controller.loggingDataForStatus[8].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[8].max) controller.loggingDataForStatus[8].max = value;
                    if (value < controller.loggingDataForStatus[8].min) controller.loggingDataForStatus[8].min = value;
                    controller.loggingDataForStatus[8].sum += value;
                }
                controller.loggingDataForStatus[8].count++;
            }
            else
            {
                // 미사용 Clear
                controller.loggingDataForStatus[8].count = 0;
            }
        }

        /// <summary>
        /// Turns the accumulated slots into one TrendLogItems record. Each slot with at least one
        /// sample adds its max, average and min, rounded to one decimal, under its trend address;
        /// empty or gated-off slots are skipped. Afterwards it clears the controller's logging
        /// buffer and restarts its first-logging time, so each call covers the samples since the
        /// previous call.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems trendInfo = new TrendLogItems(controller);

            // The count > 0 test guards the division below and keeps slots reset by
            // TrendDataLogging out of the result.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average is sum divided by count. For samples 23.5, 24.1 and 23.9 that is
                // 71.5 / 3 = 23.833, which rounds to 23.8. Math.Round uses round-half-to-even by
                // default, so an exact 23.25 becomes 23.2, not 23.3.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Slot 0 is reported under address 213. The slot-to-address pairs used here
                // (1→214, 2→220, 3→222, 4→223, 5→230 … 8→233) match the addresses TrendDataLogging
                // reads and the addresses the Excel and print methods look up.
                trendInfo.AddTrendItem(213, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                // 습도
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                trendInfo.AddTrendItem(214, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[2].count > 0)
            {
                // 토출온도
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                trendInfo.AddTrendItem(220, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                // 차압
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);
                trendInfo.AddTrendItem(222, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[4].count > 0)
            {
                // 차압2
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);
                trendInfo.AddTrendItem(223, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[5].count > 0)
            {
                // 감시1온도
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);
                trendInfo.AddTrendItem(230, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[6].count > 0)
            {
                // 감시1습도
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);
                trendInfo.AddTrendItem(231, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[7].count > 0)
            {
                // 감시2온도
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);
                trendInfo.AddTrendItem(232, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[8].count > 0)
            {
                // 감시2습도
                max = controller.loggingDataForStatus[8].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avg = Math.Round(avg, 1);
                trendInfo.AddTrendItem(233, max, avg, min, 0, false);
            }

            // The buffer is cleared only after every slot has been copied into trendInfo, so the
            // returned record does not depend on the controller's buffer afterwards.
            controller.ClearLoggingBuffer();

            // Resetting the start time marks the beginning of the next collection period.
            controller.first_data_logging_time = DateTime.Now;

            return trendInfo;
        }

        /// <summary>
        /// Writes one controller block: the frame first, then the record values, both anchored at
        /// datum. On success datum moves forward by 9, one per trend item, so the next controller's
        /// block starts just after this one. Any exception returns false and leaves datum
        /// unchanged, because the increment is the last step in the try.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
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
        /// Describes the nine export columns in the same order, and with the same addresses, as
        /// GetTrendDataItemAddress. horizontalWidth 10 is set only on the columns for 220 and for
        /// 230 to 233.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controller.Name, 
                new ExcelTrenditems[] {
                            new ExcelTrenditems(Res2Str("temper"), (ushort)213),
                            new ExcelTrenditems(Res2Str("humi"), (ushort)214),
                            new ExcelTrenditems(Res2Str("discharge_temper"), (ushort)220) { horizontalWidth = 10 },
                            new ExcelTrenditems("차압1", (ushort)222),
                            new ExcelTrenditems(Res2Str("dp2"), (ushort)223),
                            new ExcelTrenditems("감시1 온도", (ushort)230) { horizontalWidth = 10 },
                            new ExcelTrenditems("감시1 습도", (ushort)231) { horizontalWidth = 10 },
                            new ExcelTrenditems("감시2 온도", (ushort)232) { horizontalWidth = 10 },
                            new ExcelTrenditems("감시2 습도", (ushort)233) { horizontalWidth = 10 }
                });
            return trendGroup;
        }

        /// <summary>
        /// Draws the empty frame of one controller block. ExcelCellBase.GetAddress takes the row
        /// before the column, so datum works as a column index. The block spans columns datum to
        /// datum+8, row 4 holds the merged controller name, and rows 5–6 hold one merged label per
        /// item column. Rows 7 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT receive the records. With datum
        /// 3, the name cell covers row 4, columns 3 to 11.
        /// </summary>
        private void ExcelBaseLayoutForSCSLTHV100Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string cellAddress = string.Empty;

            // 공조기 Name Cell 병합 및 제목 생성
            row = datum + 8;
            // Despite its name, row here holds the block's last column, datum+8. The name is
            // merged across the whole width of the block on row 4.
            cellAddress = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // Vertical Data Item Name Set
            row = datum;
            // Each label merges rows 5 and 6 of a single column, and the variable row steps across
            // the columns datum, datum+1 and so on, one per trend item.
            cellAddress = ExcelCellBase.GetAddress(5, datum, 6, row);
            ws.Cells[cellAddress].Merge = true;
            // The first five labels alternate between fill colours excelCellColor3 and
            // excelCellColor4, while the four labels after them all use excelCellColor3.
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            row++;

            cellAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));
            row++;

            cellAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));
            row++;

            cellAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "차압1");
            row++;

            cellAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("dp2"));
            row++;

            // 감시1온도 
            cellAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "감시1온도");
            row++;

            // 감시1습도
            cellAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "감시1습도");
            row++;

            // 감시2온도
            cellAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "감시2온도");
            row++;

            // 감시2습도
            cellAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "감시2습도");

            // Border set
            row = datum + 8;
            // The outer border's four corners are given as single-cell addresses: row 4 and row
            // 6+DAILY_REPORT_TOTAL_RECORD_COUNT, each at columns datum and datum+8.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                                ExcelCellBase.GetAddress(4, (row)),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, (row)), ExcelBorderStyle.Thin);

            row = datum + 8;
            // Top and bottom lines on the label band, rows 5–6 across all nine columns, separate
            // the labels from the name row and the record rows.
            cellAddress = ExcelCellBase.GetAddress(5, datum, 6, row);
            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            // Each of these nine ranges is one whole column, from row 5 to the last record row.
            // Giving each a right border draws the vertical lines between item columns.
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Convert.ToChar yields the character whose code is datum+8, and passing it to
            // GetAddress converts it back to that same integer. Each range below therefore spans
            // row i+7 across columns datum to datum+8.
            char columnChar = Convert.ToChar(datum + 8);
            // The loop stops one short of the record count, so the last record row gets no dotted
            // bottom line and keeps the edge set by the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, columnChar);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record area of one block. For each trend address in column order, logs[i].avg
        /// goes to row i+7 of that item's column, for i from 0 to
        /// DAILY_REPORT_TOTAL_RECORD_COUNT-1. A missing address or a null array leaves its whole
        /// column blank, and an entry with bSet false leaves a single cell blank. An array shorter
        /// than the record count throws, and ExcelPrintData turns that into false.
        /// </summary>
        private void ExcelPrintDataForSCSLTHV100Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int row;
            string cellAddress = string.Empty;
            // row really holds the current column. It starts at datum and advances once per
            // address whether or not that address has data, which keeps every item's values under
            // its own label.
            row = datum;

            if (logValues.ContainsKey(213))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(213, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                // Example: with datum 3, record 0 of address 213 lands at row 7,
                                // column 3, and record 5 lands at row 12, column 3.
                                cellAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(214))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(214, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                // The column is datum+1 here because row was advanced once after
                                // the 213 block.
                                cellAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(220))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(220, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(222))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(222, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(223))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(223, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(230))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(230, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(231))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(231, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(232))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(232, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(233))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(233, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Fills items with the nine trend labels, where list index i pairs with
        /// GetTrendDataItemAddress(i). Returns 9, or -1 for a null list. The list is cleared first,
        /// so earlier contents cannot shift the indices.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();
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
        /// Maps a trend list index to its register address. Any index outside 0 to 8, including
        /// negatives, returns 65535 to mean no address.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 65535;

            if (index == 0) address = 213;
            else if (index == 1) address = 214;
            else if (index == 2) address = 220;
            else if (index == 3) address = 222;
            else if (index == 4) address = 223;
            else if (index == 5) address = 230;
            else if (index == 6) address = 231;
            else if (index == 7) address = 232;
            else if (index == 8) address = 233;

            return address;
        }

        /// <summary>
        /// Two requests make up one polling cycle, matching indices 0 and 1 of GetPollingData and
        /// the two stages of CheckRecvData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus read-holding-registers request (function 3) for slave id. Index
        /// 0 asks for 101 registers starting at 200, and index 1 asks for 103 registers starting at
        /// 301, so together they cover addresses 200 to 403 without a gap. Any other index returns
        /// null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort sAddress = 0;
            ushort sWords = 0;
            byte[] addrBytes = null;
            if (index == 0)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = 3;
                sAddress = 200;
                // On a little-endian host BitConverter puts the low byte at [0], so writing [1]
                // first sends the address high byte first: 200 goes out as 0x00, 0xC8.
                addrBytes = BitConverter.GetBytes(sAddress);
                packet[2] = addrBytes[1];
                packet[3] = addrBytes[0];
                sWords = 101;
                // The register count uses the same order: 101 is sent as 0x00, 0x65.
                addrBytes = BitConverter.GetBytes(sWords);
                packet[4] = addrBytes[1];
                packet[5] = addrBytes[0];
                // The CRC covers the first six bytes, and its two bytes are written in the same
                // [1]-then-[0] order as the fields above.
                sAddress = CRC.GetCRC16(packet, packet.Length - 2);
                addrBytes = BitConverter.GetBytes(sAddress);
                packet[6] = addrBytes[1];
                packet[7] = addrBytes[0];
                return packet;
            }
            else if (index == 1)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = 3;
                sAddress = 301;
                addrBytes = BitConverter.GetBytes(sAddress);
                packet[2] = addrBytes[1];
                packet[3] = addrBytes[0];
                sWords = 103;
                addrBytes = BitConverter.GetBytes(sWords);
                packet[4] = addrBytes[1];
                packet[5] = addrBytes[0];
                sAddress = CRC.GetCRC16(packet, packet.Length - 2);
                addrBytes = BitConverter.GetBytes(sAddress);
                packet[6] = addrBytes[1];
                packet[7] = addrBytes[0];
                return packet;
            }
            return null;
        }

        /// <summary>
        /// Assembles the two replies in the controller's buffer and returns true only once the
        /// second reply arrives with the expected size. A reply has 5 framing bytes (id, function,
        /// byte count and a two-byte CRC) plus two bytes per register, so 101 registers give 207
        /// bytes and 103 give 211. When nothing is buffered, the reply is treated as the first
        /// block; otherwise it is treated as the second. A wrong length at either stage clears the
        /// buffer, so the next cycle restarts from the first block.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // The first block is passed to BufferingData with offset 0 and length-2, the reply
                // length without its two CRC bytes.
                if (length == (101 * 2 + 5))
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == (103 * 2 + 5))
                {
                    // The second block is passed with offset 3 and length-3, skipping its three
                    // header bytes.
                    controller.BufferingData(packet, 3, length - 3);
                    // Only this branch returns true. A correctly sized first block still returns
                    // false because the data set is not yet complete.
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            return false;
        }

        public int GetPrintPageWidth()
        {
            // 450 is nine columns of width 50, one per trend item drawn by PrintLogData.
            return 450;
        }
        /// <summary>
        /// Draws one controller's section of a printed page. At top 70 is a 30-high name bar across
        /// the full page width, at 100 a row of nine item labels, and at 120 a row of 'measure'
        /// captions. The logged values run from 140 downward, one 50-wide column per trend address.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            // Label positions step by 50 from leftOffset, in the same order as the addresses
            // passed to PrintLogDataItem below.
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

            int save = topOffset;
            bool bIncrease = false;
                 
            // bIncrease is passed without ref, so it is still false after each call, and every
            // column advances leftOffset by 50. Columns therefore start at leftOffset, +50, …
            // +400, matching the labels above.
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, bIncrease, PageNo);
            leftOffset += bIncrease ? 100 : 50;
            bIncrease = false;
            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, bIncrease, PageNo);
            leftOffset += bIncrease ? 100 : 50;
            bIncrease = false;
            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, bIncrease, PageNo);
            leftOffset += bIncrease ? 100 : 50;
            bIncrease = false;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, bIncrease, PageNo);
            leftOffset += bIncrease ? 100 : 50;
            bIncrease = false;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, bIncrease, PageNo);
            leftOffset += bIncrease ? 100 : 50;
            bIncrease = false;
            PrintLogDataItem(g, 230, logValues, leftOffset, topOffset, bIncrease, PageNo);
            leftOffset += bIncrease ? 100 : 50;
            bIncrease = false;
            PrintLogDataItem(g, 231, logValues, leftOffset, topOffset, bIncrease, PageNo);
            leftOffset += bIncrease ? 100 : 50;
            bIncrease = false;
            PrintLogDataItem(g, 232, logValues, leftOffset, topOffset, bIncrease);
            leftOffset += bIncrease ? 100 : 50;
            bIncrease = false;
            PrintLogDataItem(g, 233, logValues, leftOffset, topOffset, bIncrease);
        }

        
        /// <summary>
        /// Creates the detail view for this controller and initialises its UI before returning it,
        /// so callers receive a view that is ready to show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            DetailView.BaseDetailView detailView = new DetailView.DV_SCSteplessTHV100(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }


        /// <summary>
        /// Creates the list entry with four label and placeholder pairs. UpdateUIForControllerItem
        /// later fills the values in this order: addresses 213/214, then 230/231, then 232/233,
        /// then 220.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name
                , "온/습도", "-"
                , "감시1 온/습도", "-"
                , "감시2 온/습도", "-"
                , Res2Str("discharge_temper"), "-"
                , 4
                , false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // A missing reply only resets the item's displayed data; the controller argument is
            // not used.
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Reads seven signed 16-bit values from the packet, at positions supplied by
        /// CalAddress.mGetConverterAddressPos for each address. Each is scaled by 0.1 and formatted
        /// with one decimal into the four value fields created by GetControllerItem.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] srcData = new byte[2];
            short itemValue1;
            short itemValue2;
            int pos = 0;
            string hex = string.Empty;

            pos = CalAddress.mGetConverterAddressPos(213);
            // Swapping the two bytes makes BitConverter, on a little-endian host, read the
            // register high byte first as a signed value. Bytes 0x00 0xEB give 235, shown as 23.5,
            // and bytes 0xFF 0x9C give -100, shown as -10.0.
            srcData[0] = packet[pos + 1];
            srcData[1] = packet[pos];
            itemValue1 = BitConverter.ToInt16(srcData, 0);

            pos = CalAddress.mGetConverterAddressPos(214);
            srcData[0] = packet[pos + 1];
            srcData[1] = packet[pos];
            itemValue2 = BitConverter.ToInt16(srcData, 0);
            // Both values share one field, formatted as temperature, slash, humidity: raw 235 and
            // 450 give "23.5℃ / 45.0%".
            item.Value1Current = string.Format("{0:F1}℃ / {1:F1}%", itemValue1 * 0.1, itemValue2 * 0.1);

            pos = CalAddress.mGetConverterAddressPos(230);
            srcData[0] = packet[pos + 1];
            srcData[1] = packet[pos];
            itemValue1 = BitConverter.ToInt16(srcData, 0);

            pos = CalAddress.mGetConverterAddressPos(231);
            srcData[0] = packet[pos + 1];
            srcData[1] = packet[pos];
            itemValue2 = BitConverter.ToInt16(srcData, 0);
            item.Value2Current = string.Format("{0:F1}℃ / {1:F1}%", itemValue1 * 0.1, itemValue2 * 0.1);

            pos = CalAddress.mGetConverterAddressPos(232);
            srcData[0] = packet[pos + 1];
            srcData[1] = packet[pos];
            itemValue1 = BitConverter.ToInt16(srcData, 0);

            pos = CalAddress.mGetConverterAddressPos(233);
            srcData[0] = packet[pos + 1];
            srcData[1] = packet[pos];
            itemValue2 = BitConverter.ToInt16(srcData, 0);
            item.Value3Current = string.Format("{0:F1}℃ / {1:F1}%", itemValue1 * 0.1, itemValue2 * 0.1);

            pos = CalAddress.mGetConverterAddressPos(220);
            srcData[0] = packet[pos + 1];
            srcData[1] = packet[pos];
            itemValue1 = BitConverter.ToInt16(srcData, 0);
            // The fourth field holds only the address 220 value, with a single unit.
            item.Value4Current = string.Format("{0:F1}℃", itemValue1 * 0.1);

            // The run and warning flags are copied from the controller rather than decoded from
            // this packet, and the item is marked connected because a packet was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are delegated to FPP_SCDDC470SLTH100001.Instance, which receives
            // the same panel, controller and packet.
            XProtocol.FPPProcess.FPP_SCDDC470SLTH100001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop both go through XProtocolManager.ChangeBit with address 244 and bit
            // argument 1. bRun supplies the bit state, and the "Run" and "Stop" strings are passed
            // along with it.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
        }
    }
}
