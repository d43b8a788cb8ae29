/*
 * Turns one controller model's raw register data into change-log text, alarm lists, running and
 * warning flags, trend statistics, list-item text, and printed and spreadsheet reports. Callers
 * reach it through one lazily created shared instance. Polling takes two requests: GetPollingData
 * builds reads for registers 200–300 and 301–399, and CheckRecvData joins the two replies in the
 * controller's buffer. TrendDataLogging builds up per-slot max, min, sum and count on the
 * controller, and SummaryTrendData turns those into trend items under addresses 217–226 and then
 * clears them. The Excel and print routines show the same seven series in the same column order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XControls;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common;
using XProtocol.DetailView;
using Util;
using OfficeOpenXml;
using OfficeOpenXml.Style;

using System.Drawing;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields of its own. Every method works on the Controller or buffers
    /// passed in, so state between calls lives in the controller's recent_data, logging slots and
    /// data buffer, not in this shared object.
    /// </summary>
    class PT_SCCoolerBitzer1cyclesPremiumV220 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton

        /// <summary>
        /// Declared volatile so that a thread reading a non-null reference outside the lock also
        /// sees a fully constructed object. Double-checked locking needs this.
        /// </summary>
        static volatile PT_SCCoolerBitzer1cyclesPremiumV220 _instance = null;
        /// <summary>
        /// Used only to guard the one-time creation in Instance. Other methods take no lock.
        /// </summary>
        static object syncRoot = new object();

        /// <summary>
        /// Returns the same object on every call. It is created on the first call, not when the
        /// type loads.
        /// </summary>
        public static PT_SCCoolerBitzer1cyclesPremiumV220 Instance()
        {
            // After creation, this outer check lets callers return without taking the lock.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second check is needed because two threads can both pass the outer
                    // check. Without it, the thread that enters the lock second would build
                    // another object and replace the first.
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzer1cyclesPremiumV220();
                }
            }

            return _instance;
        }

        #endregion


        /// <summary>
        /// Builds a change-log line of the form "itemName &lt;changed text&gt; :
        /// &lt;rendering&gt;", where the register address picks how value is rendered. For an
        /// address not listed, or for a coded value outside the listed codes, the result is the
        /// empty string. The controller is read only for addresses 254, 393 and 399, whose wording
        /// depends on its recent_data.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strValue = string.Empty;

            // The cases fall into a few groups: plain numbers, numbers with one sentinel shown as
            // "unused", small enumerations that map codes to resource text, and codes whose
            // meaning depends on other controller data.
            switch (address)
            {
                case 248:       //실린더 언로드 센서 알람
                case 249:       //Comp Direct
                case 250:       //수동오일회수량
                case 251:       //Timer압축비 TP
                case 252:       //Indicator - Comp 1
                case 253:       //Indicator - Comp 2
                case 265:       //온도 리밋 온도
                case 274:       //주수량기기,가스인젝션기기
                case 276:       //P99 Actuator Pulse
                case 277:       //P99 Deadband
                case 278:       //P99 Kp
                case 279:       //P99 Ki
                case 280:       //P99 Kd
                case 281:       //P99# Max Delta
                case 282:       //P99# Timeout
                case 289:       //언로드 테스팅 지속시간
                case 290:       //언로드 주기
                case 291:       //전체 언로드 지속시간
                case 292:       //primary 언로드 % 10%
                case 293:       //secondary 언로드 비율 75%
                case 294:       //primary 언로드 비율 50%
                case 295:       //primary 언로드 비율 75%
                case 296:       //언로드 컷 드라이 시간
                case 297:       //언로드 밸브 딜레이
                case 298:       //FO2 MW => 47
                case 299:       //FO2 우력 => 0.8
                case 300:       //FO2 세이빙 사이즈 => 5
                case 301:       //FO2 타겟 유체 압력 상승 속도 => 1
                case 302:       //FO2 재근접 거리 => 5
                case 303:       //Liquid 온도 리밋 임계 지속 시간 => 60
                case 304:       //Liquid 온도 리밋 언로드 비율 => 50
                case 305:       //Liquid 온도 리밋 언로드 지속 시간 => 120
                case 306:       //Liquid 온도 리밋 재 근접 시간 => 5
                case 308:       //LL 제어 영역 딜레이
                case 353:       //OP/LP - HYSTERESIS
                case 354:       //OP/LP - AUTO OFF SETPOINT
                case 355:       //OP/LP - AUTO OFF DIFF
                    {
                        // For this group a stored 0 means "unused" and shows no number. Any other
                        // value, negatives included, is printed followed by itemUnit with no space
                        // between them. For example, 47 with unit "s" ends in ": 47s".
                        if (value == 0)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            strValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;

                case 310:       //HP Sensor Calibration Counter
                case 311:       //OP Sensor Calibration Counter
                    {
                        // These two counters use -50.1, not 0, as the unused marker. The test is
                        // exact double equality, so only a value that equals the same double
                        // literal matches. Any other value, 0 included, is printed as a number.
                        if (value == -50.1)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            strValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;

                case 255:       //실린더 언로드 지연시간
                case 256:       //실린더 언로드 차이값
                case 257:       //유압변환 팬콘 t1
                case 258:       //최소 언로드 시간
                case 259:       //위상차 값
                case 260:       //정지 지연 시간
                case 261:       //기동 지연 시간
                case 262:       //Timer압축비 HP
                case 267:       //Timer압축비 Ratio
                case 268:       //Timer압축비 Counter
                case 284:       //유압 변환 밸브 지연시간
                case 285:       //LP 과열방지 제어
                case 286:       //OP 차압 언로드 차이값 - 기준 LP
                case 307:       //LL Deadband for LT
                case 309:       //OP Lost Flow Timer
                case 320:       //OPVFD-Start
                case 321:       //OPVFD-Stop
                case 322:       //OPVFD-Setpoint
                case 323:       //OPVFD-Setpoint Diff.
                case 324:       //OPVFD-Max.
                case 325:       //OPVFD-Min.
                case 326:       //Fwd Range
                case 327:       //Rwd Range
                case 330:       //POTT Setting
                case 331:       //POTT Diff
                case 332:       //Overflow Setting
                case 333:       //Normal OP Setting
                case 334:       //OP All Loss
                case 335:       //Load Balancing Temper
                case 336:       //Load Balancing LP
                case 337:       //Load Balancing HP
                case 338:       //고실 에너지 세이브 효율 저하운전 설정 온도
                case 339:       //고실 에너지 세이브 효율 저하운전 설정 입력측 온도
                case 340:       //고실 에너지 세이브 효율 저하운전 성능 저하값
                case 341:       //융통운전 기준온도 사이클 입력측 온도 차이
                case 342:       //융통운전 기준온도 팬콘 입력측 온도 차이
                case 343:       //융통운전 기준 체적 사이클 입력측 온도 차이
                case 344:       //융통운전 기준 압축기 구동 시간 사이클 입력측 온도차이
                case 345:       //유온더미 효율 향상운전 설정 온도
                case 346:       //유온더미 효율 향상운전 설정 입력측 온도
                case 347:       //유온더미 효율 향상운전 성능 개선값
                case 348:       //MPV 개도율 사이클 VI 설정값 밸브가 주수량 기기 사용시
                case 349:       //MPV 개도율 온도파일 VI 설정값 밸브가 주수량 기기 사용시
                case 350:       //MPV 사이클/ 온도파일 VI 성능 저하값
                case 351:       //슬라이드밸브 오프라인
                case 352:       //압축기/슬라이드밸브 정지
                case 356:       //LP SETPOINT
                case 357:       //HP SETPOINT
                case 358:       //LP STOP SETTING
                case 359:       //LC TIMER MAX
                case 382:       //DISCHARGE HIGH TEMP
                case 383:       //INTAKE LOW TEMP
                case 384:       //INTAKE HIGH TEMP
                case 385:       //MP SETPOINT
                case 386:       //MP DIFF
                case 390:       //FAN TARGET TEMP
                case 391:       //FAN PRESET RUN STEP4
                case 394:       //OA%-B
                case 395:       //OA%-C
                case 398:       //OA%-D
                    {
                        // No sentinel here: every value is printed. The number is formatted with
                        // the current culture because no format provider is passed, so 0.5 can
                        // appear as "0,5" under a culture that uses a comma decimal separator.
                        strValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 263:       //압축기 정지방법
                    {
                        // Only codes 0, 1 and 2 are mapped. Any other code leaves strValue empty,
                        // so the caller gets "" for an unexpected stored code.
                        if (value == 0)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                        }
                        else if (value == 1)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        }
                        else if (value == 2)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_pressure"));
                        }
                    }
                    break;
                case 264:       //Reset 방법
                    {
                        if (value == 0)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                        }
                        else if (value == 1)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                        }
                    }
                    break;
                case 266:       //코앤드 방식
                    {
                        if (value == 0)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                        }
                        else if (value == 1)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                        }
                    }
                    break;
                case 269:       //LP 센서 타입
                case 270:       //HP 센서 타입
                    {
                        if (value == 0)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                        }
                        else if (value == 1)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
                        }
                    }
                    break;
                case 271:       //Control Type
                    {
                        if (value == 0)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                        }
                        else if (value == 1)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                        }
                    }
                    break;
                case 272:       //Condenser Protocol
                    {
                        if (value == 0)
                        {
                            // These codes render fixed text that is not looked up through Res2Str,
                            // so they read the same in every language. Code 3 alone goes through
                            // the resource table.
                            strValue = string.Format("{0} {1} : CSH", itemName, Res2Str("changed"));
                        }
                        else if (value == 1)
                        {
                            strValue = string.Format("{0} {1} : HS65", itemName, Res2Str("changed"));
                        }
                        else if (value == 2)
                        {
                            strValue = string.Format("{0} {1} : HS74", itemName, Res2Str("changed"));
                        }
                        else if (value == 3)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hanbell"));
                        }

                    }
                    break;
                case 273:       //Control Type
                    {
                        if (value == 0)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                        }
                        else if (value == 1)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                        }

                    }
                    break;
                case 275:       //pwVfdControlActStep
                    {
                        if (value == 0)
                        {
                            strValue = string.Format("{0} {1} : 1단계", itemName, Res2Str("changed"), Res2Str("step1_2"));
                        }
                        else if (value == 1)
                        {
                            strValue = string.Format("{0} {1} : 3단계", itemName, Res2Str("changed"), Res2Str("step3_2"));
                        }
                    }
                    break;
                case 283:       //유압 변환 밸브 사용 방법
                    {
                        if (value == 0)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else if (value == 1)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        }
                        else if (value == 2)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        }
                    }
                    break;
                case 312:       //팬신호입력
                case 313:       //팬신호 2입력
                case 314:       //팬제어 입력
                case 315:       //팬제어 2입력
                case 316:       //FAN-VFD 입력
                case 317:       //FAN-VFD 2입력
                case 319:       //FAN-VFD 3입력
                case 392:       //RT ON
                    {
                        // Simple on/off pair for all eight addresses: 0 gives the unused text and
                        // 1 the used text. Other values yield "".
                        if (value == 0)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else if (value == 1)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                        }
                    }
                    break;
                case 318:       //SOL VALVE
                    {
                        // Codes 0 and 1 print the literal labels LP and MP, not resource text.
                        if (value == 0)
                        {
                            strValue = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                        }
                        else if (value == 1)
                        {
                            strValue = string.Format("{0} {1} : MP", itemName, Res2Str("changed"));
                        }
                    }
                    break;
                case 328:       //기보온 사용방법
                    {
                        if (value == 0)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else if (value == 1)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                        }
                        else if (value == 2)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                        }
                        else if (value == 3)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                        }
                    }
                    break;
                case 329:       //기보온 시간
                    {
                        if (value == 0)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                        }
                        else if (value == 1)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                        }
                        else if (value == 2)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_count"));
                        }
                        else if (value == 3)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                        }
                    }
                    break;
                case 374:       //LP CAPACITY TIMER
                case 375:       //HP CAPACITY TIMER
                    {
                        // Shared by two addresses. Code 0 maps to resource text and codes 1 and 2
                        // to literal LP and HP labels. Codes 3 and above give "".
                        if (value == 0)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                        }
                        else if (value == 1)
                        {
                            strValue = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                        }
                        else if (value == 2)
                        {
                            strValue = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                        }
                    }
                    break;
                case 396:       //FAN_MODE
                    {
                        if (value == 0)
                        {
                            strValue = string.Format("{0} {1} : OFS", itemName, Res2Str("changed"));
                        }
                        else if (value == 1)
                        {
                            strValue = string.Format("{0} {1} : MPV", itemName, Res2Str("changed"));
                        }
                    }
                    break;
                case 254:       //실린더 언로드 비율
                    {
                        // Negative values are codes here, not quantities. -2 always shows 100%. -1
                        // shows 50% when recent_data[72] equals 3 and 75% otherwise. 0 is unused,
                        // and any other value prints as a number with its unit. For example, value
                        // -1 with recent_data[72] = 5 gives ": 75%".
                        if (value == -2)
                        {
                            strValue = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                        }
                        else if (value == -1)
                        {
                            if (controller.recent_data[72] == 3)     //LT
                            {
                                strValue = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                            }
                            else
                            {
                                strValue = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                            }
                        }
                        else if (value == 0)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            strValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;
                case 393:       //RT RUN RATIO
                    {
                        // Codes 1 to 3 mean different percentages depending on recent_data[72].
                        // When it equals 3, the scale is 10/50/100%; otherwise it is 50/75/100%.
                        // So code 1 reads 10% in the first case and 50% in the second, while code
                        // 3 is 100% in both.
                        if (controller.recent_data[72] == 3)     //LT
                        {
                            if (value == 0)
                            {
                                strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                            }
                            else if (value == 1)
                            {
                                strValue = string.Format("{0} {1} : 10%", itemName, Res2Str("changed"));
                            }
                            else if (value == 2)
                            {
                                strValue = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                            }
                            else if (value == 3)
                            {
                                strValue = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                            }
                        }
                        else
                        {
                            if (value == 0)
                            {
                                strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                            }
                            else if (value == 1)
                            {
                                strValue = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                            }
                            else if (value == 2)
                            {
                                strValue = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                            }
                            else if (value == 3)
                            {
                                strValue = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                            }
                        }
                    }
                    break;
                case 397:       //OA% SETPOINT
                    {
                        // Uses -0.1 as the unused marker with exact double comparison. 0 and every
                        // other value, including other negatives, print as numbers.
                        if (value == -0.1)
                        {
                            strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            strValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;
                case 399:       //팬 가동방법
                    {
                        // recent_data[63] equal to 1 selects the temperature-based labels; any
                        // other value selects the pressure-based ones. Unlike the other
                        // enumerations, an unmatched code produces the literal "unknown" text
                        // rather than an empty string.
                        if (controller.recent_data[63] == 1)     //공냉식
                        {
                            if (value == 0)
                            {
                                strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                            }
                            else if (value == 1)
                            {
                                strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                            }
                            else if (value == 2)
                            {
                                strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                            }
                            else
                            {
                                strValue = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                            }
                        }
                        else
                        {
                            if (value == 0)
                            {
                                strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                            }
                            else if (value == 1)
                            {
                                strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                            }
                            else if (value == 2)
                            {
                                strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_press"));
                            }
                            else
                            {
                                strValue = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                            }
                        }
                    }
                    break;
            }

            // Still empty when no case or code matched. Callers can test for "" to skip logging.
            return strValue;
        }

        /// <summary>
        /// Maps every bit of four bytes of data to an alarm entry. Key = 8 × (position of the byte
        /// in the read order 94, 93, 96, 95) + bit number. So data[94] = 0x05 adds keys 0 and 2,
        /// and data[93] = 0x80 adds key 15. data must hold at least 97 bytes. Returns the number of
        /// alarms found, or -1 when items is null.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first is required because Dictionary.Add throws on an existing key. Without
            // it, a second call with any alarm still set would fail.
            items.Clear();

            ushort converterAddress = 94;
            if ((data[converterAddress] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[converterAddress] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[converterAddress] & 0x04) > 0) items.Add(2, Res2Str("lp_input_alarm"));
            if ((data[converterAddress] & 0x08) > 0) items.Add(3, Res2Str("hp_input_alarm"));
            if ((data[converterAddress] & 0x10) > 0) items.Add(4, Res2Str("int_alarm"));
            if ((data[converterAddress] & 0x20) > 0) items.Add(5, Res2Str("oil_flow_alarm"));
            if ((data[converterAddress] & 0x40) > 0) items.Add(6, Res2Str("oil_level_alarm"));
            if ((data[converterAddress] & 0x80) > 0) items.Add(7, Res2Str("oil_dp_alarm"));

            converterAddress = 93;
            if ((data[converterAddress] & 0x01) > 0) items.Add(8, Res2Str("alarm_rp"));
            if ((data[converterAddress] & 0x02) > 0) items.Add(9, Res2Str("cf1_alarm"));
            if ((data[converterAddress] & 0x04) > 0) items.Add(10, Res2Str("cf2_alarm"));
            if ((data[converterAddress] & 0x08) > 0) items.Add(11, Res2Str("cf3_alarm"));
            if ((data[converterAddress] & 0x10) > 0) items.Add(12, Res2Str("cf4_alarm"));
            if ((data[converterAddress] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable_alarm"));
            if ((data[converterAddress] & 0x40) > 0) items.Add(14, Res2Str("hp_alarm"));
            if ((data[converterAddress] & 0x80) > 0) items.Add(15, Res2Str("dp_alarm"));

            converterAddress = 96;
            if ((data[converterAddress] & 0x01) > 0) items.Add(16, Res2Str("lp_sensor_alarm"));
            if ((data[converterAddress] & 0x02) > 0) items.Add(17, Res2Str("hp_sensor_alarm"));
            if ((data[converterAddress] & 0x04) > 0) items.Add(18, Res2Str("op_sensor_alarm"));

            // For this protocol key, the meaning of bits 0x08 and 0x10 is swapped. The
            // discharge-sensor alarm still ends up under key 19 and the control-sensor alarm under
            // key 20, so consumers keyed by number see the same meanings in both branches.
            if (controller.ProtocolKey.Equals("SCDDC470SCREW1CYCLEPREMIUMV324001"))
            {
                if ((data[converterAddress] & 0x08) > 0) items.Add(20, Res2Str("control_sensor_alarm"));
                if ((data[converterAddress] & 0x10) > 0) items.Add(19, Res2Str("discharge_sensor_alarm"));
            }
            else
            {
                if ((data[converterAddress] & 0x08) > 0) items.Add(19, Res2Str("discharge_sensor_alarm"));
                if ((data[converterAddress] & 0x10) > 0) items.Add(20, Res2Str("control_sensor_alarm"));
            }

            if ((data[converterAddress] & 0x20) > 0) items.Add(21, Res2Str("oil_sensor_alarm"));
            // The same recent_data[118] flag that gates the MP trend sample in TrendDataLogging
            // picks which sensor message bit 0x40 reports. The key stays 22 either way.
            if (controller.recent_data[118] == 1)
            {
                if ((data[converterAddress] & 0x40) > 0) items.Add(22, Res2Str("check_mp_sensor"));
            }
            else
            {
                if ((data[converterAddress] & 0x40) > 0) items.Add(22, Res2Str("check_lp_outdoor_sensor"));
            }
            if ((data[converterAddress] & 0x80) > 0) items.Add(23, Res2Str("check_hp_outdoor_sensor"));

            converterAddress = 95;
            if ((data[converterAddress] & 0x01) > 0) items.Add(24, Res2Str("discharge_high_temp_alarm"));
            if ((data[converterAddress] & 0x02) > 0) items.Add(25, Res2Str("oil_fan_alarm"));
            if ((data[converterAddress] & 0x04) > 0) items.Add(26, Res2Str("alarm_low_temper"));
            if ((data[converterAddress] & 0x08) > 0) items.Add(27, Res2Str("alarm_high_temper"));
            if ((data[converterAddress] & 0x10) > 0) items.Add(28, Res2Str("mp_alarm"));
            if ((data[converterAddress] & 0x20) > 0) items.Add(29, Res2Str("water_flow_alarm"));
            if ((data[converterAddress] & 0x40) > 0) items.Add(30, Res2Str("supercooling_alarm"));
            // Key 31 carries literal text, not a resource string.
            if ((data[converterAddress] & 0x80) > 0) items.Add(31, "MPV");

            // Equals the number of set bits across the four bytes, so it ranges from 0 to 32.
            return items.Count<KeyValuePair<int, string>>();
        }

        /// <summary>
        /// Tests only bit 0 of the second byte at the buffer position CalAddress computes for
        /// register 244. Address 244 is also the one RunControl changes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int index = CalAddress.mGetConverterAddressPos(244);
            if ((data[index + 1] & 0x01) > 0) return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at register 245's buffer position
        /// is non-zero. All four zero is the only case that returns false.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int index = CalAddress.mGetConverterAddressPos(245);
            if (data[index + 0] > 0 ||
                data[index + 1] > 0 ||
                data[index + 2] > 0 ||
                data[index + 3] > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds one sample to each of seven status slots in controller.loggingDataForStatus, which
        /// must have at least seven entries. Slot n reads its validity flag from recent_data[112 +
        /// n] and its raw value from recent_data at 17, 18, 22, 23, 24, 25 and 26 respectively.
        /// Each raw value is scaled by 0.1, so raw 253 becomes 25.3.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            int index = 0;

            #region Status : 생산자온도
            if (controller.recent_data[112] == 1)   //Data Valid
            {
                value = controller.recent_data[17] * 0.1;

                // A count of 0 marks the slot as empty. The first valid sample therefore seeds
                // max, min and sum instead of being compared with figures from an earlier period.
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

                // count only covers consecutive valid samples. When the flag is anything but 1,
                // the else branch sets count back to 0. This drops what the slot had gathered: the
                // next valid sample reseeds it, and SummaryTrendData skips the slot if the count
                // is still 0.
                controller.loggingDataForStatus[index].count++;
            }
            else
                controller.loggingDataForStatus[index].count = 0;
            #endregion

            #region Status : 압축비
            // Slot numbers come only from this running increment. Adding, removing or reordering a
            // region shifts every later slot, and the order in SummaryTrendData must change to
            // match.
            index++;
            if (controller.recent_data[113] == 1)   //Data Valid
            {
                value = controller.recent_data[18] * 0.1;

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

                controller.loggingDataForStatus[index].count++;
            }
            else
                controller.loggingDataForStatus[index].count = 0;
            #endregion

            #region Status : LP
            index++;
            if (controller.recent_data[114] == 1)   //Data Valid
            {
                value = controller.recent_data[22] * 0.1;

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

                controller.loggingDataForStatus[index].count++;
            }
            else
                controller.loggingDataForStatus[index].count = 0;
            #endregion

            #region Status : HP
            index++;
            if (controller.recent_data[115] == 1)   //Data Valid
            {
                value = controller.recent_data[23] * 0.1;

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

                controller.loggingDataForStatus[index].count++;
            }
            else
                controller.loggingDataForStatus[index].count = 0;
            #endregion

            #region Status : 유압
            index++;
            if (controller.recent_data[116] == 1)   //Data Valid
            {
                value = controller.recent_data[24] * 0.1;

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

                controller.loggingDataForStatus[index].count++;
            }
            else
                controller.loggingDataForStatus[index].count = 0;
            #endregion

            #region Status : 토출온도
            index++;
            if (controller.recent_data[117] == 1)   //Data Valid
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

                controller.loggingDataForStatus[index].count++;
            }
            else
                controller.loggingDataForStatus[index].count = 0;
            #endregion

            #region Status : MP
            index++;
            // recent_data[118] also picks the sensor message for bit 0x40 in CheckWarningData, so
            // one flag drives both features.
            if (controller.recent_data[118] == 1)   //Data Valid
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

                controller.loggingDataForStatus[index].count++;
            }
            else
                controller.loggingDataForStatus[index].count = 0;
            #endregion
        }

        /// <summary>
        /// Closes a logging period. Each slot with a non-zero count becomes one trend item, under
        /// addresses 217, 218, 222, 223, 224, 225 and 226 in slot order; empty slots add nothing.
        /// For example, samples 25.3, 25.1 and 25.5 give max 25.5, min 25.1, sum 75.9, and average
        /// 75.9 / 3 = 25.3. It must follow one or more TrendDataLogging calls.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems trendItems = new TrendLogItems(controller);

            int i = 0;
            #region Status : 생산자온도
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                // Math.Round with two arguments rounds halves to even, so an exact 2.25 becomes
                // 2.2, not 2.3.
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                // The count > 0 guard above means this never divides by zero. The cast keeps the
                // division in floating point.
                avg = controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);

                // The first argument is the trend address, and its pairing with the slot index
                // must match the slot order in TrendDataLogging.
                trendItems.AddTrendItem(217, max, avg, min, 0, false);
            }
            #endregion

            #region Status : 압축비
            i++;
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);

                trendItems.AddTrendItem(218, max, avg, min, 0, false);
            }
            #endregion

            #region Status : LP
            i++;
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);

                trendItems.AddTrendItem(222, max, avg, min, 0, false);
            }
            #endregion

            #region Status : HP
            i++;
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);

                trendItems.AddTrendItem(223, max, avg, min, 0, false);
            }
            #endregion

            #region Status : 유압
            i++;
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);

                trendItems.AddTrendItem(224, max, avg, min, 0, false);
            }
            #endregion

            #region Status : 토출온도
            i++;
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);

                trendItems.AddTrendItem(225, max, avg, min, 0, false);
            }
            #endregion

            #region Status : MP
            i++;
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);

                trendItems.AddTrendItem(226, max, avg, min, 0, false);
            }
            #endregion

            // Runs after every slot is read, so the statistics just reported are dropped and the
            // next TrendDataLogging call starts a new period. The period's start time is reset to
            // now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }

        /// <summary>
        /// datum is a column index: each controller fills a block of seven columns starting there.
        /// On success datum moves 7 columns right for the next controller. If either step throws,
        /// the method returns false and datum stays unchanged because the increment comes last.
        /// Cells already written stay in the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);
                datum += 7;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Pairs each label with its trend address in the same order as GetTrendDataItems and
        /// GetTrendDataItemAddress. For example, index 0 is the temperature label with 224 and
        /// index 1 is LP with 217.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup _group = new ExcelTrendGroup(controller.Name, new[] {
                new ExcelTrenditems(Res2Str("temper"), 224),
                new ExcelTrenditems("LP", 217),
                new ExcelTrenditems("HP", 218),
                new ExcelTrenditems(Res2Str("op"), 222),
                new ExcelTrenditems(Res2Str("discharge"), 223),
                new ExcelTrenditems(Res2Str("oil"), 225),
                new ExcelTrenditems("MP", 226),
            });

            return _group;
        }

        /// <summary>
        /// EPPlus GetAddress takes row before column, so datum and rw here are columns. The block
        /// spans columns datum to datum+6. Row 4 holds the controller name, rows 5–6 hold one
        /// series label per column, and rows 7 onward hold one hourly value each.
        /// </summary>
        private void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int rw;
            string address = string.Empty;

            // Last of the seven columns. Despite its name, rw holds a column number throughout
            // this method.
            rw = datum + 6;
            // Merges row 4 across all seven columns so the controller name heads the block.
            address = ExcelCellBase.GetAddress(4, datum, 4, rw);
            ws.Cells[address].Merge = true;

            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rw = datum;

            // Each label merges rows 5 and 6 within a single column. The post-increment inside the
            // call builds the address from the current column and then moves to the next one.
            // Labels run lp, hp, oil-pressure text, mp, discharge, control text, oil. That order
            // must stay in step with the address order in ExcelPrintData_Daily.
            address = ExcelCellBase.GetAddress(5, datum, 6, rw++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));
            address = ExcelCellBase.GetAddress(5, rw, 6, rw++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));
            address = ExcelCellBase.GetAddress(5, rw, 6, rw++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "유압");
            address = ExcelCellBase.GetAddress(5, rw, 6, rw++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mp"));
            address = ExcelCellBase.GetAddress(5, rw, 6, rw++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge"));
            address = ExcelCellBase.GetAddress(5, rw, 6, rw++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "제어");
            address = ExcelCellBase.GetAddress(5, rw, 6, rw++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oil"));

            rw = datum + 6;
            // Draws a thin outline around the whole block, rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT across the seven columns. With a count of 24, that
            // is rows 4 to 30.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rw), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rw), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            rw = datum + 6;
            // Thin lines above and below row 5 across the seven columns separate the name row from
            // the label rows.
            address = ExcelCellBase.GetAddress(5, datum, 5, rw);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rw = datum;

            rw += 6;
            address = ExcelCellBase.GetAddress(6, datum, 6, rw);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            rw = datum;
            // Gives each row from 5 through the last hour row a thin right border in every column.
            // This draws vertical separators between the seven series.
            address = ExcelCellBase.GetAddress(5, rw, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rw);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            rw++;
            address = ExcelCellBase.GetAddress(5, rw, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rw);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            rw++;
            address = ExcelCellBase.GetAddress(5, rw, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rw);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            rw++;
            address = ExcelCellBase.GetAddress(5, rw, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rw);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            rw++;
            address = ExcelCellBase.GetAddress(5, rw, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rw);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            rw++;
            address = ExcelCellBase.GetAddress(5, rw, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rw);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            rw++;
            address = ExcelCellBase.GetAddress(5, rw, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rw);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            rw = Convert.ToChar(datum + 6);
            // Dotted lines go under hour rows 7 to DAILY_REPORT_TOTAL_RECORD_COUNT + 5. The loop
            // stops one short, so the final hour row, which is the outline's last row, does not
            // get a dotted line.
            for (int hour = 0; hour < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++hour)
            {
                address = ExcelCellBase.GetAddress(hour + 7, datum, hour + 7, rw);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each series' hourly averages down its own column, starting at row 7 for hour 0.
        /// Hours whose bSet is false stay blank. Each array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries, because the loop indexes that far without a
        /// length check. A null ws or log map writes nothing.
        /// </summary>
        private void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int rw;
            string address = string.Empty;

            // The first series column is datum. Each later series moves one column right.
            rw = datum;

            LogValue[] _valueList;
            // A missing key or null array leaves this column blank, but the increment that follows
            // still runs, so later series stay under their own labels.
            if (logValues.ContainsKey(217))
            {
                _valueList = null;
                if (logValues.TryGetValue(217, out _valueList))
                {
                    if (_valueList != null)
                    {
                        for (int hour = 0; hour < DAILY_REPORT_TOTAL_RECORD_COUNT; ++hour)
                        {
                            if (_valueList[hour].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(hour + 7, rw);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, _valueList[hour].avg);
                            }
                        }
                    }
                }
            }

            // This sits outside the if so the column advances even when the series is missing.
            rw++;

            if (logValues.ContainsKey(218))
            {
                _valueList = null;
                if (logValues.TryGetValue(218, out _valueList))
                {
                    if (_valueList != null)
                    {
                        for (int hour = 0; hour < DAILY_REPORT_TOTAL_RECORD_COUNT; ++hour)
                        {
                            if (_valueList[hour].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(hour + 7, rw);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, _valueList[hour].avg);
                            }
                        }
                    }
                }
            }

            rw++;

            if (logValues.ContainsKey(222))
            {
                _valueList = null;
                if (logValues.TryGetValue(222, out _valueList))
                {
                    if (_valueList != null)
                    {
                        for (int hour = 0; hour < DAILY_REPORT_TOTAL_RECORD_COUNT; ++hour)
                        {
                            if (_valueList[hour].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(hour + 7, rw);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, _valueList[hour].avg);
                            }
                        }
                    }
                }
            }

            rw++;

            // 226 comes before 223 to match the label order in ExcelBaseLayout_Daily, where mp
            // precedes discharge.
            if (logValues.ContainsKey(226))
            {
                _valueList = null;
                if (logValues.TryGetValue(226, out _valueList))
                {
                    if (_valueList != null)
                    {
                        for (int hour = 0; hour < DAILY_REPORT_TOTAL_RECORD_COUNT; ++hour)
                        {
                            if (_valueList[hour].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(hour + 7, rw);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, _valueList[hour].avg);
                            }
                        }
                    }
                }
            }

            rw++;

            if (logValues.ContainsKey(223))
            {
                _valueList = null;
                if (logValues.TryGetValue(223, out _valueList))
                {
                    if (_valueList != null)
                    {
                        for (int hour = 0; hour < DAILY_REPORT_TOTAL_RECORD_COUNT; ++hour)
                        {
                            if (_valueList[hour].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(hour + 7, rw);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, _valueList[hour].avg);
                            }
                        }
                    }
                }
            }

            rw++;

            if (logValues.ContainsKey(224))
            {
                _valueList = null;
                if (logValues.TryGetValue(224, out _valueList))
                {
                    if (_valueList != null)
                    {
                        for (int hour = 0; hour < DAILY_REPORT_TOTAL_RECORD_COUNT; ++hour)
                        {
                            if (_valueList[hour].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(hour + 7, rw);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, _valueList[hour].avg);
                            }
                        }
                    }
                }
            }

            rw++;

            if (logValues.ContainsKey(225))
            {
                _valueList = null;
                if (logValues.TryGetValue(225, out _valueList))
                {
                    if (_valueList != null)
                    {
                        for (int hour = 0; hour < DAILY_REPORT_TOTAL_RECORD_COUNT; ++hour)
                        {
                            if (_valueList[hour].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(hour + 7, rw);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, _valueList[hour].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the display labels whose list index matches GetTrendDataItemAddress, so entry n
        /// and address n describe the same series. Returns 7, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add("LP");
            items.Add("HP");
            items.Add(Res2Str("op"));
            items.Add(Res2Str("discharge"));
            items.Add(Res2Str("oil"));
            items.Add("MP");

            return items.Count<string>();
        }

        /// <summary>
        /// Maps list indexes 0–6 to trend addresses. Any other index, negatives included, returns
        /// 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xffff;

            if (index == 0)
            {
                address = 224;
            }
            else if (index == 1)
            {
                address = 217;
            }
            else if (index == 2)
            {
                address = 218;
            }
            else if (index == 3)
            {
                address = 222;
            }
            else if (index == 4)
            {
                address = 223;
            }
            else if (index == 5)
            {
                address = 225;
            }
            else if (index == 6)
            {
                address = 226;
            }

            return address;
        }

        /// <summary>
        /// Must match the indexes GetPollingData answers, 0 and 1. A larger count would yield null
        /// requests.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: unit id, function code 3, start register, register count,
        /// then two check bytes. For id 1 and index 0, the first six bytes are 01 03 00 C8 00 65.
        /// Any index other than 0 or 1 returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {

            byte[] bytes;
            byte[] sendPacket = null;

            if (index == 0)
            {
                sendPacket = new byte[8];

                sendPacket[0] = id;
                sendPacket[1] = 3;

                ushort address = 200;
                // On a little-endian host BitConverter puts the low byte first. Copying bytes[1]
                // before bytes[0] therefore sends the address high byte first: 200 becomes 00 C8.
                bytes = BitConverter.GetBytes(address);
                sendPacket[2] = bytes[1];
                sendPacket[3] = bytes[0];

                // 101 registers from 200 cover 200–300. The second request starts at 301, so the
                // two reads cover 200–399 with no gap.
                ushort size = 101;
                bytes = BitConverter.GetBytes(size);
                sendPacket[4] = bytes[1];
                sendPacket[5] = bytes[0];

                // The check value covers only the first six bytes and is stored as bytes[1] then
                // bytes[0] of the returned ushort.
                ushort value = CRC.GetCRC16(sendPacket, 6);
                bytes = BitConverter.GetBytes(value);
                sendPacket[6] = bytes[1];
                sendPacket[7] = bytes[0];

                return sendPacket;
            }
            else if (index == 1)
            {
                sendPacket = new byte[8];

                sendPacket[0] = id;
                sendPacket[1] = 3;

                ushort address = 0x12D;         //301
                bytes = BitConverter.GetBytes(address);
                sendPacket[2] = bytes[1];
                sendPacket[3] = bytes[0];

                // 99 registers from 301 end at 399.
                ushort size = 99;
                bytes = BitConverter.GetBytes(size);
                sendPacket[4] = bytes[1];
                sendPacket[5] = bytes[0];

                ushort value = CRC.GetCRC16(sendPacket, 6);
                bytes = BitConverter.GetBytes(value);
                sendPacket[6] = bytes[1];
                sendPacket[7] = bytes[0];

                return sendPacket;
            }

            return null;
        }

        /// <summary>
        /// Joins the two poll replies in the controller's buffer. DataBufferingCount of zero means
        /// the first reply is expected. 207 = 3 header bytes + 101 × 2 data bytes + 2 check bytes,
        /// and 203 = 3 + 99 × 2 + 2. Returns true only when the second reply is accepted, which is
        /// the point where the joined data is ready; accepting the first returns false.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 207)
                {
                    controller.BufferingData(packet, 0, length - 2);        //CRC 제거
                }
                else
                {
                    // A reply of the wrong size clears whatever was buffered, so the pair restarts
                    // from the first request.
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if (length == 203)
                {
                    controller.BufferingData(packet, 3, length - 3);        //3byte 제거, CRC 제거
                    return true;
                }
                else
                {
                    // A wrong second reply also clears the first part, so a half-filled buffer is
                    // never reported as complete.
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        /// <summary>
        /// 350 = seven columns of 50 units each, the width PrintLogData lays out.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 350;
        }

        /// <summary>
        /// Draws the controller name in a 30-high row at top 70, then a label row and a "measure"
        /// row, each 20 high. Value columns start at top 140 and are drawn by PrintLogDataItem.
        /// Columns sit 50 apart in the same series order as the Excel block.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWIdth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWIdth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("op"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mp"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            int originTopOffset = topOffset;
            // Every column starts at the same top. Only leftOffset moves, by 50 each time, so each
            // address lands under the label drawn at the same offset above.
            PrintLogDataItem(g, 217, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 226, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 224, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 225, logValues, leftOffset, topOffset, false, PageNo);
        }

        /// <summary>
        /// InitializeUI is called before returning, so the caller receives a view that is ready to
        /// show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv = new DV_SCCoolerBitzer1cyclesPremiumV210(controller, controller.Name);
            dv.InitializeUI();

            return dv;
        }

        /// <summary>
        /// Starts the list item with "-" placeholders, which UpdateUIForControllerItem replaces
        /// once a packet arrives.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                    Res2Str("lp"), "-", Res2Str("setting"), "-",
                    "", "", "", "",
                    2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// packet[130] selects a display mode from 0 to 2, and the flags at 228, 230, 232 and 236
        /// decide which value slots appear. Each number is a signed 16-bit value stored high byte
        /// first, scaled by 0.1. For example, bytes FF EC give -20, shown as "-2.0". A mode outside
        /// 0–2 changes no slot, and only the running, warning and connected flags are updated.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] bytes = new byte[2];
            short value;
            string strValue = string.Empty;

            // Mode 0 can show two pressure pairs in slots 1 and 2 and always hides slots 3 and 4.
            if (packet[130] == 0)
            {
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;
                
                if (packet[228] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    // Swapping into bytes[0] and bytes[1] makes the little-endian ToInt16 read
                    // packet[37] as the high byte. Raw 35 then shows as "3.5".
                    bytes[0] = packet[38];
                    bytes[1] = packet[37];
                    value = BitConverter.ToInt16(bytes, 0);
                    // Two readings are joined as "a / b" with one decimal each, and the unit
                    // appears only after the second.
                    strValue = string.Format("{0:F1} / ", value * 0.1);
                    bytes[0] = packet[118];
                    bytes[1] = packet[117];
                    value = BitConverter.ToInt16(bytes, 0);
                    strValue += string.Format("{0:F1}bar", value * 0.1);
                    item.Value1Current = strValue;
                }
                else
                {
                    item.IsShowValue1 = false;
                }

                if (packet[230] == 1)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("hp"), Res2Str("setting"));
                    bytes[0] = packet[40];
                    bytes[1] = packet[39];
                    value = BitConverter.ToInt16(bytes, 0);
                    strValue = string.Format("{0:F1} / ", value * 0.1);
                    bytes[0] = packet[138];
                    bytes[1] = packet[137];
                    value = BitConverter.ToInt16(bytes, 0);
                    strValue += string.Format("{0:F1}bar", value * 0.1);
                    item.Value2Current = strValue;
                }
                else
                {
                    item.IsShowValue2 = false;
                }
            }
            else if (packet[130] == 1)
            {
                // Mode 1 shows at most one temperature pair and hides every other slot.
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                if (packet[236] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    bytes[0] = packet[52];
                    bytes[1] = packet[51];
                    value = BitConverter.ToInt16(bytes, 0);
                    strValue = string.Format("{0:F1} / ", value * 0.1);
                    bytes[0] = packet[114];
                    bytes[1] = packet[113];
                    value = BitConverter.ToInt16(bytes, 0);
                    strValue += string.Format("{0:F1}℃", value * 0.1);
                    item.Value1Current = strValue;
                }
                else
                {
                    item.IsShowValue1 = false;
                }
            }
            else if (packet[130] == 2)
            {
                // Mode 2 can fill all four slots: temperature pair, LP pair, HP pair, and a single
                // OP reading taken from packet[47] and packet[48].
                if (packet[236] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));

                    bytes[0] = packet[52];
                    bytes[1] = packet[51];
                    value = BitConverter.ToInt16(bytes, 0);
                    item.Value1Current = string.Format("{0:F1}", value * 0.1);

                    bytes[0] = packet[114];
                    bytes[1] = packet[113];
                    value = BitConverter.ToInt16(bytes, 0);
                    item.Value1Current += " / " + string.Format("{0:F1}℃", value * 0.1);
                }
                else
                    item.IsShowValue1 = false;

                if (packet[228] == 1)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));

                    bytes[0] = packet[38];
                    bytes[1] = packet[37];
                    value = BitConverter.ToInt16(bytes, 0);
                    item.Value2Current = string.Format("{0:F1}", value * 0.1);

                    bytes[0] = packet[118];
                    bytes[1] = packet[117];
                    value = BitConverter.ToInt16(bytes, 0);
                    item.Value2Current += " / " + string.Format("{0:F1}bar", value * 0.1);
                }
                else
                    item.IsShowValue2 = false;

                if (packet[230] == 1)
                {
                    item.IsShowValue3 = true;
                    item.Value3Name = string.Format("{0}/{1}", Res2Str("hp"), Res2Str("setting"));
                    bytes[0] = packet[40];
                    bytes[1] = packet[39];
                    value = BitConverter.ToInt16(bytes, 0);
                    strValue = string.Format("{0:F1} / ", value * 0.1);
                    bytes[0] = packet[138];
                    bytes[1] = packet[137];
                    value = BitConverter.ToInt16(bytes, 0);
                    strValue += string.Format("{0:F1}bar", value * 0.1);
                    item.Value3Current = strValue;
                }
                else
                {
                    item.IsShowValue3 = false;
                }

                if (packet[232] == 1)
                {
                    item.IsShowValue4 = true;
                    item.Value4Name = "OP";
                    bytes[0] = packet[48];
                    bytes[1] = packet[47];
                    value = BitConverter.ToInt16(bytes, 0);
                    item.Value4Current = string.Format("{0:F1}bar", value * 0.1);
                }
                else
                {
                    item.IsShowValue4 = false;
                }
            }

            // Copied from the controller, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates are delegated entirely to another class's shared instance.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_SCDDC470SCREW1CYCLEPREMIUMV201001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Changes register 244 through the protocol manager. This is the same register whose bit
        /// CheckControllerIsRunning reads.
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
