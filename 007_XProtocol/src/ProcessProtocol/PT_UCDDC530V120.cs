/*
 * Handles one controller type's protocol through a lazily created shared instance. It builds two
 * Modbus read-holding-register requests, for registers 200–299 and 300–392. It joins the two
 * replies into the controller's data buffer and decodes run, alarm, temperature, humidity and
 * defrost values from that data. TrendDataLogging adds readings to per-controller accumulators,
 * and SummaryTrendData turns them into a TrendLogItems record and then clears them, so the two
 * calls alternate. Logged values are keyed by register 222 (temperature), 223 (humidity) and 212
 * (defrost temperature), and the daily Excel sheet, the printed page and the weekly trend template
 * all lay them out in that order. The other methods turn setting changes into log text, fill the
 * status tile and detail view, and forward run/stop commands.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements IProcessProtocolData for this controller type; Res2Str, the Excel and drawing
    /// helpers, fonts, colors and the DAILY_REPORT constants used below are inherited from
    /// BaseProcessProtocolData.
    /// </summary>
    class PT_UCDDC530V120 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Declared volatile so that a thread passing the unlocked null test in Instance sees a
        /// fully constructed object.
        /// </summary>
        private static volatile PT_UCDDC530V120 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test under syncRoot stops two threads that both saw null from each creating an
        /// instance.
        /// </summary>
        public static PT_UCDDC530V120 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCDDC530V120();
                }
            }

            return _instance;
        }

        ///<summary>
        ///     컨트롤러 상태변화를 문자열로 바꾸어 리턴함
        ///</summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address not listed below and for any code an enumerated case has
            // no branch for, so callers get an empty string, never null.
            string retResult = string.Empty;

            // Cases are keyed on the register address, and value is compared as a double, so an
            // enumerated code matches only when it is an exact whole number.
            switch (address)
            {
                // Plain numeric settings: the value is printed as received, followed by the unit,
                // with no translation of codes.
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 265:
                case 266:
                case 277:
                case 279:
                case 280:
                case 287:
                case 288:
                case 289:
                case 300:
                case 301:
                case 307:
                case 308:
                case 309:
                case 310:
                case 311:
                case 312:
                case 317:
                case 318:
                case 319:
                case 320:
                case 321:
                case 322:
                case 323:
                case 324:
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
                case 361:
                case 363:
                case 364:
                case 365:
                case 366:
                case 367:
                case 368:
                case 369:
                case 370:
                case 371:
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
                case 382:
                case 383:
                case 384:
                case 385:
                case 386:
                case 387:
                case 388:
                case 389:
                case 390:
                case 391:
                case 392:
                    retResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Numeric settings where 0 means switched off: 0 prints the unused label instead
                // of "0" plus the unit, and any other value prints as a number.
                case 267:
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
                case 273:
                case 302:
                case 303:
                case 304:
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
                case 341:
                case 342:
                case 343:
                    if (value == 0)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Uses the same zero rule, except that when the controller's ProtocolKey equals
                // the premium key shown, 0 prints the literal LP.
                case 274:
                    if (value == 0)
                        if (controller.ProtocolKey == "UCDDC530PREMIUMV111001")
                            retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP");
                        else
                            retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Enumeration 0–4. Codes 2 and 3 are the temperature-and-humidity variants, which
                // are the values UpdateUIForControllerItem requires at address 275 before it shows
                // humidity. Any code above 4 leaves the result empty.
                case 275:
                    if (value == 0)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    else if (value == 1)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                    else if (value == 2)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), string.Format("{0}{1}", Res2Str("temper_humi"), Res2Str("step1")));
                    else if (value == 3)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), string.Format("{0}{1}", Res2Str("temper_humi"), Res2Str("step2")));
                    else if (value == 4)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Dual");
                    break;

                // Codes 0 and 1 print fixed literal names that do not go through Res2Str, so they
                // stay the same in every language.
                case 276:
                    if (value == 0)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "STH-CR5N");
                    else if (value == 1)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI");
                    break;

                case 278:
                    if (value == 0)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    else if (value == 1)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    else if (value == 2)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    break;

                case 281:
                    if (value == 0)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));
                    else if (value == 1)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    break;

                case 282:
                    if (value == 0)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote_stop"));
                    else if (value == 1)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                    break;

                case 283:
                    if (value == 0)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi_output"));
                    break;

                case 284:
                    if (value == 0)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 3)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;

                case 285:
                    if (value == 0)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 2)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle") + Res2Str("temper"));
                    else if (value == 3)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    else if (value == 4)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 5)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    break;

                case 286:
                    if (value == 0)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 1)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    break;

                // On/off flags: only 0 and 1 produce text, and any other value gives an empty
                // string.
                case 305:
                case 360:
                    if (value == 0)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // Output-assignment codes: 1–6 select the function shown, and values above 6 leave
                // the result empty.
                case 313:
                case 314:
                case 315:
                case 316:
                    if (value == 0)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 2)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 3)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 4)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    else if (value == 5)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_record"));
                    else if (value == 6)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_record"));

                    if (value == 0)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow"));
                    break;

                case 339:
                case 340:
                    // These two registers use -401, not 0, as the unused marker, so 0 is printed
                    // as an ordinary number with its unit.
                    if (value == -401)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 358:
                case 359:
                    if (value == 0)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;

                case 362:
                    if (value == 0)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop2"));
                    else if (value == 1)
                        retResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_run"));
                    break;
            }

            return retResult;
        }

        ///<summary>
        ///     컨트롤러의 알람 정보를 갖고 있는 리스트에 알람 문자열을 추가함
        ///</summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 only when the dictionary is null. Otherwise the dictionary is emptied
            // first, so it holds just this frame's alarms and no key can clash with an earlier
            // call.
            if (items == null)
                return -1;

            items.Clear();

            // Register 255 is read as two bytes: the bits of data[pos1+1] map to keys 0–7 and the
            // bits of data[pos1] to keys 8–15. Read as a high-byte-first word, each key is
            // therefore the bit number. For example, data[pos1] = 0x05 with data[pos1+1] = 0 adds
            // keys 8 and 10.
            int pos1 = CalAddress.mGetConverterAddressPos(255);
            if ((data[pos1 + 1] & (0x01)) > 0) { items.Add(0, Res2Str("control_temper")); }
            if ((data[pos1 + 1] & (0x02)) > 0) { items.Add(1, Res2Str("defrost_temper")); }
            if ((data[pos1 + 1] & (0x04)) > 0) { items.Add(2, "AI3"); }
            if ((data[pos1 + 1] & (0x08)) > 0) { items.Add(3, "AI4"); }
            if ((data[pos1 + 1] & (0x10)) > 0) { items.Add(4, Res2Str("th_sensor_comm")); }
            if ((data[pos1 + 1] & (0x20)) > 0) { items.Add(5, Res2Str("air_blower") + "1"); }
            if ((data[pos1 + 1] & (0x40)) > 0) { items.Add(6, Res2Str("air_blower") + "2"); }
            if ((data[pos1 + 1] & (0x80)) > 0) { items.Add(7, Res2Str("air_blower") + "3"); }

            if ((data[pos1] & (0x01)) > 0) { items.Add(8, Res2Str("comp1")); }
            if ((data[pos1] & (0x02)) > 0) { items.Add(9, Res2Str("lp1")); }
            if ((data[pos1] & (0x04)) > 0) { items.Add(10, Res2Str("hp1")); }
            if ((data[pos1] & (0x08)) > 0) { items.Add(11, Res2Str("op")); }
            if ((data[pos1] & (0x10)) > 0) { items.Add(12, Res2Str("supercooling") + "/" + Res2Str("defrost")); }
            if ((data[pos1] & (0x20)) > 0) { items.Add(13, Res2Str("rp")); }
            if ((data[pos1] & (0x40)) > 0) { items.Add(14, Res2Str("comp2")); }
            if ((data[pos1] & (0x80)) > 0) { items.Add(15, Res2Str("lp2")); }

            // Only the byte at pos2+1 of register 256 is decoded, giving keys 16–23. The byte at
            // pos2 and registers 257–258 are not turned into text, although
            // CheckControllerIsWarning counts them.
            int pos2 = CalAddress.mGetConverterAddressPos(256);
            if ((data[pos2 + 1] & (0x01)) > 0) { items.Add(16, Res2Str("hp2")); }
            if ((data[pos2 + 1] & (0x02)) > 0) { items.Add(17, Res2Str("lp1_unstable_alarm")); }
            if ((data[pos2 + 1] & (0x04)) > 0) { items.Add(18, Res2Str("lp2_unstable_alarm")); }
            if ((data[pos2 + 1] & (0x08)) > 0) { items.Add(19, Res2Str("low_temper")); }
            if ((data[pos2 + 1] & (0x10)) > 0) { items.Add(20, Res2Str("high_temper")); }
            if ((data[pos2 + 1] & (0x20)) > 0) { items.Add(21, Res2Str("low_humi")); }
            if ((data[pos2 + 1] & (0x40)) > 0) { items.Add(22, Res2Str("high_humi")); }
            if ((data[pos2 + 1] & (0x80)) > 0) { items.Add(23, Res2Str("th_sensor")); }

            // The result is the number of set bits among the 24 decoded ones, from 0 to 24.
            return items.Count();
        }

        ///<summary>
        ///     컨트롤러의 운전 상태를 체크함
        ///</summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only mask 0x02 in the byte at pos+1 of register 254 decides the result.
            // UpdateUIForControllerItem reads its defrost flags 0x1000 and 0x2000 from the same
            // register.
            int pos = CalAddress.mGetConverterAddressPos(254);
            if ((data[pos + 1] & (0x02)) > 0) { return true; }

            return false;
        }

        ///<summary>
        ///     컨트롤러의 알람 상태를 체크함
        ///</summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero byte in registers 255–258 counts as a warning, so this can return true
            // while CheckWarningData, which decodes fewer bits, reports 0 items.
            int pos1 = CalAddress.mGetConverterAddressPos(255);
            int pos2 = CalAddress.mGetConverterAddressPos(256);
            int pos3 = CalAddress.mGetConverterAddressPos(257);
            int pos4 = CalAddress.mGetConverterAddressPos(258);

            if (data[pos1] > 0 || data[pos1 + 1] > 0 ||
                data[pos2] > 0 || data[pos2 + 1] > 0 ||
                data[pos3] > 0 || data[pos3 + 1] > 0 ||
                data[pos4] > 0 || data[pos4 + 1] > 0)
                return true;

            return false;
        }

        ///<summary>
        ///     컨트롤러의 온습도 데이터를 temp_total, humi_total에 누적함
        ///</summary>
        public void TrendDataLogging(Controller controller)
        {
            // Raw readings are integers in tenths, hence the ×0.1, so a raw 235 becomes 23.5.
            // SummaryTrendData files this series under 222, which is also the address
            // UpdateUIForControllerItem reads temperature from.
            double temperature = controller.recent_data[22] * 0.1;

            // Slot 0 is temperature, slot 1 humidity and slot 2 defrost temperature, and each
            // keeps max, min, sum and count. A count of 0 makes the first sample seed max and min
            // instead of being compared with old values. For example, the samples 23.4, 23.6, 23.5
            // leave max 23.6, min 23.4, sum 70.5 and count 3.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                //최초로 데이터 파싱하여 온도에 넣을 때
                controller.loggingDataForStatus[0].max = temperature;
                controller.loggingDataForStatus[0].min = temperature;
                controller.loggingDataForStatus[0].sum = temperature;
            }
            else
            {
                //온도의 max 설정
                if (temperature > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = temperature;

                //온도의 min 설정
                if (temperature < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = temperature;

                //온도의 총 데이터값
                controller.loggingDataForStatus[0].sum += temperature;
            }

            controller.loggingDataForStatus[0].count++;     //온도의 총 들어온 개수

            // Humidity is sampled only when index 75 holds 2 or 3, the codes
            // UpdateUIForControllerItem requires at address 275. Otherwise slot 1 is left
            // untouched and may stay at count 0.
            if (controller.recent_data[75] == 2 || controller.recent_data[75] == 3)
            {
                double humi = controller.recent_data[23] * 0.1;

                if (controller.loggingDataForStatus[1].count == 0)
                {
                    //최초로 데이터 파싱하여 습도에 넣을 때
                    controller.loggingDataForStatus[1].max = humi;
                    controller.loggingDataForStatus[1].min = humi;
                    controller.loggingDataForStatus[1].sum = humi;
                }
                else
                {
                    //습도의 max 설정
                    if (humi > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = humi;

                    //습도의 min 설정
                    if (humi < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = humi;

                    //습도의 총 데이터값
                    controller.loggingDataForStatus[1].sum += humi;
                }

                controller.loggingDataForStatus[1].count++;     //습도의 총 들어온 개수
            }

            // Defrost temperature is sampled only when bit 0x02 of index 106 is set, the same mask
            // UpdateUIForControllerItem tests at address 306.
            if ((controller.recent_data[106] & 2) > 0)
            {
                double output = controller.recent_data[12] * 0.1;

                if (controller.loggingDataForStatus[2].count == 0)
                {
                    //최초로 데이터 파싱하여 제상 온도에 넣을 때
                    controller.loggingDataForStatus[2].max = output;
                    controller.loggingDataForStatus[2].min = output;
                    controller.loggingDataForStatus[2].sum = output;
                }
                else
                {
                    //제상 온도의 max 설정
                    if (output > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = output;

                    //제상 온도의 min 설정
                    if (output < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = output;

                    //제상 온도의 총 데이터값
                    controller.loggingDataForStatus[2].sum += output;
                }

                controller.loggingDataForStatus[2].count++;     //제상 온도의 총 들어온 개수
            }
        }

        ///<summary>
        ///     컨트롤러의 일보 데이터를 리턴함
        ///</summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These three locals are reused for every slot, and each block below overwrites all
            // three before passing them on.
            double max = 0;                     //일보 데이터처리 최대값
            double min = 0;                     //일보 데이터처리 최소값
            double avg = 0;                     //일보 데이터처리 평균값
            TrendLogItems log = new TrendLogItems(controller);

            // A slot with count 0 adds no trend item, so the log holds zero to three entries. With
            // the example sums, the average is 70.5 / 3 = 23.5, and max and min are rounded to one
            // decimal.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);       //온도 최대값

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);       //온도 최소값

                avg = ((double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);       //온도 평균값

                // Temperature goes under 222, with index 35 ×0.1 as its guide value. The final
                // true is passed for 222 and 223 and false for 212, which matches the Excel and
                // print code showing a setting column only for temperature and humidity.
                log.AddTrendItem(222, max, avg, min, controller.recent_data[35] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);       //습도 최대값

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);       //습도 최소값

                avg = ((double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);
                avg = Math.Round(avg, 1);       //습도 평균값

                // The humidity guide index follows the humidity mode at summary time, not at
                // sampling time: index 36 for codes 2 or 3, otherwise index 62.
                if (controller.recent_data[75] == 2 || controller.recent_data[75] == 3)
                    log.AddTrendItem(223, max, avg, min, controller.recent_data[36] * 0.1, true);
                else
                    log.AddTrendItem(223, max, avg, min, controller.recent_data[62] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);       //제상 최대값

                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);       //제상 최소값

                avg = ((double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count);
                avg = Math.Round(avg, 1);       //제상 평균값

                // Defrost temperature has no setting, so 0 is passed as its guide.
                log.AddTrendItem(212, max, avg, min, 0, false);
            }

            // ClearLoggingBuffer runs and the start time restarts only after all items are built,
            // so the accumulated values are read before this point and the next interval begins
            // here.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return log;
        }

        ///<summary>
        ///     일보 Excel 출력 시 Sheet의 Layout을 정의함
        ///</summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                // Both helpers get datum by value, and only this method advances it. Adding 5
                // skips the five columns one controller block uses. If anything throws, the method
                // returns false and datum keeps its old value.
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC1CycleSepV30Daily(worksheet, datum, log);

                datum = datum + 5;
            }
            catch
            {
                return false;
            }

            return true;
        }

        ///<summary>
        ///     주간 트랜드 보고서의 컨트롤러 아이템을 생성
        ///</summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string Name = controller.Name;
            ExcelDraw.ExcelTrendGroup retVal;
            // The three groups follow the order of GetTrendDataItems and GetTrendDataItemAddress.
            // Temperature and humidity each pair a setting item flagged true with a measured item
            // flagged false under 222 and 223, while defrost temperature has only address 212.
            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[3]
            {
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[]
                             {
                                 new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 222, true),
                                 new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 222, false)
                             }),

                new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[]
                             {
                                 new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 223, true),
                                 new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 223, false)
                             }),

                new ExcelDraw.ExcelTrenditems(Res2Str("defrost_temper"), 212)
            };

            retVal = new ExcelDraw.ExcelTrendGroup(Name, items);
            return retVal;
        }

        ///<summary>
        ///     일보 Excel Layout 구성
        ///</summary>
        private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Without a worksheet nothing is drawn, and ExcelPrintData still reports success.
            if (ws == null)
                return;

            // EPPlus GetAddress takes the row first, so datum and the local named row hold column
            // numbers here. One controller spans columns datum to datum+4, header rows are 4–6,
            // and data rows run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            int row = 0;
            string range = string.Empty;

            row = datum + 4;
            // In row 4, columns datum to datum+4 are merged for the controller name.
            range = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row += 1;
            // In row 5, columns datum and datum+1 become the temperature heading.
            range = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));
            row += 1;
            // Arguments are evaluated left to right, so this merges columns datum+2 to datum+3 for
            // humidity and leaves row at datum+3.
            range = ExcelCellBase.GetAddress(5, row, 5, row += 1);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("humi"));
            row += 1;
            // Defrost temperature has only a measured column, so column datum+4 is merged down
            // through rows 5 and 6.
            range = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));
            //밑의 단계별 나오는 데이터 헤더 부분 
            row = datum;
            // The row 6 headings alternate setting and measured across columns datum to datum+3,
            // and each column is set to width 6.63 as it is labelled.
            range = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            range = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            range = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            range = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + 4;
            // The four corner addresses span rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across
            // the five columns, and this block gets a medium outer border.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Medium);

            row = datum + 4;
            // Row 5 gets medium top and bottom lines across the block, which separate the name row
            // from the group headings.
            range = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            //단계별 나오는 데이터부터 아래로 구역 나누어주는 코드
            row = datum;
            row += 4;
            // A medium line under the row 6 headings separates them from the first data row.
            range = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            row = datum;
            // A thin right edge on columns datum and datum+2, from row 6 down, splits each setting
            // column from its measured column.
            range = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            range = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Medium left and right edges frame the humidity columns datum+2 and datum+3 from row
            // 5 to the last data row.
            range = ExcelCellBase.GetAddress(5, datum + 2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 3);
            ws.Cells[range].Style.Border.Left.Style = ExcelBorderStyle.Medium;
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            row = datum + 4;
            // Thin lines go under data rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, and the last
            // data row is closed by the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                range = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }

        ///<summary>
        ///     일보 Excel Sheet에 데이터 출력 (UCDDC530_PREMIUM_111002, UCDDC530_PREMIUM_111001)
        ///</summary>
        private void ExcelPrintDataForUC1CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            //Sheet가 없으면 중지
            if (ws == null)
                return;
            // A null log leaves the block showing only its headers and borders.
            if (logValues == null)
                return;

            int row;
            string range = string.Empty;
            //Dictionary<에드레스, 데이터구조체의 배열>
            //0번은 운전0, 정지1
            //3번은 출력(냉방2,난방3)

            row = datum;
            // With row-first addresses, datum is the setting column and row (datum+1) the measured
            // column. Log index idx lands in sheet row 7+idx, so each array needs at least
            // DAILY_REPORT_TOTAL_RECORD_COUNT entries, and a shorter one throws, which
            // ExcelPrintData turns into false.
            row += 1;
            LogValue[] item;

            //온도의 설정, 측정값을 표시
            if (logValues.ContainsKey(222))
            {
                item = null;
                logValues.TryGetValue(222, out item);
                if (item != null)
                {
                    for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                    {
                        // Only entries marked bSet are written, and unset ones stay as the empty
                        // cells drawn by the layout.
                        if (item[idx].bSet)
                        {
                            range = ExcelCellBase.GetAddress(7 + idx, datum);
                            SetExcelText(ws, range, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item[idx].guide);
                            range = ExcelCellBase.GetAddress(7 + idx, row);
                            SetExcelText(ws, range, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item[idx].avg);
                        }
                    }
                }
            }
            // Moving this local copy of datum by 2 targets the humidity columns, datum+2 for
            // setting and datum+3 for measured.
            datum += 2;
            row = datum;
            row += 1;
            //습도의 설정, 측정값을 표시
            if (logValues.ContainsKey(223))
            {
                item = null;
                logValues.TryGetValue(223, out item);
                if (item != null)
                {
                    for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                    {
                        if (item[idx].bSet)
                        {
                            range = ExcelCellBase.GetAddress(7 + idx, datum);
                            SetExcelText(ws, range, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item[idx].guide );
                            range = ExcelCellBase.GetAddress(7 + idx, row);
                            SetExcelText(ws, range, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item[idx].avg);
                        }
                    }
                }
            }

            // Defrost goes in the column after humidity, which is the original datum+4, and only
            // its average is written.
            row = datum;
            row += 2;
            //제상 온도 측정값 표시
            if (logValues.ContainsKey(212))
            {
                item = null;
                logValues.TryGetValue(212, out item);
                if (item != null)
                {
                    for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                    {
                        if (item[idx].bSet)
                        {
                            range = ExcelCellBase.GetAddress(7 + idx, row);
                            SetExcelText(ws, range, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item[idx].avg);
                        }
                    }
                }
            }
        }

        ///<summary>
        ///     트랜드 Excel 출력 및 주간 보고서등에서 출력할 attribute 개수를 리턴함
        ///</summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for a null list. Otherwise the list is replaced by three labels, whose
            // positions 0, 1 and 2 are the indices GetTrendDataItemAddress maps to 222, 223 and
            // 212.
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("defrost_temper"));

            return items.Count();
        }

        ///<summary>
        ///     트랜드 Excel 출력 및 주간 보고서등에서 출력할 칼럼에 해당되는 address 리턴
        ///</summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index outside 0–2 returns 0xFFFF.
            ushort addr = 0xFFFF;

            switch (index)
            {
                case 0:
                    addr = 222;
                    break;
                case 1:
                    addr = 223;
                    break;
                case 2:
                    addr = 212;
                    break;
            }

            return addr;
        }

        ///<summary>
        ///     폴링해야하는 주소의 개수를 리턴함
        ///</summary>
        public int GetPollingDataCount()
        {
            // Must agree with GetPollingData, which builds frames only for indices 0 and 1, and
            // with CheckRecvData, which expects exactly two replies.
            return 2;
        }

        ///<summary>
        ///     두번의 폴링을 사용하도록 구현함
        ///     index가 0일 때는 수신 데이터 프로토콜 버퍼 사이즈 확보와 RecentData 영역을 200번지부터 100개 폴링함
        ///     index가 1일 때는 RecentData 영역을 300번지부터 93개 폴링함
        ///</summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort crc16;
            byte[] buffer = null;
            byte[] polling = null;

            // Each request is an eight-byte Modbus RTU frame with function 0x03 (read holding
            // registers): the slave id, the start address and the register count as
            // high-byte-first words, then the CRC over the first six bytes.
            if (index == 0)
            {
                polling = new byte[8];
                polling[0] = id;
                polling[1] = (byte)0x03;

                //시작주소
                ushort start = 200;
                // BitConverter.GetBytes is little-endian on usual hosts, so buffer[1] is the high
                // byte and is written first. Start 200 = 0x00C8 gives the bytes 0x00, 0xC8, and
                // count 100 = 0x0064 gives 0x00, 0x64.
                buffer = BitConverter.GetBytes(start);
                polling[2] = buffer[1];
                polling[3] = buffer[0];

                //reg 갯수
                ushort length = 100;
                buffer = BitConverter.GetBytes(length);
                polling[4] = buffer[1];
                polling[5] = buffer[0];

                // The CRC is stored in the same buffer[1]-first order as the other fields.
                crc16 = CRC.GetCRC16(polling, 6);
                buffer = BitConverter.GetBytes(crc16);
                polling[6] = buffer[1];
                polling[7] = buffer[0];

                return polling;
            }
            else if (index == 1)
            {
                // The second request reads 93 registers from 300 (0x012C, count 0x005D), covering
                // 300–392 and reaching the highest address GetControllingString handles.
                polling = new byte[8];
                polling[0] = id;
                polling[1] = (byte)0x03;

                //시작주소
                ushort start = 300;
                buffer = BitConverter.GetBytes(start);
                polling[2] = buffer[1];
                polling[3] = buffer[0];

                //reg 갯수
                ushort length = 93;
                buffer = BitConverter.GetBytes(length);
                polling[4] = buffer[1];
                polling[5] = buffer[0];

                crc16 = CRC.GetCRC16(polling, 6);
                buffer = BitConverter.GetBytes(crc16);
                polling[6] = buffer[1];
                polling[7] = buffer[0];

                return polling;
            }

            // Any index other than 0 or 1 returns null.
            return polling;
        }

        ///<summary>
        ///     수신한 패킷 처리
        ///     원본 패킷의 인덱스는 3
        ///     수신 패킷이 펑션코드(1) + 데이터크기(1) 일 경우는 프로토콜 버퍼 처리 후 false 리턴
        ///</summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // A DataBufferingCount of 0 is treated as waiting for the first of the two replies,
            // and anything already buffered means the second one is expected.
            if (controller.DataBufferingCount == 0)
            {
                // The reply to 100 registers is 3 header bytes (id, function, byte count) plus 200
                // data bytes plus 2 CRC bytes, 205 in all. It is buffered from offset 0 with the
                // last two bytes dropped.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // The 93-register reply is 3 + 186 + 2 = 191 bytes. Its header is skipped so its
                // data follow the first block, and true is returned only here, once both parts are
                // buffered. An unexpected length at either stage clears the buffer, so the next
                // cycle starts again from the first reply.
                if (length == 191)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        ///<summary>
        ///     인쇄 시 필요한 Page width를 리턴함(mm단위)
        ///</summary>
        public int GetPrintPageWidth()
        {
            return 250;
        }

        ///<summary>
        ///     인쇄 시 log header 영역을 출력해줌
        ///</summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // The columns add up to GetPrintPageWidth: temperature 100 (setting 50 and measured
            // 50), humidity 100 and defrost 50, 250 in total. The name row is 30 high and every
            // other row 20.
            int topOffset = 70;
            int width = GetPrintPageWidth();
            int recordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The final page prints DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows. PageNo is then
            // made zero-based, with 0 treated like 1, so PageNo 2 becomes 1 and starts at entry
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                recordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            if (PageNo != 0)
                PageNo -= 1;
            ///나누어가며 칼럼 출력
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // All three column groups are drawn downward from this same top, which is restored
            // before each next group.
            int curTopOffset = topOffset;

            LogValue[] item;
            //온도 첫 단계 칼럼 append
            if (logValues.ContainsKey(222))
            {
                item = null;
                logValues.TryGetValue(222, out item);
                if (item != null)
                {
                    for (int idx = 0; idx < recordCount; idx++)
                    {
                        // The entry index is idx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE,
                        // and an unset entry gets an empty box instead of text.
                        if (item[idx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                        {
                            DrawTextWithRect(item[idx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                            DrawTextWithRect((item[idx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg).ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                        }
                        else
                        {
                            g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                            g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                        }
                        topOffset += 20;
                    }
                }
            }
            else
            {
                for (int idx = 0; idx < recordCount; idx++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = curTopOffset;
            //습도 첫 단계 칼럼 append
            if (logValues.ContainsKey(223))
            {
                item = null;
                logValues.TryGetValue(223, out item);
                if (item != null)
                {
                    for (int idx = 0; idx < recordCount; idx++)
                    {
                        if (item[idx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                        {
                            DrawTextWithRect(item[idx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                            DrawTextWithRect((item[idx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg).ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
                        }
                        else
                        {
                            g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                            g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                        }
                        topOffset += 20;
                    }
                }
            }
            else
            {
                for (int idx = 0; idx < recordCount; idx++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = curTopOffset;
            //제상온도 첫 단계 칼럼 append
            if (logValues.ContainsKey(212))
            {
                item = null;
                logValues.TryGetValue(212, out item);
                if (item != null)
                {
                    for (int idx = 0; idx < recordCount; idx++)
                    {
                        // Defrost prints only the measured average, in the last column, 50 wide,
                        // at leftOffset + 200.
                        if (item[idx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                        {
                            DrawTextWithRect((item[idx + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg).ToString(), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
                        }
                        else
                        {
                            g.DrawRectangle(Pens.Black, leftOffset + 200, topOffset, 50, 20);
                        }
                        topOffset += 20;
                    }
                }
            }
            else
            {
                for (int idx = 0; idx < recordCount; idx++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = curTopOffset;
        }

        ///<summary>
        ///     RecentData 영역에서 UI에 표시하는부분 처리
        ///</summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView;

            // InitializeUI runs before the view is returned, so callers get a view ready to show.
            detailView = new DV_UCDDC530V120(controller, controller.Name);

            detailView.InitializeUI();
            return detailView;
        }

        ///<summary>
        ///     FMS에서 출력되는 제어기 상태표시 컨트롤을 생성하는 부분
        ///</summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item;
            // The tile starts with three labelled values showing -0 placeholders (℃, % and ℃)
            // until UpdateUIForControllerItem writes real readings.
            item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0" + "\u2103", Res2Str("humi"), "-0%", Res2Str("defrost_temper"), "-0" + "\u2103", "", "", 3, false, false, false);

            return item;
        }

        ///<summary>
        ///     MasterView에서 은전상태가 정상 표시/미표시 상태일 때 표시되는 값 처리
        ///</summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        ///<summary>
        ///     FMS에서 패킷 정보를 받아와 정보 출력
        ///</summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] buffer = new byte[2];
            short value;
            ushort uvalue;
            string str = string.Empty;

            //온도
            value = CalAddress.mGetConverterAddrToInt16(packet, 222);//현재 컨트롤러 온도 (온도 도메인 단위10배)
            // Temperature is read signed, so values below zero display correctly, for example a
            // raw -15 shows as -1.5℃.
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);//현재 컨트롤러의 온도값을 출력 (온도는 10으로 나누어 소수점만큼 표시 한다 예 온도값 123이면 12.3으로 출력)

            //습도
            uvalue = CalAddress.mGetConverterAddrToUInt16(packet, 275);//UC1_CYCLEsep_v30(030) 제어부 형식 (UC1_CYCLEsep_v30(030))
            // Codes 2 and 3 at address 275 are the temperature-and-humidity modes, and any other
            // code hides the humidity value. TrendDataLogging skips humidity under the same test.
            if (uvalue == 2 || uvalue == 3)
            {
                item.IsShowValue2 = true;//습도가 보이게 설정
                value = CalAddress.mGetConverterAddrToInt16(packet, 223);//현재 컨트롤러 습도
                item.Value2Current = string.Format("{0:F1}%", value * 0.1);//습도는 소수점만 표시
            }
            else
            {
                item.IsShowValue2 = false;//습도가 안보이게 설정
            }

            //제상온도
            uvalue = CalAddress.mGetConverterAddrToUInt16(packet, 306);//제상 온도 형식(DATA_DEFDSP옵션으로 나뉨)
            // Defrost temperature is shown only when bit 0x02 of address 306 is set, and
            // TrendDataLogging samples it under the same bit.
            if ((uvalue & 2) != 0)
            {
                item.IsShowValue3 = true;
                value = CalAddress.mGetConverterAddrToInt16(packet, 212);//제상 온도
                item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
            }
            else
            {
                item.IsShowValue3 = false;
            }

            //제상 상태
            value = CalAddress.mGetConverterAddrToInt16(packet, 254);
            // Either bit 0x1000 or bit 0x2000 of register 254 marks defrosting. Reading the
            // register signed does not change these masks.
            item.IsDefrosting = (value & (0x1000)) > 0 || (value & (0x2000)) > 0;

            // Running and warning come from the controller's stored flags, not from this packet,
            // and IsConnected is set because a packet has just been processed.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        ///<summary>
        ///     FPP Container에서 수신한 패킷 처리
        ///</summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to the shared BaseFPPProcess instance, with the raw
            // packet passed through unchanged.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        ///<summary>
        ///     운전 시작/정지
        ///</summary>
        public void RunControl(Controller controller, Boolean bRun)
        {
            // The command goes through XProtocolManager with register 254, bit argument 1, bRun
            // and the Run/Stop texts. CheckControllerIsRunning reads the run state back from
            // register 254 under mask 0x02.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 254, 1, bRun, "Run", "Stop");
        }

        ///<summary>
        ///     컨트롤러 시간설정
        ///</summary>
        public void SetClock(Controller controller)
        {

        }
    }
}
