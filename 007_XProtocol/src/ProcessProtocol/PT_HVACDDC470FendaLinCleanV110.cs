/*
 * Handles one controller model behind IProcessProtocolData, through a single shared object that
 * Instance() creates on first use. Polling uses two Modbus RTU read requests, for registers
 * 200–299 and 300–398, and CheckRecvData joins their replies in the controller's buffer. The
 * status checks, the list-item update and the alarm decoding then read register bytes through
 * Util.CalAddress. TrendDataLogging adds each sample to per-slot min/max/sum/count figures in
 * controller.loggingDataForStatus, and SummaryTrendData turns them into trend items and then
 * clears them, so each summary covers the samples taken since the one before. The same ten trend
 * addresses (213, 214, 222, 223, 230–235) appear in the same order in GetTrendDataItems,
 * GetTrendDataItemAddress, ExcelExportTemplate, the Excel block and the printed page, so a change
 * to one needs the same change in all of them.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// The members shown keep no per-controller data: each method reads and writes only the
    /// Common.Controller, packet or sheet passed in. Res2Str, the Excel and drawing helpers, the
    /// colours and fonts, and the DAILY_REPORT_* constants all come from BaseProcessProtocolData.
    /// </summary>
    class PT_HVACDDC470FendaLinCleanV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread which skips the lock in Instance() still sees a fully
        /// built object once another thread has stored it.
        /// </summary>
        private static volatile PT_HVACDDC470FendaLinCleanV110 _instance = null;
        /// <summary>
        /// Used only by Instance(), so that only one thread at a time runs the first creation.
        /// </summary>
        private static object syncRoot = new Object();

        public static PT_HVACDDC470FendaLinCleanV110 Instance()
        {
            // The outer null test lets every call after the first return without taking the lock.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The test is repeated inside the lock because a second thread may have seen
                    // null at the outer test while the first thread was still creating the object.
                    // Without this check both threads would create an instance.
                    if (_instance == null)
                        _instance = new PT_HVACDDC470FendaLinCleanV110();
                }
            }

            return _instance;
        }
        #region IPRocessProtocolData

        /// <summary>
        /// Builds the log text for a write of value to register address. The text is itemName, the
        /// Res2Str text for "changed", then either a label or the value with a unit. The switch on
        /// address decides which form is used. An address that is not listed, or a code a case does
        /// not handle, leaves msg as string.Empty. Only register 376 reads anything from
        /// controller.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string msg = string.Empty;

            // Every test below compares the double value for exact equality. A code matches only
            // when the caller passes exactly that number, for example 5 and not 5.0000001.
            switch (address)
            {
                #region unsigned value
                // For these registers 0 means the setting is off. 0 prints the "unused" text, and
                // any other value prints the number followed by itemUnit, so 12 with unit "%"
                // gives "<name> <changed> : 12%".
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 258:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 307:
                case 308:
                case 309:
                case 375:
                case 396:
                case 397:
                case 398:
                    if (value == 0.0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion

                #region signed value
                // For 254 and 255, 0 is printed as an ordinary value. Only exactly -20.1 gives the
                // "unused" text, and any other value, including -20.0, is printed with its unit.
                case 254:
                case 255:
                    if (value == -20.1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern with the value -0.1 for 256 and 257: -0.1 prints "unused", while
                // 0.0 prints as 0 followed by the unit.
                case 256:
                case 257:
                    if (value == -0.1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion

                // These registers have no special value: every value, including 0, is printed with
                // itemUnit.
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
                case 360:
                case 361:
                case 365:
                case 366:
                case 367:
                case 368:
                case 371:
                case 372:
                case 374:
                case 377:
                case 378:
                case 379:
                case 380:
                case 381:
                case 382:
                case 383:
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
                    msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Mode codes for 265: 0 is unused, 5 and 6 give the direct_prop and inverse_prop
                // texts, and any other value is shown as a step count. For example, 3 gives
                // "<name> <changed> : 3<step>".
                case 265:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // 266 prints one of two fixed Korean labels that are not passed through Res2Str.
                // Value 1 gives the first label, and any other non-zero value, such as 2 or 7,
                // gives the second.
                case 266:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        msg = string.Format("{0} 변경 : 냉방제습", itemName);
                    else
                        msg = string.Format("{0} 변경 : 난방제습", itemName);
                    break;
                // 267 follows the same pattern as 265 with the codes moved up by one: 6 gives
                // direct_prop, 7 gives inverse_prop, and other non-zero values are printed as a
                // step count.
                case 267:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // 268 uses 3 and 4 for the two proportional modes. Any other non-zero value prints
                // only the step text, without the number, unlike 265 and 267.
                case 268:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                // 325 to 328 pick a named quantity or air point by code. Codes 0 to 4 use Res2Str
                // texts, codes 5 to 8 print OA, EA, RA and SA as literals, and code 9 uses fixed
                // text. A code outside 0 to 9 leaves msg empty.
                case 325:
                case 326:
                case 327:
                case 328:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        msg = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        msg = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        msg = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        msg = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9)
                        msg = string.Format("{0} 변경 : FAN", itemName);
                    break;
                // 337 has two states: 0 gives the wl text, and every other value gives the dehumi
                // text.
                case 337:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                // 339 to 341 choose between two fixed Korean labels that are not passed through
                // Res2Str: one for 0 and the other for any non-zero value.
                case 339:
                case 340:
                case 341:
                    if (value == 0)
                        msg = string.Format("{0} 변경 : 순차교번", itemName);
                    else
                        msg = string.Format("{0} 변경 : 적산교번", itemName);
                    break;
                // On/off registers: 0 is unused and any non-zero value is used.
                // UpdateUIForControllerItem also reads 353, 354 and 355 to decide whether the
                // item's second, third and fourth values are shown.
                case 269:
                case 353:
                case 354:
                case 355:
                case 362:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // 373 selects the sensor source. 0 prints the literal STH-CR5N and anything else
                // prints AI. UpdateUIForControllerItem reads the same register to choose between
                // registers 213/214 and 220/221.
                case 373:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "STH-CR5N");
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI");
                    break;
                // The code table for 376 depends on controller.recent_data[66]. With 1, codes 1–4
                // are steps and 5 and 6 are the proportional modes. With 2, codes 1–5 are steps
                // and 6 and 7 are the proportional modes. The range tests also accept fractions,
                // so 2.5 prints as 2.5 steps. Any other value of recent_data[66], or a code
                // outside the table, returns an empty string.
                case 376:
                    if (controller.recent_data[66] == 1)
                    {
                        if (value == 0)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value > 0 && value < 5)
                            msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        else if (value == 5)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else if (controller.recent_data[66] == 2)
                    {
                        if (value == 0)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value > 0 && value < 6)
                            msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        else if (value == 6)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
                // 384 selects normal, cleaning or dry mode with 0, 1 and 2. Any other value gives
                // an empty message.
                case 384:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_mode"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cleaning_mode"));
                    else if (value == 2)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dry_mode"));
                    break;
                case 385: //RUN/STOP
                    // Only 0 and 1 are recognised here; any other value leaves the message empty.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;
                // Addresses that are not listed, including the status registers 244 to 247 read by
                // the check methods, end here with an empty message.
                default:
                    break;
            }

            return msg;
        }

        /// <summary>
        /// 상태정보를 확인한다
        /// </summary>
        /// <param name="controller">확인할 컨트롤러</param>
        /// <param name="data">컨트롤러에서 폴링한 데이터</param>
        /// <param name="items">확인한 결과를 받을 리스트</param>
        /// <returns>경고 항목 개수 / -1 - items 없음</returns>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // The dictionary is cleared first, so results never mix with an earlier poll. This
            // also stops the fixed keys below from clashing with old entries, since Dictionary.Add
            // throws on a duplicate key.
            items.Clear();

            // Byte position of register 245 in data. Its two bytes are tested one at a time, the
            // byte at index+1 first. data must also reach register 246's two bytes, or the
            // indexing below throws.
            int index = Util.CalAddress.mGetConverterAddressPos(245);

            // Each set bit adds one entry under a fixed key, so a key names the same alarm
            // whatever else is active. Example: 0x03 at index+1 and 0x41 at index add keys 0, 1, 6
            // and 10, and the method returns 4. Bits 0x04 and 0x08 of this byte and 0x10 and 0x20
            // of the byte at index are not reported.
            if ((data[index + 1] & 0x01) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[index + 1] & 0x02) > 0) items.Add(1, Res2Str("ra_fan"));
            if ((data[index + 1] & 0x10) > 0) items.Add(2, Res2Str("ai1_sensor"));
            if ((data[index + 1] & 0x20) > 0) items.Add(3, Res2Str("ai2_sensor"));
            if ((data[index + 1] & 0x40) > 0) items.Add(4, Res2Str("ai3_sensor"));
            if ((data[index + 1] & 0x80) > 0) items.Add(5, Res2Str("ai4_sensor"));

            // Keys 6 to 11 come from the byte at index. Mask 0x40 gives key 10 and 0x80 gives key
            // 11.
            if ((data[index] & 0x01) > 0) items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[index] & 0x02) > 0) items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[index] & 0x04) > 0) items.Add(8, Res2Str("comp1_alarm"));
            if ((data[index] & 0x08) > 0) items.Add(9, Res2Str("comp2_alarm"));
            if ((data[index] & 0x40) > 0) items.Add(10, Res2Str("heater_alarm"));
            if ((data[index] & 0x80) > 0) items.Add(11, Res2Str("humidifier_alarm"));

            // Register 246 uses all sixteen of its bits, for keys 12 to 27. Keys 13, 21, 26 and 27
            // carry fixed Korean text instead of Res2Str output.
            index = Util.CalAddress.mGetConverterAddressPos(246);

            if ((data[index + 1] & 0x01) > 0) items.Add(12, Res2Str("wl"));
            if ((data[index + 1] & 0x02) > 0) items.Add(13, "수위봉결선 점검");
            if ((data[index + 1] & 0x04) > 0) items.Add(14, Res2Str("low_water_level"));
            if ((data[index + 1] & 0x08) > 0) items.Add(15, Res2Str("alarm_low_temper"));
            if ((data[index + 1] & 0x10) > 0) items.Add(16, Res2Str("alarm_high_temper"));
            if ((data[index + 1] & 0x20) > 0) items.Add(17, Res2Str("low_humi_alarm"));
            if ((data[index + 1] & 0x40) > 0) items.Add(18, Res2Str("high_humi_alarm"));
            if ((data[index + 1] & 0x80) > 0) items.Add(19, Res2Str("water_supply_alarm"));

            if ((data[index] & 0x01) > 0) items.Add(20, Res2Str("dp_alarm"));
            if ((data[index] & 0x02) > 0) items.Add(21, "콤프5 점검");
            if ((data[index] & 0x04) > 0) items.Add(22, Res2Str("oa_temper_sensor_alarm"));
            if ((data[index] & 0x08) > 0) items.Add(23, Res2Str("oa_humi_sensor_alarm"));
            if ((data[index] & 0x10) > 0) items.Add(24, Res2Str("ea_temper_sensor_alarm"));
            if ((data[index] & 0x20) > 0) items.Add(25, Res2Str("ea_humi_sensor_alarm"));
            if ((data[index] & 0x40) > 0) items.Add(26, "믹스온도센서점검");
            if ((data[index] & 0x80) > 0) items.Add(27, "믹스습도센서점검");

            // The count runs from 0 to 28, one entry for each mapped bit that is set.
            return items.Count();
        }

        /// <summary>
        /// The running state is bit 0x01 of the byte at index+1 of register 244, the register that
        /// RunControl passes to ChangeBit. All other bits of 244 are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int index = Util.CalAddress.mGetConverterAddressPos(244);
            if ((data[index + 1] & 0x01) > 0)
            {
                return true;
            }

            return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // The test starts at register 245's byte position and covers four bytes.
            int index = Util.CalAddress.mGetConverterAddressPos(245);
            // Whole bytes are tested, so bits that CheckWarningData does not list (for example
            // 0x04 at index+1) also count. This method can therefore return true while
            // CheckWarningData returns 0.
            if (data[index] > 0x00 || data[index + 1] > 0x00 || data[index + 2] > 0x00 || data[index + 3] > 0x00)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the controller's latest values to the running figures in
        /// controller.loggingDataForStatus, once per call. Each recent_data value is a raw count
        /// multiplied by 0.1, so 235 becomes 23.5. A slot with count 0 takes the sample as its max,
        /// min and sum. Otherwise max and min are widened and the sample is added to sum. Slots 2
        /// and 3 are never written here.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double d;

            // Slots 0 and 1 always receive a temperature/humidity pair: recent_data[13]/[14] when
            // recent_data[173] is 0, otherwise [20]/[21]. These indices equal register numbers
            // used elsewhere in this class minus 200 (13 and 213, 173 and 373).
            // UpdateUIForControllerItem makes the same choice from register 373.
            if (controller.recent_data[173 /*0x00ad, ra_ea_mix_mode*/] == (0x00))
            {
                d = controller.recent_data[13 /*addr_ra_temper*/] * 0.1;
                // Worked example: samples 23.5, 24.0 and 22.9 give max 24.0, min 22.9, sum 70.4
                // and count 3. SummaryTrendData turns that into an average of 70.4 / 3 = 23.47,
                // rounded to 23.5.
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = d;
                    controller.loggingDataForStatus[0].min = d;
                    controller.loggingDataForStatus[0].sum = d;
                }
                else
                {
                    if (d > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = d;
                    if (d < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = d;
                    controller.loggingDataForStatus[0].sum += d;
                }
                // count goes up for every sample, including the first one that set max, min and
                // sum, so sum / count is the mean.
                controller.loggingDataForStatus[0].count += 1;

                d = controller.recent_data[14 /*addr_ra_humi*/] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = d;
                    controller.loggingDataForStatus[1].min = d;
                    controller.loggingDataForStatus[1].sum = d;
                }
                else
                {
                    if (d > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = d;
                    if (d < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = d;
                    controller.loggingDataForStatus[1].sum += d;
                }
                controller.loggingDataForStatus[1].count += 1;
            }
            else
            {
                // With the other source selected, the same slots 0 and 1 are used, so the summary
                // does not show which pair was sampled.
                d = controller.recent_data[20 /*addr_ea_temper*/] * 0.1;
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = d;
                    controller.loggingDataForStatus[0].min = d;
                    controller.loggingDataForStatus[0].sum = d;
                }
                else
                {
                    if (d > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = d;
                    if (d < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = d;
                    controller.loggingDataForStatus[0].sum += d;
                }
                controller.loggingDataForStatus[0].count += 1;

                d = controller.recent_data[21 /*addr_ea_humi*/] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = d;
                    controller.loggingDataForStatus[1].min = d;
                    controller.loggingDataForStatus[1].sum = d;
                }
                else
                {
                    if (d > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = d;
                    if (d < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = d;
                    controller.loggingDataForStatus[1].sum += d;
                }
                controller.loggingDataForStatus[1].count += 1;
            }

            // Slots 4 to 11 are optional. Each one is fed only while its flag in recent_data (151
            // to 155) is non-zero. Some flags cover two slots: 153 covers slots 6 and 7, 154
            // covers 8 and 9, and 155 covers 10 and 11.
            if (controller.recent_data[151 /*0x97, addr_ai_temper1_mart*/] > (0x00))
            {
                d = controller.recent_data[22 /*addr_ai1_temper*/] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = d;
                    controller.loggingDataForStatus[4].min = d;
                    controller.loggingDataForStatus[4].sum = d;
                }
                else
                {
                    if (d > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = d;
                    if (d < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = d;
                    controller.loggingDataForStatus[4].sum += d;
                }
                controller.loggingDataForStatus[4].count += 1;
            }
            else
            {
                // Turning a slot off resets only count, not max, min or sum. A zero count makes
                // the next sample set all three again and makes SummaryTrendData skip the slot, so
                // the old figures are never read.
                controller.loggingDataForStatus[4].count = 0;
            }

            if (controller.recent_data[152 /*0x98, addr_ai_temper2_mart*/] > (0x00))
            {
                d = controller.recent_data[23 /*addr_ai2_temper*/] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = d;
                    controller.loggingDataForStatus[5].min = d;
                    controller.loggingDataForStatus[5].sum = d;
                }
                else
                {
                    if (d > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = d;
                    if (d < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = d;
                    controller.loggingDataForStatus[5].sum += d;
                }
                controller.loggingDataForStatus[5].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }

            if (controller.recent_data[153 /*0x99, addr_oa_temp_mart*/] > (0x00))
            {
                d = controller.recent_data[30 /*addr_oa_temper*/] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = d;
                    controller.loggingDataForStatus[6].min = d;
                    controller.loggingDataForStatus[6].sum = d;
                }
                else
                {
                    if (d > controller.loggingDataForStatus[6].max) controller.loggingDataForStatus[6].max = d;
                    if (d < controller.loggingDataForStatus[6].min) controller.loggingDataForStatus[6].min = d;
                    controller.loggingDataForStatus[6].sum += d;
                }
                controller.loggingDataForStatus[6].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }

            // Uses the same flag, 153, as the outside temperature above, so slots 6 and 7 are
            // always fed or reset together.
            if (controller.recent_data[153 /*0x99, addr_oa_temp_mart*/] > (0x00))
            {
                d = controller.recent_data[31 /*addr_oa_humi*/] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = d;
                    controller.loggingDataForStatus[7].min = d;
                    controller.loggingDataForStatus[7].sum = d;
                }
                else
                {
                    if (d > controller.loggingDataForStatus[7].max) controller.loggingDataForStatus[7].max = d;
                    if (d < controller.loggingDataForStatus[7].min) controller.loggingDataForStatus[7].min = d;
                    controller.loggingDataForStatus[7].sum += d;
                }
                controller.loggingDataForStatus[7].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }

            if (controller.recent_data[154 /*0x9a, addr_ea_temp_mart*/] > (0x00))
            {
                d = controller.recent_data[32 /*addr_ea_temper*/] * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = d;
                    controller.loggingDataForStatus[8].min = d;
                    controller.loggingDataForStatus[8].sum = d;
                }
                else
                {
                    if (d > controller.loggingDataForStatus[8].max) controller.loggingDataForStatus[8].max = d;
                    if (d < controller.loggingDataForStatus[8].min) controller.loggingDataForStatus[8].min = d;
                    controller.loggingDataForStatus[8].sum += d;
                }
                controller.loggingDataForStatus[8].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[8].count = 0;
            }

            if (controller.recent_data[154 /*0x9a, addr_ea_temp_mart*/] > (0x00))
            {
                d = controller.recent_data[33 /*addr_ea_humi*/] * 0.1;
                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = d;
                    controller.loggingDataForStatus[9].min = d;
                    controller.loggingDataForStatus[9].sum = d;
                }
                else
                {
                    if (d > controller.loggingDataForStatus[9].max) controller.loggingDataForStatus[9].max = d;
                    if (d < controller.loggingDataForStatus[9].min) controller.loggingDataForStatus[9].min = d;
                    controller.loggingDataForStatus[9].sum += d;
                }
                controller.loggingDataForStatus[9].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[9].count = 0;
            }

            if (controller.recent_data[155 /*0x9b, addr_mix_temp_mart*/] > (0x00))
            {
                d = controller.recent_data[34 /*addr_mix_temper*/] * 0.1;
                if (controller.loggingDataForStatus[10].count == 0)
                {
                    controller.loggingDataForStatus[10].max = d;
                    controller.loggingDataForStatus[10].min = d;
                    controller.loggingDataForStatus[10].sum = d;
                }
                else
                {
                    if (d > controller.loggingDataForStatus[10].max) controller.loggingDataForStatus[10].max = d;
                    if (d < controller.loggingDataForStatus[10].min) controller.loggingDataForStatus[10].min = d;
                    controller.loggingDataForStatus[10].sum += d;
                }
                controller.loggingDataForStatus[10].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[10].count = 0;
            }

            if (controller.recent_data[155 /*0x9b, addr_mix_temp_mart*/] > (0x00))
            {
                d = controller.recent_data[35 /*addr_mix_humi*/] * 0.1;
                if (controller.loggingDataForStatus[11].count == 0)
                {
                    controller.loggingDataForStatus[11].max = d;
                    controller.loggingDataForStatus[11].min = d;
                    controller.loggingDataForStatus[11].sum = d;
                }
                else
                {
                    if (d > controller.loggingDataForStatus[11].max) controller.loggingDataForStatus[11].max = d;
                    if (d < controller.loggingDataForStatus[11].min) controller.loggingDataForStatus[11].min = d;
                    controller.loggingDataForStatus[11].sum += d;
                }
                controller.loggingDataForStatus[11].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[11].count = 0;
            }
        }

        /// <summary>
        /// Turns each slot that has at least one sample into a trend item. max, min and the mean
        /// sum / count are each rounded to one decimal with Math.Round and passed to AddTrendItem
        /// under the slot's register address. The count &gt; 0 test also keeps the division from
        /// running on zero. Afterwards the logging buffer is cleared and the start time reset, so
        /// each call covers only the samples taken since the previous call.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;
            // Slots with no samples add no entry, so the returned collection can have no items at
            // all.
            Common.TrendLogItems items = new Common.TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > (0x00))
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Only the temperature and humidity items pass a guide value and true. The guide
                // value is the setpoint, recent_data[59] or [60] multiplied by 0.1. These slots
                // are always filed under 213 and 214, whichever sensor pair TrendDataLogging read.
                items.AddTrendItem(213/*0x00d5, addr_ra_temper*/, max, avg, min, controller.recent_data[59 /*addr_ra_temper_diff*/] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > (0x00))
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(214/*0x00d6, addr_ra_humi*/, max, avg, min, controller.recent_data[60 /*addr_ra_humi_diff*/] * 0.1, true);
            }
            // Slots 4 to 11 are filed under 222, 223 and 230 to 235, with 0 and false in place of
            // a setpoint. These are the addresses GetTrendDataItemAddress returns for indices 2 to
            // 9.
            if (controller.loggingDataForStatus[4].count > (0x00))
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(222/*0x00de, addr_ai1_temper*/, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[5].count > (0x00))
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(223/*0x00df, addr_ai2_temper*/, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[6].count > (0x00))
            {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(230/*0x00e6, addr_oa_temper*/, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[7].count > (0x00))
            {
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(231/*0x00e7, addr_oa_humi*/, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[8].count > (0x00))
            {
                max = controller.loggingDataForStatus[8].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(232/*0x00e8, addr_ea_temper*/, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[9].count > (0x00))
            {
                max = controller.loggingDataForStatus[9].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[9].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(233/*0x00e9, addr_ea_humi*/, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[10].count > (0x00))
            {
                max = controller.loggingDataForStatus[10].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[10].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[10].sum / controller.loggingDataForStatus[10].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(234/*0x00ea, addr_mix_temper*/, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[11].count > (0x00))
            {
                max = controller.loggingDataForStatus[11].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[11].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[11].sum / controller.loggingDataForStatus[11].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(235/*0x00eb, addr_mix_humi*/, max, avg, min, 0, false);
            }

            // ClearLoggingBuffer is called only after every slot has been read above.
            controller.ClearLoggingBuffer();
            // The logging start time is set to local DateTime.Now at the same moment the buffer is
            // cleared.
            controller.first_data_logging_time = System.DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes one controller's 12-column block starting at column datum. On success it moves
        /// datum on by 12, so the next controller's block starts to its right. Any exception from
        /// the layout or the data writing is caught and reported as false. In that case datum does
        /// not move, and any cells already written stay on the sheet.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                // 12 is the block width that ExcelBaseLayout builds, columns datum to datum+11.
                datum += 12;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the same ten series as GetTrendDataItems for the Excel export. Temperature and
        /// humidity each have a setting series and a measured series on one address, with the
        /// boolean true for the setting series. The eight single series get horizontalWidth 10.
        /// 0x00d5 and 0x00d6 are 213 and 214, 0x00de and 0x00df are 222 and 223, and 0x00e6 to
        /// 0x00eb are 230 to 235.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string name = controller.Name;
            // The order of these entries is the column order that ExcelBaseLayout and
            // ExcelPrintData use for the sheet.
            Common.ExcelDraw.ExcelTrenditems[] items = new Common.ExcelDraw.ExcelTrenditems[]
            {
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[] {
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)0x00d5, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)0x00d5, false),
                }),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem[] {
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)0x00d6, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)0x00d6, false),
                }),
                new Common.ExcelDraw.ExcelTrenditems("AI3 입력", 0x00de){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems("AI4 입력", 0x00df){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 0x00e6){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 0x00e7){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 0x00e8){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 0x00e9){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 0x00ea){horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 0x00eb){horizontalWidth = 10}
            };

            return new Common.ExcelDraw.ExcelTrendGroup(name, items);
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Draws the fixed header, column widths and borders of one controller block. EPPlus
        /// GetAddress takes the row first and the column second, so datum is a column number, and
        /// the local named row mostly holds a column. Row 4 holds the controller name merged over
        /// columns datum to datum+11, row 5 the series names, row 6 the setting/measure captions,
        /// and rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT the records that ExcelPrintData fills.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row, column;
            string addr = string.Empty;

            // datum + 11 is the last column of the block, so the merged name cell spans all twelve
            // columns in row 4.
            row = datum + 11;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // The temperature title is merged over columns datum and datum+1, the two columns that
            // hold its setting and measured values.
            row = datum;
            row++;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Humidity uses columns datum+2 and datum+3: row ends at datum+3 and the range starts
            // at row - 1.
            row = datum + 1;
            row++;
            row++;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, row - 1, 5, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // From here each series has a single column, datum+4 to datum+11. Its title is merged
            // down rows 5 and 6 because it has no setting/measure caption. With datum 2, the AI3
            // title is in column 6 and mix humidity in column 13.
            row++;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI3 입력");

            row++;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI4 입력");

            row++;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            row++;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            row++;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            row++;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            row++;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            row++;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            // Row 6 captions for the four setting/measure columns, datum to datum+3.
            // ws.Column(row) sets the width of column row to 6.63, because row is used as a column
            // index here.
            row = datum;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // Thin outline from row 4 down to the last record row, across columns datum to
            // datum+11. The four corner addresses are passed to the base helper SetBorderAround.
            row = datum + 11;
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                                OfficeOpenXml.ExcelCellBase.GetAddress(4, row),
                                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                                ExcelBorderStyle.Thin);

            // Thin top and bottom borders on every cell of row 5 across the block.
            row = datum + 11;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Thin line under the row 6 captions, just above the first record row.
            row = datum; row += 11;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Dotted line between the temperature setting column and its measured column, from row
            // 6 down to the last record row.
            column = datum + 1;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[addr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            column = datum + 2;
            // C# evaluates arguments left to right, so the second argument reads column as datum+2
            // before ++column makes it datum+3. This range is therefore columns datum+2 to
            // datum+3. Each later += 2 lands on datum+5, +7, +9 and +11, whose thin left and right
            // borders separate the single columns.
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++column);
            ws.Cells[addr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            column += 2;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[addr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            column += 2;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[addr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            column += 2;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[addr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            column += 2;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[addr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum; row += 11;
            // Dotted line under each record row except the last, whose bottom edge is already part
            // of the thin outline. The loop runs DAILY_REPORT_TOTAL_RECORD_COUNT - 1 times.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows below the header from logValues, with record index written to row
        /// 7 + index. Temperature and humidity write guide to the setting column and avg to the
        /// measured column, and the other series write only avg. A series missing from logValues,
        /// or an entry whose bSet is false, leaves its cells empty. Each array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries, or the loop runs past its end.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string addr = string.Empty;

            // row holds a column index here: column datum takes the temperature setting values and
            // column datum + 1 the measured values.
            row = datum; row++;
            Common.LogValue[] values = null;
            if (logValues.ContainsKey(213 /*0x00d5, addr_ra_temper*/))
            {
                values = null;
                if (logValues.TryGetValue(213 /*0x00d5, addr_ra_temper*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (values[index].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + index, datum);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[index].guide);
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + index, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[index].avg);
                            }
                        }
                    }
                }
            }

            // Moves both columns on by two for humidity. datum is a by-value parameter, so the
            // caller's value does not change.
            datum += 2;
            row = datum + 1;
            if (logValues.ContainsKey(214 /*0x00d6, addr_ra_humi*/))
            {
                values = null;
                if (logValues.TryGetValue(214 /*0x00d6, addr_ra_humi*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (values[index].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + index, datum);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[index].guide);
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + index, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[index].avg);
                            }
                        }
                    }
                }
            }

            // Each following series takes the next single column, datum+4 for 222 through datum+11
            // for 235, in the same order as the titles in ExcelBaseLayout.
            row++;
            if (logValues.ContainsKey(222 /*0x00de, addr_ai1_temper*/))
            {
                values = null;
                if (logValues.TryGetValue(222 /*0x00de, addr_ai1_temper*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (values[index].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + index, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[index].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(223 /*0x00df, addr_ai2_temper*/))
            {
                values = null;
                if (logValues.TryGetValue(223 /*0x00df, addr_ai2_temper*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (values[index].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + index, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[index].avg);
                            }
                        }
                    }
                }
            }
            
            row++;
            if (logValues.ContainsKey(230 /*0x00e6, addr_oa_temper*/))
            {
                values = null;
                if (logValues.TryGetValue(230 /*0x00e6, addr_oa_temper*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (values[index].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + index, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[index].avg);
                            }
                        }
                    }
                }
            }
            
            row++;
            if (logValues.ContainsKey(231 /*0x00e7, addr_oa_humi*/))
            {
                values = null;
                if (logValues.TryGetValue(231 /*0x00e7, addr_oa_humi*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (values[index].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + index, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[index].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(232 /*0x00e8, addr_ea_temper*/))
            {
                values = null;
                if (logValues.TryGetValue(232 /*0x00e8, addr_ea_temper*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (values[index].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + index, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[index].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(233 /*0x00e9, addr_ea_humi*/))
            {
                values = null;
                if (logValues.TryGetValue(233 /*0x00e9, addr_ea_humi*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (values[index].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + index, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[index].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(234 /*0x00ea, addr_mix_temper*/))
            {
                values = null;
                if (logValues.TryGetValue(234 /*0x00ea, addr_mix_temper*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (values[index].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + index, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[index].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(235 /*0x00eb, addr_mix_humi*/))
            {
                values = null;
                if (logValues.TryGetValue(235 /*0x00eb, addr_mix_humi*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (values[index].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + index, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[index].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists the ten series names in the order GetTrendDataItemAddress uses, so the address of
        /// entry i is GetTrendDataItemAddress(i). Returns -1 for a null list. Otherwise the list is
        /// cleared and refilled, and the method returns 10.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("AI3 입력");
            items.Add("AI4 입력");
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));

            return items.Count();
        }

        /// <summary>
        /// Maps a series index to its trend address. Any index outside 0 to 9, including a negative
        /// one, returns 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xffff;
            switch (index)
            {
                case 0: address = 0x00d5; break; // ADDR_T_RA_TEMPER
                case 1: address = 0x00d6; break; // ADDR_T_RA_HUMI
                case 2: address = 0x00de; break; // ADDR_T_AI1_TEMPER
                case 3: address = 0x00df; break; // ADDR_T_AI2_TEMPER
                case 4: address = 0x00e6; break; // ADDR_T_OA_TEMPER
                case 5: address = 0x00e7; break; // ADDR_T_OA_HUMI
                case 6: address = 0x00e8; break; // ADDR_T_EA_TEMPER
                case 7: address = 0x00e9; break; // ADDR_T_EA_HUMI
                case 8: address = 0x00ea; break; // ADDR_T_MIX_TEMPER
                case 9: address = 0x00eb; break; // ADDR_T_MIX_HUMI
            }

            return address;
        }

        /// <summary>
        /// Two requests per poll cycle: GetPollingData is called with index 0 and 1, and
        /// CheckRecvData expects their replies in that order.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read-holding-registers request (function 0x03) for slave id.
        /// Bytes 2–3 hold the start register and bytes 4–5 the register count, each high byte
        /// first, followed by the CRC of the first six bytes. Index 0 reads 100 registers from 200,
        /// index 1 reads 99 registers from 300, and any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort register;
            byte[] arrCRC = null;

            if (index == 0)
            {
                byte[] packet = new byte[8] { id, 0x03, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                // On a little-endian host BitConverter.GetBytes gives the low byte first, so
                // element 1 goes into byte 2 to put the high byte first. 200 is 0x00C8, which
                // gives 0x00 then 0xC8.
                register = 200;
                arrCRC = BitConverter.GetBytes(register);
                packet[2] = arrCRC[1];
                packet[3] = arrCRC[0];

                register = 100;
                arrCRC = BitConverter.GetBytes(register);
                packet[4] = arrCRC[1];
                packet[5] = arrCRC[0];

                // The CRC covers only bytes 0 to 5, so it is computed after the address and count
                // are in place. arrCRC[1] goes into byte 6 and arrCRC[0] into byte 7.
                register = Util.CRC.GetCRC16(packet, 6);
                arrCRC = BitConverter.GetBytes(register);
                packet[6] = arrCRC[1];
                packet[7] = arrCRC[0];

                return packet;
            }
            else if (index == 1)
            {
                byte[] packet = new byte[8] { id, 0x03, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                // 300 is 0x012C and 99 is 0x0063, so bytes 2 to 5 become 0x01, 0x2C, 0x00, 0x63.
                register = 300;
                arrCRC = BitConverter.GetBytes(register);
                packet[2] = arrCRC[1];
                packet[3] = arrCRC[0];

                register = 99;
                arrCRC = BitConverter.GetBytes(register);
                packet[4] = arrCRC[1];
                packet[5] = arrCRC[0];

                register = Util.CRC.GetCRC16(packet, 6);
                arrCRC = BitConverter.GetBytes(register);
                packet[6] = arrCRC[1];
                packet[7] = arrCRC[0];

                return packet;
            }

            return null;
        }

        /// <summary>
        /// Joins the two replies in the controller's buffer and returns true only when the second
        /// one has been accepted. A reply has 3 header bytes (id, function, byte count), two bytes
        /// per register and 2 CRC bytes, which gives 205 bytes for 100 registers and 203 for 99. A
        /// reply of the wrong length clears the buffer, so the half already stored is dropped and
        /// the cycle starts again with the next reply to request 0.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // While nothing is buffered, the packet is taken as the reply to request 0. Otherwise
            // it is taken as the reply to request 1.
            if (controller.DataBufferingCount == 0)
            {
                // First reply: passed from byte 0 with length - 2, which drops the two trailing
                // CRC bytes and keeps the header.
                if (length == 2 * 100 + 5)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 2 * 99 + 5)
                {
                    // Second reply: passed from offset 3, past its header, with length - 3.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            // Returns false after the first reply and after any rejected reply.
            return false;
        }

        /// <summary>
        /// Width in drawing units of the controller-name box in PrintLogData. The data columns
        /// below it end at leftOffset + 600.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 700;
        }

        /// <summary>
        /// Draws one page of the daily report: a name row, a row of series names, a setting/measure
        /// caption row, then record_count rows 20 units high. Each series column is drawn top to
        /// bottom from original_y. Set entries are drawn as text, and unset entries or missing
        /// series as empty boxes. logValues must not be null, because ContainsKey is called on it
        /// directly.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // y starts 70 units down the page. The title is 30 high and each caption row 20, so
            // the records begin at y 140.
            int y = 70;
            int printPageWidth = GetPrintPageWidth();
            int record_count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // PageNo is 1-based on entry. The page equal to DAILY_REPORT_PAGE_COUNT uses the
            // final-page row count, and the decrement makes PageNo a 0-based page index for the
            // record offset. 0 is left as it is, so it prints the same records as page 1. Each
            // array must reach the final page's last record.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) record_count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            if(PageNo != 0)
                PageNo--;

            // The title spans the full page width of 700 from GetPrintPageWidth, while the columns
            // below take 600.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, printPageWidth, 30, mSFAlignmentCenter);

            y += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, y, 100, 20, mSFAlignmentCenter);
            // Series titles sit at 0 and 100 for temperature and humidity, each 100 wide, then in
            // 50-wide columns at 200, 250 and so on up to 550.
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 200, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 250, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 300, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 350, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 400, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 450, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 500, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 550, y, 50, 20, mSFAlignmentCenter);

            y += 20;
            // Only temperature and humidity have a setting caption; every other column is
            // captioned measure.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, y, 50, 20, mSFAlignmentCenter);

            y += 20;
            // Start of the record rows. Each series restarts from here so all columns line up row
            // for row.
            int original_y = y;
            Common.LogValue[] values;
            if (logValues.ContainsKey(213 /*0x00d5, addr_ra_temper*/))
            {
                values = null;
                if (logValues.TryGetValue(213 /*0x00d5, addr_ra_temper*/, out values))
                {
                    // A key whose array is null draws neither text nor boxes in this column.
                    if (values != null)
                    {
                        for (int index = 0; index < record_count; index++)
                        {
                            // Record offset for this page: page 2 (PageNo 1 after the decrement)
                            // starts at values[DAILY_REPORT_RECORD_COUNT_PER_PAGE].
                            if (values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records still get their empty boxes so the grid has no
                                // gaps.
                                g.DrawRectangle(Pens.Black, leftOffset, y, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                // A series that is not in logValues is drawn as record_count rows of empty boxes.
                for (int index = 0; index < record_count; index++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, y, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, y, 50, 20);
                    y += 20;
                }
            }

            y = original_y;
            if (logValues.ContainsKey(214 /*0x00d6, addr_ra_humi*/))
            {
                values = null;
                if (logValues.TryGetValue(214 /*0x00d6, addr_ra_humi*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < record_count; index++)
                        {
                            if (values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, y, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < record_count; index++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, y, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, y, 50, 20);
                    y += 20;
                }
            }

            y = original_y;
            // From here each series fills one 50-wide column with avg only, at leftOffset + 200
            // for address 222 through leftOffset + 550 for 235.
            if (logValues.ContainsKey(222 /*0x00de, addr_ai1_temper*/))
            {
                values = null;
                if (logValues.TryGetValue(222 /*0x00de, addr_ai1_temper*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < record_count; index++)
                        {
                            if (values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 200, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < record_count; index++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, y, 50, 20);
                    y += 20;
                }
            }

            y = original_y;
            if (logValues.ContainsKey(223 /*0x00df, addr_ai2_temper*/))
            {
                values = null;
                if (logValues.TryGetValue(223 /*0x00df, addr_ai2_temper*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < record_count; index++)
                        {
                            if (values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 250, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 250, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < record_count; index++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 250, y, 50, 20);
                    y += 20;
                }
            }

            y = original_y;
            if (logValues.ContainsKey(230 /*0x00e6, addr_oa_temper*/))
            {
                values = null;
                if (logValues.TryGetValue(230 /*0x00e6, addr_oa_temper*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < record_count; index++)
                        {
                            if (values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 300, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 300, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < record_count; index++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 300, y, 50, 20);
                    y += 20;
                }
            }

            y = original_y;
            if (logValues.ContainsKey(231 /*0x00e7, addr_oa_humi*/))
            {
                values = null;
                if (logValues.TryGetValue(231 /*0x00e7, addr_oa_humi*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < record_count; index++)
                        {
                            if (values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 350, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 350, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < record_count; index++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 350, y, 50, 20);
                    y += 20;
                }
            }

            y = original_y;
            if (logValues.ContainsKey(232 /*0x00e8, addr_ea_temper*/))
            {
                values = null;
                if (logValues.TryGetValue(232 /*0x00e8, addr_ea_temper*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < record_count; index++)
                        {
                            if (values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 400, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 400, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < record_count; index++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 400, y, 50, 20);
                    y += 20;
                }
            }

            y = original_y;
            if (logValues.ContainsKey(233 /*0x00e9, addr_ea_humi*/))
            {
                values = null;
                if (logValues.TryGetValue(233 /*0x00e9, addr_ea_humi*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < record_count; index++)
                        {
                            if (values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 450, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 450, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < record_count; index++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 450, y, 50, 20);
                    y += 20;
                }
            }

            y = original_y;
            if (logValues.ContainsKey(234 /*0x00ea, addr_mix_temper*/))
            {
                values = null;
                if (logValues.TryGetValue(234 /*0x00ea, addr_mix_temper*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < record_count; index++)
                        {
                            if (values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 500, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 500, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < record_count; index++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 500, y, 50, 20);
                    y += 20;
                }
            }

            y = original_y;
            if (logValues.ContainsKey(235 /*0x00eb, addr_mix_humi*/))
            {
                values = null;
                if (logValues.TryGetValue(235 /*0x00eb, addr_mix_humi*/, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < record_count; index++)
                        {
                            if (values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[index + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 550, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 550, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < record_count; index++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 550, y, 50, 20);
                    y += 20;
                }
            }
        }

        /// <summary>
        /// Builds a new detail view for the controller on every call and runs InitializeUI before
        /// returning it.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_HVACDDC470FendaLinCleanV110(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// Creates the list item with four labelled values, temper_humi2, oa_temper, ea_temper and
        /// mix_temp, in the order of Value1Current to Value4Current. The placeholder texts stay
        /// until UpdateUIForControllerItem first writes real values.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper_humi2"), "-0℃ / -0%",
                Res2Str("oa_temper"), "-0℃",
                Res2Str("ea_temper"), "-0℃", Res2Str("mix_temp"), "-0℃",
                4, false, false, false);
        }

        /// <summary>
        /// After a missed reply the item resets its own display through InitDataForNoReply;
        /// controller is not used.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from the latest reply. Values are signed 16-bit counts
        /// multiplied by 0.1 and shown to one decimal, so -53 becomes "-5.3℃" and 455 becomes
        /// "45.5%".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            short value;
            byte convertService;

            // Low byte of register 373, the sensor-source selector. 0 shows registers 213 and 214,
            // any other value 220 and 221, the same choice TrendDataLogging makes from
            // recent_data[173].
            convertService = Util.CalAddress.mGetConverterAddrToLowByte(packet, 373);

            if (convertService == 0)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += string.Format(" / {0:F1}%", value * 0.1);
            }
            else
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += string.Format(" / {0:F1}%", value * 0.1);
            }

            // Values 2 to 4 are always written, but each is shown only when the low byte of its
            // switch register (353, 354, 355) is non-zero. These are the used/unused registers in
            // GetControllingString.
            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
            convertService = Util.CalAddress.mGetConverterAddrToLowByte(packet, 353);
            if (convertService == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
            convertService = Util.CalAddress.mGetConverterAddrToLowByte(packet, 354);
            if (convertService == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", value * 0.1);
            convertService = Util.CalAddress.mGetConverterAddrToLowByte(packet, 355);
            if (convertService == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // The running and warning flags come from properties already on the controller, not
            // from this packet. IsConnected is set because a reply arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates are passed unchanged to the FPP_HVDDC478V127001 instance, with the
        /// same panel, controller and packet.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.FPP_HVDDC478V127001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Forwards to XProtocolManager.ChangeBit with register 244, the register
        /// CheckControllerIsRunning reads. bRun is passed as the new state, along with the
        /// run_handling text and the "Run"/"Stop" labels.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Does nothing for this model; no request is built or sent.
        /// </summary>
        public void SetClock(Common.Controller controller)
        { }
        #endregion
    }
}
