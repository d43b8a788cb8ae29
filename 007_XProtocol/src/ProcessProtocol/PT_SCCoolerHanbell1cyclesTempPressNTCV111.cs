/*
 * Acts as the protocol adapter for one cooler controller model. Its constructor fixes two Modbus
 * register blocks to poll and eight measurement channels. GetPollingData builds each read request,
 * and CheckRecvData checks and buffers the two replies in order. The remaining methods read from
 * that buffer: alarm and run/warning bit decoding, change-log text, trend accumulation and
 * summary, daily Excel and printed reports, list-item UI updates, and run, clock and register
 * write commands. Almost every method walks the same _polling and _mi lists, so changing either
 * list changes requests, buffer sizes, report columns and trend slots together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Singleton protocol handler; the private constructor and Instance() ensure only one set of
    /// _polling and _mi lists exists per process.
    /// </summary>
    class PT_SCCoolerHanbell1cyclesTempPressNTCV111 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Lazily creates the shared instance using double-checked locking on syncRoot.
        /// </summary>
        public static PT_SCCoolerHanbell1cyclesTempPressNTCV111 Instance()
        {
            // Skips the lock on every call after the first one, because the instance already
            // exists.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock so that two threads passing the outer check
                    // together still create only one instance.
                    if (_instance == null) _instance = new PT_SCCoolerHanbell1cyclesTempPressNTCV111();
                }
            }
            return _instance;
        }
        /// <summary>
        /// Fills the two lists that every other method depends on.
        /// </summary>
        private PT_SCCoolerHanbell1cyclesTempPressNTCV111()
        {
            // Requests use function 3 (Modbus read holding registers). Together the two blocks
            // cover registers 200 to 425 without a gap: 200 to 309 (110 registers), then 310 to
            // 425 (116). The list order is the order CheckRecvData expects the replies to arrive.
            _polling = new List<PollingItem>();
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 110 });
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 310, Quantity = 116 });

            // Eight measurement channels. Their order fixes the trend slot numbers (0 to 7) used
            // by TrendDataLogging and SummaryTrendData, and the column order in the reports. All
            // of them have UseSettingValue false, so each channel takes one column or row.
            _mi = new List<MeasurementItem>();
            // Multiply scales the raw register value for display. For example, a raw 35 at
            // register 217 with 0.1 gives 3.5 bar. Channels using 1.0 are shown unscaled.
            _mi.Add(new MeasurementItem { Address = 217, Name = Res2Str("lp"), Unit = "bar", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 218, Name = Res2Str("hp"), Unit = "bar", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 219, Name = Res2Str("op"), Unit = "bar", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 225, Name = Res2Str("control_temper"), Unit = "℃", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 226, Name = Res2Str("discharge_temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 227, Name = Res2Str("oil_temper"), Unit = "℃", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 220, Name = Res2Str("mp"), Unit = "bar", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            // Unlike the other channels, this name is a fixed literal rather than a resource
            // lookup, so it is not localized.
            _mi.Add(new MeasurementItem { Address = 229, Name = "모터", Unit = "℃", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
        }
        /// <summary>
        /// Builds the change-log line for a write to one setting register, in the form "itemName
        /// changed-text : text". The register address chooses how value is shown: a plain number
        /// with its unit, a used/unused flag, or a named choice. Addresses not listed here, and
        /// values outside a case's listed choices, return an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty unless a case below assigns it, so callers receive "" for unknown
            // addresses or unexpected values.
            string str = String.Empty;

            switch (address)
            {
                // 시간
                case 266:   // 체크타임
                case 267:   // 정지대기시간
                case 268:   // 재기동지연시간
                case 269:   // 용량제어핸드링지연시간
                case 270:   // 유량스위치미작동해제시간
                case 288:   // 언로드솔레노이드출력시간
                case 290:   // 용량1솔출력대기
                case 291:   // 용량2솔출력
                case 292:   // 용량2솔출력대기
                case 294:   // 만가동기준대기시간
                case 295:   // 만가동기준시간
                case 296:   // 만가동기준공백시간
                case 297:   // 만가동기준출력시간
                case 301:   // 첫번째대기
                case 302:   // 첫출력
                case 303:   // 두번째출력대기
                case 304:   // 두번째출력
                case 305:   // 세번째출력대기
                case 306:   // 세번째출력
                case 307:   // 네번째출력대기
                case 308:   // 네번째출력
                case 309:   // 제습제어동작지속시간(1)
                case 310:   // 제습제어대기시간(2)
                case 311:   // 제습제어동작지속시간(3)
                case 312:   // 제습제어출력시간(4)
                case 313:   // 제습제어공백시간(5)
                case 314:   // 제습제어출력시간(6)
                case 315:   // 열가스1(팬)출력대기시간
                case 316:   // 열가스2(솔)출력대기시간
                case 318:   // 배기시간
                case 319:   // 강제열가스1출력시간
                case 322:   // 유압시간
                case 324:   // 진공출력대기시간
                case 330:   // 유량스위치미작동시간
                case 331:   // 로터리밸브온도
                case 333:
                case 406:   // 제습팬1
                case 407:   // 제습팬2
                case 408:   // 제습솔1
                case 411:   // 열가스바이패스밸브
                case 413:   // 언로드2출력시간
                    // Time-type settings, where 0 means the function is switched off. For example,
                    // value 0 gives the unused text, and value 30 with unit "s" gives "name
                    // changed-text : 30s".
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // 유무
                case 282:   // CAPA사용
                case 337:   // 냉각다운동작
                case 339:   // 미이용압축기설정
                case 340:   // 진공펌프운전
                case 341:   // 정지상태펌프다운
                case 342:   // 열기팬출력
                case 352:   // 기준압력차등설
                    // On/off flags. Only 0 and 1 produce text; any other value leaves the result
                    // empty.
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // 유량계산값
                case 271:   // 설정값1
                case 272:   // 설정값2
                case 273:   // 출력값
                case 276:   // 제어설정온도1
                case 277:   // 증발온도기준
                case 278:   // 흡입압력기준
                case 279:   // 증발온도보정값
                case 280:   // 흡입압력보정값
                case 286:   // 드레인기준
                case 287:   // 스테이지기준
                case 323:   // 정지펌프다운출력시간
                case 325:   // 진공출력시간
                case 328:   // 열가스동작시간
                case 329:   // 펌프다운후동작시간
                case 334:   // 제습핸드링지연시간
                case 343:   // 팬출력대기시간
                case 344:   // 진공어드레스
                case 345:   // 진공부하지속시간
                case 346:   // 진공회복지속시간
                case 347:   // 진공회복간격
                case 348:   // 진공해제간격
                case 349:   // 진공이상저압 
                case 350:   // 진공고압기준 
                case 351:   // 진공기준
                case 353:   // 히트펌프보정운전
                case 354:   // 히트펌프상향시작
                case 355:   // 보조기기가동주기
                case 356:   // 열가스기준저압
                case 357:   // 제습핸드링설정
                case 358:   // 제습핸드링지연시간
                case 373:   // 증발기불평등냉각운전스텝
                case 374:   // 증발기불평등냉각운전스텝
                case 377:   // 증발압력정지온도
                case 378:   // 증발압력해제온도
                case 379:   // 증발압력정지온도NO.2
                case 380:   // 증발압력해제온도NO.2
                case 383:   // 정지펌프다운출력시간
                case 384:   // 제어전환스케줄적용
                case 385:   // 제어전화스케줄
                case 386:   // 1스텝시간
                case 387:   // 2스텝시간
                case 388:   // 3스텝시간
                case 389:   // 4스텝시간
                case 390:   // 5스텝시간
                case 391:   // 6스텝시간
                case 392:   // 7스텝시간
                case 393:   // 8스텝시간	
                case 394:   // 9스텝시간	
                case 395:   // 10스텝시간	
                case 396:   // 11스텝시간	
                case 397:   // 12스텝시간	
                case 398:   // 13스텝시간	
                case 399:   // 14스텝시간	
                case 400:   // 15스텝시간	
                case 401:   // 16스텝시간	
                case 402:   // 17스텝시간	
                case 403:   // 18스텝시간	
                case 404:   // 19스텝시간	
                case 405:   // 20스텝시간	
                case 409:   // 제습솔2
                case 410:   // 제습솔3	
                case 412:   // 언로드1출력시간
                case 414:   // 언로드3출력시간
                case 415:   // 언로드4출력시간
                case 416:   // -
                case 423:
                case 424:   // -
                    // Shown as the raw value plus its unit, with no special case for zero.
                    str = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                //출력값
                case 281:   // CAPA WR
                    // Both this case and the other two-choice cases below map 0 and 1 to fixed
                    // labels. Other values leave the string empty.
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 283:   // CAPA WR SIGNAL
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI");
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "SPG-FC");
                    break;
                case 284:   // CAPA회준 미사용
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "1스텝");
                    else if (value == 2)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "2스텝");
                    else if (value == 3)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "3스텝");
                    break;
                case 285:   // 흡입압력
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;
                case 289:   // 용량제어단계
                    // Unlike the neighbouring cases, any nonzero value is shown as the second
                    // label, not only 1.
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "1단계");
                    else
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "3단계");
                    break;
                case 298:   // 재동지연판단
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "시간");
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "압력");
                    else if (value == 2)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "시간압력");
                    break;

                // 계산식 입력 - 온도 45.1 -45.1
                case 320:   // 온도1
                case 321:   // 온도2
                    // -45.1 is used as the "unused" value for these temperatures. The comparison
                    // is exact floating-point equality, so value must arrive exactly as -45.1 to
                    // take this branch.
                    if (value == -45.1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // 계산식 입력 - 압력 -1.1 -1.1
                case 326:   // 압력1
                case 327:   // 압력2
                    // Same scheme as the temperatures above, with -1.1 as the exact "unused" value
                    // for these pressures.
                    if (value == -1.1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // 기준설정
                case 369:    // 기준설정1
                case 370:    // 기준설정2
                    // Picks the reference for this setting: 0 for control temperature, 1 for LP, 2
                    // for HP.
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                    else if (value == 1)
                        str = String.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 2)
                        str = String.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    break;

                case 381:   // 히터마이트사용
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    break;

                case 382:   // 성능운전
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 2)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_count"));
                    else if (value == 3)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;

                case 425:   // Unit Cooler
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    break;
            }

            // Callers receive an empty string whenever no branch above applied.
            return str;
        }
        /// <summary>
        /// Decodes alarm bits from registers 261, 262 and 263 of the buffered data into items,
        /// keyed 0 to 40. It returns the number of active alarms, or -1 when items is null.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Cleared first, so items only ever holds the alarms from this call and the key
            // numbers cannot collide with entries from earlier calls.
            items.Clear();

            // Turns the register number into a byte position in data. Keys 0 to 7 come from the
            // byte at position+1 and keys 8 onward from the byte at position, bit 0x01 first.
            int address = Util.CalAddress.mGetConverterAddressPos(261);
            if ((data[address + 1] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[address + 1] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[address + 1] & 0x04) > 0) items.Add(2, Res2Str("lp_input_alarm"));
            if ((data[address + 1] & 0x08) > 0) items.Add(3, Res2Str("hp_input_alarm"));
            if ((data[address + 1] & 0x10) > 0) items.Add(4, Res2Str("int_alarm"));
            if ((data[address + 1] & 0x20) > 0) items.Add(5, Res2Str("oil_flow_alarm"));
            if ((data[address + 1] & 0x40) > 0) items.Add(6, Res2Str("oil_level_alarm"));
            if ((data[address + 1] & 0x80) > 0) items.Add(7, Res2Str("oil_dp_alarm"));
            if ((data[address] & 0x01) > 0) items.Add(8, Res2Str("alarm_rp"));
            if ((data[address] & 0x02) > 0) items.Add(9, Res2Str("cf1_alarm"));
            if ((data[address] & 0x04) > 0) items.Add(10, Res2Str("cf2_alarm"));
            if ((data[address] & 0x08) > 0) items.Add(11, Res2Str("cf3_alarm"));
            // Bit 0x10 of this byte has no alarm assigned, so a set 0x10 bit adds nothing.
            if ((data[address] & 0x20) > 0) items.Add(12, Res2Str("lp_unstable_alarm"));
            if ((data[address] & 0x40) > 0) items.Add(13, Res2Str("hp_alarm"));
            if ((data[address] & 0x80) > 0) items.Add(14, "고압유압차압");


            // Register 262 follows the same byte order. Only the low four bits of its second byte
            // are mapped here (keys 23 to 26).
            address = Util.CalAddress.mGetConverterAddressPos(262);
            if ((data[address + 1] & 0x01) > 0) items.Add(15, "토출고온");
            if ((data[address + 1] & 0x02) > 0) items.Add(16, "오일팬");
            if ((data[address + 1] & 0x04) > 0) items.Add(17, "저온");
            if ((data[address + 1] & 0x08) > 0) items.Add(18, "고온");
            if ((data[address + 1] & 0x10) > 0) items.Add(19, "물흐름");
            if ((data[address + 1] & 0x20) > 0) items.Add(20, "과냉");
            if ((data[address + 1] & 0x40) > 0) items.Add(21, "오일고온");
            if ((data[address + 1] & 0x80) > 0) items.Add(22, "중압");
            if ((data[address] & 0x01) > 0) items.Add(23, "오일압력차등");
            if ((data[address] & 0x02) > 0) items.Add(24, "고압저압차압");
            if ((data[address] & 0x04) > 0) items.Add(25, "저압");
            if ((data[address] & 0x08) > 0) items.Add(26, "모터보호");

            // Register 263 uses all eight bits of its first byte and six bits of its second (keys
            // 27 to 40).
            address = Util.CalAddress.mGetConverterAddressPos(263);
            if ((data[address + 1] & 0x01) > 0) items.Add(27, "저압센서");
            if ((data[address + 1] & 0x02) > 0) items.Add(28, "고압센서");
            if ((data[address + 1] & 0x04) > 0) items.Add(29, "유압센서");
            if ((data[address + 1] & 0x08) > 0) items.Add(30, "제어센서");
            if ((data[address + 1] & 0x10) > 0) items.Add(31, "토출센서");
            if ((data[address + 1] & 0x20) > 0) items.Add(32, "오일센서");
            if ((data[address + 1] & 0x40) > 0) items.Add(33, "중압센서");
            if ((data[address + 1] & 0x80) > 0) items.Add(34, "모터센서");
            if ((data[address] & 0x01) > 0) items.Add(35, "통신용 고압센서");
            if ((data[address] & 0x02) > 0) items.Add(36, "통신용 저압센서");
            if ((data[address] & 0x04) > 0) items.Add(37, "압력센서1 통신");
            if ((data[address] & 0x08) > 0) items.Add(38, "통신용 유압센서");
            if ((data[address] & 0x10) > 0) items.Add(39, "통신용 중압센서");
            if ((data[address] & 0x20) > 0) items.Add(40, "압력센서2통신");

            // Equal to the number of set bits that have an assigned alarm, because each key is
            // added at most once.
            return items.Count();
        }
        /// <summary>
        /// Reports running when bit 0 of register 260 is set. The same register's bit 2 drives the
        /// defrost flag in UpdateUIForControllerItem.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int address = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            return (address & 0x01) > 0;
        }
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // The raw 16-bit alarm words that CheckWarningData decodes bit by bit.
            int addr1 = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            int addr2 = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            int addr3 = Util.CalAddress.mGetConverterAddrToInt16(data, 263);

            // The result is true when register 261, 262 or 263 is nonzero, so any one of the
            // three alarm words being set raises the warning.
            return !(addr1 == 0 && addr2 == 0) || addr3 != 0;
        }
        /// <summary>
        /// Adds the latest samples to the eight trend slots, which match the order of _mi. The
        /// first argument is the register offset from 200, so 17 means register 217. Every channel
        /// is scaled by 0.1 here, whatever its Multiply in _mi.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Slots 0, 1 and 3 (LP, HP, control temperature) are always accumulated.
            AccumTrend(controller, 17, 0.1, 0);
            AccumTrend(controller, 18, 0.1, 1);
            // Channels guarded like this are accumulated only while the given recent_data entry
            // equals 1. Otherwise InitTrend resets the slot, so the summary does not mix in stale
            // samples.
            if (controller.recent_data[137] == 1)
                AccumTrend(controller, 19, 0.1, 2);
            else
                InitTrend(controller, 2);
            AccumTrend(controller, 25, 0.1, 3);
            if (controller.recent_data[139] == 1)
                AccumTrend(controller, 26, 0.1, 4);
            else
                InitTrend(controller, 4);
            if (controller.recent_data[140] == 1)
                AccumTrend(controller, 27, 0.1, 5);
            else
                InitTrend(controller, 5);
            // Slot 6 reads offset 20 (register 220), which matches the order of _mi rather than
            // ascending addresses.
            if (controller.recent_data[141] == 1)
                AccumTrend(controller, 20, 0.1, 6);
            else
                InitTrend(controller, 6);
            if (controller.recent_data[142] == 1)
                AccumTrend(controller, 29, 0.1, 7);
            else
                InitTrend(controller, 7);
        }
        /// <summary>
        /// Computes per-slot statistics from what TrendDataLogging has accumulated. It then clears
        /// the buffer, so each call covers only the samples gathered since the previous call.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            Common.TrendLogItems items = new Common.TrendLogItems(controller);

            // The argument pairs (register, slot) must match both _mi and the slots used in
            // TrendDataLogging; a mismatch would report one channel's statistics under another
            // channel's name.
            StatTrendData(controller, items, 217, 0, 1, 0, false);
            StatTrendData(controller, items, 218, 1, 1, 0, false);
            StatTrendData(controller, items, 219, 2, 1, 0, false);
            StatTrendData(controller, items, 225, 3, 1, 0, false);
            StatTrendData(controller, items, 226, 4, 1, 0, false);
            StatTrendData(controller, items, 227, 5, 1, 0, false);
            StatTrendData(controller, items, 220, 6, 1, 0, false);
            StatTrendData(controller, items, 229, 7, 1, 0, false);

            // Resetting the buffer and its start time here starts the next summary window.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }
        /// <summary>
        /// Writes this controller's block of the daily Excel report starting at datum. It then
        /// advances datum past the block (one position per single-value item, so 8 here), letting
        /// the caller place the next controller after it.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> log)
        {
            try
            {
                // Layout is drawn before the values, because the layout merges cells and sets
                // borders on the same ranges that ExcelPrintDataForDaily fills.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // This advance must match the per-item step used by the layout and print methods,
                // or the next controller's block will overlap this one.
                foreach (var item in _mi)
                {
                    if (item.UseSettingValue)
                        datum += 2;
                    else
                        datum += 1;
                }
            }
            catch (Exception)
            {
                // Any exception, for example from EPPlus, ends with false. datum is then left
                // unchanged, because the advance runs only after both calls succeed.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Draws the fixed frame of one controller block. With EPPlus GetAddress(row, column), the
        /// items run across columns from datum: row 4 holds the merged controller name, row 5 the
        /// item names, row 6 the setting/measure labels, and the rows from 7 onward the data
        /// records.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int idx = 0;
            string strAddress = String.Empty;
            int totalLength = 0;

            // Counts columns: 2 for an item with a setting value and 1 otherwise. With the current
            // eight single items this gives 8.
            foreach (var item in _mi)
            {
                totalLength += (item.UseSettingValue) ? 2 : 1;
            }
            // Turned into the offset of the last column, so datum + totalLength is the block's
            // last column (datum + 7 here).
            totalLength--;

            //1. print first column
            idx = datum + totalLength;
            // Row 4, from column datum to the last column, merged into one cell holding the
            // controller name.
            strAddress = ExcelCellBase.GetAddress(4, datum, 4, idx);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //2. print second column
            idx = datum;
            foreach (var item in _mi)
            {
                int column = 5;
                int startRow = idx;
                // An item with a setting value spans two columns, and the pre-increment moves idx
                // past the first one. A single item merges a one-cell range.
                int endRow = (item.UseSettingValue) ? ++idx : idx;
                strAddress = ExcelCellBase.GetAddress(column, startRow, column, endRow);
                ws.Cells[strAddress].Merge = true;
                SetExcelText(ws, strAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                idx++;
            }

            //3. print third column
            idx = datum;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    // For two-column items the "setting" label goes in the first column and
                    // "measure" in the second, matching the order ExcelPrintLogValues is given.
                    strAddress = ExcelCellBase.GetAddress(6, idx);
                    SetExcelText(ws, strAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    // Here idx is a column index, so each label column is set to width 9.
                    ws.Column(idx).Width = 9;
                    idx++;
                }
                strAddress = ExcelCellBase.GetAddress(6, idx);
                SetExcelText(ws, strAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(idx).Width = 9;
                idx++;
            }

            //4. Around lough line
            idx = datum + totalLength;
            // A thin outer border from row 4 down to the last record row (6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT), across all of the block's columns.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, idx),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx),
                ExcelBorderStyle.Thin);

            //4. horizon line
            idx = datum + totalLength;

            // Thin lines above and below the item-name row.
            strAddress = ExcelCellBase.GetAddress(5, datum, 5, idx);
            ws.Cells[strAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            idx = datum;
            idx = idx + totalLength;
            strAddress = ExcelCellBase.GetAddress(6, datum, 6, idx);
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            idx = datum;
            // A dotted right edge on the block's first column, through the label and data rows.
            strAddress = ExcelCellBase.GetAddress(6, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column before datum and adding each item's width makes idx land on each
            // item's last column. Its right edge becomes a solid divider between items, which
            // overrides the dotted edge set above for the first item.
            idx = datum - 1;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue) idx += 2;
                else idx++;

                // For two-column items, a dotted left edge on the second column separates setting
                // from measure.
                strAddress = ExcelCellBase.GetAddress(5, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
                ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue) ws.Cells[strAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            //5. vertical line
            idx = datum + totalLength;
            // Dotted lines under each data row from row 7 onward, leaving the last record row to
            // the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, idx);
                ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

        }
        /// <summary>
        /// Writes the logged values of each item, in the same column order and with the same step
        /// as the layout, starting at datum. It does nothing when the worksheet or the log is null.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, Common.LogValue[]> logValues)
        {
            //0. check parameters
            if (ws == null) return;
            if (logValues == null) return;

            //2. print logging data
            foreach (var item in _mi)
            {
                // The column for each item comes from the running datum, so it depends on the
                // order of _mi.
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue) datum += 2;
                else datum++;
            }
        }
        /// <summary>
        /// Builds the Excel trend-chart template: one group named after the controller, with one
        /// entry per item in _mi order. Each entry holds a measure series, plus a setting series
        /// when UseSettingValue is set.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup trendItems = new Common.ExcelDraw.ExcelTrendGroup();
            trendItems.GroupTitle = controller.Name;

            Common.ExcelDraw.ExcelTrenditems items = null;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    // Both series read the same item address; the boolean flag selects whether the
                    // setting or the measured value is plotted.
                    items = new Common.ExcelDraw.ExcelTrenditems(item.Name, new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false), new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), item.Address, true));
                }
                else
                {
                    items = new Common.ExcelDraw.ExcelTrenditems(item.Name, new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false));
                }
                trendItems.list.Add(items);
            }
            return trendItems;
        }
        /// <summary>
        /// Fills items with the channel names in _mi order, so list index i matches trend slot i
        /// and GetTrendDataItemAddress(i). Returns the count, or -1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();
            foreach (var item in _mi)
            {
                items.Add(item.Name);
            }
            return items.Count();
        }
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // Returns 65535 as the "no such channel" result for any index at or beyond the channel
            // count (8).
            if (_mi.Count <= index) return 65535;
            return _mi[index].Address;
        }
        /// <summary>
        /// Returns -1 when there is only one polling block; otherwise it returns the block count,
        /// which is 2 here.
        /// </summary>
        public int GetPollingDataCount()
        {
            return (_polling.Count == 1) ? -1 : _polling.Count;
        }
        /// <summary>
        /// Builds the read request for block index with the stored function, start and quantity.
        /// Returns null once index reaches the block count, which ends the caller's polling cycle.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
            else
                return null;
        }
        /// <summary>
        /// Checks each reply against the expected length for the current block
        /// (controller.DataBufferingCount) and adds it to the controller's buffer. Returns true
        /// only when the second block has been stored, which is when the buffer holds a complete
        /// cycle. A wrong length clears the buffer, so a partial cycle is never combined with a
        /// later one.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // 응답 데이터 정상 바이트 길이
            int dataLen = _polling[controller.DataBufferingCount].Quantity * 2 + 5;
            // The expected length is 2 bytes per register plus 5 framing bytes, matching a Modbus
            // RTU read reply (address, function, byte count, two CRC bytes). That gives 110*2+5 =
            // 225 bytes for the first block and 116*2+5 = 237 for the second.
            if (controller.DataBufferingCount == 0)
            {
                if (length == dataLen)
                {
                    // The first block is stored from offset 0, so its header stays at the front of
                    // the buffer ahead of all the register data.
                    controller.BufferingData(packet, 0, length - 2);    // check sum 바이트 제외하고 저장
                }
                else
                {
                    controller.ClearDataBuffer();   // 내부 버퍼 정리 
                }
            }
            else
            {
                if (length == dataLen)
                {
                    // Reaching this branch means the cycle is complete. The first block still
                    // returns false below, even when it was stored.
                    controller.BufferingData(packet, 3, length - 3);    // function, startaddress 바이트 제외하고 저장
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();   // 내부 버퍼 정리 
                }
            }
            return false;
        }
        /// <summary>
        /// Page width in print units: 100 for an item with a setting value and 50 otherwise. The
        /// current eight single items give 400.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue) width += 100;
                else width += 50;
            }
            return width;
        }
        /// <summary>
        /// Prints one controller's block. A title row of height 30 is drawn at top 70, then an
        /// item-name row and a label row of height 20 each, then the log values from top 120, with
        /// each item's column drawn left to right.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int leftOffset2 = 0;
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            int height = 20;
            int height2 = 30;
            int width1 = 50;
            int width2 = 100;

            // 제목 출력
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, height2, mSFAlignmentCenter);
            // Each header row moves topOffset down, so the data always starts below all three
            // header rows.
            topOffset += height2;

            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + leftOffset2, topOffset, width2, height, mSFAlignmentCenter);
                    leftOffset2 += width2;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + leftOffset2, topOffset, width1, height, mSFAlignmentCenter);
                    leftOffset2 += width1;
                }
            }
            topOffset += height;

            leftOffset2 = 0;
            // leftOffset2 is reset so the label row lines up under the name row. Each two-column
            // item gets setting then measure, both 50 wide.
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + leftOffset2, topOffset, width1, height, mSFAlignmentCenter);
                    leftOffset2 += width1;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + leftOffset2, topOffset, width1, height, mSFAlignmentCenter);
                    leftOffset2 += width1;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + leftOffset2, topOffset, width1, height, mSFAlignmentCenter);
                    leftOffset2 += width1;
                }
            }
            topOffset += height;

            int logTopOffset = topOffset;
            foreach (var item in _mi)
            {
                // Each item's values are drawn at the running leftOffset with the same 50/100
                // widths as the headers, so any width change must be made in all three loops and
                // in GetPrintPageWidth.
                PrintLogDataItem(g, item.Address, logValues, leftOffset, topOffset, item.UseSettingValue, PageNo);
                if (item.UseSettingValue) leftOffset += width2;
                else leftOffset += width1;
            }
        }
        /// <summary>
        /// Creates this model's detail view for the controller and initializes its UI before
        /// returning it.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_SCCoolerHanbell1cyclesTempPressNTCV111(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }
        /// <summary>
        /// Creates the list-item tile with four value slots. Its labels match the ones
        /// UpdateUIForControllerItem writes again on every update.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, String.Format("{0}/{1}", "온도", Res2Str("setting")), "-", "편차", "-",
                String.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting")), "", Res2Str("hp"), "", 4, false, false, false);
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Refreshes the tile from a polled packet: temperature with its setting, deviation, LP
        /// with its setting, HP, and the defrost flag. Run and warning state come from the
        /// controller's stored flags rather than from this packet.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] temperature = new byte[2];
            Int16 value;
            String str = String.Empty;
            item.Value1Name = String.Format("{0}/{1}", "온도", Res2Str("setting"));
            // Both registers are read as signed 16-bit values and scaled by 0.1. For example, raw
            // -52 and -50 give "-5.2/-5.0℃".
            item.Value1Current = String.Format("{0:F1}/{1:F1}℃", Util.CalAddress.mGetConverterAddrToInt16(packet, 225) * 0.1, Util.CalAddress.mGetConverterAddrToInt16(packet, 271) * 0.1);

            item.Value2Name = "편차";
            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 272);
            item.Value2Current = String.Format("{0:F1}℃", value * 0.1);

            item.Value3Name = String.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
            item.Value3Current = String.Format("{0:F1}/{1:F1}bar", Util.CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1, Util.CalAddress.mGetConverterAddrToInt16(packet, 273) * 0.1);

            item.Value4Name = Res2Str("hp");
            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 218);
            item.Value4Current = String.Format("{0:F1}Bar", value * 0.1);

            item.ShowDefrosting = true;
            // Defrosting is bit 2 (mask 4) of register 260, the same register whose bit 0 means
            // running.
            item.IsDefrosting = (Util.CalAddress.mGetConverterAddrToUInt16(packet, 260) & (1 << 2)) > 0;

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        /// <summary>
        /// Delegates the floor-plan panel update to the shared instance of a separate floor-plan
        /// processor class.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.FPP_SCCoolerBitzerSteplessFENTEMEXV100.Instance.UpdateFPP(panel, controller, packet);
        }
        /// <summary>
        /// Run/stop is sent through XProtocolManager as a bit change on register 260 (argument 1),
        /// with "Run"/"Stop" as the log labels. Register 260 is the same register that the running
        /// and defrost checks read.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 260, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// Writes the PC's current time to the controller as six consecutive registers from 200:
        /// hour, minute, second, day, month, and the year minus 2000.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
            DateTime now = DateTime.Now;
            // Register 200 is also the first register of the first polling block.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });
            // When the function 16 (write multiple registers) packet cannot be built, nothing is
            // queued.
            if (packet == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
        /// <summary>
        /// Declared volatile so that the unlocked first check in Instance() sees the object only
        /// once it is fully constructed.
        /// </summary>
        static volatile PT_SCCoolerHanbell1cyclesTempPressNTCV111 _instance = null;
        static object syncRoot = new object();
    }
}
