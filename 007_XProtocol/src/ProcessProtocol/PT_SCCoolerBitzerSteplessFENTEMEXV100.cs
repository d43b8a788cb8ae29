using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using XControls;
using DynamicDataDisplay;
using DynamicDataDisplay.Common.Auxiliary;
using DynamicDataDisplay.Common;
using DynamicDataDisplay.Charts;
using MVVMBase.Command;
using MVVMBase.ViewModel;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common;
using Util;
using XProtocol.FPPProcess;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Driver for one controller model, kept as a single shared instance created through
    /// Instance(). It owns the poll blocks and the measurement items that the trend, Excel, print
    /// and detail views all walk in the same order.
    /// </summary>
    class PT_SCCoolerBitzerSteplessFENTEMEXV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Number of values the controller tile shows (LP with its setting, and HP).
        /// </summary>
        private enum Title
        {
            VIEW2_VALUE_TEXT = 2,
        }

        #region Windows Log에 기록되는 파라미터만 지정할 것

        /// <summary>
        /// Double-checked locking. The outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both saw null from building two instances.
        /// _instance is volatile so no thread reads a half-built object.
        /// </summary>
        public static PT_SCCoolerBitzerSteplessFENTEMEXV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzerSteplessFENTEMEXV100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Private so that Instance() is the only way to get a driver.
        /// </summary>
        private PT_SCCoolerBitzerSteplessFENTEMEXV100()
        {
            #region Initialize FC3 Polling List
            // Two function 3 reads cover registers 200..299 and 300..410. Because there are two
            // blocks, GetPollingDataCount returns 2 and not -1. CheckRecvData indexes this list by
            // the controller's buffering count, so the order of the blocks must match the order of
            // the replies.
            _polling = new List<PollingItem>();
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 300, Quantity = 111 });

            #endregion

            #region Initialize Measurment Item
            // The order of this list sets the column order in the Excel report, the printed
            // report, the trend export and the trend item indexes. GetTrendDataItemAddress(i)
            // returns _mi[i].Address, so inserting an item moves every later index.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem() { Address = 220, Name = Res2Str("lp"), Unit = "bar", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 221, Name = Res2Str("hp"), Unit = "bar", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 222, Name = Res2Str("op"), Unit = "bar", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            // Discharge and oil temperature scale by 1, and the other items scale by 0.1. For
            // example, a raw 235 at 223 reads as 235℃, while a raw 235 at 224 reads as 23.5℃.
            _mi.Add(new MeasurementItem() { Address = 223, Name = Res2Str("discharge_temper"), Unit = "℃", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 224, Name = Res2Str("control_temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 225, Name = Res2Str("oil_temper"), Unit = "℃", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 226, Name = Res2Str("mp"), Unit = "bar", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            #endregion
        }

        /// <summary>
        /// Turns a written setting register into a log line of the form "name changed : value". An
        /// address not listed here, or a listed enum value outside its cases, returns an empty
        /// string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string ret = string.Empty;
            switch (address)
            {
                case 248:           //Access #1 discharge high temperature alarm reset time
                case 249:           //Access #1 lp low pressure alarm reset time
                case 250:           //Access #1 hp high pressure alarm reset time
                case 251:           //Access #1 oil fan driving reset time
                case 252:           //Access #1 oil pressure alarm reset time
                case 283:           //INT terminal input latency timer setting
                case 284:           //OIL LEVEL terminal input latency timer  setting 다매트릭스 cycle에서는 사용 하지 않음
                case 288:           //window 2 low limit time setting
                case 289:           //window 3 low temperature restart time setting -> low limit time setting 
                case 290:           //Access #3 window 1 time setting
                case 291:           //Access #3 window 2 time setting
                case 292:           //Access #3 window 3 time setting
                case 293:           //second air purge time of heater phase setting
                case 294:           //second air purge time of natural phase setting
                case 300:           //Access#4 LP(R) Reset Time Setting
                case 301:           //Access#4 MP Reset Time Setting
                case 302:           //Access#4 HP(R) Reset Time Setting
                case 303:           //Access#4 MP Off Set Time Setting
                case 304:           //Access#4 Input Unstable Reset Time Setting
                case 305:           //Access#4 DT Temp Reset Time Setting
                case 306:           //Access#4 Oil Temp Reset Time Setting
                case 307:           //Access#4 Control Temp Reset Time Setting
                case 308:           //Access#4 OIL FAN Reset Time Setting
                case 309:           //Access#4 Oil Pressure Reset TimeSetting
                case 310:           //Access#4 OP Reset Time Setting
                case 311:           //Access#4 Pump Current Reset Time Setting
                case 312:           //Access#4 Pump Current Stability Timer Setting
                case 313:           //Access#4 Max Inverter Voltage Reset Time Setting
                case 314:           //Access#4 Max Inverter Voltage Stability Time Setting
                case 315:           //Access#4 Inverter Start Time Setting
                case 316:           //Access#4 Inverter Source Time Setting
                case 318:           //Access#4 Min Discharge Reset Time Setting
                case 319:           //Access#4 Min Discharge Stability Time Setting
                case 402:           //Default setting of control temp sensor error is considered 이렇게 읽히는데 현재는 사용 하지 않음
                case 408:           //설정파라미터 total record hold time
                case 410:           //PT global alarm output on delay time-> Beep Sound alarm
                    // For these registers, zero means the timer is switched off and is logged as
                    // unused. Any other value is printed with the item's unit.
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 285:           //INT terminal input latency mode setting
                case 323:           //2차 systemoff control 0:disable, 1:enable
                case 324:           //oillevel sw 사용  //oillevel sw 사용 0:disable, 1:enable
                case 325:           //Oil pressure terminal, 1:use  //Oil pressure sw 사용 0:disable, 1:enable
                case 326:           //외부 자동운전해제 운전설정 mode  //evaporator minimum temperature 0:disable, 1:enable
                case 327:           //3차 systemoff control  //Hot Gas Bypass 0:disable, 1:enable
                case 328:           //Variable 0:bit-on, 1:bit-off   //Alaram of poser connect unit 0:disable, 1:enable
                    // Flag registers accept only 0 and 1. Any other value falls through and leaves
                    // ret empty.
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 255:           //Low pressure setting
                case 256:           //High pressure setting
                case 257:           //Oil pressure setting
                case 258:           //Evaporator discharge temp setting   Lp(R) 설정
                case 260:           //LP pump down setting
                case 261:           //Forcible pump down setting
                case 262:           //Overcharge alarm pressure setting
                case 263:           //Overcharge alarm temp setting
                case 264:           //Unload off low temperature limit
                case 265:           //Window 1 setting
                case 266:           //Window 2 setting
                case 267:           //Window 3 setting
                case 268:           //Natural out pressure setting
                case 269:           //Natural stage 2 LP pressure setting
                case 270:           //Natural stage 3 LP pressure setting
                case 271:           //Defrost start temperature
                case 272:           //defrost end temperature setting
                case 277:           //Condenser energe setting
                case 278:           //Evaporator energe setting  Lp(R) 사용 유무 설정
                case 295:           //Evaporator check time setting
                case 297:           //슬립모드 종료 시간 설정
                case 320:           //PT setpoint reduce temper
                case 331:           //Access #2 discharge high temperature alarm setting
                case 332:           //Access #2 oil fan driving setting
                case 333:           //Access #2 HP(R) alarm pressure setting
                case 334:           //Access #2 MP operating pressure setting
                case 335:           //Access #2 MP off differenc pressure setting
                case 336:           //Access #2 MP off differenc temperature setting
                case 337:           //Access #3 Forcible cpmpressor off setting
                case 338:           //Access #3 Cooling capacity unload setting
                case 341:           //Access #4 LP(R) Alarm Setting
                case 342:           //Access #4 LP(R) Alarm Difference Setting
                case 343:           //Access #4 MP Alarm Setting
                case 344:           //Access #4 MP Alarm Difference Setting
                case 345:           //Access #4 MP Operating Temp Setting
                case 346:           //Access #4 MP Operating Temp Difference Setting
                case 347:           //Access #4 Min Discharge Alarm Pressure Setting
                case 348:           //Access #4 Min Discharge Alarm Pressure Difference Setting
                case 349:           //Access #4 Min Discharge Alarm Temp Setting
                case 350:           //Access #4 Min Discharge Alarm Temp Difference Setting
                case 351:           //Access #4 Current Ratio Alarm Setting
                case 352:           //Access #4 Current Ratio Alarm Difference Setting
                case 353:           //Access #4 Max Inverter Alarm Voltage Setting
                case 354:           //Access #4 Max Inverter Alarm Voltage Setting
                case 355:           //Access #4 WaterOut Setting Value 1
                case 356:           //Access #4 WaterOut Setting Value 2
                case 357:           //Access #4 WaterOut Setting Value 3
                case 358:           //Access #4 WaterOut Setting Value 4
                case 359:           //Access #4 WaterOut Setting Value 5
                case 360:           //Access #4 WaterOut Setting Value 6
                case 361:           //Access #4 WaterOut Setting Value 7
                case 362:           //Access #4 WaterOut Output Setting
                case 363:           //Access #4 WaterOut Target Setting Temp
                case 367:           //Access #4 MG Switch Alarm Pressure Setting
                case 368:           //Access #4 MG Switch Alarm Pressure Difference Setting
                case 369:           //Access #4 Discharge pressure sensor alarm check time setting
                case 370:           //Access #4 Suction pressure sensor alarm check time setting
                case 393:           //System not kill sec
                case 394:           //Chiller pressure(LP) sensor zero point adjust
                case 395:           //Chiller pressure(OP) sensor zero point adjust
                case 396:           //Chiller pressure(DP) sensor zero point adjust
                case 403:           //Parameter Total Record Read Address Index Display
                case 405:           //PT discharge high temperature alarm delay time
                case 406:           //PT lp low temperature alarm delay time
                case 407:           //PT hp high pressure alarm delay time
                    // Plain values are always printed as they are, including 0.
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 273:           //Low pressure/high temperature startup
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_pressure"));
                    break;
                case 274:           //Operating conditions setting
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 275:           //Scheduling mode setting
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;
                case 279:           //Operation upon sensor error setting
                case 280:           //Pressure equilibrium
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
                    break;
                case 281://Cooling temperature
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    break;
                case 282://Body type
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    break;
                case 286:
                case 287://Oil pressure sensor operating select
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("on_on"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("on_off"));
                    //value값이 0일때 단락(Normal Close), 1일때 단선(Normal Open)
                    break;
                case 296:           //냉동기 상하차 기능 기능
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 2) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                case 321:           //Inlet water high temperature alarm setting
                case 322:           //Inlet water high temperature check differential
                    // -50.1 is the value this register uses for unused. The comparison is an exact
                    // double equality, so the incoming value must be exactly that scaled number.
                    if (value == -50.1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 401:             //Fan2 pressure control setting
                    // -1.1 marks this setting as unused, again matched by exact equality.
                    if (value == -1.1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 329:           //Access #2 cooling capacity control lp & MP operation selection at MP off control
                    if (value == 0) ret = string.Format("{0} {1} : LP(R)", itemName, Res2Str("changed"));
                    else if (value == 1) ret = string.Format("{0} {1} : MP", itemName, Res2Str("changed"));
                    break;
                case 330:           //Access #2 cooling capacity control lp(mp) operation selection
                    if (value == 0) ret = string.Format("{0} {1} : HP(R)", itemName, Res2Str("changed"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("lp_temp_water_outlet_temp"));
                    break;
                case 339:           //Access #3 MP sensor sleection
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    break;
                case 340:           //Access #3 oil back at stop
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 2) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_count"));
                    else if (value == 3) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;
                case 385:           //Access #4 off cycle(restart) temperature selection
                case 386:           //Access #4 off cycle(restart) temperature selection2
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                    else if (value == 1) ret = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 2) ret = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    break;
                case 404:           //Parameter Total Record Set Mode
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("driving"));
                    else if (value == 2) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always_used"));
                    break;
                case 409://PT Control Pressure Range Select
                    if (value == 0) ret = string.Format("{0} {1} : -1~35Bar", itemName, Res2Str("changed"));
                    else if (value == 1) ret = string.Format("{0} {1} : -1~50Bar", itemName, Res2Str("changed"));
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Fills items with one entry per set bit in alarm words 245 and 246 and returns the count,
        /// or -1 when items is null. The keys 0..29 are fixed alarm codes, and items is cleared
        /// first so only the current alarms remain.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();
            // The low byte of the register sits at mapAddress + 1, so bits 0..7 of the low byte
            // map to codes 0..7 and the byte at mapAddress holds codes 8..15.
            int mapAddress = CalAddress.mGetConverterAddressPos(245);

            if ((data[mapAddress + 1] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[mapAddress + 1] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[mapAddress + 1] & 0x04) > 0) items.Add(2, Res2Str("lp_input_alarm"));
            if ((data[mapAddress + 1] & 0x08) > 0) items.Add(3, Res2Str("hp_input_alarm"));
            if ((data[mapAddress + 1] & 0x10) > 0) items.Add(4, Res2Str("int_alarm"));
            if ((data[mapAddress + 1] & 0x20) > 0) items.Add(5, Res2Str("oil_flow_alarm"));
            if ((data[mapAddress + 1] & 0x40) > 0) items.Add(6, Res2Str("oil_level_alarm"));
            if ((data[mapAddress + 1] & 0x80) > 0) items.Add(7, Res2Str("oil_dp_alarm"));
            if ((data[mapAddress] & 0x01) > 0) items.Add(8, Res2Str("alarm_rp"));
            if ((data[mapAddress] & 0x02) > 0) items.Add(9, Res2Str("cf1_alarm"));
            if ((data[mapAddress] & 0x04) > 0) items.Add(10, Res2Str("cf2_alarm"));
            if ((data[mapAddress] & 0x08) > 0) items.Add(11, Res2Str("cf3_alarm"));
            if ((data[mapAddress] & 0x10) > 0) items.Add(12, Res2Str("cf4_alarm"));
            if ((data[mapAddress] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable_alarm"));
            if ((data[mapAddress] & 0x40) > 0) items.Add(14, Res2Str("hp_alarm"));
            if ((data[mapAddress] & 0x80) > 0) items.Add(15, Res2Str("dp_alarm"));
            // Second alarm word. Codes 16..23 come from its low byte and codes 24..29 from its
            // high byte.
            mapAddress = CalAddress.mGetConverterAddressPos(246);
            if ((data[mapAddress + 1] & 0x01) > 0) items.Add(16, Res2Str("lp_sensor_alarm"));
            if ((data[mapAddress + 1] & 0x02) > 0) items.Add(17, Res2Str("hp_sensor_alarm"));
            if ((data[mapAddress + 1] & 0x04) > 0) items.Add(18, Res2Str("op_sensor_alarm"));
            if ((data[mapAddress + 1] & 0x08) > 0) items.Add(19, Res2Str("discharge_sensor_alarm"));
            if ((data[mapAddress + 1] & 0x10) > 0) items.Add(20, Res2Str("control_sensor_alarm"));
            if ((data[mapAddress + 1] & 0x20) > 0) items.Add(21, Res2Str("oil_sensor_alarm"));
            // Bit 0x40 has two meanings. It is labelled as an MP sensor fault when
            // recent_data[129] is 1, which is the same flag that enables MP trend logging, and as
            // the LP outdoor sensor otherwise.
            if (controller.recent_data[129] == 1) 
            {
                if ((data[mapAddress + 1] & 0x40) > 0) items.Add(22, Res2Str("check_mp_sensor"));   
            } 
            else 
            {
                if ((data[mapAddress + 1] & 0x40) > 0) items.Add(22, Res2Str("check_lp_outdoor_sensor"));
            }
            if ((data[mapAddress + 1] & 0x80) > 0) items.Add(23, Res2Str("check_hp_outdoor_sensor"));
            if ((data[mapAddress] & 0x01) > 0) items.Add(24, Res2Str("discharge_high_temp_alarm"));
            if ((data[mapAddress] & 0x02) > 0) items.Add(25, Res2Str("oil_fan_alarm"));
            if ((data[mapAddress] & 0x04) > 0) items.Add(26, Res2Str("alarm_low_temper"));
            if ((data[mapAddress] & 0x08) > 0) items.Add(27, Res2Str("alarm_high_temper"));
            if ((data[mapAddress] & 0x10) > 0) items.Add(28, Res2Str("mp_alarm"));
            if ((data[mapAddress] & 0x20) > 0) items.Add(29, Res2Str("water_flow_alarm"));



            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {

            // Bit 0 of register 244 is the run state. RunControl writes this same bit, and bit 1
            // is read as defrosting.
            int Running = CalAddress.mGetConverterAddrToInt16(data, 244);

            return (Running & 0x0001) > 0;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int Alarm1 = CalAddress.mGetConverterAddrToInt16(data, 245);
            int Alarm2 = CalAddress.mGetConverterAddrToInt16(data, 246);
            // The unit counts as warning whenever any bit in either alarm word is set, even bits
            // that CheckWarningData does not name.
            return (Alarm1 != 0 || Alarm2 != 0);
        }

        /// <summary>
        /// Windows Log에 기록되는 파라미터가 아니면 Buffering 할 수 없음
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {

            // Each channel accumulates only when its enable flag in recent_data is 1. Otherwise
            // its buffer is reset, so a disabled sensor leaves no stale samples behind.
            if (controller.recent_data[123] == 1) AccumTrend(controller, 20, 0.1, 0);       //#220  LP
            else InitTrend(controller, 0);
            if (controller.recent_data[124] == 1) AccumTrend(controller, 21, 0.1, 1);       //#221  HP
            else InitTrend(controller, 1);
            if (controller.recent_data[125] == 1) AccumTrend(controller, 22, 0.1, 2);       //#222  OP
            else InitTrend(controller, 2);
            if (controller.recent_data[126] == 1) AccumTrend(controller, 23, 0.1, 3);       //#223  Discharge Temp
            else InitTrend(controller, 3);
            if (controller.recent_data[127] == 1) AccumTrend(controller, 24, 0.1, 4);       //#224  Control Temp
            else InitTrend(controller, 4);
            if (controller.recent_data[128] == 1) AccumTrend(controller, 25, 0.1, 5);       //#225  Oil Temp
            else InitTrend(controller, 5);
            if (controller.recent_data[129] == 1) AccumTrend(controller, 26, 0.1, 6);       //#226  MP
            else InitTrend(controller, 6);



        }

        /// <summary>
        /// Builds the statistics for all seven addresses, then empties the logging buffer and
        /// restarts the window clock. Calling it consumes the samples it summarises.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);
            StatTrendData(controller, items, 220, 0, 1, 0, false);
            StatTrendData(controller, items, 221, 1, 1, 0, false);
            StatTrendData(controller, items, 222, 2, 1, 0, false);
            StatTrendData(controller, items, 223, 3, 1, 0, false);
            StatTrendData(controller, items, 224, 4, 1, 0, false);
            StatTrendData(controller, items, 225, 5, 1, 0, false);
            StatTrendData(controller, items, 226, 6, 1, 0, false);

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        /// <summary>
        /// Draws the header and writes the data at column datum, then advances datum by each item's
        /// width (2 with a setting column, 1 without). This lets the next controller start right
        /// after this one. It returns false on any exception, and datum is then left unadvanced.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                foreach (MeasurementItem mi in _mi)
                {
                    if (mi.UseSettingValue) datum += 2;
                    else datum += 1;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int datumPos = 0;
            string datumAdd = string.Empty;
            int excelTitleWidth = 0;

            // The span is one less than the column count because GetAddress takes the inclusive
            // last column. With seven single items the title covers datum..datum+6.
            foreach (MeasurementItem mi in _mi)
                excelTitleWidth += mi.UseSettingValue ? 2 : 1;
            excelTitleWidth -= 1;

            datumPos = datum + excelTitleWidth;

            //Date, Controller Name Title Column
            datumAdd = ExcelCellBase.GetAddress(4, datum, 4, datumPos);
            ws.Cells[datumAdd].Merge = true;
            SetExcelText(ws, datumAdd, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            datumPos = datum;

            foreach (MeasurementItem mi in _mi)
            {
                if (!mi.UseSettingValue)
                    datumAdd = ExcelCellBase.GetAddress(5, datumPos, 5, datumPos);
                else
                    datumAdd = ExcelCellBase.GetAddress(5, datumPos, 5, ++datumPos);
                ws.Cells[datumAdd].Merge = true;
                SetExcelText(ws, datumAdd, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name);
                datumPos++;
            }

            datumPos = datum;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    datumAdd = ExcelCellBase.GetAddress(6, datumPos);
                    SetExcelText(ws, datumAdd, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(datumPos).Width = 9;
                    datumPos++;
                }
                datumAdd = ExcelCellBase.GetAddress(6, datumPos);
                SetExcelText(ws, datumAdd, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(datumPos).Width = 9;
                datumPos++;
            }

            datumPos = datum + excelTitleWidth;

            //테두리 그리기
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, datumPos), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datumPos), ExcelBorderStyle.Thin);

            datumPos = datum + excelTitleWidth;

            //제목열 아래 구분선
            datumAdd = ExcelCellBase.GetAddress(5, datum, 5, datumPos);
            ws.Cells[datumAdd].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[datumAdd].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            datumPos = datum;
            datumPos += excelTitleWidth;

            datumAdd = ExcelCellBase.GetAddress(6, datum, 6, datumPos);
            ws.Cells[datumAdd].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            datumPos = datum;

            datumAdd = ExcelCellBase.GetAddress(6, datumPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datumPos);
            ws.Cells[datumAdd].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column before datum means that after adding each item's width, datumPos
            // lands on that item's last column, where the thin right border goes.
            datumPos = datum - 1;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                    datumPos += 2;
                else
                    datumPos += 1;

                datumAdd = ExcelCellBase.GetAddress(5, datumPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datumPos);
                ws.Cells[datumAdd].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (mi.UseSettingValue) ws.Cells[datumAdd].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            datumPos = datum + excelTitleWidth;

            // The dotted separators run one row fewer than the record count, so the last row keeps
            // the bottom edge of the outer thin border.
            for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; index++)
            {
                datumAdd = ExcelCellBase.GetAddress(index + 7, datum, index + 7, datumPos);
                ws.Cells[datumAdd].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// datum is a local copy here. Advancing it moves the write column for each item without
        /// changing the caller's datum.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem mi in _mi)
            {
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);

                if (mi.UseSettingValue)
                    datum += 2;
                else
                    datum += 1;
            }
        }


        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup trendExcelGroup = new ExcelDraw.ExcelTrendGroup();
            trendExcelGroup.GroupTitle = controller.Name;
            ExcelDraw.ExcelTrenditems adItems = null;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                    adItems = new ExcelDraw.ExcelTrenditems(mi.Name, new ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), mi.Address, true));
                else
                    adItems = new ExcelDraw.ExcelTrenditems(mi.Name, new ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address));

                trendExcelGroup.list.Add(adItems);
            }
            return trendExcelGroup;
        }
        

        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();
            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // An index past the end returns UInt16.MaxValue as a no-address sentinel.
            if (_mi.Count <= index) return UInt16.MaxValue;

            return _mi[index].Address;
        }

        public int GetPollingDataCount()
        {
            // A single poll block reports -1, and a larger count reports the number of blocks.
            // This driver always has 2.
            return _polling.Count == 1 ? -1 : _polling.Count;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            return null;
        }

        /// <summary>
        /// A reply is an id, a function code, a byte count, then Quantity words, then a 2-byte CRC,
        /// so its length is 5 + 2*Quantity. Block 1 is 205 bytes and block 2 is 227.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            #region 계산 방식
            // Function Code 3
            // 2바이트 데이타량의 변수 수 전송
            // Byte 3
            // H_ID    | 아이디                                                 | 1
            // H_FC    | Function Code                                          | 1
            // N       | 변수단위의 2바이트 word 수량 (2~250 byte)              | 1
            // C1_L    | C1 변수값                                              | 2
            // ...     |                                                        | ...
            // Cn_L    | Cn 변수값                                              | 2
            // CRC_L   | 셈재값(CRC-16)                                         | 2

            #endregion

            int recvLength = 5 + _polling[controller.DataBufferingCount].Quantity * 2;

            // The first reply is buffered with its 3-byte header and without its CRC, which keeps
            // the register offsets as CalAddress expects. A wrong length discards the partial
            // frame.
            if (controller.DataBufferingCount == 0)
            {
                if (length == recvLength)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == recvLength)
                {
                    // Later replies skip the 3 header bytes and are appended. It returns true only
                    // here, once the second block has arrived.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// The page width is 50 per measurement column and 100 per paired item. Seven single items
        /// give 350, which matches the column widths PrintLogData uses.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int ret = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                    ret += 100;      //settingValue = true
                else
                    ret += 50;      //settingValue = false

            }

            return ret;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offset = 0;
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            int logWidth = 50;
            int logWidth2 = logWidth * 2;
            int logHeight = 20;
            int wh1 = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, wh1, mSFAlignmentCenter);
            topOffset += wh1;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + offset, topOffset, logWidth2, logHeight, mSFAlignmentCenter);
                    offset += logWidth2;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + offset, topOffset, logWidth, logHeight, mSFAlignmentCenter);
                    offset += logWidth;
                }
            }
            topOffset += logHeight;

            offset = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + offset, topOffset, logWidth, logHeight, mSFAlignmentCenter);
                    offset += logWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offset, topOffset, logWidth, logHeight, mSFAlignmentCenter);
                    offset += logWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offset, topOffset, logWidth, logHeight, mSFAlignmentCenter);
                    offset += logWidth;
                }
            }
            topOffset += logHeight;

            // leftOffset is moved per item so that PrintLogDataItem draws each column under its
            // header.
            foreach (MeasurementItem mi in _mi)
            {
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, topOffset, mi.UseSettingValue, PageNo);

                if (mi.UseSettingValue)
                    leftOffset += logWidth2;
                else
                    leftOffset += logWidth;
            }
        }



        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView view = new DetailView.DV_SCCoolerBitzerSteplessFENTEMEXV100(controller);
            view.InitializeUI();
            return view;
        }


        public ControllerItem GetControllerItem(Controller controller)
        {

            // The default tile shows LP/setting and HP with "-" until the first packet arrives.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting")), "-", Res2Str("hp"), "-", "", "", "", "", (int)Title.VIEW2_VALUE_TEXT, false, false, false);

        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 wData;

            #region CH0 LP
            // Register 273 is the start-up mode (0 pressure, 1 temperature, 2 both), and it picks
            // which values the tile shows. The variable is then reused for the enable flags that
            // follow, and values above 2 leave the tile as it was.
            int chwatrSet = CalAddress.mGetConverterAddrToInt16(packet, 273);
            if (chwatrSet == 0)
            {
                #region chwtr 0
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                chwatrSet = CalAddress.mGetConverterAddrToInt16(packet, 323);
                if (chwatrSet > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    item.Value1Current = string.Format("{0:F1}/{1:F1}bar", CalAddress.mGetConverterAddrToInt16(packet, 220) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 258) * 0.1);
                }
                else
                {
                    item.IsShowValue1 = false;
                }
                #endregion

                #region chwtr 1
                // The HP display is gated by the HP sensor used flag at register 324.
                chwatrSet = CalAddress.mGetConverterAddrToInt16(packet, 324);
                if (chwatrSet > 0)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = Res2Str("hp");
                    item.Value2Current = string.Format("{0:F1}bar", CalAddress.mGetConverterAddrToInt16(packet, 221) * 0.1);
                }
                else
                {
                    item.IsShowValue2 = false;
                }
                #endregion
                #endregion
            }

            #region CH0 LP
            else if (chwatrSet == 1)
            {
                #region chwtr 0
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                chwatrSet = CalAddress.mGetConverterAddrToInt16(packet, 327);
                if (chwatrSet > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    // In temperature mode the setpoint is register 255, while in combined mode it
                    // is 256. Both are scaled by 0.1.
                    item.Value1Current = string.Format("{0:F1}/{1:F1}℃", CalAddress.mGetConverterAddrToInt16(packet, 224) * 0.1,CalAddress.mGetConverterAddrToInt16(packet, 255) * 0.1);
                }
                else
                {
                    item.IsShowValue1 = false;
                }
                #endregion
            }
            #endregion

            #region CH0 LP
            else if (chwatrSet == 2)
            {
                #region chwtr 0
                chwatrSet = CalAddress.mGetConverterAddrToInt16(packet, 327);
                if (chwatrSet > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    item.Value1Current = string.Format("{0:F1}/{1:F1}℃", CalAddress.mGetConverterAddrToInt16(packet, 224) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 256) * 0.1);
                }
                else
                    item.IsShowValue1 = false;
                #endregion

                #region chwtr 1
                chwatrSet = CalAddress.mGetConverterAddrToInt16(packet, 323);
                if (chwatrSet > 0)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    item.Value2Current = string.Format("{0:F1}/{1:F1}bar", CalAddress.mGetConverterAddrToInt16(packet, 220) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 260) * 0.1);
                }
                else
                    item.IsShowValue2 = false;
                #endregion

                #region chwtr 2
                chwatrSet = CalAddress.mGetConverterAddrToInt16(packet, 324);
                if (chwatrSet > 0)
                {
                    item.IsShowValue3 = true;
                    item.Value3Name = Res2Str("hp");
                    item.Value3Current = string.Format("{0:F1}bar", CalAddress.mGetConverterAddrToInt16(packet, 221) * 0.1);
                }
                else
                {
                    item.IsShowValue3 = false;
                }
                #endregion

                #region chwtr 3
                chwatrSet = CalAddress.mGetConverterAddrToInt16(packet, 325);
                if (chwatrSet > 0)
                {
                    item.IsShowValue4 = true;
                    item.Value4Name = "OP";
                    wData = CalAddress.mGetConverterAddrToInt16(packet, 222);
                    item.Value4Current = string.Format("{0:F1}bar", wData * 0.1);
                    
                }
                else
                {
                    item.IsShowValue4 = false;
                }
                #endregion
            }
            #endregion


            item.ShowDefrosting = true;
            // Defrosting comes from bit 1 of the same status word whose bit 0 is the run state.
            item.IsDefrosting = (CalAddress.mGetConverterAddrToUInt16(packet, 244) & 0x02) > 0;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_SCCoolerBitzerSteplessFENTEMEXV100.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop toggle only bit 0 of register 244. "Run" and "Stop" are the labels used
            // when the change is logged.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

            DateTime nowTime = DateTime.Now;

            // The clock is written as six words from register 200 in the order hour, minute,
            // second, day, month, two-digit year. For example, the year 2024 is sent as 24, so a
            // year before 2000 would go negative.
            int[] loadValues = new int[] { nowTime.Hour, nowTime.Minute, nowTime.Second, 
                                            nowTime.Day, nowTime.Month, nowTime.Year - 2000 };

            byte[] data = GetFC16Packet(controller.ID, 200, loadValues);
            // When no packet is built, nothing is sent.
            if (data == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, data, data.Length);
        }

        static volatile PT_SCCoolerBitzerSteplessFENTEMEXV100 _instance = null;
        private static object syncRoot = new Object();


        #endregion
    }
}
