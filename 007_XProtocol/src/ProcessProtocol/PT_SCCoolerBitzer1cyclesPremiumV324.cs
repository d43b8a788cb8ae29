/*
 * Implements the protocol handler for one refrigeration controller model, reached through a lazily
 * created singleton. It builds two Modbus read requests that together cover registers 200 to 399,
 * and accepts the two replies in order into the controller's buffer. That buffered data is then
 * read for the running and warning flags, alarm bits, list-item values and floor-plan updates.
 * Each poll, TrendDataLogging adds samples to seven per-controller accumulators, and
 * SummaryTrendData turns them into max, average and min and then clears them. Logged series are
 * written to daily Excel blocks and printed pages in one fixed column order, and setting changes
 * are turned into readable log text.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields, so every method works only on the controller, packet and
    /// collections passed in, plus helpers, fonts and colours it inherits or uses without declaring
    /// them.
    /// </summary>
    class PT_SCCoolerBitzer1cyclesPremiumV324 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that, under double-checked locking, a thread that sees a non-null
        /// reference also sees a fully constructed object.
        /// </summary>
        private static volatile PT_SCCoolerBitzer1cyclesPremiumV324 _instance = null;
        /// <summary>
        /// Lock object that serialises the first creation of the singleton.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Returns the single shared handler and creates it on first use; later calls skip the lock
        /// once the field is set.
        /// </summary>
        public static PT_SCCoolerBitzer1cyclesPremiumV324 Instance()
        {
            // This first check keeps the common path (instance already built) from taking the lock
            // on every call.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because two threads can both pass the outer
                    // check; without this each would build its own instance.
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzer1cyclesPremiumV324();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Turns a written register value into log text of the form "name changed : text", with the
        /// text chosen by address and value. An address not listed in the switch, or a value no
        /// branch matches, returns an empty string. Some branches also read controller.recent_data
        /// to pick wording, so the controller must already hold polled data.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string controllingString = string.Empty;

            switch (address)
            {
                // In this group 0 is shown as the "unused" resource text, and any other value is
                // printed with its unit; for example, value 30 with unit "min" gives "name changed
                // : 30min".
                case 248: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 249: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 250: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 251: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 252: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 253: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 265: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 274: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 276: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 277: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 278: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 279: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 280: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 281: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 282: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 289: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 290: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 291: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 292: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 293: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 294: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 295: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 296: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 297: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 298: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 299: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 300: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 301: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 302: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 303: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 304: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 305: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 306: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 308: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 353: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 354: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                case 355: //사용자 비상정지(SV`) ~ 카스캐이트 순환 타이머(0=Unuse)
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these two addresses, -50.1 rather than 0 marks "unused". The comparison is
                // exact, so only a value that is the same double as the literal counts as the
                // marker.
                case 310: //Defrost1 온도값 ~ Defrost2 온도값
                case 311:  //Defrost1 온도값 ~ Defrost2 온도값
                    if (value == -50.1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Plain numeric settings: the value and unit are always printed, so 0 appears as
                // "0" plus the unit, not as "unused".
                case 255: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 256: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 257: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 258: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 259: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 260: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 261: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 262: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 267: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 268: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 284: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 285: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 286: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 307: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 309: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 320: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 321: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 322: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 323: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 324: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 325: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 326: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 327: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 330: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 331: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 332: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 333: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 334: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 335: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 336: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 337: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 338: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 339: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 340: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 341: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 342: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 343: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 344: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 345: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 346: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 347: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 348: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 349: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 350: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 351: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 352: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 356: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 357: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 358: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 359: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 382: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 383: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 384: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 385: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 386: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 390: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 391: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 394: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 395: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                case 398: //밴드/OFFSET ~ 팬2단때 마이너스 차압 보정값
                    controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Enumerated setting with codes 0 to 2 mapped to resource texts; any other code
                // leaves the result empty.
                case 263: //난방사용
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_pressure"));
                    break;
                case 264: //리모콘,원격사용
                    // Codes 0 and 1 only; other values give an empty string.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 266://물공랭 팬 제어
                    // Codes 0 and 1 select between the sequential and runtime resource texts.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;
                case 269://HP센서 After Value ~ LP센서 After Value
                case 270://HP센서 After Value ~ LP센서 After Value
                    // Both addresses share one pair of texts for codes 0 and 1.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
                    break;
                case 271://냉각기 사용, 냉동기 사용 설정
                    // Code 0 and code 1 each map to a different equipment resource text.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    break;
                // Codes 0 to 2 print fixed literal names that are not looked up as resources,
                // while code 3 uses a resource text.
                case 272:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : CSH", itemName, Res2Str("changed"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : HS65", itemName, Res2Str("changed"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : HS74", itemName, Res2Str("changed"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hanbell"));
                    break;
                case 273: //복구방식
                    // Two-way choice; values other than 0 and 1 produce no text.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    break;
                case 275: //대기모드
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : 1단계", itemName, Res2Str("changed"), Res2Str("step1_2"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : 3단계", itemName, Res2Str("changed"), Res2Str("step3_2"));
                    break;
                case 283: //Pcm func
                    // Three codes: 0 is "unused", 1 is time-based and 2 is temperature-based.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                // On/off style settings: 0 is "unused" and 1 is "used".
                case 312: //온도기준(0=Sensor,1=Switch) ~ 회수:Back Pump로 변경
                case 313: //온도기준(0=Sensor,1=Switch) ~ 회수:Back Pump로 변경
                case 314: //온도기준(0=Sensor,1=Switch) ~ 회수:Back Pump로 변경
                case 315: //온도기준(0=Sensor,1=Switch) ~ 회수:Back Pump로 변경
                case 316: //온도기준(0=Sensor,1=Switch) ~ 회수:Back Pump로 변경
                case 317: //온도기준(0=Sensor,1=Switch) ~ 회수:Back Pump로 변경
                case 319: //온도기준(0=Sensor,1=Switch) ~ 회수:Back Pump로 변경
                case 392: //온도기준(0=Sensor,1=Switch) ~ 회수:Back Pump로 변경
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Codes 0 and 1 print the literals "LP" and "MP".
                case 318: //온도기준
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : MP", itemName, Res2Str("changed"));
                    break;
                case 328: //제상타입
                    // Four codes, 0 to 3, each mapped to its own resource text.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;
                case 329: //제상 종료 기준
                    // Four codes, 0 to 3; anything else leaves the string empty.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_count"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;
                // Code 0 uses a resource text, while codes 1 and 2 print the literals "LP" and
                // "HP".
                case 374: //제상증발온도
                case 375: //제상증발온도
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP");
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "HP");
                    break;
                case 396: //팬1단때 밸브 제어
                    // Codes 0 and 1 print the literals "OFS" and "MPV".
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OFS");
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "MPV");
                    break;
                // Negative codes carry special meanings here: -2 is 100%, -1 is a second fixed
                // step, and 0 is "unused". Any other value is printed as a number; for example, 5
                // with unit "%" gives "name changed : 5%".
                case 254://+보정LP ~ 팬 1단 고정 풍량,100,75,50,정지 
                    if (value == -2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "100%");
                    else if (value == -1)
                    {
                        // The label for -1 depends on another register already polled into
                        // recent_data[72]: 3 gives "50%", and any other value gives "75%".
                        if (controller.recent_data[72] == 3)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "50%");
                        else
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "75%");
                    }
                    else if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 393: //고정풍량값 팬3단 고정 풍량 ~ 팬6단 고정 풍량
                    // The same codes 1 to 3 mean different percentages depending on
                    // recent_data[72]. When it is 3 they read 10/50/100%, and otherwise
                    // 50/75/100%.
                    if (controller.recent_data[72] == 3)
                    {
                        if (value == 0)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "10%");
                        else if (value == 2)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "50%");
                        else if (value == 3)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "100%");
                    }
                    else
                    {
                        if (value == 0)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "50%");
                        else if (value == 2)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "75%");
                        else if (value == 3)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "100%");
                    }
                    break;
                case 397: //OFS 제어제한 최소값
                    // -0.1 is the "unused" marker here, compared exactly as a double; every other
                    // value is printed with its unit.
                    if (value == -0.1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 399: //PDC 제어수단(0=시간, 1=온도)
                    // recent_data[63] switches the wording of codes 1 and 2 between temperature
                    // and pressure. Unlike the other cases, an out-of-range code yields the
                    // literal "unknown" rather than an empty string.
                    if (controller.recent_data[63] == 1)
                    {
                        if (value == 0)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 2)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                        else
                            controllingString = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        if (value == 0)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                        else if (value == 2)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_press"));
                        else
                            controllingString = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    break;
            }

            // An empty result means the address is not one this model logs, or the value matched
            // no branch.
            return controllingString;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit, reading the raw bytes data[93] to data[96]
        /// by direct index, and returns how many were found. Each byte gives eight keys. For
        /// example, data[94] = 0x05 gives keys 0 and 2, air_blow_alarm and lp_input_alarm. A null
        /// dictionary returns -1 without reading data.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Cleared first because Dictionary.Add throws on a duplicate key, so entries left from
            // an earlier call would break the adds below.
            items.Clear();

            UInt16 address;

            //1:air_blow_alarm
            address = 94;
            if ((data[address] & 0x01) > 0)
                items.Add(0, Res2Str("air_blow_alarm"));
            //2:alarm_comp
            if ((data[address] & 0x02) > 0)
                items.Add(1, Res2Str("alarm_comp"));
            //3:lp_input_alarm
            if ((data[address] & 0x04) > 0)
                items.Add(2, Res2Str("lp_input_alarm"));
            //4:hp_input_alarm
            if ((data[address] & 0x08) > 0)
                items.Add(3, Res2Str("hp_input_alarm"));
            //5:int_alarm
            if ((data[address] & 0x10) > 0)
                items.Add(4, Res2Str("int_alarm"));
            //6:oil_flow_alarm
            if ((data[address] & 0x20) > 0)
                items.Add(5, Res2Str("oil_flow_alarm"));
            //7:oil_level_alarm
            if ((data[address] & 0x40) > 0)
                items.Add(6, Res2Str("oil_level_alarm"));
            //8:oil_dp_alarm
            if ((data[address] & 0x80) > 0)
                items.Add(7, Res2Str("oil_dp_alarm"));

            // Byte 93 supplies keys 8 to 15, so key order follows 94, 93, 96, 95 rather than
            // rising byte positions.
            address = 93;
            //9:alarm_rp
            if ((data[address] & 0x01) > 0)
                items.Add(8, Res2Str("alarm_rp"));
            //10:cf1_alarm
            if ((data[address] & 0x02) > 0)
                items.Add(9, Res2Str("cf1_alarm"));
            //11:cf2_alarm
            if ((data[address] & 0x04) > 0)
                items.Add(10, Res2Str("cf2_alarm"));
            //12:cf3_alarm
            if ((data[address] & 0x08) > 0)
                items.Add(11, Res2Str("cf3_alarm"));
            //13:cf4_alarm
            if ((data[address] & 0x10) > 0)
                items.Add(12, Res2Str("cf4_alarm"));
            //14:lp_unstable_alarm
            if ((data[address] & 0x20) > 0)
                items.Add(13, Res2Str("lp_unstable_alarm"));
            //15:hp_alarm
            if ((data[address] & 0x40) > 0)
                items.Add(14, Res2Str("hp_alarm"));
            //16:dp_alarm,
            if ((data[address] & 0x80) > 0)
                items.Add(15, Res2Str("dp_alarm"));

            // Within byte 96, bit 0x08 gives key 20 and bit 0x10 gives key 19. The keys follow the
            // numbered labels, not the bit order.
            address = 96;
            //17:lp_sensor_alarm
            if ((data[address] & 0x01) > 0)
                items.Add(16, Res2Str("lp_sensor_alarm"));
            //18:hp_sensor_alarm
            if ((data[address] & 0x02) > 0)
                items.Add(17, Res2Str("hp_sensor_alarm"));
            //19:op_sensor_alarm
            if ((data[address] & 0x04) > 0)
                items.Add(18, Res2Str("op_sensor_alarm"));
            //21:control_sensor_alarm
            if ((data[address] & 0x08) > 0)
                items.Add(20, Res2Str("control_sensor_alarm"));
            //20:discharge_sensor_alarm
            if ((data[address] & 0x10) > 0)
                items.Add(19, Res2Str("discharge_sensor_alarm"));
            //22:oil_sensor_alarm
            if ((data[address] & 0x20) > 0)
                items.Add(21, Res2Str("oil_sensor_alarm"));
            //23:check_mp_sensor
            if (controller.recent_data[118] == 1)
            {
                // Bit 0x40 always uses key 22, but its label depends on recent_data[118], the same
                // value that enables the MP slot in TrendDataLogging.
                if ((data[address] & 0x40) > 0)
                    items.Add(22, Res2Str("check_mp_sensor"));
            }
            else
            {
                if ((data[address] & 0x40) > 0)
                    items.Add(22, Res2Str("check_lp_outdoor_sensor"));
            }
            //24:check_hp_outdoor_sensor
            if ((data[address] & 0x80) > 0)
                items.Add(23, Res2Str("check_hp_outdoor_sensor"));

            // Byte 95 supplies keys 24 to 31. Its top bit uses the literal "MPV" instead of a
            // resource lookup.
            address = 95;
            //25:discharge_high_temp_alarm
            if ((data[address] & 0x01) > 0)
                items.Add(24, Res2Str("discharge_high_temp_alarm"));
            //26:oil_fan_alarm
            if ((data[address] & 0x02) > 0)
                items.Add(25, Res2Str("oil_fan_alarm"));
            //27:alarm_low_temper
            if ((data[address] & 0x04) > 0)
                items.Add(26, Res2Str("alarm_low_temper"));
            //28:alarm_high_temper
            if ((data[address] & 0x08) > 0)
                items.Add(27, Res2Str("alarm_high_temper"));
            //29:mp_alarm
            if ((data[address] & 0x10) > 0)
                items.Add(28, Res2Str("mp_alarm"));
            //30:water_flow_alarm
            if ((data[address] & 0x20) > 0)
                items.Add(29, Res2Str("water_flow_alarm"));
            //31:supercooling_alarm
            if ((data[address] & 0x40) > 0)
                items.Add(30, Res2Str("supercooling_alarm"));
            //32:MPV
            if ((data[address] & 0x80) > 0)
                items.Add(31, "MPV");

            // Returns the number of entries added, which is 0 when no bit is set.
            return items.Count();
        }
        /// <summary>
        /// True when bit 0 of the byte after the position that CalAddress maps for address 244 is
        /// set. RunControl writes that same address 244.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(244);
            if ((data[pos + 1] & 1) > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Reports a warning when any of the four bytes starting at the position mapped for address
        /// 245 is nonzero, so a single set bit in any of them is enough.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(245);
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Adds one sample to each of seven accumulators in controller.loggingDataForStatus, with
        /// slot order 0 to 6 fixed by the index++ sequence. Each slot is gated by a flag
        /// recent_data[112..118] equal to 1 and scales its raw reading by 0.1. A slot whose flag is
        /// off has its count reset to 0, which drops what it had gathered, so its next sample
        /// starts fresh.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = 0;
            int index = 0;

            // Slot 0 (LP) reads recent_data[17], gated by recent_data[112]; a raw 235 becomes
            // 23.5. In every slot, the recent_data index plus 200 equals the trend address that
            // SummaryTrendData reports, here 217.
            if (controller.recent_data[112] == 1)
            {
                value = controller.recent_data[17] * 0.1;
                // On the first sample, max, min and sum are seeded from the value so that min does
                // not stay at a stale or zero value.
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
                    // The sum is kept so SummaryTrendData can compute the mean as sum / count.
                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else controller.loggingDataForStatus[index].count = 0;
            // Slot positions must line up with the index order in SummaryTrendData; reordering the
            // blocks in only one method would mislabel the data.
            index++;

            // Slot 1 (HP) reads recent_data[18], gated by recent_data[113], and is reported as
            // address 218.
            if (controller.recent_data[113] == 1)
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
            else controller.loggingDataForStatus[index].count = 0;
            index++;

            // Slot 2 (OP) reads recent_data[22], gated by recent_data[114], and is reported as
            // address 222.
            if (controller.recent_data[114] == 1)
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
            else controller.loggingDataForStatus[index].count = 0;
            index++;

            // Slot 3 (control temperature) reads recent_data[23], gated by recent_data[115], and
            // is reported as address 223.
            if (controller.recent_data[115] == 1)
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
            else controller.loggingDataForStatus[index].count = 0;
            index++;

            // Slot 4 (discharge) reads recent_data[24], gated by recent_data[116], and is reported
            // as address 224.
            if (controller.recent_data[116] == 1)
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
            else controller.loggingDataForStatus[index].count = 0;
            index++;

            // Slot 5 (oil) reads recent_data[25], gated by recent_data[117], and is reported as
            // address 225.
            if (controller.recent_data[117] == 1)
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
            else controller.loggingDataForStatus[index].count = 0;
            index++;

            // Slot 6 (MP) reads recent_data[26], gated by recent_data[118], and is reported as
            // address 226.
            if (controller.recent_data[118] == 1)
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
            else controller.loggingDataForStatus[index].count = 0;
        }
        /// <summary>
        /// Turns the seven accumulators into one trend entry per slot that has samples, keyed by
        /// trend address and holding max, average and min, each rounded to one decimal. It then
        /// empties the buffer and restarts the period clock, so each call covers the samples since
        /// the previous call.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems trendLogItems = new TrendLogItems(controller);

            int index = 0;

            #region LP
            // A count of 0 means the slot was disabled or got no sample this period, so no item is
            // added for it; this also avoids dividing by zero below.
            if (controller.loggingDataForStatus[index].count <= 0)
            {
                //nothing
            }
            else
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                // Example: samples 23.5, 24.0 and 24.7 give sum 72.2 and count 3, so the average
                // is 24.066…, which rounds to 24.1. Max is 24.7 and min is 23.5.
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                // Added in the order max, avg, min, as AddTrendItem's parameters expect.
                trendLogItems.AddTrendItem(217, max, avg, min);
            }
            index++;
            #endregion
            #region HP
            // Slot 1 is reported as HP, address 218.
            if (controller.loggingDataForStatus[index].count <= 0)
            {
                //nothing
            }
            else
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(218, max, avg, min);
            }
            index++;
            #endregion
            #region OP
            // Slot 2 is reported as OP, address 222.
            if (controller.loggingDataForStatus[index].count <= 0)
            {
                //nothing
            }
            else
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(222, max, avg, min);
            }
            index++;
            #endregion
            #region 제어
            // Slot 3 is reported as control temperature, address 223.
            if (controller.loggingDataForStatus[index].count <= 0)
            {
                //nothing
            }
            else
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(223, max, avg, min);
            }
            index++;
            #endregion
            #region 토출
            // Slot 4 is reported as discharge, address 224.
            if (controller.loggingDataForStatus[index].count <= 0)
            {
                //nothing
            }
            else
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(224, max, avg, min);
            }
            index++;
            #endregion
            #region OIL
            // Slot 5 is reported as oil, address 225.
            if (controller.loggingDataForStatus[index].count <= 0)
            {
                //nothing
            }
            else
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(225, max, avg, min);
            }
            index++;
            #endregion
            #region MP
            // Slot 6 is reported as MP, address 226; it is the last slot, so there is no index++
            // after it.
            if (controller.loggingDataForStatus[index].count <= 0)
            {
                //nothing
            }
            else
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(226, max, avg, min);
            }
            #endregion

            // Must come after all slots are read: clearing first would report nothing. The new
            // timestamp marks the start of the next summary period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }

        /// <summary>
        /// Writes one controller's daily block starting at column datum: headers and borders first,
        /// then the values. On success it moves datum on by the block width so the next
        /// controller's block follows.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);


                // The block is seven columns wide, one per trend item, so the next block starts
                // right after it.
                datum += 7;
            }
            catch
            {
                // Any exception from layout or filling makes the call return false, and datum is
                // not advanced in that case.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Lists the seven exported series with display labels and trend addresses. This order is
        /// separate from the column order used by the daily sheet and the printout.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup template = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
            new ExcelTrenditems($@"{Res2Str("discharge")}",224),
            new ExcelTrenditems("LP", 217),
            new ExcelTrenditems("HP", 218),
            new ExcelTrenditems($@"{Res2Str("op")}", 222),
            new ExcelTrenditems($@"{Res2Str("temper")}", 223),
            new ExcelTrenditems($@"{Res2Str("oil")}", 225),
            new ExcelTrenditems("MP", 226)
            });
            return template;
        }
        /// <summary>
        /// Draws the header and borders of a seven-column block whose first column is datum. Row 4
        /// holds the controller name, rows 5 to 6 hold item labels, and data rows run from 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int page_length;
            string cell_addr = string.Empty;

            //항목
            page_length = datum + 6;
            // GetAddress takes from-row, from-column, to-row, to-column, so this merges row 4
            // across columns datum to datum + 6 for the name.
            cell_addr = ExcelCellBase.GetAddress(4, datum, 4, page_length);
            ws.Cells[cell_addr].Merge = true;
            SetExcelText(ws, cell_addr, (float)10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, controllerName);

            page_length = datum;
            // Each label merges rows 5 and 6 in one column. The post-increment in the last
            // argument moves page_length to the next column for the following label.
            cell_addr = ExcelCellBase.GetAddress(5, datum,
                6, page_length++);
            ws.Cells[cell_addr].Merge = true;
            SetExcelText(ws, cell_addr, (float)10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("lp"));

            cell_addr = ExcelCellBase.GetAddress(5, page_length,
                6, page_length++);
            ws.Cells[cell_addr].Merge = true;
            SetExcelText(ws, cell_addr, (float)10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("hp"));

            cell_addr = ExcelCellBase.GetAddress(5, page_length,
                6, page_length++);
            ws.Cells[cell_addr].Merge = true;
            // The third column is labelled with a literal Korean word rather than a resource key;
            // it sits above the OP values (222) that ExcelPrintData_Daily writes there.
            SetExcelText(ws, cell_addr, (float)10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, "유압");

            cell_addr = ExcelCellBase.GetAddress(5, page_length,
                6, page_length++);
            ws.Cells[cell_addr].Merge = true;
            // Label order (LP, HP, OP, MP, control, discharge, oil) must match the column order in
            // ExcelPrintData_Daily: 217, 218, 222, 226, 223, 224, 225.
            SetExcelText(ws, cell_addr, (float)10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("mp"));

            cell_addr = ExcelCellBase.GetAddress(5, page_length,
                6, page_length++);
            ws.Cells[cell_addr].Merge = true;
            SetExcelText(ws, cell_addr, (float)10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, "제어");

            cell_addr = ExcelCellBase.GetAddress(5, page_length,
                6, page_length++);
            ws.Cells[cell_addr].Merge = true;
            SetExcelText(ws, cell_addr, (float)10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("discharge"));

            cell_addr = ExcelCellBase.GetAddress(5, page_length,
                6, page_length++);
            ws.Cells[cell_addr].Merge = true;
            SetExcelText(ws, cell_addr, (float)10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("oil"));

            //시간
            page_length = datum + 6;
            // Draws a thin outline around the whole block, from row 4 to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and from column datum to datum + 6.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, page_length), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, page_length), ExcelBorderStyle.Thin);
            //항목 border
            page_length = datum + 6;
            cell_addr = ExcelCellBase.GetAddress(5, datum,
                5, page_length);
            // Top and bottom lines on the first label row across the block.
            ws.Cells[cell_addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell_addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            page_length = datum;
            page_length += 6;
            cell_addr = ExcelCellBase.GetAddress(6, datum,
                6, page_length);
            // A line under row 6 separates the labels from the data rows.
            ws.Cells[cell_addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //Data 구분 border
            page_length = datum;
            // A right border for each of the seven columns from row 5 down to the last data row;
            // the seven repeated steps below cover columns datum to datum + 6.
            cell_addr = ExcelCellBase.GetAddress(5, page_length,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, page_length);
            ws.Cells[cell_addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            page_length++;
            cell_addr = ExcelCellBase.GetAddress(5, page_length,
                                            6 + DAILY_REPORT_TOTAL_RECORD_COUNT, page_length);
            ws.Cells[cell_addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            page_length++;
            cell_addr = ExcelCellBase.GetAddress(5, page_length,
                                            6 + DAILY_REPORT_TOTAL_RECORD_COUNT, page_length);
            ws.Cells[cell_addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            page_length++;
            cell_addr = ExcelCellBase.GetAddress(5, page_length,
                                            6 + DAILY_REPORT_TOTAL_RECORD_COUNT, page_length);
            ws.Cells[cell_addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            page_length++;
            cell_addr = ExcelCellBase.GetAddress(5, page_length,
                                            6 + DAILY_REPORT_TOTAL_RECORD_COUNT, page_length);
            ws.Cells[cell_addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            page_length++;
            cell_addr = ExcelCellBase.GetAddress(5, page_length,
                                            6 + DAILY_REPORT_TOTAL_RECORD_COUNT, page_length);
            ws.Cells[cell_addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            page_length++;
            cell_addr = ExcelCellBase.GetAddress(5, page_length,
                                            6 + DAILY_REPORT_TOTAL_RECORD_COUNT, page_length);
            ws.Cells[cell_addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            //Data Time border
            char chr_page_length = Convert.ToChar(datum + 6);
            // Dotted lines go under data rows 7 to DAILY_REPORT_TOTAL_RECORD_COUNT + 5. The last
            // data row is left to the outline; for example, with 24 records the dots stop at row
            // 29 and row 30 uses the outline. The char column argument widens back to the same
            // integer, datum + 6.
            for (int cnt = 0; cnt < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); cnt++)
            {
                cell_addr = ExcelCellBase.GetAddress(cnt + 7, datum,
                    cnt + 7, chr_page_length);
                ws.Cells[cell_addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Writes each series' hourly averages into its column of the block laid out by
        /// ExcelBaseLayout_Daily, with record n in row n + 7. A null worksheet or log dictionary
        /// writes nothing.
        /// </summary>
        private void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int page_length;
            string cell_addr = string.Empty;

            page_length = datum;
            LogValue[] tempLogValues = null;
            #region LP
            // A missing address, or a null array, leaves that column blank while later series
            // still keep their own columns.
            if (logValues.ContainsKey(217) == true)
            {
                tempLogValues = null;
                if (logValues.TryGetValue(217, out tempLogValues) == true)
                {
                    if (tempLogValues != null)
                    {
                        // The loop assumes each array has at least DAILY_REPORT_TOTAL_RECORD_COUNT
                        // entries. A shorter one throws, and ExcelPrintData turns that into false.
                        for (var cnt = 0; cnt < DAILY_REPORT_TOTAL_RECORD_COUNT; cnt++)
                        {
                            // Records with bSet false are skipped, so the cell stays empty instead
                            // of showing a zero.
                            if (tempLogValues[cnt].bSet == false)
                                continue;
                            // Row cnt + 7 puts record 0 right under the two label rows.
                            cell_addr = ExcelCellBase.GetAddress(cnt + 7, page_length);
                            SetExcelText(ws, cell_addr, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValues[cnt].avg);
                        }
                    }
                }
            }
            // The column advances whether or not the series was present, so values stay under
            // their labels.
            page_length++;
            #endregion
            #region HP
            // Second column: HP, address 218.
            if (logValues.ContainsKey(218) == true)
            {
                tempLogValues = null;
                if (logValues.TryGetValue(218, out tempLogValues) == true)
                {
                    if (tempLogValues != null)
                    {
                        for (var cnt = 0; cnt < DAILY_REPORT_TOTAL_RECORD_COUNT; cnt++)
                        {
                            if (tempLogValues[cnt].bSet == false)
                                continue;
                            cell_addr = ExcelCellBase.GetAddress(cnt + 7, page_length);
                            SetExcelText(ws, cell_addr, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValues[cnt].avg);
                        }
                    }
                }
            }
            page_length++;
            #endregion
            #region 유압
            // Third column: OP, address 222.
            if (logValues.ContainsKey(222) == true)
            {
                tempLogValues = null;
                if (logValues.TryGetValue(222, out tempLogValues) == true)
                {
                    if (tempLogValues != null)
                    {
                        for (var cnt = 0; cnt < DAILY_REPORT_TOTAL_RECORD_COUNT; cnt++)
                        {
                            if (tempLogValues[cnt].bSet == false)
                                continue;
                            cell_addr = ExcelCellBase.GetAddress(cnt + 7, page_length);
                            SetExcelText(ws, cell_addr, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValues[cnt].avg);
                        }
                    }
                }
            }
            page_length++;
            #endregion
            #region MP
            // Fourth column: MP, address 226. It comes before control and discharge here, unlike
            // the export template.
            if (logValues.ContainsKey(226) == true)
            {
                tempLogValues = null;
                if (logValues.TryGetValue(226, out tempLogValues) == true)
                {
                    if (tempLogValues != null)
                    {
                        for (var cnt = 0; cnt < DAILY_REPORT_TOTAL_RECORD_COUNT; cnt++)
                        {
                            if (tempLogValues[cnt].bSet == false)
                                continue;
                            cell_addr = ExcelCellBase.GetAddress(cnt + 7, page_length);
                            SetExcelText(ws, cell_addr, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValues[cnt].avg);
                        }
                    }
                }
            }
            page_length++;
            #endregion
            #region 제어
            // Fifth column: control temperature, address 223.
            if (logValues.ContainsKey(223) == true)
            {
                tempLogValues = null;
                if (logValues.TryGetValue(223, out tempLogValues) == true)
                {
                    if (tempLogValues != null)
                    {
                        for (var cnt = 0; cnt < DAILY_REPORT_TOTAL_RECORD_COUNT; cnt++)
                        {
                            if (tempLogValues[cnt].bSet == false)
                                continue;
                            cell_addr = ExcelCellBase.GetAddress(cnt + 7, page_length);
                            SetExcelText(ws, cell_addr, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValues[cnt].avg);
                        }
                    }
                }
            }
            page_length++;
            #endregion
            #region 토출
            // Sixth column: discharge, address 224.
            if (logValues.ContainsKey(224) == true)
            {
                tempLogValues = null;
                if (logValues.TryGetValue(224, out tempLogValues) == true)
                {
                    if (tempLogValues != null)
                    {
                        for (var cnt = 0; cnt < DAILY_REPORT_TOTAL_RECORD_COUNT; cnt++)
                        {
                            if (tempLogValues[cnt].bSet == false)
                                continue;
                            cell_addr = ExcelCellBase.GetAddress(cnt + 7, page_length);
                            SetExcelText(ws, cell_addr, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValues[cnt].avg);
                        }
                    }
                }
            }
            page_length++;
            #endregion
            #region OIL
            // Seventh and last column: oil, address 225.
            if (logValues.ContainsKey(225) == true)
            {
                tempLogValues = null;
                if (logValues.TryGetValue(225, out tempLogValues) == true)
                {
                    if (tempLogValues != null)
                    {
                        for (var cnt = 0; cnt < DAILY_REPORT_TOTAL_RECORD_COUNT; cnt++)
                        {
                            if (tempLogValues[cnt].bSet == false)
                                continue;
                            cell_addr = ExcelCellBase.GetAddress(cnt + 7, page_length);
                            SetExcelText(ws, cell_addr, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValues[cnt].avg);
                        }
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// Fills the trend item names in a fixed order and returns 7, or -1 for a null list.
        /// Position i must match GetTrendDataItemAddress(i); for example, index 0 is temperature,
        /// which maps to 223.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<String> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add("LP");
            items.Add("HP");
            items.Add(Res2Str("op"));
            items.Add(Res2Str("discharge"));
            items.Add(Res2Str("oil"));
            items.Add("MP");
            return items.Count();
        }
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is the result for any index outside 0 to 6.
            UInt16 address = 0xFFFF;
            switch (index)
            {
                case 0: address = 223; break;
                case 1: address = 217; break;
                case 2: address = 218; break;
                case 3: address = 222; break;
                case 4: address = 224; break;
                case 5: address = 225; break;
                case 6: address = 226; break;
            }
            return address;
        }
        public int GetPollingDataCount()
        {
            // Each poll cycle sends two requests, with index 0 and index 1, to GetPollingData.
            return 2;
        }
        /// <summary>
        /// Builds an 8-byte Modbus read request for the slave id: id, function, start address,
        /// register count, then CRC. Index 0 asks for 101 registers from 200 (200 to 300), and
        /// index 1 asks for 99 from 301 (301 to 399). Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 address;
            byte[] data = null;

            byte[] packet;

            if (index == 0)
            {
                packet = new byte[8];
                packet[0] = id;
                // Function code 3 reads holding registers.
                packet[1] = 3;
                // BitConverter gives little-endian bytes on usual hosts, so data[1] is the high
                // byte and the address goes out big-endian: 200 = 0x00C8 becomes 0x00 then 0xC8.
                address = 200; data = BitConverter.GetBytes(address); packet[2] = data[1]; packet[3] = data[0];
                address = 101; data = BitConverter.GetBytes(address); packet[4] = data[1]; packet[5] = data[0];
                // The CRC covers the first six bytes. The high byte of the returned value is
                // placed at packet[6] and the low byte at packet[7].
                address = CRC.GetCRC16(packet, 6); data = BitConverter.GetBytes(address); packet[6] = data[1]; packet[7] = data[0];
                return packet;
            }
            else if (index == 1)
            {
                packet = new byte[8];
                packet[0] = id;
                packet[1] = 3;
                // The second request starts right after the first one's last register, 300, so the
                // two replies together cover 200 to 399 with no gap.
                address = 301; data = BitConverter.GetBytes(address); packet[2] = data[1]; packet[3] = data[0];
                address = 99; data = BitConverter.GetBytes(address); packet[4] = data[1]; packet[5] = data[0];
                address = CRC.GetCRC16(packet, 6); data = BitConverter.GetBytes(address); packet[6] = data[1]; packet[7] = data[0];
                return packet;
            }
            return null;
        }
        /// <summary>
        /// Accepts the two replies in request order. The first must be 207 bytes (3 header + 101 ×
        /// 2 data + 2 CRC) and the second 203 bytes (3 + 99 × 2 + 2). It returns true only when the
        /// second reply completes the buffer. Any wrong length clears the buffer, so the next
        /// accepted reply must again be the first part.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // The first part is buffered from offset 0 with length - 2 = 205 bytes, which
                // keeps the 3-byte header and leaves out the CRC.
                if (length == 207)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 203)
                {
                    // The second part is buffered from offset 3, leaving out its header so its
                    // data follows the first part's.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }
        public int GetPrintPageWidth()
        {
            // Seven columns of 50 units each, matching the offsets used in PrintLogData.
            return 350;
        }
        /// <summary>
        /// Prints one controller's column group: the name row (30 high), item labels and "measure"
        /// captions (20 each), then the seven series from top 120. leftOffset is a by-value copy,
        /// so moving it 50 per column does not affect the caller.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70, pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("op"), g, mNormalFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mp"), g, mNormalFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge"), g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control"), g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            // Labels run LP, HP, OP, MP, discharge, control, oil. The PrintLogDataItem calls below
            // must keep that order with addresses 217, 218, 222, 226, 224, 223, 225.
            DrawTextWithRect(Res2Str("oil"), g, mNormalFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);

            top += 20;

            // Each series is drawn from the same top, one column to the right of the previous one.
            PrintLogDataItem(g, 217, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 218, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 226, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 224, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 225, logValues, leftOffset, top, false, PageNo);
        }
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The detail view is built for this controller and has its UI initialised before it is
            // handed out.
            BaseDetailView view = new DV_SCCoolerBitzer1cyclesPremiumV210(controller, controller.Name);
            view.InitializeUI();
            return view;
        }
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Creates the list entry with "-" placeholders until the first reply fills in values
            // through UpdateUIForControllerItem.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("lp"), "-", Res2Str("setting"), "-", "", "", "", "", 2, false, false, false);
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // No reply means the item's values are reset through the item's own method; nothing is
            // read from the controller.
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Refreshes up to four value slots on the list item from the buffered packet. packet[130]
        /// picks one of three display modes, and per-feature flag bytes turn each slot on or off.
        /// Each value is a signed 16-bit word stored high byte first, scaled by 0.1 and shown with
        /// one decimal. Any other mode value leaves the slots as they were and only updates the
        /// status flags at the end.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] value = new byte[2];
            Int16 value_16;
            string value_string = string.Empty;

            // The offsets fit three header bytes followed by two bytes per register from 200. For
            // example, 0x25 = 3 + 2 × 17 pairs with LP trend address 217, and 0xE4 with the same
            // step gives the flag that TrendDataLogging reads as recent_data[112].
            if (packet[130] == 0) //1번창:LP,GP
            {
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                // The LP slot is shown only when this flag byte is 1; otherwise it is hidden.
                if (packet[(0x00E4) - 0] == 1) //3번째 콘트롤러카드 설정 사용 ? (1=사용)
                {
                    item.IsShowValue1 = true;

                    item.Value1Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    //"LP/설정"
                    //   "설정" ~ 현재 LP압력
                    value[0] = packet[(0x0026) - 0]; value[1] = packet[(0x0025) - 0];
                    // ToInt16 reads value[0] as the low byte, so the bytes are swapped into place.
                    // For example, 0xFF at 0x25 and 0x38 at 0x26 give 0xFF38 = -200, shown as
                    // "-20.0".
                    value_16 = BitConverter.ToInt16(value, 0);
                    value_string = string.Format("{0:F1} / ", value_16 * 0.1);

                    // The second number after the slash comes from another word (0x75/0x76) and is
                    // given the "bar" unit.
                    value[0] = packet[(0x0076) - 0]; value[1] = packet[(0x0075) - 0];
                    value_16 = BitConverter.ToInt16(value, 0);
                    value_string += string.Format("{0:F1}bar", value_16 * 0.1);

                    item.Value1Current = value_string;
                }
                else
                {
                    item.IsShowValue1 = false;
                }
                // The HP slot is shown only when this flag byte is 1. It uses the words at
                // 0x27/0x28 and 0x89/0x8A.
                if (packet[(0x00E6) - 0] == 1) //5번 체크랜과드 사용 경우만 표시
                {
                    item.IsShowValue2 = true;

                    item.Value2Name = string.Format("{0}/{1}", Res2Str("hp"), Res2Str("setting"));
                    //"HP/설정"
                    //   "세팅" ~ 1=현재 HP 압력
                    value[0] = packet[(0x0028) - 0]; value[1] = packet[(0x0027) - 0];
                    value_16 = BitConverter.ToInt16(value, 0);
                    value_string = string.Format("{0:F1} / ", value_16 * 0.1);

                    value[0] = packet[(0x008A) - 0]; value[1] = packet[(0x0089) - 0];
                    value_16 = BitConverter.ToInt16(value, 0);
                    value_string += string.Format("{0:F1}bar", value_16 * 0.1);

                    item.Value2Current = value_string;
                }
                else
                {
                    item.IsShowValue2 = false;
                }
            }
            else if (packet[130] == 1) //4번창 : 온도,GV 오픈
            {
                // Mode 1 shows temperature only, so slots 2 to 4 are hidden before slot 1 is
                // filled.
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                // The temperature slot depends on the flag at 0xEA, the same one mode 2 checks.
                if (packet[(0x00EA) - 0] == 1)
                {
                    item.IsShowValue1 = true;

                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    //"온도/세팅"
                    //  "seting" ~ 현재온도
                    value[0] = packet[(0x0032) - 0]; value[1] = packet[(0x0031) - 0];
                    // The target and current temperature come from the words at 0x31/0x32 and
                    // 0x71/0x72; only the second gets the ℃ unit.
                    value_16 = BitConverter.ToInt16(value, 0);
                    value_string = string.Format("{0:F1} / ", value_16 * 0.1);

                    value[0] = packet[(0x0072) - 0]; value[1] = packet[(0x0071) - 0];
                    value_16 = BitConverter.ToInt16(value, 0);
                    value_string += string.Format("{0:F1}℃", value_16 * 0.1);

                    item.Value1Current = value_string;
                }
                else
                {
                    item.IsShowValue1 = false;
                }
            }
            else if (packet[130] == 2) //TempGV, x-connect
            {
                // Mode 2 can show all four slots, each gated by its own flag; slot 1 here is
                // temperature, not LP.
                if (packet[(0x00EA) - 0] == 1) //EEV_  Use ?
                {
                    item.IsShowValue1 = true;

                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    //"온도/세팅"
                    // "Temp. Target"
                    value[0] = packet[(0x0032) - 0]; value[1] = packet[(0x0031) - 0];
                    value_16 = BitConverter.ToInt16(value, 0);
                    item.Value1Current = string.Format("{0:F1}", value_16 * 0.1);

                    //현재온도
                    //   "Indoor Temp."
                    value[0] = packet[(0x0072) - 0]; value[1] = packet[(0x0071) - 0];
                    value_16 = BitConverter.ToInt16(value, 0);
                    item.Value1Current += " / " + string.Format("{0:F1}℃", value_16 * 0.1);
                }
                else
                    item.IsShowValue1 = false;

                // In mode 2, LP moves to slot 2 but reads the same words and flag as LP in mode 0.
                if (packet[(0x00E4) - 0] == 1) //3번째 콘트롤러카드 설정 사용 ? (1=사용)
                {
                    item.IsShowValue2 = true;

                    item.Value2Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    //"LP/설정"
                    // "설정"
                    value[0] = packet[(0x0026) - 0]; value[1] = packet[(0x0025) - 0];
                    value_16 = BitConverter.ToInt16(value, 0);
                    item.Value2Current = string.Format("{0:F1}", value_16 * 0.1);

                    //LP압력
                    value[0] = packet[(0x0076) - 0]; value[1] = packet[(0x0075) - 0];
                    value_16 = BitConverter.ToInt16(value, 0);
                    item.Value2Current += " / " + string.Format("{0:F1}bar", value_16 * 0.1);
                }
                else
                    item.IsShowValue2 = false;

                // HP moves to slot 3, with the same words and flag as HP in mode 0.
                if (packet[(0x00E6) - 0] == 1) //5번 체크랜과드 사용 경우만 표시
                {
                    item.IsShowValue3 = true;

                    item.Value3Name = string.Format("{0}/{1}", Res2Str("hp"), Res2Str("setting"));
                    //"HP/설정"
                    // "세팅"
                    // ~ 1=현재 HP 압력
                    value[0] = packet[(0x0028) - 0]; value[1] = packet[(0x0027) - 0];
                    value_16 = BitConverter.ToInt16(value, 0);
                    value_string = string.Format("{0:F1} / ", value_16 * 0.1);

                    value[0] = packet[(0x008A) - 0]; value[1] = packet[(0x0089) - 0];
                    value_16 = BitConverter.ToInt16(value, 0);
                    value_string += string.Format("{0:F1}bar", value_16 * 0.1);

                    item.Value3Current = value_string;
                }
                else
                {
                    item.IsShowValue3 = false;
                }

                // Slot 4 shows OP only when the flag at 0xE8 is 1, read from the word at
                // 0x2F/0x30.
                if (packet[(0x00E8) - 0] == 1) //7번째 카드 x-connect 사용 ?
                {
                    item.IsShowValue4 = true;

                    item.Value4Name = $@"OP"; //"OP압력"
                    value[0] = packet[(0x0030) - 0]; value[1] = packet[(0x002F) - 0];
                    value_16 = BitConverter.ToInt16(value, 0);
                    item.Value4Current = string.Format("{0:F1}bar", value_16 * 0.1);
                }
                else
                {
                    item.IsShowValue4 = false;
                }
            }

            // The status flags are copied from the controller on every call whatever the mode, and
            // receiving a packet marks the item as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to a shared panel updater singleton for a related
            // controller model, passing the same packet.
            FPP_SCDDC470SCREW1CYCLEPREMIUMV201001.Instance.UpdateFPP(panel, controller, packet);
        }
        public void RunControl(Controller controller, bool bRun)
        {
            // Start and stop go through the shared manager's ChangeBit on address 244, the
            // register CheckControllerIsRunning reads back; "Run" and "Stop" are the labels passed
            // with the on and off states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// This model's clock is not set, so the method does nothing.
        /// </summary>
        public void SetClock(Controller controller)
        {
            //nothing
        }
    }
}
