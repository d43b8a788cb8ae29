/*
 * Implements one controller type's polling, decoding, trend logging, report drawing and control
 * commands as a single shared instance. Two Modbus function-3 reads cover registers 200 to 299 and
 * 300 to 400. CheckRecvData checks each reply's length and appends both replies to the
 * controller's buffer, and the check methods then read the status word 243, the alarm words 244 to
 * 246 and the enable registers 279 to 282 through CalAddress. On each cycle TrendDataLogging folds
 * nine scaled readings into the controller's per-slot max, min, sum and count. SummaryTrendData
 * then turns those slots into trend items and clears them, so the two run in that order for each
 * logging window. The Excel template, the daily sheet, the printed page and the trend item lists
 * all use the same nine addresses in the order 211, 212, 213, 225, 226, 235, 227, 228, 236.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common;
using Common.ExcelDraw;
using Util;
using XProtocol.DetailView;
using XControls;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Inherits _polling, Res2Str, the fonts, colours and the Excel and print helpers from
    /// BaseProcessProtocolData, and implements IProcessProtocolData. The constructor is private, so
    /// Instance is the only way to obtain an object.
    /// </summary>
    internal class PT_BRCOILTYPEDDC470V250 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Instance
        //싱글톤 인스턴스 생성
        private static volatile PT_BRCOILTYPEDDC470V250 _instance = null;
        /// <summary>
        /// Lock object used only by Instance to serialise the first construction.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// BR형 단수 코일 DDC470V250 (극저온냉동기-모듈타입Ⅱ 교반형 고성능) 프로토콜 인스턴스 객체 생성 
        /// </summary>
        /// <returns>PT_BRCOILTYPEDDC470V250 프로토콜</returns>
        public static PT_BRCOILTYPEDDC470V250 Instance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops a thread that waited on the lock from building a second copy.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_BRCOILTYPEDDC470V250();
                }
            }

            return _instance;
        }

        /// <summary>
        /// BR형 단수 코일 DDC470V250 (극저온냉동기-모듈타입Ⅱ 교반형 고성능) 프로토콜 클래스 생성자
        /// </summary>
        private PT_BRCOILTYPEDDC470V250()
            : base()
        {
            // Two read requests with function code 3, which in Modbus reads holding registers: 200
            // to 299, and 300 to 400 (300 plus 101 minus 1), which reaches the highest address
            // handled in GetControllingString. List order matters because CheckRecvData indexes
            // this list by the controller's buffering count to find the expected reply length.
            _polling = new List<PollingItem>()
            {
                new PollingItem()
                {
                    Index = 1,
                    Function = 3,
                    StartAddress = 200,
                    Quantity = 100
                },
                new PollingItem()
                {
                    Index = 2,
                    Function = 3,
                    StartAddress = 300,
                    Quantity = 101
                },
            };
        }
        #endregion

        #region Data Checcker
        /// <summary>
        /// Builds the log text for a setting written to address. The text is the item name, the
        /// localized word for changed, and either the raw value with itemUnit appended or a
        /// localized label chosen by value. An address with no case, or a listed enumeration given
        /// a value outside its cases, returns the empty string rather than failing. The controller
        /// argument is not read.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            var result = string.Empty;

            // Every comparison below uses exact double equality, so a sentinel such as -90.1 only
            // shows as unused when the value equals that literal exactly.
            switch (address)
            {
                // Two-state mode: 0 and 1 map to labels, and 2 or any other value leaves the
                // result empty.
                case 267:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost_after_stop"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_op"));
                    break;

                // Plain numeric settings with no unused case: value 12.5 with unit ℃ gives "name
                // changed : 12.5℃".
                case 241: //세컨트 온도 정지 세트
                case 248:
                case 249:
                case 250:
                case 257:
                case 263:
                case 264:
                case 265:
                case 266:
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
                case 292: //류량 계수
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
                case 326: //LOGGING 시간 설정
                case 327:
                case 328: //사이클링 max 설정
                case 329:
                case 330:
                case 331: //제상 대기시간
                case 332:
                case 333: //제상 최대유지시간
                case 334:
                case 335:
                case 336: //제상 설정 타벽은도
                case 337: //제상 설정 중간온도
                case 338: //습공기온도차
                case 339:
                case 340: //근사온도차 설정
                case 341:
                case 342: //이젝트 온도차 설정
                case 343: //리팸프라인 온도차설정
                case 344:
                case 345: //이온화 주기
                case 346: //이온화 동작시간
                case 356: //SD카드 로깅시간
                case 357:
                case 358: //팬스케줄링
                case 359:
                case 361: //정전 복구 시간
                case 362:
                case 363: //COMP 보호 타이머
                case 364:
                case 368: //저압 리미트
                case 374: //펌프 센서 스템
                case 375:
                case 380: //이젝트밸브 개폐 설정
                case 381:
                case 396: //저단 IVR 개도율 설정
                case 397:
                case 399: //이젝트밸브 검출 온도
                case 400: //저단 IVR 검출 온도 
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Zero means the feature is off and is shown as unused. Any other value, negatives
                // included, prints as a number with its unit.
                case 251: //FAN 구동
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 258:
                case 259:
                case 278: //HOT 밸브
                case 305: //igbt 보호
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
                case 377: //펌프 다운
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Here the unused marker is -90.1 instead of 0, so a value of 0 prints as a real
                // setting of 0 with the unit.
                case 302: //고압 리미트
                case 303:
                    if (value == -90.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Uses the same zero-means-unused rule as the 251 group, in its own case block.
                case 365:
                case 366:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // The unused marker for these four addresses is -1.1, and 0 prints as a number.
                case 369:
                case 370:
                case 371:
                case 372:
                    if (value == -1.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // The unused marker -40.1 applies to this address alone.
                case 367:
                    if (value == -40.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Binary choice: 0 selects unit_cooler and every other value selects coil_type, so
                // 2 also reads as coil_type.
                case 260:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("coil_type"));
                    break;

                // Four-way enumeration from 0 to 3. Values above 3, or fractional values, give an
                // empty string.
                case 261:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_2"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("general_operation_after_step"));
                    else if (value == 3)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("flooded_expansion"));
                    break;

                // Three-way enumeration from 0 to 2. Other values give an empty string.
                case 262:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;

                // 0 is unused, 1 and 2 pick a label, and anything else yields no text.
                case 273:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;

                // Four-way enumeration from 0 to 3. Any other value yields no text.
                case 275:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_cycle"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_defrost"));
                    else if (value == 3)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost_input"));
                    break;

                // On/off flags: 0 is unused, 1 is used, and anything else yields no text.
                case 280: //로그  및 데이터 수집
                case 281:
                case 282:
                case 285:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // Signal type for an extra sensor: unused, a current loop, or voltage. The last
                // two labels are fixed strings, not resource keys, so they are not localized.
                case 283: //3번째 센서
                case 284:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "VOLTAGE");
                    break;

                // Airflow type. The CFM and CFM2 labels are fixed strings rather than resource
                // keys.
                case 296: //움직 풍량 타입
                case 297:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM");
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM2");
                    break;

                // Inverter signal range. Unlike the neighbouring groups, 0 is a real choice here
                // and there is no unused label.
                case 298: //FAN 인버터 타입
                case 299:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~5V");
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~10V");
                    break;

                // 0 selects standard and 1 selects pump_down. Other values yield no text.
                case 360: //이젝트 형식
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("standard"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pump_down"));
                    break;

                // 0 and 1 select the two labels. Other values yield no text.
                case 373: //HIGH모드 운전 형식
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_pressure"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("expansion_tank"));
                    break;

                // Any nonzero value selects the second label, as in case 260.
                case 376:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_stop"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("low_high_step_stop"));
                    break;

                case 378: //HIGH MODE FAN 동작 설정
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indi_op"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_triggered"));
                    break;

                // The unused marker is -50.1; compare case 367, which uses -40.1.
                case 379: //팬 최대풍량 온도
                    if (value == -50.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Zero is unused and every other value is used. This differs from the 280 group,
                // where values above 1 yield no text.
                case 395: //저단 IVR 사용유무
                case 398: //저단 IBR 검출온도 사용 유무
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // Addresses without a case, such as 242 or 279, produce the empty string.
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Decodes the alarm words at registers 244, 245 and 246 into items, keyed 0 to 31 in bit
        /// order, with fixed or localized text. Returns -1 for a null dictionary, otherwise the
        /// number of entries. Example: 244 = 0x0041 with the other two words zero gives key 0 (PT1)
        /// and key 3 (low_temper text), and returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // The caller's dictionary is reused, so entries from an earlier call are dropped here.
            // Because each key is then added at most once, Add cannot meet a duplicate key.
            items.Clear();

            //보호 및 경보 (244 ~ 246)
            ushort saveDataForWarning1 = CalAddress.mGetConverterAddrToUInt16(data, 244);
            ushort saveDataForWarning2 = CalAddress.mGetConverterAddrToUInt16(data, 245);
            ushort saveDataForWarning3 = CalAddress.mGetConverterAddrToUInt16(data, 246);

            // First word: bits 0x01, 0x02 and 0x04 map to keys 0 to 2, then bits 0x40 to 0x8000
            // map to keys 3 to 12. Bits 0x08, 0x10 and 0x20 add no entry, but
            // CheckControllerIsWarning still counts them.
            if ((saveDataForWarning1 & 0x01) > 0)
                items.Add(0, "PT1");
            if ((saveDataForWarning1 & 0x02) > 0)
                items.Add(1, "PT2");
            if ((saveDataForWarning1 & 0x04) > 0)
                items.Add(2, "NTC");
            if ((saveDataForWarning1 & 0x40) > 0)
                items.Add(3, Res2Str("low_temper"));
            if ((saveDataForWarning1 & 0x80) > 0)
                items.Add(4, Res2Str("high_temper"));
            if ((saveDataForWarning1 & 0x100) > 0)
                items.Add(5, Res2Str("comp_low_step"));
            if ((saveDataForWarning1 & 0x200) > 0)
                items.Add(6, Res2Str("comp_high_step"));
            if ((saveDataForWarning1 & 0x400) > 0)
                items.Add(7, Res2Str("ops_low_step"));
            if ((saveDataForWarning1 & 0x800) > 0)
                items.Add(8, Res2Str("ops_high_step"));
            if ((saveDataForWarning1 & 0x1000) > 0)
                items.Add(9, Res2Str("int_low_step"));
            if ((saveDataForWarning1 & 0x2000) > 0)
                items.Add(10, Res2Str("int_high_step"));
            if ((saveDataForWarning1 & 0x4000) > 0)
                items.Add(11, "FAN");
            if ((saveDataForWarning1 & 0x8000) > 0)
                items.Add(12, "CFM");

            // Second word: bits 0x01 to 0x1000 map to keys 13 to 25. Higher bits add nothing.
            if ((saveDataForWarning2 & 0x01) > 0)
                items.Add(13, Res2Str("low_step_pressure_sensor_comm"));
            if ((saveDataForWarning2 & 0x02) > 0)
                items.Add(14, Res2Str("low_step_low_pressure_sensor"));
            if ((saveDataForWarning2 & 0x04) > 0)
                items.Add(15, Res2Str("low_step_high_pressure_sensor"));
            if ((saveDataForWarning2 & 0x08) > 0)
                items.Add(16, Res2Str("high_step_pressure_sensor_comm"));
            if ((saveDataForWarning2 & 0x10) > 0)
                items.Add(17, Res2Str("high_step_low_pressure_sensor"));
            if ((saveDataForWarning2 & 0x20) > 0)
                items.Add(18, Res2Str("high_step_high_pressure_sensor"));
            if ((saveDataForWarning2 & 0x40) > 0)
                items.Add(19, Res2Str("op_sensor_comm"));
            if ((saveDataForWarning2 & 0x80) > 0)
                items.Add(20, Res2Str("low_step_op_sensor"));
            if ((saveDataForWarning2 & 0x100) > 0)
                items.Add(21, Res2Str("high_step_op_sensor"));
            if ((saveDataForWarning2 & 0x200) > 0)
                items.Add(22, "CFM2");
            if ((saveDataForWarning2 & 0x400) > 0)
                items.Add(23, Res2Str("cascade_over_cooling")); //캐스케이드 온도차 과냉각
            if ((saveDataForWarning2 & 0x800) > 0)
                items.Add(24, Res2Str("low_step_op_low_limit"));
            if ((saveDataForWarning2 & 0x1000) > 0)
                items.Add(25, Res2Str("high_step_op_low_limit"));

            // Third word: bits 0x01 to 0x20 map to keys 26 to 31. Higher bits add nothing.
            if ((saveDataForWarning3 & 0x01) > 0)
                items.Add(26, Res2Str("low_step_low_press_low_limit"));
            if ((saveDataForWarning3 & 0x02) > 0)
                items.Add(27, Res2Str("low_step_low_press_high_limit"));
            if ((saveDataForWarning3 & 0x04) > 0)
                items.Add(28, Res2Str("high_step_low_press_low_limit"));
            if ((saveDataForWarning3 & 0x08) > 0)
                items.Add(29, Res2Str("high_step_low_press_high_limit"));
            if ((saveDataForWarning3 & 0x10) > 0)
                items.Add(30, Res2Str("lslpopdp"));
            if ((saveDataForWarning3 & 0x20) > 0)
                items.Add(31, Res2Str("hslpopdp"));


            // Returns the count of set bits that have an entry. This can be 0 even when
            // CheckControllerIsWarning returns true.
            return items.Count();

        }

        /// <summary>
        /// Reports running state from bit 0x02 of register 243. Other bits of that word, such as
        /// the 0x20 defrost bit read in UpdateUIForControllerItem, do not affect the result.
        /// Example: 243 = 0x0022 gives true.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            //243 동작, 프로그램 운전유무 확인
            ushort saveData = CalAddress.mGetConverterAddrToUInt16(data, 243);

            if ((saveData & 0x02) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True when any bit of the three alarm words is set, including bits CheckWarningData does
        /// not name. Example: 244 = 0x0008 makes this true while CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            //244 245 246 보호 및 경보
            ushort saveDataForWarning1 = CalAddress.mGetConverterAddrToUInt16(data, 244);
            ushort saveDataForWarning2 = CalAddress.mGetConverterAddrToUInt16(data, 245);
            ushort saveDataForWarning3 = CalAddress.mGetConverterAddrToUInt16(data, 246);

            if (saveDataForWarning1 > 0 || saveDataForWarning2 > 0 || saveDataForWarning3 > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample of nine readings to controller.loggingDataForStatus slots 0 to 8, for
        /// SummaryTrendData to turn into max, min and average. Slots 0 to 2 are enabled by
        /// registers 280 to 282. Slots 3 and 4 use bit 0x01 of register 279, slots 5 and 6 bit
        /// 0x02, and slots 7 and 8 bit 0x04. A disabled slot has its count set to 0, which drops
        /// what the current window gathered and makes the next enabled sample reseed it.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // The enable flags are read from byte_recent_data through CalAddress, while the
            // samples below are taken from recent_data by index.
            bool bUseTR = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x01) > 0;
            bool bUseHighStep = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x02) > 0;
            bool bUseLowStep = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x04) > 0;

            // Any nonzero value in registers 280 to 282 enables the sensor, not only 1.
            bool bUseSensor1 = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 280) > 0;
            bool bUseSensor2 = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 281) > 0;
            bool bUseSensor3 = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 282) > 0;

            // index moves through the slots in step with the blocks below, and each block ends by
            // advancing it. Inserting or removing a block shifts every later slot, and the
            // slot-to-address mapping in SummaryTrendData would have to change with it.
            ushort index = 0;
            double value;

            //기준온도, 유출수온도, LOW저압, LOW고압, LOW OPS
            if (bUseSensor1)
            {
                // Raw readings are in tenths, so recent_data[11] = 235 becomes 23.5.
                value = controller.recent_data[11] * 0.1;
                // The first sample of a window seeds max, min and sum with itself, so later
                // comparisons start from a real reading instead of whatever the slot held before.
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    // Updates the running extremes and total. The count below supplies the divisor
                    // for the average.
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                // Only samples actually taken are counted. Example: samples 23.5, 23.0 and 24.0
                // leave max 24.0, min 23.0, sum 70.5 and count 3.
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                // Only count is reset. The old max, min and sum remain but are overwritten when
                // the next enabled sample seeds the slot.
                controller.loggingDataForStatus[index].count = 0;
            }

            index += 1;

            if (bUseSensor2)
            {
                // Slot 1 reads recent_data[12], gated by register 281.
                value = controller.recent_data[12] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            index += 1;


            if (bUseSensor3)
            {
                // Slot 2 reads recent_data[13], gated by register 282.
                value = controller.recent_data[13] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            index += 1;

            // Slots 3 and 4 share the 0x01 flag of register 279 and read recent_data[25] and
            // recent_data[26].
            if (bUseTR)
            {
                value = controller.recent_data[25] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            index += 1;

            if (bUseTR)
            {
                value = controller.recent_data[26] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            index += 1;

            // Slots 5 and 6 share the 0x02 flag and read recent_data[27] and recent_data[28].
            if (bUseHighStep)
            {
                value = controller.recent_data[27] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            index += 1;

            if (bUseHighStep)
            {
                value = controller.recent_data[28] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            index += 1;

            // Slots 7 and 8 share the 0x04 flag and read recent_data[35] and recent_data[36].
            if (bUseLowStep)
            {
                value = controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            index += 1;

            if (bUseLowStep)
            {
                value = controller.recent_data[36] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            index += 1;
        }

        /// <summary>
        /// Turns the slots filled by TrendDataLogging into one entry per slot that has samples,
        /// then starts a new window. The slot-to-address map is 0→211, 1→212, 2→213, 3→225, 4→226,
        /// 5→227, 6→228, 7→235, 8→236. A slot with count 0, whether disabled or never sampled, adds
        /// nothing. Max, min and average are rounded to one decimal.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These variables are reused for every slot. Each block assigns all three before use,
            // so no value carries over from one slot to the next.
            double max = 0, min = 0, avg = 0;
            TrendLogItems items = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average is sum over count, and the count > 0 test above guards the division.
                // Example: a sum of 70.0 over 3 samples gives 23.333…, rounded to 23.3.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Only this item also receives recent_data[48] in tenths together with true. The
                // Excel template likewise gives address 211 both a setting and a measure column.
                items.AddTrendItem(211, max, avg, min, (double)controller.recent_data[48] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                items.AddTrendItem(212, max, avg, min);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                items.AddTrendItem(213, max, avg, min);
            }

            // Slot order here differs from the display order 211, 212, 213, 225, 226, 235, 227,
            // 228, 236 used by the Excel and print layouts: slot 5 reports 227 and slot 7 reports
            // 235.
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);

                items.AddTrendItem(225, max, avg, min);
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);

                items.AddTrendItem(226, max, avg, min);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);

                items.AddTrendItem(227, max, avg, min);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);

                items.AddTrendItem(228, max, avg, min);
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);

                items.AddTrendItem(235, max, avg, min);
            }

            if (controller.loggingDataForStatus[8].count > 0)
            {
                max = controller.loggingDataForStatus[8].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avg = Math.Round(avg, 1);

                items.AddTrendItem(236, max, avg, min);
            }

            // Runs after all nine slots are read, so the clear cannot discard values still needed.
            // The timestamp marks the start of the next logging period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }
        #endregion Data Checcker

        #region Data Builder
        #region Excel
        //Excel Report를 출력합니다.
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Draws the fixed layout for one controller block at datum, fills it from log, then
            // moves datum on by 10. Any exception returns false. Because the increment comes after
            // both calls, a failure leaves datum unchanged, but any cells already written stay in
            // the sheet.
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // The block spans datum to datum + 9 (height is 9 in the layout), so adding 10
                // places the next block directly beside this one.
                datum += 10;
            }
            catch
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Describes the nine export columns in display order, each with its address and a
        /// horizontalWidth of 13. The first group holds two sub-items for 211: the setting sub-item
        /// flagged true and the measure sub-item flagged false. This matches the two columns the
        /// daily layout puts under the control temperature header.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;
            ExcelTrendGroup group;

            // The array size of 9 must match the number of initializers. The trailing index
            // comments give each group's position.
            ExcelTrenditems[] Caption = new ExcelTrenditems[9]
                    {   new ExcelTrenditems(Res2Str("control_temper"), new ExcelTrenditem[2]      //0
                                                                        {   new ExcelTrenditem(Res2Str("setting"), 211, true),
                                                                            new ExcelTrenditem(Res2Str("measure"), 211, false),
                                                                        })  { horizontalWidth = 13 },
                        new ExcelTrenditems(Res2Str("evaporator_temp"), 212){ horizontalWidth = 13 },                                              //1
                        new ExcelTrenditems(Res2Str("cascade_temp"), 213){ horizontalWidth = 13 },                                                 //2
                        new ExcelTrenditems(Res2Str("low_step_low_pressure"), 225){ horizontalWidth = 13 },                                        //3
                        new ExcelTrenditems(Res2Str("low_step_high_pressure"), 226){ horizontalWidth = 13 },                                       //4
                        new ExcelTrenditems(Res2Str("low_step_op"), 235){ horizontalWidth = 13 },                                                  //5
                        new ExcelTrenditems(Res2Str("high_step_low_pressure"), 227){ horizontalWidth = 13 },                                       //6
                        new ExcelTrenditems(Res2Str("high_step_high_pressure"), 228){ horizontalWidth = 13 },                                      //7
                        new ExcelTrenditems(Res2Str("high_step_op"), 236){ horizontalWidth = 13 },                                                 //8
                     };

            group = new ExcelTrendGroup(controllerName, Caption);
            return group;
        }

        /// <summary>
        /// Draws the static part of one controller block. EPPlus GetAddress takes the row first, so
        /// c holds a row number while datum, r and rowCounter hold column numbers. The block
        /// therefore occupies rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to
        /// datum + 9, and successive controllers sit side by side. Row 4 holds the name, rows 5 and
        /// 6 the item headers, and the rows beneath receive borders.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null sheet draws nothing and raises no error, so ExcelPrintData still returns true
            // and advances datum.
            if (ws == null)
                return;

            int c, r;
            string address = string.Empty;
            // The number of columns spanned to the right of datum: 9 gives ten columns, datum to
            // datum + 9.
            int height = 9;

            //controller name cells
            c = 4;
            // Merges row 4 across columns datum to datum + 9 for the controller name.
            r = datum + height;
            address = ExcelCellBase.GetAddress(c, datum, c, r);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //target temper cells
            c = 5;
            // rowCounter steps through the block's columns. The pre-increment makes the first
            // header end on datum + 1.
            int rowCounter = datum;
            r = ++rowCounter;
            // Control temperature header: row 5, with columns datum and datum + 1 merged, so it
            // sits over both the setting and measure cells written on row 6.
            address = ExcelCellBase.GetAddress(c, datum, c, r);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));
            // The width of 15 set here on column datum + 1 is later replaced by 6.63 when the
            // measure sub-header is drawn.
            ws.Column(r).Width = 15;

            c = 5;
            r = ++rowCounter;
            // The remaining headers merge rows 5 and 6 (c to c + 1) within a single column,
            // because they have no setting/measure split. They fill columns datum + 2 to datum +
            // 9, in the same order ExcelPrintDataForDaily writes the addresses.
            address = ExcelCellBase.GetAddress(c, r, c + 1, r);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("evaporator_temp"));
            ws.Column(r).Width = 15;

            c = 5;
            r = ++rowCounter;
            address = ExcelCellBase.GetAddress(c, r, c + 1, r);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("cascade_temp"));
            ws.Column(r).Width = 15;

            c = 5;
            r = ++rowCounter;
            address = ExcelCellBase.GetAddress(c, r, c + 1, r);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_low_pressure"));
            ws.Column(r).Width = 15;

            c = 5;
            r = ++rowCounter;
            address = ExcelCellBase.GetAddress(c, r, c + 1, r);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_high_pressure"));
            ws.Column(r).Width = 15;

            c = 5;
            r = ++rowCounter;
            address = ExcelCellBase.GetAddress(c, r, c + 1, r);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_op"));
            ws.Column(r).Width = 15;

            c = 5;
            r = ++rowCounter;
            address = ExcelCellBase.GetAddress(c, r, c + 1, r);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_low_pressure"));
            ws.Column(r).Width = 15;

            c = 5;
            r = ++rowCounter;
            address = ExcelCellBase.GetAddress(c, r, c + 1, r);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_high_pressure"));
            ws.Column(r).Width = 15;

            c = 5;
            r = ++rowCounter;
            address = ExcelCellBase.GetAddress(c, r, c + 1, r);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_op"));
            ws.Column(r).Width = 15;

            // Row 6 sub-headers for the two control temperature columns. The 6.63 width replaces
            // the 15 set above for datum + 1 and gives datum, not sized earlier in this method,
            // the same width.
            rowCounter = datum;
            address = ExcelCellBase.GetAddress(6, rowCounter);
            SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowCounter).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++rowCounter);
            SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowCounter).Width = 6.63;

            // Outlines the block from row 4 down to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, passing its four corner cells.
            rowCounter = datum + height;

            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, rowCounter),
                    ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                    ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowCounter),
                    ExcelBorderStyle.Thin);   //배경 데이터의 외곽선


            #region Horizontal empty or print text banner cells)
            // Row 5 gets thin top and bottom lines across the block, separating it from the name
            // row above and from row 6.
            rowCounter = datum + height;
            address = ExcelCellBase.GetAddress(5, datum, 5, rowCounter);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            rowCounter = datum;
            rowCounter += height;
            // A thin line under row 6 separates the header rows from the record rows.
            address = ExcelCellBase.GetAddress(6, datum, 6, rowCounter);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;



            #region Daily 결과내용 Cell

            // Vertical lines run down whole columns from row 5 to the last record row. A dotted
            // left edge on datum + 1 separates setting from measure inside the control temperature
            // pair. Thin left and right lines on datum + 1, + 3, + 5 and + 7 also mark the edges
            // of the columns between them.
            rowCounter = datum + 1;
            address = ExcelCellBase.GetAddress(5, rowCounter, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowCounter);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            rowCounter = rowCounter + 2;
            address = ExcelCellBase.GetAddress(5, rowCounter, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowCounter);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            rowCounter = rowCounter + 2;
            address = ExcelCellBase.GetAddress(5, rowCounter, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowCounter);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            rowCounter = rowCounter + 2;
            address = ExcelCellBase.GetAddress(5, rowCounter, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowCounter);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            #endregion Daily 결과내용 Cell
            #endregion Horizontal Cell
            #region Vertical empty Cell
            rowCounter = datum + height;
            // Dotted horizontal rules go under rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // leaving the last record row to the thin outline. For example, if the count were 24,
            // rows 7 to 29 would get dotted bottoms and row 30 would sit on the outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, rowCounter);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion Vertical Cell
        }

        /// <summary>
        /// Writes the logged values for the nine addresses into the block. row advances through the
        /// same numbers the layout uses as each header's column. Returns without writing on a null
        /// sheet or a null log.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            //Excel Report
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            string address = string.Empty;      //add cell's address
            row = datum;

            // 211 starts at datum and is the only item passed true. The extra increment on the
            // next line skips datum + 1, so 212 lands on datum + 2 under its header, and the
            // remaining items take datum + 3 to datum + 9.
            ExcelPrintLogValues(ws, logValues, 211, row++, true);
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

        #endregion Excel

        #region Print
        /// <summary>
        /// Fills items with the nine localized trend names, in the positions
        /// GetTrendDataItemAddress maps to addresses. Returns -1 for a null list, otherwise 9.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            // The list is cleared first so that repeated calls do not append a second set.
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

        /// <summary>
        /// Maps a position in the GetTrendDataItems list to its register address, for example 5 to
        /// 235 (low_step_op) and 6 to 227. Any index outside 0 to 8, negatives included, returns
        /// 0xFFFF (65535), which no trend item uses.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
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
        #endregion Print
        #endregion Data Builder

        #region Converter
        /// <summary>
        /// Returns 2, the number of read requests built in the constructor.
        /// </summary>
        public int GetPollingDataCount()
        {
            return _polling.Count;
        }

        /// <summary>
        /// Builds the request for one polling entry for device id from that entry's function, start
        /// and quantity. Example: index 1 requests 101 registers from 300. An index at or past the
        /// end returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
            else
                return null;
        }

        /// <summary>
        /// Checks one reply against the length expected for the request at position
        /// DataBufferingCount, then buffers it. The expected length is quantity * 2 + 5: in a
        /// Modbus function-3 reply that is address, function and byte count (3 bytes), two bytes
        /// per register, and a 2-byte CRC, giving 205 for the first request and 207 for the second.
        /// Returns true only when a later reply is accepted; a length mismatch clears the buffer.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            int needDataLength = (_polling[controller.DataBufferingCount].Quantity * 2) + 5;

            if (controller.DataBufferingCount == 0) //첫번째 데이터는 onlyReceiveData 호출
            {
                // For the first reply the buffered range starts at byte 0, so its header stays at
                // the front of the buffer. A mismatch clears the buffer, so later replies are not
                // added to a broken first part.
                if (length == needDataLength)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == needDataLength)
                {
                    // Later replies are buffered starting at byte 3, after their own address,
                    // function and byte-count bytes.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    // A second reply of the wrong length also discards what the first reply
                    // buffered.
                    controller.ClearDataBuffer();
                }
            }

            // Reached after any first reply, accepted or not, and after any rejected later reply.
            return false;
        }
        #endregion Converter

        #region Print
        public int GetPrintPageWidth()
        {
            // 500 equals the printed width: 100 for the control temperature pair plus eight
            // columns of 50.
            return 500;
        }

        /// <summary>
        /// Draws one controller's section of a log page starting at leftOffset. It places a 30-high
        /// name bar from y 70 to 100, a 20-high row of item headers at 100, a row of
        /// setting/measure sub-headers at 120, and the values from 140. The header x positions must
        /// stay aligned with the PrintLogDataItem calls: 211 at +0 with width 100, then 50 per item
        /// from +100 to +450.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            //출력
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            // The header widths, 100 plus eight of 50, add up to the 500 returned by
            // GetPrintPageWidth.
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
            // Two sub-headers, setting at +0 and measure at +50, sit under the 100-wide control
            // temperature header. Every other column is labelled measure.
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

            // Value rows start at y 140, which is 70 + 30 + 20 + 20.
            topOffset += 20;
            int topOffsetStart = topOffset;
            // 211 is the only item passed true, matching its setting and measure sub-columns.
            // leftOffset then advances by 100 for it and by 50 for each later item. It is a value
            // parameter, so these changes stay local to this method.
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
        #endregion Print

        #region UI
        public BaseDetailView GetDetailView(Controller controller)
        {
            // Creates the detail view for this controller and runs InitializeUI on it before
            // returning it.
            BaseDetailView view = new DV_BRCOILTYPEDDC470V250(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Builds a summary tile with three labelled values: control temperature with its
            // setting, evaporator temperature and cascade temperature. Each value text starts as
            // -0℃, and the fourth label and value are empty.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                 string.Format("{0} / {1}", Res2Str("control_temper"), Res2Str("setting")), "-0℃",
                                 Res2Str("evaporator_temp"), "-0℃",
                                 Res2Str("cascade_temp"), "-0℃",
                                 "", "", 3);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Leaves the no-reply display state to the item itself; controller is not read.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the tile from a received packet. Each of the three values is shown only when
        /// its enable register (280, 281, 282) is nonzero, otherwise the localized unused text
        /// appears. Temperatures are read as signed 16-bit values in tenths, so raw -185 prints as
        /// -18.5℃. Value 1 joins 211 and 223, for example "-18.5℃ / -20.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];
            short ref_temp, ref_temp2;

            bool bUseSensor1 = CalAddress.mGetConverterAddrToUInt16(packet, 280) > 0;
            bool bUseSensor2 = CalAddress.mGetConverterAddrToUInt16(packet, 281) > 0;
            bool bUseSensor3 = CalAddress.mGetConverterAddrToUInt16(packet, 282) > 0;

            if (bUseSensor1 == true)
            {
                ref_temp2 = CalAddress.mGetConverterAddrToInt16(packet, 223);
                ref_temp = CalAddress.mGetConverterAddrToInt16(packet, 211);
                // The F1 format keeps one decimal even for whole values, so raw 200 prints as
                // 20.0℃.
                item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃", ref_temp * 0.1, ref_temp2 * 0.1);
            }
            else item.Value1Current = Res2Str("unused");

            if (bUseSensor2 == true)
            {
                ref_temp = CalAddress.mGetConverterAddrToInt16(packet, 212);
                item.Value2Current = string.Format("{0:F1}℃", ref_temp * 0.1);
            }
            else item.Value2Current = Res2Str("unused");

            if (bUseSensor3 == true)
            {
                ref_temp = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value3Current = string.Format("{0:F1}℃", ref_temp * 0.1);
            }
            else item.Value3Current = Res2Str("unused");

            // Bit 0x20 of the 243 status word drives the defrost flag here, while bit 0x02 of the
            // same word is the running bit read by CheckControllerIsRunning.
            item.ShowDefrosting = true; //해동 아이템 보여질지
            item.IsDefrosting = (CalAddress.mGetConverterAddrToUInt16(packet, 243) & 0x20) > 0; //제상 중 (243 동작, 프로그램 운전유무 확인)

            // Running and warning are copied from the controller's stored flags rather than
            // recomputed from this packet. IsConnected is set to true every time this method runs.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates go to the shared BaseFPPProcess instance, with no handling
            // specific to this controller type.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        #endregion UI

        #region Control
        public void RunControl(Controller controller, bool bRun)
        {
            // Passes register 243, 1 and bRun to the manager's ChangeBit, with Run and Stop as the
            // labels for the change text. CheckControllerIsRunning reads the running state back
            // through mask 0x02 of the same register.
            XProtocolManager.Instance().ChangeBit(
                controller,
                Res2Str("run_handling"),
                243,   //운전제어
                1,
                bRun,
                "Run", "Stop" //동작/정지
            );
        }

        /// <summary>
        /// Writes the PC clock to the controller as six registers starting at 0xC8 (200), using a
        /// function-16 packet: hour, minute, second, day, month and year minus 2000. Nothing is
        /// sent if GetFC16Packet returns null.
        /// </summary>
        public void SetClock(Controller controller)
        {
            //timer controller
            DateTime now = DateTime.Now;
            // The year is sent as its offset from 2000, so the field holds at most two digits for
            // years 2000 to 2099.
            byte[] packet = GetFC16Packet(controller.ID, 0xC8, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });

            if (packet == null)
                return;

            // Hands the packet and its byte length to the shared protocol manager for this
            // controller.
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
        #endregion Control
    }
}
