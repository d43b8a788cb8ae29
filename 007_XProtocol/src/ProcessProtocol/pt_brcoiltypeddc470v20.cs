/*
 * Handles one controller model's register protocol: it builds two Modbus read requests, joins
 * their replies, decodes status and alarm bits from register words 243–246, gathers trend
 * statistics and lays out daily Excel blocks and printed pages. GetPollingDataCount and
 * GetPollingData frame the two requests, and CheckRecvData buffers the replies until both parts
 * are in. The other methods then read registers by address through CalAddress. TrendDataLogging
 * and SummaryTrendData share the nine slots of controller.loggingDataForStatus, and the summary
 * clears that buffer once it has read it. The nine trend addresses (211, 212, 213, 225, 226, 235,
 * 227, 228, 236) appear in the same order in the trend list, the address lookup, the Excel
 * template and layout, and the printed page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Drawing.Chart;
using Util;
using Common;
using System.Drawing;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler for this controller model, reached through Instance(); its logging slots,
    /// Excel columns and print columns all follow one fixed order of nine trend items.
    /// </summary>
    public class PT_BRCOILTYPEDDC470V20 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Declared volatile so a thread that skips the lock in Instance() still sees a fully built
        /// object once the field is non-null.
        /// </summary>
        private static volatile PT_BRCOILTYPEDDC470V20 _instance = null;
        /// <summary>
        /// Lock object used only by Instance() to serialize creation of the shared object.
        /// </summary>
        private static object syncRoot = new object();
        #region 싱글톤

        /// <summary>
        /// Double-checked creation: the outer null test avoids taking the lock on every call after
        /// creation, and the inner test stops a second thread that was waiting on the lock from
        /// building a second object.
        /// </summary>
        public static PT_BRCOILTYPEDDC470V20 Instance()
        {
            if (_instance == null)
                lock (syncRoot)
                    if (_instance == null)
                        _instance = new PT_BRCOILTYPEDDC470V20();

            return _instance;
        }

        #endregion

        /// <summary>
        /// Builds the log text for a setting that was written to register `address`, choosing plain
        /// value display, a sentinel-to-"unused" mapping or an enumerated label by address; any
        /// address not listed returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strResult = string.Empty;

            switch (address)
            {       // PT_BRCOILTYPEDDC470V20
                case 248:   //설정 > 히팅운전조건 > 제상 온도 설정
                case 249:   //설정 > 히팅운전조건 > 제상 압력 설정
                case 250:   //설정 > 히팅운전조건 > 팬정지온도 설정
                case 257:   //설정 > 저단 공압 H
                case 263:   //설정 > 냉방운전 조건 > 설정 온도
                case 264:   //설정 > 냉방운전 조건 > 설정 온도 ON 차이(+)
                case 265:   //설정 > 냉방운전 조건 > 설정 온도 OFF 차이(-)
                case 266:   //설정 > 냉방운전 조건 > 증발 유출온도 ON 차이(+)
                case 269:   //설정 > 화교조작
                case 270:
                case 271:
                case 272:
                case 274:
                case 276:   //설정 > 설정 공압 L
                case 277:   //설정 > 설정 공압 H
                case 286:   //설정 > 제어반 온도H
                case 287:   //설정 > 히팅운전조건 장기운전 제상 시간 설정
                case 288:   //설정 > 히팅운전조건 장기운전 제상 시간 설정
                case 292:   //설정 > 화교정지
                case 293:   //설정 > 저단 공압 L
                case 294:
                case 295:
                case 300:   //설정 > 풍량 저x
                case 301:   //설정 > 풍량 저x
                case 316:   //Comp CT 1~10
                case 317:
                case 318:
                case 319:
                case 320:
                case 321:
                case 322:
                case 323:
                case 324:
                case 325:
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
                case 339:
                case 340:
                case 341:
                case 342:
                case 343:
                case 344:
                case 345:
                case 346:
                case 356:  // 설정 > 공통운전조건 일평균 압축기 가동 시간/ 가동률
                case 357:
                case 358:
                case 359:
                case 361:
                case 362:
                case 363:
                case 364:
                case 368:
                    // Plain numeric settings: with itemName "Temp", unit "℃" and value -18.5 this
                    // yields "Temp <changed> : -18.5℃", with the value in default double
                    // formatting.
                    strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 251:   //설정 > 히팅운전조건 > Label Up 사용
                case 252:   //설정 > 히팅운전조건 > Label Up 사용
                case 253:   //설정 > 히팅운전조건 > Label UP
                case 254:   //설정 > 냉방운전 조건 > 냉방 사용
                case 255:
                case 256:
                case 258:   //설정 > 설정 압력 L
                case 259:   //설정 > 설정 압력 H
                case 278:   //설정 > 설정 올림 사용
                case 305:   //설정 > 인터펌프
                case 306:   //설정 > 자동냉각
                case 307:   //설정 > 후면팬
                case 308:   //설정 > 짝수팬
                case 309:   //설정 > 홀수팬
                case 310:   //설정 > 홀수 FAN2
                case 311:   //설정 > 고단 인터펌프
                case 312:   //설정 > 고단 자동냉각
                case 313:   //설정 > 고단 후면팬
                case 314:   //설정 > 고단 짝수팬
                case 315:   //설정 > 고단 홀수팬
                    // Zero is shown as the localized "unused" text instead of a number; any other
                    // value, e.g. 5 with unit "s", prints as "5s".
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 302:   //설정 > 풍량 저압
                case 303:   //설정 > 풍량 저압
                    // Exact double comparison against the sentinel -90.1: only a value that equals
                    // that double exactly prints as "unused", and -90.0 prints as a number.
                    if (value == -90.1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 365:   //설정 > 설정 팬정지 시 -1.1로 보냄
                case 366:   //설정 > 설정 팬정지 시 -1.1로 보냄
                case 369:   //설정 > 설정 팬정지 시 -1.1로 보냄
                case 370:   //설정 > 설정 팬정지 시 -1.1로 보냄
                case 371:   //설정 > 설정 팬정지 시 -1.1로 보냄
                case 372:   //설정 > 설정 팬정지 시 -1.1로 보냄
                    // Same pattern with -1.1 as the "unused" sentinel, which these registers use
                    // when the fan is stopped.
                    if (value == -1.1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 367:   //설정 > 설정 팬정지 시 -40.1으로 보냄
                    // Register 367 uses -40.1 as its "unused" sentinel; every other value prints
                    // with the unit.
                    if (value == -40.1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 260:   //설정 > 코일 변경
                    // Two-way choice: 0 gives the unit-cooler label, and any non-zero value, not
                    // only 1, gives the coil-type label.
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("coil_type"));
                    break;
                case 261:   //설정 > 운전상태
                    // Enumerated registers print only the listed values; a value outside 0–2 here
                    // matches no branch and leaves strResult empty.
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal"));
                    else if (value == 1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_2"));
                    else if (value == 2) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("general_operation_after_step")); ;
                    break;
                case 262:   //설정 > 상단 팬제어 모드
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;
                case 273:   //설정 > 자동제상 > 자동제상
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;
                case 275://자동제상 운전모드
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_cycle"));
                    break;
                case 280:   //설정 > 공통운전조건 오일보상센서 사용
                case 281:
                case 282:
                case 285:
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 283:   //설정 > 드레인 H/S
                case 284:   //설정 > 일번 팬 아날로그 제어 사용
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 2) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "VOLTAGE");
                    break;
                case 296:   //설정 > 풍량 COMM사용
                case 297:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));   //"미사용"
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM");
                    else if (value == 2)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM2");
                    break;
                case 298:   //설정 > 풍량 신호타입
                case 299:
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~5V");
                    else if (value == 2) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~10V");
                    break;
                case 360:   //설정 > 유출온도제어방식
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("standard"));
                    else if (value == 1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pump_down"));
                    break;
            }
            // An empty string here means the address, or the value for an enumerated address,
            // matched nothing above.
            return strResult;
        }

        /// <summary>
        /// Turns the three alarm words into numbered alarm entries and returns how many are set; it
        /// returns -1 without touching anything when items is null.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first matters because Dictionary.Add throws on a duplicate key, and the
            // keys 0–29 are reused on every call.
            items.Clear();

            // Low-Level
            UInt16 jValue = CalAddress.mGetConverterAddrToUInt16(data, 244); // 저단 에러차트
            if ((jValue & 0x0001) > 0) items.Add(0, "PT1");
            if ((jValue & 0x0002) > 0) items.Add(1, "PT2");
            if ((jValue & 0x0004) > 0) items.Add(2, "NTC");
            if ((jValue & 0x0040) > 0) items.Add(3, Res2Str("low_temper")); //"저단 증발 유출온도 저온"
            if ((jValue & 0x0080) > 0) items.Add(4, Res2Str("high_temper")); //"저단 증발 유출온도 고온"
            if ((jValue & 0x0100) > 0) items.Add(5, Res2Str("comp_low_step"));   //"저단 Comp 고저압"
            if ((jValue & 0x0200) > 0) items.Add(6, Res2Str("comp_high_step"));   //"저단 Comp 고온고압"
            if ((jValue & 0x0400) > 0) items.Add(7, Res2Str("ops_low_step"));   //"저단 OPS 오일압력이상"
            if ((jValue & 0x0800) > 0) items.Add(8, Res2Str("ops_high_step"));   //"저단 OPS 오일온도이상"
            if ((jValue & 0x1000) > 0) items.Add(9, Res2Str("int_low_step"));   //"저단 인터펌프 고저압(옵션)"
            if ((jValue & 0x2000) > 0) items.Add(10, Res2Str("int_high_step"));   //"저단 인터펌프 고온고압(옵션)"
            if ((jValue & 0x4000) > 0) items.Add(11, "FAN");   //"저단.1번팬COMM 이상"
            if ((jValue & 0x8000) > 0) items.Add(12, "CFM");   //"저단 No.1 FAN CFM 고풍량검지"

            // High-Level
            jValue = CalAddress.mGetConverterAddrToUInt16(data, 245); // 고단 에러차트
            if ((jValue & 0x0001) > 0) items.Add(13, Res2Str("low_step_pressure_sensor_comm"));   //"저단 압력 센서 COMM 이상"
            if ((jValue & 0x0002) > 0) items.Add(14, Res2Str("low_step_low_pressure_sensor"));   //"저단 저압센서 입력신호 이상"
            if ((jValue & 0x0004) > 0) items.Add(15, Res2Str("low_step_high_pressure_sensor"));   //"저단 고압센서 입력신호 이상"
            if ((jValue & 0x0008) > 0) items.Add(16, Res2Str("high_step_pressure_sensor_comm"));   //"고단 압력 센서 COMM 이상"
            if ((jValue & 0x0010) > 0) items.Add(17, Res2Str("high_step_low_pressure_sensor"));   //"고단 저압센서 입력신호 이상"
            if ((jValue & 0x0020) > 0) items.Add(18, Res2Str("high_step_high_pressure_sensor"));   //"고단 고압센서 입력신호 이상"
            if ((jValue & 0x0040) > 0) items.Add(19, Res2Str("op_sensor_comm"));   //"저단 OP 센서 COMM 이상"
            if ((jValue & 0x0080) > 0) items.Add(20, Res2Str("low_step_op_sensor"));   //"저단 OP 센서 입력신호 이상"
            if ((jValue & 0x0100) > 0) items.Add(21, Res2Str("high_step_op_sensor"));   //"고단 OP 센서 입력신호 이상"
            if ((jValue & 0x0200) > 0) items.Add(22, "CFM2");   //"저단.No.2팬 CFM 고풍량 검지"
            if ((jValue & 0x0400) > 0) items.Add(23, Res2Str("cascade_over_cooling"));   //"저단측 증발과냉각"
            if ((jValue & 0x0800) > 0) items.Add(24, Res2Str("low_step_op_low_limit"));   //"저단 OP 하한"
            if ((jValue & 0x1000) > 0) items.Add(25, Res2Str("high_step_op_low_limit"));   //"고단 OP 하한"

            // Word 246 supplies keys 26–29 from its lowest four bits only.
            jValue = CalAddress.mGetConverterAddrToUInt16(data, 246); // 고단 에러차트
            if ((jValue & 0x0001) > 0) items.Add(26, Res2Str("low_step_low_press_low_limit"));   //"저단 저압 하한 판단"
            if ((jValue & 0x0002) > 0) items.Add(27, Res2Str("low_step_low_press_high_limit"));   //"저단 저압 상한 판단"
            if ((jValue & 0x0004) > 0) items.Add(28, Res2Str("high_step_low_press_low_limit"));   //"고단 저압 하한 판단"
            if ((jValue & 0x0008) > 0) items.Add(29, Res2Str("high_step_low_press_high_limit"));   //"고단 저압 상한 판단"
            // The count equals the number of recognised bits set across the three words; it is 0
            // when none are set.
            return items.Count();
        }

        /// <summary>
        /// Running state comes from a single bit of register 243.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Mask 0x0002 tests bit 1 of word 243; for example, 0x0022 counts as running, and
            // 0x0020 (the defrost bit used in UpdateUIForControllerItem) alone does not.
            UInt16 jValue = CalAddress.mGetConverterAddrToUInt16(data, 243); // "제상 제어 및 비율/전력표시부 가동상태 모니터링"
            if ((jValue & 0x0002) > 0) return true; // 가동중
            else return false;  //정지
        }

        /// <summary>
        /// Warning state is any non-zero value in the three alarm words 244–246.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            UInt16 jValue1 = CalAddress.mGetConverterAddrToUInt16(data, 244);
            UInt16 jValue2 = CalAddress.mGetConverterAddrToUInt16(data, 245);
            UInt16 jValue3 = CalAddress.mGetConverterAddrToUInt16(data, 246);

            // Any set bit counts, including bits that CheckWarningData does not turn into a listed
            // entry, so this can return true while that method returns 0.
            if (jValue1 > 0 || jValue2 > 0 || jValue3 > 0) return true; // 이상감지
            else return false; // 정상
        }

        /// <summary>
        /// Adds the latest sample of each of the nine trend values to running max/min/sum/count in
        /// controller.loggingDataForStatus, which SummaryTrendData later reads and clears; each
        /// slot collects only while its gating flag is set.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Bits 0, 1 and 2 of register 279 gate, in turn, slots 3–4, slots 5–6 and slots 7–8.
            bool bIs1Running = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0001) > 0;
            bool bIs2Running = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0002) > 0;
            bool bIs3Running = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0004) > 0;

            // Non-zero values in registers 280, 281 and 282 gate slots 0, 1 and 2 (the three
            // temperatures); UpdateUIForControllerItem reads the same registers.
            bool bIs1Used = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 280) > 0);
            bool bIs2Used = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 281) > 0);
            bool bIs3Used = (CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 282) > 0);

            double jTemp = 0;
            // jIndex is the slot number; it must advance once per block in the same order
            // SummaryTrendData reads slots 0–8, or statistics land under the wrong address.
            UInt16 jIndex = 0;

            #region 211, 설정온도

            // Slot 0 (address 211) is filled only while register 280 is non-zero.
            if (bIs1Used)
            {
                // Index 11 pairs with address 211 (the index is the address minus 200), and the
                // 0.1 factor turns tenths into units: a raw -185 becomes -18.5.
                jTemp = controller.recent_data[11] * 0.1;

                // The first sample after a reset seeds max, min and sum, so stale values from an
                // earlier period never take part in the comparisons.
                if (controller.loggingDataForStatus[jIndex].count == 0)
                {
                    controller.loggingDataForStatus[jIndex].max = jTemp;
                    controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum = jTemp;
                }
                else
                {
                    if (jTemp > controller.loggingDataForStatus[jIndex].max) controller.loggingDataForStatus[jIndex].max = jTemp;
                    if (jTemp < controller.loggingDataForStatus[jIndex].min) controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum += jTemp;
                }
                controller.loggingDataForStatus[jIndex].count++;
            }
            else
            {
                // Setting count to 0 discards everything gathered in this slot so far, and the
                // next enabled sample starts a fresh series; SummaryTrendData then skips the slot.
                controller.loggingDataForStatus[jIndex].count = 0;
            }

            // Advances to slot 1 whether or not slot 0 was updated, keeping slot positions fixed.
            jIndex++;
            #endregion

            #region 212, 증발유출온도 (Evaporator)
            if (bIs2Used)
            {
                jTemp = controller.recent_data[12] * 0.1;

                if (controller.loggingDataForStatus[jIndex].count == 0)
                {
                    controller.loggingDataForStatus[jIndex].max = jTemp;
                    controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum = jTemp;
                }
                else
                {
                    if (jTemp > controller.loggingDataForStatus[jIndex].max) controller.loggingDataForStatus[jIndex].max = jTemp;
                    if (jTemp < controller.loggingDataForStatus[jIndex].min) controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum += jTemp;
                }
                controller.loggingDataForStatus[jIndex].count++;
            }
            else
            {
                controller.loggingDataForStatus[jIndex].count = 0;
            }

            jIndex++;
            #endregion

            #region 213, 중간유출온도
            if (bIs3Used)
            {
                jTemp = controller.recent_data[13] * 0.1;

                if (controller.loggingDataForStatus[jIndex].count == 0)
                {
                    controller.loggingDataForStatus[jIndex].max = jTemp;
                    controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum = jTemp;
                }
                else
                {
                    if (jTemp > controller.loggingDataForStatus[jIndex].max) controller.loggingDataForStatus[jIndex].max = jTemp;
                    if (jTemp < controller.loggingDataForStatus[jIndex].min) controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum += jTemp;
                }
                controller.loggingDataForStatus[jIndex].count++;
            }
            else
            {
                controller.loggingDataForStatus[jIndex].count = 0;
            }

            jIndex++;
            #endregion

            #region 225, 저단 저압

            // Slots 3 and 4 (addresses 225 and 226) both follow bit 0 of register 279, not a usage
            // flag.
            if (bIs1Running)
            {
                jTemp = controller.recent_data[25] * 0.1;

                if (controller.loggingDataForStatus[jIndex].count == 0)
                {
                    controller.loggingDataForStatus[jIndex].max = jTemp;
                    controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum = jTemp;
                }
                else
                {
                    if (jTemp > controller.loggingDataForStatus[jIndex].max) controller.loggingDataForStatus[jIndex].max = jTemp;
                    if (jTemp < controller.loggingDataForStatus[jIndex].min) controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum += jTemp;
                }
                controller.loggingDataForStatus[jIndex].count++;
            }
            else
            {
                controller.loggingDataForStatus[jIndex].count = 0;
            }

            jIndex++;
            #endregion

            #region 226, 저단 고압

            if (bIs1Running)
            {
                jTemp = controller.recent_data[26] * 0.1;

                if (controller.loggingDataForStatus[jIndex].count == 0)
                {
                    controller.loggingDataForStatus[jIndex].max = jTemp;
                    controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum = jTemp;
                }
                else
                {
                    if (jTemp > controller.loggingDataForStatus[jIndex].max) controller.loggingDataForStatus[jIndex].max = jTemp;
                    if (jTemp < controller.loggingDataForStatus[jIndex].min) controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum += jTemp;
                }
                controller.loggingDataForStatus[jIndex].count++;
            }
            else
            {
                controller.loggingDataForStatus[jIndex].count = 0;
            }

            jIndex++;
            #endregion

            #region 227, 고단 저압

            // Slots 5 and 6 (addresses 227 and 228) follow bit 1 of register 279.
            if (bIs2Running)
            {
                jTemp = controller.recent_data[27] * 0.1;

                if (controller.loggingDataForStatus[jIndex].count == 0)
                {
                    controller.loggingDataForStatus[jIndex].max = jTemp;
                    controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum = jTemp;
                }
                else
                {
                    if (jTemp > controller.loggingDataForStatus[jIndex].max) controller.loggingDataForStatus[jIndex].max = jTemp;
                    if (jTemp < controller.loggingDataForStatus[jIndex].min) controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum += jTemp;
                }
                controller.loggingDataForStatus[jIndex].count++;
            }
            else
            {
                controller.loggingDataForStatus[jIndex].count = 0;
            }

            jIndex++;
            #endregion

            #region 228, 고단 고압

            if (bIs2Running)
            {
                jTemp = controller.recent_data[28] * 0.1;

                if (controller.loggingDataForStatus[jIndex].count == 0)
                {
                    controller.loggingDataForStatus[jIndex].max = jTemp;
                    controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum = jTemp;
                }
                else
                {
                    if (jTemp > controller.loggingDataForStatus[jIndex].max) controller.loggingDataForStatus[jIndex].max = jTemp;
                    if (jTemp < controller.loggingDataForStatus[jIndex].min) controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum += jTemp;
                }
                controller.loggingDataForStatus[jIndex].count++;
            }
            else
            {
                controller.loggingDataForStatus[jIndex].count = 0;
            }

            jIndex++;
            #endregion

            #region 235, 저단 OIL

            // Slots 7 and 8 (addresses 235 and 236) follow bit 2 of register 279; note that slot
            // order here puts 227/228 before 235, while the display order puts 235 first.
            if (bIs3Running)
            {
                jTemp = controller.recent_data[35] * 0.1;

                if (controller.loggingDataForStatus[jIndex].count == 0)
                {
                    controller.loggingDataForStatus[jIndex].max = jTemp;
                    controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum = jTemp;
                }
                else
                {
                    if (jTemp > controller.loggingDataForStatus[jIndex].max) controller.loggingDataForStatus[jIndex].max = jTemp;
                    if (jTemp < controller.loggingDataForStatus[jIndex].min) controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum += jTemp;
                }
                controller.loggingDataForStatus[jIndex].count++;
            }
            else
            {
                controller.loggingDataForStatus[jIndex].count = 0;
            }

            jIndex++;
            #endregion

            #region 236, 고단 OIL

            if (bIs3Running)
            {
                jTemp = controller.recent_data[36] * 0.1;

                if (controller.loggingDataForStatus[jIndex].count == 0)
                {
                    controller.loggingDataForStatus[jIndex].max = jTemp;
                    controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum = jTemp;
                }
                else
                {
                    if (jTemp > controller.loggingDataForStatus[jIndex].max) controller.loggingDataForStatus[jIndex].max = jTemp;
                    if (jTemp < controller.loggingDataForStatus[jIndex].min) controller.loggingDataForStatus[jIndex].min = jTemp;
                    controller.loggingDataForStatus[jIndex].sum += jTemp;
                }
                controller.loggingDataForStatus[jIndex].count++;
            }
            else
            {
                controller.loggingDataForStatus[jIndex].count = 0;
            }

            jIndex++;
            #endregion
        }

        /// <summary>
        /// Turns each slot that holds samples into a trend item of max, average and min rounded to
        /// one decimal, then empties the buffer so the next period starts fresh.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double jMax = 0;
            double jMin = 0;
            double jAvg = 0;

            TrendLogItems itemms = new TrendLogItems(controller);

            #region 211 목표온도
            // A slot with count 0, never sampled or reset because its flag went off, adds no item,
            // which also avoids dividing by zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                jMax = controller.loggingDataForStatus[0].max;
                jMax = Math.Round(jMax, 1);

                jMin = controller.loggingDataForStatus[0].min;
                jMin = Math.Round(jMin, 1);

                // Average is sum over count: samples -18.4, -18.6 and -18.5 give a sum of -55.5
                // over 3, so -18.5 after rounding.
                jAvg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                jAvg = Math.Round(jAvg, 1);

                // Only address 211 passes a second value, recent_data[48] scaled by 0.1, with the
                // final flag true; this matches the template's separate setting entry for 211.
                itemms.AddTrendItem(211, jMax, jAvg, jMin, controller.recent_data[48] * 0.1, true);
            }

            #endregion

            #region 212 증발유출
            if (controller.loggingDataForStatus[1].count > 0)
            {
                jMax = controller.loggingDataForStatus[1].max;
                jMax = Math.Round(jMax, 1);

                jMin = controller.loggingDataForStatus[1].min;
                jMin = Math.Round(jMin, 1);

                jAvg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                jAvg = Math.Round(jAvg, 1);

                // Other addresses pass 0 in that position and leave the flag at its default.
                itemms.AddTrendItem(212, jMax, jAvg, jMin, 0);
            }
            #endregion

            #region 213 중간유출
            if (controller.loggingDataForStatus[2].count > 0)
            {
                jMax = controller.loggingDataForStatus[2].max;
                jMax = Math.Round(jMax, 1);

                jMin = controller.loggingDataForStatus[2].min;
                jMin = Math.Round(jMin, 1);

                jAvg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                jAvg = Math.Round(jAvg, 1);

                itemms.AddTrendItem(213, jMax, jAvg, jMin, 0);
            }
            #endregion

            #region 225 저압
            // Slot 3 maps to address 225; the fixed slot numbers here must match the block order
            // in TrendDataLogging.
            if (controller.loggingDataForStatus[3].count > 0)
            {
                jMax = controller.loggingDataForStatus[3].max;
                jMax = Math.Round(jMax, 1);

                jMin = controller.loggingDataForStatus[3].min;
                jMin = Math.Round(jMin, 1);

                jAvg = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                jAvg = Math.Round(jAvg, 1);

                itemms.AddTrendItem(225, jMax, jAvg, jMin, 0);
            }
            #endregion

            #region 226 고압
            if (controller.loggingDataForStatus[4].count > 0)
            {
                jMax = controller.loggingDataForStatus[4].max;
                jMax = Math.Round(jMax, 1);

                jMin = controller.loggingDataForStatus[4].min;
                jMin = Math.Round(jMin, 1);

                jAvg = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                jAvg = Math.Round(jAvg, 1);

                itemms.AddTrendItem(226, jMax, jAvg, jMin, 0);
            }
            #endregion

            #region 227 저압
            if (controller.loggingDataForStatus[5].count > 0)
            {
                jMax = controller.loggingDataForStatus[5].max;
                jMax = Math.Round(jMax, 1);

                jMin = controller.loggingDataForStatus[5].min;
                jMin = Math.Round(jMin, 1);

                jAvg = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                jAvg = Math.Round(jAvg, 1);

                itemms.AddTrendItem(227, jMax, jAvg, jMin, 0);
            }
            #endregion

            #region 228 고압
            if (controller.loggingDataForStatus[6].count > 0)
            {
                jMax = controller.loggingDataForStatus[6].max;
                jMax = Math.Round(jMax, 1);

                jMin = controller.loggingDataForStatus[6].min;
                jMin = Math.Round(jMin, 1);

                jAvg = controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                jAvg = Math.Round(jAvg, 1);

                itemms.AddTrendItem(228, jMax, jAvg, jMin, 0);
            }
            #endregion

            #region 235 저단 OIL
            // Slot 7 is address 235 even though 235 comes before 227 in the display order; only
            // slot position links the two methods.
            if (controller.loggingDataForStatus[7].count > 0)
            {
                jMax = controller.loggingDataForStatus[7].max;
                jMax = Math.Round(jMax, 1);

                jMin = controller.loggingDataForStatus[7].min;
                jMin = Math.Round(jMin, 1);

                jAvg = controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                jAvg = Math.Round(jAvg, 1);

                itemms.AddTrendItem(235, jMax, jAvg, jMin, 0);
            }
            #endregion

            #region 236 고단 OIL
            if (controller.loggingDataForStatus[8].count > 0)
            {
                jMax = controller.loggingDataForStatus[8].max;
                jMax = Math.Round(jMax, 1);

                jMin = controller.loggingDataForStatus[8].min;
                jMin = Math.Round(jMin, 1);

                jAvg = controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                jAvg = Math.Round(jAvg, 1);

                itemms.AddTrendItem(236, jMax, jAvg, jMin, 0);
            }
            #endregion

            // The buffer is cleared only after all nine slots are read, and the period start time
            // is reset so the next summary covers only new samples.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return itemms;
        }

        /// <summary>
        /// Writes one controller's daily block at start column datum and, on success, moves datum
        /// on so the next controller's block sits to its right.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                // Layout runs first because it merges cells and sets borders, and the data pass
                // then writes into those cells.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Each block is 10 columns wide (datum to datum + 9), so 10 moves to the next free
                // column.
                datum += 10;
            }
            catch
            {
                // Any exception from layout or data writing gives false and leaves datum
                // unchanged.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the Excel trend columns in the same order and with the same addresses as the
        /// daily layout.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;

            // The first group has two entries for address 211, the second flagged true and labeled
            // setting, so it spans two columns like the layout's setting/measure pair.
            ExcelTrenditems[] items = new ExcelTrenditems[] {
                new ExcelTrenditems(Res2Str("control_temper"), new ExcelTrenditem[]{
                new ExcelTrenditem(Res2Str("setting"), 211, true),
                new ExcelTrenditem(Res2Str("measure"), 211) }){ horizontalWidth = 13},

                new ExcelTrenditems(Res2Str("evaporator_temp"), 212){ horizontalWidth = 13},        //증발 유출온도
                new ExcelTrenditems(Res2Str("cascade_temp"), 213){ horizontalWidth = 13},          //중간 유출온도
                new ExcelTrenditems(Res2Str("low_step_low_pressure"), 225){ horizontalWidth = 13},  //저단 Comp 저압
                new ExcelTrenditems(Res2Str("low_step_high_pressure"), 226){ horizontalWidth = 13},  //저단 Comp 고압
                new ExcelTrenditems(Res2Str("low_step_op"), 235){ horizontalWidth = 13},    //저단 OP
                new ExcelTrenditems(Res2Str("high_step_low_pressure"), 227){ horizontalWidth = 13}, //고단 Comp 저압
                new ExcelTrenditems(Res2Str("high_step_high_pressure"), 228){ horizontalWidth = 13}, //고단 Comp 고압
                new ExcelTrenditems(Res2Str("high_step_op"), 236){ horizontalWidth = 13}, //고단 OP
            };

            ExcelTrendGroup items2 = new ExcelTrendGroup(controllerName, items);

            return items2;
        }


        /// <summary>
        /// EPPlus GetAddress takes (row, column, toRow, toColumn), so in this method datum and the
        /// variable named row hold column numbers: row 4 carries the name, rows 5–6 the headers and
        /// rows 7 onward the data.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row = 0;
            string xlrange = string.Empty;

            #region 메인 텍스트
            // With 9 added to datum, the block covers columns datum to datum + 9, which is the 10
            // that ExcelPrintData adds.
            int countForDailyData = 9;

            row = datum + countForDailyData;
            // Row 4 merged across all 10 columns holds the controller name.
            xlrange = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[xlrange].Merge = true;
            SetExcelText(ws, xlrange, 10, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            // Arguments are evaluated left to right, so this merges row 5 over columns datum and
            // datum + 1 (the setting/measure pair), and row becomes datum + 1.
            xlrange = ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[xlrange].Merge = true;
            SetExcelText(ws, xlrange, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));
            // Sets the width of column datum + 1; the setting/measure section below changes it
            // again to 6.63.
            ws.Column(row).Width = 15;


            // Pre-increment then reuse gives a single column, datum + 2, merged over rows 5–6,
            // since these items have only a measured value.
            xlrange = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[xlrange].Merge = true;
            SetExcelText(ws, xlrange, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("evaporator_temp"));
            ws.Column(row).Width = 15;

            xlrange = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[xlrange].Merge = true;
            SetExcelText(ws, xlrange, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("cascade_temp"));
            ws.Column(row).Width = 15;

            xlrange = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[xlrange].Merge = true;
            SetExcelText(ws, xlrange, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_low_pressure"));
            ws.Column(row).Width = 15;

            xlrange = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[xlrange].Merge = true;
            SetExcelText(ws, xlrange, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_high_pressure"));
            ws.Column(row).Width = 15;

            xlrange = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[xlrange].Merge = true;
            SetExcelText(ws, xlrange, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_op"));
            ws.Column(row).Width = 15;

            xlrange = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[xlrange].Merge = true;
            SetExcelText(ws, xlrange, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_low_pressure"));
            ws.Column(row).Width = 15;

            xlrange = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[xlrange].Merge = true;
            SetExcelText(ws, xlrange, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_high_pressure"));
            ws.Column(row).Width = 15;

            xlrange = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[xlrange].Merge = true;
            SetExcelText(ws, xlrange, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_op"));
            ws.Column(row).Width = 15;
            #endregion

            #region 설정/측정 병합
            // Row 6 under the paired header: "setting" in column datum and "measure" in column
            // datum + 1, both narrowed to 6.63.
            row = datum;
            xlrange = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, xlrange, 9, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting")); //"설정"
            ws.Column(row).Width = 6.63;


            xlrange = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, xlrange, 9, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure")); //"측정"
            ws.Column(row).Width = 6.63;
            #endregion

            #region 박스 전체 외곽 테두리
            row = datum + countForDailyData;
            // The four addresses are the corners of the block, rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum + 9, given a thin border.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);
            #endregion

            #region 박스 전체 분류 외곽 테두리
            row = datum + countForDailyData;
            // Thin lines above and below the header row 5 across the whole block.
            xlrange = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[xlrange].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[xlrange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            row = datum;
            row += countForDailyData;
            // Thin line under row 6, separating the headers from the data rows.
            xlrange = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[xlrange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Column datum + 1 from row 5 down: a dotted left edge splits setting from measure,
            // and a thin right edge separates the pair from the next item.
            row = datum + 1;
            xlrange = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[xlrange].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[xlrange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Borders go on every other column (datum + 3, + 5, + 7), and their left and right
            // edges also serve as the dividers of the columns beside them.
            row += 2;
            xlrange = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[xlrange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[xlrange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row += 2;
            xlrange = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[xlrange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[xlrange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row += 2;
            xlrange = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[xlrange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[xlrange].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            #endregion

            #region 박스 전체 행 라인 추가
            row = datum + countForDailyData;
            // Dotted lines under data rows 7 to 5 + N; the last data row is left out because the
            // outer thin border already closes it.
            for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; index++)
            {
                xlrange = ExcelCellBase.GetAddress(index + 7, datum, index + 7, row);
                ws.Cells[xlrange].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion
        }
        /// <summary>
        /// Writes the nine logged series into the block's columns in the same order as the headers;
        /// a null sheet or log writes nothing.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string xlrange = string.Empty;

            row = datum;
            // Address 211 is written with the flag true into column datum, and the extra increment
            // skips datum + 1, which holds its second (setting/measure) value.
            ExcelPrintLogValues(ws, logValues, 211, row++, true);
            row++;
            // The remaining addresses take one column each, datum + 2 through datum + 9.
            ExcelPrintLogValues(ws, logValues, 212, row++);
            ExcelPrintLogValues(ws, logValues, 213, row++);
            ExcelPrintLogValues(ws, logValues, 225, row++);
            ExcelPrintLogValues(ws, logValues, 226, row++);
            ExcelPrintLogValues(ws, logValues, 235, row++);
            ExcelPrintLogValues(ws, logValues, 227, row++);
            ExcelPrintLogValues(ws, logValues, 228, row++);
            ExcelPrintLogValues(ws, logValues, 236, row++);
        }

        /// <summary>
        /// Fills items with the nine localized trend names in display order; the position of each
        /// name is the index GetTrendDataItemAddress expects. It returns -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("control_temper"));             //설정온도
            items.Add(Res2Str("evaporator_temp"));             //증발유출
            items.Add(Res2Str("cascade_temp"));             //중간유출
            items.Add(Res2Str("low_step_low_pressure"));          //저단 저압
            items.Add(Res2Str("low_step_high_pressure"));            //저단 고압
            items.Add(Res2Str("low_step_op"));          //저단 Oil
            items.Add(Res2Str("high_step_low_pressure"));   //고단 저압
            items.Add(Res2Str("high_step_high_pressure"));   //고단 고압
            items.Add(Res2Str("high_step_op"));   //고단 Oil

            return items.Count();
        }

        /// <summary>
        /// Maps a display index 0–8 to its register address: index 5 gives 235 and index 6 gives
        /// 227, following display order, not the logging slot order.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 addr = 0xffff;

            if (index == 0) addr = 211;           //설정온도
            else if (index == 1) addr = 212;      //증발유출
            else if (index == 2) addr = 213;      //중간유출
            else if (index == 3) addr = 225;      //저단 저압
            else if (index == 4) addr = 226;      //저단 고압
            else if (index == 5) addr = 235;      //저단 Oil
            else if (index == 6) addr = 227;      //고단 저압
            else if (index == 7) addr = 228;      //고단 고압
            else if (index == 8) addr = 236;      //고단 Oil

            // 0xffff is returned for any index outside 0–8.
            return addr;
        }

        /// <summary>
        /// Two requests per poll cycle, matching the two indexes GetPollingData builds and the two
        /// replies CheckRecvData joins.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus read-holding-registers frame (function 0x03) for slave id: index
        /// 0 reads registers 200–299 and index 1 reads 300–368.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 u16CRC;
            byte[] u8CRC = null;

            if (index == 0)
            {
                //000	슬레이브 ID
                //001	기능 코드
                //002	시작 주소 H
                //003	시작 주소 L
                //004	레지스터 개수 H
                //005	레지스터 개수 L
                //006	CRC H
                //007	CRC L

                byte[] pollData = new byte[8] { id, 0x03, 0, 0, 0, 0, 0, 0 };

                // Start address 200 (0x00C8) is stored high byte first; on a little-endian machine
                // BitConverter puts the high byte at [1], so bytes 2–3 become 0x00, 0xC8.
                u16CRC = 200;
                u8CRC = BitConverter.GetBytes(u16CRC);
                pollData[2] = u8CRC[1];
                pollData[3] = u8CRC[0];

                // Register count 100 (0x0064), stored the same way in bytes 4–5.
                u16CRC = 100;
                u8CRC = BitConverter.GetBytes(u16CRC);
                pollData[4] = u8CRC[1];
                pollData[5] = u8CRC[0];

                // CRC over the first six bytes, written into bytes 6–7 in the same [1]-then-[0]
                // order as the other fields.
                u16CRC = CRC.GetCRC16(pollData, 6);

                u8CRC = BitConverter.GetBytes(u16CRC);
                pollData[6] = u8CRC[1];
                pollData[7] = u8CRC[0];

                return pollData;
            }
            else if (index == 1)
            {
                byte[] pollData = new byte[] { id, 0x03, 0, 0, 0, 0, 0, 0 };

                // Start address 300 (0x012C): the second block begins right after the 100
                // registers of the first.
                u16CRC = 300;
                u8CRC = BitConverter.GetBytes(u16CRC);
                pollData[2] = u8CRC[1];
                pollData[3] = u8CRC[0];

                // Count 69 covers registers 300 through 368.
                u16CRC = 69;
                u8CRC = BitConverter.GetBytes(u16CRC);
                pollData[4] = u8CRC[1];
                pollData[5] = u8CRC[0];

                u16CRC = CRC.GetCRC16(pollData, 6);

                u8CRC = BitConverter.GetBytes(u16CRC);
                pollData[6] = u8CRC[1];
                pollData[7] = u8CRC[0];

                return pollData;
            }

            // Any index other than 0 or 1 gives no frame.
            return null;
        }


        /// <summary>
        /// Joins the two poll replies in the controller's buffer and returns true only when the
        /// second reply completes the pair. A reply of the wrong length clears the buffer so the
        /// sequence starts over.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // 205 = 3-byte header (id, function, byte count) + 100 registers × 2 bytes + 2 CRC
                // bytes, the reply to the first request.
                if (length == 205)
                {
                    // Keeps the first reply's header and data (203 bytes) but not its CRC.
                    controller.BufferingData(packet, 0, (length - 2));
                }
                else
                {
                    // A first reply of any other length drops whatever was buffered.
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                // 143 = 3-byte header + 69 registers × 2 bytes + 2 CRC bytes, the reply to the
                // second request.
                if (length == 143)
                {
                    // Starts at offset 3, past the second reply's own header, so its data follows
                    // the data of the first reply.
                    controller.BufferingData(packet, 3, (length - 3));
                    // Only this path reports a complete data set.
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }
        #region 프린터 동작
        /// <summary>
        /// 500 equals the printed layout: 100 for the temperature setting/measure pair plus 8
        /// columns of 50.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 500;
        }

        /// <summary>
        /// Draws the controller name, two header rows and the nine log columns at fixed offsets
        /// that add up to GetPrintPageWidth().
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y = 70;
            int pageWidth = GetPrintPageWidth();

            // Title band 30 high across the full page width, starting at y = 70.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, pageWidth, 30, mSFAlignmentCenter);

            y += 30;
            // Header row 1: the first label spans 100 to cover two sub-columns, and each later
            // label is 50 wide at offsets rising by 50 up to 450.
            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);                     //설정 온도
            DrawTextWithRect(Res2Str("evaporator_temp"), g, mNormalFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);           //증발 유출
            DrawTextWithRect(Res2Str("cascade_temp"), g, mNormalFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);             //중간 유출
            DrawTextWithRect(Res2Str("low_step_low_pressure"), g, mNormalFont, leftOffset + 200, y, 50, 20, mSFAlignmentCenter);    //저단 Comp 저압
            DrawTextWithRect(Res2Str("low_step_high_pressure"), g, mNormalFont, leftOffset + 250, y, 50, 20, mSFAlignmentCenter);    //저단 Comp 고압
            DrawTextWithRect(Res2Str("low_step_op"), g, mNormalFont, leftOffset + 300, y, 50, 20, mSFAlignmentCenter);         //저단 OP
            DrawTextWithRect(Res2Str("high_step_low_pressure"), g, mNormalFont, leftOffset + 350, y, 50, 20, mSFAlignmentCenter);    //고단 Comp 저압
            DrawTextWithRect(Res2Str("high_step_high_pressure"), g, mNormalFont, leftOffset + 400, y, 50, 20, mSFAlignmentCenter);    //고단 Comp 고압
            DrawTextWithRect(Res2Str("high_step_op"), g, mNormalFont, leftOffset + 450, y, 50, 20, mSFAlignmentCenter);         //고단 OP

            // Header row 2: setting and measure under the first label, then one measure cell under
            // each of the other eight.
            y += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);            //설정
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);       //측정
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, y, 50, 20, mSFAlignmentCenter);


            // Data starts 20 below the sub-headers; every item uses the same y, and only
            // leftOffset moves.
            y += 20;
            int startY = y;
            // Address 211 is printed with the flag true into the 100-wide slot, hence the larger
            // step before the next item.
            PrintLogDataItem(g, 211, logValues, leftOffset, y, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 212, logValues, leftOffset, y, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 213, logValues, leftOffset, y, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 225, logValues, leftOffset, y, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 226, logValues, leftOffset, y, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, y, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 227, logValues, leftOffset, y, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 228, logValues, leftOffset, y, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 236, logValues, leftOffset, y, false, PageNo);
            leftOffset += 50;
        }
        #endregion
        /// <summary>
        /// Creates the detail view for this model and initializes its UI before handing it back.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView item = new DetailView.DV_BRCOILTYPEDDC470V20(controller, controller.Name);
            item.InitializeUI();
            return item;
        }

        /// <summary>
        /// Builds the list entry with three value labels and "-0℃" placeholders, which
        /// UpdateUIForControllerItem replaces once data arrives.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                string.Format("{0} / {1}", Res2Str("control_temper"), Res2Str("setting")),
                "-0℃", Res2Str("evaporator_temp"), "-0℃", Res2Str("cascade_temp"), "-0℃", "", "", 3, false, false, false);
            return item;
        }

        /// <summary>
        /// With no reply, the entry's data is reset by the item itself.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list entry from a joined packet: each of the three values shows a reading
        /// or the localized "unused" text depending on registers 280–282.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] buffer = new byte[2];
            Int16 jNum16;
            Int16 jTemp;

			// These are the same usage registers that gate slots 0–2 in TrendDataLogging, so the
			// list and the trend log hide the same values.
			bool bIs1Used = CalAddress.mGetConverterAddrToUInt16(packet, 280) > 0;
			bool bIs2Used = CalAddress.mGetConverterAddrToUInt16(packet, 281) > 0;
			bool bIs3Used = CalAddress.mGetConverterAddrToUInt16(packet, 282) > 0;

			#region 온도
			if (bIs1Used)
			{
				// Signed 16-bit reads keep negative temperatures: raw 211 = -185 and 223 = -200
				// give "-18.5℃ / -20.0℃".
				jTemp = CalAddress.mGetConverterAddrToInt16(packet, 223);
				jNum16 = CalAddress.mGetConverterAddrToInt16(packet, 211);
				item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃", jNum16 * 0.1, jTemp * 0.1);
			}
			else
				item.Value1Current = Res2Str("unused");
			#endregion

			#region 유출온도
			if (bIs2Used)
            {
                jNum16 = CalAddress.mGetConverterAddrToInt16(packet, 212);
                item.Value2Current = string.Format("{0:F1}℃", jNum16 * 0.1);
            }
            else
                item.Value2Current = Res2Str("unused");
            #endregion

            #region 중간유출
            if (bIs3Used)
            {
                jNum16 = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value3Current = string.Format("{0:F1}℃", jNum16 * 0.1);
            }
            else
                item.Value3Current = Res2Str("unused");
            #endregion

            item.ShowDefrosting = true;
            // Defrost state is bit 0x20 of register 243, the same word that holds the running bit.
            item.IsDefrosting = (CalAddress.mGetConverterAddrToUInt16(packet, 243) & 0x20) > 0;
            // Running and warning come from the controller's stored state and are not decoded from
            // this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates go to the shared BaseFPPProcess instance, with no model-specific
        /// handling here.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Run/stop goes through XProtocolManager.ChangeBit on register 243, the word
        /// CheckControllerIsRunning reads, with "Run" and "Stop" as the texts for the two states.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (UInt16)243, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
