/*
 * Decodes the register data of one HVAC controller model and turns it into log text, alarm lists,
 * trend statistics, an Excel daily block, a printed log page and a dashboard tile. One shared
 * instance is reached through Instance(). Polling works in a fixed order. GetPollingData builds
 * read requests 0 and 1, and CheckRecvData gathers their two replies into the controller's buffer,
 * returning true only when the second reply completes it. The eight trend slots 0 to 7 are tied to
 * registers 213, 217, 214, 218, 215, 219, 216 and 220 in that order, and the trend list, address
 * lookup, summary, Excel template, Excel columns and print page all repeat it, so a change to one
 * must be made in all of them. SummaryTrendData closes a logging period by clearing the buffer
 * that TrendDataLogging fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows;

using System.Windows.Controls;

using Common;
using Util;
using XProtocol.DetailView;
using XControls;
using XLanguage;
using OfficeOpenXml;



namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements the controller-specific protocol calls, using helpers inherited from
    /// BaseProcessProtocolData such as Res2Str, AccumTrend, StatTrendData, SetExcelText and
    /// DrawTextWithRect, which are not defined in this class.
    /// </summary>
    class PT_HVACDDC470_PELLARIX_BRIMENIX_V110 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singletone
        /// <summary>
        /// Marked volatile so that a thread reading a non-null reference outside the lock sees the
        /// fully constructed object.
        /// </summary>
        private static volatile PT_HVACDDC470_PELLARIX_BRIMENIX_V110 _instance = null;
        //lock 에 사용될 개체
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking. After the first call the lock is skipped, and while the
        /// instance is still null only one thread at a time can create it.
        /// </summary>
        public static PT_HVACDDC470_PELLARIX_BRIMENIX_V110 Instance()
        {
            if (_instance == null)
            {
                //Critical Section 설정
                lock (syncRoot)
                {
                    // Checked again inside the lock because two threads can both pass the outer
                    // test before either one takes the lock; without this second test each would
                    // create its own instance.
                    if (_instance == null)
                        _instance = new PT_HVACDDC470_PELLARIX_BRIMENIX_V110();
                }
            }
            return _instance;
        }
        #endregion

        #region 제어로깅메시지 생성
        /// <summary>
        /// Builds the history line for a write of value to register address, shaped as "item
        /// changed : value+unit", where the word for changed and the value words come from
        /// resources. It returns an empty string for addresses with no case and for listed
        /// addresses whose value matches no branch. The controller argument is read only for
        /// register 378.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string control = string.Empty;

            // Each case maps one register, or a group of registers, to the way its raw value is
            // shown: a number, the word for unused, or a named mode.
            switch (address)
            {
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 260:
                case 377:
                    // For these registers a value of 0 means the setting is off. For example, item
                    // "X" with value 0 gives "X changed : unused", and value 12 with unit "%"
                    // gives "X changed : 12%".
                    if (value == 0)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        control = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); 
                    break;

                case 256:
                case 257: // RA온도설정, RA습도설정
                    // Here -20.1 stands for unused, not 0. The test is an exact double comparison,
                    // so only a value equal to the literal -20.1 is shown as unused.
                    if (value == -20.1)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                         control = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 258:
                case 259: // RA온도, RA습도 보정
                    // For these two registers the unused marker is -0.1, again compared exactly.
                    if (value == -0.1)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        control = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Every register in this group, together with the advanced-settings registers
                // below, is always shown as a plain number followed by its unit, with no unused
                // word. Value 0 therefore prints as "0" plus the unit.
                case 261:
                case 262: // Indoor Upper 온도설정, Indoor Upper 습도설정
                case 263:
                case 264: // Indoor Lower 온도설정, Indoor Lower 습도설정
                case 265:
                case 266: // SA 온도설정, SA 습도설정
                case 296:
                case 298:
                case 299: // Indoor Upper 온도, 습도 보정,  Indoor Upper 습도 보정
                case 300:
                case 301: // Indoor Lower 온도, 습도 보정
                case 302: // SA 온도 보정
                case 303: // SA 습도 보정
                case 304: // RA 습도 보정
                case 308:
                case 309: // RA모드설정, RA사용유무설정

                // 고급정보설정
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337:
                case 338:
                case 347:
                case 348:
                case 349:
                case 350:
                case 356:
                case 357:
                case 358:
                case 359:
                case 360:
                case 361:
                case 362:
                case 363:
                case 376:   
                case 379:
                    // The number is formatted with the current culture, so the decimal separator
                    // follows the machine's settings.
                    control = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit) ; 
                    break;

                // 0 means unused, and 5 and 6 are the two proportional modes. Any other value is
                // shown as a step count, with the number written directly before the resource word
                // for step. Value 3, for example, gives "X changed : 3" followed by that word.
                case 267: // 제습운전모드설정
                    if (value == 0)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); 
                    else if (value == 5)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        control = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // Only 0 and 1 are named here. Every other value, not only 2, is shown as heating.
                case 268: // 냉각운전모드설정
                    if (value == 0)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); 
                    else if (value == 1)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;

                // Same scheme as register 267, except that the proportional modes are 6 and 7, so
                // 5 is shown as a step count here.
                case 269: // 가열운전모드설정
                    if (value == 0)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); 
                    else if (value == 6)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        control = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // Proportional modes are 3 and 4. Other nonzero values show only the word for
                // step, without the number, unlike registers 267 and 269.
                case 270: // 가습운전모드설정
                    if (value == 0)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); 
                    else if (value == 3)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;

                // Modes 0 to 5 map to named modes, and 5 uses the literal text "S/Fan" rather than
                // a resource. Values above 5 or below 0 leave the result empty.
                case 327: //Indoor Upper 동작모드설정
                case 328: //Indoor Lower 동작모드설정
                case 329:// SA 동작모드설정
                case 330: //RA 동작모드설정
                    if (value == 0)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        control = string.Format("{0} {1} : S/Fan", itemName, Res2Str("changed"));
                    break;

                // Only 0, 1 and 2 are named. Any other value leaves the result empty.
                case 339:
                    if (value == 0)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else if(value == 1)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    else if(value == 2)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper"));
                    break;

                // 0 is one control method, and every other value, including negatives, is shown as
                // the other method.
                case 341:
                case 342:
                case 343: // 수위조정제어방식, Cooling 운전방식, Heating 운전방식
                    if(value == 0)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;

                // These registers are on/off switches. Only 0 and 1 produce text, and any other
                // value returns an empty string.
                case 271: // 수위계설치유무
                case 364: // Indoor Upper 센서선정
                case 367: // Indoor(온습도)설정 
                case 368: // Indoor Lower(온습도) 설정 
                case 369: // SA(온습도) 설정
                case 370: // RA(온습도) 설정
                    if (value == 0)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); 
                    else if (value == 1)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // Register 355 is the control sensor selection, the same register
                // UpdateUIForControllerItem reads, and 0, 1 and 2 match the values of
                // Defines.BRIMENIX_CONTROL_SENSOR.
                case 355:
                    if (value == 0)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ventilation"));
                    else if(value == 1)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("upper_part"));
                    else if(value == 2)
                        control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("lower_part"));
                    break;

                // The meaning of the value depends on another setting held in
                // controller.recent_data[68]. With 1, steps run 1 to 4 and 5 and 6 are
                // proportional. With 2, steps run 1 to 5 and 6 and 7 are proportional. Any other
                // setting returns an empty string.
                case 378:
                    {
                        // recent_data holds the last buffered reply, so this branch follows
                        // whatever was last received, not the value being written.
                        if (controller.recent_data[68] == (byte)1)
                        {
                            #region PI 제어
                            if (value == 0)
                                control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                            else if (value == 1)
                                control = string.Format("{0} 변경 : 1스텝", itemName);
                            else if (value == 2)
                                control = string.Format("{0} 변경 : 2스텝", itemName);
                            else if (value == 3)
                                control = string.Format("{0} 변경 : 3스텝", itemName);
                            else if (value == 4)
                                control = string.Format("{0} 변경 : 4스텝", itemName);
                            else if (value == 5)
                                control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                            else if (value == 6)
                                control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                            #endregion
                        }
                        else if (controller.recent_data[68] == (byte)2)
                        {
                            #region 비례 제어
                            if (value == 0)
                                control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                            else if (value == 1)
                                control = string.Format("{0} 변경 : 1스텝", itemName);
                            else if (value == 2)
                                control = string.Format("{0} 변경 : 2스텝", itemName);
                            else if (value == 3)
                                control = string.Format("{0} 변경 : 3스텝", itemName);
                            else if (value == 4)
                                control = string.Format("{0} 변경 : 4스텝", itemName);
                            else if (value == 5)
                                control = string.Format("{0} 변경 : 5스텝", itemName);
                            else if (value == 6)
                                control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                            else if (value == 7)
                                control = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                            #endregion
                        }
                    }
                    break;
            }
            return control;
        }
        #endregion

        #region 상태 데이터 분석
        /// <summary>
        /// Returns -1 when items is null. Otherwise it clears items and adds one entry per set
        /// alarm bit, each under a fixed key from 0 to 26, so a key always names the same alarm and
        /// keys can have gaps. For example, if only the compressor 2 and heater bits are set, the
        /// keys are 6 and 9 and the method returns 2.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Register 247 is read as two bytes. Bits 0 and 4 to 7 of the second byte and bits 2
            // to 7 of the first byte are tested, and the other bits of this register add no entry.
            int addrPos = Util.CalAddress.mGetConverterAddressPos(247); // 경보 상태 어드레스
            // Each test masks one bit with 1 << n. A nonzero result means that alarm is active,
            // whatever the other bits hold.
            if ((data[addrPos + 1] & (1 << 0)) > 0)
                items.Add(0, Res2Str("sa_fan")); //SA 팬 결함
            if ((data[addrPos + 1] & (1 << 4)) > 0)
                items.Add(1, Res2Str("ai1_sensor")); // AI-1 센서 경보 결함
            if ((data[addrPos + 1] & (1 << 5)) > 0)
                items.Add(2, Res2Str("ai2_sensor")); // AI-2 센서 경보 결함
            if ((data[addrPos + 1] & (1 << 6)) > 0)
                items.Add(3, Res2Str("ai3_sensor")); // AI-3 센서 경보 결함
            if ((data[addrPos + 1] & (1 << 7)) > 0)
                items.Add(4, Res2Str("ai4_sensor")); // AI-4 센서 경보 결함
            if ((data[addrPos] & (1 << 2)) > 0)
                items.Add(5, Res2Str("comp1_alarm"));// 압축기1경보 
            if ((data[addrPos] & (1 << 3)) > 0)
                items.Add(6, Res2Str("comp2_alarm"));// 압축기2경보 
            if ((data[addrPos] & (1 << 4)) > 0)
                items.Add(7, Res2Str("comp3_alarm"));// 압축기3경보 
            if ((data[addrPos] & (1 << 5)) > 0)
                items.Add(8, Res2Str("comp4_alarm")); // 압축기4경보 
            if ((data[addrPos] & (1 << 6)) > 0)
                items.Add(9, Res2Str("heater_alarm")); // 히터 경보 
            if ((data[addrPos] & (1 << 7)) > 0)
                items.Add(10, Res2Str("humidifier_alarm")); // 가습기 경보
 
            // Register 248 uses all 16 bits. The second byte carries the level, temperature,
            // humidity and water alarms with keys 11 to 18, and the first byte carries the sensor
            // faults with keys 19 to 26.
            addrPos = Util.CalAddress.mGetConverterAddressPos(248); // 경보 상태 어드레스
            if ((data[addrPos + 1] & (1 << 0)) > 0)
                items.Add(11, Res2Str("wl")); // 수위조정 경보
            if ((data[addrPos + 1] & (1 << 1)) > 0)
                items.Add(12, Res2Str("water_level_meter_check")); // 수위계 점검 경보
            if ((data[addrPos + 1] & (1 << 2)) > 0)
                items.Add(13, Res2Str("low_water_level")); // 수위 부족 경보
            if ((data[addrPos + 1] & (1 << 3)) > 0)
                items.Add(14, Res2Str("alarm_low_temper")); // 온도 저 경보
            if ((data[addrPos + 1] & (1 << 4)) > 0)
                items.Add(15, Res2Str("alarm_high_temper")); // 온도 고 경보
            if ((data[addrPos + 1] & (1 << 5)) > 0)
                items.Add(16, Res2Str("low_humi_alarm")); // 습도 저 경보
            if ((data[addrPos + 1] & (1 << 6)) > 0)
                items.Add(17, Res2Str("high_humi_alarm")); // 습도 고 경보
            if ((data[addrPos + 1] & (1 << 7)) > 0)
                items.Add(18, Res2Str("water_supply_alarm")); // 급수 경보

            if ((data[addrPos] & (1 << 0)) > 0)
                items.Add(19, Res2Str("ventilation_temperature_sensor")); // 환기부 온도 센서 결함
            if ((data[addrPos] & (1 << 1)) > 0)
                items.Add(20, Res2Str("indoor_upper_temperature_sensor")); //실내 상부 온도 센서 결함
            if ((data[addrPos] & (1 << 2)) > 0)
                items.Add(21, Res2Str("indoor_lower_temperature_sensor")); //실내 하부 온도 센서 결함
            if ((data[addrPos] & (1 << 3)) > 0)
                items.Add(22, Res2Str("sa_temperature_sensor")); // SA 온도 센서 결함
            if ((data[addrPos] & (1 << 4)) > 0)
                items.Add(23, Res2Str("ventilation_humidity_sensor")); // 환기부 습도 센서 결함
            if ((data[addrPos] & (1 << 5)) > 0)
                items.Add(24, Res2Str("indoor_upper_humidity_sensor"));//실내 상부 습도 센서 결함
            if ((data[addrPos] & (1 << 6)) > 0)
                items.Add(25, Res2Str("indoor_lower_humidity_sensor"));//실내 하부 습도 센서 결함
            if ((data[addrPos] & (1 << 7)) > 0)
                items.Add(26, Res2Str("sa_humidity_sensor")); // SA 습도 센서 결함

            // Because every key is added at most once after Clear, the count equals the number of
            // active alarm bits that have a name.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Running is bit 0 of the second byte of register 246, the register whose bit
            // RunControl changes.
            int addrPos = Util.CalAddress.mGetConverterAddressPos(246);
            if ((data[addrPos + 1] & (1 << 0)) > 0)
                return true;
            return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int addrPos = Util.CalAddress.mGetConverterAddressPos(247);
            // Any nonzero byte among the four bytes starting at register 247's position counts as
            // a warning. This includes bits that CheckWarningData gives no entry, so a warning can
            // be reported while that list is empty.
            if ((data[addrPos] > 0 || data[addrPos+1] > 0) || (data[addrPos+2] > 0 || data[addrPos+3] > 0))
                return true;
            return false;
        }
        #endregion

        #region 추이로깅
        /// <summary>
        /// Each sensor pair is gathered only while its enable setting is nonzero. Otherwise the
        /// running trend for that slot is reset, so values left over from a sensor that was
        /// switched off are not carried on.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Each enable byte in recent_data 167 to 170 controls one temperature and humidity
            // pair. Temperatures go to the even slots and humidities to the odd slots, each with
            // scale 0.1, the same factor the tile applies to registers 213 to 220.
            if (controller.recent_data[167] != 0)
            {
                AccumTrend(controller, 13, 0.1, 0); // RA 온도
                AccumTrend(controller, 17, 0.1, 1); // RA 습도

            }
            else
            {
                InitTrend(controller, 0);
                InitTrend(controller, 1);
            }

            if (controller.recent_data[168] != 0)
            {
                AccumTrend(controller, 14, 0.1, 2); // Indoor Upper 온도
                AccumTrend(controller, 18, 0.1, 3); // Indoor Upper 습도
            }
            else
            {
                InitTrend(controller, 2);
                InitTrend(controller, 3);
            }

            if (controller.recent_data[169] != 0)
            {
                AccumTrend(controller, 15, 0.1, 4); // Indoor Lower 온도
                AccumTrend(controller, 19, 0.1, 5); // Indoor Lower 습도
            }
            else
            {
                InitTrend(controller, 4);
                InitTrend(controller, 5);
            }

            if (controller.recent_data[170] != 0)
            {
                AccumTrend(controller, 16, 0.1, 6); // SA 온도
                AccumTrend(controller, 20, 0.1, 7); // SA 습도
            }
            else
            {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }
        }

        /// <summary>
        /// Produces one statistics entry for each of the eight slots, each tied to the register
        /// address of that slot, in the same slot order TrendDataLogging fills.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            Common.TrendLogItems data = new Common.TrendLogItems(controller);

            StatTrendData(controller, data, 213, 0, 1, 0, false);
            StatTrendData(controller, data, 217, 1, 1, 0, false);
            StatTrendData(controller, data, 214, 2, 1, 0, false);
            StatTrendData(controller, data, 218, 3, 1, 0, false);
            StatTrendData(controller, data, 215, 4, 1, 0, false);
            StatTrendData(controller, data, 219, 5, 1, 0, false);
            StatTrendData(controller, data, 216, 6, 1, 0, false);
            StatTrendData(controller, data, 220, 7, 1, 0, false);

            // Runs only after all eight slots have been summarized. It empties the gathered
            // samples and restarts the period clock, so the next summary covers only samples taken
            // after this call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return data;
        }
        #endregion

        #region Excel 로깅/출력
        /// <summary>
        /// One controller block is 10 columns wide, so datum moves by 10 only when the whole block is
        /// written. On any exception it returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                // The header layout is drawn first and the values are then written into the same
                // columns starting at datum, so both methods must share the 10-column plan.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Skipped when either call throws, because control jumps to the catch before this
                // line runs.
                datum += 10;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists the eight trend items with labels and register addresses in slot order, each 10
        /// units wide, under the controller's name.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup data = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("ra_temp"), 213) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("ra_humi2"), 217) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("indoor_upper_temperature"), 214) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("indoor_upper_humidity"), 218) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("indoor_lower_temperature"), 215) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("indoor_lower_humidity"), 219) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("sa_temper"), 216) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("sa_humi"), 220) { horizontalWidth = 10 }
                );


            return data;
        }

        /// <summary>
        /// Draws the fixed header and grid for one controller block: the name on row 4, item labels
        /// on rows 5 to 6, and data rows below to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. If the
        /// worksheet is null it draws nothing.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            //A. 컨트롤러 명 세팅
            int idx = datum + 7;
            // Merges row 4 from column datum to datum+7 for the controller name. With datum 1,
            // GetAddress returns "A4:H4".
            string range = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, idx);
            ws.Cells[range].Merge = true;
            this.SetExcelText(ws, range, 10F, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            //B. 내부의 Item 명 세팅
            idx = datum;
            idx += 1;
            // The RA temperature label spans two columns on row 5 only. With datum 1 that is
            // A5:B5.
            range = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, idx);
            ws.Cells[range].Merge = true;
            this.SetExcelText(ws, range, 10F, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ra_temp"));

            // The RA temperature and humidity take 2 columns each. The three other pairs take 1
            // column each and are merged down rows 5 to 6. That gives 2 + 2 + 6 = 10 columns
            // for the 8 items, which matches the step sizes in ExcelPrintDataForDaily.
            int row = 5;
            int start = idx + 1;
            idx = start + 1;
            // With datum 1 the RA humidity label covers C5:D5, and the six single labels that
            // follow fill columns E to J, one column each.
            range = OfficeOpenXml.ExcelCellBase.GetAddress(row, start, 5, idx);
            ws.Cells[range].Merge = true;
            this.SetExcelText(ws, range, 10F, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ra_humi2"));

            start = idx + 1;
            idx = start;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(row, start, 6, idx);
            ws.Cells[range].Merge = true;
            this.SetExcelText(ws, range, 10F, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("indoor_upper_temperature"));

            start = idx + 1;
            idx = start;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(row, start, 6, idx);
            ws.Cells[range].Merge = true;
            this.SetExcelText(ws, range, 10F, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("indoor_upper_humidity"));

            start = idx + 1;
            idx = start;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(row, start, 6, idx);
            ws.Cells[range].Merge = true;
            this.SetExcelText(ws, range, 10F, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("indoor_lower_temperature"));

            start = idx + 1;
            idx = start;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(row, start, 6, idx);
            ws.Cells[range].Merge = true;
            this.SetExcelText(ws, range, 10F, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("indoor_lower_humidity"));

            start = idx + 1;
            idx = start;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(row, start, 6, idx);
            ws.Cells[range].Merge = true;
            this.SetExcelText(ws, range, 10F, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("sa_temper"));

            start = idx + 1;
            idx = start;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(row, start, 6, idx);
            ws.Cells[range].Merge = true;
            this.SetExcelText(ws, range, 10F, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("sa_humi"));

            //C. 테두리 그리기			
            idx = datum + 7;
            // Draws a thin outer frame from row 4 to the last data row, across columns datum to
            // datum+7.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, idx),
                           OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                           OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, idx), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            idx = datum + 7;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, idx);
            // Thin lines above and below the label row separate it from the name row and from the
            // rows beneath.
            ws.Cells[range].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            idx = datum;
            idx += 7;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, idx);
            ws.Cells[range].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // A dotted line on the left of column datum+1 from row 6 down splits the two RA
            // temperature columns.
            idx = datum + 1;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(6, idx, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
            ws.Cells[range].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Thin left and right edges on columns datum+2 and datum+3 frame the RA humidity pair
            // from row 5 down.
            idx = datum + 2;
            int idx2 = idx + 1;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(5, idx, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, idx2);
            ws.Cells[range].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // idx2 moves in steps of 2 from datum+3, so the next three thin edge pairs fall on
            // columns datum+5, datum+7 and datum+9. The last of these gets only a left edge.
            idx2 += 2;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(5, idx2, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, idx2);
            ws.Cells[range].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            idx2 += 2;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(5, idx2, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, idx2);
            ws.Cells[range].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            idx2 += 2;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(5, idx2, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, idx2);
            ws.Cells[range].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            idx2 += 2;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(5, idx2, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, idx2);
            ws.Cells[range].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            idx = datum + 7;
            // Dotted separators go under rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The last
            // data row is left out because the outer frame already draws its bottom edge.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                range = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, idx);
                ws.Cells[range].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each register's log values into its own column. The RA items advance by 2 columns
        /// and the others by 1, so with datum 1 the registers land in columns 1, 3, 5, 6, 7, 8, 9
        /// and 10. If either the worksheet or the values are null, nothing is written.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int num = datum;
            ExcelPrintLogValues(ws, logValues, 213, num, false);
            num += 2;
            ExcelPrintLogValues(ws, logValues, 217, num, false);
            num += 2;
            ExcelPrintLogValues(ws, logValues, 214, num, false);
            num++;
            ExcelPrintLogValues(ws, logValues, 218, num, false);
            num++;
            ExcelPrintLogValues(ws, logValues, 215, num, false);
            num++;
            ExcelPrintLogValues(ws, logValues, 219, num, false);
            num++;
            ExcelPrintLogValues(ws, logValues, 216, num, false);
            num++;
            ExcelPrintLogValues(ws, logValues, 220, num, false);
        }

        // 추이 데이터 지점 가져오기, 최신 데이터 가져오면서 실제 추이데이터를 구할 수 있는지 확인..
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            // Returns -1 when items is null. Otherwise it replaces the list with the eight labels
            // in slot order, so position i matches GetTrendDataItemAddress(i). The controller
            // argument is not read.
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("ra_temp"));
            items.Add(Res2Str("ra_humi2"));
            items.Add(Res2Str("indoor_upper_temperature"));
            items.Add(Res2Str("indoor_upper_humidity"));
            items.Add(Res2Str("indoor_lower_temperature"));
            items.Add(Res2Str("indoor_lower_humidity"));
            items.Add(Res2Str("sa_temper"));
            items.Add(Res2Str("sa_humi"));

            return items.Count();
        }

        // 추이 데이터 지점 가져오기, 지점 번호에 해당하는 어드레스 반환..
        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index outside 0 to 7, so callers can tell that no trend
            // register exists for it.
            ushort addr = 65535;
            if (index == 0)
                addr = 213;
            else if (index == 1)
                addr = 217;
            else if (index == 2)
                addr = 214;
            else if (index == 3)
                addr = 218;
            else if (index == 4)
                addr = 215;
            else if (index == 5)
                addr = 219;
            else if (index == 6)
                addr = 216;
            else if (index == 7)
                addr = 220;

            return addr;
        }
        #endregion

        #region 폴링 데이터 전송
        /// <summary>
        /// The count matches the two request indexes, 0 and 1, that GetPollingData accepts.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: unit id, function code 3, start register, register count
        /// and a CRC over the first six bytes. Index 0 asks for 100 registers from 200, index 1 for
        /// 85 registers from 300, and any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort addr = 0;
            byte[] temp = null;

            if (index == 0)
            {
                byte[] pollingData = new byte[8];

                pollingData[0] = id;
                pollingData[1] = 3;

                addr = 200;
                temp = BitConverter.GetBytes(addr);
                // temp[1] is written before temp[0], so on a little-endian host the start register
                // goes out high byte first.
                pollingData[2] = temp[1];
                pollingData[3] = temp[0];

                addr = 100;
                temp = BitConverter.GetBytes(addr);
                pollingData[4] = temp[1];
                pollingData[5] = temp[0];

                // The addr variable is reused to hold the CRC16 of bytes 0 to 5, which fills the
                // last two bytes of the request.
                addr = Util.CRC.GetCRC16(pollingData, 6);
                temp = BitConverter.GetBytes(addr);
                pollingData[6] = temp[1];
                pollingData[7] = temp[0];

                return pollingData;
            }
            else if (index == 1)
            {
                byte[] pollingData = new byte[8];

                pollingData[0] = id;
                pollingData[1] = 3;

                addr = 300;
                temp = BitConverter.GetBytes(addr);
                pollingData[2] = temp[1];
                pollingData[3] = temp[0];

                addr = 85;
                temp = BitConverter.GetBytes(addr);
                pollingData[4] = temp[1];
                pollingData[5] = temp[0];

                addr = Util.CRC.GetCRC16(pollingData, 6);
                temp = BitConverter.GetBytes(addr);
                pollingData[6] = temp[1];
                pollingData[7] = temp[0];

                return pollingData;
            }

            return null;
        }

        /// <summary>
        /// Gathers the replies to requests 0 and 1 in order. With 3 header bytes, 2 bytes per
        /// register and 2 CRC bytes, 100 registers give 205 bytes and 85 registers give 175 bytes.
        /// Any other length clears the buffer, so gathering restarts from the first reply.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // An empty buffer accepts only the first reply. It is stored from offset 0 with
                // its last two bytes left out.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 175)
                {
                    // The second reply is stored from offset 3, past its header. Only this
                    // completing step returns true.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }
        #endregion

        #region 로그 출력
        public int GetPrintPageWidth()
        {
            // The page is 600 pixels wide, which is 12 columns of 50 pixels.
            return 50 * 12;
        }

        /// <summary>
        /// Draws one page: the controller name in a 30-pixel band starting 70 pixels down, a
        /// 20-pixel label row, a 20-pixel row of measure captions, and then the value columns.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int maxWidth = GetPrintPageWidth();

            // 페이지 헤더 부분
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, maxWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            // The two RA labels are 100 pixels wide and the other six are 50 pixels wide, the same
            // 2-to-1 split as the Excel block.
            DrawTextWithRect(Res2Str("ra_temp"), g, mNormalFont, leftOffset + 0, topOffset, 50 * 2, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ra_humi2"), g, mNormalFont, leftOffset + 50 * 2, topOffset, 50 * 2, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("indoor_upper_temperature"), g, mNormalFont, leftOffset + 50 * 4, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("indoor_upper_humidity"), g, mNormalFont, leftOffset + 50 * 5, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("indoor_lower_temperature"), g, mNormalFont, leftOffset + 50 * 6, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("indoor_lower_humidity"), g, mNormalFont, leftOffset + 50 * 7, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("sa_temper"), g, mNormalFont, leftOffset + 50 * 8, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("sa_humi"), g, mNormalFont, leftOffset + 50 * 9, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // Ten 50-pixel measure captions span the first 500 pixels under the labels.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 0, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50 * 2, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50 * 3, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50 * 4, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50 * 5, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50 * 6, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50 * 7, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50 * 8, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50 * 9, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // 페이지 데이터 부분
            int dataTop = topOffset;
            // leftOffset moves 50 pixels per item, and only the two RA items pass true. PageNo is
            // passed through to PrintLogDataItem for each column.
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 217, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 215, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 219, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 216, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, false, PageNo);
        }
        #endregion

        #region UI 관리
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // A new detail view is created on each call and its UI is initialized before it is
            // returned, so the caller gets a ready view.
            XProtocol.DetailView.BaseDetailView dv = new DV_HVACDDC470_PELLARIX_BRIMENIX_V110(controller);
            dv.InitializeUI();

            return dv;
        }

        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Starts the tile with placeholder readings "-0℃ / -0%" and shows only the first value
            // row. UpdateUIForControllerItem later fills in real text and decides which sensor
            // rows are visible.
            return new BRIMENIXControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("control_sensor"), "-0℃ / -0%",
                                            Res2Str("ra_sensor"), "-0℃ / -0%",
                                            Res2Str("indoor_upper_sensor"), "-0℃ / -0%",
                                            Res2Str("indoor_lower_sensor"), "-0℃ / -0%", 5,
                                            Res2Str("sa_sensor"), "-0℃ / -0%",
                                            "", "", false, false, false)
            {
                IsShowValue1 = true,
                IsShowValue2 = false,
                IsShowValue3 = false,
                IsShowValue4 = false,
                IsShowValue5 = false,
                IsShowValue6 = false,
                IsBarderCollor = "#FF2A2A2A"
            };
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            // Items of any other type are ignored, so NoReply has no effect on them.
            BRIMENIXControllerItem cItem = item as BRIMENIXControllerItem;
            if (cItem != null)
                cItem.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // The method returns without changes when the item is not a BRIMENIXControllerItem.
            BRIMENIXControllerItem cItem = item as BRIMENIXControllerItem;
            if (cItem == null)
                return;

            byte[] temp = new byte[2];

            // BRIMENIX DDC Panel UI가 하나로 통합되어 Control Sensor 선택에 따라 이름 표시 변경
            if (controller.UseScheduleName != null)
            {
                // The tile name is replaced only when a schedule name is set. When it is null, the
                // current name stays.
                cItem.ControllerName = controller.UseScheduleName;
            }
            // 제어센서
            Int16 result = Util.CalAddress.mGetConverterAddrToInt16(packet, 355);
            // The selected control sensor is named in the first row, and its border turns Cyan
            // while the other two turn #FFB347. A value outside 0 to 2 leaves the previous text
            // and colours unchanged.
            if (result == (int)Defines.BRIMENIX_CONTROL_SENSOR.RA)
            {
                cItem.Value1Current = Res2Str("ra_sensor");
                cItem.IsRABarderCollor = "Cyan";
                cItem.IsIndoorUpperBarderCollor = "#FFB347";
                cItem.IsIndoorLowerBarderCollor = "#FFB347";
            }
            else if (result == (int)Defines.BRIMENIX_CONTROL_SENSOR.INDOOR_UPPER)
            {
                cItem.Value1Current = Res2Str("indoor_upper_sensor");
                cItem.IsRABarderCollor = "#FFB347";
                cItem.IsIndoorUpperBarderCollor = "Cyan";
                cItem.IsIndoorLowerBarderCollor = "#FFB347";
            }
            else if (result == (int)Defines.BRIMENIX_CONTROL_SENSOR.INDOOR_LOWER)
            {
                cItem.Value1Current = Res2Str("indoor_lower_sensor");
                cItem.IsRABarderCollor = "#FFB347";
                cItem.IsIndoorUpperBarderCollor = "#FFB347";
                cItem.IsIndoorLowerBarderCollor = "Cyan";
            }

            // RA(환기부) 온도, 습도
            result = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
            // Raw values are tenths. For example, raw 235 at register 213 and raw 456 at register
            // 217 give "23.5℃ / 45.6%".
            cItem.Value2Current = string.Format("{0:F1}℃", result * 0.1);
            result = Util.CalAddress.mGetConverterAddrToInt16(packet, 217);
            cItem.Value2Current += string.Format(" / {0:F1}%", result * 0.1);
            // Register 367 being 0 hides the RA row, and any nonzero value shows it. Registers 368
            // to 370 do the same for the rows that follow.
            if (Util.CalAddress.mGetConverterAddrToInt16(packet, 367) == 0) cItem.IsShowValue2 = false; else cItem.IsShowValue2 = true;

            // Indoor Upper 센서 온도, 습도
            result = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
            cItem.Value3Current = string.Format("{0:F1}℃", result * 0.1);
            result = Util.CalAddress.mGetConverterAddrToInt16(packet, 218);
            cItem.Value3Current += string.Format(" / {0:F1}%", result * 0.1);
            if (Util.CalAddress.mGetConverterAddrToInt16(packet, 368) == 0) cItem.IsShowValue3 = false; else cItem.IsShowValue3 = true;
            
            // Indoor Lower 센서 온도, 습도
            result = Util.CalAddress.mGetConverterAddrToInt16(packet, 215);
            cItem.Value4Current = string.Format("{0:F1}℃", result * 0.1);
            result = Util.CalAddress.mGetConverterAddrToInt16(packet, 219);
            cItem.Value4Current += string.Format(" / {0:F1}%", result * 0.1);
            if (Util.CalAddress.mGetConverterAddrToInt16(packet, 369) == 0) cItem.IsShowValue4 = false; else cItem.IsShowValue4 = true;
 
            // SA 센서 온도, 습도
            result = Util.CalAddress.mGetConverterAddrToInt16(packet, 216);
            cItem.Value5Current = string.Format("{0:F1}℃", result * 0.1);
            result = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
            cItem.Value5Current += string.Format(" / {0:F1}%", result * 0.1);
            if (Util.CalAddress.mGetConverterAddrToInt16(packet, 370) == 0) cItem.IsShowValue5 = false; else cItem.IsShowValue5 = true;

            // The run and warning flags are copied from the controller rather than decoded from
            // the packet. IsConnected is set because a reply is being applied, and
            // NoReplyForControllerItem handles the opposite case.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {

        }
        #endregion

        #region 공통처리
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Changes a bit of register 246, the same register CheckControllerIsRunning tests bit
            // 0 of. "Run" and "Stop" are passed as the texts for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 246, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
            DateTime now = DateTime.Now;

            // Writes six registers from 200 in the order hour, minute, second, day, month and
            // year, with the year sent as its offset from 2000. If no packet is built, nothing is
            // queued.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000});
            if (packet == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
        #endregion

        // Values of the control sensor register 355, as the detail view's list offers them.
        private static class Defines
        {
            public enum BRIMENIX_CONTROL_SENSOR
            {
                RA = 0,
                INDOOR_UPPER = 1,
                INDOOR_LOWER = 2
            }
        }
    }
}
