/*
 * Speaks the register protocol of one controller type. GetPollingData builds three Modbus
 * read-holding-register requests that together cover registers 200 to 470. CheckRecvData accepts
 * the replies in that order by their length and buffers them in the controller until the third
 * reply completes the set. The status checks and UpdateUIForControllerItem decode bits and scaled
 * temperatures from the assembled packet, and GetControllingString turns a changed setting
 * register into a log line. TrendDataLogging fills controller.loggingDataForStatus slots 0 to 13,
 * SummaryTrendData drains those same slots, and GetTrendDataItems, GetTrendDataItemAddress and
 * PrintLogData share that slot order.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Helpers called here without being declared in the class, such as Res2Str, SetExcelText,
    /// ExcelDrawTrendItem, DrawTextWithRect, PrintLogDataItem, and the colour and font fields, come
    /// from BaseProcessProtocolData or its ancestors.
    /// </summary>
    class PT_ESSHPDDC478HEATTANKV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Holds the single shared object. It is volatile so that a thread taking the lock-free
        /// path in Instance sees the fully built object rather than a stale null.
        /// </summary>
        private static volatile PT_ESSHPDDC478HEATTANKV100 _instance = null;
        /// <summary>
        /// Used only by Instance, to serialise the first creation.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Returns the one shared object and creates it lazily on the first call.
        /// </summary>
        public static PT_ESSHPDDC478HEATTANKV100 Instance()
        {
            // Fast path: once the object exists, callers return without taking the lock.
            if (_instance == null)
            {
                // Two threads can both pass the outer check. The second null test inside the lock
                // lets only the first thread construct, and the other then finds the field already
                // set.
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ESSHPDDC478HEATTANKV100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the event-log line for a write of value to register address, in the form
        /// "itemName &lt;changed text&gt; : detail". Detail is a resource text, a fixed refrigerant
        /// name, or the number followed directly by itemUnit. The controller argument is not read.
        /// An address with no case, or an enumerated value outside its listed cases, returns ""
        /// rather than a partial message.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Starting empty is what makes unmatched addresses and out-of-range enumerations
            // return "".
            string retVal = string.Empty;
            // The cases fall into groups by how value is rendered: small enumerations, plain
            // numbers, numbers where 0 means unused, and numbers with a negative off marker.
            switch (address)
            {
                // Three-way mode: 0, 1 and 2 select the cold_water, hot_water and Hybrid texts.
                // For example, value 1 yields the itemName, the changed text, then the hot_water
                // text. Value 3 leaves the result empty.
                case 302:   // 급탕범위설정
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cold_water"));
                    else if (value == 1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hot_water"));
                    else if(value == 2)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("Hybrid"));
                    break;
                // In this group no value is special, so 0 prints as "0" plus the unit.
                case 303:   // 3through valve 전환 가동시간
                case 304:   // 난방/절감온도
                case 310:   // 난방a1 기준수온도설정
                case 311:   // 난방a1 외기영상 기준보정치
                case 312:   // 난방a1 외기영하 기준보정치
                case 313:   // 난방a1 시간별 보정치
                case 316:   // 난방a2 기준수온도설정
                case 318:   // 난방a2 시간별 보정치
                case 327:   // 급탕절감온도설정
                case 328:   // 급탕a1온도설정
                case 329:   // 급탕a1시간별 보정치
                case 331:   // 급탕a2온도설정
                case 333:   // 급탕a2 시간별 보정치
                case 335:   // 수냉식설정온도
                case 336:   // 보온온도 설정
                case 337:   // 난방OFF기준(DI감시온도)
                case 338:   // 급탕OFF기준(DI감시온도)
                case 339:   // 부하감시 패턴 판별시간
                case 340:   // 히트펌프 최대용량연산 시간
                case 343:   // 동절기 냉난방 모드 입수온도
                case 344:   // 동절기 해빙시 냉난방 모드 출수온도
                case 345:   // 냉난방 모드 입수온도 외기온도 보정량
                case 346:   // 냉난방 모드 출수온도 외기온도 보정량
                case 347:   // 동절기 냉난방 모드 입수온도 상한
                case 348:   // 냉난방 모드 입수온도 외기온도 보정 OFF온도
                case 349:   // 동절기 냉난방 모드 입수온도 하한
                case 350:   // 동절기 냉난방 모드 출수온도 하한
                case 394:   // 자동Setting시간
                case 395:   // 냉방/절약온도
                case 396:   // 냉방시 고온수기준 히팅온도
                case 400:   // 냉방a1 기준수온도 설정
                case 401:   // 냉방a1 외기영상 기준보정치
                case 405:   // 냉방a2 기준수온도 설정
                case 406:   // 냉방a2 외기영상 기준보정치
                case 407:   // 냉방a2가동 온도기준(보정치)
                case 411:   // 냉방A3기준수온도감도
                case 412:   // 냉방A3외기영하 기준보정치
                case 416:   // 냉방a4 기준수온도 설정
                case 417:   // 냉방a4 외기영상 기준보정치
                case 418:   // 냉방a4 외기영하 기준보정치
                case 422:   // 냉방a5 기준수온도 설정
                case 423:   // 냉방a5 외기영상 기준보정치
                case 427:   // 급랭기준설정
                case 428:   // 급랭온도설정
                case 429:   // 급랭온도편차
                case 433:   // 상시가동온도
                case 434:   // 상시가동 조정값
                case 444:   // Pump1일시정지시간
                case 445:   // Pump1가동시간
                case 446:   // Pump1보호가동시간
                case 448:   // Pump2일시정지시간
                case 449:   // Pump2가동시간
                case 450:   // Pump2보호가동시간
                case 451:   // Pump3일시정지시간
                case 452:   // Pump3가동시간
                case 453:   // Pump3보호가동시간
                case 454:   // Pump4보호가동시간
                case 457:   // 난방보정시간
                case 459:   // 냉방보정시간
                    // The default double formatting is used with the unit appended without a
                    // space. For example, value 45.5 with unit "℃" ends the line in "45.5℃".
                    retVal = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // In this group exactly 0 means the setting is off and prints the unused text. Any
                // other value, including negatives, prints as a number plus unit.
                case 306:   // 인버터3 사용유무
                case 307:   // 인버터3 제왕펌프 사용/미사용
                case 308:   // 인버터4 사용유무
                case 309:   // 인버터4 제왕펌프 사용/미사용
                case 315:   // 난방b1 외기영상 기준보정치
                case 317:   // 난방b1 시간별 보정치
                case 319:   // 난방b2 외기영상 기준보정치
                case 321:   // 난방b2 시간별 보정치
                case 322:   // 난방c 시간별 보정치
                case 324:   // 난방d 시간별 보정치
                case 330:   // 급탕b시간별 보정치
                case 353:   // PV3 증발온도설정
                case 354:   // PV3 PID (Kp)
                case 355:   // PV3 PID (Ti)
                case 356:   // PV3 PID (Td)
                case 357:   // PV4 과열 증발온도설정
                case 358:   // PV4 과열 PID (Kp)
                case 359:   // PV4 과열 PID (Ti)
                case 360:   // PV4 과열 PID (Td)
                case 361:   // PV5 과열 증발온도설정
                case 362:   // PV5 과열 PID (Kp)
                case 364:   // PV5 과열 PID (Td)
                case 371:   // 과열설정온도
                case 373:   // PV7 과열 PID (Kp)
                case 374:   // PV7 과열 PID (Ti)
                case 375:   // PV7 과열 PID (Td)
                case 376:   // 냉매교체 과열도
                case 377:   // 냉매교체 설정온도
                case 378:   // 냉매교체 PID Kp
                case 391:   // Defrost착상설정
                case 392:   // Defrost온도설정
                case 393:   // Defrost편차
                case 402:   // 냉방c 시간별 보정치
                case 403:   // 냉방b1 시간별 보정치
                case 404:   // 냉방b2 시간별 보정치
                case 413:   // 냉방a3외기영상 기준보정치
                case 414:   // 냉방b3기준수온도감도
                case 415:   // 냉방b3외기영하 기준보정치
                case 419:   // 냉방a4 시간별 보정치
                case 420:   // 냉방b4 기준수온도감도
                case 421:   // 냉방b4 외기영하 기준보정치
                case 424:   // 냉방a5 시간별 보정치
                case 425:   // 냉방b5 기준수온도감도
                case 426:   // 냉방b5 외기영하 기준보정치
                case 430:   // 급랭감도
                case 431:   // 급랭시간
                case 432:   // 급랭정지 입수온도
                case 439:   // 히팅블럭설정
                case 456:   // 고온수 운전효율 개선보정치
                case 458:   // Hybrid 전환모드
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retVal = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Three-state setting: 0 selects the unused text, 1 the always2 text and 2 the run
                // text. Other values leave the result empty.
                case 314:   // 난방b1 사용여부
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always2"));
                    else if (value == 2)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;
                // These registers use -1.1 as the off marker. The test is an exact double
                // comparison, so only that literal value prints the unused text; a value such as
                // -1.10001 prints as a number with its unit.
                case 326:   // 급탕a2 사용유무
                case 397:   // 냉방a1 사용유무
                case 398:   // 냉방b1 사용유무
                case 399:   // 냉방b2 사용유무
                case 408:   // 냉방b2 Setting
                case 409:   // 냉방c 사용유무
                case 410:   // 냉방c Setting
                case 440:   // 상시 부하률
                case 443:   // Pump조정 입수온도
                case 447:   // 상시가동온도
                    if (value == -1.1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retVal = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For this register the off marker is -40.1, compared exactly in the same way.
                case 325:   // 급탕a2 Setting
                    if (value == -40.1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retVal = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For this register the off marker is -50.1, compared exactly.
                case 438:   // 수냉식감도
                    if (value == -50.1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retVal = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Refrigerant selection: 0 to 6 pick a fixed name, in the listed order from R22 to
                // R744. Value 7, a negative value or a fractional value leaves the result empty.
                case 455:   // 냉매종류
                    if(value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R22");
                    else if(value == 1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R134a");
                    else if(value == 2)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R404a");
                    else if(value == 3)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R407");
                    else if(value == 4)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R410");
                    else if(value == 5)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R507");
                    else if(value == 6)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R744");
                    break;
            }

            return retVal;
        }
        
        /// <summary>
        /// Fills items with one entry per set alarm bit in registers 298 to 301 and returns how
        /// many were added, or -1 when items is null. Keys are fixed per bit (0 to 37) rather than
        /// sequential, so the key alone tells which alarm fired. For example, if only bit 0x01 of
        /// register 299's second byte is set, the result is {15: lp text} and the method returns 1.
        /// </summary>
        public int CheckWarningData(Controller controller, Byte[] data, Dictionary<int, string> items)
        {
            // A null list is reported as -1 so the caller can tell it apart from a result of zero
            // alarms.
            if (items == null)
                return -1;

            // Clearing first keeps the fixed keys unique. Without it, a second call would hit a
            // duplicate key in Dictionary.Add and throw.
            items.Clear();

            // devPos is the byte offset that CalAddress.mGetConverterAddressPos gives for the
            // register. Each register is tested as two bytes, devPos + 0 and devPos + 1. For
            // register 298 the byte at devPos + 1 supplies keys 0 to 7.
            int devPos = CalAddress.mGetConverterAddressPos(298);
            if ((data[devPos + 1] & 0x01) > 0)   // Bit(298 | 0x2C0A-0x2C0B)
                items.Add(0, Res2Str("pump"));
            if ((data[devPos + 1] & 0x02) > 0)   // Bit(298 | 0x2C0A-0x2C0B)
                items.Add(1, Res2Str("fan1"));
            if ((data[devPos + 1] & 0x04) > 0)   // Bit(298 | 0x2C0A-0x2C0B)
                items.Add(2, Res2Str("fan2"));
            if ((data[devPos + 1] & 0x08) > 0)   // Bit(298 | 0x2C0A-0x2C0B)
                items.Add(3, Res2Str("comp"));
            if ((data[devPos + 1] & 0x10) > 0)   // Bit(298 | 0x2C0A-0x2C0B)
                items.Add(4, "WFS1");
            if ((data[devPos + 1] & 0x20) > 0)   // Bit(298 | 0x2C0A-0x2C0B)
                items.Add(5, "WFS2");
            if ((data[devPos + 1] & 0x40) > 0)   // Bit(298 | 0x2C0A-0x2C0B)
                items.Add(6, "NPR");
            if ((data[devPos + 1] & 0x80) > 0)   // Bit(298 | 0x2C0A-0x2C0B)
                items.Add(7, Res2Str("cold_water_outlet_low_temp"));
            // The first byte of register 298 continues the numbering at 8. Bit 0x10 has no entry,
            // so keys 11 and 12 belong to bits 0x08 and 0x20.
            if ((data[devPos + 0] & 0x01) > 0)   // Bit(298 | 0x2C08-0x2C09)
                items.Add(8, Res2Str("hot_water_outlet_high_temp"));
            if ((data[devPos + 0] & 0x02) > 0)   // Bit(298 | 0x2C08-0x2C09)
                items.Add(9, Res2Str("hot_water_outlet_low_temp"));
            if ((data[devPos + 0] & 0x04) > 0)   // Bit(298 | 0x2C08-0x2C09)
                items.Add(10, Res2Str("cold_water_outlet_high_temp"));
            if ((data[devPos + 0] & 0x08) > 0)   // Bit(298 | 0x2C08-0x2C09)
                items.Add(11, Res2Str("defrost_unstable"));
            if ((data[devPos + 0] & 0x20) > 0)   // Bit(298 | 0x2C08-0x2C09)
                items.Add(12, Res2Str("oa_inhale_temp_diff"));
            if ((data[devPos + 0] & 0x40) > 0)   // Bit(298 | 0x2C08-0x2C09)
                items.Add(13, Res2Str("discharge_high_temp"));
            if ((data[devPos + 0] & 0x80) > 0)   // Bit(298 | 0x2C08-0x2C09)
                items.Add(14, Res2Str("hp"));

            // Register 299 contributes only bits 0x01, 0x04 and 0x08 of its second byte. Bit 0x02
            // and the whole first byte are not turned into entries.
            devPos = CalAddress.mGetConverterAddressPos(299);
            if ((data[devPos + 1] & 0x01) > 0)   // Bit(299 | 0x2C0E-0x2C0F)
                items.Add(15, Res2Str("lp"));
            if ((data[devPos + 1] & 0x04) > 0)   // Bit(299 | 0x2C0E-0x2C0F)
                items.Add(16, Res2Str("freeze"));
            if ((data[devPos + 1] & 0x08) > 0)   // Bit(299 | 0x2C0E-0x2C0F)
                items.Add(17, "OCS");

            // Register 300 maps sensor faults. Bits 0x01 to 0x80 of its second byte give AI1 to
            // AI8 (keys 18 to 25), and its first byte gives MC-8NT ports 1 to 8 (keys 26 to 33).
            devPos = CalAddress.mGetConverterAddressPos(300);
            if ((data[devPos + 1] & 0x01) > 0)   // Bit(300 | 0x2C10-0x2C11)
                items.Add(18, "AI1");
            if ((data[devPos + 1] & 0x02) > 0)   // Bit(300 | 0x2C10-0x2C11)
                items.Add(19, "AI2");
            if ((data[devPos + 1] & 0x04) > 0)   // Bit(300 | 0x2C10-0x2C11)
                items.Add(20, "AI3");
            if ((data[devPos + 1] & 0x08) > 0)   // Bit(300 | 0x2C10-0x2C11)
                items.Add(21, "AI4");
            if ((data[devPos + 1] & 0x10) > 0)   // Bit(300 | 0x2C10-0x2C11)
                items.Add(22, "AI5");
            if ((data[devPos + 1] & 0x20) > 0)   // Bit(300 | 0x2C10-0x2C11)
                items.Add(23, "AI6");
            if ((data[devPos + 1] & 0x40) > 0)   // Bit(300 | 0x2C10-0x2C11)
                items.Add(24, "AI7");
            if ((data[devPos + 1] & 0x80) > 0)   // Bit(300 | 0x2C10-0x2C11)
                items.Add(25, "AI8");
            if ((data[devPos + 0] & 0x01) > 0)   // Bit(300 | 0x2C12-0x2C13)
                items.Add(26, "MC-8NT Port1");
            if ((data[devPos + 0] & 0x02) > 0)   // Bit(300 | 0x2C12-0x2C13)
                items.Add(27, "MC-8NT Port2");
            if ((data[devPos + 0] & 0x04) > 0)   // Bit(300 | 0x2C12-0x2C13)
                items.Add(28, "MC-8NT Port3");
            if ((data[devPos + 0] & 0x08) > 0)   // Bit(300 | 0x2C12-0x2C13)
                items.Add(29, "MC-8NT Port4");
            if ((data[devPos + 0] & 0x10) > 0)   // Bit(300 | 0x2C12-0x2C13)
                items.Add(30, "MC-8NT Port5");
            if ((data[devPos + 0] & 0x20) > 0)   // Bit(300 | 0x2C12-0x2C13)
                items.Add(31, "MC-8NT Port6");
            if ((data[devPos + 0] & 0x40) > 0)   // Bit(300 | 0x2C12-0x2C13)
                items.Add(32, "MC-8NT Port7");
            if ((data[devPos + 0] & 0x80) > 0)   // Bit(300 | 0x2C12-0x2C13)
                items.Add(33, "MC-8NT Port8");

            // Register 301 adds the last four keys from the low four bits of its second byte. With
            // every listed bit set, the method returns 38.
            devPos = CalAddress.mGetConverterAddressPos(301);
            if ((data[devPos + 1] & 0x01) > 0)   // Bit(301 | 0x2C14-0x2C15)
                items.Add(34, Res2Str("hp_sensor"));
            if ((data[devPos + 1] & 0x02) > 0)   // Bit(301 | 0x2C14-0x2C15)
                items.Add(35, Res2Str("lp_sensor"));
            if ((data[devPos + 1] & 0x04) > 0)   // Bit(301 | 0x2C14-0x2C15)
                items.Add(36, "SPG-FC 통신");
            if ((data[devPos + 1] & 0x08) > 0)   // Bit(301 | 0x2C14-0x2C15)
                items.Add(37, Res2Str("mc8nt_comm"));

            // This is the LINQ Count() extension, which on a Dictionary gives the same number as
            // its Count property.
            return items.Count();
        }

        /// <summary>
        /// Reports running when bit 0x01 of the second byte of register 297 is set. Only data is
        /// read; the controller argument is ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, Byte[] data)
        {
            int devPos = CalAddress.mGetConverterAddressPos(297);
            if ((data[devPos + 1] & 0x01) > 0)   //  Bit(297-0x2c00~0x2C01) Bit15
                return true;
            return false;
        }

        /// <summary>
        /// Returns true when any of the eight bytes from the position of register 298 onward is
        /// non-zero. That covers registers 298 to 301 if mGetConverterAddressPos places registers
        /// two bytes apart. Any set bit counts, including bits that CheckWarningData has no entry
        /// for, so this can return true while CheckWarningData reports 0 items.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, Byte[] data)
        {
            int devPos = CalAddress.mGetConverterAddressPos(298);
            if (data[devPos] > 0x0 || data[devPos + 1] > 0x0 || data[devPos + 2] > 0x0 || data[devPos + 3] > 0x0 || data[devPos + 4] > 0x0 ||
                data[devPos + 5] > 0x0 || data[devPos + 6] > 0x0 || data[devPos + 7] > 0x0)
                return true;
            
            return false;
        }

        /// <summary>
        /// Appends one sample per trend slot to controller.loggingDataForStatus, using slots 0 to
        /// 13 in the same order as GetTrendDataItems. Each slot reads recent_data at its trend
        /// address minus 200: slot 0 reads recent_data[13], and SummaryTrendData reports it as 213.
        /// The enable bits in recent_data[134] and [235] are in the same bit order as the use flags
        /// that UpdateUIForControllerItem reads from registers 334 and 435.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // index is the slot position and must advance exactly once per block. Otherwise every
            // later slot would be reported under the wrong address.
            int index = 0;
            double tmp;

            // AI1
            if ((controller.recent_data[134] & 0x01) > 0)
            {
                // When the sensor is enabled, the raw reading is scaled by 0.1, so a raw 235 logs
                // 23.5; it is not rounded here. When the sensor is disabled, the slot is cleared
                // and earlier samples in the interval are discarded. SummaryTrendData then skips
                // the slot unless it is re-enabled and sampled again before the summary.
                tmp = controller.recent_data[13] * 0.1;
                controller.loggingDataForStatus[index].AddValue(tmp);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            // index advances whether or not a sample was taken, which keeps every slot at its
            // fixed position.
            index++;

            // AI2
            if ((controller.recent_data[134] & 0x02) > 0)
            {
                tmp = controller.recent_data[14] * 0.1;
                controller.loggingDataForStatus[index].AddValue(tmp);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            index++;

            // AI3
            if ((controller.recent_data[134] & 0x04) > 0)
            {
                tmp = controller.recent_data[15] * 0.1;
                controller.loggingDataForStatus[index].AddValue(tmp);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            index++;

            // AI4
            if ((controller.recent_data[134] & 0x08) > 0)
            {
                tmp = controller.recent_data[16] * 0.1;
                controller.loggingDataForStatus[index].AddValue(tmp);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            index++;

            // AI5
            if ((controller.recent_data[134] & 0x10) > 0)
            {
                tmp = controller.recent_data[17] * 0.1;
                controller.loggingDataForStatus[index].AddValue(tmp);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            index++;

            // AI6
            if ((controller.recent_data[134] & 0x20) > 0)
            {
                tmp = controller.recent_data[18] * 0.1;
                controller.loggingDataForStatus[index].AddValue(tmp);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            index++;

            // AI7
            if ((controller.recent_data[134] & 0x40) > 0)
            {
                tmp = controller.recent_data[19] * 0.1;
                controller.loggingDataForStatus[index].AddValue(tmp);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            index++;

            // AI8
            if ((controller.recent_data[134] & 0x80) > 0)
            {
                tmp = controller.recent_data[20] * 0.1;
                controller.loggingDataForStatus[index].AddValue(tmp);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            index++;

            // MC-8NT Port1
            if ((controller.recent_data[235] & 0x01) > 0)
            {
                // Only ports 1 to 3 are trended. They are gated by bits 0x01 to 0x04 of
                // recent_data[235] and read recent_data[29] to [31].
                tmp = controller.recent_data[29] * 0.1;
                controller.loggingDataForStatus[index].AddValue(tmp);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            index++;

            // MC-8NT Port2
            if ((controller.recent_data[235] & 0x02) > 0)
            {
                tmp = controller.recent_data[30] * 0.1;
                controller.loggingDataForStatus[index].AddValue(tmp);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            index++;

            // MC-8NT Port3
            if ((controller.recent_data[235] & 0x04) > 0)
            {
                tmp = controller.recent_data[31] * 0.1;
                controller.loggingDataForStatus[index].AddValue(tmp);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            index++;

            // 과열도
            tmp = Math.Round(controller.recent_data[38] * 0.1, 1);
            // Superheat, HP and LP have no enable bit, so they are sampled on every call. They are
            // rounded to one decimal at logging time; the sensor slots above are rounded only when
            // summarised.
            controller.loggingDataForStatus[index].AddValue(tmp);
            index++;

            // HP
            tmp = Math.Round(controller.recent_data[39] * 0.1, 1);
            controller.loggingDataForStatus[index].AddValue(tmp);
            index++;

            // LP
            tmp = Math.Round(controller.recent_data[40] * 0.1, 1);
            controller.loggingDataForStatus[index].AddValue(tmp);
        }

        /// <summary>
        /// Turns each non-empty logging slot into one trend item keyed by its register address. It
        /// then resets the buffer and the interval start, so each call summarises only the samples
        /// logged since the previous call. A slot with a zero count, whether never sampled or
        /// cleared by TrendDataLogging, adds no item.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // max, min and avg are reused for every slot. Each one is assigned before it is used,
            // so no value carries over from one slot to the next.
            double max = 0;
            double min = 0;
            double avg = 0;

            // A new TrendLogItems is created on each call and filled only through AddTrendItem.
            TrendLogItems trendLog = new TrendLogItems(controller);

            int index = 0;

            // AI1
            if(controller.loggingDataForStatus[index].count > 0)
            {
                // Max and min come from the slot's own tracked values; this method only rounds
                // them to one decimal.
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                // The average is sum divided by count, and the count > 0 test above prevents a
                // division by zero. For example, samples 20.0, 21.0 and 22.5 give 63.5 / 3 =
                // 21.1666…, which rounds to 21.2.
                avg = (double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                // Values are passed in the order max, avg, min. The address 213 is the one
                // GetTrendDataItemAddress returns for index 0, tying this slot to its label.
                trendLog.AddTrendItem(213, max, avg, min, 0);
            }
            index++;

            // AI2
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLog.AddTrendItem(214, max, avg, min, 0);
            }
            index++;

            // AI3
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLog.AddTrendItem(215, max, avg, min, 0);
            }
            index++;

            // AI4
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLog.AddTrendItem(216, max, avg, min, 0);
            }

            index++;

            // AI5
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLog.AddTrendItem(217, max, avg, min, 0);
            }

            index++;

            // AI6
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLog.AddTrendItem(218, max, avg, min, 0);
            }

            index++;

            // AI7
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLog.AddTrendItem(219, max, avg, min, 0);
            }

            index++;

            // AI8
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLog.AddTrendItem(220, max, avg, min, 0);
            }

            index++;

            // MC-8NT Port1
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLog.AddTrendItem(229, max, avg, min, 0);
            }

            index++;

            // MC-8NT Port2
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLog.AddTrendItem(230, max, avg, min, 0);
            }

            index++;

            // MC-8NT Port3
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLog.AddTrendItem(231, max, avg, min, 0);
            }

            index++;

            // 과열도
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                // Slot 11 is reported under 238, which is where TrendDataLogging logs the
                // superheat value from recent_data[38].
                trendLog.AddTrendItem(238, max, avg, min, 0);
            }

            index++;

            // HP
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLog.AddTrendItem(239, max, avg, min, 0);
            }

            index++;

            // LP
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLog.AddTrendItem(240, max, avg, min, 0);
            }

            // Clearing starts a new interval. A second call without new logging would therefore
            // return no items.
            controller.ClearLoggingBuffer();
            // Marks the start of the next interval, in local time.
            controller.first_data_logging_time = DateTime.Now;

            return trendLog;
        }


        /// <summary>
        /// Writes one controller's block of the daily sheet starting at column datum. On success it
        /// moves datum 13 columns to the right so the next controller's block follows directly. Any
        /// exception from layout or printing returns false and leaves datum unchanged, because the
        /// increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                // The frame must be drawn before the values so the value cells sit inside the
                // headings and borders it lays out.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // 13 is one column per printed item: AI1 to AI8, MC8NT1 to MC8NT3, HP and LP.
                // Superheat is not part of the Excel block.
                datum += 13;
            }
            catch
            {
                // Every exception is folded into a false result, so the caller gets no detail
                // about what failed.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the Excel trend export for this controller. It has the same 13 items and
        /// addresses as the daily sheet and likewise leaves out superheat (238). The first ten
        /// items set horizontalWidth to 10; the last three keep the default.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup EData = new Common.ExcelDraw.ExcelTrendGroup
                (controller.Name,
                 new Common.ExcelDraw.ExcelTrenditems[] {
                new Common.ExcelDraw.ExcelTrenditems("AI1", 213) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("AI2", 214) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("AI3", 215) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("AI4", 216) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("AI5", 217) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("AI6", 218) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("AI7", 219) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("AI8", 220) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("MC8NT1", 229) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("MC8NT2", 230) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("MC8NT3", 231),
                new Common.ExcelDraw.ExcelTrenditems("HP", 239),
                new Common.ExcelDraw.ExcelTrenditems("LP", 240)
                 });


            return EData;

        }

        /// <summary>
        /// Draws the empty frame for one controller block: a merged title in row 4 over columns
        /// datum to datum + 12, the item headings, and borders down to row 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT. ExcelCellBase.GetAddress takes the row before the
        /// column, so datum is a column index throughout, even where the local variable is named
        /// row.
        /// </summary>
        void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // With no worksheet nothing is drawn, and the caller still advances datum.
            if (ws == null)
                return;

            int row;
            string range = string.Empty;
            // colSpan is the offset of the last column, 12, which gives the 13 columns datum to
            // datum + 12.
            int colSpan = 12;

            row = datum + colSpan;
            // Row 4, columns datum to datum + 12. For example, datum 3 merges row 4, columns 3 to
            // 15, for the controller name.
            range = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", true,
                ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            // Each heading gets the next position from datum to datum + 12, in the same order in
            // which ExcelPrintDataForDaily prints values, so headings and data line up.
            ExcelDrawTrendItem(ws, row++, "AI1", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "AI2", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, row++, "AI3", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "AI4", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, row++, "AI5", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "AI6", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, row++, "AI7", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "AI8", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, row++, "MC8NT1", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "MC8NT2", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, row++, "MC8NT3", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "HP", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "LP", ref excelCellColor4, false);

            row = datum + colSpan;
            // Draws a thin outline around the whole block. Its corners are rows 4 and 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT at columns datum and datum + 12.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + colSpan;
            // Row 5 gets top and bottom rules and row 6 a bottom rule across the block. These set
            // the title and heading rows apart from the record rows.
            range = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Thin;

            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += colSpan;
            range = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row++;
            // Every second column (datum + 1, + 3, … + 11) gets left and right rules over rows 5
            // to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. Those two edges also bound the neighbouring
            // columns, so all 13 columns are separated without styling each one.
            for (row = datum + 1; row < datum + colSpan; row += 2)
            {
                range = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                ws.Cells[range].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }

            // Convert.ToChar gives the char whose code is datum + 12. It widens back to that same
            // int when passed to GetAddress, so the range still ends at column datum + 12.
            char RowChar = Convert.ToChar(datum + colSpan);
            // Draws dotted separators under record rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            // The last record row is bounded by the outline instead.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                range = ExcelCellBase.GetAddress(i + 7, datum, i + 7, RowChar);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the stored values for the 13 addresses into consecutive positions from datum,
        /// matching the headings.
        /// </summary>
        void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            // A null worksheet or log returns without writing. ExcelPrintData still reports
            // success in that case.
            if (logValues == null)
                return;

            int row;
            string range = string.Empty;

            row = datum;
            // The address order must match the heading order in ExcelBaseLayoutForDaily; swapping
            // a line here would put values under the wrong heading.
            ExcelPrintLogValues(ws, logValues, 213, row++);
            ExcelPrintLogValues(ws, logValues, 214, row++);
            ExcelPrintLogValues(ws, logValues, 215, row++);
            ExcelPrintLogValues(ws, logValues, 216, row++);
            ExcelPrintLogValues(ws, logValues, 217, row++);
            ExcelPrintLogValues(ws, logValues, 218, row++);
            ExcelPrintLogValues(ws, logValues, 219, row++);
            ExcelPrintLogValues(ws, logValues, 220, row++);
            ExcelPrintLogValues(ws, logValues, 229, row++);
            ExcelPrintLogValues(ws, logValues, 230, row++);
            ExcelPrintLogValues(ws, logValues, 231, row++);
            ExcelPrintLogValues(ws, logValues, 239, row++);
            ExcelPrintLogValues(ws, logValues, 240, row++);
        }

        /// <summary>
        /// Fills items with the 14 trend labels in slot order and returns 14, or -1 for a null
        /// list. Each label's position is the index that GetTrendDataItemAddress expects.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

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
            // Index 11 is the only label fetched through Res2Str; the other labels are fixed text.
            items.Add(Res2Str("superheat_degree"));
            items.Add("HP");
            items.Add("LP");

            return items.Count();
        }

        /// <summary>
        /// Maps a trend slot index to its register address: 0 to 7 give 213 to 220, 8 to 10 give
        /// 229 to 231, and 11 to 13 give 238 to 240.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // Any index outside 0 to 13 keeps 0xFFFF, a value that matches none of the addresses
            // used here.
            UInt16 address = 0xFFFF;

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
                address = 238;
            else if (index == 12)
                address = 239;
            else if (index == 13)
                address = 240;

            return address;
        }

        /// <summary>
        /// Number of requests in one polling cycle. GetPollingData accepts indices from 0 up to
        /// this value minus one.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 3;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read-holding-registers request for slave id. The layout is
        /// id, function 0x03, start register, register count, then the CRC from CRC.GetCRC16 over
        /// the first six bytes. Index 0 reads 90 registers from 200, index 1 reads 100 from 290 and
        /// index 2 reads 81 from 390, covering 200 to 470 without gaps.
        /// </summary>
        public Byte[] GetPollingData(byte id, int index)
        {
            UInt16 Int16Value;
            Byte[] ByteValue = null;

            if(index == 0)
            {
                Byte[] onePacket = new byte[8];
                onePacket[0] = id;
                onePacket[1] = 0x03;      // READ_HOLDING_REGISTERS;

                Int16Value = 200;
                // BitConverter.GetBytes follows the machine's byte order. On a little-endian host
                // element [1] is the high byte, so writing [1] then [0] sends the value
                // big-endian. For example, 200 = 0x00C8 goes out as 0x00, 0xC8.
                ByteValue = BitConverter.GetBytes(Int16Value);
                onePacket[2] = ByteValue[1];
                onePacket[3] = ByteValue[0];

                // 90 registers starting at 200 end at 289, just before the second request begins.
                Int16Value = 90;
                ByteValue = BitConverter.GetBytes(Int16Value);
                onePacket[4] = ByteValue[1];
                onePacket[5] = ByteValue[0];

                // The CRC covers id through the count, so it must be computed after bytes 0 to 5
                // are set. Its two bytes are placed in the same [1], [0] order as the other
                // fields.
                Int16Value = CRC.GetCRC16(onePacket, 6);
                ByteValue = BitConverter.GetBytes(Int16Value);
                onePacket[6] = ByteValue[1];
                onePacket[7] = ByteValue[0];

                return onePacket;
            }
            else if(index == 1)
            {
                Byte[] onePacket = new byte[8];
                onePacket[0] = id;
                onePacket[1] = 0x03;      // READ_HOLDING_REGISTERS;

                // 290 = 0x0122 is sent as 0x01, 0x22. Its 100 registers end at 389, just before
                // the third request.
                Int16Value = 290;
                ByteValue = BitConverter.GetBytes(Int16Value);
                onePacket[2] = ByteValue[1];
                onePacket[3] = ByteValue[0];

                Int16Value = 100;
                ByteValue = BitConverter.GetBytes(Int16Value);
                onePacket[4] = ByteValue[1];
                onePacket[5] = ByteValue[0];

                Int16Value = CRC.GetCRC16(onePacket, 6);
                ByteValue = BitConverter.GetBytes(Int16Value);
                onePacket[6] = ByteValue[1];
                onePacket[7] = ByteValue[0];

                return onePacket;
            }
            else if (index == 2)
            {
                Byte[] onePacket = new byte[8];
                onePacket[0] = id;
                onePacket[1] = 0x03;      // READ_HOLDING_REGISTERS;

                Int16Value = 390;
                ByteValue = BitConverter.GetBytes(Int16Value);
                onePacket[2] = ByteValue[1];
                onePacket[3] = ByteValue[0];

                // 81 registers from 390 end at 470, the last register this class reads.
                Int16Value = 81;
                ByteValue = BitConverter.GetBytes(Int16Value);
                onePacket[4] = ByteValue[1];
                onePacket[5] = ByteValue[0];

                Int16Value = CRC.GetCRC16(onePacket, 6);
                ByteValue = BitConverter.GetBytes(Int16Value);
                onePacket[6] = ByteValue[1];
                onePacket[7] = ByteValue[0];

                return onePacket;
            }

            // Any index other than 0, 1 or 2 yields no request.
            return null;

        }

        /// <summary>
        /// Assembles one polling cycle from the three replies. The stage comes from
        /// controller.DataBufferingCount, and a reply is accepted only if its length matches the
        /// reply to that stage's request. A reply of N registers is 3 header bytes, 2N data bytes
        /// and 2 CRC bytes: 185 for 90, 205 for 100 and 167 for 81. A length mismatch at any stage
        /// clears the buffer so the cycle starts over, and the method returns true only when the
        /// third reply completes the set.
        /// </summary>
        public Boolean CheckRecvData(Controller controller, Byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // First reply: passed from offset 0 with length - 2 = 183, so the 3 header bytes
                // stay in front of the data and the CRC is dropped.
                if (length == 185)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 1)
            {
                if (length == 205)
                {
                    // Second reply: passed from offset 3 with length - 5 = 200, which is exactly
                    // the data of the 100 registers, without header or CRC.
                    controller.BufferingData(packet, 3, length - 5);
                }
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 167)
                {
                    // Third reply: passed from offset 3 with length - 3, which is 164 for a
                    // 167-byte reply. Accepting it ends the cycle, so true is returned.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            // An accepted first or second reply, or any rejected reply, returns false. The caller
            // keeps receiving until the third stage succeeds.
            return false;
        }

        /// <summary>
        /// 700 is 14 columns of 50 each, the width PrintLogData lays out.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 700;
        }

        /// <summary>
        /// Prints one controller's log page: the name across 700 units at y = 70, a 40-high heading
        /// row at y = 100, then one 50-wide value column per trend slot from y = 140. Unlike the
        /// Excel block, this layout includes superheat (238), giving 14 columns that match
        /// GetTrendDataItems. leftOffset is a value parameter, so advancing it here does not move
        /// the caller's position.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topPadding = 70;
            int selWidth = GetPrintPageWidth();

            // The name row is 30 high, which is why the headings start 30 lower, at 100.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topPadding, selWidth, 30, mSFAlignmentCenter);
            topPadding = topPadding + 30;

            // Heading x positions step by 50 from leftOffset, so the last heading (LP) spans
            // leftOffset + 650 to leftOffset + 700.
            DrawTextWithRect("AI1", g, mNormalFont, leftOffset, topPadding, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 50, topPadding, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 100, topPadding, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 150, topPadding, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI5", g, mNormalFont, leftOffset + 200, topPadding, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI6", g, mNormalFont, leftOffset + 250, topPadding, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI7", g, mNormalFont, leftOffset + 300, topPadding, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI8", g, mNormalFont, leftOffset + 350, topPadding, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT1", g, mNormalFont, leftOffset + 400, topPadding, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT2", g, mNormalFont, leftOffset + 450, topPadding, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT3", g, mNormalFont, leftOffset + 500, topPadding, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("superheat_degree"), g, mNormalFont, leftOffset + 550, topPadding, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("HP", g, mNormalFont, leftOffset + 600, topPadding, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("LP", g, mNormalFont, leftOffset + 650, topPadding, 50, 40, mSFAlignmentCenter);

            // The 40-high heading row pushes the data to y = 140. Every column starts at this same
            // height.
            topPadding = topPadding + 40;
            int lineStart = topPadding;

            // Each PrintLogDataItem call draws one column. leftOffset is then advanced by 50 so
            // each column's values sit under the heading at the same x.
            PrintLogDataItem(g, 213, logValues, leftOffset, topPadding, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 214, logValues, leftOffset, topPadding, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 215, logValues, leftOffset, topPadding, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 216, logValues, leftOffset, topPadding, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 217, logValues, leftOffset, topPadding, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 218, logValues, leftOffset, topPadding, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 219, logValues, leftOffset, topPadding, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 220, logValues, leftOffset, topPadding, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 229, logValues, leftOffset, topPadding, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 230, logValues, leftOffset, topPadding, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, topPadding, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 238, logValues, leftOffset, topPadding, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 239, logValues, leftOffset, topPadding, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 240, logValues, leftOffset, topPadding, false, PageNo);
            leftOffset += 50;
        }


        /// <summary>
        /// Creates a new detail view for the controller on every call.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            var detailView = new DV_ESSHPDDC478HEATTANKV100(controller);
            // The view is returned only after InitializeUI has run, so callers receive it already
            // built.
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Creates a list item that carries only the converter id, controller id and name. Its
        /// value fields start blank and are filled later by UpdateUIForControllerItem.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "", "", "", "", "", "", "", "", 0, false, false, false, false);
        }

        /// <summary>
        /// When no reply arrives, resetting the item is left entirely to
        /// ControllerItem.InitDataForNoReply; the controller argument is not read.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the four value slots of a list item from packet. Register 334 holds per-sensor
        /// use bits, register 435 three more use bits, and register 441 picks one of three layouts
        /// (0, 1 or any other value). Each slot's visibility follows its use bit. Its name and
        /// value are written only when that bit is set, so a hidden slot keeps the text it had
        /// before.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, Byte[] packet)
        {
            Byte[] devData = new Byte[2];
            Int16 tempData;

            // Bits 0 to 7 of register 334, least significant first. For example, 0x0041 sets
            // bOATemp_Use (bit 0) and bLoadSideINTemp_Use (bit 6).
            UInt16 radioData = CalAddress.mGetConverterAddrToUInt16(packet, 334);

            bool bOATemp_Use = (radioData & 0x01) > 0;
            bool bHeatSourceSideINTemp_Use = ((radioData >> 1) & 0x01) > 0;
            bool bHeatSourceSideOUTTemp_Use = ((radioData >> 2) & 0x01) > 0;
            bool bCompINTemp_Use = ((radioData >> 3) & 0x01) > 0;
            bool bWaterINTemp_Use = ((radioData >> 4) & 0x01) > 0;
            bool bWaterOUTTemp_Use = ((radioData >> 5) & 0x01) > 0;
            bool bLoadSideINTemp_Use = ((radioData >> 6) & 0x01) > 0;
            bool bLoadSideOUTTemp_Use = ((radioData >> 7) & 0x01) > 0;

            // Bits 0 to 2 of register 435. In layout 1, bit 0 gates the value from 229 and bit 1
            // gates the value from 230.
            radioData = CalAddress.mGetConverterAddrToUInt16(packet, 435);
            bool bIntergrated_Use = (radioData & 0x01) > 0;
            bool bHotWater_Use = ((radioData >> 1) & 0x01) > 0;
            bool bColdWater_Use = ((radioData >> 2) & 0x01) > 0;
            
            // The layout selector is compared as a whole register, so any value other than 0 or 1
            // falls to the last branch.
            radioData = CalAddress.mGetConverterAddrToUInt16(packet, 441);

            // Layout 0 shows outside air (213), Comp In (216), Water In (219) and Water Out (220).
            if (radioData == 0)
            {
                item.IsShowValue1 = bOATemp_Use;
                item.IsShowValue2 = bCompINTemp_Use;
                item.IsShowValue3 = bLoadSideINTemp_Use;
                item.IsShowValue4 = bLoadSideOUTTemp_Use;

                if (bOATemp_Use)
                {
                    item.Value1Name = Res2Str("oa_temper");
                    tempData = CalAddress.mGetConverterAddrToInt16(packet, 213);
                    // Readings are signed 16-bit values in tenths of a degree, shown with one
                    // decimal. Raw -35 gives "-3.5℃", and raw 0xFFCE reads as -50 and gives
                    // "-5.0℃".
                    item.Value1Current = string.Format("{0:F1}℃", tempData * 0.1);
                }

                if (bCompINTemp_Use)
                {
                    item.Value2Name = "Comp In";
                    tempData = CalAddress.mGetConverterAddrToInt16(packet, 216);
                    item.Value2Current = string.Format("{0:F1}℃", tempData * 0.1);
                }

                if (bLoadSideINTemp_Use)
                {
                    item.Value3Name = "Water In";
                    tempData = CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value3Current = string.Format("{0:F1}℃", tempData * 0.1);
                }

                if (bLoadSideOUTTemp_Use)
                {
                    item.Value4Name = "Water Out";
                    tempData = CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value4Current = string.Format("{0:F1}℃", tempData * 0.1);
                }
            }
            else if (radioData == 1)
            {
                // Layout 1 shows hot water in and out from 219 and 220, and cold water in and out
                // from 229 and 230.
                item.IsShowValue1 = bLoadSideINTemp_Use;
                item.IsShowValue2 = bLoadSideOUTTemp_Use;
                item.IsShowValue3 = bIntergrated_Use;
                item.IsShowValue4 = bHotWater_Use;

                if (bLoadSideINTemp_Use)
                {
                    item.Value1Name = string.Format("{0} IN", Res2Str("hot_water"));
                    tempData = CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value1Current = string.Format("{0:F1}℃", tempData * 0.1);
                }

                if (bLoadSideOUTTemp_Use)
                {
                    item.Value2Name = string.Format("{0} Out", Res2Str("hot_water"));
                    tempData = CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value2Current = string.Format("{0:F1}℃", tempData * 0.1);
                }

                if (bIntergrated_Use)
                {
                    item.Value3Name = string.Format("{0} In", Res2Str("cold_water"));
                    tempData = CalAddress.mGetConverterAddrToInt16(packet, 229);
                    item.Value3Current = string.Format("{0:F1}℃", tempData * 0.1);
                }

                if (bHotWater_Use)
                {
                    item.Value4Name = string.Format("{0} Out", Res2Str("cold_water"));
                    tempData = CalAddress.mGetConverterAddrToInt16(packet, 230);
                    item.Value4Current = string.Format("{0:F1}℃", tempData * 0.1);
                }
            }
            else
            {
                // Any other layout value shows heat source side in and out (214 and 215) and load
                // side in and out (219 and 220). Registers 219 and 220 appear in all three
                // layouts.
                item.IsShowValue1 = bHeatSourceSideINTemp_Use;
                item.IsShowValue2 = bHeatSourceSideOUTTemp_Use;
                item.IsShowValue3 = bLoadSideINTemp_Use;
                item.IsShowValue4 = bLoadSideOUTTemp_Use;

                if (bHeatSourceSideINTemp_Use)
                {
                    item.Value1Name = string.Format("{0} IN", Res2Str("heat_source_side"));
                    tempData = CalAddress.mGetConverterAddrToInt16(packet, 214);
                    item.Value1Current = string.Format("{0:F1}℃", tempData * 0.1);
                }

                if (bHeatSourceSideOUTTemp_Use)
                {
                    item.Value2Name = string.Format("{0} Out", Res2Str("heat_source_side"));
                    tempData = CalAddress.mGetConverterAddrToInt16(packet, 215);
                    item.Value2Current = string.Format("{0:F1}℃", tempData * 0.1);
                }

                if (bLoadSideINTemp_Use)
                {
                    item.Value3Name = string.Format("{0} In", Res2Str("load_side"));
                    tempData = CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value3Current = string.Format("{0:F1}℃", tempData * 0.1);
                }

                if (bLoadSideOUTTemp_Use)
                {
                    item.Value4Name = string.Format("{0} Out", Res2Str("load_side"));
                    tempData = CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value4Current = string.Format("{0:F1}℃", tempData * 0.1);
                }
            }
            
            // Running, warning and connection state are copied from the controller rather than
            // decoded from packet. Defrost is the only status flag decoded here.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Defrost is bit 0x10 of register 297, the same register that RunControl writes and
            // CheckControllerIsRunning reads.
            UInt16 defrostRun = CalAddress.mGetConverterAddrToUInt16(packet, 297);
            item.IsDefrosting = (defrostRun & 0x10) > 0;
            item.IsConnected = controller.IsConnected;
        }

        /// <summary>
        /// Floor-plan drawing is handed to the shared FPP_ESSHP101 instance, with the same packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, Byte[] packet)
        {
            FPP_ESSHP101.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Sends the run or stop request through XProtocolManager.ChangeBit for register 297. It
        /// passes bRun along with the run_handling text and the "Run" and "Stop" labels.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 297, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }
    }
}
