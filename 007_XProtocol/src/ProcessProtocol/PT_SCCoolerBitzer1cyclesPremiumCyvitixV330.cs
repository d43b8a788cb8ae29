/*
 * Implements one controller protocol as a single shared instance. It defines two register-read
 * blocks that are polled in turn and checks each reply's length before handing it to the
 * Controller's buffer. It then reads alarm bits, run state and display values from the assembled
 * bytes. TrendDataLogging adds samples from controller.recent_data into seven min/max/sum slots,
 * and SummaryTrendData turns them into rounded trend items keyed by register address and then
 * clears the slots. The same seven addresses drive the Excel sheet, the printed page and the trend
 * lists. Write commands go out through XProtocolManager.
 */
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using OfficeOpenXml;
using System.Drawing.Printing;
using Common;
using Common.ExcelDraw;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Every public method takes the Controller it works on, so the one instance keeps no
    /// per-controller state. The only data it fills itself is the _polling list, built once in the
    /// constructor and read by GetPollingDataCount, GetPollingData and CheckRecvData.
    /// </summary>
    class PT_SCCoolerBitzer1cyclesPremiumCyvitixV330 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Declared volatile so a thread that passes the unlocked null check in Instance sees the
        /// fully built object another thread published, not a partly constructed one.
        /// </summary>
        static volatile PT_SCCoolerBitzer1cyclesPremiumCyvitixV330 _instance = null;
        /// <summary>
        /// Lock object used only to serialize the first construction inside Instance.
        /// </summary>
        static object syncRoot = new Object();

        /// <summary>
        /// Double-checked lazy creation: the outer null test skips the lock on every call after the
        /// first, and the lock makes sure only one instance is ever built.
        /// </summary>
        public static PT_SCCoolerBitzer1cyclesPremiumCyvitixV330 Instance()
        {
            if (_instance == null)
            {
                // Two threads can both see null at the outer test; the lock lets them in one at a
                // time.
                lock (syncRoot)
                {
                    // Second null check inside the lock, so the thread that enters later reuses
                    // the instance the first one created instead of building another.
                    if (_instance == null) _instance = new PT_SCCoolerBitzer1cyclesPremiumCyvitixV330();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Private, so Instance is the only way to get an object. The list below fixes how many
        /// read requests GetPollingDataCount reports and what each request asks for.
        /// </summary>
        private PT_SCCoolerBitzer1cyclesPremiumCyvitixV330()
        {
            // Order of entries matters: CheckRecvData uses position 0 as the block that starts a
            // fresh buffer and later positions as blocks appended to it.
            _polling = new List<PollingItem>();

            // First block: function code 3 from register 200 for 101 registers, covering 200
            // through 300. Its reply is expected to be 101 * 2 + 5 = 207 bytes long.
            _polling.Add(new PollingItem()
            {
                Index = 1,
                Function = 0x03,
                StartAddress = 200,
                Quantity = 101
            });

            // Second block starts at 301, right after the first ends, and reads 100 registers
            // through 400. Together the two reads cover 200 to 400 with no gap. Its reply is
            // expected to be 100 * 2 + 5 = 205 bytes.
            _polling.Add(new PollingItem()
            {
                Index = 2,
                Function = 0x03,
                StartAddress = 301,
                Quantity = 100
            });
        }
        #region IProcessProtocolData member
        /// <summary>
        /// Item Controlled
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Stays empty when the address is not listed below, or when an enumerated setting gets
            // a code with no branch. In those cases the caller gets an empty string rather than a
            // message.
            string retValue = string.Empty;

            // Case labels are register addresses in hex with their decimal value in the trailing
            // comment. Each group shares one formatting rule for the new value.
            switch (address)
            {
                // In this group a value of 0 is shown as the localized "unused" word. Any other
                // value prints as the number followed directly by itemUnit, for example value 5
                // with unit "min" gives "<itemName> <changed> : 5min".
                case (UInt16)0xF8: //248 : first_temper_min(LP)
                case (UInt16)0xF9: //249 : first_temper_max(LP)
                case (UInt16)0xFA: //250 : first_pressure_min(OP)
                case (UInt16)0xFB: //251 : first_pressure_max(OP)
                case (UInt16)0xFC: //252 : CT comp. start temper.
                case (UInt16)0xFD: //253 : temper_dif_max(LP)
                case (UInt16)0x109: // 265 : control_pressure_on
                case (UInt16)0x112: // 274 : set_temper
                case (UInt16)0x114: // 276 : power_limit_time
                case (UInt16)0x115: // 277 : pwr_ref_value_max
                case (UInt16)0x116: // 278 : pwr_ref_value_min
                case (UInt16)0x117: // 279 : max_capa_hour
                case (UInt16)0x118: // 280 : max_capa_off_time
                case (UInt16)0x119: // 281 : min_capa_hour
                case (UInt16)0x11A: // 282 : min_capa_on_time
                case (UInt16)0x121: // 289 : set_temper_pressure_min_value
                case (UInt16)0x122: // 290 : set_temper_pressure_max_value
                case (UInt16)0x123: // 291 : set_temper_pressure_time
                case (UInt16)0x124: // 292 : set_temper_pressure_temper_value
                case (UInt16)0x125: // 293 : set_temper_pressure_temper_max_value
                case (UInt16)0x126: // 294 : set_temper_pressure_temper_min_value
                case (UInt16)0x127: // 295 : chiller_temper_diff_value
                case (UInt16)0x128: // 296 : chiller_temper_diff_time
                case (UInt16)0x129: // 297 : chiller_temper_diff_cont_value
                case (UInt16)0x12A: // 298 : chiller_temper_diff_cont_time
                case (UInt16)0x12B: // 299 : control_capa_way_value
                case (UInt16)0x12C: // 300 : control_way_mode_time
                case (UInt16)0x12D: // 301 : control_capa_temper
                case (UInt16)0x12E: // 302 : control_capa_running
                case (UInt16)0x12F: // 303 : control_discharge_comp_num
                case (UInt16)0x130: // 304 : control_discharge_capa_start
                case (UInt16)0x131: // 305 : lessening_comp_cycle
                case (UInt16)0x132: // 306 : lessening_comp_start
                case (UInt16)0x134: // 308 : mp_temper
                case (UInt16)0x161: // 353 : USP2 Power Limit(kW)
                case (UInt16)0x162: // 354 : USP2 Power Limit Time(min)
                case (UInt16)0x163: // 355 : SP2 Power Limit(kW)(next comp control)
                    if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these two pressures the "unused" marker is -50.1, not 0, tested by exact
                // double equality. So 0 here is printed as an ordinary pressure setting.
                case (UInt16)0x136: // 310 : LP protection control pressure
                case (UInt16)0x137: // 311 : LP protection release pressure
                    if (value == -50.1) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Plain numeric settings with no marker value: 0, negative and fractional values
                // all print as the number plus itemUnit.
                case (UInt16)0xFF: //255 : control_lp_value
                case (UInt16)0x100: //256 : control_hp_value
                case (UInt16)0x101: //257 : control_dp_value
                case (UInt16)0x102: //258 : control_dp_value
                case (UInt16)0x103: //259 : control_cf1_value
                case (UInt16)0x104: //260 : control_cf2_value
                case (UInt16)0x105: //261 : control_cf3_value
                case (UInt16)0x106: //262 : control_cf4_value
                case (UInt16)0x10B: //267 : control_pressure_off
                case (UInt16)0x10C: //268 : pressure_on_off_differ
                case (UInt16)0x11C: //284 : control_temper_on
                case (UInt16)0x11D: //285 : control_temper_off
                case (UInt16)0x11E: //286 : temper_on_off_differ
                case (UInt16)0x133: //307 : control_mp_value
                case (UInt16)0x135: //309 : power_limit_value		
                case (UInt16)0x140: //320 : lowtemper_protect_on
                case (UInt16)0x141: //321 : lowtemper_protect_off
                case (UInt16)0x142: //322 : lp_inp_sensor_correct
                case (UInt16)0x143: //323 : hp_inp_sensor_correct
                case (UInt16)0x144: //324 : op_sensor_correct
                case (UInt16)0x145: //325 : control_temper_sensor_correct
                case (UInt16)0x146: //326 : rd_sensor_correct
                case (UInt16)0x147: //327 : oil_temper_sensor_correct
                case (UInt16)0x14A: //330 : lp_alarm_value
                case (UInt16)0x14B: //331 : hp_alarm_value
                case (UInt16)0x14C: //332 : rd_alarm_value
                case (UInt16)0x14D: //333 : control_temper_under
                case (UInt16)0x14E: //334 : control_temper_over
                case (UInt16)0x14F: //335 : supercooling_lead_temper
                case (UInt16)0x150: //336 : control_capa_temper_lead_ratio
                case (UInt16)0x151: //337 : control_warm_temper_lead_ratio
                case (UInt16)0x152: //338 : control_capa_temper_rpm
                case (UInt16)0x153: //339 : control_warm_temper_rpm
                case (UInt16)0x154: //340 : control_capa_temper_rpm_ratio_limit
                case (UInt16)0x155: //341 : control_warm_temper_rpm_ratio_limit
                case (UInt16)0x156: //342 : supercooling_lead_spot
                case (UInt16)0x157: //343 : control_capa_pressure_lead_ratio 
                case (UInt16)0x158: //344 : control_warm_pressure_lead_ratio            
                case (UInt16)0x159: //345 : control_capa_pressure_rpm 
                case (UInt16)0x15A: //346 : control_warm_pressure_rpm 
                case (UInt16)0x15B: //347 : control_capa_pressure_rpm_ratio_limit 
                case (UInt16)0x15C: //348 : control_warm_pressure_rpm_ratio_limit 
                case (UInt16)0x15D: //349
                case (UInt16)0x15E: //350 : control_capa_lpsh_lead_ratio
                case (UInt16)0x15F: //351 : control_warm_lpsh_lead_ratio
                case (UInt16)0x160: //352 : SP2 lowtemper protection lower value 
                case (UInt16)0x164: //356 : OA C3 set on temper
                case (UInt16)0x165: //357 : OA C3 set off temper
                case (UInt16)0x166: //358 : OA diff value
                case (UInt16)0x167: //359 : MPV Correct sensor
                case (UInt16)0x17E: //382 : source stop lp value
                case (UInt16)0x17F: //383 : source re-start lp value
                case (UInt16)0x180: //384 : source stop temper value
                case (UInt16)0x181: //385 : source re-start temper value
                case (UInt16)0x182: //386 : limit code constant time
                case (UInt16)0x186: //390 : mp stop value    
                case (UInt16)0x187: //391 : mp re-start value
                case (UInt16)0x18A: //394 : 75% Capa Decision Temper
                case (UInt16)0x18B: //395 : 50% Capa Decision Temper
                case (UInt16)0x18E: //398 : Discharge Decrease Stop Temper
                    retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Enumerated settings start here: each small integer code maps to one localized
                // word, and any other code leaves retValue empty.
                case (UInt16)0x107: //263 : control_type
                    if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    else if (value == 1) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_pressure"));
                    break;

                // Codes 0 and 1 only; a value of 2 or more gives no message.
                case (UInt16)0x108: //264 : control_mode
                    if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;

                case (UInt16)0x10A: //266 control_way_mode
                    if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;

                // Both addresses share the same two options, so a change to either prints
                // pressure_sensor for 0 and record for 1.
                case (UInt16)0x10D: //269 : control_use_sensor_type
                case (UInt16)0x10E: //270 : control_off_on_point
                    if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    else if (value == 1) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
                    break;

                case (UInt16)0x10F: //271 control_pressure_type
                    if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler")); // #2019_01_31
                    else if (value == 1) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller")); // #2019_01_31
                    break;

                // Codes 0 to 2 print fixed model labels straight from the format string; only code
                // 3 is looked up through Res2Str.
                case (UInt16)0x110: // 272 : control_type_detail
                    if (value == 0) retValue = string.Format("{0} {1} : CSH", itemName, Res2Str("changed"));
                    else if (value == 1) retValue = string.Format("{0} {1} : HS65", itemName, Res2Str("changed"));
                    else if (value == 2) retValue = string.Format("{0} {1} : HS74", itemName, Res2Str("changed"));
                    else if (value == 3) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hanbell"));
                    break;

                case (UInt16)0x111: // 273 : control_hsn_type
                    if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                    else if (value == 1) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    break;

                // Codes 0 and 1 show the fixed step labels written into each format string.
                case (UInt16)0x113: // 275 : compenstation_running_type
                    if (value == 0) retValue = string.Format("{0} {1} : 1단계", itemName, Res2Str("changed"), Res2Str("step1_2"));
                    else if (value == 1) retValue = string.Format("{0} {1} : 3단계", itemName, Res2Str("changed"), Res2Str("step3_2"));
                    break;

                // Three-way option: 0 unused, 1 time-based, 2 temperature-based.
                case (UInt16)0x11B: // 283 : cold_protect
                    if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 2) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;

                // All eight sensor-use switches are plain on/off flags: 0 unused, 1 used.
                case (UInt16)0x138: // 312 : lp_ctrl_sensor
                case (UInt16)0x139: // 313 : hp_ctrl_sensor
                case (UInt16)0x13A: // 314 : op_ctrl_sensor
                case (UInt16)0x13B: // 315 : ri_ctrl_sensor
                case (UInt16)0x13C: // 316 : rp_ctrl_sensor
                case (UInt16)0x13D: // 317 : oil_ctrl_sensor
                case (UInt16)0x13F: // 319 : compressor_control_mpv_sensor
                case (UInt16)0x188: // 392 : mp_ctrl_sensor
                    if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // Selects which pressure the MPV check follows; the labels are fixed, not
                // localized.
                case (UInt16)0x13E: // 318 : mpv_check_type
                    if (value == 0) retValue = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 1) retValue = string.Format("{0} {1} : MP", itemName, Res2Str("changed"));
                    break;

                // Four codes, 0 to 3: unused, heater, natural, hotgas.
                case (UInt16)0x148: // 328 : heat_reclaim
                    if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 3) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;

                case (UInt16)0x149: // 329 : heat_reclaim_type
                    if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 2) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_count"));
                    else if (value == 3) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;

                // Both addresses use one option table: 0 control temperature, 1 LP, 2 HP.
                case (UInt16)0x176: // 374 : sp_mpv_sys_use
                case (UInt16)0x177: // 375 : sp_mpv_type
                    if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                    else if (value == 1) retValue = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 2) retValue = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    break;

                case (UInt16)0x18C: // 396 : air_blow_type
                    if (value == 0) retValue = string.Format("{0} {1} : OFS", itemName, Res2Str("changed"));
                    else if (value == 1) retValue = string.Format("{0} {1} : MPV", itemName, Res2Str("changed"));
                    break;

                // Negative codes stand for fixed capacity steps. -2 is 100%. -1 is 66% when byte
                // 0x48 of controller.recent_data equals 3 and 75% otherwise. 0 is unused, and any
                // other value prints with its unit. recent_data must already hold polled data,
                // because byte 0x48 is read whenever value is -1.
                case (UInt16)0xFE: //254 : used_comp_values
                    if (value == (-2)) retValue = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    else if (value == (-1))
                    {
                        if (controller.recent_data[0x48] == 3)
                        {
                            retValue = string.Format("{0} {1} : 66%", itemName, Res2Str("changed"));
                        }
                        else
                        {
                            retValue = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        }
                        
                    }
                    else if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Byte 0x48 of recent_data selects the step table, the same byte the -1 case of
                // 0xFE reads. When it is 3, codes 1 to 3 mean 33%, 66% and 100%; otherwise 50%,
                // 75% and 100%. Code 0 is unused in both tables, and codes above 3 leave retValue
                // empty.
                case (UInt16)0x189: // 393 : lead capa control rate
                    if (controller.recent_data[0x48] == 3)
                    {
                        if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) retValue = string.Format("{0} {1} : 33%", itemName, Res2Str("changed"));
                        else if (value == 2) retValue = string.Format("{0} {1} : 66%", itemName, Res2Str("changed"));
                        else if (value == 3) retValue = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) retValue = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        else if (value == 2) retValue = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        else if (value == 3) retValue = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    }
                    
                    break;

                case (UInt16)0x18D: // 397 : oil heater stop temper
                    // Here the "unused" marker is -0.1, matched by exact double equality; every
                    // other value prints with its unit.
                    if (value == (-0.1)) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); 
                    break;

                case (UInt16)0x18F: // 399 : da stop temper
                    // Byte 0x3F of recent_data chooses the option words. When it equals 0x01,
                    // codes 1 and 2 name temperature options; otherwise they name pressure
                    // options. Code 0 means time in both tables. Unlike the other enumerations, an
                    // unlisted code yields the text "unknown" instead of an empty string.
                    if (controller.recent_data[0x3F] == 0x01 /*WATER*/)
                    {
                        if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 2) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                        else retValue = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                        else if (value == 2) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_press"));
                        else retValue = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    break;

                // Two codes only: 0 cooling, 1 heating.
                case (UInt16)0x190: // 400 : cooling/heating type
                    if (value == 0) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
            }

            // Empty when no case or branch above matched.
            return retValue;
        }

        /// <summary>
        /// Rebuilds items from the four alarm bytes at offsets 93 to 96 of data, one entry per set
        /// bit, keyed 0 to 31, and returns how many alarms are active. A null items returns -1
        /// before data is read. data must be at least 97 bytes long, and controller.recent_data
        /// must hold byte 0x76.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Cleared first so Add never meets a key left over from an earlier call; within one
            // call every key below is added at most once.
            items.Clear();

            // Byte 94 is decoded first and fills keys 0 to 7, bit 0x01 to key 0 up to bit 0x80 to
            // key 7. For example data[94] = 0x05 adds keys 0 and 2.
            UInt16 address = 94;

            if ((data[address] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[address] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[address] & 0x04) > 0) items.Add(2, Res2Str("lp_input_alarm"));
            if ((data[address] & 0x08) > 0) items.Add(3, Res2Str("hp_input_alarm"));
            if ((data[address] & 0x10) > 0) items.Add(4, Res2Str("int_alarm"));
            if ((data[address] & 0x20) > 0) items.Add(5, Res2Str("oil_flow_alarm"));
            if ((data[address] & 0x40) > 0) items.Add(6, Res2Str("oil_level_alarm"));
            if ((data[address] & 0x80) > 0) items.Add(7, Res2Str("oil_dp_alarm"));

            // Byte 93 fills keys 8 to 15, again from the lowest bit to the highest.
            address = 93;
            if ((data[address] & 0x01) > 0) items.Add(8, Res2Str("alarm_rp"));
            if ((data[address] & 0x02) > 0) items.Add(9, Res2Str("cf1_alarm"));
            if ((data[address] & 0x04) > 0) items.Add(10, Res2Str("cf2_alarm"));
            if ((data[address] & 0x08) > 0) items.Add(11, Res2Str("cf3_alarm"));
            if ((data[address] & 0x10) > 0) items.Add(12, Res2Str("cf4_alarm"));
            if ((data[address] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable_alarm"));
            if ((data[address] & 0x40) > 0) items.Add(14, Res2Str("hp_alarm"));
            if ((data[address] & 0x80) > 0) items.Add(15, Res2Str("dp_alarm"));

            // Byte 96 fills keys 16 to 23. Bits 0x08 and 0x10 go to keys 20 and 19 respectively,
            // so in this byte key order does not follow bit order.
            address = 96;
            if ((data[address] & 0x01) > 0) items.Add(16, Res2Str("lp_sensor_alarm"));
            if ((data[address] & 0x02) > 0) items.Add(17, Res2Str("hp_sensor_alarm"));
            if ((data[address] & 0x04) > 0) items.Add(18, Res2Str("op_sensor_alarm"));
            if ((data[address] & 0x08) > 0) items.Add(20, Res2Str("control_sensor_alarm"));
            if ((data[address] & 0x10) > 0) items.Add(19, Res2Str("discharge_sensor_alarm"));
            if ((data[address] & 0x20) > 0) items.Add(21, Res2Str("oil_sensor_alarm"));

            // The text for bit 0x40 depends on byte 0x76 of recent_data. Both branches use key 22,
            // so code that looks alarms up by number finds the same slot whichever text is shown.
            if (controller.recent_data[0x76] == 0x01)
            {
                if ((data[address] & 0x40) > 0) items.Add(22, Res2Str("check_mp_sensor"));    // Use Mid Vessel Sensor. ex) screw eco
            }
            else
            {
                if ((data[address] & 0x40) > 0) items.Add(22, Res2Str("check_lp_outdoor_sensor"));
            }
            if ((data[address] & 0x80) > 0) items.Add(23, Res2Str("check_hp_outdoor_sensor"));

            // Byte 95 fills keys 24 to 31; the bit 0x80 entry uses the literal "MPV" rather than a
            // localized string.
            address = 95;
            if ((data[address] & 0x01) > 0) items.Add(24, Res2Str("discharge_high_temp_alarm"));
            if ((data[address] & 0x02) > 0) items.Add(25, Res2Str("oil_fan_alarm"));
            if ((data[address] & 0x04) > 0) items.Add(26, Res2Str("alarm_low_temper"));
            if ((data[address] & 0x08) > 0) items.Add(27, Res2Str("alarm_high_temper"));
            if ((data[address] & 0x10) > 0) items.Add(28, Res2Str("mp_alarm"));
            if ((data[address] & 0x20) > 0) items.Add(29, Res2Str("water_flow_alarm"));
            if ((data[address] & 0x40) > 0) items.Add(30, Res2Str("supercooling_alarm"));
            if ((data[address] & 0x80) > 0) items.Add(31, "MPV");

            // Number of set alarm bits found; 0 when all four bytes are zero.
            return items.Count();
        }

        /// <summary>
        /// Check to be running.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Reads bit 0x01 of the byte after the position CalAddress returns for register 244.
            // RunControl writes mask 0x01 of register 0xF4 (244), the same bit this check tests.
            int position = Util.CalAddress.mGetConverterAddressPos(244);
            if ((data[position + 1] & 0x01) > 0) return true;
            return false;
        }
        /// <summary>
        /// Check to be warning.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Position CalAddress returns for register 245, followed by the next three bytes.
            int position = Util.CalAddress.mGetConverterAddressPos(245);
            // Any nonzero byte among the four counts as a warning, without working out which
            // alarm; CheckWarningData does the bit-by-bit decoding from its fixed offsets 93 to
            // 96.
            if (data[position] > 0 || // alarm 0
                data[position + 1] > 0 || // alarm 1
                data[position + 2] > 0 || // alarm 2
                data[position + 3] > 0) // alarm 3
                return true;
            return false;
        }

        /// <summary>
        /// Data Logging
        /// 
        /// calc log from recent_data
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // Holds the scaled reading of the slot currently being processed.
            double pp;
            // Names the slot of controller.loggingDataForStatus each block below updates, 0 to 6
            // in order. It must go up after every block, including blocks whose flag is off,
            // because SummaryTrendData reads the slots by the same positions. Flag bytes 112 to
            // 118 of recent_data gate slots 0 to 6. A flag other than 1 sets that slot's count to
            // 0, so the next accepted sample starts min, max and sum again and earlier samples
            // drop out of the summary.
            int index = 0;

            // 증발기토출온도
            if (controller.recent_data[112] == 1)
            {
                // Slot 0 takes byte 17 of recent_data scaled by 0.1, for example a raw 235 becomes
                // 23.5.
                pp = controller.recent_data[17] * 0.1;
                // count == 0 means no sample has been kept yet, or the flag was off on an earlier
                // call. The current sample then seeds max, min and sum instead of being compared
                // with old values.
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = pp;
                    controller.loggingDataForStatus[index].min = pp;
                    controller.loggingDataForStatus[index].sum = pp;
                }
                else
                {
                    // Later samples only widen the range and add to the sum; the average is worked
                    // out in SummaryTrendData as sum / count.
                    if (pp > controller.loggingDataForStatus[index].max)
                    {
                        controller.loggingDataForStatus[index].max = pp;
                    }
                    if (pp < controller.loggingDataForStatus[index].min)
                    {
                        controller.loggingDataForStatus[index].min = pp;
                    }

                    controller.loggingDataForStatus[index].sum += pp;
                }

                // Counted on both branches, so count always equals the number of values added into
                // sum.
                controller.loggingDataForStatus[index].count++;
            }
            else controller.loggingDataForStatus[index].count = 0;
            index++;

            // 저압
            if (controller.recent_data[113] == 1)
            {
                // Slot 1: gated by flag byte 113, value from byte 18 scaled by 0.1, following the
                // same seed-or-update steps as slot 0.
                pp = controller.recent_data[18] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = pp;
                    controller.loggingDataForStatus[index].min = pp;
                    controller.loggingDataForStatus[index].sum = pp;
                }
                else
                {
                    if (pp > controller.loggingDataForStatus[index].max)
                    {
                        controller.loggingDataForStatus[index].max = pp;
                    }
                    if (pp < controller.loggingDataForStatus[index].min)
                    {
                        controller.loggingDataForStatus[index].min = pp;
                    }

                    controller.loggingDataForStatus[index].sum += pp;
                }

                controller.loggingDataForStatus[index].count++;
            }
            else controller.loggingDataForStatus[index].count = 0;
            index++;

            // 고압
            if (controller.recent_data[114] == 1)
            {
                // Slot 2: flag byte 114, value byte 22. The value bytes are not consecutive with
                // slot 1, which uses byte 18.
                pp = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = pp;
                    controller.loggingDataForStatus[index].min = pp;
                    controller.loggingDataForStatus[index].sum = pp;
                }
                else
                {
                    if (pp > controller.loggingDataForStatus[index].max)
                    {
                        controller.loggingDataForStatus[index].max = pp;
                    }
                    if (pp < controller.loggingDataForStatus[index].min)
                    {
                        controller.loggingDataForStatus[index].min = pp;
                    }

                    controller.loggingDataForStatus[index].sum += pp;
                }

                controller.loggingDataForStatus[index].count++;
            }
            else controller.loggingDataForStatus[index].count = 0;
            index++;

            // op
            if (controller.recent_data[115] == 1)
            {
                // Slot 3: flag byte 115, value byte 23 scaled by 0.1.
                pp = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = pp;
                    controller.loggingDataForStatus[index].min = pp;
                    controller.loggingDataForStatus[index].sum = pp;
                }
                else
                {
                    if (pp > controller.loggingDataForStatus[index].max)
                    {
                        controller.loggingDataForStatus[index].max = pp;
                    }
                    if (pp < controller.loggingDataForStatus[index].min)
                    {
                        controller.loggingDataForStatus[index].min = pp;
                    }

                    controller.loggingDataForStatus[index].sum += pp;
                }

                controller.loggingDataForStatus[index].count++;
            }
            else controller.loggingDataForStatus[index].count = 0;
            index++;

            // 제어온도
            if (controller.recent_data[116] == 1)
            {
                // Slot 4: flag byte 116, value byte 24 scaled by 0.1.
                pp = controller.recent_data[24] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = pp;
                    controller.loggingDataForStatus[index].min = pp;
                    controller.loggingDataForStatus[index].sum = pp;
                }
                else
                {
                    if (pp > controller.loggingDataForStatus[index].max)
                    {
                        controller.loggingDataForStatus[index].max = pp;
                    }
                    if (pp < controller.loggingDataForStatus[index].min)
                    {
                        controller.loggingDataForStatus[index].min = pp;
                    }

                    controller.loggingDataForStatus[index].sum += pp;
                }

                controller.loggingDataForStatus[index].count++;
            }
            else controller.loggingDataForStatus[index].count = 0;
            index++;

            // 토출
            if (controller.recent_data[117] == 1)
            {
                // Slot 5: flag byte 117, value byte 25 scaled by 0.1.
                pp = controller.recent_data[25] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = pp;
                    controller.loggingDataForStatus[index].min = pp;
                    controller.loggingDataForStatus[index].sum = pp;
                }
                else
                {
                    if (pp > controller.loggingDataForStatus[index].max)
                    {
                        controller.loggingDataForStatus[index].max = pp;
                    }
                    if (pp < controller.loggingDataForStatus[index].min)
                    {
                        controller.loggingDataForStatus[index].min = pp;
                    }

                    controller.loggingDataForStatus[index].sum += pp;
                }

                controller.loggingDataForStatus[index].count++;
            }
            else controller.loggingDataForStatus[index].count = 0;
            index++;

            // 오일
            if (controller.recent_data[118] == 1)
            {
                // Slot 6 and the last one: flag byte 118, value byte 26. No index++ follows, so
                // slot 6 is the highest slot this method touches.
                pp = controller.recent_data[26] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = pp;
                    controller.loggingDataForStatus[index].min = pp;
                    controller.loggingDataForStatus[index].sum = pp;
                }
                else
                {
                    if (pp > controller.loggingDataForStatus[index].max)
                    {
                        controller.loggingDataForStatus[index].max = pp;
                    }
                    if (pp < controller.loggingDataForStatus[index].min)
                    {
                        controller.loggingDataForStatus[index].min = pp;
                    }

                    controller.loggingDataForStatus[index].sum += pp;
                }

                controller.loggingDataForStatus[index].count++;
            }
            else controller.loggingDataForStatus[index].count = 0;
        }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These locals change only inside a slot whose count is positive, so an empty slot
            // adds no trend item at all rather than an item of zeros.
            double max = 0;
            double min = 0;
            double avg = 0;

            // Collects one entry per slot that has samples; it may end up holding anywhere from
            // zero to seven items.
            TrendLogItems tItems = new TrendLogItems(controller);

            int index = 0;
            // Slot 0 is reported under address 0xD9. Each later slot takes the next address in the
            // order 0xD9, 0xDA, 0xDE, 0xDF, 0xE0, 0xE1, 0xE2, so slot n here is the slot n that
            // TrendDataLogging filled.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                // Mean of the slot's samples; the count > 0 test above keeps this from dividing by
                // zero. For example sum 70.5 over count 3 gives 23.5, and Math.Round then keeps
                // one decimal, as for max and min.
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                // LP
                tItems.AddTrendItem(0xD9, max, avg, min, 0);
            }
            // Moved on even when the slot was empty, so later slots keep their own addresses.
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                // HP
                tItems.AddTrendItem(0xDA, max, avg, min, 0);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                // OP
                tItems.AddTrendItem(0xDE, max, avg, min, 0);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                // CONTROL
                tItems.AddTrendItem(0xDF, max, avg, min, 0);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                // discharge
                tItems.AddTrendItem(0xE0, max, avg, min, 0);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                // oil
                tItems.AddTrendItem(0xE1, max, avg, min, 0);
            }
            index++;

            // Last slot, position 6, reported under 0xE2.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                // MP
                tItems.AddTrendItem(0xE2, max, avg, min, 0);
            }

            // Ends the current logging window once every item is built. The values were already
            // passed into tItems as doubles, so clearing the buffer does not change the returned
            // object. Each call summarizes only what was logged since the previous call.
            controller.ClearLoggingBuffer();
            // Marks the start of the next window at the moment of the summary.
            controller.first_data_logging_time = DateTime.Now;

            return tItems;
        }

        /// <summary>
        /// Writes one controller's block into the daily sheet with datum as its first column. On
        /// success it moves datum on by 7, the block's width.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from either step makes the method return false. The increment below is
            // never reached in that case, so datum stays where it was.
            try
            {
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);
                // Seven columns per controller, one per logged address, so the next controller's
                // block starts right after this one.
                datum += 7;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Pairs a display name with each trend address for export. The order here (discharge, LP,
        /// HP, op, temper, oil, MP) differs from the sheet columns and the trend list; each name
        /// travels with its own address.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup template = new ExcelTrendGroup(
                    controller.Name,
                    new ExcelTrenditems[]
                    {
                        new ExcelTrenditems(Res2Str("discharge"), (ushort)0xE0),
                        new ExcelTrenditems("LP", (ushort)0xD9),
                        new ExcelTrenditems("HP", (ushort)0xDA) ,
                        new ExcelTrenditems(Res2Str("op"), (ushort)0xDE),
                        new ExcelTrenditems(Res2Str("temper"), (ushort)0xDF),
                        new ExcelTrenditems(Res2Str("oil"), (ushort)0xE1),
                        new ExcelTrenditems("MP", (ushort)0xE2)
                    }
                );

            return template;
        }
        #endregion
        #region Excel
        /// <summary>
        /// ExcelCellBase.GetAddress takes the row first and the column second, so datum here is a
        /// column index. Row 4 carries the controller name across columns datum to datum+6, rows 5
        /// and 6 hold one merged header per column, and record rows start at row 7. A null
        /// worksheet returns without drawing anything.
        /// </summary>
        void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int i;
            string strAddr = string.Empty;
            // Last column of the block: seven columns, from datum to datum+6.
            i = datum + 6;
            // Merges row 4 across the seven columns for the controller name.
            strAddr = ExcelCellBase.GetAddress(4, datum, 4, i);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // i goes up by one inside each GetAddress call below, so each header lands one column
            // to the right of the previous one. Column datum gets LP, then HP, OP, MP, control and
            // discharge, and datum+6 gets oil. ExcelPrintData_Daily fills data columns in this
            // same order.
            i = datum;
            // Each header cell covers rows 5 and 6 of its column.
            strAddr = ExcelCellBase.GetAddress(5, datum, 6, i++);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));
            strAddr = ExcelCellBase.GetAddress(5, i, 6, i++);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));

            strAddr = ExcelCellBase.GetAddress(5, i, 6, i++);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor7,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("op"));
            strAddr = ExcelCellBase.GetAddress(5, i, 6, i++);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor8,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mp"));
            strAddr = ExcelCellBase.GetAddress(5, i, 6, i++);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor9,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control"));
            strAddr = ExcelCellBase.GetAddress(5, i, 6, i++);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor10,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge"));
            strAddr = ExcelCellBase.GetAddress(5, i, 6, i++);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oil"));

            i = datum + 6;
            // Thin outline around the whole block, from row 4 to the last record row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT. For example, with a count of 24 that is rows 4 to
            // 30.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, i), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, i), OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            i = datum + 6;

            // Thin top and bottom edges on row 5 across all seven header columns.
            strAddr = ExcelCellBase.GetAddress(5, datum, 5, i);
            ws.Cells[strAddr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            i = datum;
            i += 6;
            // Bottom edge of row 6 separates the two-row headers from the record rows.
            strAddr = ExcelCellBase.GetAddress(6, datum, 6, i);
            ws.Cells[strAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A thin right edge on each of the seven columns, from row 5 down to the last record
            // row, draws the vertical grid lines.
            i = datum;
            strAddr = ExcelCellBase.GetAddress(5, i, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, i);
            ws.Cells[strAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            i++;
            strAddr = ExcelCellBase.GetAddress(5, i, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, i);
            ws.Cells[strAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            i++;
            strAddr = ExcelCellBase.GetAddress(5, i, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, i);
            ws.Cells[strAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            i++;
            strAddr = ExcelCellBase.GetAddress(5, i, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, i);
            ws.Cells[strAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            i++;
            strAddr = ExcelCellBase.GetAddress(5, i, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, i);
            ws.Cells[strAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            i++;
            strAddr = ExcelCellBase.GetAddress(5, i, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, i);
            ws.Cells[strAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            i++;
            strAddr = ExcelCellBase.GetAddress(5, i, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, i);
            ws.Cells[strAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Convert.ToChar followed by the implicit conversion back to int leaves i equal to
            // datum + 6.
            i = Convert.ToChar(datum + 6);
            // Dotted bottom edges on record rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // every record row except the last. The last row's bottom edge is part of the thin
            // outline.
            for (int r = 0; r < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; r++)
            {
                strAddr = ExcelCellBase.GetAddress(r + 7, datum, r + 7, i);
                ws.Cells[strAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows with the avg of each LogValue that is set. Returns without writing
        /// if either the worksheet or the dictionary is null.
        /// </summary>
        void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string strAddr = string.Empty;

            // row is passed as the column argument of GetAddress. It starts at datum and moves one
            // column per address in the header order 0xD9, 0xDA, 0xDE, 0xE2, 0xDF, 0xE0, 0xE1.
            row = datum;
            LogValue[] logDatas;
            // A missing key or a null array leaves this column blank. row still goes up afterward,
            // so later addresses keep their own columns.
            if (logValues.ContainsKey(0xD9))
            {
                logDatas = null;
                if (logValues.TryGetValue(0xD9, out logDatas))
                {
                    if (logDatas != null)
                    {
                        // Entry i goes to sheet row i + 7. The loop reads
                        // DAILY_REPORT_TOTAL_RECORD_COUNT entries, so every array in the
                        // dictionary must be at least that long. Entries with bSet false are
                        // skipped and their cells stay empty.
                        for (var i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logDatas[i].bSet)
                            {
                                strAddr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, strAddr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logDatas[i].avg);
                            }
                        }
                    }
                }
            }

            // Advanced whether or not 0xD9 was present, keeping 0xDA under the HP header.
            row++;
            if (logValues.ContainsKey(0xDA))
            {
                logDatas = null;
                if (logValues.TryGetValue(0xDA, out logDatas))
                {
                    if (logDatas != null)
                    {
                        for (var i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logDatas[i].bSet)
                            {
                                strAddr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, strAddr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logDatas[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(0xDE))
            {
                logDatas = null;
                if (logValues.TryGetValue(0xDE, out logDatas))
                {
                    if (logDatas != null)
                    {
                        for (var i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logDatas[i].bSet)
                            {
                                strAddr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, strAddr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logDatas[i].avg);
                            }
                        }
                    }
                }
            }

            // The fourth column is 0xE2, matching the MP header that comes before control in the
            // layout.
            row++;
            if (logValues.ContainsKey(0xE2))
            {
                logDatas = null;
                if (logValues.TryGetValue(0xE2, out logDatas))
                {
                    if (logDatas != null)
                    {
                        for (var i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logDatas[i].bSet)
                            {
                                strAddr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, strAddr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logDatas[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(0xDF))
            {
                logDatas = null;
                if (logValues.TryGetValue(0xDF, out logDatas))
                {
                    if (logDatas != null)
                    {
                        for (var i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logDatas[i].bSet)
                            {
                                strAddr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, strAddr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logDatas[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(0xE0))
            {
                logDatas = null;
                if (logValues.TryGetValue(0xE0, out logDatas))
                {
                    if (logDatas != null)
                    {
                        for (var i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logDatas[i].bSet)
                            {
                                strAddr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, strAddr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logDatas[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(0xE1))
            {
                logDatas = null;
                if (logValues.TryGetValue(0xE1, out logDatas))
                {
                    if (logDatas != null)
                    {
                        for (var i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logDatas[i].bSet)
                            {
                                strAddr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, strAddr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logDatas[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Names the seven trend items in the index order that GetTrendDataItemAddress uses, so
        /// entry n here belongs to address n there; changing one list means changing the other the
        /// same way. A null list returns -1; otherwise the list is cleared and refilled, and the
        /// result is 7.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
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

        /// <summary>
        /// Converts a position from GetTrendDataItems into its register address. Any index outside
        /// 0 to 6, negatives included, returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            UInt16 address = 0xFFFF;
            if (index == 0) address = 0xDF;      //temper
            else if (index == 1) address = 0xD9; //LP
            else if (index == 2) address = 0xDA; //HP
            else if (index == 3) address = 0xDE;  //OP
            else if (index == 4) address = 0xE0;  // discharge temp
            else if (index == 5) address = 0xE1;  // oil temp
            else if (index == 6) address = 0xE2;  // MP

            return address;
        }

        /// <summary>
        /// PollingData addtion
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // Two with the blocks added in the constructor.
            return _polling.Count;
        }

        /// <summary>
        /// Builds the read request for block index with the controller id, function code, start
        /// address and register count. An index at or above the block count gets null instead of a
        /// request.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count) return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
            return null;
        }

        /// <summary>
        /// Recv Polling data
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {            
            // Expected reply length for the block now being collected: two bytes per register plus
            // 5. That is 207 bytes for block 0 (101 registers) and 205 for block 1 (100
            // registers). controller.DataBufferingCount is used as the block index, so it must
            // stay below _polling.Count.
            int check_len = (_polling[controller.DataBufferingCount].Quantity * 2) + 5;

            // Block 0 begins a new buffer. The packet is passed from offset 0 with length - 2 as
            // the last argument, keeping its leading bytes.
            if (controller.DataBufferingCount == 0)
            {
                // A length that does not match calls ClearDataBuffer, so assembly starts again at
                // block 0.
                if (length == check_len) controller.BufferingData(packet, 0, length - 2);
                else controller.ClearDataBuffer();
            }
            else
            {
                // Later blocks are passed from offset 3 with length - 3. A wrong length clears the
                // buffer here too.
                if (length == check_len)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    // True only when a later block arrives with the right length, which marks the
                    // buffered data as complete. A reply for block 0 returns false in every case.
                    return true;
                }
                else controller.ClearDataBuffer();
            }

            return false;
        }
        #region Print Data
        public int GetPrintPageWidth()
        {
            // Seven columns of 50 units each, the widths PrintLogData uses.
            return (int)350;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical layout: title at y 70 with height 30, headers at 100, the "measure" row at
            // 120, and values starting at 140.
            int offset = 70;
            int pageWidth = GetPrintPageWidth();

            // Controller name centred across the full 350-unit width.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, (int)leftOffset, offset, pageWidth, 30, mSFAlignmentCenter);
            offset += 30;

            // Column headers 50 units apart, in the same order as the Excel headers: LP, HP, OP,
            // MP, control, discharge, oil.
            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, (int)leftOffset, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, (int)leftOffset + 50, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("op"), g, mNormalFont, (int)leftOffset + 100, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mp"), g, mNormalFont, (int)leftOffset + 150, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control"), g, mNormalFont, (int)leftOffset + 200, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge"), g, mNormalFont, (int)leftOffset + 250, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil"), g, mNormalFont, (int)leftOffset + 300, offset, 50, 20, mSFAlignmentCenter);
            offset += 20;

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)leftOffset, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)leftOffset + 50, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)leftOffset + 100, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)leftOffset + 150, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)leftOffset + 200, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)leftOffset + 250, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (int)leftOffset + 300, offset, 50, 20, mSFAlignmentCenter);

            offset += 20;
            int timeOffset = offset;

            // leftOffset moves 50 units before each call, so every address prints under its own
            // header. The address order 0xD9, 0xDA, 0xDE, 0xE2, 0xDF, 0xE0, 0xE1 matches the Excel
            // sheet.
            PrintLogDataItem(g, 0xD9, logValues, leftOffset, offset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0xDA, logValues, leftOffset, offset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0xDE, logValues, leftOffset, offset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0xE2, logValues, leftOffset, offset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0xDF, logValues, leftOffset, offset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0xE0, logValues, leftOffset, offset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0xE1, logValues, leftOffset, offset, false, PageNo);
        }
        #endregion
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView;
            // Builds the detail view for this controller, passing its name as the title.
            detailView = new DV_SCCoolerBitzer1cyclesPremiumCyvitixV330(controller, controller.Name);

            // InitializeUI runs before the view is returned, so callers get a view already set up.
            detailView.InitializeUI();

            return detailView;
        }

        #region UpdateView
        // GetControllerItem
        // NoReplyForControllerItem
        // UpdateUIForControllerItem

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starting list entry with "-" placeholders for the LP and setting values.
            // UpdateUIForControllerItem replaces them once a packet arrives.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("lp"), "-", Res2Str("setting"), "-", "", "", "", "", 2, false, false, false);
            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Called when the controller does not answer; the item resets its own shown data.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Scratch buffer for 16-bit readings. Each reading is stored high byte first in the
            // packet, for example 0x25 high and 0x26 low, so the bytes are swapped into tempValue.
            // BitConverter.ToInt16 on a little-endian host then reads tempValue[0] as the low
            // byte. With packet[0x25] = 0x00 and packet[0x26] = 0xEB this gives 235, shown as
            // "23.5". With 0xFF and 0x9C it gives -100, shown as "-10.0".
            byte[] tempValue = new byte[2];
            Int16 Int16TempValue;
            string temp;

            // Byte 0x82 of the packet chooses the layout. 0 shows up to two values (LP and HP), 1
            // shows one temperature, and 2 shows up to four values. Any other code changes no
            // value slot and leaves their earlier visibility as it was.
            if (packet[0x82] == 0) // 2 Value
            {
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                // Byte 0xE4 == 1 turns on the LP slot. The text is the reading at 0x25–0x26, then
                // " / ", then the one at 0x75–0x76, both scaled by 0.1 and shown in bar.
                if (packet[0xE4] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));

                    tempValue[0] = packet[0x26];
                    tempValue[1] = packet[0x25];
                    Int16TempValue = BitConverter.ToInt16(tempValue, 0);
                    temp = string.Format("{0:F1} / ", Int16TempValue * 0.1);

                    tempValue[0] = packet[0x76];
                    tempValue[1] = packet[0x75];
                    Int16TempValue = BitConverter.ToInt16(tempValue, 0);
                    temp += string.Format("{0:F1}bar", Int16TempValue * 0.1);

                    item.Value1Current = temp;
                }
                else
                {
                    item.IsShowValue1 = false;
                }

                // Byte 0xE6 == 1 turns on the HP slot, built from 0x27–0x28 and 0x89–0x8A the same
                // way.
                if (packet[0xE6] == 1)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("hp"), Res2Str("setting"));

                    tempValue[0] = packet[0x28];
                    tempValue[1] = packet[0x27];
                    Int16TempValue = BitConverter.ToInt16(tempValue, 0);
                    temp = string.Format("{0:F1} / ", Int16TempValue * 0.1);

                    tempValue[0] = packet[0x8A];
                    tempValue[1] = packet[0x89];
                    Int16TempValue = BitConverter.ToInt16(tempValue, 0);
                    temp += string.Format("{0:F1}bar", Int16TempValue * 0.1);

                    item.Value2Current = temp;
                }
                else
                {
                    item.IsShowValue2 = false;
                }
            }
            else if (packet[0x82] == 1) // 1 Value
            {
                // Only Value1 can be visible in this layout: a temperature pair from 0x31–0x32 and
                // 0x71–0x72, shown in ℃.
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;   

                // Byte 0xEA is the on/off flag for the temperature slot, the same flag layout 2
                // uses.
                if (packet[0xEA] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));

                    tempValue[0] = packet[0x32];
                    tempValue[1] = packet[0x31];
                    Int16TempValue = BitConverter.ToInt16(tempValue, 0);
                    temp = string.Format("{0:F1} / ", Int16TempValue * 0.1);

                    tempValue[0] = packet[0x72];
                    tempValue[1] = packet[0x71];
                    Int16TempValue = BitConverter.ToInt16(tempValue, 0);
                    temp += string.Format("{0:F1}℃", Int16TempValue * 0.1);

                    item.Value1Current = temp;
                }
                else
                {
                    item.IsShowValue1 = false;
                }
            }
            else if (packet[0x82] == 2) // 1 Value
            {
                // All four slots are set here, each shown or hidden by its own flag. Temperature
                // goes in Value1 (0xEA), LP in Value2 (0xE4), HP in Value3 (0xE6) and OP in Value4
                // (0xE8).
                if (packet[0xEA] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));

                    tempValue[0] = packet[0x32];
                    tempValue[1] = packet[0x31];
                    Int16TempValue = BitConverter.ToInt16(tempValue, 0);
                    // Built in two steps: the first reading without a unit, then " / " and the
                    // second reading with ℃. The result matches the single-string form used in
                    // layout 1.
                    item.Value1Current = string.Format("{0:F1}", Int16TempValue * 0.1);

                    tempValue[0] = packet[0x72];
                    tempValue[1] = packet[0x71];
                    Int16TempValue = BitConverter.ToInt16(tempValue, 0);
                    item.Value1Current += " / " + string.Format("{0:F1}℃", Int16TempValue * 0.1);
                }
                else item.IsShowValue1 = false;

                if (packet[0xE4] == 1)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));

                    tempValue[0] = packet[0x26];
                    tempValue[1] = packet[0x25];
                    Int16TempValue = BitConverter.ToInt16(tempValue, 0);
                    item.Value2Current = string.Format("{0:F1}", Int16TempValue * 0.1);

                    tempValue[0] = packet[0x76];
                    tempValue[1] = packet[0x75];
                    Int16TempValue = BitConverter.ToInt16(tempValue, 0);
                    item.Value2Current += " / " + string.Format("{0:F1}bar", Int16TempValue * 0.1);
                }
                else item.IsShowValue2 = false;

                if (packet[0xE6] == 1)
                {
                    item.IsShowValue3 = true;
                    item.Value3Name = string.Format("{0}/{1}", Res2Str("hp"), Res2Str("setting"));

                    tempValue[0] = packet[0x28];
                    tempValue[1] = packet[0x27];
                    Int16TempValue = BitConverter.ToInt16(tempValue, 0);
                    temp = string.Format("{0:F1} / ", Int16TempValue * 0.1);

                    tempValue[0] = packet[0x8A];
                    tempValue[1] = packet[0x89];
                    Int16TempValue = BitConverter.ToInt16(tempValue, 0);
                    temp += string.Format("{0:F1}bar", Int16TempValue * 0.1);

                    item.Value3Current = temp;
                }
                else
                {
                    item.IsShowValue3 = false;
                }

                // OP shows one reading only, from 0x2F–0x30, with no setting value after it.
                if (packet[0xE8] == 1)
                {
                    item.IsShowValue4 = true;

                    item.Value4Name = "OP";

                    tempValue[0] = packet[0x30];
                    tempValue[1] = packet[0x2F];
                    Int16TempValue = BitConverter.ToInt16(tempValue, 0);
                    item.Value4Current = string.Format("{0:F1}bar", Int16TempValue * 0.1);
                }
                else
                {
                    item.IsShowValue4 = false;
                }
            }

            // Status comes from the controller object rather than the packet and is refreshed for
            // every layout code. Getting a packet here counts as being connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the matching panel singleton with the same packet.
            FPP_SCCoolerBitzer1cyclesPremiumCyvitixV330.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Control
        public void RunControl(Controller controller, bool bRun)
        {
            // Changes bit mask 0x01 of register 0xF4 (244), the same bit CheckControllerIsRunning
            // reads. bRun selects the state, and "Run"/"Stop" are the two state labels passed
            // along.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xF4, 0x01, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // Read once so all six fields come from the same instant.
            DateTime dt = DateTime.Now;

            // Multiple-register write of six consecutive values starting at register 0xC8 (200):
            // hour, minute, second, day, month, and the year minus 2000. So a year in this century
            // is sent as its last two digits.
            byte[] sendData = GetFC16Packet(
                controller.ID,                  //Destination Controller Address
                0xC8,               //address
                new int[] { dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000 });  //value

            // When GetFC16Packet returns null, no command is queued.
            if (sendData == null) return;

            // Queues the packet for this controller; the length passed is the full packet length.
            XProtocolManager.Instance().SetCommandForController(controller, sendData, sendData.Length);
        }
        #endregion
    }
}
