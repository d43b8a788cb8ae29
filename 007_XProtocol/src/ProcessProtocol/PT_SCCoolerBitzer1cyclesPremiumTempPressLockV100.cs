using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler for one controller model: polling requests, reply buffering, alarm and
    /// run-state decoding, setting-change text, trend logging, daily report layout and
    /// list/detail/floor-plan views.
    /// Screw cooler 1-cycle premium with temperature/pressure lock, V100. Its detail view reads the
    /// register map of the temperature/pressure premium V340 (run register 0xF4, the same settings and
    /// states), so the decoding is that of V340; the floor plan goes through
    /// FPP_SCCoolerBitzer1cyclesPremiumTempPressLockV100.
    /// </summary>
    class PT_SCCoolerBitzer1cyclesPremiumTempPressLockV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton Instance
        private static volatile PT_SCCoolerBitzer1cyclesPremiumTempPressLockV100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking. The volatile field keeps a second thread from seeing a partly
        /// built instance between the outer check and the lock.
        /// </summary>
        public static PT_SCCoolerBitzer1cyclesPremiumTempPressLockV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_SCCoolerBitzer1cyclesPremiumTempPressLockV100();
                }
            }
            return _instance;
        }
        #endregion

        #region for Controlling
        /// <summary>
        /// Turns a written setting into a one-line "item changed : value" text. Addresses not
        /// listed, and listed codes with values outside their known set, return an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;
            switch (address)
            {
                case 248:      // TempAlarmSettingValue
                case 249:      // PressureAlarmSettingValue
                case 250:      // TempShutDownSettingValue  
                case 251:      // PressureShutDownSettingValue
                case 252:      // OilPressureDifferenceAlarmSettingValue    
                case 265:      // CTJ_S_AutoOnSetTemperValue
                case 274:      // COP45_Ctrl_LP_PPointSetValue
                case 276:      // COP45_Ctrl_HP_PPointSetValue
                case 277:      // COP45_Ctrl_LP_IPointSetValue
                case 278:      // COP45_Ctrl_HP_IPointSetValue
                case 279:      // COP45_Ctrl_LP_DPointSetValue
                case 280:      // COP45_Ctrl_HP_DPointSetValue
                case 281:      // COP45_Ctrl_OP_PPointSetValue
                case 282:      // COP45_Ctrl_OP_IPointSetValue
                case 289:      // DO1DelayIntteval
                case 290:      // DO2DelayIntteval
                case 291:      // DO3DelayIntteval
                case 292:      // DO4DelayIntteval
                case 293:      // DO5DelayIntteval
                case 294:      // DO6DelayIntteval
                case 295:      // DO7DelayIntteval
                case 296:      // DO8DelayIntteval
                case 297:      // DO9DelayIntteval
                case 298:      // DO10DelayIntteval
                case 299:      // DO11DelayIntteval
                case 300:      // DO12DelayIntteval
                case 301:      // DO13DelayIntteval
                case 302:      // DO14DelayIntteval
                case 303:      // DO15DelayIntteval
                case 304:      // DO16DelayIntteval
                case 305:      // PumpDownMaxTimeSetDataValue
                case 306:      // PumpDownDelayTime
                case 308:      // Temperature_sw_rs485_alarm
                case 397:
                case 401:
                    // For this group zero means the function is switched off, so "unused" is shown
                    // in place of a zero with a unit.
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 253:      // SupplyWaterTempAlarmUsedFlag
                case 312:      // COP45_Ctrl_LPPressure_Use   
                case 313:      // COP45_Ctrl_HPPressure_Use
                case 314:      // COP45_Ctrl_OPPressure_Use
                case 315:      // COP45_Ctrl_MPPressure_Use
                case 316:      // COP45_Ctrl_COND_ControlMode
                case 317:      // COP45_Ctrl_MPV_Use
                case 392:      // Temperature_sw_rs485_use
                    // Only 0 and 1 are named. Any other value leaves the result empty.
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 254:      // TempCtrl_OutDOType
                    // The labels for the -1 code depend on the current value of recent_data[72].
                    // With 3 the code reads 75%, otherwise 50%. -2 is 100% in both cases.
                    if (controller.recent_data[72] == 3)        // TempCtrl_Tank_use
                    {
                        if (value == -2) result = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                        else if (value == -1) result = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        else if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        if (value == -2) result = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                        else if (value == -1) result = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        else if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 255:      // DO1DelaySetValue
                case 256:      // DO2DelaySetValue
                case 257:      // DO3DelaySetValue
                case 258:      // DO4DelaySetValue
                case 259:      // DO5DelaySetValue
                case 260:      // DO6DelaySetValue
                case 261:      // DO7DelaySetValue
                case 262:      // DO8DelaySetValue
                case 267:      // CTJ_S_High_Temp_PointSetValue
                case 268:      // CTJ_S_Low_Temp_PointSetValue
                case 283:      // LoadModulationSelect
                case 284:      // COP45_Ctrl_MaxSwitchCnt
                case 286:      // COP45_Ctrl_OperationMode
                case 307:      // DO9DelaySetValue
                case 309:      // PumpDownUseFlag     
                case 320:      // COND_Ctrl_LP_PPointSetValue
                case 321:      // COND_Ctrl_HP_PPointSetValue 
                case 322:      // COND_Ctrl_HP_IPointSetValue
                case 323:      // COND_Ctrl_HP_DPointSetValue
                case 324:      // COND_Ctrl_OP_PPointSetValue
                case 325:      // COND_Ctrl_OP_IPointSetValue
                case 326:      // COND_Ctrl_LP_IPointSetValue
                case 327:      // COND_Ctrl_LP_DPointSetValue
                case 330:      // COND_Ctrl_LP_PPointSetValue
                case 331:      // COND_Ctrl_HP_PPointSetValue
                case 332:      // COND_Ctrl_OP_PPointSetValue
                case 333:      // COND_Ctrl_MP_PPointSetValue
                case 334:      // COND_Ctrl_MP_IPoingSetValue
                case 335:      // COND_Ctrl_MP_DPointSetValue
                case 336:      // COND_Ctrl_MP_IPointSetValue
                case 337:      // COND_Ctrl_MP_DPointSetValue
                case 338:      // COND_Ctrl_MPV_HP_PPointSetValue
                case 339:      // COND_Ctrl_MPV_MP_PPointSetValue
                case 340:      // COND_Ctrl_MPV_HP_IPointSetValue
                case 341:      // COND_Ctrl_MPV_HP_DPointSetValue
                case 342:      // COND_Ctrl_MPV_MP_IPointSetValue
                case 343:      // COND_Ctrl_MPV_MP_DPointSetValue
                case 344:      // COND_Ctrl_LPConFanMaxPower
                case 345:      // COND_Ctrl_LPConFanMinPower
                case 346:      // COND_Ctrl_HPConFanMaxPower
                case 347:      // COND_Ctrl_HPConFanMinPower
                case 348:      // COND_Ctrl_MPConFanMaxPower
                case 349:      // COND_Ctrl_MPConFanMinPower
                case 350:      // COND_Ctrl_MPV_PressurePointSetValue
                case 351:      // COND_Ctrl_MPV_TemperaturePointSetValue
                case 352:      // COND_Ctrl_MPV_OpeningDegreeSetValue
                case 356:      // COND_Ctrl_LP_Level2_PowerSetValue
                case 357:      // COND_Ctrl_LP_Level3_PowerSetValue
                case 358:      // COND_Ctrl_MP_Level2_PowerSetValue
                case 359:      // COND_Ctrl_MP_Level3_PowerSetValue
                case 382:      // coop_ctrl_LP_Eco_Alarm_P_SecondPoint
                case 383:      // coop_ctrl_HP_Eco_Alarm_P_SecondPoint
                case 384:      // COOP_I_HP_RATED
                case 385:      // COOP_I_LP_RATED
                case 390:      // RP_HIGH_ALARM_SETPOINT
                case 391:      // RP_HIGH_SHUTDOWN_SETPOINT
                case 394:      // COOP_Ctrl_HP_I_T_PassPoint
                case 395:      // COOP_Ctrl_LP_I_T_PassPoint
                case 398:      // PT_HP - Wolcoller - setting value.
                case 402:      // Supercooling MPV max % - setpoint
                case 403:      // Supercooling Power % - Low setpoint
                    // Shown as the raw value plus unit. Zero is printed as a number here, not as
                    // "unused".
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 404:      // COP45_CtrlMode
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mp"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("lp"));
                    break;
                case 263:      // InputSensorType
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_pressure"));
                    break;
                case 264:      // CTJ_S_AutoUsedFlag
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 266:      // LP_INPUT_TYPE
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;
                case 269:      // Input sensor Min
                case 270:      // Input sensor Max
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
                    break;
                case 271:      // BRIGHT_CURVE_ENABLE
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    break;
                case 272:      // COP45_SetCompressorType
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CSH");
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "HS64");
                    else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "HS74");
                    else if (value == 3) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hanbell"));
                    break;
                case 273:      // NumDriverSetData
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    break;
                case 275:      // COP45_CtrlMode
                    // The format string has no {2} placeholder, so the Res2Str argument is ignored
                    // and the fixed step text is printed.
                    if (value == 0) result = string.Format("{0} {1} : 1단계", itemName, Res2Str("changed"), Res2Str("step1_2"));
                    else if (value == 1) result = string.Format("{0} {1} : 3단계", itemName, Res2Str("changed"), Res2Str("step3_2"));
                    break;
                case 285:      // COP45_SetControlType
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                case 400:      // Supercooling max OD alarm.
                    // For this item -50.1 is the "unused" code, not zero. The check is an exact
                    // double comparison, so the value must arrive as exactly -50.1.
                    if (value == -50.1d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 310:      // humidity_sw_rs485_alarm
                case 311:      // humidity_sw_rs485_shutdown
                    // For these items -45.1 is the "unused" code, compared exactly as a double.
                    if (value == -45.1d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 318:      // COP45_CO_MS_Select_HP
                    if (value == 0) result = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 1) result = string.Format("{0} {1} : MP", itemName, Res2Str("changed"));
                    break;
                case 319:      // COP45_CO_MS_Select_LP
                    if (value == 0) result = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));
                    break;
                case 328:      // COP45_ConfiguredDelayMode
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 3) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;
                case 329:      // COP45_SaveCountingType
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_count"));
                    else if (value == 3) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;
                case 374:      // COND_Ctrl_MP_Use
                case 375:      // COND_Ctrl_MPV_Use
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                    else if (value == 1) result = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 2) result = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    break;
                case 393:      // AIR_ANALOG_DOWN_SETING
                    // The percent ladder depends on recent_data[72]. With 3, codes 1..3 read
                    // 10/50/100%, otherwise 50/75/100%.
                    if (controller.recent_data[72] == 3)        // TempCtrl_Tank_use
                    {
                        if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) result = string.Format("{0} {1} : 10%", itemName, Res2Str("changed"));
                        else if (value == 2) result = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        else if (value == 3) result = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) result = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        else if (value == 2) result = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        else if (value == 3) result = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    }
                    break;
                case 396:      // RVRX_Specialfunction - O/S Control & MPV direct Selection
                    if (value == 0) result = string.Format("{0} {1} : OFS", itemName, Res2Str("changed"));
                    else if (value == 1) result = string.Format("{0} {1} : MPV", itemName, Res2Str("changed"));
                    break;
                case 399:      // COP45_ScrewType
                    // When recent_data[63] is 1 the modes are time/temperature based, otherwise
                    // time/pressure based. Codes above 2 print a literal "unknown".
                    if (controller.recent_data[63] == 1)
                    {
                        if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                        else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "unknown");
                    }
                    else
                    {
                        if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                        else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_press"));
                        else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "unknown");
                    }
                    break;
            }
            return result;
        }
        #endregion

        #region Common
        /// <summary>
        /// Fills items with one entry per set alarm bit, keyed 0..31, and returns the count. A null
        /// list returns -1. data must hold the buffered reply, with at least four bytes from the
        /// position of register 245.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();
            // Each register is stored high byte first, so the low byte (bits 0..7) is at byteAddr
            // + 1 and the high byte (bits 8..15) at byteAddr. Example: register value 0x0102 gives
            // keys 1 and 8.
            int byteAddr = Util.CalAddress.mGetConverterAddressPos(245);

            if ((data[byteAddr + 1] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[byteAddr + 1] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[byteAddr + 1] & 0x04) > 0) items.Add(2, Res2Str("lp_input_alarm"));
            if ((data[byteAddr + 1] & 0x08) > 0) items.Add(3, Res2Str("hp_input_alarm"));
            if ((data[byteAddr + 1] & 0x10) > 0) items.Add(4, Res2Str("int_alarm"));
            if ((data[byteAddr + 1] & 0x20) > 0) items.Add(5, Res2Str("oil_flow_alarm"));
            if ((data[byteAddr + 1] & 0x40) > 0) items.Add(6, Res2Str("oil_level_alarm"));
            if ((data[byteAddr + 1] & 0x80) > 0) items.Add(7, Res2Str("oil_dp_alarm"));
            if ((data[byteAddr] & 0x01) > 0) items.Add(8, Res2Str("alarm_rp"));
            if ((data[byteAddr] & 0x02) > 0) items.Add(9, Res2Str("cf1_alarm"));
            if ((data[byteAddr] & 0x04) > 0) items.Add(10, Res2Str("cf2_alarm"));
            if ((data[byteAddr] & 0x08) > 0) items.Add(11, Res2Str("cf3_alarm"));
            if ((data[byteAddr] & 0x10) > 0) items.Add(12, Res2Str("cf4_alarm"));
            if ((data[byteAddr] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable_alarm"));
            if ((data[byteAddr] & 0x40) > 0) items.Add(14, Res2Str("hp_alarm"));
            if ((data[byteAddr] & 0x80) > 0) items.Add(15, Res2Str("dp_alarm"));

            byteAddr = Util.CalAddress.mGetConverterAddressPos(246);
            if ((data[byteAddr + 1] & 0x01) > 0) items.Add(16, Res2Str("lp_sensor_alarm"));
            if ((data[byteAddr + 1] & 0x02) > 0) items.Add(17, Res2Str("hp_sensor_alarm"));
            if ((data[byteAddr + 1] & 0x04) > 0) items.Add(18, Res2Str("op_sensor_alarm"));
            if ((data[byteAddr + 1] & 0x08) > 0) items.Add(19, Res2Str("discharge_sensor_alarm"));
            if ((data[byteAddr + 1] & 0x10) > 0) items.Add(20, Res2Str("control_sensor_alarm"));
            if ((data[byteAddr + 1] & 0x20) > 0) items.Add(21, Res2Str("oil_sensor_alarm"));
            // Bit 6 of register 246 has two meanings. recent_data[118] == 1 selects the MP sensor
            // text, otherwise the LP outdoor sensor text.
            if (controller.recent_data[118] == 1)        // CO45_CondenseControlUse
            {
                if ((data[byteAddr + 1] & 0x40) > 0) items.Add(22, Res2Str("check_mp_sensor"));
            }
            else
            {
                if ((data[byteAddr + 1] & 0x40) > 0) items.Add(22, Res2Str("check_lp_outdoor_sensor"));
            }
            if ((data[byteAddr + 1] & 0x80) > 0) items.Add(23, Res2Str("check_hp_outdoor_sensor"));

            if ((data[byteAddr] & 0x01) > 0) items.Add(24, Res2Str("discharge_high_temp_alarm"));
            if ((data[byteAddr] & 0x02) > 0) items.Add(25, Res2Str("oil_fan_alarm"));
            if ((data[byteAddr] & 0x04) > 0) items.Add(26, Res2Str("alarm_low_temper"));
            if ((data[byteAddr] & 0x08) > 0) items.Add(27, Res2Str("alarm_high_temper"));
            // Bit 12 of register 246 reads as an MP alarm when recent_data[204] is 0 and as an LP
            // alarm otherwise.
            if (controller.recent_data[204] == 0)        // CTJ_CtrlMode
            {
                if ((data[byteAddr] & 0x10) > 0) items.Add(28, Res2Str("mp_alarm"));
            }
            else
            {
                if ((data[byteAddr] & 0x10) > 0) items.Add(28, Res2Str("lp_alarm"));
            }
            if ((data[byteAddr] & 0x20) > 0) items.Add(29, Res2Str("water_flow_alarm"));
            if ((data[byteAddr] & 0x40) > 0) items.Add(30, Res2Str("supercooling_alarm"));
            if ((data[byteAddr] & 0x80) > 0) items.Add(31, "MPV");

            return items.Count();
        }
        /// <summary>
        /// Running is bit 0 of register 244, read from its low byte at byteAddr + 1.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int byteAddr = Util.CalAddress.mGetConverterAddressPos(244);
            if ((data[byteAddr + 1] & 0x01) > 0) return true;
            else return false;
        }
        /// <summary>
        /// Warning is any nonzero byte across registers 245 and 246, the same 32 bits decoded in
        /// CheckWarningData.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int byteAddr = Util.CalAddress.mGetConverterAddressPos(245);
            if (data[byteAddr] > 0 || data[byteAddr + 1] > 0 || data[byteAddr + 2] > 0 || data[byteAddr + 3] > 0) return true;
            else return false;
        }
        #endregion

        #region Trend Log Offline
        /// <summary>
        /// Each slot accumulates only while its enable flag in recent_data[112..119] is 1,
        /// otherwise it is reset. Subtracting 200 turns the register into an index within the block
        /// polled from 200. Example: 217 - 200 = 17. Values are scaled by 0.1.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            if (controller.recent_data[112] == 1) AccumTrend(controller, 217 - 200, 0.1, 0);
            else InitTrend(controller, 0);
            if (controller.recent_data[113] == 1) AccumTrend(controller, 218 - 200, 0.1, 1);
            else InitTrend(controller, 1);
            if (controller.recent_data[114] == 1) AccumTrend(controller, 222 - 200, 0.1, 2);
            else InitTrend(controller, 2);
            if (controller.recent_data[115] == 1) AccumTrend(controller, 223 - 200, 0.1, 3);
            else InitTrend(controller, 3);
            if (controller.recent_data[116] == 1) AccumTrend(controller, 224 - 200, 0.1, 4);
            else InitTrend(controller, 4);
            if (controller.recent_data[117] == 1) AccumTrend(controller, 225 - 200, 0.1, 5);
            else InitTrend(controller, 5);
            if (controller.recent_data[118] == 1) AccumTrend(controller, 226 - 200, 0.1, 6);
            else InitTrend(controller, 6);
            if (controller.recent_data[119] == 1) AccumTrend(controller, 227 - 200, 0.1, 7);
            else InitTrend(controller, 7);
        }
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            Common.TrendLogItems trendItems = new Common.TrendLogItems(controller);
            // Slots 0..7 must follow the same register order as TrendDataLogging and
            // GetTrendDataItemAddress, or statistics end up under the wrong label.
            StatTrendData(controller, trendItems, 217, 0, 1, 0d, false);
            StatTrendData(controller, trendItems, 218, 1, 1, 0d, false);
            StatTrendData(controller, trendItems, 222, 2, 1, 0d, false);
            StatTrendData(controller, trendItems, 223, 3, 1, 0d, false);
            StatTrendData(controller, trendItems, 224, 4, 1, 0d, false);
            StatTrendData(controller, trendItems, 225, 5, 1, 0d, false);
            StatTrendData(controller, trendItems, 226, 6, 1, 0d, false);
            StatTrendData(controller, trendItems, 227, 7, 1, 0d, false);

            // Collected samples are cleared once summarized, and the time restarts, so each
            // summary covers only the period since the last one.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }
        #endregion

        #region Print and Excel
        /// <summary>
        /// Writes one controller block of eight rows at datum and moves datum down by 8 for the
        /// next block. Any exception is swallowed and reported as false, with datum left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);
                datum += 8;
            }
            catch
            {
                return false;
            }
            return true;
        }

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup etGroup = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, new Common.ExcelDraw.ExcelTrenditems[]
            {
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("lp"), 217),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("hp"), 218),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("op"), 222),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("discharge_temper"), 223),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("control_temper"), 224),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("oil_temper"), 225),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("mp"), 226),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("supercooling"), 227)
            });

            return etGroup;
        }
        /// <summary>
        /// Block layout: column 4 holds the merged controller name over rows datum..datum+7,
        /// columns 5-6 hold one label per row, and data starts at column 7.
        /// </summary>
        private void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int nRow, nCell;
            string range = string.Empty;
            nRow = datum + 7;
            range = ExcelCellBase.GetAddress(4, datum, 4, nRow);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            nRow = datum; nCell = 5;
            range = ExcelCellBase.GetAddress(nCell, nRow, nCell + 1, nRow++);
            ws.Cells[range].Merge = true;
            // This label order (LP, HP, OP, MP, discharge, control, oil, supercooling) must match
            // the row order in ExcelPrintData_Daily. It differs from the trend slot order.
            SetExcelText(ws, range, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));
            range = ExcelCellBase.GetAddress(nCell, nRow, nCell + 1, nRow++);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));
            range = ExcelCellBase.GetAddress(nCell, nRow, nCell + 1, nRow++);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("op"));
            range = ExcelCellBase.GetAddress(nCell, nRow, nCell + 1, nRow++);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mp"));
            range = ExcelCellBase.GetAddress(nCell, nRow, nCell + 1, nRow++);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));
            range = ExcelCellBase.GetAddress(nCell, nRow, nCell + 1, nRow++);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));
            range = ExcelCellBase.GetAddress(nCell, nRow, nCell + 1, nRow++);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oil_temper"));
            range = ExcelCellBase.GetAddress(nCell, nRow, nCell + 1, nRow++);
            ws.Cells[range].Merge = true;
            // The oil and supercooling rows share the same fill colour.
            SetExcelText(ws, range, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("supercooling"));

            nRow = datum + 7;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, nRow), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow), ExcelBorderStyle.Thin);
            nRow = datum + 7;
            range = ExcelCellBase.GetAddress(5, datum, 5, nRow);
            ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nRow = datum;
            nRow += 7;
            range = ExcelCellBase.GetAddress(6, datum, 6, nRow);
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nRow = datum;
            range = ExcelCellBase.GetAddress(5, nRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            nRow++; range = ExcelCellBase.GetAddress(5, nRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            nRow++; range = ExcelCellBase.GetAddress(5, nRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            nRow++; range = ExcelCellBase.GetAddress(5, nRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            nRow++; range = ExcelCellBase.GetAddress(5, nRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            nRow++; range = ExcelCellBase.GetAddress(5, nRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            nRow++; range = ExcelCellBase.GetAddress(5, nRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            nRow++; range = ExcelCellBase.GetAddress(5, nRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Convert.ToChar only round-trips the int here. The value stays datum + 7.
            nRow = Convert.ToChar(datum + 7);
            // Dotted separators go between data columns, so there is one fewer than the record
            // count.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                range = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, nRow);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        private void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int nRow;
            nRow = datum;

            // Register order here sets the spreadsheet rows. 226 (MP) comes before 223 to match
            // the labels written in ExcelBaseLayout_Daily.
            ExcelPrintLogValues(ws, logValues, (ushort)217, nRow++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)218, nRow++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)222, nRow++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)226, nRow++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)223, nRow++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)224, nRow++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)225, nRow++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)227, nRow++, false);
        }
        #endregion

        #region Data/Header 기능 구현
        /// <summary>
        /// Display names in trend slot order 0..7. Indices must line up with
        /// GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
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
        /// Returns 0xFFFF for any index outside 0..7.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort ret = 0xFFFF;  // not exist
            if (index == 0) ret = 217;
            else if (index == 1) ret = 218;
            else if (index == 2) ret = 222;
            else if (index == 3) ret = 223;
            else if (index == 4) ret = 224;
            else if (index == 5) ret = 225;
            else if (index == 6) ret = 226;
            else if (index == 7) ret = 227;
            return ret;
        }

        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds a Modbus function 03 read request: id, function, start register, count, then CRC.
        /// Register and count fields are written high byte first. The CRC bytes are also written
        /// high then low from BitConverter's little-endian result. Index 0 reads 101 registers from
        /// 200, index 1 reads 104 from 301. Other indices return null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort addr;
            byte[] byval;
            if (index == 0)
            {
                byte[] cmd = new byte[8];
                cmd[0] = id;
                cmd[1] = 0x03;

                addr = 200;
                byval = BitConverter.GetBytes(addr);
                cmd[2] = byval[1];
                cmd[3] = byval[0];
                addr = 101;
                byval = BitConverter.GetBytes(addr);
                cmd[4] = byval[1];
                cmd[5] = byval[0];
                // CRC over the first six bytes only, so it must be computed after the address and
                // count are filled in.
                addr = Util.CRC.GetCRC16(cmd, 6);
                byval = BitConverter.GetBytes(addr);
                cmd[6] = byval[1];
                cmd[7] = byval[0];
                return cmd;
            }
            else if (index == 1)
            {
                byte[] cmd = new byte[8];
                cmd[0] = id;
                cmd[1] = 0x03;

                addr = 301;
                byval = BitConverter.GetBytes(addr);
                cmd[2] = byval[1];
                cmd[3] = byval[0];
                addr = 104;
                byval = BitConverter.GetBytes(addr);
                cmd[4] = byval[1];
                cmd[5] = byval[0];
                addr = Util.CRC.GetCRC16(cmd, 6);
                byval = BitConverter.GetBytes(addr);
                cmd[6] = byval[1];
                cmd[7] = byval[0];
                return cmd;
            }
            else
                return null;
        }

        /// <summary>
        /// Joins the two poll replies into one buffer and returns true only when the second
        /// completes it. First reply: 199 bytes of data plus 8 framing bytes, with the 2-byte CRC
        /// left off. Second reply: 205 + 8 bytes, with the 3-byte header skipped. A wrong length at
        /// either step clears the buffer, so the next reply must again be a first reply.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 199 + 8)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 205 + 8)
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

        #region Report Get/Preview/Print/Excel
        public int GetPrintPageWidth()
        {
            return 400;
        }

        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Column layout: eight 50-pixel columns fill the 400-pixel page width returned by
            // GetPrintPageWidth.
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("op"), g, mNormalFont, leftOffset + 100, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mp"), g, mNormalFont, leftOffset + 150, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge"), g, mNormalFont, leftOffset + 200, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control"), g, mNormalFont, leftOffset + 250, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil"), g, mNormalFont, leftOffset + 300, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("supercooling"), g, mNormalFont, leftOffset + 350, topOffset, 50, 40, mSFAlignmentCenter);
            topOffset += 40;

            // Column order must match the headers above. MP is fourth, as in the spreadsheet
            // layout.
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
            leftOffset += 50;
            PrintLogDataItem(g, 227, logValues, leftOffset, topOffset, false, PageNo);
        }
        #endregion

        #region Get ControllerItem/View/Panel
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100(controller);
            view.InitializeUI();
            return view;
        }

        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting")), "-", Res2Str("hp"), "-", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            short s;

            // The sensor input type (0 pressure, 1 temperature, 2 both) decides which list values
            // are shown. Any other type leaves the value visibility as it was.
            int inputType = Util.CalAddress.mGetConverterAddrToInt16(packet, 263);
            if (inputType == 0)
            {
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                int mpUse = Util.CalAddress.mGetConverterAddrToInt16(packet, 312);
                if (mpUse > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    // Raw values are tenths. Example: 35 and 30 show as "3.5/3.0bar".
                    item.Value1Current = string.Format("{0:F1}/{1:F1}bar", Util.CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1, Util.CalAddress.mGetConverterAddrToInt16(packet, 257) * 0.1);
                }
                else
                    item.IsShowValue1 = false;

                mpUse = Util.CalAddress.mGetConverterAddrToInt16(packet, 313);
                if (mpUse > 0)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = Res2Str("hp");
                    item.Value2Current = string.Format("{0:F1}bar", Util.CalAddress.mGetConverterAddrToInt16(packet, 218) * 0.1);
                }
                else
                    item.IsShowValue2 = false;
            }
            else if (inputType == 1)
            {
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;
                int mpUse = Util.CalAddress.mGetConverterAddrToInt16(packet, 316);
                if (mpUse > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    // Temperature view pairs register 224 with its setpoint at 255, both in tenths
                    // of a degree.
                    item.Value1Current = string.Format("{0:F1}/{1:F1}℃", Util.CalAddress.mGetConverterAddrToInt16(packet, 224) * 0.1, Util.CalAddress.mGetConverterAddrToInt16(packet, 255) * 0.1);
                }
                else
                    item.IsShowValue1 = false;
            }
            else if (inputType == 2)
            {
                int mpUse = Util.CalAddress.mGetConverterAddrToInt16(packet, 316);
                if (mpUse > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    item.Value1Current = string.Format("{0:F1}/{1:F1}℃", Util.CalAddress.mGetConverterAddrToInt16(packet, 224) * 0.1, Util.CalAddress.mGetConverterAddrToInt16(packet, 255) * 0.1);
                }
                else
                    item.IsShowValue1 = false;

                mpUse = Util.CalAddress.mGetConverterAddrToInt16(packet, 312);
                if (mpUse > 0)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    item.Value2Current = string.Format("{0:F1}/{1:F1}bar", Util.CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1, Util.CalAddress.mGetConverterAddrToInt16(packet, 257) * 0.1);
                }
                else
                    item.IsShowValue2 = false;

                mpUse = Util.CalAddress.mGetConverterAddrToInt16(packet, 313);
                if (mpUse > 0)
                {
                    item.IsShowValue3 = true;
                    item.Value3Name = Res2Str("hp");
                    item.Value3Current = string.Format("{0:F1}bar", Util.CalAddress.mGetConverterAddrToInt16(packet, 218) * 0.1);
                }
                else
                    item.IsShowValue3 = false;

                mpUse = Util.CalAddress.mGetConverterAddrToInt16(packet, 314);
                if (mpUse > 0)
                {
                    item.IsShowValue4 = true;
                    item.Value4Name = "OP";
                    s = Util.CalAddress.mGetConverterAddrToInt16(packet, 222);
                    item.Value4Current = string.Format("{0:F1}bar", s * 0.1);
                }
                else
                    item.IsShowValue4 = false;
            }

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan drawing is delegated to the shared FPP_SCDDC470SCREW1CYCLEPREMIUMV201001
            // processor.
            XProtocol.FPPProcess.FPP_SCCoolerBitzer1cyclesPremiumTempPressLockV100.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Execute Action
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Run/stop toggles bit 1 of register 244.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// Writes the PC clock with FC16 starting at register 200, in the order hour, minute,
        /// second, day, month, two-digit year. Example: the year 2024 is sent as 24.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
            DateTime curTime = DateTime.Now;
            byte[] cmd = GetFC16Packet(controller.ID, 200, new int[]{
                    curTime.Hour,
                    curTime.Minute,
                    curTime.Second,
                    curTime.Day,
                    curTime.Month,
                    curTime.Year - 2000
                });
            if (cmd == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, cmd, cmd.Length);
        }
        #endregion

        public override XProtocol.FPContainer.FloorPlanPanel GetFloorPlanPanel()
        {
            return new XProtocol.FPContainer.DefaultFloorPlanPanel2();
        }
    }
}
