/*
 * Adapts one model of refrigeration controller to the shared process-protocol interface. It builds
 * the two Modbus read requests that poll the device and collects their replies into the
 * controller's buffer. It decodes status bytes from that data into running, warning and alarm
 * results, and turns parameter writes into readable change messages. Seven analog channels
 * (addresses 217, 218, 222, 223, 224, 225, 226) run through the file: TrendDataLogging accumulates
 * per-channel statistics in controller.loggingDataForStatus slots 0 to 6, and SummaryTrendData
 * turns those slots into rounded records and clears them. The Excel, print and trend-list methods
 * lay out the same channels by address, so slot order, GetTrendDataItemAddress indices and
 * GetTrendDataItems names must stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Text;
using Common;
using OfficeOpenXml.Style;
using XProtocol.ProcessProtocol;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using System.Windows.Controls;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements IProcessProtocolData for this controller model on top of BaseProcessProtocolData,
    /// whose helpers (Res2Str, SetExcelText, SetBorderAround, DrawTextWithRect, PrintLogDataItem,
    /// fonts and colors) it uses throughout. Byte offsets such as 92 to 96 index the buffered reply
    /// data, while recent_data indices pair with register addresses offset by 200, as the //217
    /// marker next to recent_data[17] shows.
    /// </summary>
    public class PT_SCCoolerBitzer1cyclesPremiumV201 : BaseProcessProtocolData, IProcessProtocolData
    {

        #region Class heads

        /// <summary>
        /// Holds the one shared instance; volatile so the unlocked null check in Instance() cannot
        /// observe a reference before the object it points to is fully constructed.
        /// </summary>
        private static volatile PT_SCCoolerBitzer1cyclesPremiumV201 _instance = null;

        /// <summary>
        /// Lock object that serialises creation of _instance; it is only used inside Instance().
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check under the lock stops two threads that both saw null from each creating an
        /// object. Every caller gets the same object.
        /// </summary>
        public static PT_SCCoolerBitzer1cyclesPremiumV201 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_SCCoolerBitzer1cyclesPremiumV201();
                }
            }

            return _instance;
        }

        #endregion Class heads

        /// <summary>
        /// Builds the log text for a parameter write at a register address. Most cases produce
        /// itemName, the Res2Str("changed") text, then ": " followed by value and itemUnit, with
        /// special values turned into fixed words. Example: address 291 with value 5 and itemUnit
        /// "℃" ends in ": 5℃", while the same address with value 0 ends in the unused text instead.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Stays empty unless a case assigns it. An address not listed falls to default and
            // returns "", and an enumerated case given a code outside its table also returns "".
            string result = string.Empty;

            // Cases are grouped by how the value is rendered, not by address order; adding an
            // address means choosing the group whose special values fit it.
            switch (address)
            {
                case 248:   // 온도/압력 설정온도
                case 249:   // 온도/압력 설정압력
                case 250:   // 온도/압력 사용온도
                case 251:   // 온도/압력 사용압력
                case 252:   // 온도/압력 기존온도
                case 253:   // 온도/압력 기존압력
                case 265:   // 비상냉매유입 설정시간
                case 274:   // 탱크 레벨경보다운
                case 276:   // 콤프 운전대수
                case 277:   // 저온케이스 차단
                case 278:   // 저온케이스 복귀
                case 279:   // 고온케이스 차단
                case 280:   // 고온케이스 복귀
                case 281:   // 씰드 TOP 차단
                case 282:   // 씰드 TOP 복귀
                case 289:   // 디스차아지 차단온도
                case 290:   // 디스차아지 운전복귀
                case 291:   // 제상온도 변경
                case 292:   // 하한 설정온도
                case 293:   // 상한 설정온도
                case 294:   // 유압중지
                case 295:   // 탱크레벨 고속제어 레벨
                case 296:   // 탱크레벨상한제어레벨 (MP/OP)
                case 297:   // 에너지 절감량
                case 298:   // 제상중 증발기 제어 OFF
                case 299:   // MP 설정(OP)시 제상종료후 운전시간
                case 300:   // 제상시 MP/OP 조정량(mm)(%)
                case 301:   // 유압검지시간
                case 302:   // 증발기 정지중 옵션
                case 303:   // 증발방식 설정
                case 304:   // 응축방식
                case 305:   // 액관건조 정지시간
                case 306:   // MP/OP 운전상한 조정값
                case 308:   // 멀티 히터 대수
                case 353:   // 연동냉장관 복귀 조정기준
                case 354:   // 연동냉장관 차단 조정기준1(조건설정)
                case 355:   // 연동냉장관 차단 조정기준2(조건설정)
                    // In this group 0 is the sentinel for a disabled setting, so a zero is never
                    // logged as a numeric 0.
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 310:   // 압력옵셋변경 HP
                case 311:   // 압력옵셋변경 LP
                    // For the two offset addresses -50.1 is the disabled sentinel instead of 0, so
                    // a 0 here prints as a real value; the value must arrive exactly as -50.1 to
                    // print the unused text.
                    if (value == -50.1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 255:   // 온도/압력1설정온도
                case 256:   // 온도/압력2설정온도
                case 257:   // 온도/압력3설정온도
                case 258:   // 온도/압력4설정온도
                case 259:   // 온도/압력5설정온도
                case 260:   // 온도/압력1설정압력
                case 261:   // 온도/압력2설정압력
                case 262:   // 온도/압력3설정압력
                case 267:   // 상승시작압력
                case 268:   // 단계적조정시간
                case 284:   // 제상시 증발기팬 최종정지시간
                case 285:   // 제상시 증발기팬 재기동시간
                case 286:   // 제상간격타임
                case 307:   // 콤프 정지중 추가운전
                case 309:   // 입력 삭제 시간
                case 320:   // 콤프각 개별정지
                case 321:   // 콤프각 개별운전
                case 322:   // 콤프각 개별복귀
                case 323:   // 콤프각 개별차단
                case 324:   // 콤프각 유압차단
                case 325:   // LP 입력제어(콤프각)
                case 326:   // HP 입력제어(콤프각)
                case 327:   // 운전간격타임
                case 330:   // 운전 정지시간
                case 331:   // 제상간격 변경
                case 332:   // LP 하한차단
                case 333:   // LP 하한복귀
                case 334:   // LP 상한차단
                case 335:   // 치환간격 (문단위)
                case 336:   // 치환간격 (개방단위)
                case 337:   // 치환간격 (입력)
                case 338:   // 치환온도 차단
                case 339:   // 치환온도 복귀
                case 340:   // HP 하한차단
                case 341:   // HP 하한복귀
                case 342:   // HP 상한차단
                case 343:   // HP 상한복귀
                case 344:   // 역상경보시간
                case 345:   // LP 지연시간
                case 346:   // 냉매 잔량 측정시간(1회)
                case 347:   // 냉매 역류 기준온도
                case 348:   // 냉방지속 제어시간
                case 349:   // 냉방지속 제어 복귀시간
                case 350:   // 히터 ON 시간
                case 351:   // 히터 제상
                case 352:   // 히터운전 복귀시간
                case 356:   // GTC 로직(P1)
                case 357:   // GTC 로직시간(P2)
                case 358:   // GTC 로직데드존(P3)
                case 359:   // GTC 2차 조건
                case 382:   // MP 지난 설정값
                case 383:   // OP 지난 설정값
                case 384:   // MP/OP 조정간격
                case 385:   // 냉매 유입밸브 최소지난개도도달시간
                case 390:   // PD 설정압력
                case 391:   // PD 사용압력
                case 394:   // HP 로직시간(SSC)
                case 395:   // HP 로직데드존(SSC)
                    // This group has no sentinel: every value, including 0, is printed with its
                    // unit.
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 263:  // 압력/온도 사용 설정
                    // Codes 0 to 2 choose pressure, temperature or both, the same 0/1/2 meaning
                    // that the packet[130] switch in UpdateUIForControllerItem uses to pick which
                    // values it shows.
                    if (value == 0) result = string.Format("{0} 변경 : 압력", itemName);
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) result = string.Format("{0} 변경 : 온도+압력", itemName);
                    break;
                case 264:  // 자동 수동 설정
                    if (value == 0) result = string.Format("{0} 변경 : 수동", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : 자동", itemName);
                    break;
                case 266:  // 운전방법 설정
                    if (value == 0) result = string.Format("{0} 변경 : 순차운전", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : 적산교번", itemName);
                    break;
                case 269:  // 탱크레벨 검출방식
                case 270:  // 탱크레벨 알람기록
                    // Addresses 269 and 270 share one two-word table.
                    if (value == 0) result = string.Format("{0} 변경 : 압력센서", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : 레코드", itemName);
                    break;
                case 271:  // UC,칠러 적용설정
                    if (value == 0) result = string.Format("{0} 변경 : 유니트쿨러", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : 칠러", itemName);
                    break;
                case 272:  // SCU 사용기종
                    if (value == 0) result = string.Format("{0} 변경 : CSH", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : HS65", itemName);
                    else if (value == 2) result = string.Format("{0} 변경 : HS74", itemName);
                    else if (value == 3) result = string.Format("{0} 변경 : 한벨", itemName);
                    break;
                case 273:  // LP 제어방식
                    if (value == 0) result = string.Format("{0} 변경 : Y-D방식", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : PW방식", itemName);
                    break;
                case 275:  // 탱크레벨유량제어
                    if (value == 0) result = string.Format("{0} 변경 : 1단계", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : 3단계", itemName);
                    break;
                case 283:  // CASE 적산교번
                    // Code 0 gives the unused text, 1 the time word and 2 the temperature text, so
                    // this case mixes the disabled sentinel with an enumeration.
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); 
                    else if (value == 1) result = string.Format("{0} 변경 : 시간", itemName);
                    else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                case 312:  // 차단사용 280-1
                case 313:   // 차단사용 280-1
                case 314:   // 차단사용 280-1
                case 315:   // 차단사용 280-1
                case 316:   // 차단사용 280-1
                case 317:   // 차단사용 280-1
                case 319:   // 씰드 TOP 컨트롤
                case 392:   // DP 센서 사용
                    // The eight on/off settings share one table: 0 is unused, 1 is used, and any
                    // other value returns an empty string.
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 318:  // 씰드 TOP 제상
                    if (value == 0) result = string.Format("{0} 변경 : LP", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : MP", itemName);
                    break;
                case 328:  // SEAL 형태
                    // 0 again means unused; codes 1 to 3 each pick a seal type word.
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) result = string.Format("{0} 변경 : 히터", itemName);
                    else if (value == 2) result = string.Format("{0} 변경 : 자연", itemName);
                    else if (value == 3) result = string.Format("{0} 변경 : 핫가스", itemName);
                    break;
                case 329:  // 치환제어
                    if (value == 0) result = string.Format("{0} 변경 : 주기", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : 입력", itemName);
                    else if (value == 2) result = string.Format("{0} 변경 : 주기횟수", itemName);
                    else if (value == 3) result = string.Format("{0} 변경 : 콤프적산", itemName);
                    break;
                case 374:  // 냉매유입 MP, MT 제어조건
                case 375:  // 냉매유입 OP, OT 제어조건
                    // Addresses 374 and 375 share one table of three control sources.
                    if (value == 0) result = string.Format("{0} 변경 : 제어온도", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : LP", itemName);
                    else if (value == 2) result = string.Format("{0} 변경 : HP", itemName);
                    break;
                case 396:  // 옵셋 조정 선택
                    if (value == 0) result = string.Format("{0} 변경 : OFS", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : MVP", itemName);
                    break;
                case 254:  // 자동상승 최초값
                    // -2 and -1 are coded percentages rather than numbers: -2 always prints 100%,
                    // while -1 depends on controller.recent_data[72], printing 50% when that value
                    // is 3 and 75% otherwise. 0 prints the unused text, and any other value prints
                    // as a number with its unit, for example 20 with unit "%" ends in ": 20%".
                    if (value == -2) result = string.Format("{0} 변경 : 100%", itemName);
                    else if (value == -1)
                    {
                        if (controller.recent_data[72] == 3) result = string.Format("{0} 변경 : 50%", itemName);
                        else result = string.Format("{0} 변경 : 75%", itemName);
                    }
                    else if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 393:  // 단계적 조정량
                    // The percentage for each step code depends on recent_data[72]. When it is 3,
                    // codes 1, 2 and 3 mean 10%, 50% and 100%; otherwise they mean 50%, 75% and
                    // 100%. So code 2 logs as 50% in one case and 75% in the other, and the text
                    // depends on the controller's current recent_data as well as on the value
                    // written.
                    if (controller.recent_data[72] == 3)
                    {
                        if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) result = string.Format("{0} 변경 : 10%", itemName);
                        else if (value == 2) result = string.Format("{0} 변경 : 50%", itemName);
                        else if (value == 3) result = string.Format("{0} 변경 : 100%", itemName);
                    }
                    else
                    {
                        if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) result = string.Format("{0} 변경 : 50%", itemName);
                        else if (value == 2) result = string.Format("{0} 변경 : 75%", itemName);
                        else if (value == 3) result = string.Format("{0} 변경 : 100%", itemName);
                    }
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Translates the four alarm bytes of the buffered reply into numbered entries. Byte 94
        /// fills keys 0 to 7, byte 93 keys 8 to 15, byte 96 keys 16 to 23 and byte 95 keys 24 to
        /// 31, with bit 0x01 first in each byte. Returns -1 when items is null, otherwise the
        /// number of set bits, so 0 means no alarm. Example: data[94] = 0x05 with the other bytes
        /// zero yields keys 0 and 2 and returns 2. data must hold at least 97 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            UInt16 address;

            //알람
            //알람기준정보
            if (items == null) return -1;

            // Clearing first matters because Dictionary.Add throws on a duplicate key; a
            // dictionary reused from an earlier call would otherwise fail on the first alarm that
            // is still active.
            items.Clear();

            address = 94;
            // Each test masks one bit, and > 0 is true for any set bit whatever its weight, so bit
            // 0x80 is detected the same way as 0x01.
            if ((data[address] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[address] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[address] & 0x04) > 0) items.Add(2, Res2Str("lp_input_alarm"));
            if ((data[address] & 0x08) > 0) items.Add(3, Res2Str("hp_input_alarm"));
            if ((data[address] & 0x10) > 0) items.Add(4, Res2Str("int_alarm"));
            if ((data[address] & 0x20) > 0) items.Add(5, Res2Str("oil_flow_alarm"));
            if ((data[address] & 0x40) > 0) items.Add(6, Res2Str("oil_level_alarm"));
            if ((data[address] & 0x80) > 0) items.Add(7, Res2Str("oil_dp_alarm"));

            address = 93;
            // Byte 93 is read after byte 94, so keys 8 to 15 follow keys 0 to 7 even though its
            // offset is lower.
            if ((data[address] & 0x01) > 0) items.Add(8, Res2Str("alarm_rp"));
            if ((data[address] & 0x02) > 0) items.Add(9, Res2Str("cf1_alarm"));
            if ((data[address] & 0x04) > 0) items.Add(10, Res2Str("cf2_alarm"));
            if ((data[address] & 0x08) > 0) items.Add(11, Res2Str("cf3_alarm"));
            if ((data[address] & 0x10) > 0) items.Add(12, Res2Str("cf4_alarm"));
            if ((data[address] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable_alarm"));
            if ((data[address] & 0x40) > 0) items.Add(14, Res2Str("hp_alarm"));
            if ((data[address] & 0x80) > 0) items.Add(15, Res2Str("dp_alarm"));

            address = 96;
            // Byte 96 supplies keys 16 to 23 before byte 95 supplies 24 to 31, again out of offset
            // order.
            if ((data[address] & 0x01) > 0) items.Add(16, Res2Str("lp_sensor_alarm"));
            if ((data[address] & 0x02) > 0) items.Add(17, Res2Str("hp_sensor_alarm"));
            if ((data[address] & 0x04) > 0) items.Add(18, Res2Str("op_sensor_alarm"));
            if ((data[address] & 0x08) > 0) items.Add(19, Res2Str("discharge_sensor_alarm"));
            if ((data[address] & 0x10) > 0) items.Add(20, Res2Str("control_sensor_alarm"));
            if ((data[address] & 0x20) > 0) items.Add(21, Res2Str("oil_sensor_alarm"));

            // Bit 0x40 of byte 96 always gets key 22, but its text depends on recent_data[118].
            // When that is 1, the same flag that enables the MP channel in TrendDataLogging, the
            // MP line text is used; otherwise the LP outdoor line text is used.
            if (controller.recent_data[118] == 1)
            {
                if ((data[address] & 0x40) > 0) items.Add(22, Res2Str("check_mp_sensor")); // MP선로 검토요망으로 변경
            }
            else
            {
                if ((data[address] & 0x40) > 0) items.Add(22, Res2Str("check_lp_outdoor_sensor")); // LP실외선로 검토요망으로 변경
            }
            if ((data[address] & 0x80) > 0) items.Add(23, Res2Str("check_hp_outdoor_sensor")); // HP실외선로 검토요망으로 변경

            address = 95;
            if ((data[address] & 0x01) > 0) items.Add(24, Res2Str("discharge_high_temp_alarm"));
            if ((data[address] & 0x02) > 0) items.Add(25, Res2Str("oil_fan_alarm"));
            if ((data[address] & 0x04) > 0) items.Add(26, Res2Str("alarm_low_temper")); // LP저온도 -> LP저온으로 변경
            if ((data[address] & 0x08) > 0) items.Add(27, Res2Str("alarm_high_temper")); // SEAL FIN 과열 -> SEAL과열로 변경
            if ((data[address] & 0x10) > 0) items.Add(28, Res2Str("mp_alarm"));
            if ((data[address] & 0x20) > 0) items.Add(29, Res2Str("water_flow_alarm"));
            if ((data[address] & 0x40) > 0) items.Add(30, Res2Str("supercooling_alarm"));
            // Bit 0x80 of byte 95 is labelled with a literal string rather than a Res2Str key.
            if ((data[address] & 0x80) > 0) items.Add(31, "MVP");

            // Every one of the 32 bits in bytes 93 to 96 maps to a key, so this count is above
            // zero exactly when CheckControllerIsWarning returns true for the same data.
            return items.Count;
        }

        /// <summary>
        /// Reports running from bit 0x01 of byte 92 of the buffered reply; the other bits of that
        /// byte are ignored, and the controller argument is not read.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            UInt16 address;

            //운전정보        
            address = 92;
            if ((data[address] & 0x01) > 0) return true;
            else return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero byte among 93 to 96 counts as a warning, matching the alarm bits
            // CheckWarningData decodes from the same four bytes.
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0) return true;
            return false;
        }

        /// <summary>
        /// Adds one sample to each of seven running statistics in controller.loggingDataForStatus,
        /// slots 0 to 6 for addresses 217, 218, 222, 223, 224, 225 and 226 in that order.
        /// SummaryTrendData reads the slots in the same order, so both must change together. Each
        /// channel is sampled only when its flag in recent_data[112] to [118] equals 1. Otherwise
        /// its count is set to 0, which hides it from the next summary and makes the next accepted
        /// sample restart max, min and sum.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double current_value;
            // Slot cursor, advanced after each channel block so slot numbers follow block order
            // rather than the address.
            int nIndex = 0;

            //217
            if (controller.recent_data[112] == 1)
            {
                // recent_data holds raw integers in tenths; * 0.1 converts them, so 235 becomes
                // about 23.5, up to floating-point rounding.
                current_value = controller.recent_data[17] * 0.1;
                // A count of 0 marks an empty slot, so the first sample seeds max, min and sum
                // outright instead of being compared against values left from an earlier period.
                // Example: samples 23.5, 24.0 and 24.2 give max 24.2, min 23.5, sum 71.7 and count
                // 3.
                if (controller.loggingDataForStatus[nIndex].count == 0)
                {
                    controller.loggingDataForStatus[nIndex].max = current_value;
                    controller.loggingDataForStatus[nIndex].min = current_value;
                    controller.loggingDataForStatus[nIndex].sum = current_value;
                }
                else
                {
                    if (current_value > controller.loggingDataForStatus[nIndex].max)
                        controller.loggingDataForStatus[nIndex].max = current_value;
                    if (current_value < controller.loggingDataForStatus[nIndex].min)
                        controller.loggingDataForStatus[nIndex].min = current_value;
                    controller.loggingDataForStatus[nIndex].sum += current_value;
                }
                // count only grows for sampled channels. The else branch sets it back to 0
                // whenever the flag is off, so a channel switched off mid-period loses everything
                // it gathered so far, and max, min and sum are overwritten by the next sample.
                controller.loggingDataForStatus[nIndex].count++;
            }
            else
                controller.loggingDataForStatus[nIndex].count = 0;
            nIndex++;

            //218
            if (controller.recent_data[113] == 1)
            {
                // Each later block repeats the first with its own flag byte and source index; the
                // source index is the address minus 200, so 218 reads recent_data[18].
                current_value = controller.recent_data[18] * 0.1;
                if (controller.loggingDataForStatus[nIndex].count == 0)
                {
                    controller.loggingDataForStatus[nIndex].max = current_value;
                    controller.loggingDataForStatus[nIndex].min = current_value;
                    controller.loggingDataForStatus[nIndex].sum = current_value;
                }
                else
                {
                    if (current_value > controller.loggingDataForStatus[nIndex].max)
                        controller.loggingDataForStatus[nIndex].max = current_value;
                    if (current_value < controller.loggingDataForStatus[nIndex].min)
                        controller.loggingDataForStatus[nIndex].min = current_value;
                    controller.loggingDataForStatus[nIndex].sum += current_value;
                }
                controller.loggingDataForStatus[nIndex].count++;
            }
            else
                controller.loggingDataForStatus[nIndex].count = 0;
            nIndex++;

            //222
            if (controller.recent_data[114] == 1)
            {
                current_value = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[nIndex].count == 0)
                {
                    controller.loggingDataForStatus[nIndex].max = current_value;
                    controller.loggingDataForStatus[nIndex].min = current_value;
                    controller.loggingDataForStatus[nIndex].sum = current_value;
                }
                else
                {
                    if (current_value > controller.loggingDataForStatus[nIndex].max)
                        controller.loggingDataForStatus[nIndex].max = current_value;
                    if (current_value < controller.loggingDataForStatus[nIndex].min)
                        controller.loggingDataForStatus[nIndex].min = current_value;
                    controller.loggingDataForStatus[nIndex].sum += current_value;
                }
                controller.loggingDataForStatus[nIndex].count++;
            }
            else
                controller.loggingDataForStatus[nIndex].count = 0;
            nIndex++;

            //223
            if (controller.recent_data[115] == 1)
            {
                current_value = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[nIndex].count == 0)
                {
                    controller.loggingDataForStatus[nIndex].max = current_value;
                    controller.loggingDataForStatus[nIndex].min = current_value;
                    controller.loggingDataForStatus[nIndex].sum = current_value;
                }
                else
                {
                    if (current_value > controller.loggingDataForStatus[nIndex].max)
                        controller.loggingDataForStatus[nIndex].max = current_value;
                    if (current_value < controller.loggingDataForStatus[nIndex].min)
                        controller.loggingDataForStatus[nIndex].min = current_value;
                    controller.loggingDataForStatus[nIndex].sum += current_value;
                }
                controller.loggingDataForStatus[nIndex].count++;
            }
            else
                controller.loggingDataForStatus[nIndex].count = 0;
            nIndex++;

            //224
            if (controller.recent_data[116] == 1)
            {
                current_value = controller.recent_data[24] * 0.1;
                if (controller.loggingDataForStatus[nIndex].count == 0)
                {
                    controller.loggingDataForStatus[nIndex].max = current_value;
                    controller.loggingDataForStatus[nIndex].min = current_value;
                    controller.loggingDataForStatus[nIndex].sum = current_value;
                }
                else
                {
                    if (current_value > controller.loggingDataForStatus[nIndex].max)
                        controller.loggingDataForStatus[nIndex].max = current_value;
                    if (current_value < controller.loggingDataForStatus[nIndex].min)
                        controller.loggingDataForStatus[nIndex].min = current_value;
                    controller.loggingDataForStatus[nIndex].sum += current_value;
                }
                controller.loggingDataForStatus[nIndex].count++;
            }
            else
                controller.loggingDataForStatus[nIndex].count = 0;
            nIndex++;

            //225
            if (controller.recent_data[117] == 1)
            {
                current_value = controller.recent_data[25] * 0.1;
                if (controller.loggingDataForStatus[nIndex].count == 0)
                {
                    controller.loggingDataForStatus[nIndex].max = current_value;
                    controller.loggingDataForStatus[nIndex].min = current_value;
                    controller.loggingDataForStatus[nIndex].sum = current_value;
                }
                else
                {
                    if (current_value > controller.loggingDataForStatus[nIndex].max)
                        controller.loggingDataForStatus[nIndex].max = current_value;
                    if (current_value < controller.loggingDataForStatus[nIndex].min)
                        controller.loggingDataForStatus[nIndex].min = current_value;
                    controller.loggingDataForStatus[nIndex].sum += current_value;
                }
                controller.loggingDataForStatus[nIndex].count++;
            }
            else
                controller.loggingDataForStatus[nIndex].count = 0;
            nIndex++;

            //226
            if (controller.recent_data[118] == 1)
            {
                // The MP channel is gated by recent_data[118], the same value CheckWarningData
                // uses to choose the text for key 22.
                current_value = controller.recent_data[26] * 0.1;
                if (controller.loggingDataForStatus[nIndex].count == 0)
                {
                    controller.loggingDataForStatus[nIndex].max = current_value;
                    controller.loggingDataForStatus[nIndex].min = current_value;
                    controller.loggingDataForStatus[nIndex].sum = current_value;
                }
                else
                {
                    if (current_value > controller.loggingDataForStatus[nIndex].max)
                        controller.loggingDataForStatus[nIndex].max = current_value;
                    if (current_value < controller.loggingDataForStatus[nIndex].min)
                        controller.loggingDataForStatus[nIndex].min = current_value;
                    controller.loggingDataForStatus[nIndex].sum += current_value;
                }
                controller.loggingDataForStatus[nIndex].count++;
            }
            else
                controller.loggingDataForStatus[nIndex].count = 0;
        }

        /// <summary>
        /// Turns the slots filled by TrendDataLogging into one TrendLogItems record and then starts
        /// a new period. For each slot with a nonzero count, it adds the address with max, average
        /// and min, each rounded to one decimal, and a trailing 0. Slots with count 0 are left out,
        /// which also keeps the division safe. Continuing the TrendDataLogging example, sum 71.7
        /// over count 3 gives an average of 23.9.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double log_max = 0;
            double log_min = 0;
            double log_avg = 0;
            TrendLogItems tBackup = new TrendLogItems(controller);

            int nIndex = 0;

            //217
            if (controller.loggingDataForStatus[nIndex].count > 0)
            {
                log_max = controller.loggingDataForStatus[nIndex].max;
                // Math.Round with one digit uses the default round-half-to-even rule at exact
                // midpoints and also trims the small errors left by the * 0.1 scaling.
                log_max = Math.Round(log_max, 1);
                log_min = controller.loggingDataForStatus[nIndex].min;
                log_min = Math.Round(log_min, 1);
                log_avg = controller.loggingDataForStatus[nIndex].sum / controller.loggingDataForStatus[nIndex].count;
                log_avg = Math.Round(log_avg, 1);
                // AddTrendItem takes max, avg and min in that order, unlike the max, min, avg
                // order computed above; the final argument is 0 for every channel.
                tBackup.AddTrendItem(217, log_max, log_avg, log_min, 0);
            }
            // nIndex must advance even when a slot is skipped, or every later slot would be
            // reported under the wrong address.
            nIndex++;

            //218
            if (controller.loggingDataForStatus[nIndex].count > 0)
            {
                log_max = controller.loggingDataForStatus[nIndex].max;
                log_max = Math.Round(log_max, 1);
                log_min = controller.loggingDataForStatus[nIndex].min;
                log_min = Math.Round(log_min, 1);
                log_avg = controller.loggingDataForStatus[nIndex].sum / controller.loggingDataForStatus[nIndex].count;
                log_avg = Math.Round(log_avg, 1);
                tBackup.AddTrendItem(218, log_max, log_avg, log_min, 0);
            }
            nIndex++;
                        
            //222
            if (controller.loggingDataForStatus[nIndex].count > 0)
            {
                log_max = controller.loggingDataForStatus[nIndex].max;
                log_max = Math.Round(log_max, 1);
                log_min = controller.loggingDataForStatus[nIndex].min;
                log_min = Math.Round(log_min, 1);
                log_avg = controller.loggingDataForStatus[nIndex].sum / controller.loggingDataForStatus[nIndex].count;
                log_avg = Math.Round(log_avg, 1);
                tBackup.AddTrendItem(222, log_max, log_avg, log_min, 0);
            }
            nIndex++;

            //223
            if (controller.loggingDataForStatus[nIndex].count > 0)
            {
                log_max = controller.loggingDataForStatus[nIndex].max;
                log_max = Math.Round(log_max, 1);
                log_min = controller.loggingDataForStatus[nIndex].min;
                log_min = Math.Round(log_min, 1);
                log_avg = controller.loggingDataForStatus[nIndex].sum / controller.loggingDataForStatus[nIndex].count;
                log_avg = Math.Round(log_avg, 1);
                tBackup.AddTrendItem(223, log_max, log_avg, log_min, 0);
            }
            nIndex++;

            //224
            if (controller.loggingDataForStatus[nIndex].count > 0)
            {
                log_max = controller.loggingDataForStatus[nIndex].max;
                log_max = Math.Round(log_max, 1);
                log_min = controller.loggingDataForStatus[nIndex].min;
                log_min = Math.Round(log_min, 1);
                log_avg = controller.loggingDataForStatus[nIndex].sum / controller.loggingDataForStatus[nIndex].count;
                log_avg = Math.Round(log_avg, 1);
                tBackup.AddTrendItem(224, log_max, log_avg, log_min, 0);
            }
            nIndex++;

            //225
            if (controller.loggingDataForStatus[nIndex].count > 0)
            {
                log_max = controller.loggingDataForStatus[nIndex].max;
                log_max = Math.Round(log_max, 1);
                log_min = controller.loggingDataForStatus[nIndex].min;
                log_min = Math.Round(log_min, 1);
                log_avg = controller.loggingDataForStatus[nIndex].sum / controller.loggingDataForStatus[nIndex].count;
                log_avg = Math.Round(log_avg, 1);
                tBackup.AddTrendItem(225, log_max, log_avg, log_min, 0);
            }
            nIndex++;

            //226
            if (controller.loggingDataForStatus[nIndex].count > 0)
            {
                log_max = controller.loggingDataForStatus[nIndex].max;
                log_max = Math.Round(log_max, 1);
                log_min = controller.loggingDataForStatus[nIndex].min;
                log_min = Math.Round(log_min, 1);
                log_avg = controller.loggingDataForStatus[nIndex].sum / controller.loggingDataForStatus[nIndex].count;
                log_avg = Math.Round(log_avg, 1);
                tBackup.AddTrendItem(226, log_max, log_avg, log_min, 0);
            }
                                
            //Status로그 리셋
            controller.ClearLoggingBuffer();
            // The period start is restamped immediately after the logging buffer is cleared, so
            // the next period is timed from this summary.
            controller.first_data_logging_time = DateTime.Now;
                        
            return tBackup;
        }

        /// <summary>
        /// Writes one controller's block into a daily report sheet: header layout first, then
        /// values, then datum moves on by 7 so the next controller starts after this block's seven
        /// columns. Any exception is swallowed and reported as false. In that case datum is left
        /// unchanged even if part of the block was already written.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                // datum is a column number for both helpers: EPPlus's GetAddress takes the row
                // first and the column second, and datum is always passed in the column position.
                ExcelBaseLayoutForBitzerScrew1CPremiumV201_Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForBitzerScrew1CPremiumV201_Daily(worksheet, datum, log);
                // Only reached when both helpers returned without throwing.
                datum += 7;
            }
            catch
            {
                return false;
            }


            return true;
        }

        /// <summary>
        /// Names the seven trend channels for Excel export with the same name and address pairs as
        /// GetTrendDataItems and GetTrendDataItemAddress.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems("LP", 217), new ExcelDraw.ExcelTrenditems("HP", 218), new ExcelDraw.ExcelTrenditems("유압", 222), new ExcelDraw.ExcelTrenditems(Res2Str("discharge"), 223), new ExcelDraw.ExcelTrenditems("제어", 224), new ExcelDraw.ExcelTrenditems(Res2Str("oil"), 225), new ExcelDraw.ExcelTrenditems("MP", 226));
            return group;
        }

        /// <summary>
        /// Draws the fixed header for one controller block, laid out column-wise. Row 4 holds the
        /// controller name merged across columns datum to datum + 6. Rows 5 and 6 are merged in
        /// each column to label one channel. Rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT hold the
        /// values written by the print helper. The local named row carries a column number in every
        /// GetAddress call.
        /// </summary>
        private void ExcelBaseLayoutForBitzerScrew1CPremiumV201_Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row;
            string sAddress = string.Empty;

            // 1 Row
            row = datum + 6;
            // Spans row 4 from column datum to column datum + 6, so the name covers all seven
            // channel columns.
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            // Post-increment gives the current column to this label and moves row to the next one.
            // The seven labels therefore fall in columns datum to datum + 6 as LP, HP, 유압, MP,
            // discharge, 제어, oil. The print helper fills those columns in the same order with 217,
            // 218, 222, 226, 223, 224 and 225.
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 6, row++);
            ws.Cells[sAddress].Merge = true;
            // Each label gets its own cell colour field, passed by ref as SetExcelText's signature
            // requires.
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "유압");
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mp"));
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge"));
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "제어");
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oil"));

            //Header의 테두리를 모두 그림.
            row = datum + 6;
            // The four corners are rows 4 and 6 + DAILY_REPORT_TOTAL_RECORD_COUNT at columns datum
            // and datum + 6, so the outline encloses the name row, both label rows and every value
            // row.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, row), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            //헤더 라인
            row = datum + 6;
            // Thin top and bottom borders on row 5 across the block's seven columns.
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[sAddress].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[sAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            row += 6;
            // Row 6 gets a bottom border across the block, separating the labels from the first
            // value row.
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[sAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            // Each of these seven ranges is a single column from row 5 down to the last value row;
            // their right borders form the vertical lines between channel columns.
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row++;
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row++;
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row++;
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row++;
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row++;
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row++;
            sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Convert.ToChar(datum + 6) yields a char whose code is datum + 6, which converts back
            // to that int on assignment, so row ends up as the block's last column.
            row = System.Convert.ToChar(datum + 6);
            // Dotted bottom lines go under rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the last
            // value row is skipped because the SetBorderAround outline already draws its bottom
            // edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[sAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the value rows of one block. Channel k goes to column datum + k. For each record
        /// index i where logList[i].bSet is true, logList[i].avg is written to row i + 7. A record
        /// with bSet false leaves its cell blank, and a missing address or null array leaves the
        /// whole column blank. Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
        /// entries.
        /// </summary>
        private void ExcelPrintDataForBitzerScrew1CPremiumV201_Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            LogValue[] logList;
            string sAddress = string.Empty;

            // 1 Row
            row = datum;
            // Column datum takes address 217, under the LP label.
            if (logValues.ContainsKey(217) == true)
            {
                logList = null;
                if (logValues.TryGetValue(217, out logList) == true)
                {
                    if (logList != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logList[i].bSet == true)
                            {
                                // Row i + 7 puts record 0 in the first value row, just below label
                                // rows 5 and 6.
                                sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logList[i].avg);
                            }
                        }
                    }
                }
            }
            // row++ moves one column right for every channel whether or not its data was present,
            // so a missing channel leaves a blank column instead of shifting the others.
            row++;
            if (logValues.ContainsKey(218) == true)
            {
                logList = null;
                if (logValues.TryGetValue(218, out logList) == true)
                {
                    if (logList != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logList[i].bSet == true)
                            {
                                sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logList[i].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(222) == true)
            {
                logList = null;
                if (logValues.TryGetValue(222, out logList) == true)
                {
                    if (logList != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logList[i].bSet == true)
                            {
                                sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logList[i].avg);
                            }
                        }
                    }
                }
            }
            row++;
            // 226 comes before 223 so the values sit under the MP label, which is fourth in the
            // header.
            if (logValues.ContainsKey(226) == true)
            {
                logList = null;
                if (logValues.TryGetValue(226, out logList) == true)
                {
                    if (logList != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logList[i].bSet == true)
                            {
                                sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logList[i].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(223) == true)
            {
                logList = null;
                if (logValues.TryGetValue(223, out logList) == true)
                {
                    if (logList != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logList[i].bSet == true)
                            {
                                sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logList[i].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(224) == true)
            {
                logList = null;
                if (logValues.TryGetValue(224, out logList) == true)
                {
                    if (logList != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logList[i].bSet == true)
                            {
                                sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logList[i].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(225) == true)
            {
                logList = null;
                if (logValues.TryGetValue(225, out logList) == true)
                {
                    if (logList != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logList[i].bSet == true)
                            {
                                sAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logList[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the seven channel names in index order 0 to 6. GetTrendDataItemAddress
        /// turns the same index into its address, so the two lists must keep the same length and
        /// order. Returns -1 for a null list, otherwise 7.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add("LP");
            items.Add("HP");
            items.Add("유압");
            items.Add(Res2Str("discharge"));
            items.Add("제어");
            items.Add(Res2Str("oil"));
            items.Add("MP");
            return items.Count;
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index outside 0 to 6, a value no channel uses.
            UInt16 address = 65535;

            if (index == 0) address = 217;
            else if (index == 1) address = 218;
            else if (index == 2) address = 222;
            else if (index == 3) address = 223;
            else if (index == 4) address = 224;
            else if (index == 5) address = 225;
            else if (index == 6) address = 226;

            return address;
        }

        #region Communication

        /// <summary>
        /// Must match the number of indices GetPollingData answers, which are 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds the 8-byte read request for poll step index: node id, function 0x03, start
        /// register, register count, then the CRC, with each 16-bit field written buff[1] first.
        /// Step 0 reads 100 registers from 200 and step 1 reads 99 from 300; any other index
        /// returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 id16;
            byte[] buff = null;

            // Both requests share one layout and differ only in start register and count.
            if (index == 0)
            {
                byte[] packet;

                packet = new byte[8];

                packet[0] = id;                                  //ID
                packet[1] = 0x03;                                //Read

                id16 = 200;
                // BitConverter.GetBytes follows host byte order; on a little-endian host buff[1]
                // is the high byte, so 200 (0x00C8) is written as 0x00, 0xC8 and 100 as 0x00,
                // 0x64.
                buff = BitConverter.GetBytes(id16);
                packet[2] = buff[1];//ID 시작주소
                packet[3] = buff[0];
                id16 = 100;
                buff = BitConverter.GetBytes(id16);
                packet[4] = buff[1];//ID len 읽는 개수
                packet[5] = buff[0];

                // The CRC covers the first six bytes, so it must be computed after they are all
                // set; its bytes are then written buff[1] first, like the start and count.
                id16 = Util.CRC.GetCRC16(packet, 6);  //CRC
                buff = BitConverter.GetBytes(id16);
                packet[6] = buff[1];
                packet[7] = buff[0];

                return packet;
            }
            else if (index == 1)
            {
                byte[] packet;

                packet = new byte[8];

                packet[0] = id;// node id
                packet[1] = 0x03;// function code(read)

                // 300 is 0x012C and 99 is 0x0063, giving bytes 0x01, 0x2C and then 0x00, 0x63 on a
                // little-endian host.
                id16 = 300;
                buff = BitConverter.GetBytes(id16);
                packet[2] = buff[1];
                packet[3] = buff[0];

                id16 = 99;
                buff = BitConverter.GetBytes(id16);
                packet[4] = buff[1];
                packet[5] = buff[0];

                id16 = Util.CRC.GetCRC16(packet, 6);  //CRC
                buff = BitConverter.GetBytes(id16);
                packet[6] = buff[1];
                packet[7] = buff[0];

                return packet;
            }
            return null;
        }

        /// <summary>
        /// Collects the two poll replies into one controller buffer and returns true only when the
        /// second is accepted. A standard read reply is 3 header bytes, 2 bytes per register and 2
        /// CRC bytes. That gives 3 + 200 + 2 = 205 for step 0 and 3 + 198 + 2 = 203 for step 1, the
        /// two lengths checked here. A wrong length at either stage clears the buffer and returns
        /// false.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // A DataBufferingCount of 0 is how this method tells the first reply of a cycle from
            // the second.
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)
                {
                    // Called with (packet, 0, length - 2): for a 205-byte reply that passes 203,
                    // leaving out the last two bytes, the CRC position in a standard reply.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    // 처리 할 수 없는 데이터
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if (length == 203)
                {
                    // The second reply is passed with offset 3 and count length - 3, which is 200
                    // for a 203-byte reply, skipping its three leading header bytes.
                    controller.BufferingData(packet, 3, length - 3);

                    return true;

                }
                else
                {
                    // 처리 할 수 없는 데이터
                    controller.ClearDataBuffer();
                }
            }
            return false;
        }

        #endregion Communication

        #region Print

        /// <summary>
        /// 350 is seven columns of 50, the width PrintLogData lays out.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 350;
        }

        //printLogData
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Layout from the top: controller name at 70 with height 30, channel labels at 100, a
            // measure caption row at 120, and values from 140. All rows use 50-wide columns
            // starting at leftOffset.
            int topOffset = 70;
            int totalWidth = GetPrintPageWidth();

            //타이틀 출력
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, totalWidth, 30, mSFAlignmentCenter);

            //항목 구분 라인 출력
            topOffset += 30;

            // Labels sit in fixed 50-wide columns at offsets 0 to 300 from leftOffset, in the same
            // order the value columns are printed below.
            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("유압", g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mp"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("제어", g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("오일", g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // Each column carries the same measure caption, drawn in the smaller time font.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            int topTemp = topOffset;

            //217
            PrintLogDataItem(g, 217, logValues, leftOffset, topOffset, false, PageNo);

            //218
            leftOffset += 50;
            // leftOffset advances by 50 before each later channel, so each value column sits under
            // the label drawn at the same offset. The order 217, 218, 222, 226, 223, 224, 225
            // matches the labels LP, HP, 유압, MP, discharge, 제어, 오일.
            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, false, PageNo);

            //222
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, false, PageNo);

            //226
            leftOffset += 50;
            // 226 is printed fourth, under the MP label, as in the Excel layout.
            PrintLogDataItem(g, 226, logValues, leftOffset, topOffset, false, PageNo);

            //223
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, false, PageNo);

            //224
            leftOffset += 50;
            PrintLogDataItem(g, 224, logValues, leftOffset, topOffset, false, PageNo);

            //225
            leftOffset += 50;
            PrintLogDataItem(g, 225, logValues, leftOffset, topOffset, false, PageNo);
        }

        #endregion Print

        /// <summary>
        /// Creates a fresh detail view for the controller and runs InitializeUI before returning
        /// it, so callers receive a view ready to show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView dv = new DetailView.DV_SCCoolerBitzer1cyclesPremiumV201( controller, controller.Name);
            dv.InitializeUI();
            return dv;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Creates the list-item control with the lp and setting labels and the literal "-0bar"
            // values; UpdateUIForControllerItem overwrites names and values when the matching
            // flags in a reply are set.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("lp"), "-0bar", Res2Str("setting"), "-0bar", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // On a missed reply the item's own InitDataForNoReply resets its display; controller
            // is not used.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a reply packet. packet[130] picks the display mode: 0
        /// pressure, 1 temperature, 2 both. In each mode a value shows only when its flag byte
        /// equals 1: 228 for 저압, 230 for 고압, 236 for 온도, 232 for OP. Any other mode code leaves the
        /// Show flags as they were and updates only the status flags.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] vals = new byte[2];
            Int16 value16;
            string sTemp = string.Empty;

            if (packet[130] == 0) //압력
            {
                // In pressure mode only slots 1 and 2 can show; slots 3 and 4 are turned off first
                // so values from a previous mode do not linger.
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                //[Value1] 압력, 저압/설정
                if (packet[228] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = "저압/설정";

                    // Each 16-bit value is stored high byte first in the packet. Copying
                    // packet[38] to vals[0] and packet[37] to vals[1] makes BitConverter.ToInt16
                    // read packet[37] as the high byte on a little-endian host. Values are signed
                    // tenths: bytes 0xFF, 0x9C give -100, shown as -10.0.
                    vals[0] = packet[38];
                    vals[1] = packet[37];
                    value16 = BitConverter.ToInt16(vals, 0);
                    // Format F1 keeps one decimal, so the text reads like "-10.0 / 3.5bar", with
                    // the value from bytes 117/118 after the slash.
                    sTemp = string.Format("{0:F1} / ", value16 * 0.1);
                    vals[0] = packet[118];
                    vals[1] = packet[117];
                    value16 = BitConverter.ToInt16(vals, 0);
                    sTemp += string.Format("{0:F1}bar", value16 * 0.1);
                    item.Value1Current = sTemp;
                }
                else
                {
                    item.IsShowValue1 = false;
                }

                //[Value2] 압력, 고압/설정
                if (packet[230] == 1)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = "고압/설정";

                    // 고압 uses bytes 39/40 for the first value and 137/138 for the one after the
                    // slash, decoded the same way as 저압.
                    vals[0] = packet[40];
                    vals[1] = packet[39];
                    value16 = BitConverter.ToInt16(vals, 0);
                    sTemp = string.Format("{0:F1} / ", value16 * 0.1);
                    vals[0] = packet[138];
                    vals[1] = packet[137];
                    value16 = BitConverter.ToInt16(vals, 0);
                    sTemp += string.Format("{0:F1}bar", value16 * 0.1);
                    item.Value2Current = sTemp;
                }
                else
                {
                    item.IsShowValue2 = false;
                }
            }
            else if (packet[130] == 1) //온도
            {
                // Temperature mode uses slot 1 only.
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                //[Value1] 온도, 온도/설정
                if (packet[236] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = "온도/설정";

                    // Temperature reads the first value from bytes 51/52 and the second from
                    // 113/114, formatted with ℃ instead of bar.
                    vals[0] = packet[52];
                    vals[1] = packet[51];
                    value16 = BitConverter.ToInt16(vals, 0);
                    sTemp = string.Format("{0:F1} / ", value16 * 0.1);
                    vals[0] = packet[114];
                    vals[1] = packet[113];
                    value16 = BitConverter.ToInt16(vals, 0);
                    sTemp += string.Format("{0:F1}℃", value16 * 0.1);
                    item.Value1Current = sTemp;
                }
                else
                {
                    item.IsShowValue1 = false;
                }
            }
            else if (packet[130] == 2) //온도+압력
            {
                //[Value1] 온도, 온도/설정
                if (packet[236] == 1)
                {
                    // In combined mode temperature takes slot 1, 저압 slot 2, 고압 slot 3 and OP slot
                    // 4, so the same packet bytes land in different slots than in pressure mode.
                    item.IsShowValue1 = true;
                    item.Value1Name = "온도/설정";

                    vals[0] = packet[52];
                    vals[1] = packet[51];
                    value16 = BitConverter.ToInt16(vals, 0);
                    // Produces the same text as the other modes, built by appending " / " to
                    // Value1Current instead of through sTemp.
                    item.Value1Current = string.Format("{0:F1}", value16 * 0.1);
                    vals[0] = packet[114];
                    vals[1] = packet[113];
                    value16 = BitConverter.ToInt16(vals, 0);
                    item.Value1Current += " / " + string.Format("{0:F1}℃", value16 * 0.1);

                }
                else
                {
                    item.IsShowValue1 = false;
                }

                //[Value2] 압력, 저압/설정
                if (packet[228] == 1)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = "저압/설정";

                    vals[0] = packet[38];
                    vals[1] = packet[37];
                    value16 = BitConverter.ToInt16(vals, 0);
                    item.Value2Current = string.Format("{0:F1}", value16 * 0.1);
                    vals[0] = packet[118];
                    vals[1] = packet[117];
                    value16 = BitConverter.ToInt16(vals, 0);
                    item.Value2Current += " / " + string.Format("{0:F1}bar", value16 * 0.1);
                }
                else
                {
                    item.IsShowValue2 = false;
                }

                //[Value3] 압력, 고압/설정
                if (packet[230] == 1)
                {
                    item.IsShowValue3 = true;
                    item.Value3Name = "고압/설정";

                    vals[0] = packet[40];
                    vals[1] = packet[39];
                    value16 = BitConverter.ToInt16(vals, 0);
                    sTemp = string.Format("{0:F1} / ", value16 * 0.1);
                    vals[0] = packet[138];
                    vals[1] = packet[137];
                    value16 = BitConverter.ToInt16(vals, 0);
                    sTemp += string.Format("{0:F1}bar", value16 * 0.1);

                    item.Value3Current = sTemp;
                }
                else
                {
                    item.IsShowValue3 = false;
                }

                //[Value4] 압력, OP
                if (packet[232] == 1)
                {
                    item.IsShowValue4 = true;
                    item.Value4Name = "OP";

                    // OP reads bytes 47/48 and shows a single value with no second value after a
                    // slash.
                    vals[0] = packet[48];
                    vals[1] = packet[47];
                    value16 = BitConverter.ToInt16(vals, 0);
                    item.Value4Current = string.Format("{0:F1}bar", value16 * 0.1);
                
                }
                else
                {
                    item.IsShowValue4 = false;
                }
            }

            // Running and warning are copied from the controller rather than decoded from this
            // packet, and connected is set true on every update.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared FPP_SCDDC470SCREW1CYCLEPREMIUMV201001
            // instance with the same panel, controller and packet.
            FPP_SCDDC470SCREW1CYCLEPREMIUMV201001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop both go through XProtocolManager's ChangeBit on address 244, with bRun
            // choosing the state; the Res2Str("run_handling") text and the "Run"/"Stop" words are
            // passed along with it.
            XProtocol.XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
