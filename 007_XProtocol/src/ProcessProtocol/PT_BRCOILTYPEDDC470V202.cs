/*
 * Adapts one controller model to the application's shared protocol interface. It builds the two
 * Modbus read requests that poll registers 200–299 and 300–372, joins the two replies in the
 * controller's buffer, and decodes run, defrost and warning bits from status registers 243–246.
 * TrendDataLogging folds each sample from the controller's recent data into nine min/max/sum
 * slots, and SummaryTrendData turns those slots into one trend record and clears the buffer, so
 * the two must be called in that order for each logging period. The same nine measured registers,
 * in one fixed order, drive the trend item list, the Excel daily sheet, the printed log page and
 * the list-view row. GetControllingString turns a written setting register into a readable change
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Controls;

using XControls;

using XProtocol.FPContainer;
using XProtocol.DetailView;
using XProtocol.FPPProcess;

using Common;
using Common.ExcelDraw;
using Util;
using static Util.CalAddress;

using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Keeps no per-controller state in its own fields. Its members work on the Controller, packet
    /// or worksheet passed in, together with helpers and style fields inherited from
    /// BaseProcessProtocolData, and callers reach the one shared object through Instance().
    /// </summary>
    class PT_BRCOILTYPEDDC470V202 : BaseProcessProtocolData, IProcessProtocolData      // 증발기 팬코일형/DDC 470v 2.0.2 Version
    {
        /// <summary>
        /// Daily report rows and sizes, as the sibling versions write them: the item labels on sheet
        /// row 5 (the controller name one row above, setting/measure one below, records from row 7),
        /// label font 10 (sub-labels one smaller), label columns 15 wide; the run bit sits in the
        /// status register 243, and the printed page starts 70 from the top.
        /// </summary>
        private const int PARAM_FISRT_COL_FOR_DAILY = 5;
        private const int FONT_SIZE_BASE = 10;
        /// <summary>
        /// Used only through an int cast, as the width given to each item column.
        /// </summary>
        private enum EXCEL_DAILY_COLUMN { PARMATER = 15 }
        /// <summary>
        /// Status register for RunControl; CheckControllerIsRunning and UpdateUIForControllerItem
        /// read the same register as the literal 243, so changing this constant alone does not move
        /// those reads.
        /// </summary>
        private const ushort CONVERTER_CONTROLLER_STATUS_ADDRESS = 243;
        /// <summary>
        /// Starting y for PrintLogData, which moves down 30 for the name band and then 20 for each
        /// of the two label rows.
        /// </summary>
        private const int PRINT_TOP_MARGIN_FROM_PAPER = BASE_TOP_OFFSET;

        /// <summary>
        /// volatile so that a thread passing the unlocked null test in Instance() sees the fully
        /// constructed object written by another thread.
        /// </summary>
        private static volatile PT_BRCOILTYPEDDC470V202 _instance = null;
        /// <summary>
        /// Lock object that guards only the creation of _instance.
        /// </summary>
        private static object syncRoot = new object();
        public static PT_BRCOILTYPEDDC470V202 Instance()
        {
            // First test without the lock: once the instance exists, every later call returns it
            // without taking the lock.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Second test under the lock: two threads that both saw null in the first test
                    // cannot create two instances, because the second one to enter finds the field
                    // already set.
                    if (_instance == null)
                        _instance = new PT_BRCOILTYPEDDC470V202();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log text for a setting written to register address. itemName and itemUnit are
        /// inserted as given, and value is printed with default double formatting. Numeric settings
        /// read "&lt;itemName&gt; &lt;changed&gt; : &lt;value&gt;&lt;unit&gt;", while flag and mode
        /// registers map the value to a localized word or a fixed literal. Any address not listed
        /// below, and any mode value outside the ones tested, returns string.Empty rather than
        /// throwing.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strControllingString = string.Empty;

            switch (address)
            {
                // Plain numeric settings: the value is printed followed by the unit, so itemName
                // "A", value 3.5 and unit "℃" give "A <changed> : 3.5℃", where <changed> is the
                // localized text for the "changed" key.
                case 248:       // 0x00F8 설정 냉매온도 	0003 6A(X 10)
                case 249:       // 0x00F9 냉각모드 제어온도 	0002 100 (X 10)(2~100)
                case 250:       // 0x00FA 급속냉동 자동해제 냉각온도 
                case 257:       // 0x0101 압축기단수 ON OFF 증발기온도차 	0010 10
                case 263:       // 0x0107 냉매제상 종료온도 	0001 100
                case 264:       // 0x0108 냉매제상 강제종료시간 	0030 60
                case 265:       // 0x0109 냉매제상 시작 최저온도 	0032
                case 266:       // 0x010A 냉매제상 시작 최저온도 유지시간 
                case 269:       // 0x010D 냉매 점검운전 제어온도(+) 	0001 100 (X 10)
                case 270:       // 0x010E 냉매 점검운전 OFF온도(=) 	0030 120 (X 10)
                case 271:       // 0x010F 냉매 점검운전 ON온도(-) 	0005 50 X 10
                case 272:       // 0x0110 냉각 점검온도 
                case 274:       // 0x0112 팬 ON/OFF 온도편차 
                case 276:       // 0x0114 압축기 OFF 보호시간 
                case 277:       // 0x0115 꺼짐 후 재여열시간                
                case 286:       // 0x011E CFM 임계치 편차 	0022
                case 287:       // 0x011F CFM 최저값 	0023 0 (X 10)
                case 288:       // 0x0120 CFM 최대값 	0024 100 (X 10)
                case 292:       // 0x0124 CFM2 1단최저값 
                case 293:       // 0x0125 CFM2 1단최대값 
                case 294:       // 0x0126 CFM2 2단최저값 
                case 295:       // 0x0127 CFM2 2단최대값 
                case 300:       // 0x012C 압력 2 차압 최저값 단보호
                case 301:       // 0x012D 압력 2 차압 최저값 2 단보호
                case 316:       // 0x013C SH 제어 목표값 OS 이하 1 단 설정 냉매온도(높은단, 1.1.0V), 설정 제어온도(낮은단, 2.0.3V)
                case 317:       // 0x013D SH 제어 목표값 OS 이하2단 설정 냉매온도(높은단, 1.1.0V), 설정 ESH 목표온도(낮은단, 2.0.3V)
                case 318:       // 0x013E 냉매점검운전 EXV 제어 기준값(PID 제어) 설정 EXV 개도율(Inverter 압축기, 1.1.0V), 압축기 목표 OS(Inverter 압축기, 2.0.3V)
                case 319:       // 0x013F 냉매점검운전 EXV 제어값 1 도 상승 EXV 개도율(Inverter 압축기, 1.1.0V)
                case 320:       // 0x0140 냉매점검운전 EXV 제어값 1 도 하강 EXV 개도율(Inverter 압축기, 1.1.0V)
                case 321:       // 0x0141 냉매점검운전 EXV 제어주기 EXV 개도율(Inverter 압축기, 1.1.0V)
                case 322:       // 0x0142 냉매 점검운전 제어온도 1 단 상한온도
                case 323:       // 0x0143 냉매 점검운전 제어온도 2 단 하한온도
                case 324:       // 0x0144 냉매제상 종료운전모드
                case 325:       // 0x0145 냉매제상 종료온도 해제전 강제운전시간
                case 326:       // 0x0146 설정 과열도 SH ON ON 상한제한
                case 327:       // 0x0147 설정 과열도 SH ON ON 하한제한 
                case 328:       // 0x0148 EXV 목표 SH 보정치 100V 기종 점검운전 제어주기 1 단[2.0.0V], 압축기 가감속 제어시 Mix 제어 상수(E- START에서 SH 함께 사용시)
                case 329:       // 0x0149 EXV 목표 SH 보정치 100V 기종 점검운전 제어주기 2 단[2.0.0V], 압축기 가감속 제어시 SH 적용 비율(E- START에만 사용)
                case 330:       // 0x014A SH 보정치 감도 증가시 적용치 
                case 331:       // 0x014B SH 보정치 감도 감소시 적용치 
                case 332:       // 0x014C SH 제어 목표온도 계산시 적용범위 
                case 333:       // 0x014D EXV 제어값 보정 최대 제한치 
                case 334:       // 0x014E EXV 제어값 보정 최소 제한치
                case 335:       // 0x014F 냉매제상 종료운전모드 모드 2 시 제상 최저온도 유지시간
                case 336:       // 0x0150 냉매 점검운전 요청강제 운전시간
                case 337:       // 0x0151 EXV 점검운전 PID 제어 최소주기
                case 338:       // 0x0152 EXV 점검운전 PID 제어 제어온도 최대 제한
                case 339:       // 0x0153 EXV 점검운전 PID 제어 제어온도 최소 제한
                case 340:       // 0x0154 EXV 점검운전 PID 제어 강제 강하시간
                case 341:       // 0x0155 냉매점검 운전 SH 제어 2 단적용 가중치 (%) 
                case 342:       // 0x0156 SH 제어 OS 이하 설정온도 반영 오차범위 
                case 343:       // 0x0157 SDH 제어 설정온도 반영 오차범위 
                case 344:       // 0x0158 SH 제어 목표온도 설정시 보정계수 
                case 345:       // 0x0159 SDH 제어 설정온도 적용 보정계수 
                case 346:       // 0x015A SH 제어 목표온도 설정시 가중치 
                case 356:       // 0x0164 현재 CFM 1M 경과시 Warning 연장시간
                case 357:       // 0x0165 스텝관리제어 2 단코드 압축기 1 대 또는 Shift Reset 시간 슬라이딩에만 사용
                case 358:       // 0x0166 스텝관리제어 2 단코드 압축기 OFF 딜레이 타임 슬라이딩에만 사용
                case 359:       // 0x0167 강제흡배기 시작 온도차 (0.1K) : 사용하지 않음, Free Layout에서만 사용
                case 361:       // 0x0169 냉매 제상 온도기준 설정 (0.1K) : 사용하지 않음, DDC 470V 2.0.8 및 Free Layout에서만 사용
                case 362:       // 0x016A 냉매제상 최소유지시간 설정 (min) : 사용하지 않음, Free Layout에서만 사용
                case 363:       // 0x016B 자동 FAN SPEED 사용하지않음 (BIT 0) : 사용하지 않음, Free Layout에서만 사용
                case 364:       // 0x016C 팬 SPEED 기준압력 1 단값 (Flag 변경) (kPa) : 사용하지 않음, Free Layout에서만 사용
                case 368:       // 0x0170 ESH 운전시 설정 과열도 5K(BIT 13) : 사용하지 않음, Free Layout에서만 사용
                    strControllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these registers 0 is shown as the localized "unused" word instead of a
                // number, with no unit; any other value, including a negative one, is printed with
                // its unit.
                case 251:       // 냉매제상 시작 최저온도 사용
                case 252:       // 냉매제상 시작 최저온도 사용
                case 253:       // 냉매제상 시작 최저온도 사용
                case 254:       // 냉매제상 시작 최저온도 사용
                case 255:       // 냉매제상 시작 최저온도 사용
                case 256:       // 냉매제상 시작 최저온도 사용
                case 258:       // 압축기 ON/OFF 제어주기
                case 259:       // 압축기 ON/OFF 증발기온도차
                case 278:       // 증발기 냉매제상 시작온도
                case 305:       // 압력 4 20MA 값 1 단 출력 시작 값
                case 306:       // 압력 4 20MA 값 1 단 출력 최대 값
                case 307:       // 압력 4 20MA 값 1 단 출력 오차
                case 308:       // 압력 4 20MA 값 2 단 출력 시작 값
                case 309:       // 압력 4 20MA 값 2 단 출력 최대 값
                case 310:       // 압력 4 20MA 값 2 단 출력 오차
                case 311:       // 압력 4 20MA 값 외부 출력 1 시작 값
                case 312:       // 압력 4 20MA 값 외부 출력 1 최대 값
                case 313:       // 압력 4 20MA 값 외부 출력 1 오차
                case 314:       // 압력 4 20MA 값 외부 출력 2 시작 값
                case 315:       // 압력 4 20MA 값 외부 출력 2 최대 값
                    if (value == 0)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strControllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Here the unused marker is -90.1, not 0. The test is exact double equality, so
                // only a value equal to the literal -90.1 is replaced, and 0 is printed as an
                // ordinary number.
                case 302:       // 압력 압력 2 차압 최저값 단 보호
                case 303:       // 압력 압력 2 차압 최저값 2 단보호
                    if (value == -90.1)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strControllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // The same pattern with -1.1 as the unused marker, for 365, 366 and 369–372.
                case 365:       // 0x016D 온도편차 제한 운전시 팬 속도 1 단 속도 가감속 사용 (BIT 0) : 사용하지 않음, Free Layout에서만 사용
                case 366:       // 0x016E 온도편차 제한 운전시 팬 속도 1 단 속도 강제 운전시간 (5sec) : 사용하지 않음, Free Layout에서만 사용
                case 369:       // DDC 470v - 2.0.8 Version, 냉매 온도 Setting(x 0.1℃)
                case 370:       // DDC 470v - 2.0.8 Version, 냉매 Humunity Setting(x 0.1%), 온도 Humunity Setting(x 0.1%)
                case 371:       // DDC 470v - 2.0.8 Version, 냉매 ESH SP Setting(x 0.1K)
                case 372:       // DDC 470v - 2.0.8 Version, Humi OS SP Setting(%)
                    if (value == -1.1)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strControllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Register 367 alone uses -40.1 as its unused marker.
                case 367:       // 0x016F 팬 Boost 목표온도편차 허용치 증가 치(0.1K) : 사용하지 않음, Free Layout에서만 사용
                    if (value == -40.1)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strControllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Two-way choice: 0 selects the unit-cooler text and every other value the
                // coil-type text, so this case never returns an empty string.
                case 260:       // 코일/유닛 쿨러 타입
                    if (value == 0)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("coil_type"));
                    break;        
                // Three operating modes, 0, 1 and 2. Any other value fails all three tests and
                // leaves the result empty.
                case 261:       // 냉매 운전모드
                    if (value == 0)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal"));
                    else if (value == 1)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_2"));
                    else if (value == 2)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("general_operation_after_step"));
                    break;
                // Defrost operation selection: 0 manual, 1 auto, 2 mixing; other values give an
                // empty message.
                case 262:       // 제상운전선택
                    if (value == 0)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;
                // Defrost method: 0 is reported with the "unused" word, 1 as natural and 2 as
                // heater.
                case 273:       // 제상 방식
                    if (value == 0)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;
                // Only 0 and 1 are mapped here, so 2 or higher yields an empty message.
                case 275:       // 압축기 제상시 사이클 제한 모드
                    if (value == 0)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_cycle"));
                    break;
                // On/off flags for 280, 281, 282 and 285: 0 unused, 1 used, anything else empty.
                // Registers 280–282 are the ones TrendDataLogging and UpdateUIForControllerItem
                // test against zero to decide whether a sensor channel is shown or logged.
                case 280:       // 사용안함(0) / 사용함(1)
                case 281:
                case 282:
                case 285:
                    if (value == 0)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Output-type selector. Values 1 and 2 print fixed literal text rather than a
                // localized key, so those words do not follow the UI language.
                case 283:       // 출력선택 0:사용안함 1:AMP(4~20mA) 2:VOLTAGE(0~10V)
                case 284:
                    if (value == 0)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 2)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "VOLTAGE");
                    break;
                // 0 unused, 1 "CFM", 2 "CFM2"; the last two are literals, not resource keys.
                case 296:       // 풍량 사용군 설정
                case 297:       // 팬 SPEED CTRL 사용
                    if (value == 0)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));  // 사용안함
                    else if (value == 1)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM");              // 풍량
                    else if (value == 2)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM2");             // 풍량2
                    break;
                // Unlike the selectors above, 0 here is a real choice (4~20mA) and not "unused"; 1
                // and 2 select the two voltage ranges.
                case 298:       // 접점압력 제상기 선택_1차 1 단접점
                case 299:       // 접점압력 제상기 선택_ 2차 2단접점
                    if (value == 0)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");          // 4 -20mA
                    else if (value == 1)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~5V");            // 0 -5V
                    else if (value == 2)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~10V");           // 0 -10V
                    break;
                // EXV control method: 0 standard, 1 pump-down; other values give an empty string.
                case 360:       // EXV 제어방식(표준, 펌프다운)
                    if (value == 0)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("standard"));
                    else if (value == 1)
                        strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pump_down"));
                    break;
            }

            return strControllingString;
        }

        /// <summary>
        /// Fills items with one entry per recognized warning bit and returns how many were added,
        /// or -1 when items is null. Keys are a running number from 0 to 29 across registers 244,
        /// 245 and 246, not bit positions. For example, 244 = 0x0041 with the other two registers
        /// zero gives key 0 "PT1" and key 3 with the low-temperature text, and returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first means the fixed keys below can never collide with entries from an
            // earlier call, which would make Dictionary.Add throw.
            items.Clear();
            ushort error = mGetConverterAddrToUInt16(data, 244);
            if ((error & 0x0001) > 0) items.Add(0, "PT1");
            if ((error & 0x0002) > 0) items.Add(1, "PT2");
            if ((error & 0x0004) > 0) items.Add(2, "NTC");
            // The mask jumps from 0x0004 to 0x0040, so bits 3–5 of register 244 produce no item,
            // although CheckControllerIsWarning still counts any nonzero value as a warning.
            if ((error & 0x0040) > 0) items.Add(3, Res2Str("low_temper"));
            if ((error & 0x0080) > 0) items.Add(4, Res2Str("high_temper"));
            if ((error & 0x0100) > 0) items.Add(5, Res2Str("comp_low_step"));
            if ((error & 0x0200) > 0) items.Add(6, Res2Str("comp_high_step"));
            if ((error & 0x0400) > 0) items.Add(7, Res2Str("ops_low_step"));
            if ((error & 0x0800) > 0) items.Add(8, Res2Str("ops_high_step"));
            if ((error & 0x1000) > 0) items.Add(9, Res2Str("int_low_step"));
            if ((error & 0x2000) > 0) items.Add(10, Res2Str("int_high_step"));
            if ((error & 0x4000) > 0) items.Add(11, "FAN");
            if ((error & 0x8000) > 0) items.Add(12, "CFM");

            // Register 245 continues the key numbering at 13. Only bits 0–12 are mapped; bits
            // 13–15 add nothing.
            error = mGetConverterAddrToUInt16(data, 245);
            if ((error & 0x0001) > 0) items.Add(13, Res2Str("low_step_pressure_sensor_comm"));
            if ((error & 0x0002) > 0) items.Add(14, Res2Str("low_step_low_pressure_sensor"));
            if ((error & 0x0004) > 0) items.Add(15, Res2Str("low_step_high_pressure_sensor"));
            if ((error & 0x0008) > 0) items.Add(16, Res2Str("high_step_pressure_sensor_comm"));
            if ((error & 0x0010) > 0) items.Add(17, Res2Str("high_step_low_pressure_sensor"));
            if ((error & 0x0020) > 0) items.Add(18, Res2Str("high_step_high_pressure_sensor"));
            if ((error & 0x0040) > 0) items.Add(19, Res2Str("op_sensor_comm"));
            if ((error & 0x0080) > 0) items.Add(20, Res2Str("low_step_op_sensor"));
            if ((error & 0x0100) > 0) items.Add(21, Res2Str("high_step_op_sensor"));
            if ((error & 0x0200) > 0) items.Add(22, "CFM2");
            if ((error & 0x0400) > 0) items.Add(23, Res2Str("cascade_over_cooling"));
            if ((error & 0x0800) > 0) items.Add(24, Res2Str("low_step_op_low_limit"));
            if ((error & 0x1000) > 0) items.Add(25, Res2Str("high_step_op_low_limit"));

            // Register 246 supplies keys 26–29 from its low four bits; higher bits are not listed.
            error = mGetConverterAddrToUInt16(data, 246);
            if ((error & 0x0001) > 0) items.Add(26, Res2Str("low_step_low_press_low_limit"));
            if ((error & 0x0002) > 0) items.Add(27, Res2Str("low_step_low_press_high_limit"));
            if ((error & 0x0004) > 0) items.Add(28, Res2Str("high_step_low_press_low_limit"));
            if ((error & 0x0008) > 0) items.Add(29, Res2Str("high_step_low_press_high_limit"));

            // Number of recognized warnings, 0 when no mapped bit is set.
            return items.Count();
        }

        /// <summary>
        /// Running means bit 1 (mask 0x0002) of status register 243. RunControl passes that same
        /// bit position, 1, when it writes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            ushort state = mGetConverterAddrToUInt16(data, 243);
            if ((state & 0x0002) > 0) return true;
            return false;
        }

        /// <summary>
        /// True when any of the three warning registers is nonzero. A bit that CheckWarningData
        /// does not map therefore still marks the controller as warning, while the item list stays
        /// empty.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            ushort warningType1 = mGetConverterAddrToUInt16(data, 244);
            ushort warningType2 = mGetConverterAddrToUInt16(data, 245);
            ushort warningType3 = mGetConverterAddrToUInt16(data, 246);
            if (warningType1 > 0 || warningType2 > 0 || warningType3 > 0) return true;
            return false;
        }

        /// <summary>
        /// Adds one sample per call to nine statistics slots in controller.loggingDataForStatus,
        /// indexed 0–8 by idx. Enable flags come from controller.byte_recent_data. Readings come
        /// from controller.recent_data, where each index equals the matching trend address minus
        /// 200 (11 for 0xD3, 35 for 0xEB), and each reading is scaled by 0.1.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Register 279 is read once per bit. Bit 0 enables slots 3 and 4, bit 1 slots 5 and 6,
            // and bit 2 slots 7 and 8; each pair shares one flag, so both slots of a pair are
            // logged or reset together.
            bool ptUsed = (mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0001) > 0;
            bool ntcNUsed = (mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0002) > 0;
            bool ntc2Used = (mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0004) > 0;
            // Registers 280–282 are tested as whole values: any nonzero content enables slots 0, 1
            // and 2 respectively.
            bool tempHumiFlag = (mGetConverterAddrToUInt16(controller.byte_recent_data, 280) > 0);
            bool cascadeTempHumiFlag = (mGetConverterAddrToUInt16(controller.byte_recent_data, 281) > 0);
            bool humiOSEnable = (mGetConverterAddrToUInt16(controller.byte_recent_data, 282) > 0);

            double temp;
            ushort idx = 0;
            // Every slot block follows one rule. The first sample after a reset (count 0) seeds
            // max, min and sum; later samples widen max/min and add to sum. For example, raw 215,
            // 220 and 224 give, after three calls, max 22.4, min 21.5, sum about 65.9 and count 3.
            if (tempHumiFlag) // 냉매 온습도 센서 사용중
            {
                // Scaled by 0.1, so raw 215 becomes 21.5; recent_data index 11 lines up with
                // address 0xD3 (211) used for slot 0 in SummaryTrendData.
                temp = controller.recent_data[11] * 0.1;
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = temp;
                    controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum = temp;
                }
                else
                {
                    // Comparisons are strict, so a sample equal to the current max or min leaves
                    // it unchanged.
                    if (temp > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = temp;
                    if (temp < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum += temp;
                }
                // count also rises on the seeding sample, so after n enabled calls count is n and
                // sum holds n readings, which is what the average in SummaryTrendData divides by.
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                // Only count is reset, not max/min/sum. That is enough, because SummaryTrendData
                // skips slots with count 0, and the next enabled sample reseeds all three values.
                controller.loggingDataForStatus[idx].count = 0; // 데이터가 로깅 되지 않도록, logging process() 수행하지 않는다.
            }

            // idx is advanced between blocks instead of written as literals, so the block order
            // here must match the fixed indices in SummaryTrendData: 0 0xD3, 1 0xD4, 2 0xD5, 3
            // 0xE1, 4 0xE2, 5 0xE3, 6 0xE4, 7 0xEB, 8 0xEC.
            idx++;
            if (cascadeTempHumiFlag) // 냉매 온습도 센서 사용중
            {
                temp = controller.recent_data[12] * 0.1;
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = temp;
                    controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = temp;
                    if (temp < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum += temp;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                controller.loggingDataForStatus[idx].count = 0; // 데이터가 로깅 되지 않도록, logging process() 수행하지 않는다.
            }

            idx++;
            if (humiOSEnable) // 냉매 온습도 센서 사용중
            {
                temp = controller.recent_data[13] * 0.1;
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = temp;
                    controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = temp;
                    if (temp < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum += temp;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                controller.loggingDataForStatus[idx].count = 0; // 데이터가 로깅 되지 않도록, logging process() 수행하지 않는다.
            }

            idx++;
            // Slots 3 and 4 both depend on the PT bit (bit 0 of 279) and read indices 25 and 26.
            if (ptUsed) // PT1 센서 사용중
            {
                temp = controller.recent_data[25] * 0.1;
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = temp;
                    controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = temp;
                    if (temp < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum += temp;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                controller.loggingDataForStatus[idx].count = 0; // 데이터가 로깅 되지 않도록, logging process() 수행하지 않는다.
            }

            idx++;
            if (ptUsed) // PT1 센서 사용중
            {
                temp = controller.recent_data[26] * 0.1;
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = temp;
                    controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = temp;
                    if (temp < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum += temp;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                controller.loggingDataForStatus[idx].count = 0; // 데이터가 로깅 되지 않도록, logging process() 수행하지 않는다.
            }

            idx++;
            // Slots 5 and 6 follow bit 1 of 279 and read indices 27 and 28.
            if (ntcNUsed) // NTC_N1 센서 사용중
            {
                temp = controller.recent_data[27] * 0.1;
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = temp;
                    controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = temp;
                    if (temp < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum += temp;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                controller.loggingDataForStatus[idx].count = 0; // 데이터가 로깅 되지 않도록, logging process() 수행하지 않는다.
            }

            idx++;
            if (ntcNUsed) // NTC_N1 센서 사용중
            {
                temp = controller.recent_data[28] * 0.1;
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = temp;
                    controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = temp;
                    if (temp < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum += temp;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                controller.loggingDataForStatus[idx].count = 0; // 데이터가 로깅 되지 않도록, logging process() 수행하지 않는다.
            }

            idx++;
            // Slots 7 and 8 follow bit 2 of 279 and read indices 35 and 36.
            if (ntc2Used) // NTC_N2 센서 사용중
            {
                temp = controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = temp;
                    controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = temp;
                    if (temp < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum += temp;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                controller.loggingDataForStatus[idx].count = 0; // 데이터가 로깅 되지 않도록, logging process() 수행하지 않는다.
            }

            idx++;
            if (ntc2Used) // NTC_N2 센서 사용중
            {
                temp = controller.recent_data[36] * 0.1;
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = temp;
                    controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = temp;
                    if (temp < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = temp;
                    controller.loggingDataForStatus[idx].sum += temp;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                controller.loggingDataForStatus[idx].count = 0; // 데이터가 로깅 되지 않도록, logging process() 수행하지 않는다.
            }

            idx++;
        }
        /// <summary>
        /// Turns the slots collected by TrendDataLogging into one TrendLogItems record, then calls
        /// ClearLoggingBuffer and stamps first_data_logging_time with the current time to start the
        /// next period. Slots with count 0 are left out entirely. Max and min are rounded to one
        /// decimal, and the average is sum/count rounded the same way: a sum of 65.9 over 3 samples
        /// is 21.966…, stored as 22.0.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Reused by all nine slots; each block overwrites all three values before passing them
            // on.
            double maxValue = 0;
            double minValue = 0;
            double avrValue = 0;

            TrendLogItems item = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);
                // The cast keeps the division in floating point; count is at least 1 here because
                // of the guard above.
                avrValue = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avrValue = Math.Round(avrValue, 1);
                // Only slot 0 carries a setting: recent_data[48] (register 248, the setpoint that
                // GetControllingString also formats) scaled by 0.1, with the flag true. Every
                // other slot passes 0 and false.
                item.AddTrendItem(0xD3, maxValue, avrValue, minValue, controller.recent_data[48] * 0.1, true); // 0x00D3 냉매온도 설정 0003 6A
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxValue = controller.loggingDataForStatus[1].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[1].min;
                minValue = Math.Round(minValue, 1);
                avrValue = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avrValue = Math.Round(avrValue, 1);
                item.AddTrendItem(0xD4, maxValue, avrValue, minValue, 0, false); // 0x00D4 증발기온도
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                maxValue = controller.loggingDataForStatus[2].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[2].min;
                minValue = Math.Round(minValue, 1);
                avrValue = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avrValue = Math.Round(avrValue, 1);
                item.AddTrendItem(0xD5, maxValue, avrValue, minValue, 0, false); // 0x00D5 응축기온도
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                maxValue = controller.loggingDataForStatus[3].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[3].min;
                minValue = Math.Round(minValue, 1);
                avrValue = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avrValue = Math.Round(avrValue, 1);
                item.AddTrendItem(0xE1, maxValue, avrValue, minValue, 0, false); // 0x00E1 1 단흡입압력
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {
                maxValue = controller.loggingDataForStatus[4].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[4].min;
                minValue = Math.Round(minValue, 1);
                avrValue = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avrValue = Math.Round(avrValue, 1);
                item.AddTrendItem(0xE2, maxValue, avrValue, minValue, 0, false); // 0x00E2 1 단토출압력
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                maxValue = controller.loggingDataForStatus[5].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[5].min;
                minValue = Math.Round(minValue, 1);
                avrValue = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avrValue = Math.Round(avrValue, 1);
                item.AddTrendItem(0xE3, maxValue, avrValue, minValue, 0, false); // 0x00E3 2 단흡입압력
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                maxValue = controller.loggingDataForStatus[6].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[6].min;
                minValue = Math.Round(minValue, 1);
                avrValue = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avrValue = Math.Round(avrValue, 1);
                item.AddTrendItem(0xE4, maxValue, avrValue, minValue, 0, false); // 0x00E4 2 단토출압력
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {
                maxValue = controller.loggingDataForStatus[7].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[7].min;
                minValue = Math.Round(minValue, 1);
                avrValue = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avrValue = Math.Round(avrValue, 1);
                // Slot 7 is 0xEB and slot 8 is 0xEC, following the TrendDataLogging order. The
                // export, print and item-list methods instead place 0xEB before 0xE3.
                item.AddTrendItem(0xEB, maxValue, avrValue, minValue, 0, false); // 0x00EB 1 단 OS 온도
            }

            if (controller.loggingDataForStatus[8].count > 0)
            {
                maxValue = controller.loggingDataForStatus[8].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[8].min;
                minValue = Math.Round(minValue, 1);
                avrValue = (double)controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avrValue = Math.Round(avrValue, 1);
                item.AddTrendItem(0xEC, maxValue, avrValue, minValue, 0, false); // 0x00EC 2 단OS 온도
            }

            // Runs only after all nine slots have been read, so no slot is summarized from a
            // cleared buffer; the window start is then reset to now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return item;
        }
        /// <summary>
        /// Writes one controller's daily block starting at column datum, labels and borders first
        /// and then values. On success it advances datum by 10, the width of the block, so the next
        /// controller's block starts right after it. If either step throws, the exception is
        /// swallowed, false is returned and datum is left unchanged; cells written before the throw
        /// stay on the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Ten columns: control temperature takes datum and datum+1 (setting and measure),
                // and the other eight items take one column each.
                datum = datum + 10;
            }
            catch (Exception ignore)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the trend export columns for this model: nine groups. The first is split into
        /// setting and measure on the same address 0xD3, with true beside the setting label. Each
        /// of the rest holds one measured address. The group order, with 0xEB after 0xE2 and before
        /// 0xE3, is the same as the daily sheet, the print page and GetTrendDataItems.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string conName = controller.Name;
            ExcelTrendGroup groupItems;
            ExcelTrenditem[] items = { 
                new ExcelTrenditem(Res2Str("setting"),    0xD3, true),
                new ExcelTrenditem(Res2Str("measure"),    0xD3, false), 
            };

            ExcelTrenditems item1 = new ExcelTrenditems(Res2Str("control_temper"), items);
            // Every group is given the same width, 13.0.
            item1.horizontalWidth = 13.0;
            ExcelTrenditems item2 = new ExcelTrenditems(Res2Str("evaporator_temp"), 0xD4);
            item2.horizontalWidth = 13.0;
            ExcelTrenditems item3 = new ExcelTrenditems(Res2Str("cascade_temp"), 0xD5);
            item3.horizontalWidth = 13.0;
            ExcelTrenditems item4 = new ExcelTrenditems(Res2Str("low_step_low_pressure"), 0xE1);
            item4.horizontalWidth = 13.0;
            ExcelTrenditems item5 = new ExcelTrenditems(Res2Str("low_step_high_pressure"), 0xE2);
            item5.horizontalWidth = 13.0;
            ExcelTrenditems item6 = new ExcelTrenditems(Res2Str("low_step_op"), 0xEB);
            item6.horizontalWidth = 13.0;
            ExcelTrenditems item7 = new ExcelTrenditems(Res2Str("high_step_low_pressure"), 0xE3);
            item7.horizontalWidth = 13.0;
            ExcelTrenditems item8 = new ExcelTrenditems(Res2Str("high_step_high_pressure"), 0xE4);
            item8.horizontalWidth = 13.0;
            ExcelTrenditems item9 = new ExcelTrenditems(Res2Str("high_step_op"), 0xEC);
            item9.horizontalWidth = 13.0;

            ExcelTrenditems[] trendItems = { 
                                           item1,
                                           item2,
                                           item3,
                                           item4,
                                           item5,
                                           item6,
                                           item7,
                                           item8,
                                           item9
                                       };
            groupItems = new ExcelTrendGroup(conName, trendItems);

            return groupItems;
        }

        #region Excel Export
        /// <summary>
        /// Draws labels and borders for one controller block. EPPlus's GetAddress takes the row
        /// first, so PARAM_FISRT_COL_FOR_DAILY, its neighbours and colIdx land on sheet rows, while
        /// datum and rowIdx land on columns. Items therefore run across columns and time records
        /// run down rows. The block covers rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT and
        /// columns datum to datum + 9.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int rowIdx = 0;
            string address = string.Empty;
            // The block spans columns datum to datum + AddRowForOneLine, ten in all, matching the
            // step of 10 in ExcelPrintData.
            int AddRowForOneLine = 9;

            // "제어기 이름" 항목 작성
            rowIdx = datum + AddRowForOneLine;
            // Controller name: row 4, merged across all ten columns of the block.
            address = ExcelRangeBase.GetAddress(PARAM_FISRT_COL_FOR_DAILY - 1, datum, PARAM_FISRT_COL_FOR_DAILY - 1, rowIdx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, FONT_SIZE_BASE, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // "제어 온도" 항목 
            rowIdx = datum;
            // Control temperature label: row 5, merged over columns datum and datum+1, which row 6
            // splits into setting and measure. The ++ leaves rowIdx on datum+1, so the width line
            // below applies to that column.
            address = ExcelRangeBase.GetAddress(PARAM_FISRT_COL_FOR_DAILY, rowIdx, PARAM_FISRT_COL_FOR_DAILY, ++rowIdx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, FONT_SIZE_BASE, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));
            // Column datum+1 gets width 15 here, but the measure step further down sets it to 6.63
            // again.
            ws.Column(rowIdx).Width = (int)EXCEL_DAILY_COLUMN.PARMATER;

            // "증발기온도" 항목 
            int colIdx = PARAM_FISRT_COL_FOR_DAILY;
            // Each following item takes one column, datum+2 through datum+9, and merges rows 5 and
            // 6 because it has no setting/measure split.
            rowIdx = rowIdx + 1;
            address = ExcelRangeBase.GetAddress(colIdx, rowIdx, colIdx + 1, rowIdx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, FONT_SIZE_BASE, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("evaporator_temp"));
            ws.Column(rowIdx).Width = (int)EXCEL_DAILY_COLUMN.PARMATER;

            // "응축기온도" 항목 
            colIdx = PARAM_FISRT_COL_FOR_DAILY;
            rowIdx = rowIdx + 1;
            address = ExcelRangeBase.GetAddress(colIdx, rowIdx, colIdx + 1, rowIdx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, FONT_SIZE_BASE, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("cascade_temp"));
            ws.Column(rowIdx).Width = (int)EXCEL_DAILY_COLUMN.PARMATER;

            // "1 단흡입압력" 항목
            colIdx = PARAM_FISRT_COL_FOR_DAILY;
            rowIdx = rowIdx + 1;
            address = ExcelRangeBase.GetAddress(colIdx, rowIdx, colIdx + 1, rowIdx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, FONT_SIZE_BASE, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_low_pressure"));
            ws.Column(rowIdx).Width = (int)EXCEL_DAILY_COLUMN.PARMATER;

            // "1 단토출압력" 항목
            colIdx = PARAM_FISRT_COL_FOR_DAILY;
            rowIdx = rowIdx + 1;
            address = ExcelRangeBase.GetAddress(colIdx, rowIdx, colIdx + 1, rowIdx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, FONT_SIZE_BASE, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_high_pressure"));
            ws.Column(rowIdx).Width = (int)EXCEL_DAILY_COLUMN.PARMATER;

            // "1 단 OS 온도" 항목
            colIdx = PARAM_FISRT_COL_FOR_DAILY;
            // Low-stage OS temperature lands in column datum+6. This matches
            // ExcelPrintDataForDaily, which writes 0xEB there, so the order of these label blocks
            // and of the value writes must change together.
            rowIdx = rowIdx + 1;
            address = ExcelRangeBase.GetAddress(colIdx, rowIdx, colIdx + 1, rowIdx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, FONT_SIZE_BASE, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_step_op"));
            ws.Column(rowIdx).Width = (int)EXCEL_DAILY_COLUMN.PARMATER;

            // "2 단흡입압력" 항목
            colIdx = PARAM_FISRT_COL_FOR_DAILY;
            rowIdx = rowIdx + 1;
            address = ExcelRangeBase.GetAddress(colIdx, rowIdx, colIdx + 1, rowIdx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, FONT_SIZE_BASE, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_low_pressure"));
            ws.Column(rowIdx).Width = (int)EXCEL_DAILY_COLUMN.PARMATER;

            // "2 단토출압력" 항목
            colIdx = PARAM_FISRT_COL_FOR_DAILY;
            rowIdx = rowIdx + 1;
            address = ExcelRangeBase.GetAddress(colIdx, rowIdx, colIdx + 1, rowIdx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, FONT_SIZE_BASE, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_high_pressure"));
            ws.Column(rowIdx).Width = (int)EXCEL_DAILY_COLUMN.PARMATER;

            // "2 단 OS 온도" 항목
            colIdx = PARAM_FISRT_COL_FOR_DAILY;
            rowIdx = rowIdx + 1;
            address = ExcelRangeBase.GetAddress(colIdx, rowIdx, colIdx + 1, rowIdx);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, FONT_SIZE_BASE, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_step_op"));
            ws.Column(rowIdx).Width = (int)EXCEL_DAILY_COLUMN.PARMATER;

            // Row 6 under the control temperature label: setting in column datum and measure in
            // column datum+1, both 6.63 wide.
            rowIdx = datum;
            address = ExcelRangeBase.GetAddress(PARAM_FISRT_COL_FOR_DAILY + 1, rowIdx);

            // 설정값/현재값 항목
            SetExcelText(ws, address, FONT_SIZE_BASE - 1, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowIdx).Width = 6.63;

            rowIdx = rowIdx + 1;
            address = ExcelRangeBase.GetAddress(PARAM_FISRT_COL_FOR_DAILY + 1, rowIdx);
            SetExcelText(ws, address, FONT_SIZE_BASE - 1, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowIdx).Width = 6.63;

            // 외곽선 처리
            int bolderRange = datum + AddRowForOneLine;
            SetBorderAround(ws, ExcelRangeBase.GetAddress(PARAM_FISRT_COL_FOR_DAILY - 1, datum), ExcelRangeBase.GetAddress(PARAM_FISRT_COL_FOR_DAILY - 1, bolderRange),
                                ExcelRangeBase.GetAddress(PARAM_FISRT_COL_FOR_DAILY + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelRangeBase.GetAddress(PARAM_FISRT_COL_FOR_DAILY + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, bolderRange),
                                ExcelBorderStyle.Thin);
            // 사이에 그어지는 실선 처리(제어온도-냉매온도)
            bolderRange = datum + AddRowForOneLine;
            // Thin lines above and below label row 5 across the whole block.
            address = ExcelRangeBase.GetAddress(PARAM_FISRT_COL_FOR_DAILY, datum, PARAM_FISRT_COL_FOR_DAILY, bolderRange);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            
            // 시간 항목 사이 선(세로) 그리기
            bolderRange = datum;
            bolderRange += AddRowForOneLine;
            // Thin line under row 6, separating the setting/measure row from the record rows.
            address = ExcelRangeBase.GetAddress(PARAM_FISRT_COL_FOR_DAILY + 1, datum, PARAM_FISRT_COL_FOR_DAILY + 1, bolderRange);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            
            // Vertical edges from row 5 down to the last record row. Column datum+1 gets a dotted
            // left edge between setting and measure and a thin right edge; the steps of 2 then
            // give thin left and right edges to columns datum+3, datum+5 and datum+7.
            rowIdx = datum + 1;
            address = ExcelRangeBase.GetAddress(PARAM_FISRT_COL_FOR_DAILY, rowIdx, PARAM_FISRT_COL_FOR_DAILY + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowIdx);

            ws.Cells[address].Style.Border.Left.Style   = ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style  = ExcelBorderStyle.Thin;
            rowIdx = rowIdx + 2;
            address = ExcelRangeBase.GetAddress(PARAM_FISRT_COL_FOR_DAILY, rowIdx, PARAM_FISRT_COL_FOR_DAILY + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowIdx);
            ws.Cells[address].Style.Border.Left.Style   = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style  = ExcelBorderStyle.Thin;
            rowIdx = rowIdx + 2;
            address = ExcelRangeBase.GetAddress(PARAM_FISRT_COL_FOR_DAILY, rowIdx, PARAM_FISRT_COL_FOR_DAILY + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowIdx);
            ws.Cells[address].Style.Border.Left.Style   = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style  = ExcelBorderStyle.Thin;
            rowIdx = rowIdx + 2;
            address = ExcelRangeBase.GetAddress(PARAM_FISRT_COL_FOR_DAILY, rowIdx, PARAM_FISRT_COL_FOR_DAILY + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowIdx);
            ws.Cells[address].Style.Border.Left.Style   = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style  = ExcelBorderStyle.Thin;
            
            // Daily Report 데이터 Record 별 선 그리기
            rowIdx = datum + AddRowForOneLine;;
            // Dotted line under each record row from row 7 onward except the last, whose bottom
            // edge comes from the outer frame. That gives DAILY_REPORT_TOTAL_RECORD_COUNT - 1
            // lines, and none when the count is 1 or less.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelRangeBase.GetAddress(i + (PARAM_FISRT_COL_FOR_DAILY + 2), datum, i + (PARAM_FISRT_COL_FOR_DAILY + 2), rowIdx);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the logged values of each item into its column of the block, returning silently
        /// when the sheet or the log is null. rowIdx again holds a column and is advanced after
        /// each call. 0xD3 is written to column datum with true, the flag the export template also
        /// pairs with the setting label. The next column, labelled measure, is only stepped over
        /// here.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            int rowIdx;
            string address = string.Empty;

            rowIdx = datum;
            ExcelPrintLogValues(ws, logValues, 0xD3, rowIdx++, true);   // 설정 온도
            rowIdx++; // 현재 온도
            ExcelPrintLogValues(ws, logValues, 0xD4, rowIdx++, false); // Evaporator Temp 1
            ExcelPrintLogValues(ws, logValues, 0xD5, rowIdx++, false); // Cascade Temp 1
            ExcelPrintLogValues(ws, logValues, 0xE1, rowIdx++, false); // 1 단흡입압력
            ExcelPrintLogValues(ws, logValues, 0xE2, rowIdx++, false); // 1 단토출압력
            ExcelPrintLogValues(ws, logValues, 0xEB, rowIdx++, false); // 1 단 OS 온도
            ExcelPrintLogValues(ws, logValues, 0xE3, rowIdx++, false); // 2 단흡입압력
            ExcelPrintLogValues(ws, logValues, 0xE4, rowIdx++, false); // 2 단토출압력
            ExcelPrintLogValues(ws, logValues, 0xEC, rowIdx++, false); // 2 단 OS 온도
        }
        #endregion
        #region Trend trends Log
        /// <summary>
        /// Fills items with nine localized labels and returns 9, or -1 for a null list. Position i
        /// in this list corresponds to GetTrendDataItemAddress(i), so the two orders must change
        /// together.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("control_temper"));    // 제어 온도
            items.Add(Res2Str("evaporator_temp"));
            items.Add(Res2Str("cascade_temp"));
            items.Add(Res2Str("low_step_low_pressure"));    // 1 단흡입압력
            items.Add(Res2Str("low_step_high_pressure"));   // 1 단토출압력
            items.Add(Res2Str("low_step_op"));             // 1 단 OS 온도
            items.Add(Res2Str("high_step_low_pressure"));     // 2 단흡입압력
            items.Add(Res2Str("high_step_high_pressure"));     // 2 단토출압력
            items.Add(Res2Str("high_step_op"));             // 2 단 OS 온도
            return items.Count();
        }
        /// <summary>
        /// Maps a list position to its register address, e.g. index 5 to 0xEB. Any index outside
        /// 0–8 returns 0xFFFF instead of throwing.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xFFFF;
            if (index == 0) addr = 0xD3;
            else if (index == 1) addr = 0xD4;
            else if (index == 2) addr = 0xD5;
            else if (index == 3) addr = 0xE1;
            else if (index == 4) addr = 0xE2;
            else if (index == 5) addr = 0xEB;
            else if (index == 6) addr = 0xE3;
            else if (index == 7) addr = 0xE4;
            else if (index == 8) addr = 0xEC;
            return addr;
        }
        #endregion
        #region Device Interface Functions
        /// <summary>
        /// Number of request frames per poll cycle; GetPollingData answers only for indices 0 and
        /// 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }
        /// <summary>
        /// Builds an 8-byte Modbus RTU read-holding-registers request (function 0x03): slave id,
        /// then the start address and register count high byte first, then the CRC from
        /// CRC.GetCRC16 over the first six bytes. Index 0 asks for 100 registers from 200
        /// (200–299), index 1 for 73 from 300 (300–372); any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index == 0)
            {
                byte[] req1 = new byte[8];
                req1[0] = id;
                req1[1] = 0x03;
                ushort addr1 = 200;
                // On a little-endian machine BitConverter puts the low byte first, so index [1] is
                // the high byte: 200 = 0x00C8 is sent as 0x00, 0xC8.
                byte[] _addr = BitConverter.GetBytes(addr1);
                req1[2] = _addr[1];
                req1[3] = _addr[0];
                ushort len1 = 100;
                _addr = BitConverter.GetBytes(len1);
                req1[4] = _addr[1];
                req1[5] = _addr[0];
                // The high byte of the returned CRC goes to index 6 and its low byte to index 7,
                // the same byte order as the fields above.
                ushort crc1 = CRC.GetCRC16(req1, 6);
                _addr = BitConverter.GetBytes(crc1);
                req1[6] = _addr[1];
                req1[7] = _addr[0];
                return req1;
            }
            else if (index == 1)
            {
                byte[] req2 = new byte[8];
                req2[0] = id;
                req2[1] = 0x03;
                ushort addr2 = 300;
                byte[] _addr = BitConverter.GetBytes(addr2);
                req2[2] = _addr[1];
                req2[3] = _addr[0];
                // 73 registers from 300 reach 372, the highest address GetControllingString
                // handles.
                ushort len2 = 73;
                _addr = BitConverter.GetBytes(len2);
                req2[4] = _addr[1];
                req2[5] = _addr[0];
                ushort crc2 = CRC.GetCRC16(req2, 6);
                _addr = BitConverter.GetBytes(crc2);
                req2[6] = _addr[1];
                req2[7] = _addr[0];
                return req2;
            }

            return null;
        }

        /// <summary>
        /// Joins the two poll replies in the controller's buffer and returns true only when the
        /// second reply arrives with the expected length. With nothing buffered, a 205-byte frame
        /// (3 header bytes, 200 data bytes for 100 registers, 2 CRC bytes) goes to BufferingData
        /// with offset 0 and length - 2 (203). Once something is buffered, a 151-byte frame (3 +
        /// 146 for 73 registers + 2) goes with offset 3 and length - 3 (148). Any other length in
        /// either state clears the buffer and returns false.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)
                {
                    controller.BufferingData(packet, 0, length - 2);
                }
                else       
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 151)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }
        #endregion
        #region print logged data
        /// <summary>
        /// Total print width: 100 for the two control temperature sub-columns plus 50 for each of
        /// the other eight items.
        /// </summary>
        public int  GetPrintPageWidth()
        {
            return 500;
        }
        /// <summary>
        /// Draws one page for this controller: a name band 30 high, an item label row 20 high, a
        /// setting/measure row 20 high, then the logged values through PrintLogDataItem. The label
        /// x positions and the leftOffset steps below must stay in step: 0xD3 takes 100 and every
        /// later item 50, ending at leftOffset + 500.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int start = PRINT_TOP_MARGIN_FROM_PAPER;
            int width = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, start, width, 30, mSFAlignmentCenter);

            start += 30;

            // The control temperature label is 100 wide so it sits over both its setting and
            // measure columns.
            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset      , start, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("evaporator_temp"), g, mNormalFont, leftOffset + 100, start, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("cascade_temp"), g, mNormalFont, leftOffset + 150, start, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_low_pressure"), g, mNormalFont, leftOffset + 200, start, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_high_pressure"), g, mNormalFont, leftOffset + 250, start, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_step_op"), g, mNormalFont, leftOffset + 300, start, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_low_pressure"), g, mNormalFont, leftOffset + 350, start, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_high_pressure"), g, mNormalFont, leftOffset + 400, start, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_step_op"), g, mNormalFont, leftOffset + 450, start, 50, 20, mSFAlignmentCenter);
            start += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset      , start, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50 , start, 50, 20, mSFAlignmentCenter);
            // Every item after control temperature has only a measured value, so the rest of this
            // row repeats the measure label at 50-unit steps.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, start, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, start, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, start, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, start, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, start, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, start, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, start, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, start, 50, 20, mSFAlignmentCenter);
            start += 20;

            int logOffset = start;
            // Called with true, as the setting column is elsewhere, and followed by a step of 100
            // because this item spans the setting and measure columns drawn above.
            PrintLogDataItem(g, 0xD3, logValues, leftOffset, start, true, PageNo); // 설정 온도
            leftOffset += 100;
            PrintLogDataItem(g, 0xD4, logValues, leftOffset, start, false, PageNo); // 현재 온도 + evaporator_temp
            leftOffset += 50;
            PrintLogDataItem(g, 0xD5, logValues, leftOffset, start, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0xE1, logValues, leftOffset, start, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0xE2, logValues, leftOffset, start, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0xEB, logValues, leftOffset, start, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0xE3, logValues, leftOffset, start, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0xE4, logValues, leftOffset, start, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0xEC, logValues, leftOffset, start, false, PageNo);
            leftOffset += 50;
        }
        #endregion
        #region Detail View
        /// <summary>
        /// Builds a new model-specific detail view on every call and runs InitializeUI before
        /// returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_BRCOILTYPEDDC470V202(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }
        #endregion
        #region Item List
        /// <summary>
        /// Initial list row with three value captions: control temperature/setting, evaporator
        /// temperature and cascade temperature, each with a "-0℃" placeholder until
        /// UpdateUIForControllerItem fills it. The 3 and the three false flags are passed to
        /// ControllerItem as given.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID,
                controller.Name,
                string.Format("{0} / {1}", Res2Str("control_temper"), Res2Str("setting")), "-0℃",
                Res2Str("evaporator_temp"), "-0℃",
                Res2Str("cascade_temp"), "-0℃",
                "", "",
                3,
                false,false,false);
        }
        /// <summary>
        /// The no-reply display is left entirely to ControllerItem.InitDataForNoReply.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Refreshes a list row from a received packet. Each value is shown only when its enable
        /// register (280, 281 or 282) is nonzero; otherwise the localized unused text appears.
        /// Readings are signed 16-bit, scaled by 0.1 and shown with one decimal, so raw -185 at
        /// register 211 shows as "-18.5℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] buffer = new byte[2];
            short currentTempHumiS;
            short currentTempHumiC;

            // The enable flags are read from this packet, while TrendDataLogging reads the same
            // registers from controller.byte_recent_data.
            bool tempHumiFlag = mGetConverterAddrToUInt16(packet, 280) > 0;
            bool cascadeTempHumiFlag = mGetConverterAddrToUInt16(packet, 281) > 0;
            bool humiOSEnable = mGetConverterAddrToUInt16(packet, 282) > 0;

            if (tempHumiFlag)
            {
                currentTempHumiC = mGetConverterAddrToInt16(packet, 223);
                currentTempHumiS = mGetConverterAddrToInt16(packet, 211);
                // Register 211 goes before the slash and register 223 after it, both as tenths.
                item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃", currentTempHumiS * 0.1, currentTempHumiC * 0.1);
            }
            else
                item.Value1Current = Res2Str("unused");

            if (cascadeTempHumiFlag)
            {
                currentTempHumiS = mGetConverterAddrToInt16(packet, 212);
                item.Value2Current = string.Format("{0:F1}℃", currentTempHumiS * 0.1);
            }
            else
                item.Value2Current = Res2Str("unused");

            if (humiOSEnable)
            {
                currentTempHumiS = mGetConverterAddrToInt16(packet, 213);
                item.Value3Current = string.Format("{0:F1}℃", currentTempHumiS * 0.1);
            }
            else
                item.Value3Current = Res2Str("unused");

            // Defrost state is bit 5 (mask 0x0020) of status register 243, the register whose bit
            // 1 signals running.
            item.ShowDefrosting = true;
            item.IsDefrosting = (mGetConverterAddrToUInt16(packet, 243) & 0x0020) > 0;
            // Running and warning come from the Controller's own properties, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion
        #region Floor Plan
        /// <summary>
        /// Floor-plan updates go to the shared BaseFPPProcess handler, with no model-specific
        /// handling here.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion
        #region Control
        /// <summary>
        /// Asks XProtocolManager to set or clear bit position 1 of register 243 according to bRun,
        /// with "Run" and "Stop" as the two state words. CheckControllerIsRunning tests that same
        /// bit as mask 0x0002.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), CONVERTER_CONTROLLER_STATUS_ADDRESS, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Empty: no clock command is sent for this model.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
