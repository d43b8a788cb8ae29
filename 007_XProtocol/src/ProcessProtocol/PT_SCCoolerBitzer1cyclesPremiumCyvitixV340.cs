/*
 * Handles one controller model over Modbus. It builds two read requests that together cover
 * addresses 200 to 400 and joins the two replies into one buffer. That buffer is then decoded into
 * run and warning flags, a keyed alarm list, list-row values and trend samples. Trend handling is
 * split in two steps that share the controller's loggingDataForStatus slots: TrendDataLogging is
 * called per sample to keep max, min, sum and count for seven channels, and SummaryTrendData later
 * turns them into rounded records and clears the slots. The same seven keys (217, 218 and 222 to
 * 226) drive the Excel daily sheet, the printed log and the trend item list, and
 * GetControllingString turns setting writes into readable log lines. Run/stop and clock writes go
 * out through the shared XProtocolManager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// One shared instance serves every controller of this model. Per-controller state is read from
    /// and written to the Controller passed into each method, and the only data this class sets up
    /// itself is the polling list.
    /// </summary>
    class PT_SCCoolerBitzer1cyclesPremiumCyvitixV340 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region ISingleton 멤버

        /// <summary>
        /// Marked volatile so that a thread which sees a non-null reference outside the lock in
        /// Instance also sees a fully constructed object.
        /// </summary>
        private static volatile PT_SCCoolerBitzer1cyclesPremiumCyvitixV340 _instance = null;
        /// <summary>
        /// Lock object that is used only while the single instance is first created.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked creation: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from building two objects.
        /// </summary>
        public static PT_SCCoolerBitzer1cyclesPremiumCyvitixV340 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzer1cyclesPremiumCyvitixV340();
                }
            }

            return _instance;
        }
        #endregion
        

        /// <summary>
        /// Private, so Instance is the only way to obtain an object of this class.
        /// </summary>
        private PT_SCCoolerBitzer1cyclesPremiumCyvitixV340()
        {
            // Filled once here and then read by GetPollingDataCount, GetPollingData and
            // CheckRecvData. The list order is the order in which replies are expected, because
            // CheckRecvData picks the expected size by position.
            _polling = new List<PollingItem>();
            // Function 3 reads holding registers: 101 registers from 200 covers 200 to 300, and
            // the next request reads 100 from 301, covering 301 to 400. Together they reach every
            // address handled in GetControllingString, with no gap and no overlap.
            _polling.Add(new PollingItem { Index = 1, Function = 3, StartAddress = 200, Quantity = 101 });
            _polling.Add(new PollingItem { Index = 2, Function = 3, StartAddress = 301, Quantity = 100 });
            
        }

        /// <summary>
        /// Builds the change-log line for a write of value to address: the item name, the localized
        /// "changed" word, and then either the value with its unit or a label chosen by the value.
        /// An unlisted address, or a listed enumeration whose value matches no branch, returns the
        /// empty string rather than throwing.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                // Settings where 0 means the feature is off: 0 prints the "unused" label and any
                // other value prints as a number with its unit. For example, 3.5 with unit "bar"
                // gives "<name> <changed> : 3.5bar".
                case 248:   //In St1 Start
                case 249:   //In St2 Run
                case 250:   //In St3 Run
                case 251:   //In St4 Run
                case 252:   //In St5 Run
                case 253:   //In St6 Run
                case 265:   //In P 설정
                case 274:   //Control T 설정 A
                case 276:   //Control T 설정
                case 277:   //Compressor Current 최대
                case 278:   //Compressor Run Hz 최대
                case 279:   //Compressor Run Hz 최대
                case 280:   //Low Temperature High 경고
                case 281:   //Low Temperature 히팅
                case 282:   //High Temperature High 경고
                case 289:   //Stop Delay Time
                case 290:   //Compressor ON OFF Difference
                case 291:   //Inverter Control Max
                case 292:   //HP P-gain factor
                case 293:   //DP P-gain factor
                case 294:   //Supercooling P-gain factor
                case 295:   //Alarm LP P-gain factor
                case 296:   //Alarm HP P-gain factor
                case 297:   //Expansion valve gain
                case 298:   //Suction actuating gain
                case 299:   //Discharge actuating gain
                case 300:   //Heating action gain
                case 301:   //PI control gain
                case 302:   //Motor Control P-Gain
                case 303:   //Motor Control P-Gain
                case 304:   //Cooler control P-Gain
                case 305:   //Cooler control P-Gain
                case 306:   //PID constant control D-Gain
                case 308:   //Pumpdown Pressure
                case 353:   //HP Temperature Gain
                case 354:   //HP Temperature Integration Time
                case 355:   //HP Temperature Derivative Time
                    //Set Value Process
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // These two use -50.1 rather than 0 as the "unused" marker, so 0 is printed as a
                // real value. The test is an exact double comparison, so only that exact value
                // selects the label.
                case 310:   //FAN SPEED ON
                case 311:   //FAN SPEED OFF
                    if (value == -50.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Settings with no off state: every value, 0 included, is printed as a number
                // followed by its unit.
                case 255:   //Low Pressure
                case 256:   //High Pressure
                case 257:   //Air Temperature
                case 258:   //Discharge Temperature
                case 259:   //DP&M Pressure
                case 260:   //DP&M Temperature
                case 261:   //DP Temperature Safety switch
                case 262:   //Oil Temperature
                case 267:   //NTC 어스기준 연결 TEMP.
                case 268:   //PTC 어스기준 연결 TEMP.
                case 270:   //온도약 물성치 설정
                case 284:   //응축기 Pressure OPB.
                case 285:   //응축기 Pressure CUT-OUT
                case 286:   //응축기 Pressure CUT-IN
                case 307:   //Compressor Current [A]
                case 309:   //FAN Control INHALE Target TEMP.
                case 320:   //Limit for low pressure
                case 321:   //Limit for high pressure
                case 322:   //OIL Level Switch P1
                case 323:   //OIL Level Switch P2
                case 324:   //HP & DP & OIL FLOW Monitoring TIME
                case 325:   //OIL & Water FLOW Monitoring TIME
                case 326:   //Pressure Monitoring Start Time
                case 327:   //Pressure Monitoring Interval
                case 330:   //Max  Operation frequency HZ
                case 331:   //Max operation frequency 30~65 Hz
                case 332:   //Min Discharge Temperature
                case 333:   //Max Discharge Temperature
                case 334:   //Max HP Pressure
                case 335:   //Max DP Pressure
                case 336:   //Max DPM Pressure
                case 337:   //Maximum Oil Temperature
                case 338:   //Max op pressure for liquid injection control
                case 339:   //Min op pressure for liquid injection control
                case 340:   //Max DEF pressure for liquid injection control
                case 341:   //Min Def pressure for liquid injection control
                case 342:   //Max HP pressure for liquid injection control
                case 343:   //Min HP pressure for liquid injection control
                case 344:   //Max OP pressure for HP control
                case 345:   //DEF pressure for frequency control
                case 346:   //Max HP pressure limit for unload
                case 347:   //Max Def Pressure For Unload
                case 348:   //Max OP pressure for Unload
                case 349:   //CT수온 Cut-out
                case 350:   //CT수온 Cut-in
                case 351:   //POS 모듈 High TEMP
                case 352:   //Safe Temperature
                case 356:   //Inverter approach current
                case 357:   //Inverter allowable current
                case 358:   //Motor pump-down Time
                case 359:   //Motor temperature switch
                case 382:   //Motor Min Speed
                case 383:   //Motor Max Speed
                case 384:   //DC Voltage
                case 385:   //DC Current
                case 386:   //Inverter IGBT temperature
                case 390:   //PID BUFFER 사용시 Control Gain
                case 391:   //Oil Sump Heater 사용시 Pumpdown
                case 398:   //Cooler VFD Master Contunue
                    //Set Value Process
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // From here on, most cases map a small integer code to a localized label, and a
                // code outside the listed ones leaves str empty.
                case 263:   //Cooler Control Function
                    //0:압력제어, 1:온도제어, 2:압력&온도제어
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_pressure"));
                    break;
                case 264:   //가동 매뉴얼/자동
                    //0:MANUAL ON, 1:AUTO ON
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 266:   //Cooler Control Sequencial Interval
                    //0:시간설정, 1:Runtime보정
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;
                case 271:   //Event Selection
                    //0:유니트쿨러, 1:칠러
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    break;
                case 272:   //Oil Pump Type
                    //0:CSH, 1:HS65, 2:HS74, 3:Hanbell
                    if (value == 0)
                        str = string.Format("{0} {1} : CSH", itemName, Res2Str("changed"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : HS65", itemName, Res2Str("changed"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : HS74", itemName, Res2Str("changed"));
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hanbell"));
                    break;
                case 273:   //Condenser Type
                    //0:YD_TYPE, 1:PW_TYPE
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    break;
                case 275:   //CUT-OUT/CUT-IN 기능
                    //0:1단계, 1:3단계
                    if (value == 0)
                        str = string.Format("{0} {1} : 1단계", itemName, Res2Str("changed"), Res2Str("step1_2"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : 3단계", itemName, Res2Str("changed"), Res2Str("step3_2"));
                    break;
                case 283:   //Low Temperature Monitoring 기능
                    //0:unused, 1:time, 2:temp
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                // On/off switches: 0 prints "unused" and 1 prints "used"; any other value gives no
                // text.
                case 312:   //Control equipment start LP unstable
                case 313:   //Control equipment start HP unstable
                case 314:   //Control equipment start DP unstable
                case 315:   //Control equipment start OIL FLOW unstable 
                case 316:   //Control equipment start WATER FLOW unstable
                case 317:   //발생시 Control,장치 Rund/Stop
                case 392:   //Cooler VFD ALARM Function 
                    //0:unused, 1:used
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Both settings select which sensor a reference temperature comes from.
                // CheckWarningData decodes the same 0 to 4 codes again to label two of the sensor
                // alarms.
                case 318:   //Control의 기준온도 사용 설정
                case 319:   //Warning기준온도 사용 설정
                    //0:unused, 1:current_sensor 2:inhale_temp_sensor 3:inlet_temper_sensor, 4:outlet_temper_sensor
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("current_sensor"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inhale_temp_sensor"));
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inlet_temper_sensor"));
                    else if (value == 4)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("outlet_temper_sensor"));
                    break;
                case 328:   //Water Cooled Condenser RUN time
                    //0:unused, 1:heater 2:natural 3:hotgas
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;
                case 329:   //Oil Heater RUN Type
                    //0:CYCLE, 1:INPUT, 2:CYCLE_COUNT, 3:COMP_RUN_TIME
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_count"));
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;
                case 374:   //Motor Control Type
                case 375:   //MPC Control Type
                    //0:Controller 온도 기준, 1:LP, 2:HP
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    break;
                case 396:   //Cooler VFD Control TYPE
                    //0:OFS, 1:MPV
                    if (value == 0)
                        str = string.Format("{0} {1} : OFS", itemName, Res2Str("changed"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : MPV", itemName, Res2Str("changed"));
                    break;
                case 254:   //Operation Unload Type
                    if (value == -2)
                        str = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    else if (value == -1)
                    {
                        if (controller.recent_data[72] == 3)
                            str = string.Format("{0} {1} : 66%", itemName, Res2Str("changed"));
                        else
                            str = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                    }
                    else if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // The percentage scale depends on recent_data[72]. When it is 3, codes 1, 2 and 3
                // read as 33%, 66% and 100%; otherwise they read as 50%, 75% and 100%. So code 2
                // prints 66% or 75% depending on that stored value.
                case 393:   //COP Maximum Unloading Ctrl
                    if (controller.recent_data[72] == 3)
                    {
                        if (value == 0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : 33%", itemName, Res2Str("changed"));
                        else if (value == 2)
                            str = string.Format("{0} {1} : 66%", itemName, Res2Str("changed"));
                        else if (value == 3)
                            str = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        if (value == 0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        else if (value == 2)
                            str = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        else if (value == 3)
                            str = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));

                    }
                    break;
                // Here -0.1 is the "unused" marker and is compared exactly, so 0 prints as an
                // ordinary value with its unit.
                case 397:   //Max COP Alarm Limit
                    if (value == -0.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Codes 1 and 2 change meaning with recent_data[63]: when it is 1 they are
                // temperature and time-plus-temperature, otherwise pressure and
                // time-plus-pressure. Unlike the other enumerations, an unknown code still
                // produces a line, ending in "unknown".
                case 399:   //Cooler VFD Control Type
                    if (controller.recent_data[63] == 1)
                    {
                        if (value == 0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 2)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                        else
                            str = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        if (value == 0)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                        else if (value == 2)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_press"));
                        else
                            str = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    break;
                // 0 is cooling and 1 is heating; any other code gives no text.
                case 400:   //Heating Operation Mode
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
            }

            return str;
        }

        /// <summary>
        /// Fills items with the active alarms found in four warning bytes of a reassembled data
        /// buffer and returns how many there are, or -1 when items is null. Each key is a fixed
        /// alarm number from 0 to 31 and each value is its label. data must be long enough for
        /// bytes 93 to 96 and for the reads of addresses 319 made through CalAddress.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first means a key from an earlier call never stays once its bit drops, and
            // the Add calls below cannot collide with old keys.
            items.Clear();

            // Byte 94 supplies alarm numbers 0 to 7, one per bit from 0x01 up; for example,
            // data[94] = 0x05 adds keys 0 and 2. Byte 93 then supplies 8 to 15, so the numbering
            // starts in the second byte of the pair.
            ushort address = 94;
            //AIR_BLOW_ALARM
            if ((data[address] & 0x0001) > 0)
                items.Add(0, Res2Str("air_blow_alarm"));
            //ALARM_COMP (INVERTER 비정상 및 software 보호 상황 등 다수)
            if ((data[address] & 0x0002) > 0)
                items.Add(1, Res2Str("alarm_comp"));
            //LP_INPUT_ALARM (Pressure 신호 입력시 Err)
            if ((data[address] & 0x0004) > 0)
                items.Add(2, Res2Str("lp_input_alarm"));
            //HP_INPUT_ALARM
            if ((data[address] & 0x0008) > 0)
                items.Add(3, Res2Str("hp_input_alarm"));
            //INT_ALARM (Init TIMEOUT 발생)
            if ((data[address] & 0x0010) > 0)
                items.Add(4, Res2Str("int_alarm"));
            //OIL_FLOW_ALARM (O/P 입력상태 Err) -o
            if ((data[address] & 0x0020) > 0)
                items.Add(5, Res2Str("oil_flow_alarm"));
            //OIL_LEVEL_ALARM (O/P 입력상태 Err) -o
            if ((data[address] & 0x0040) > 0)
                items.Add(6, Res2Str("oil_level_alarm"));
            //OIL_DP_ALARM (O/P 입력상태 Err) -o
            if ((data[address] & 0x0080) > 0)
                items.Add(7, Res2Str("oil_dp_alarm"));

            address = 93;
            //ALARM_RP
            if ((data[address] & 0x0001) > 0)
                items.Add(8, Res2Str("alarm_rp"));
            //CF1_ALARM
            if ((data[address] & 0x0002) > 0)
                items.Add(9, Res2Str("cf1_alarm"));
            //CF2_ALARM
            if ((data[address] & 0x0004) > 0)
                items.Add(10, Res2Str("cf2_alarm"));
            //CF3_ALARM
            if ((data[address] & 0x0008) > 0)
                items.Add(11, Res2Str("cf3_alarm"));
            //CF4_ALARM
            if ((data[address] & 0x0010) > 0)
                items.Add(12, Res2Str("cf4_alarm"));
            //LP_UNSTABLE_ALARM
            if ((data[address] & 0x0020) > 0)
                items.Add(13, Res2Str("lp_unstable_alarm"));
            //HP_ALARM
            if ((data[address] & 0x0040) > 0)
                items.Add(14, Res2Str("hp_alarm"));
            //DP_ALARM
            if ((data[address] & 0x0080) > 0)
                items.Add(15, Res2Str("dp_alarm"));

            // Byte 96 supplies 16 to 23 and byte 95 supplies 24 to 31. In this byte, keys 19 and
            // 20 are swapped against bit order: bit 0x08 gives key 20 and bit 0x10 gives key 19.
            address = 96;
            //LP_SENSOR_ALARM
            if ((data[address] & 0x0001) > 0)
                items.Add(16, Res2Str("lp_sensor_alarm"));
            //HP_SENSOR_ALARM
            if ((data[address] & 0x0002) > 0)
                items.Add(17, Res2Str("hp_sensor_alarm"));
            //OP_SENSOR_ALARM
            if ((data[address] & 0x0004) > 0)
                items.Add(18, Res2Str("op_sensor_alarm"));
            //CONTROL_SENSOR_ALARM
            if ((data[address] & 0x0008) > 0)
                items.Add(20, Res2Str("control_sensor_alarm"));
            //DISCHARGE_SENSOR_ALARM
            if ((data[address] & 0x0010) > 0)
                items.Add(19, Res2Str("discharge_sensor_alarm"));
            //OIL_SENSOR_ALARM
            if ((data[address] & 0x0020) > 0)
                items.Add(21, Res2Str("oil_sensor_alarm"));
            // The label for bit 0x40 is not fixed. It names the sensor selected by setting 318,
            // read from the controller's byte_recent_data, using the same 0 to 4 codes as
            // GetControllingString. A code above 4 leaves the label empty.
            ushort haddr = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(controller.byte_recent_data, 318);
            string strSensorNot = "";
            if (haddr == 0)
                strSensorNot = Res2Str("unused");
            else if (haddr == 1)
                strSensorNot = Res2Str("current_sensor");
            else if (haddr == 2)
                strSensorNot = Res2Str("inhale_temp_sensor");
            else if (haddr == 3)
                strSensorNot = Res2Str("inlet_temper_sensor");
            else if (haddr == 4)
                strSensorNot = Res2Str("outlet_temper_sensor");
            //ALARM_NTC -> PTC
            if ((data[address] & 0x0040) > 0)
                items.Add(22, strSensorNot);
            // The label for bit 0x80 uses setting 319, read from this data buffer instead. A code
            // above 4 keeps whichever label was chosen for 318 just above.
            haddr = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 319);
            if (haddr == 0)
                strSensorNot = Res2Str("unused");
            else if (haddr == 1)
                strSensorNot = Res2Str("current_sensor");
            else if (haddr == 2)
                strSensorNot = Res2Str("inhale_temp_sensor");
            else if (haddr == 3)
                strSensorNot = Res2Str("inlet_temper_sensor");
            else if (haddr == 4)
                strSensorNot = Res2Str("outlet_temper_sensor");
            //ALARM_PTC -> WARNING_NTC
            if ((data[address] & 0x0080) > 0)
                items.Add(23, strSensorNot);

            // Bit 0x80 of this byte adds the literal text "MPV" rather than a localized label.
            address = 95;
            //DISCHARGE_HIGH_TEMP_ALARM
            if ((data[address] & 0x0001) > 0)
                items.Add(24, Res2Str("discharge_high_temp_alarm"));
            //OIL_FAN_ALARM
            if ((data[address] & 0x0002) > 0)
                items.Add(25, Res2Str("oil_fan_alarm"));
            //ALARM_LOW_TEMPER
            if ((data[address] & 0x0004) > 0)
                items.Add(26, Res2Str("alarm_low_temper"));
            //ALARM_HIGH_TEMPER
            if ((data[address] & 0x0008) > 0)
                items.Add(27, Res2Str("alarm_high_temper"));
            //MP_ALARM
            if ((data[address] & 0x0010) > 0)
                items.Add(28, Res2Str("mp_alarm"));
            //WATER_FLOW_ALARM
            if ((data[address] & 0x0020) > 0)
                items.Add(29, Res2Str("water_flow_alarm"));
            //SUPERCOOLING_ALARM
            if ((data[address] & 0x0040) > 0)
                items.Add(30, Res2Str("supercooling_alarm"));
            //MPV_ALARM
            if ((data[address] & 0x0080) > 0)
                items.Add(31, "MPV");

            // Every bit of the four bytes maps to a distinct key, so the count equals the number
            // of set bits, from 0 up to 32.
            return items.Count();
        }

        /// <summary>
        /// Reads bit 0x01 of the byte that follows the buffer position of address 244, the same
        /// address RunControl writes through XProtocolManager. All other bits of that byte are
        /// ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int index1 = Util.CalAddress.mGetConverterAddressPos(244);
            if ((data[index1 + 1] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Treats the four bytes starting at the position of address 245 as one alarm word. Any
        /// nonzero byte makes this true, without checking which bit is set.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int index1 = Util.CalAddress.mGetConverterAddressPos(245);
            if (data[index1] > 0 || data[index1 + 1] > 0 || data[index1 + 2] > 0 || data[index1 + 3] > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Adds one sample to each of seven running statistics held in
        /// controller.loggingDataForStatus, slots 0 to 6. A slot is fed only while its enable flag
        /// in recent_data (112 to 118) equals 1, and the sample is the matching raw reading times
        /// 0.1; for example, 235 becomes 23.5. SummaryTrendData reads these slots later, so both
        /// methods must keep the same slot order.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = 0;
            //SUCTION -> LP
            int index = 0;
            // Slot 0 uses flag 112 and reading 17 and is reported under key 217. A flag other than
            // 1 sets the count to 0 instead of skipping, which discards the samples gathered so
            // far in this period.
            if (controller.recent_data[112] == 1)
            {
                value = controller.recent_data[17] * 0.1;
                // The first sample after a reset seeds max, min and sum, so values left in the
                // slot from earlier are overwritten rather than compared.
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    // Later samples widen the range and add to the sum. For example, samples 2.0,
                    // 3.5 and 1.5 end with max 3.5, min 1.5, sum 7.0 and count 3.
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
            //DISCHARGE -> HP
            index++;
            // Slot 1 uses flag 113 and reading 18 and is reported under key 218.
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
            else
                controller.loggingDataForStatus[index].count = 0;
            //AIR TEMP -> OP
            index++;
            // Slot 2 uses flag 114 and reading 22 and is reported under key 222; readings 19 to 21
            // are not logged.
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
            else
                controller.loggingDataForStatus[index].count = 0;
            //DISCHARGE TEMP -> TEMP
            index++;
            // Slot 3 uses flag 115 and reading 23 and is reported under key 223.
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
            else
                controller.loggingDataForStatus[index].count = 0;
            //OIL TEMP -> OIL
            index++;
            // Slot 4 uses flag 116 and reading 24 and is reported under key 224.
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
            else
                controller.loggingDataForStatus[index].count = 0;
            //DP&M TEMP ->  MP
            index++;
            // Slot 5 uses flag 117 and reading 25 and is reported under key 225.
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
            else
                controller.loggingDataForStatus[index].count = 0;
            //CURRENT -> Current
            index++;
            // Slot 6 uses flag 118 and reading 26 and is reported under key 226.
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
            else
                controller.loggingDataForStatus[index].count = 0;
        }
        /// <summary>
        /// Closes a logging period. Every slot with at least one sample becomes a trend record of
        /// max, average and min, each rounded to one decimal, under a fixed key (slots 0 to 6 map
        /// to 217, 218, 222, 223, 224, 225, 226). Slots with count 0 add nothing, so the result can
        /// hold fewer than seven records.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double MaxValue = 0, MinValue = 0, AvgValue = 0;
            TrendLogItems lItem = new TrendLogItems(controller);

            //SUCTION -> LP
            int index = 0;
            // Max and min are rounded only here; the slot values keep full precision while samples
            // are being added.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                MaxValue = controller.loggingDataForStatus[index].max;
                MaxValue = Math.Round(MaxValue, 1);
                MinValue = controller.loggingDataForStatus[index].min;
                MinValue = Math.Round(MinValue, 1);
                // The average is computed from the unrounded sum and then rounded. For example,
                // sum 7.0 over count 3 gives 2.333 and is stored as 2.3.
                AvgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                AvgValue = Math.Round(AvgValue, 1);

                // The last argument is 0 for every record added in this class.
                lItem.AddTrendItem(217, MaxValue, AvgValue, MinValue, 0);
            }
            //DISCHARGE -> HP
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                MaxValue = controller.loggingDataForStatus[index].max;
                MaxValue = Math.Round(MaxValue, 1);
                MinValue = controller.loggingDataForStatus[index].min;
                MinValue = Math.Round(MinValue, 1);
                AvgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                AvgValue = Math.Round(AvgValue, 1);

                lItem.AddTrendItem(218, MaxValue, AvgValue, MinValue, 0);
            }
            //AIR TEMP -> OP
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                MaxValue = controller.loggingDataForStatus[index].max;
                MaxValue = Math.Round(MaxValue, 1);
                MinValue = controller.loggingDataForStatus[index].min;
                MinValue = Math.Round(MinValue, 1);
                AvgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                AvgValue = Math.Round(AvgValue, 1);

                lItem.AddTrendItem(222, MaxValue, AvgValue, MinValue, 0);
            }
            //DISCHARGE TEMP -> TEMP
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                MaxValue = controller.loggingDataForStatus[index].max;
                MaxValue = Math.Round(MaxValue, 1);
                MinValue = controller.loggingDataForStatus[index].min;
                MinValue = Math.Round(MinValue, 1);
                AvgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                AvgValue = Math.Round(AvgValue, 1);

                lItem.AddTrendItem(223, MaxValue, AvgValue, MinValue, 0);
            }
            //OIL TEMP -> OIL
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                MaxValue = controller.loggingDataForStatus[index].max;
                MaxValue = Math.Round(MaxValue, 1);
                MinValue = controller.loggingDataForStatus[index].min;
                MinValue = Math.Round(MinValue, 1);
                AvgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                AvgValue = Math.Round(AvgValue, 1);

                lItem.AddTrendItem(224, MaxValue, AvgValue, MinValue, 0);
            }
            //DP&M TEMP ->  MP
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                MaxValue = controller.loggingDataForStatus[index].max;
                MaxValue = Math.Round(MaxValue, 1);
                MinValue = controller.loggingDataForStatus[index].min;
                MinValue = Math.Round(MinValue, 1);
                AvgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                AvgValue = Math.Round(AvgValue, 1);

                lItem.AddTrendItem(225, MaxValue, AvgValue, MinValue, 0);
            }
            //CURRENT -> Current
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                MaxValue = controller.loggingDataForStatus[index].max;
                MaxValue = Math.Round(MaxValue, 1);
                MinValue = controller.loggingDataForStatus[index].min;
                MinValue = Math.Round(MinValue, 1);
                AvgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                AvgValue = Math.Round(AvgValue, 1);

                lItem.AddTrendItem(226, MaxValue, AvgValue, MinValue, 0);
            }

            // Clearing comes only after every slot has been read; moving it earlier would lose
            // this period's data.
            controller.ClearLoggingBuffer();

            // Marks the start of the next logging period with the local clock.
            controller.first_data_logging_time = DateTime.Now;

            return lItem;
        }
        /// <summary>
        /// Writes one controller's block of the daily sheet starting at column datum. Any exception
        /// returns false and leaves datum unchanged, although cells written before the failure stay
        /// on the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);

                // Seven is the width of the block drawn by ExcelBaseLayout_Daily, so blocks for
                // consecutive controllers sit side by side without overlapping.
                datum += 7;
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Lists the seven trend keys with their chart labels. The keys match those produced by
        /// SummaryTrendData, while the label order here is independent of the sheet and print
        /// column order.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup cItem = new ExcelDraw.ExcelTrendGroup(controller.Name,
                new ExcelDraw.ExcelTrenditems[] {
                        new ExcelDraw.ExcelTrenditems(Res2Str("discharge"), 224),
                        new ExcelDraw.ExcelTrenditems("LP", 217),
                        new ExcelDraw.ExcelTrenditems("HP", 218),
                        new ExcelDraw.ExcelTrenditems(Res2Str("op"), 222),
                        new ExcelDraw.ExcelTrenditems(Res2Str("temper"), 223),
                        new ExcelDraw.ExcelTrenditems(Res2Str("oil"), 225),
                        new ExcelDraw.ExcelTrenditems("MP", 226)
                });

            return cItem;
        }
        /// <summary>
        /// Draws the fixed frame of a seven-column block whose first column is datum. Row 4 is
        /// merged across all seven columns for the controller name, rows 5 and 6 are merged per
        /// column for the headers, and data rows start at row 7. ExcelCellBase.GetAddress takes the
        /// row first, then the column, and nothing is drawn when ws is null.
        /// </summary>
        private void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int intD;
            string strK = string.Empty;
            // Last column of the block; for example, datum 2 spans columns 2 to 8.
            intD = datum + 6;
            strK = ExcelCellBase.GetAddress(4, datum, 4, intD);
            ws.Cells[strK].Merge = true;
            SetExcelText(ws, strK, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            intD = datum;
            // Each header is merged over rows 5 and 6, and intD++ moves to the next column. The
            // order LP, HP, OP, MP, control, discharge, oil must match the key order in
            // ExcelPrintData_Daily.
            strK = ExcelCellBase.GetAddress(5, datum, 6, intD++);
            ws.Cells[strK].Merge = true;
            SetExcelText(ws, strK, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("lp"));
            strK = ExcelCellBase.GetAddress(5, intD, 6, intD++);
            ws.Cells[strK].Merge = true;
            SetExcelText(ws, strK, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("hp"));
            strK = ExcelCellBase.GetAddress(5, intD, 6, intD++);
            ws.Cells[strK].Merge = true;
            SetExcelText(ws, strK, 10f, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("op"));
            strK = ExcelCellBase.GetAddress(5, intD, 6, intD++);
            ws.Cells[strK].Merge = true;
            SetExcelText(ws, strK, 10f, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("mp"));
            strK = ExcelCellBase.GetAddress(5, intD, 6, intD++);
            ws.Cells[strK].Merge = true;
            SetExcelText(ws, strK, 10f, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("control"));
            strK = ExcelCellBase.GetAddress(5, intD, 6, intD++);
            ws.Cells[strK].Merge = true;
            SetExcelText(ws, strK, 10f, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("discharge"));
            strK = ExcelCellBase.GetAddress(5, intD, 6, intD++);
            ws.Cells[strK].Merge = true;
            SetExcelText(ws, strK, 10f, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("oil"));

            intD = datum + 6;
            // Medium outline around the whole block, from row 4 down to the last data row, which
            // is row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, intD), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, intD), ExcelBorderStyle.Medium);

            intD = datum + 6;
            // Medium lines above and below the header rows, plus the line under row 6, separate
            // the title, the headers and the data.
            strK = ExcelCellBase.GetAddress(5, datum, 5, intD);
            ws.Cells[strK].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[strK].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            intD = datum;
            intD += 6;
            strK = ExcelCellBase.GetAddress(6, datum, 6, intD);
            ws.Cells[strK].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;


            // A medium right border on each of the seven columns, running from the headers down to
            // the last data row.
            intD = datum;
            strK = ExcelCellBase.GetAddress(5, intD, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, intD);
            ws.Cells[strK].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            intD++;
            strK = ExcelCellBase.GetAddress(5, intD, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, intD);
            ws.Cells[strK].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            intD++;
            strK = ExcelCellBase.GetAddress(5, intD, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, intD);
            ws.Cells[strK].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            intD++;
            strK = ExcelCellBase.GetAddress(5, intD, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, intD);
            ws.Cells[strK].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            intD++;
            strK = ExcelCellBase.GetAddress(5, intD, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, intD);
            ws.Cells[strK].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            intD++;
            strK = ExcelCellBase.GetAddress(5, intD, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, intD);
            ws.Cells[strK].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            intD++;
            strK = ExcelCellBase.GetAddress(5, intD, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, intD);
            ws.Cells[strK].Style.Border.Right.Style = ExcelBorderStyle.Medium;


            intD = Convert.ToChar(datum + 6);
            // Thin bottom lines under data rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // last data row is left out because the medium outline already draws its bottom edge.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strK = ExcelCellBase.GetAddress(i + 7, datum, i + 7, intD);
                ws.Cells[strK].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }
        /// <summary>
        /// Writes the per-row averages of each key into the block's columns, at row i + 7 for
        /// record i, with keys in column order 217, 218, 222, 226, 223, 224, 225. Each array must
        /// hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, and only entries with bSet true
        /// are written, so unset rows stay blank.
        /// </summary>
        private void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int intD;

            string strK = string.Empty;

            intD = datum;
            // Because ContainsKey was checked first, lList stays null here only when the stored
            // array itself is null.
            if (logValues.ContainsKey(217))
            {
                LogValue[] lList = null;
                logValues.TryGetValue(217, out lList);
                if (lList != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (lList[i].bSet)
                        {
                            strK = ExcelCellBase.GetAddress(i + 7, intD);
                            SetExcelText(ws, strK, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, lList[i].avg);
                        }
                    }
                }
            }
            // The column advances even when a key is missing, so later keys still land under their
            // own headers.
            intD++;
            if (logValues.ContainsKey(218))
            {
                LogValue[] lList = null;
                logValues.TryGetValue(218, out lList);
                if (lList != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (lList[i].bSet)
                        {
                            strK = ExcelCellBase.GetAddress(i + 7, intD);
                            SetExcelText(ws, strK, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, lList[i].avg);
                        }
                    }
                }
            }
            intD++;
            if (logValues.ContainsKey(222))
            {
                LogValue[] lList = null;
                logValues.TryGetValue(222, out lList);
                if (lList != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (lList[i].bSet)
                        {
                            strK = ExcelCellBase.GetAddress(i + 7, intD);
                            SetExcelText(ws, strK, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, lList[i].avg);
                        }
                    }
                }
            }
            intD++;
            if (logValues.ContainsKey(226))
            {
                LogValue[] lList = null;
                logValues.TryGetValue(226, out lList);
                if (lList != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (lList[i].bSet)
                        {
                            strK = ExcelCellBase.GetAddress(i + 7, intD);
                            SetExcelText(ws, strK, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, lList[i].avg);
                        }
                    }
                }
            }
            intD++;
            if (logValues.ContainsKey(223))
            {
                LogValue[] lList = null;
                logValues.TryGetValue(223, out lList);
                if (lList != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (lList[i].bSet)
                        {
                            strK = ExcelCellBase.GetAddress(i + 7, intD);
                            SetExcelText(ws, strK, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, lList[i].avg);
                        }
                    }
                }
            }
            intD++;
            if (logValues.ContainsKey(224))
            {
                LogValue[] lList = null;
                logValues.TryGetValue(224, out lList);
                if (lList != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (lList[i].bSet)
                        {
                            strK = ExcelCellBase.GetAddress(i + 7, intD);
                            SetExcelText(ws, strK, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, lList[i].avg);
                        }
                    }
                }
            }
            intD++;
            if (logValues.ContainsKey(225))
            {
                LogValue[] lList = null;
                logValues.TryGetValue(225, out lList);
                if (lList != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (lList[i].bSet)
                        {
                            strK = ExcelCellBase.GetAddress(i + 7, intD);
                            SetExcelText(ws, strK, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, lList[i].avg);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills items with the seven trend labels and returns 7, or -1 when items is null. List
        /// position i corresponds to the key returned by GetTrendDataItemAddress(i), so the two
        /// methods must change together.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            // Cleared first so that repeated calls do not append a second set of labels.
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add("LP");  //SUCTION -> LP
            items.Add("HP");  //DISCHARGE -> HP
            items.Add(Res2Str("op")); //AIR TEMP -> OP
            items.Add(Res2Str("discharge"));
            items.Add(Res2Str("oil"));
            items.Add("MP");

            return items.Count();
        }
        /// <summary>
        /// Maps a trend list position to its data key: 0 to 223, 1 to 217, 2 to 218, 3 to 222, 4 to
        /// 224, 5 to 225, 6 to 226. Any other index, negative ones included, returns 65535, which
        /// matches none of the keys used here.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort key2 = 65535;

            if (index == 0)
                key2 = 223;
            else if (index == 1) //SUCTION -> LP
                key2 = 217;
            else if (index == 2) //DISCHARGE -> HP
                key2 = 218;
            else if (index == 3) //AIR TEMP -> OP
                key2 = 222;
            else if (index == 4)
                key2 = 224;
            else if (index == 5)
                key2 = 225;
            else if (index == 6)
                key2 = 226;

            return key2;
        }
        public int GetPollingDataCount()
        {
            // Returns 2, the number of requests built in the constructor.
            return _polling.Count;
        }
        /// <summary>
        /// Builds request number index for the given device id. An index at or above the count
        /// returns null, and a negative index throws from the list indexer.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            return null;
        }

        /// <summary>
        /// Collects the two replies into the controller's data buffer. It returns true only when
        /// the second reply has been stored, which is when a full buffer is ready for decoding. The
        /// expected length is registers × 2 + 5 (three header bytes, two bytes per register, two
        /// CRC bytes): 101 × 2 + 5 = 207 for the first reply and 100 × 2 + 5 = 205 for the second.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // DataBufferingCount selects which request this reply belongs to, so it has to be 0 or
            // 1 here; a larger value throws from the list indexer.
            int nSize = _polling[controller.DataBufferingCount].Quantity * 2 + 5;

            if (controller.DataBufferingCount == 0)
            {
                // The first reply is buffered from offset 0 with length − 2 as the size, so its
                // three header bytes stay at the front. A first reply of the wrong size empties
                // the buffer instead.
                if (length == nSize)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == nSize)
                {
                    // A later reply passes offset 3 and length − 3, skipping its header so that
                    // its register data follows straight on from the first reply's data.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }

                // A second reply of the wrong size throws away the whole buffer, including the
                // first reply already stored.
                controller.ClearDataBuffer();
            }

            return false;
        }

        public int GetPrintPageWidth()
        {
            // 350 is seven columns of 50, matching the layout drawn in PrintLogData.
            return 350;
        }
        /// <summary>
        /// Draws one controller's page column: a 30-high name row at y 70, a 20-high header row, a
        /// 20-high row of "measure" labels, and then seven 50-wide data columns starting at y 140.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            // The name spans the full page width, and each header below sits at a 50-pixel step
            // that matches the data column order.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("op"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mp"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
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

            int orgTopOffset = topOffset;
            // Keys are drawn in the same order as the Excel columns, 217, 218, 222, 226, 223, 224,
            // 225, so each lands under its header; leftOffset moves 50 per column.
            PrintLogDataItem(g, (ushort)217, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)218, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)222, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)226, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)223, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)224, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)225, logValues, leftOffset, topOffset, false, PageNo);

        }

        /// <summary>
        /// Each call builds a new detail view for the controller and initializes its UI before
        /// returning it.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView dv = new DetailView.DV_SCCoolerBitzer1cyclesPremiumCyvitixV340(controller, controller.Name);

            dv.InitializeUI();

            return dv;
        }

        /// <summary>
        /// Starts a list row with the LP and setting labels and "-" placeholders;
        /// UpdateUIForControllerItem later fills in and shows or hides the actual value lines.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("lp"),
                "-",
                Res2Str("setting"),
                "-",
                "", "", "",
                "",
                2
                , false, false, false);
        }

        /// <summary>
        /// When a reply is missed, the row resets itself through InitDataForNoReply; the controller
        /// argument is not used.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes up to four value lines of a list row from a reply packet. Byte 130 selects the
        /// layout: 0 shows LP and HP, 1 shows only temperature, and 2 shows temperature, LP, HP and
        /// OP. Each line appears only when its own flag byte equals 1. For any other value of byte
        /// 130, the visibility flags keep their previous state.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] nvalue = new byte[2];
            Int16 iValue;
            string s = string.Empty;
            
            // RUN
            if (packet[130] == 0)
            {
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;
                // The LP line is controlled by packet[228]. When the flag is not 1 the line is
                // hidden, but its previous text is left in place.
                if (packet[228] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    // The two bytes are loaded in reverse so that, on a little-endian host,
                    // BitConverter treats packet[37] as the high byte; the signed result is scaled
                    // by 0.1. For example, 0x01, 0x2C gives 300, shown as "30.0", and 0xFF, 0xF6
                    // gives -10, shown as "-1.0".
                    nvalue[0] = packet[38];
                    nvalue[1] = packet[37];
                    iValue = BitConverter.ToInt16(nvalue, 0);
                    // The line reads "<first> / <second>bar" with one decimal each; the second
                    // value comes from bytes 117 and 118.
                    s = string.Format("{0:F1} / ", iValue * 0.1);
                    nvalue[0] = packet[118];
                    nvalue[1] = packet[117];
                    iValue = BitConverter.ToInt16(nvalue, 0);
                    s += string.Format("{0:F1}bar", iValue * 0.1);
                    item.Value1Current = s;
                }
                else
                {
                    item.IsShowValue1 = false;
                }
                
                // The HP line uses bytes 39–40 and 137–138 and appears only when packet[230] is 1.
                if (packet[230] == 1)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("hp"), Res2Str("setting"));
                    nvalue[0] = packet[40];
                    nvalue[1] = packet[39];
                    iValue = BitConverter.ToInt16(nvalue, 0);
                    s = string.Format("{0:F1} / ", iValue * 0.1);
                    nvalue[0] = packet[138];
                    nvalue[1] = packet[137];
                    iValue = BitConverter.ToInt16(nvalue, 0);
                    s += string.Format("{0:F1}bar", iValue * 0.1);
                    item.Value2Current = s;
                }
                else
                {
                    item.IsShowValue2 = false;
                }
            }
            else if (packet[130] == 1)
            {
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;
                // The temperature line uses bytes 49–50 and 113–114, ends in ℃, and appears only
                // when packet[234] is 1.
                if (packet[234] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    nvalue[0] = packet[50];
                    nvalue[1] = packet[49];
                    iValue = BitConverter.ToInt16(nvalue, 0);
                    s = string.Format("{0:F1} / ", iValue * 0.1);
                    nvalue[0] = packet[114];
                    nvalue[1] = packet[113];
                    iValue = BitConverter.ToInt16(nvalue, 0);
                    s += string.Format("{0:F1}℃", iValue * 0.1);
                    item.Value1Current = s;
                }
                else
                {
                    item.IsShowValue1 = false;
                }
            }
            // HOT
            else if (packet[130] == 2)
            {
                // HOT
                if (packet[234] == 1)
                {
                    // Layout 2 shows every line its flag allows. Values are built piecewise here
                    // but produce the same "<first> / <second>" text as in layouts 0 and 1.
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    nvalue[0] = packet[50];
                    nvalue[1] = packet[49];
                    iValue = BitConverter.ToInt16(nvalue, 0);
                    item.Value1Current = string.Format("{0:F1}", iValue * 0.1);
                    nvalue[0] = packet[114];
                    nvalue[1] = packet[113];
                    iValue = BitConverter.ToInt16(nvalue, 0);
                    item.Value1Current += " / " + string.Format("{0:F1}℃", iValue * 0.1);
                }
                else
                    item.IsShowValue1 = false;
                
                if (packet[228] == 1)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    nvalue[0] = packet[38];
                    nvalue[1] = packet[37];
                    iValue = BitConverter.ToInt16(nvalue, 0);
                    item.Value2Current = string.Format("{0:F1}", iValue * 0.1);
                    nvalue[0] = packet[118];
                    nvalue[1] = packet[117];
                    iValue = BitConverter.ToInt16(nvalue, 0);
                    item.Value2Current += " / " + string.Format("{0:F1}bar", iValue * 0.1);
                }
                else
                    item.IsShowValue2 = false;
                
                if (packet[230] == 1)
                {
                    item.IsShowValue3 = true;
                    item.Value3Name = string.Format("{0}/{1}", Res2Str("hp"), Res2Str("setting"));
                    nvalue[0] = packet[40];
                    nvalue[1] = packet[39];
                    iValue = BitConverter.ToInt16(nvalue, 0);
                    s = string.Format("{0:F1} / ", iValue * 0.1);
                    nvalue[0] = packet[138];
                    nvalue[1] = packet[137];
                    iValue = BitConverter.ToInt16(nvalue, 0);
                    s += string.Format("{0:F1}bar", iValue * 0.1);
                    item.Value3Current = s;
                }
                else
                {
                    item.IsShowValue3 = false;
                }


                // The OP line shows a single value from bytes 47–48, with no second reading.
                if (packet[232] == 1)
                {
                    item.IsShowValue4 = true;
                    item.Value4Name = "OP";
                    nvalue[0] = packet[48];
                    nvalue[1] = packet[47];
                    iValue = BitConverter.ToInt16(nvalue, 0);
                    item.Value4Current = string.Format("{0:F1}bar", iValue * 0.1);
                }
                else
                {
                    item.IsShowValue4 = false;
                }
            }
            // Run and warning state are copied from the controller, not decoded from this packet,
            // so they show whatever was last stored there. Receiving a packet marks the row as
            // connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Forwards to the shared floor-plan updater of
            // FPP_SCCoolerBitzer1cyclesPremiumCyvitixV330; this class adds no floor-plan logic of
            // its own.
            FPP_SCCoolerBitzer1cyclesPremiumCyvitixV330.Instance.UpdateFPP(panel, controller, packet);
        }
        
        public void RunControl(Controller controller, bool bRun)
        {
            // Asks XProtocolManager to change the run state at address 244, the same address
            // CheckControllerIsRunning reads. "Run" and "Stop" are passed as the texts for the two
            // states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // A single read of the clock feeds all six fields, so they describe the same instant.
            DateTime t = DateTime.Now;

            // Writes six consecutive registers from address 200 with function 16: hour, minute,
            // second, day, month, and the year minus 2000. A year in the 2000s is therefore sent
            // as its last two digits.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] { t.Hour, t.Minute, t.Second, t.Day, t.Month, t.Year - 2000 });

            // A null packet from GetFC16Packet means nothing is sent, and no error is reported to
            // the caller.
            if (packet == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
    }
}
