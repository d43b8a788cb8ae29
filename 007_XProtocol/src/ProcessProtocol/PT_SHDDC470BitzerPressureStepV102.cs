/*
 * Handles one controller type's serial protocol and turns its data into alarms, trend statistics
 * and reports. GetPollingData builds two Modbus-style read requests, and CheckRecvData joins their
 * two replies in the controller's data buffer. Status and alarm bits are read from the received
 * bytes, and seven measurements are gathered per sample into controller.loggingDataForStatus.
 * SummaryTrendData reduces those to max, average and min, then clears the buffer for the next
 * interval. Channel index w maps to address 220 + w, in the same order, in the logging, summary,
 * item lists, Excel sheet and printout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Drawing;

using XControls;
using Common;
using Util;

using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using SFontFamily = System.Windows.Media.FontFamily;
using SFontStyles = System.Windows.FontStyles;
using SFontWeight = System.Windows.FontWeight;
using IOPath = System.IO.Path;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// One shared instance is reached through Instance(); every method reads or writes state only
    /// through the Controller passed in, or through inherited members, so a single object can serve
    /// many controllers.
    /// </summary>
    public class PT_SHDDC470BitzerPressureStepV102 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so a thread that skips the lock still sees a fully built object once the
        /// field is set.
        /// </summary>
        private static volatile PT_SHDDC470BitzerPressureStepV102 _instance = null;
        private static object syncRoot = new object();
        /// <summary>
        /// Double-checked locking: the outer null test avoids taking the lock on every call, and
        /// the inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PT_SHDDC470BitzerPressureStepV102 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_SHDDC470BitzerPressureStepV102();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log text for a setting written to register `address`, choosing the wording by
        /// register group. Plain numeric settings print value and unit, and some groups treat a
        /// sentinel value as "unused". Enumerated settings map codes to fixed labels. An address
        /// not listed, or a code its case does not list, leaves the result as the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strMsg = string.Empty;

            // Several case labels share one body, so a new register only needs its number added to
            // the group whose formatting it follows.
            switch (address)
            {
                case 248:	      // 오일레벨 설정값 변경
                case 249:	      // 오일차압 설정값 변경
                case 250:	      // 차압 설정값 변경
                case 251:	      // 저압입력 설정값 변경
                case 252:  		  // 저압출력 설정값 변경
                case 254:	      // 펌프 자동운전 기준 저압출력 온도 변경
                case 256:	      // 토출온도 설정값 변경
                case 266:	      // 수냉콘덴서 펌프 운전기준 외기 온도 변경
                case 269:         // 팬 교번시간 변경
                case 271:         // 펌프1 교번시간 변경
                case 272:         // 펌프2 교번시간 변경
                case 273:         // 냉온수 설정 온도
                case 274:         // 냉온수 설정 온도2
                case 275:         // 냉온수 차이 온도
                case 276:         // 냉온수 보정 온도
                case 283:         // 용량 ON 온도변경
                case 284:         // 용량 ON 온도변경2
                case 285:         // 용량 OFF 온도변경
                case 286:         // 용량 OFF 온도변경2
                case 287:         // 용량 ON시 콤프 ON 온도차
                case 288:         // 용량 ON시 콤프 OFF 온도차
                case 289:         // 용량 OFF시 콤프 OFF 온도차
                case 290:         // 용량 OFF시 콤프 ON 온도차
                case 291:         // 병렬OPEN 온도 변경
                case 292:         // 병렬CLOSE 온도 변경
                case 293:         // 강제변경 온도차
                case 294:         // 급변 온도차
                case 295:         // 안전 변경 온도차
                case 296:         // PB(+)P 설정변경
                case 297:         // PB(+)P2 설정변경
                case 298:         // PB(+)I 설정변경
                case 299:         // PB(+)I2 설정변경
                case 300:         // PB(+)D 설정변경
                case 301:         // PB(+)D2 설정변경
                case 302:         // PWM 제어 시 압축기 OPEN 온도
                case 345:         // 차압범위 설정 변경
                case 346:         // 저압유지 설정 변경
                case 351:         // 저압설정 설정 변경
                case 354:         // 유압차압범위 설정 변경
                case 356:         // 트리밍 부하 설정 변경
                case 357:         // 트리밍 제어 설정 변경
                case 364:         // 냉수온도 내림
                    {
                        // In this group 0 means the setting is switched off, so it logs the
                        // "unused" resource text instead of a number. For example, 248 with value
                        // 0 gives "name changed : unused" (in resource text), and value 45 with
                        // unit "%" gives "name changed : 45%".
                        if (value == 0)
                            strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 255:	      // 저압입력 최소 설정값 변경
                case 257:	      // 고압입력 설정 변경
                case 258:	      // 낮은온수 제어 온도
                case 259:	      // 냉온수 제어시 외기 온도
                case 260:	      // HR 쿨링 제어시 외기 온도
                case 261:	      // HR 엔탈피 제어
                case 262:	      // HR 외벽 바이패스
                case 263:	      // HR 실내1 바이패스
                case 264:	      // HR 실내2 바이패스
                case 278:         // 냉온수 중앙 배관 온도차 최대값
                case 279:         // 냉온수 온도차 최대값
                case 280:         // 냉방 습도 설정값 변경
                case 311:		  // 부하 설정값1
                case 312:		  // 부하 설정값2
                case 313:		  // 부하 설정값3
                case 314:		  // 부하 설정값4
                case 315:		  // 부하 설정값5
                case 316:		  // 부하 설정값6
                case 317:		  // 부하 설정값7
                case 353:         // 유압차압범위 설정 변경
                case 361:         // 부하 증발기 수온 설정값 변경
                case 362:         // 부하 응축기 수온 설정값 변경
                case 363:         // 부하 증발기 목표 수온 설정값 변경
                    {
                        // These registers always print the number, so 0 is logged as "0" plus the
                        // unit rather than as "unused".
                        strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 253:	      // 냉난방 모드 절체
                    {
                        // Only codes 1 and 2 are mapped; any other value, such as 0 or 3, leaves
                        // strMsg empty.
                        if (value == 1)
                            strMsg = string.Format("{0} 변경 : 냉방모드", itemName);
                        else if (value == 2)
                            strMsg = string.Format("{0} 변경 : 난방모드", itemName);
                    }
                    break;
                case 265:	      // 수냉콘덴서 자동/수동
                    {
                        if (value == 0)
                            strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("manual"));
                        else if (value == 1)
                            strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("auto"));
                    }
                    break;
                case 267:		  // 펌프 교번방식 변경
                    {
                        // Any value other than 0, not just 1, is logged with the "integral_shift"
                        // resource text.
                        strMsg = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "순차교번" : Res2Str("integral_shift"));
                    }
                    break;
                case 268:	      //응축기 사용모델 변경
                    {
                        if (value == 0)
                            strMsg = string.Format("{0} 변경 : CSH", itemName);
                        else if (value == 1)
                            strMsg = string.Format("{0} 변경 : HS64", itemName);
                        else if (value == 2)
                            strMsg = string.Format("{0} 변경 : HS74", itemName);
                    }
                    break;
                case 270:		  // 응축팬 가변방식 설정 변경
                    {
                        if (value == 0)
                            strMsg = string.Format("{0} 변경 : 1단계", itemName);
                        else if (value == 1)
                            strMsg = string.Format("{0} 변경 : 3단계", itemName);
                    }
                    break;
                case 277:         // 냉온수 온도차 제어 설정 변경
                    {
                        if (value == 0)
                            strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("unused"));
                        else if (value == 1)
                            strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("time"));
                        else if (value == 2)
                            strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("temper"));
                    }
                    break;
                case 304:		  // 피스톤언로드 설정1 변경
                case 305:		  // 피스톤언로드 설정2 변경
                case 306:		  // 피스톤언로드 설정3 변경
                case 307:		  // 피스톤언로드 설정4 변경
                case 308:		  // 피스톤언로드 설정5 변경
                case 309:		  // 피스톤언로드 설정6 변경
                case 360:         // 부하 설정2
                    {
                        if (value == 0)
                            strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("unused"));
                        else if (value == 1)
                            strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("used"));
                    }
                    break;
                case 344:	      // 기동방식 설정 변경
                    {
                        if (value == 0)
                            strMsg = string.Format("{0} 변경 : Y-D방식", itemName);
                        else if (value == 1)
                            strMsg = string.Format("{0} 변경 : PW방식", itemName);
                    }
                    break;
                case 347:         // 차압범위 보정값
                    {
                        // The sentinel -1.1 marks this setting as unused. The test is an exact
                        // double comparison, so only a value equal to the literal -1.1 takes this
                        // branch; -1.0 or -1.2 print as numbers.
                        if (value == -1.1)
                            strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 348:         // 펌프 기동시간 변경명령
                    {
                        if (value == 0)
                            strMsg = string.Format("{0} 변경 : 냉방 시 ON", itemName);
                        else if (value == 1)
                            strMsg = string.Format("{0} 변경 : 난방 시 ON", itemName);
                    }
                    break;
                case 349:         // 냉수온도 적용방식 설정 변경
                    {
                        if (value == 0)
                            strMsg = string.Format("{0} 변경 : 외부입력", itemName);
                        else if (value == 1)
                            strMsg = string.Format("{0} 변경 : 모니터", itemName);
                    }
                    break;
                case 350:         // 핫가스 바이패스 설정 변경
                    {
                        if (value == 0)
                            strMsg = string.Format("{0} 변경 : 사용안함", itemName);
                        else if (value == 1)
                            strMsg = string.Format("{0} 변경 : 자연", itemName);
                        else if (value == 2)
                            strMsg = string.Format("{0} 변경 : 히터", itemName);
                        else if (value == 3)
                            strMsg = string.Format("{0} 변경 : 핫가스", itemName);
                        else if (value == 4)
                            strMsg = string.Format("{0} 변경 : 역사이클", itemName);
                    }
                    break;
                case 352:     // 유압차압범위 보정값
                case 358:     // 유압차압범위 보정값
                    {
                        // Same pattern as register 347, but with sentinel -30.1, shared by
                        // registers 352 and 358.
                        if (value == -30.1)
                            strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 355:     // 트리밍 제어 설정 변경
                    {
                        if (value == 0)
                            strMsg = string.Format("{0} 변경 : 개별만족", itemName);
                        else if (value == 1)
                            strMsg = string.Format("{0} 변경 : 전체만족", itemName);
                    }
                    break;                    
                case 359:       // 트리밍 부하 설정 변경
                    {
                        if (value == 0)
                            strMsg = string.Format("{0} 변경 : 한 개 이상", itemName);
                        else if (value == 1)
                            strMsg = string.Format("{0} 변경 : 두 개 이상", itemName);
                    }
                    break;
            }

            // Returns string.Empty when nothing matched, so callers can tell "no message" apart
            // from a real one.
            return strMsg;
        }

        /// <summary>
        /// Fills `items` with the active alarms, keyed 0 to 24, and returns how many were found, or
        /// -1 when items is null. The bytes come from the positions CalAddress gives for registers
        /// 245 and 246. Keys follow the order of the bits tested, so a caller can rely on key order
        /// matching alarm order.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
            {
                return -1;
            }

            // Clearing first means each key is added at most once per call, so Dictionary.Add
            // cannot throw on a duplicate key left from an earlier call.
            items.Clear();

            // 센서 경보(최대 8리스트)
            int addr = CalAddress.mGetConverterAddressPos(245) + 1;
            // addr is the byte after register 245's position. Its bits 0x01 to 0x40 give sensor
            // alarms 0 to 6, and bit 0x80 is not tested. For example, a byte of 0x05 adds keys 0
            // and 2.
            if ((data[addr] & (0x01)) > 0) items.Add(0, "저압센서 점검");
            if ((data[addr] & (0x02)) > 0) items.Add(1, "고압센서 점검");
            if ((data[addr] & (0x04)) > 0) items.Add(2, "유압센서 점검");
            if ((data[addr] & (0x08)) > 0) items.Add(3, "토출온도센서 점검");
            if ((data[addr] & (0x10)) > 0) items.Add(4, "외기온도센서 점검");
            if ((data[addr] & (0x20)) > 0) items.Add(5, "입구온도센서 점검");
            if ((data[addr] & (0x40)) > 0) items.Add(6, "출구온도센서 점검");

            // 안전 경보(최대 16리스트)
            addr--;
            // After the decrement, addr is the byte at register 245's own position. All eight bits
            // are tested here, giving keys 7 to 14.
            if ((data[addr] & (0x01)) > 0) items.Add(7, "펌프경보");
            if ((data[addr] & (0x02)) > 0) items.Add(8, "콤프경보");
            if ((data[addr] & (0x04)) > 0) items.Add(9, "저압입력경보");    //"저압"↔"저압입력"으로 변경 요청
            if ((data[addr] & (0x08)) > 0) items.Add(10, "고압입력경보");   //"고압"↔"고압입력"으로 변경 요청
            if ((data[addr] & (0x10)) > 0) items.Add(11, "INT경보");
            if ((data[addr] & (0x20)) > 0) items.Add(12, "오일흐름경보");
            if ((data[addr] & (0x40)) > 0) items.Add(13, "오일레벨경보");
            if ((data[addr] & (0x80)) > 0) items.Add(14, "물흐름경보");

            // Register 246 follows the same layout: all eight bits of the following byte give keys
            // 15 to 22.
            addr = CalAddress.mGetConverterAddressPos(246) + 1;
            if ((data[addr] & (0x01)) > 0) items.Add(15, "역상경보");
            if ((data[addr] & (0x02)) > 0) items.Add(16, "응축팬1경보");
            if ((data[addr] & (0x04)) > 0) items.Add(17, "응축팬2경보");
            if ((data[addr] & (0x08)) > 0) items.Add(18, "응축팬3경보");
            if ((data[addr] & (0x10)) > 0) items.Add(19, "응축팬4경보");
            if ((data[addr] & (0x20)) > 0) items.Add(20, "저압불안정경보");
            if ((data[addr] & (0x40)) > 0) items.Add(21, "차압경보");
            if ((data[addr] & (0x80)) > 0) items.Add(22, "토출고온경보");

            addr--;
            // In the first byte of register 246 only bits 0x01 and 0x02 are tested (keys 23 and
            // 24); the other six bits are ignored.
            if ((data[addr] & (0x01)) > 0) items.Add(23, "고압설정경보");
            if ((data[addr] & (0x02)) > 0) items.Add(24, "오일차압점검");   //"오일차압경보"↔"오일차압점검"으로 변경 요청

            // Equals the number of set bits among the 25 tested, because each tested bit adds
            // exactly one entry.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running state is bit 0 of byte 92 of the raw data; the other bits of that byte do
            // not affect the result.
            if ((data[92] & 0x01) > 0)
                return true;
            else
                return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero byte from 93 to 96 counts as a warning, whichever bit is set. So this
            // can report true even when CheckWarningData, which tests specific bits at mapped
            // positions, finds no entry.
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample to each of seven running statistics in controller.loggingDataForStatus.
        /// Raw values come from recent_data[20..26], scaled by 0.1. SummaryTrendData later reads
        /// and clears these statistics, so this method must be called once per sample between
        /// summaries.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double fValue;
            int w = 0;

            // Channel 0 is always sampled. Example: raw readings 35 then 41 become 3.5 and 4.1,
            // leaving max 4.1, min 3.5, sum 7.6 and count 2.
            fValue = controller.recent_data[20] * 0.1;
            // A count of 0 marks the first sample of an interval, so max, min and sum are seeded
            // from it rather than compared with stale values.
            if (controller.loggingDataForStatus[w].count == 0)
            {
                controller.loggingDataForStatus[w].max = fValue;
                controller.loggingDataForStatus[w].min = fValue;
                controller.loggingDataForStatus[w].sum = fValue;
            }
            else
            {
                if (fValue > controller.loggingDataForStatus[w].max)
                    controller.loggingDataForStatus[w].max = fValue;
                if (fValue < controller.loggingDataForStatus[w].min)
                    controller.loggingDataForStatus[w].min = fValue;
                // sum adds up every sample and count counts them, so SummaryTrendData averages
                // the whole interval.
                controller.loggingDataForStatus[w].sum += fValue;
            }
            // count is increased in both branches, so after n samples it equals n and sum / count
            // is the mean.
            controller.loggingDataForStatus[w].count++;
            w++;

            // Channels 1 to 6 are sampled only when their flag in recent_data[104..109] is
            // positive. Otherwise count is reset to 0, which drops that interval's data. The stale
            // sum and max stay in memory, but the next enabled sample reseeds them because count
            // is 0.
            if (controller.recent_data[104] > 0)
            {
                fValue = controller.recent_data[21] * 0.1;
                if (controller.loggingDataForStatus[w].count == 0)
                {
                    controller.loggingDataForStatus[w].max = fValue;
                    controller.loggingDataForStatus[w].min = fValue;
                    controller.loggingDataForStatus[w].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[w].max)
                        controller.loggingDataForStatus[w].max = fValue;
                    if (fValue < controller.loggingDataForStatus[w].min)
                        controller.loggingDataForStatus[w].min = fValue;
                    controller.loggingDataForStatus[w].sum += fValue;
                }
                controller.loggingDataForStatus[w].count++;
            }
            else
                controller.loggingDataForStatus[w].count = 0;
            w++;

            if (controller.recent_data[105] > 0)
            {
                fValue = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[w].count == 0)
                {
                    controller.loggingDataForStatus[w].max = fValue;
                    controller.loggingDataForStatus[w].min = fValue;
                    controller.loggingDataForStatus[w].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[w].max)
                        controller.loggingDataForStatus[w].max = fValue;
                    if (fValue < controller.loggingDataForStatus[w].min)
                        controller.loggingDataForStatus[w].min = fValue;
                    controller.loggingDataForStatus[w].sum += fValue;
                }
                controller.loggingDataForStatus[w].count++;
            }
            else
                controller.loggingDataForStatus[w].count = 0;
            w++;

            if (controller.recent_data[106] > 0)
            {
                fValue = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[w].count == 0)
                {
                    controller.loggingDataForStatus[w].max = fValue;
                    controller.loggingDataForStatus[w].min = fValue;
                    controller.loggingDataForStatus[w].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[w].max)
                        controller.loggingDataForStatus[w].max = fValue;
                    if (fValue < controller.loggingDataForStatus[w].min)
                        controller.loggingDataForStatus[w].min = fValue;
                    controller.loggingDataForStatus[w].sum += fValue;
                }
                controller.loggingDataForStatus[w].count++;
            }
            else
                controller.loggingDataForStatus[w].count = 0;
            w++;

            if (controller.recent_data[107] > 0)
            {
                fValue = controller.recent_data[24] * 0.1;
                if (controller.loggingDataForStatus[w].count == 0)
                {
                    controller.loggingDataForStatus[w].max = fValue;
                    controller.loggingDataForStatus[w].min = fValue;
                    controller.loggingDataForStatus[w].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[w].max)
                        controller.loggingDataForStatus[w].max = fValue;
                    if (fValue < controller.loggingDataForStatus[w].min)
                        controller.loggingDataForStatus[w].min = fValue;
                    controller.loggingDataForStatus[w].sum += fValue;
                }
                controller.loggingDataForStatus[w].count++;
            }
            else
                controller.loggingDataForStatus[w].count = 0;
            w++;

            if (controller.recent_data[108] > 0)
            {
                fValue = controller.recent_data[25] * 0.1;
                if (controller.loggingDataForStatus[w].count == 0)
                {
                    controller.loggingDataForStatus[w].max = fValue;
                    controller.loggingDataForStatus[w].min = fValue;
                    controller.loggingDataForStatus[w].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[w].max)
                        controller.loggingDataForStatus[w].max = fValue;
                    if (fValue < controller.loggingDataForStatus[w].min)
                        controller.loggingDataForStatus[w].min = fValue;
                    controller.loggingDataForStatus[w].sum += fValue;
                }
                controller.loggingDataForStatus[w].count++;
            }
            else
                controller.loggingDataForStatus[w].count = 0;
            w++;

            if (controller.recent_data[109] > 0)
            {
                fValue = controller.recent_data[26] * 0.1;
                if (controller.loggingDataForStatus[w].count == 0)
                {
                    controller.loggingDataForStatus[w].max = fValue;
                    controller.loggingDataForStatus[w].min = fValue;
                    controller.loggingDataForStatus[w].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[w].max)
                        controller.loggingDataForStatus[w].max = fValue;
                    if (fValue < controller.loggingDataForStatus[w].min)
                        controller.loggingDataForStatus[w].min = fValue;
                    controller.loggingDataForStatus[w].sum += fValue;
                }
                controller.loggingDataForStatus[w].count++;
            }
            else
                controller.loggingDataForStatus[w].count = 0;
        }

        /// <summary>
        /// Turns each channel that has at least one sample into a trend item for address 220 + w,
        /// with max, average and min rounded to one decimal. Channels with count 0, such as a
        /// disabled channel, are left out. Afterwards the logging buffer is cleared and the
        /// interval start time is reset, so calling it twice in a row yields no items the second
        /// time.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logItems;
            double avg_data;
            double max_data, min_data;
            double target;
            int w = 0;

            logItems = new TrendLogItems(controller);
            // Skipping a channel with count 0 also avoids dividing by zero in the average.
            if (controller.loggingDataForStatus[w].count > 0)
            {
                max_data = controller.loggingDataForStatus[w].max;
                max_data = Math.Round(max_data, 1);
                min_data = controller.loggingDataForStatus[w].min;
                min_data = Math.Round(min_data, 1);
                // Example: sum 3.6 over count 3 gives 1.2. Math.Round(x, 1) rounds exact midpoints
                // to even by default.
                avg_data = (double)controller.loggingDataForStatus[w].sum / controller.loggingDataForStatus[w].count;
                avg_data = Math.Round(avg_data, 1);

                // Only the first channel gets a setpoint, taken as recent_data[55] * 0.1, plus a
                // true flag. That matches the "setting" entry for address 220 in
                // ExcelExportTemplate.
                target = controller.recent_data[55] * 0.1;
                logItems.AddTrendItem(220, max_data, avg_data, min_data, target, true);
            }
            w++;
            if (controller.loggingDataForStatus[w].count > 0)
            {
                max_data = controller.loggingDataForStatus[w].max;
                max_data = Math.Round(max_data, 1);
                min_data = controller.loggingDataForStatus[w].min;
                min_data = Math.Round(min_data, 1);
                avg_data = (double)controller.loggingDataForStatus[w].sum / controller.loggingDataForStatus[w].count;
                avg_data = Math.Round(avg_data, 1);
                logItems.AddTrendItem(221, max_data, avg_data, min_data);
            }
            w++;
            if (controller.loggingDataForStatus[w].count > 0)
            {
                max_data = controller.loggingDataForStatus[w].max;
                max_data = Math.Round(max_data, 1);
                min_data = controller.loggingDataForStatus[w].min;
                min_data = Math.Round(min_data, 1);
                avg_data = (double)controller.loggingDataForStatus[w].sum / controller.loggingDataForStatus[w].count;
                avg_data = Math.Round(avg_data, 1);
                logItems.AddTrendItem(222, max_data, avg_data, min_data);
            }
            w++;
            if (controller.loggingDataForStatus[w].count > 0)
            {
                max_data = controller.loggingDataForStatus[w].max;
                max_data = Math.Round(max_data, 1);
                min_data = controller.loggingDataForStatus[w].min;
                min_data = Math.Round(min_data, 1);
                avg_data = (double)controller.loggingDataForStatus[w].sum / controller.loggingDataForStatus[w].count;
                avg_data = Math.Round(avg_data, 1);
                logItems.AddTrendItem(223, max_data, avg_data, min_data);
            }
            w++;
            if (controller.loggingDataForStatus[w].count > 0)
            {
                max_data = controller.loggingDataForStatus[w].max;
                max_data = Math.Round(max_data, 1);
                min_data = controller.loggingDataForStatus[w].min;
                min_data = Math.Round(min_data, 1);
                avg_data = (double)controller.loggingDataForStatus[w].sum / controller.loggingDataForStatus[w].count;
                avg_data = Math.Round(avg_data, 1);
                logItems.AddTrendItem(224, max_data, avg_data, min_data);
            }
            w++;
            if (controller.loggingDataForStatus[w].count > 0)
            {
                max_data = controller.loggingDataForStatus[w].max;
                max_data = Math.Round(max_data, 1);
                min_data = controller.loggingDataForStatus[w].min;
                min_data = Math.Round(min_data, 1);
                avg_data = (double)controller.loggingDataForStatus[w].sum / controller.loggingDataForStatus[w].count;
                avg_data = Math.Round(avg_data, 1);
                logItems.AddTrendItem(225, max_data, avg_data, min_data);
            }
            w++;
            if (controller.loggingDataForStatus[w].count > 0)
            {
                max_data = controller.loggingDataForStatus[w].max;
                max_data = Math.Round(max_data, 1);
                min_data = controller.loggingDataForStatus[w].min;
                min_data = Math.Round(min_data, 1);
                avg_data = (double)controller.loggingDataForStatus[w].sum / controller.loggingDataForStatus[w].count;
                avg_data = Math.Round(avg_data, 1);
                logItems.AddTrendItem(226, max_data, avg_data, min_data);
            }

            // The clear and the new start time mark the start of the next interval;
            // TrendDataLogging then reseeds each channel from its first sample.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;

            return logItems;
        }


        /// <summary>
        /// Draws one controller's 8-column block starting at column datum, then moves datum past it
        /// so the next controller's block starts right after. On any exception it returns false and
        /// datum stays unchanged, because the += 8 comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // 8 columns: two for address 220 (setting and measure) and one each for 221 to
                // 226.
                datum += 8;
            }
            catch { return false; }
            return true;
        }

        /// <summary>
        /// Describes the chart groups in the same channel order as the sheet. Address 220 gets two
        /// series, setting (true) and measure (false); the last four temperature groups also set
        /// horizontalWidth to 10.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup trendGroup = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[]{
                    new ExcelDraw.ExcelTrenditems("저압",
                        new ExcelDraw.ExcelTrenditem[] { new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 220, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 220, false) }),
                    new ExcelDraw.ExcelTrenditems("고압", 221),
                    new ExcelDraw.ExcelTrenditems("유압", 222),
                    new ExcelDraw.ExcelTrenditems("토출온도", 223){horizontalWidth=10},
                    new ExcelDraw.ExcelTrenditems("외기온도", 224){horizontalWidth=10},
                    new ExcelDraw.ExcelTrenditems("입구온도", 225){horizontalWidth=10},
                    new ExcelDraw.ExcelTrenditems("출구온도", 226){horizontalWidth=10}});
            return trendGroup;
        }

        /// <summary>
        /// Writes the header and borders for one block. Rows 4 to 6 hold the title and headers, and
        /// data rows follow down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, across columns datum
        /// to datum + 7. GetAddress takes row before column, so the first argument is always a row.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int nRecordIdx = 0;
            string sValue = string.Empty;

            // The block spans nRecordCount + 1 = 8 columns, datum through datum + 7. Row 4 across
            // all of them is merged for the controller name.
            int nRecordCount = 7;
            nRecordIdx = datum + nRecordCount;
            sValue = ExcelCellBase.GetAddress(4, datum, 4, nRecordIdx);
            ws.Cells[sValue].Merge = true;
            SetExcelText(ws, sValue, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // Line 1: ----
            nRecordIdx = datum;
            // Arguments are evaluated left to right, so this merges row 5 over columns datum and
            // datum + 1 and leaves nRecordIdx at datum + 1. The width set next is later
            // overwritten with 6.63.
            sValue = ExcelCellBase.GetAddress(5, nRecordIdx, 5, ++nRecordIdx);
            ws.Cells[sValue].Merge = true;
            SetExcelText(ws, sValue, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "저압");
            ws.Column(nRecordIdx).Width = 15;

            // Each remaining header merges rows 5 and 6 in a single column, because it has no
            // setting/measure split. The six headers land on columns datum + 2 to datum + 7.
            sValue = ExcelCellBase.GetAddress(5, ++nRecordIdx, 6, nRecordIdx);
            ws.Cells[sValue].Merge = true;
            SetExcelText(ws, sValue, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고압");
            ws.Column(nRecordIdx).Width = 15;

            sValue = ExcelCellBase.GetAddress(5, ++nRecordIdx, 6, nRecordIdx);
            ws.Cells[sValue].Merge = true;
            SetExcelText(ws, sValue, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "유압");
            ws.Column(nRecordIdx).Width = 15;

            sValue = ExcelCellBase.GetAddress(5, ++nRecordIdx, 6, nRecordIdx);
            ws.Cells[sValue].Merge = true;
            SetExcelText(ws, sValue, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출온도");
            ws.Column(nRecordIdx).Width = 15;

            sValue = ExcelCellBase.GetAddress(5, ++nRecordIdx, 6, nRecordIdx);
            ws.Cells[sValue].Merge = true;
            SetExcelText(ws, sValue, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "외기온도");
            ws.Column(nRecordIdx).Width = 15;

            sValue = ExcelCellBase.GetAddress(5, ++nRecordIdx, 6, nRecordIdx);
            ws.Cells[sValue].Merge = true;
            SetExcelText(ws, sValue, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "입구온도");
            ws.Column(nRecordIdx).Width = 15;

            sValue = ExcelCellBase.GetAddress(5, ++nRecordIdx, 6, nRecordIdx);
            ws.Cells[sValue].Merge = true;
            SetExcelText(ws, sValue, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "출구온도");
            ws.Column(nRecordIdx).Width = 15;

            // Line 2: Setting, Measure

            nRecordIdx = datum;
            // Row 6 under the first header is split into "setting" at column datum and "measure"
            // at datum + 1. These widths run after the 15 set above, so both columns end at 6.63.
            sValue = ExcelCellBase.GetAddress(6, nRecordIdx);
            SetExcelText(ws, sValue, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nRecordIdx).Width = 6.63;

            sValue = ExcelCellBase.GetAddress(6, ++nRecordIdx);
            SetExcelText(ws, sValue, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nRecordIdx).Width = 6.63;

            // Border: Around
            nRecordIdx = datum + nRecordCount;
            // Gives SetBorderAround the four corner cells of the whole block, from row 4 to the
            // last data row, across its 8 columns.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, nRecordIdx),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRecordIdx),
                ExcelBorderStyle.Thin);

            nRecordIdx = datum + nRecordCount;
            sValue = ExcelCellBase.GetAddress(5, datum, 5, nRecordIdx);
            ws.Cells[sValue].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[sValue].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nRecordIdx = datum; nRecordIdx += nRecordCount; sValue = ExcelCellBase.GetAddress(6, datum, 6, nRecordIdx);
            ws.Cells[sValue].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 라인 구분
            nRecordIdx = datum + 1; sValue = ExcelCellBase.GetAddress(5, nRecordIdx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRecordIdx);
            // Column datum + 1 gets a dotted left edge to split setting from measure inside one
            // item, and a thin right edge to close that item.
            ws.Cells[sValue].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[sValue].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Thin borders on both sides of columns datum + 3, datum + 5 and datum + 7 draw every
            // remaining item divider. Column datum + 2 and the others in between are bounded by
            // their neighbours' edges.
            nRecordIdx += 2; sValue = ExcelCellBase.GetAddress(5, nRecordIdx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRecordIdx);
            ws.Cells[sValue].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[sValue].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            nRecordIdx += 2; sValue = ExcelCellBase.GetAddress(5, nRecordIdx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRecordIdx);
            ws.Cells[sValue].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[sValue].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            nRecordIdx += 2; sValue = ExcelCellBase.GetAddress(5, nRecordIdx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRecordIdx);
            ws.Cells[sValue].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[sValue].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // 세로라인 구분
            nRecordIdx = datum + nRecordCount;
            // Dotted row separators run from row 7 through row DAILY_REPORT_TOTAL_RECORD_COUNT +
            // 5. The last data row gets none, since the surrounding border already closes it.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                sValue = ExcelCellBase.GetAddress(i + 7, datum, i + 7, nRecordIdx);
                ws.Cells[sValue].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Fills the data rows of one block. Address 220 goes at column datum with the true flag,
        /// which covers its setting and measure columns. Addresses 221 to 226 follow one column
        /// each from datum + 2, matching the headers drawn by ExcelBaseLayoutForDaily.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int nRecordIdx;
            string sValue = string.Empty;

            // 저압
            nRecordIdx = datum;
            ExcelPrintLogValues(ws, logValues, 220, nRecordIdx, true);
            nRecordIdx += 2;
            // Post-increment passes the current column and then moves on, so 221 goes to datum + 2
            // and 226 to datum + 7.
            ExcelPrintLogValues(ws, logValues, 221, nRecordIdx++);
            ExcelPrintLogValues(ws, logValues, 222, nRecordIdx++);
            ExcelPrintLogValues(ws, logValues, 223, nRecordIdx++);
            ExcelPrintLogValues(ws, logValues, 224, nRecordIdx++);
            ExcelPrintLogValues(ws, logValues, 225, nRecordIdx++);
            ExcelPrintLogValues(ws, logValues, 226, nRecordIdx++);
        }

        /// <summary>
        /// Returns -1 for a null list. Otherwise it replaces the contents with the seven channel
        /// names and returns 7. A name's index is the index GetTrendDataItemAddress turns into an
        /// address.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
            {
                return -1;
            }

            items.Clear();
            items.Add("저압");
            items.Add("고압");
            items.Add("유압");
            items.Add("토출온도");
            items.Add("외기온도");
            items.Add("입구온도");
            items.Add("출구온도");
            
            return items.Count();
        }

        /// <summary>
        /// Maps index 0 to 6 onto addresses 220 to 226; any other index returns 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xffff;

            if (index == 0) address = 220;
            else if (index == 1) address = 221;
            else if (index == 2) address = 222;
            else if (index == 3) address = 223;
            else if (index == 4) address = 224;
            else if (index == 5) address = 225;
            else if (index == 6) address = 226;

            return address;
        }

        /// <summary>
        /// Matches the two request indices GetPollingData accepts, 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: slave id, function 0x03, start register, register count,
        /// and a CRC over the first six bytes. Index 0 reads 100 registers from 200, index 1 reads
        /// 65 from 300, and any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 address;
            byte[] sendData = null;

            if (index == 0)
            {
                byte[] abyData = new byte[8];
                abyData[0] = id;                                 // param.converterID;
                // Function code 0x03 requests a read of holding registers.
                abyData[1] = (byte)(0x03);
                address = 200;
                // BitConverter.GetBytes gives little-endian bytes on common platforms, so taking
                // [1] before [0] writes the address high byte first. Example: 200 = 0x00C8 becomes
                // 0x00, 0xC8.
                sendData = System.BitConverter.GetBytes(address);
                abyData[2] = sendData[1];
                abyData[3] = sendData[0];

                address = 100;
                sendData = System.BitConverter.GetBytes(address);
                abyData[4] = sendData[1];
                abyData[5] = sendData[0];
                // The CRC covers bytes 0 to 5 only. Its two bytes are placed in the same
                // [1]-then-[0] order as the fields before it.
                address = Util.CRC.GetCRC16(abyData, 6);
                sendData = System.BitConverter.GetBytes(address);
                abyData[6] = sendData[1];
                abyData[7] = sendData[0];

                return abyData;
            }
            else if (index == 1)
            {
                byte[] abyData = new byte[8];
                abyData[0] = id;                                 // param.converterID;
                abyData[1] = (byte)(0x03);
                // Second request: 300 = 0x012C and 65 = 0x0041, giving bytes 0x01, 0x2C, 0x00,
                // 0x41.
                address = 300;
                sendData = System.BitConverter.GetBytes(address);
                abyData[2] = sendData[1];
                abyData[3] = sendData[0];

                address = 65;
                sendData = System.BitConverter.GetBytes(address);
                abyData[4] = sendData[1];
                abyData[5] = sendData[0];
                address = Util.CRC.GetCRC16(abyData, 6);
                sendData = System.BitConverter.GetBytes(address);
                abyData[6] = sendData[1];
                abyData[7] = sendData[0];

                return abyData;
            }

            // Unreachable for the indices counted by GetPollingDataCount; a caller passing another
            // index gets null.
            return null;
        }

        /// <summary>
        /// Joins the two replies into the controller's buffer and returns true only once both parts
        /// have arrived. The sizes follow 3 header bytes + 2 per register + 2 CRC bytes: 205 = 3 +
        /// 200 + 2 for the 100-register read, and 135 = 3 + 130 + 2 for the 65-register read.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // With an empty buffer only a 205-byte first reply is accepted. It is buffered
                // from offset 0 with length - 2, and the method still returns false because the
                // second part is pending. Any other length clears the buffer.
                if (length == 205)
                {
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                // A 135-byte second reply is added from offset 3, which skips its header, and
                // completes the set.
                if (length == 135)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }

                // A second reply of the wrong length throws away the half-built buffer, so the
                // next exchange starts again from the first reply.
                controller.ClearDataBuffer();
            }

            return false;
        }

        public int GetPrintPageWidth()
        {
            return 400;
        }

        /// <summary>
        /// Draws one controller's column of the printed log: a 30-pixel name row and two 20-pixel
        /// header rows, so data starts 140 pixels down. The column widths are 100 for address 220
        /// and 50 each for the other six, totalling 400, which matches GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pagewidth = GetPrintPageWidth();

            // mSFAlignmentCenter centres the controller name across the full 400-pixel width.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pagewidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect("저압", g, mNormalFont, leftOffset + 0, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("고압", g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("유압", g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("토출온도", g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("외기온도", g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("입구온도", g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("출구온도", g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // The print headers put "measure" at the left of address 220's two sub-columns and
            // "setting" at the right. PrintLogDataItem with the true flag fills that 100-pixel
            // pair.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 0, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int rowHeadPos = topOffset;

            // 저압
            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, true, PageNo);
            // The 100-pixel step skips both sub-columns of address 220 before the 50-pixel items
            // begin.
            leftOffset += 100;

            // 나머지 
            PrintLogDataItem(g, 221, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 224, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 225, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 226, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
        }

        /// <summary>
        /// InitializeUI runs before the view is returned, so callers get a view that is ready to
        /// show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_SHDDC470BitzerPressureStepV102(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Creates the list entry with placeholder texts that UpdateUIForControllerItem replaces
        /// once data arrives.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, "저압", "-0Bar", "고압", "-0Bar", "", "", "", "", 2);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list entry from a received packet. Each reading is a signed 16-bit
        /// register in units of 0.1 Bar; for example, raw 35 is shown as "3.5Bar".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] normalBytes = new byte[2];
            Int16 nValue;

            // 저압 (0.1 Bar)
            nValue = CalAddress.mGetConverterAddrToInt16(packet, 220);
            item.Value1Current = string.Format("{0:F1}Bar", nValue * 0.1);

            // The second value uses the same recent_data[104] flag that enables trend channel 1,
            // so the list and the trend log show or hide it together.
            if (controller.recent_data[104] > 0)
            {
                item.IsShowValue2 = true;

                // 고압 (0.1 Bar)
                nValue = CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value2Current = string.Format("{0:F1}Bar", nValue * 0.1);
            }
            else
                item.IsShowValue2 = false;

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        /// <summary>
        /// All floor-plan updates are passed to the shared BaseFPPProcess handler, with no handling
        /// specific to this controller.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Common
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Run and stop are sent as a bit change on register 244 through XProtocolManager. bRun
        /// picks the state, and "Run"/"Stop" are the labels passed with it.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, (byte)1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // Do Nothing for this controller 
        }

        /// <summary>
        /// Public, so instances can also be built without Instance(); both paths give an object
        /// with no fields of its own to set up.
        /// </summary>
        public PT_SHDDC470BitzerPressureStepV102()
        { }
    }
}
