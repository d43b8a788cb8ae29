/*
 * Implements the protocol for one controller model: it frames two Modbus read requests, accepts
 * their replies only in order and at the expected lengths, and turns the collected registers into
 * running and warning status, a decoded warning list, list-entry values and eight trend series.
 * The raw-buffer checks find registers through CalAddress and test single bits, while several
 * labels switch on controller.recent_data entries the controller already holds. Trend values pass
 * through TrendDataLogging, which accumulates or resets each of eight slots, and then
 * SummaryTrendData, which takes statistics for the same slots and clears the logging buffer, so a
 * summary closes the period that the logging calls filled. The Excel template, the daily sheet and
 * the printed log all lay out the same eight addresses, 217, 218 and 222 to 227, and
 * GetControllingString renders a written setting as a change message. A single instance is created
 * lazily under a lock and returned by Instance().
 */
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Util;
using XControls;
using static XControls.ControllerItem;
using XProtocol.DetailView;
using Common;
using XLanguage;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields of its own. Every method receives the Controller, raw buffer or
    /// packet it works on, so the one shared instance keeps no per-controller data between calls.
    /// </summary>
    class PT_SCCoolerBitzerHanbell1cyclesPremium_CYRENIA_TempDev_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes a thread that reads a non-null reference outside the lock also see a
        /// fully constructed object. It is set once and never reset.
        /// </summary>
        private static volatile PT_SCCoolerBitzerHanbell1cyclesPremium_CYRENIA_TempDev_V100 _instance = null;
        /// <summary>
        /// Lock object used only by Instance() to serialize the first creation.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked creation: the outer test skips the lock on every call once the instance
        /// exists.
        /// </summary>
        public static PT_SCCoolerBitzerHanbell1cyclesPremium_CYRENIA_TempDev_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Second test under the lock: another thread may have created the instance
                    // between the outer test and taking the lock, and without this test two
                    // instances could be built.
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzerHanbell1cyclesPremium_CYRENIA_TempDev_V100();
                }
            }
            return _instance;
        }

        #region IProcessProtocolData 멤버
        /// <summary>
        /// Builds the message text for a value written to one register. Most branches produce
        /// "&lt;item&gt; &lt;changed&gt; : &lt;text or value&gt;". The result is an empty string
        /// when the address is not listed, and also when a listed enumeration gets a code it has no
        /// branch for, for example 2 at address 253. Only address 399 falls back to the text
        /// "unknown".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string controllingString = string.Empty;

            // The address picks the rendering rule. The trailing comments on the cases name the
            // setting each address holds.
            switch (address)
            {
                // Numeric settings where 0 means off. A 0 shows the 'unused' text; any other value
                // prints as the number with the unit appended, so 12 with unit "s" gives "<item>
                // <changed> : 12s".
                case 248:   // Comp n Faults
                case 249:
                case 250:
                case 251:
                case 252:
                case 265:   // ManPressO/P
                case 274:   // AdjustSystemTemp
                case 276:   // Target Subcooling
                case 277:   // Supercool.X +
                case 278:   // Supercool.D -
                case 279:   // Supercool.P +
                case 280:   // Supercool.I -
                case 281:   // Supercool.D +
                case 282:   // Supercool.I +
                case 289:   // OpenOffsetPos
                case 290:   // OpenOffsetNeg
                case 291:   // HP Offset +
                case 292:   // HP Offset -
                case 293:   // LP Offset +
                case 294:   // LP Offset -
                case 295:   // Control Offset
                case 296:   // Oil Offset
                case 297:   // Disch.Offset +
                case 298:   // Disch.Offset -
                case 299:   //192 DigOut1
                case 300:   // DigOut2
                case 301:   // DigOut3
                case 302:   // DigOut4
                case 303:   // DigOut5
                case 304:   // DigOut6
                case 305:   // DigOut7
                case 306:   // HP Sensor Test
                case 308:   // 211 MinOpenArea
                case 397:   // 무부하 RPM
                case 401:   // 최대 RPM
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Two-state flags: 0 shows 'unused' and 1 shows 'used'. Any other code leaves the
                // string empty.
                case 253:   // A1compind
                case 312:   // Substrate Pressure Sensor
                case 313:   // Substrate HP Sensor
                case 314:   // Substrate OP Sensor
                case 315:   // Substrate Discharge Sensor
                case 316:   // Substrate Control Sensor
                case 317:   // Substrate Oil Sensor
                case 392:   // 디지털 PI 동조 출력
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // Negative codes select fixed capacity steps. -2 always reads 100%, and -1 reads
                // 75% when recent_data[72] is 3 and 50% otherwise. 0 is off, and any other value
                // prints as a number with the unit.
                case 254:   // System Controller: 72 MpCapacityMode
                    if (controller.recent_data[72] == 3)    // 100%, 75%, 30%
                    {
                        if (value == (-2))
                            controllingString = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                        else if (value == (-1))
                            controllingString = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        else if (value == 0)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else    // 100%, 50%, 30%
                    {
                        if (value == (-2))
                            controllingString = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                        else if (value == (-1))
                            controllingString = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        else if (value == 0)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                // Plain numeric settings. Value and unit are printed as given, and 0 prints as "0"
                // because none of these addresses treats 0 as off.
                case 255:   // LP Setting
                case 256:   // HP Setting
                case 257:   // LP Low Limit
                case 258:   // HP Low Limit
                case 259:   // LP High Limit
                case 260:   // HP High Limit
                case 261:   // LP Main Limit
                case 262:   // HP High Limit
                case 267:   // LP Out
                case 268:   // HP Out
                case 283:   // Prop1 Coefficient
                case 284:   // Prop2 Coefficient
                case 286:   // ManCapacity Shortcut
                case 307:   // HP Pressure Limit
                case 309:   // CurrentCapacity
                case 320:   // 부분부하 시간
                case 321:   // 만액부하 시간
                case 322:   // 진동방지 딜레이
                case 323:   // 위상 딜레이
                case 324:   // 진동방지P
                case 325:   // 위상P
                case 326:   // 1사이클당 탱크레벨 하강량
                case 327:   // +- 오차범위
                case 330:   // 2cyle Lock time
                case 331:   // 3cyle Lock time
                case 332:   // 4cyle Lock time
                case 333:   // Modulating Comp Type
                case 334:   // 모진동 제어 횟수
                case 335:   // 모진동 정지 시간
                case 336:   // 어큐레이터 Peak 강하량
                case 337:   // Peak Diff
                case 338:   // Peak Max RPM
                case 339:   // 정상부하 일수
                case 340:   // Current Load RPM
                case 341:   // Time-out RPM
                case 342:   // 로드-사이클 RPM
                case 343:   // Cap.honeyTime
                case 344:   // Cap.hunting
                case 345:   // Cap.MinHunting
                case 346:   // Cap.KickStart
                case 347:   // Assemble1
                case 348:   // Assemble2
                case 349:   // Assemble3
                case 350:   // Assemble4
                case 351:   // Assemble5
                case 352:   // Assemble6
                case 356:   // Assemble6_2
                case 357:   // Assemble7
                case 358:   // Assemble8
                case 359:   // Assemble9
                case 382:   // VSD_Mode_Control
                case 383:   // 370 M_vsdOnOff  406 Mitier OnOff
                case 384:   // HP FAN 갯수
                case 385:   // HP FAN자동정지
                case 386:   // HP FAN 가동 시간
                case 390:   // 아날로그 PI 제어구간
                case 391:   // 192 AnalogOutVsdTest
                case 394:   // MP OFFSET
                case 395:   // MPV 개방량
                case 398:   // 용량증가 시간
                case 402:   // Motor Fan 정주기
                case 403:   // Motor Fan 가변주기
                    controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Every enumerated setting from here on maps small integer codes to fixed text. A
                // code without a branch returns an empty string, except at 399.
                case 404:   // MP Selection Mode
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mp"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("lp"));
                    break;
                case 263:   // LPHP_SelectionMethod
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_pressure"));
                    break;
                case 264:   // LPHP_SelectionMode
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 266:   // ControlMode
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;
                case 269:   // LPSwitchType
                case 270:   // HPSwitchType
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
                    break;
                case 271:   // SystemType
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    break;
                case 272:   // Comp.Model
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CSH");
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "HS64");
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "HS74");
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hanbell"));
                    break;
                case 273:   // Comp.Type
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    break;
                // The step labels are literal text inside the format string, not resource text.
                // Code 0 reads step 1 and code 1 reads step 3.
                case 275:   // Hanbell.Step
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : 1단계", itemName, Res2Str("changed"), Res2Str("step1_2"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : 3단계", itemName, Res2Str("changed"), Res2Str("step3_2"));
                    break;
                case 285:   // OpenOffsetMode
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                case 400:   // 정풍량 온도 Limit
                    // The comparison is exact on a double. Only a value equal to -50.1 reads
                    // 'unused'; anything else, even -50.0, prints as a number with the unit.
                    if (value == -50.1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 310:   // 115 DischargeComTemper
                case 311:   // 114 CoolingWaterOutTemper
                    // Same sentinel rule for these two temperature settings, with -45.1 as the
                    // value that reads 'unused'.
                    if (value == -45.1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 318:   // MP SelectingMode
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP");
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "MP");
                    break;
                case 319:   // LHP SelectingMode
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "HP");
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));
                    break;
                case 328:   // 3 HeatGasControl
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;
                case 329:   // 49 ModeMonitoringModel
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_count"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;
                case 374:   // ECO output
                case 375:   // High Gas output
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP");
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "HP");
                    break;
                case 393:   // 디지털 PI 동조 게인
                    // As at address 254, the percent labels depend on recent_data[72]. When it is
                    // 3, codes 1, 2 and 3 read 10%, 50% and 100%; otherwise they read 50%, 75% and
                    // 100%. 0 is off in both cases.
                    if (controller.recent_data[72] == 3)    // 100%, 75%, 30%
                    {
                        if (value == 0)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            controllingString = string.Format("{0} {1} : 10%", itemName, Res2Str("changed"));
                        else if (value == 2)
                            controllingString = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        else if (value == 3)
                            controllingString = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        if (value == 0)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            controllingString = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        else if (value == 2)
                            controllingString = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        else if (value == 3)
                            controllingString = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    }
                        break;
                case 396:   // MPV Valve
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OFS");
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "MPV");
                    break;
                case 399:   // 용량증가 방법
                    // Code 1 means temperature or pressure depending on recent_data[63]. When it
                    // is 1, codes 0 to 2 read time, temperature, and time plus temperature;
                    // otherwise they read time, pressure, and time plus pressure. Any other code
                    // reads "unknown" in both branches.
                    if (controller.recent_data[63] == 1) // 시간제어방식
                    {
                        if (value == 0)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 2)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                        else
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "unknown");
                    }
                    else    // 압축기 능력제어방식
                    {
                        if (value == 0)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                        else if (value == 2)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_press"));
                        else
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "unknown");
                    }
                    break;
            }

            // Callers get an empty string, never null, for any unmatched address or code.
            return controllingString;
        }

        /// <summary>
        /// Compressor Controller 의 Warning Data 를 Check 한다.
        /// </summary>
        /// <param name="controller">Check할 Controller</param>
        /// <param name="data">Controller Raw Data Buffer</param>
        /// <param name="items">Warning Item 문자열</param>
        /// <returns>Warning 의 수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1, which differs from the 0 returned when no warning bit
            // is set.
            if (items == null)
                return -1;

            // Cleared first because the Add calls below would throw on a key left over from an
            // earlier call.
            items.Clear();

            // Byte position of register 245 in the raw buffer. Both of its bytes are tested:
            // data[uOffset] and data[uOffset + 1].
            int uOffset = CalAddress.mGetConverterAddressPos(245);    // 0xf5

            // Keys 0-7 come from bits 0-7 of data[uOffset + 1] and keys 8-15 from bits 0-7 of
            // data[uOffset]. Read as a high-byte-first word, each key therefore equals its bit
            // number; data[uOffset + 1] = 0x05, for example, adds keys 0 and 2.
            if ((data[uOffset + 1] & (1)) > 0) // 0xf8
                items.Add(0, Res2Str("air_blow_alarm"));

            if ((data[uOffset + 1] & (1 << 1)) > 0)
                items.Add(1, Res2Str("alarm_comp"));

            if ((data[uOffset + 1] & (1 << 2)) > 0)
                items.Add(2, Res2Str("lp_input_alarm"));

            if ((data[uOffset + 1] & (1 << 3)) > 0)
                items.Add(3, Res2Str("hp_input_alarm"));

            if ((data[uOffset + 1] & (1 << 4)) > 0)
                items.Add(4, Res2Str("int_alarm"));

            if ((data[uOffset + 1] & (1 << 5)) > 0)
                items.Add(5, Res2Str("oil_flow_alarm"));

            if ((data[uOffset + 1] & (1 << 6)) > 0)
                items.Add(6, Res2Str("oil_level_alarm"));

            if ((data[uOffset + 1] & (1 << 7)) > 0)
                items.Add(7, Res2Str("oil_dp_alarm"));

            // The other byte of register 245 continues the numbering at key 8.
            if ((data[uOffset] & 1) > 0)
                items.Add(8, Res2Str("alarm_rp"));

            if ((data[uOffset] & (1 << 1)) > 0)
                items.Add(9, Res2Str("cf1_alarm"));

            if ((data[uOffset] & (1 << 2)) > 0)
                items.Add(10, Res2Str("cf2_alarm"));

            if ((data[uOffset] & (1 << 3)) > 0)
                items.Add(11, Res2Str("cf3_alarm"));

            if ((data[uOffset] & (1 << 4)) > 0)
                items.Add(12, Res2Str("cf4_alarm"));

            if ((data[uOffset] & (1 << 5)) > 0)
                items.Add(13, Res2Str("lp_unstable_alarm"));

            if ((data[uOffset] & (1 << 6)) > 0)
                items.Add(14, Res2Str("hp_alarm"));

            if ((data[uOffset] & (1 << 7)) > 0)
                items.Add(15, Res2Str("dp_alarm"));

            // Register 246 is located separately and supplies keys 16-31 with the same byte and
            // bit layout.
            uOffset = CalAddress.mGetConverterAddressPos(246);

            if ((data[uOffset + 1] & 1) > 0)
                items.Add(16, Res2Str("lp_sensor_alarm"));

            if ((data[uOffset + 1] & (1 << 1)) > 0)
                items.Add(17, Res2Str("hp_sensor_alarm"));

            if ((data[uOffset + 1] & (1 << 2)) > 0)
                items.Add(18, Res2Str("op_sensor_alarm"));

            if ((data[uOffset + 1] & (1 << 3)) > 0)
                items.Add(19, Res2Str("discharge_sensor_alarm"));

            if ((data[uOffset + 1] & (1 << 4)) > 0)
                items.Add(20, Res2Str("control_sensor_alarm"));

            if ((data[uOffset + 1] & (1 << 5)) > 0)
                items.Add(21, Res2Str("oil_sensor_alarm"));

            // Key 22 is decoded from the same bit in both branches; only its text changes.
            // recent_data[118] is also the flag that enables trend slot 6 (address 226) in
            // TrendDataLogging.
            if (controller.recent_data[118] == 1)   // 70 OilLPInputRatio 1번사용, 고온유 압축기
            {
                if ((data[uOffset + 1] & (1 << 6)) > 0)
                    items.Add(22, Res2Str("check_mp_sensor"));
            }
            else
            {
                if ((data[uOffset + 1] & (1 << 6)) > 0) // 0xf9
                    items.Add(22, Res2Str("check_lp_outdoor_sensor")); // LP + LP Suction 읽는 센서
            }

            // Bit 7 of this byte yields key 23 whatever the sensor mode.
            if ((data[uOffset + 1] & (1 << 7)) > 0) // 0xf9
                items.Add(23, Res2Str("check_hp_outdoor_sensor")); // HP + HP Discharge 읽는 센서

            if ((data[uOffset] & (1)) > 0)
                items.Add(24, Res2Str("discharge_high_temp_alarm"));

            if ((data[uOffset] & (1 << 1)) > 0)
                items.Add(25, Res2Str("oil_fan_alarm"));

            if ((data[uOffset] & (1 << 2)) > 0)
                items.Add(26, Res2Str("alarm_low_temper"));

            if ((data[uOffset] & (1 << 3)) > 0)
                items.Add(27, Res2Str("alarm_high_temper"));

            // Key 28 always comes from bit 4 of data[uOffset]. recent_data[204] only decides
            // whether it reads 'mp_alarm' (when 0) or 'lp_alarm'.
            if (controller.recent_data[204] == 0)
            {
                if ((data[uOffset] & (1 << 4)) > 0)
                    items.Add(28, Res2Str("mp_alarm"));
            }
            else
            {
                if ((data[uOffset] & (1 << 4)) > 0)
                    items.Add(28, Res2Str("lp_alarm"));
            }

            if ((data[uOffset] & (1 << 5)) > 0)
                items.Add(29, Res2Str("water_flow_alarm"));

            if ((data[uOffset] & (1 << 6)) > 0)
                items.Add(30, Res2Str("supercooling_alarm"));

            // Key 31 uses a literal label rather than resource text.
            if ((data[uOffset] & (1 << 7)) > 0)
                items.Add(31, "MPV");

            // Each set bit adds exactly one key, so the count runs from 0 to 32.
            return items.Count();
        }

        /// <summary>
        /// 현재 Controller 가 동작 상태인지를 Check 한다.
        /// </summary>
        /// <param name="controller">Check할 Controller</param>
        /// <param name="data">Controller Raw Data Buffer</param>
        /// <returns>동작 상태면 True, 동작중이 아니면 False</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running state is bit 0 of data[uOffset + 1] for register 244. RunControl changes
            // mask 1 << 0 at the same address 244.
            int uOffset = CalAddress.mGetConverterAddressPos(244);    // 0xf4

            if ((data[uOffset + 1] & 1) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 현재 Controller 가 Warning 상태인지를 Check 한다.
        /// </summary>
        /// <param name="controller">Check할 Controller</param>
        /// <param name="data">Controller Raw Data Buffer</param>
        /// <returns>Warning 상태면 True, 정상 상태면 False</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // No bit is decoded here, and recent_data is not consulted. Unlike CheckWarningData,
            // only the position of register 245 is looked up.
            int uOffset = CalAddress.mGetConverterAddressPos(245);    // 0xf5

            // Any nonzero byte among the four starting at that position makes the controller count
            // as warning, so a single set bit is enough.
            if (data[uOffset] > 0 || data[uOffset + 1] > 0 || data[uOffset + 2] > 0 || data[uOffset + 3] > 0)
                return true;

            return false;
        }
        /// <summary>
        /// Feeds eight trend slots. For slot i, a flag recent_data[112 + i] equal to 1 makes
        /// AccumTrend take source index 17, 18 or 22 to 27, scaled by 0.1, into slot i; any other
        /// flag value calls InitTrend for that slot. The slot numbers must match SummaryTrendData,
        /// GetTrendDataItems and GetTrendDataItemAddress.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Example: with recent_data[112] == 1, slot 0 accumulates item 17 times 0.1. With the
            // flag at 0, the same call runs InitTrend for slot 0 instead.
            if (controller.recent_data[112] == 1) // 200 MonitoringTrendUse0
                AccumTrend(controller, 17, 0.1, 0); // 217 LPDisplayData
            else
                InitTrend(controller, 0);

            if (controller.recent_data[113] == 1) // 201 MonitoringTrendUse1
                AccumTrend(controller, 18, 0.1, 1); // 218 HPDisplayData
            else
                InitTrend(controller, 1);

            if (controller.recent_data[114] == 1) // 202 MonitoringTrendUse2
                AccumTrend(controller, 22, 0.1, 2); // 222 OPDisplayData
            else
                InitTrend(controller, 2);

            if (controller.recent_data[115] == 1) // 203
                AccumTrend(controller, 23, 0.1, 3); // 223 DischargeDisplayData
            else
                InitTrend(controller, 3);

            if (controller.recent_data[116] == 1)
                AccumTrend(controller, 24, 0.1, 4); // 224 ControlDisplayData
            else
                InitTrend(controller, 4);

            if (controller.recent_data[117] == 1)
                AccumTrend(controller, 25, 0.1, 5); // 225 OilDisplayData
            else
                InitTrend(controller, 5);

            // The flag for slot 6 is recent_data[118], the same entry CheckWarningData uses to
            // label warning key 22.
            if (controller.recent_data[118] == 1)
                AccumTrend(controller, 26, 0.1, 6); // 226 MpDisplayData
            else
                InitTrend(controller, 6);

            if (controller.recent_data[119] == 1)
                AccumTrend(controller, 27, 0.1, 7); // 227 SupercoolingData
            else
                InitTrend(controller, 7);
        }

        /// <summary>
        /// Turns the accumulated slots into one TrendLogItems for this controller, then starts a
        /// new logging period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems trendItems = new TrendLogItems(controller);

            // The slot-to-address pairs repeat TrendDataLogging's mapping: slots 0-1 go to 217-218
            // and slots 2-7 go to 222-227.
            StatTrendData(controller, trendItems, 217, 0, 1);
            StatTrendData(controller, trendItems, 218, 1, 1);
            StatTrendData(controller, trendItems, 222, 2, 1);
            StatTrendData(controller, trendItems, 223, 3, 1);
            StatTrendData(controller, trendItems, 224, 4, 1);
            StatTrendData(controller, trendItems, 225, 5, 1);
            StatTrendData(controller, trendItems, 226, 6, 1);
            StatTrendData(controller, trendItems, 227, 7, 1);

            // The buffer is cleared and the start time reset only after all eight statistics are
            // taken. Reordering these steps would summarize an emptied buffer.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }
        /// <summary>
        /// Writes one controller's block into a daily sheet and, on success, advances datum by 8,
        /// the width of the eight-column block that ExcelBaseLayout_Daily draws from datum. Any
        /// exception returns false and leaves datum unchanged, although cells already written stay
        /// in the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout is drawn before the values so that merged header cells and borders
                // exist when the data is printed.
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);
                // Moves datum by 8 so the next controller's block starts right after this one.
                datum += 8;
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Labels the eight trend addresses for export in the same order as GetTrendDataItems, with
        /// MP seventh. The daily sheet and the printed log put MP fourth.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Each entry pairs a display label with the register address its values come from.
            ExcelDraw.ExcelTrendGroup groupItems = new ExcelDraw.ExcelTrendGroup(controller.Name,
                new ExcelDraw.ExcelTrenditems(Res2Str("lp"), 217),
                new ExcelDraw.ExcelTrenditems(Res2Str("hp"), 218),
                new ExcelDraw.ExcelTrenditems(Res2Str("op"), 222),
                new ExcelDraw.ExcelTrenditems(Res2Str("discharge_temper"), 223),
                new ExcelDraw.ExcelTrenditems(Res2Str("control_temper"), 224),
                new ExcelDraw.ExcelTrenditems(Res2Str("oil_temper"), 225),
                new ExcelDraw.ExcelTrenditems(Res2Str("mp"), 226),
                new ExcelDraw.ExcelTrenditems(Res2Str("supercooling"), 227)
                );

            return groupItems;
        }

        /// <summary>
        /// EPPlus's ExcelCellBase.GetAddress takes the row before the column. datum is therefore
        /// the first column of this controller's block, and the local named row walks columns. Row
        /// 4 holds the controller name merged over columns datum to datum + 7, rows 5-6 hold one
        /// merged label per column, and data rows start at 7.
        /// </summary>
        private void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string addr = string.Empty;

            #region 왼쪽 세로 머리
            // datum + 7 is the last of the eight columns, so the name cell spans the whole block.
            row = datum + 7;
            addr = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center,
                ExcelVerticalAlignment.Center, controllerName);
            #region
            // The label order here (LP, HP, OP, MP, discharge, control, oil, supercooling) must
            // match the address order in ExcelPrintData_Daily, which writes 226 fourth. Each label
            // is merged over rows 5 and 6 of its own column.
            row = datum;
            addr = ExcelCellBase.GetAddress(5, datum, 6, row++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center,
                ExcelVerticalAlignment.Center, Res2Str("lp"));

            addr = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center,
                ExcelVerticalAlignment.Center, Res2Str("hp"));

            addr = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.Center,
                ExcelVerticalAlignment.Center, Res2Str("op"));

            addr = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.Center,
                ExcelVerticalAlignment.Center, Res2Str("mp"));

            addr = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.Center,
                ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));

            addr = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.Center,
                ExcelVerticalAlignment.Center, Res2Str("control_temper"));

            addr = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.Center,
                ExcelVerticalAlignment.Center, Res2Str("oil_temper"));

            addr = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[addr].Merge = true;
            // Oil and supercooling share excelCellColor11.
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.Center,
                ExcelVerticalAlignment.Center, Res2Str("supercooling"));
            #endregion
            #endregion

            #region Border
            row = datum + 7;
            // Medium frame from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across the
            // block's eight columns. With a count of 24 and datum 7, for example, it covers rows
            // 4-30 and columns 7-14.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Medium);
                
            row = datum + 7;
            // Header rows get medium edges across the whole block: top and bottom on row 5, bottom
            // on row 6.
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            row = datum;
            row += 7;
            addr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            row = datum;
            // Each of these eight ranges is a single column from row 5 down to the last data row,
            // given a medium right edge. The column moves by one each time, from datum to datum +
            // 7, so each item column is boxed separately.
            addr = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            row++;

            addr = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            row++;

            addr = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            row++;

            addr = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            row++;

            addr = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            row++;

            addr = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            row++;

            addr = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            row++;

            addr = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            row++;

            row = Convert.ToChar(datum + 7);
            // Thin bottom edges go on data rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // last data row, 6 + count, already has the medium frame, which is why the loop stops
            // one short.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
            #endregion
        }

        /// <summary>
        /// Writes the eight addresses with consecutive position arguments from datum to datum + 7,
        /// in the same order as the header labels.
        /// </summary>
        private void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // A null sheet or null log writes nothing, and ExcelPrintData still reports success.
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int row;
            string addr = string.Empty;

            // 226 (MP) is passed fourth, matching the fourth header label, not its slot number 6.
            row = datum;
            ExcelPrintLogValues(ws, logValues, 217, row++);
            ExcelPrintLogValues(ws, logValues, 218, row++);
            ExcelPrintLogValues(ws, logValues, 222, row++);
            ExcelPrintLogValues(ws, logValues, 226, row++);
            ExcelPrintLogValues(ws, logValues, 223, row++);
            ExcelPrintLogValues(ws, logValues, 224, row++);
            ExcelPrintLogValues(ws, logValues, 225, row++);
            ExcelPrintLogValues(ws, logValues, 227, row++);
        }
        /// <summary>
        /// Fills the list with eight labels indexed by trend slot, so label i names the value
        /// GetTrendDataItemAddress(i) returns. A null list gives -1; otherwise the count is always
        /// 8.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1 without touching anything.
            if (items == null)
                return -1;

            items.Clear();

            // Order is slot order: MP is seventh (index 6) here, unlike in the daily sheet and the
            // printed log.
            items.Add(Res2Str("lp"));
            items.Add(Res2Str("hp"));
            items.Add(Res2Str("op"));
            items.Add(Res2Str("discharge_temper"));
            items.Add(Res2Str("control_temper"));
            items.Add(Res2Str("oil_temper"));
            items.Add(Res2Str("mp"));
            items.Add(Res2Str("supercooling"));

            return items.Count();
        }
        /// <summary>
        /// Maps trend slot indexes to register addresses.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0-7, including negative ones. Indexes 0-1
            // give 217-218, and indexes 2-7 give 222-227 consecutively.
            ushort uAddress = 0xFFFF;
            if (index == 0)
                uAddress = 217;
            else if (index == 1)
                uAddress = 218;
            else if (index == 2)
                uAddress = 222;
            else if (index == 3)
                uAddress = 223;
            else if (index == 4)
                uAddress = 224;
            else if (index == 5)
                uAddress = 225;
            else if (index == 6)
                uAddress = 226;
            else if (index == 7)
                uAddress = 227;

            return uAddress;
        }
        /// <summary>
        /// Matches the two request indexes GetPollingData answers, 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds Modbus RTU read-holding-registers requests (function 0x03): slave id, function,
        /// start register, register count, then the checksum. The crc local holds the start and the
        /// count before it holds the checksum. Index 0 reads 101 registers from 200 (200-300) and
        /// index 1 reads 104 from 301 (301-404), so the pair covers 200-404 without a gap.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort crc;
            byte[] bytes = null;

            // Each request is a fixed 8-byte frame: 1 id byte, 1 function byte, 2 start bytes, 2
            // count bytes and 2 checksum bytes.
            if (index == 0)
            {
                byte[] sendBuffer = new byte[8];
                sendBuffer[0] = id;
                sendBuffer[1] = 0x03;

                // On a little-endian host, BitConverter puts the low byte in bytes[0], so taking
                // bytes[1] first sends the field high byte first: 200 = 0x00C8 becomes 0x00, 0xC8.
                crc = 200;
                bytes = BitConverter.GetBytes(crc);
                sendBuffer[2] = bytes[1];
                sendBuffer[3] = bytes[0];

                crc = 101;
                bytes = BitConverter.GetBytes(crc);
                sendBuffer[4] = bytes[1];
                sendBuffer[5] = bytes[0];

                // The checksum covers the first six bytes. Its bytes are stored in the same
                // bytes[1], bytes[0] order as the other fields, so its order on the wire follows
                // whatever CRC.GetCRC16 returns.
                crc = CRC.GetCRC16(sendBuffer, 6);
                bytes = BitConverter.GetBytes(crc);

                sendBuffer[6] = bytes[1];
                sendBuffer[7] = bytes[0];

                return sendBuffer;
            }

            // The second request continues at 301, right after the 200-300 range of the first.
            if (index == 1)
            {
                byte[] sendBuffer = new byte[8];
                sendBuffer[0] = id;
                sendBuffer[1] = 0x03;

                // 301 = 0x012D and the count 104 = 0x0068, both sent high byte first.
                crc = 301;
                bytes = BitConverter.GetBytes(crc);
                sendBuffer[2] = bytes[1];
                sendBuffer[3] = bytes[0];

                crc = 104;
                bytes = BitConverter.GetBytes(crc);
                sendBuffer[4] = bytes[1];
                sendBuffer[5] = bytes[0];

                crc = CRC.GetCRC16(sendBuffer, 6);
                bytes = BitConverter.GetBytes(crc);

                sendBuffer[6] = bytes[1];
                sendBuffer[7] = bytes[0];

                return sendBuffer;
            }

            // Any index other than 0 or 1 produces no request.
            return null;
        }

        /// <summary>
        /// Assembles the two replies into the controller's buffer. A Modbus reply is id, function,
        /// byte count, data and a 2-byte CRC, so 101 registers give 3 + 202 + 2 = 207 bytes and 104
        /// registers give 3 + 208 + 2 = 213. Only the lengths are checked.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // An empty buffer expects the first reply; a non-zero DataBufferingCount means the
            // first reply is already held.
            if (controller.DataBufferingCount == 0)
            {
                if (length == 207)
                {
                    // The first reply is kept from byte 0 without its CRC: 205 bytes, the 3-byte
                    // header followed by the data for registers 200-300.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                // Only a 213-byte reply arriving after a held first reply completes the pair.
                if (length == 213)
                {
                    // The second reply is passed from offset 3 with length - 3 = 210, skipping its
                    // id, function and byte-count header.
                    controller.BufferingData(packet, 3, length - 3);
                    return true; // Full Packet Recv
                }
                else
                {
                    // A wrong length in either state clears the buffer, so the next accepted reply
                    // must again be the 207-byte first one.
                    controller.ClearDataBuffer();
                }
            }

            // false means still waiting or restarted; true is returned only above.
            return false;
        }

        /// <summary>
        /// 400 is eight printed columns of 50 each in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 400;
        }

        /// <summary>
        /// Draws a name bar 30 high at top 70, then a 40-high header row of eight 50-wide labels,
        /// then the eight value columns from top 140. Header and value columns use the same order,
        /// with 226 (MP) fourth.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int nTop = 70;

            // Width comes from GetPrintPageWidth, so the name bar spans all eight columns.
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, nTop, width, 30, mSFAlignmentCenter);
            nTop += 30;

            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset + 0, nTop, 50, 40, mSFAlignmentCenter); 
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 50, nTop, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("op"), g, mNormalFont, leftOffset + 100, nTop, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mp"), g, mNormalFont, leftOffset + 150, nTop, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge"), g, mNormalFont, leftOffset + 200, nTop, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control"), g, mNormalFont, leftOffset + 250, nTop, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil"), g, mNormalFont, leftOffset + 300, nTop, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("supercooling"), g, mNormalFont, leftOffset + 350, nTop, 50, 40, mSFAlignmentCenter);
            nTop += 40;

            int nTextTop = nTop;
            // leftOffset is advanced by 50 per column inside this method only. With a starting
            // leftOffset of 10, the last column (227) starts at 360.
            PrintLogDataItem(g, 217, logValues, leftOffset + 0, nTop, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 218, logValues, leftOffset, nTop, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 222, logValues, leftOffset, nTop, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 226, logValues, leftOffset, nTop, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 223, logValues, leftOffset, nTop, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 224, logValues, leftOffset, nTop, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 225, logValues, leftOffset, nTop, false, PageNo);
            leftOffset += 50;

            // The last column needs no further step because nothing follows it.
            PrintLogDataItem(g, 227, logValues, leftOffset, nTop, false, PageNo);
        }

        /// <summary>
        /// Creates the model's detail view and returns it after InitializeUI.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_SCCoolerBitzerHanbell1cyclesPremium_CYRENIA_TempDev_V100(controller);
            // InitializeUI runs before the view is returned, so callers receive a view already set
            // up for this controller.
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Starts the list entry with LP/setting and HP labels and "-" placeholders.
        /// UpdateUIForControllerItem replaces names and values once packets arrive.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID,
                controller.Name, string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting")), "-", Res2Str("hp"), "-", "", "", "", "", 2, false, false, false);
        }

        /// <summary>
        /// The no-reply state is handled entirely by the item's own InitDataForNoReply.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Chooses what the list entry shows from register 263, whose codes GetControllingString
        /// labels 0 pressure, 1 temperature, and 2 temperature and pressure. Each value is shown
        /// only when its sensor register reads above zero: 312 for LP, 313 for HP, 314 for OP and
        /// 316 for control. Readings are signed 16-bit, scaled by 0.1 and shown with one decimal.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // ControllerItem Property
            // LP/setting
            // HP
            // OP
            // DISC
            byte[] bytes = new byte[2];
            short nValue;
            // 별도의 Label이 아니므로 Value만 바뀌는 것은 no업데이트
            string strFormat = string.Empty;
            
            // A mode other than 0-2 leaves every IsShowValue flag as the previous packet set it;
            // only the status fields at the end change.
            int nDefaultSelect = CalAddress.mGetConverterAddrToInt16(packet, 263);
            if (nDefaultSelect == 0)
            {
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                // uAddress holds the sensor setting's value, not an address. Zero or negative
                // hides the slot.
                int uAddress = CalAddress.mGetConverterAddrToInt16(packet, 312);
                if (uAddress > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    // Example: raw 35 at 217 and 30 at 257 show as "3.5/3.0bar".
                    item.Value1Current = string.Format("{0:F1}/{1:F1}bar",
                        (CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1),
                        (CalAddress.mGetConverterAddrToInt16(packet, 257) * 0.1));
                }
                else
                {
                    item.IsShowValue1 = false;
                }

                uAddress = CalAddress.mGetConverterAddrToInt16(packet, 313);
                if (uAddress > 0)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = Res2Str("hp");
                    item.Value2Current = string.Format("{0:F1}bar",
                        (CalAddress.mGetConverterAddrToInt16(packet, 218) * 0.1));
                }
                else
                {
                    item.IsShowValue2 = false;
                }
            }
            else if (nDefaultSelect == 1)
            {
                // Temperature mode shows a single value: control temperature 224 against setting
                // 255, in ℃.
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                int uAddress = CalAddress.mGetConverterAddrToInt16(packet, 316);
                if (uAddress > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    item.Value1Current = string.Format("{0:F1}/{1:F1}℃",
                        (CalAddress.mGetConverterAddrToInt16(packet, 224) * 0.1),
                        (CalAddress.mGetConverterAddrToInt16(packet, 255) * 0.1));
                }
                else
                {
                    item.IsShowValue1 = false;
                }
            }
            else if (nDefaultSelect == 2)
            {
                // Combined mode can fill all four slots (temperature, LP, HP, OP), and each is
                // hidden independently when its sensor register is 0 or negative.
                int uAddress = CalAddress.mGetConverterAddrToInt16(packet, 316);
                if (uAddress > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    item.Value1Current = string.Format("{0:F1}/{1:F1}℃",
                        (CalAddress.mGetConverterAddrToInt16(packet, 224) * 0.1),
                        (CalAddress.mGetConverterAddrToInt16(packet, 255) * 0.1));
                }
                else
                    item.IsShowValue1 = false;

                // LP moves to the second slot here, whereas pressure mode puts it in the first.
                uAddress = CalAddress.mGetConverterAddrToInt16(packet, 312);
                if (uAddress > 0)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    item.Value2Current = string.Format("{0:F1}/{1:F1}bar",
                        (CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1),
                        (CalAddress.mGetConverterAddrToInt16(packet, 257) * 0.1));
                }
                else
                    item.IsShowValue2 = false;

                uAddress = CalAddress.mGetConverterAddrToInt16(packet, 313);
                if (uAddress > 0)
                {
                    item.IsShowValue3 = true;
                    item.Value3Name = Res2Str("hp");
                    item.Value3Current = string.Format("{0:F1}bar",
                        (CalAddress.mGetConverterAddrToInt16(packet, 218) * 0.1));
                }
                else
                {
                    item.IsShowValue3 = false;
                }

                // OP appears only in this mode, with a literal "OP" label.
                uAddress = CalAddress.mGetConverterAddrToInt16(packet, 314);
                if (uAddress > 0)
                {
                    item.IsShowValue4 = true;
                    item.Value4Name = "OP";
                    nValue = CalAddress.mGetConverterAddrToInt16(packet, 222);
                    item.Value4Current = string.Format("{0:F1}bar",
                        (nValue * 0.1));
                }
                else
                {
                    item.IsShowValue4 = false;
                }
            }

            // Running and warning come from the controller's own flags rather than from this
            // packet. IsConnected is set true in every mode.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
            
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // This model keeps no panel logic of its own; the shared
            // FPP_SCDDC470SCREW1CYCLEPREMIUMV201001 instance draws the panel from the same packet.
            FPP_SCDDC470SCREW1CYCLEPREMIUMV201001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Passes bRun with mask 1 << 0 at register 244, the bit CheckControllerIsRunning reads
            // back, with "Run" and "Stop" as the texts for the two states and run_handling as the
            // label.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1 << 0, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
