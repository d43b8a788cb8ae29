/*
 * Turns one controller model's raw register data into what the application shows, logs and prints.
 * It builds the two Modbus read requests, joins the two replies, and decodes the run and alarm
 * bits. It also formats setting changes as text, gathers and summarizes trend values, and draws
 * logs into Excel sheets and printed pages. One shared instance comes from Instance(), and each
 * call is given the Controller that holds that device's buffers and recent_data. A poll sends
 * GetPollingData index 0 and then index 1, and CheckRecvData returns true only once both replies
 * are in; trends call TrendDataLogging repeatedly and then SummaryTrendData, which ends by
 * clearing the logging buffer. The ten trend slots pair with addresses 213, 214, 230 to 235, 222
 * and 223 in the same order in SummaryTrendData, GetTrendDataItemAddress, the Excel methods and
 * PrintLogData.
 */
using System;
using Common;
using XControls;
using XProtocol.DetailView;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Handler for one controller model; the helpers it calls without defining here, such as
    /// Res2Str, AccumTrend, InitTrend, StatTrendData, SetExcelText, ExcelPrintLogValues,
    /// DrawTextWithRect and PrintLogDataItem, come from BaseProcessProtocolData.
    /// </summary>
    class PT_HVACDDC470_DORTALIN_Obvafen_CleaningMode_V300 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so a thread that reads it as non-null outside the lock in Instance()
        /// also sees the fully built object.
        /// </summary>
        private static volatile PT_HVACDDC470_DORTALIN_Obvafen_CleaningMode_V300 _instance = null;
        /// <summary>
        /// Lock object used only while the first instance is being created.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Returns the single shared handler and creates it on the first call. The outer null check
        /// skips the lock once the instance exists. The inner check stops two threads that both
        /// passed the outer check from each building an instance.
        /// </summary>
        public static PT_HVACDDC470_DORTALIN_Obvafen_CleaningMode_V300 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC470_DORTALIN_Obvafen_CleaningMode_V300();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log line for a setting change: item name, the "changed" resource text, then
        /// either the value with its unit or a label chosen by the value. An address missing from
        /// the switch, or a value that no branch of its case handles, leaves retString as
        /// String.Empty, so callers get an empty string rather than an exception.
        /// </summary>
        public String GetControllingString(Controller controller, String itemName, String itemUnit, ushort address, double value)
        {
            // Empty is the result for every address and value combination the switch does not
            // match.
            String retString = String.Empty;

            // Cases are grouped by how the value is read: numbers with a sentinel that means
            // unused, plain numbers, and enumerations mapped to resource labels or fixed text.
            switch (address)
            {
                // unsigned
                case 248: // memory_3_q
                case 249: // memory_4_q
                case 250: // memory_5_q
                case 251: // memory_6_q
                case 252: // memory_7_q
                case 253: // memory_8_q

                case 258: // memory_9_q
                case 294: // oadamper_1_1_q
                case 295: // ead1_1_q
                case 296: // ead2_1_q
                case 300: // oadamper_2_1_q
                case 301: // ead1_2_q
                case 302: // ead2_2_q
                case 303: // oapressure_1_q
                case 306: // oapressure_2_q
                case 307: // oapressure_3_q
                case 375: // monitoring_set_temp_q
                    // Zero marks these items as unused; any other value is printed with its unit,
                    // so 25 with unit "%" ends in ": 25%".
                    if (value == 0)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // signed
                case 254: // memory_3_dif_q
                case 255: // memory_3_setting_q
                    // For these two items the unused marker is -20.1, not zero. The test is exact
                    // equality on a double, so only a value equal to that literal picks the unused
                    // label, and zero prints as a number.
                    if (value == -20.1)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // signed
                case 256: // memory_4_dif_q
                case 257: // memory_4_setting_q
                    // Same pattern with -0.1 as the unused marker; zero and every other value
                    // print with the unit.
                    if (value == -0.1)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // signed
                case 259: // memory_5_dif_q
                case 260: // memory_5_setting_q
                case 261: // memory_6_dif_q
                case 262: // memory_6_setting_q
                case 263: // memory_7_dif_q
                case 264: // memory_7_setting_q
                case 312: // temper_low_q
                case 313: // temper_high_q
                case 329: // oatr_q
                case 330: // eatr_q
                case 331: // mixtr_q
                case 332: // oa_setp_f_q
                case 333: // ea_setp_f_q
                case 334: // ra_setp_f_q
                case 335: // sa_setp_f_q
                case 336: // mixt_setp_f_q
                case 345: // ct_oa_top_q
                case 346: // ct_oa_bottom_q
                case 347: // ct_oa_left_q
                case 348: // ct_oa_right_q
                case 356: // oa_corrective_d_q
                case 357: // ea_corrective_q
                case 358: // ra_corrective_q
                case 359: // sa_corrective_q
                case 360: // mixt_corrective_q
                case 361: // mt_corrective_q
                case 365: // ct_ea_top_q
                case 366: // ct_ea_bottom_q
                case 367: // ct_ea_left_q
                case 368: // ct_ea_right_q
                case 371: // mt_setp_f_q
                case 372: // mt_setp_q
                case 374: // monitoring_temp_q
                case 377: // mt_h_q
                case 382: // ct_ra_top_q
                case 383: // ct_ra_bottom_q
                case 384: // ct_ra_left_q
                case 385: // ct_ra_right_q
                case 386: // ct_sa_top_q
                case 387: // ct_sa_bottom_q
                case 389: // monitoring_humi_q
                    // No sentinel: every value, including zero and negatives, prints with its
                    // unit, so -1.5 with "℃" ends in ": -1.5℃".
                    retString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // enun
                case 265: // 모드-설정값
                    // 0 is unused, and 5 and 6 are direct and inverse proportional. Any other
                    // value prints the number followed by the step label, so 3 ends in ": 3" plus
                    // that label.
                    if (value == 0)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        retString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // enun
                case 266: // 모드-셋포인트
                    // Only 0 and 1 are matched; every other value, not just 2, is reported as
                    // heating.
                    if (value == 0)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;

                // enun
                case 267: // oatr_step
                    // Same idea as the mode setting above, shifted by one: 6 and 7 are the
                    // proportional modes here, so 5 prints as a step count.
                    if (value == 0)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        retString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // enun
                case 268: // eatr_step
                    // Proportional modes sit at 3 and 4. The fallback prints only the step label
                    // without the number, unlike the two step lists above.
                    if (value == 0)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;

                // bool
                case 269: // hsservice_set
                case 351: // memory_3_pe_q
                case 352: // memory_4_pe_q
                case 353: // memory_5_pe_q
                case 354: // memory_6_pe_q
                case 355: // memory_7_pe_q
                case 380: // tr_service_q
                    // Only 0 and 1 produce text; any other value leaves the result empty.
                    if (value == 0)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // y_value_list
                case 325: // damper_value
                case 326: // humidification_value
                case 327: // tempering_value
                case 328: // tempering_value_4
                    // Eleven codes, 0 to 10. Codes 5 to 10 print fixed air-path abbreviations
                    // instead of resource text, and values above 10 or below 0 return empty.
                    if (value == 0)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        retString = String.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        retString = String.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        retString = String.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        retString = String.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9)
                        retString = String.Format("{0} {1} : Fan", itemName, Res2Str("changed"));
                    else if (value == 10)
                        retString = String.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    break;

                // enun
                case 337: // 설정상태
                    // Two-way split: zero gives the wl label, every nonzero value gives dehumi.
                    if (value == 0)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;

                // enun
                case 339: // cf_mode_1
                case 340: // cf_mode_2
                case 341: // cf_mode_3
                    // For all three items, zero gives sequential switching and anything else gives
                    // integral shift.
                    if (value == 0)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;

                // enun
                case 373: // monitoring_setting
                        // Zero prints a fixed model label, any other value prints AI.
                        // UpdateUIForControllerItem reads register 373 to choose which temperature
                        // pair to show, but it tests for a positive value, so a negative value
                        // shows AI here yet keeps the 213/214 pair there.
                        if (value == 0)
                            retString = String.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                        else
                            retString = String.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;

                // sp_mode_list
                case 376: // control_mode_list
                    // The list depends on recent_data[66]. When it equals 1, steps run 1 to 4 and
                    // the proportional modes are 5 and 6; otherwise steps run 1 to 5 and the modes
                    // are 6 and 7. So value 6 logs inverse with the flag at 1 and direct without
                    // it, and 7 with the flag at 1 returns empty. The step texts are literal
                    // strings, not Res2Str lookups.
                    if(controller.recent_data[66 ] == 1)
                    {
                        if (value == 0)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            retString = String.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            retString = String.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            retString = String.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            retString = String.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));

                    }
                    else
                    {
                        // Branch used for every recent_data[66] value other than exactly 1,
                        // including 0 and negatives.
                        if (value == 0)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            retString = String.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            retString = String.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            retString = String.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            retString = String.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            retString = String.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;

                // enun
                case 378: // summer_winter
                    // Six operating modes, 0 to 5; any other value returns empty.
                    if (value == 0)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_mode"));
                    else if (value == 1)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    else if (value == 2)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    else if (value == 3)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp_mode"));
                    else if (value == 4)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("user_mode"));
                    else if (value == 5)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cleaning_mode"));
                    break;

                // enun
                case 381:
                    // Only 0 and 1 are mapped; other values return empty.
                    if (value == 0)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("monitor"));
                    else if (value == 1)
                        retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input_port"));
                    break;
            }

            return retString;
        }

        /// <summary>
        /// Rebuilds items from the two alarm registers read at the converter positions of 245 and
        /// 246. Each alarm has a fixed key from 0 to 28, so a given bit always lands on the same
        /// key. Returns -1 when items is null and the count of active alarms otherwise; data must
        /// reach both registers. Clearing first keeps earlier results out and stops Add from
        /// throwing on a repeated key.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, System.Collections.Generic.Dictionary<int, String> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // The byte at addr + 1 is tested before addr + 0; in big-endian Modbus register data
            // that is the low byte before the high byte. Bits 0x04 and 0x08 of the byte at addr +
            // 1 are not reported. Example: data[addr + 1] = 0x03 adds keys 0 and 1.
            int addr = CalAddress.mGetConverterAddressPos(245); // 경종-1(bit)
            if ((data[addr + 1] & 0x01) > 0)
                items.Add(0, Res2Str("sa_fan"));                   // SA Fan Trip
            if ((data[addr + 1] & 0x02) > 0)
                items.Add(1, Res2Str("ra_fan"));                   // RA Fan Trip
            if ((data[addr + 1] & 0x10) > 0)
                items.Add(2, Res2Str("control_temper_sensor"));     // 제어 온도 센서
            if ((data[addr + 1] & 0x20) > 0)
                items.Add(3, Res2Str("control_humi_sensor"));     // 제어 습도 센서
            if ((data[addr + 1] & 0x40) > 0)
                items.Add(4, Res2Str("monitoring_temper"));     // 감시 온도
            if ((data[addr + 1] & 0x80) > 0)
                items.Add(5, Res2Str("monitoring_humi"));     // 감시 습도
            // The byte at addr + 0 of this register uses all eight bits, keys 6 to 13.
            if ((data[addr + 0] & 0x01) > 0)
                items.Add(6, Res2Str("temper_sensor_alarm"));   // 온도 센서 Faul
            if ((data[addr + 0] & 0x02) > 0)
                items.Add(7, Res2Str("humi_sensor_alarm"));   // 습도 센서 Faul
            if ((data[addr + 0] & 0x04) > 0)
                items.Add(8, Res2Str("comp1_alarm"));     // 압축기1 Faul
            if ((data[addr + 0] & 0x08) > 0)
                items.Add(9, Res2Str("comp2_alarm"));     // 압축기2 Faul
            if ((data[addr + 0] & 0x10) > 0)
                items.Add(10, Res2Str("comp3_alarm"));     // 압축기3 Faul
            if ((data[addr + 0] & 0x20) > 0)
                items.Add(11, Res2Str("comp4_alarm"));     // 압축기4 Faul
            if ((data[addr + 0] & 0x40) > 0)
                items.Add(12, Res2Str("heater_alarm"));     // 전기 히터 Faul
            if ((data[addr + 0] & 0x80) > 0)
                items.Add(13, Res2Str("humidifier_alarm"));     // 가습기 Faul

            // Second register: all eight bits of the byte at addr + 1 map to keys 14 to 21. Bit
            // 0x02 of the byte at addr + 0 is not tested, and key numbering goes straight from 22
            // to 23 across it.
            addr = CalAddress.mGetConverterAddressPos(246); // 경종-2(bit)
            if ((data[addr + 1] & 0x01) > 0)
                items.Add(14, Res2Str("wl"));                    // WL(Water Level) Alarm ( WL fault명 : WA)
            if ((data[addr + 1] & 0x02) > 0)
                items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[addr + 1] & 0x04) > 0)
                items.Add(16, Res2Str("low_water_level"));// WL 미만, 가습pump 정지 상태
            if ((data[addr + 1] & 0x08) > 0)
                items.Add(17, Res2Str("alarm_low_temper"));    // 온도 Low Alarm
            if ((data[addr + 1] & 0x10) > 0)
                items.Add(18, Res2Str("alarm_high_temper"));    // 온도 High Alarm
            if ((data[addr + 1] & 0x20) > 0)
                items.Add(19, Res2Str("low_humi_alarm"));    // 습도 Low Alarm
            if ((data[addr + 1] & 0x40) > 0)
                items.Add(20, Res2Str("high_humi_alarm"));    // 습도 High Alarm
            if ((data[addr + 1] & 0x80) > 0)
                items.Add(21, Res2Str("water_supply_alarm"));    // Water Supply Alarm ( No Use량 부족 경보)
            if ((data[addr + 0] & 0x01) > 0)
                items.Add(22, Res2Str("dp_alarm"));    // Dp Alarm
            if ((data[addr + 0] & 0x04) > 0)
                items.Add(23, Res2Str("oa_temper_sensor"));    // OA 온도 센서 Faul
            if ((data[addr + 0] & 0x08) > 0)
                items.Add(24, Res2Str("oa_humi_sensor"));    // OA 습도 센서 Faul
            if ((data[addr + 0] & 0x10) > 0)
                items.Add(25, Res2Str("ea_temper_sensor"));    // EA 온도 센서 Faul
            if ((data[addr + 0] & 0x20) > 0)
                items.Add(26, Res2Str("ea_humi_sensor"));    // EA 습도 센서 Faul
            if ((data[addr + 0] & 0x40) > 0)
                items.Add(27, Res2Str("mix_temp_sensor"));    // 혼합 온도 센서 Faul
            if ((data[addr + 0] & 0x80) > 0)
                items.Add(28, Res2Str("mix_humi_sensor"));    // 혼합 습도 센서 Faul

            // Equals the number of set bits that have a mapping, from 0 to 29.
            return items.Count;
        }

        /// <summary>
        /// Running means bit 0x01 of the byte at addr + 1 of register 244 is set; every other bit
        /// of that register is ignored. RunControl writes to this same register.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            //운전상태 확인..
            int addr = CalAddress.mGetConverterAddressPos(244);
            if ((data[addr + 1] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at the converter position of 245
        /// is nonzero. That includes bits CheckWarningData does not list, so this can be true while
        /// CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(245);

            if (data[addr + 0] > 0
              || data[addr + 1] > 0
              || data[addr + 2] > 0
              || data[addr + 3] > 0 )
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample for each of the ten trend slots. Each AccumTrend call gets a recent_data
        /// index, a factor of 0.1 and a slot number. Must run between summaries, because
        /// SummaryTrendData works from what these calls gather.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
           
            // Slots 0 and 1 always gather data. They read indices 20 and 21 when recent_data[173]
            // is positive, and 13 and 14 when it is zero or negative.
            if (controller.recent_data[173] > 0) //Rh 설정
            {
                AccumTrend(controller, 20, 0.1, 0);
                AccumTrend(controller, 21, 0.1, 1);
            }
            else
            {

                AccumTrend(controller, 13, 0.1, 0);
                AccumTrend(controller, 14, 0.1, 1);
            }
            // Slots 2 to 9 gather data in pairs only while the recent_data value tested above each
            // pair is positive; when it is not, InitTrend is called on both slots of the pair.
            if (controller.recent_data[153] > 0) // OA
            {
                AccumTrend(controller, 30, 0.1, 2);
                AccumTrend(controller, 31, 0.1, 3);
            }
            else
            {
                InitTrend(controller, 2);
                InitTrend(controller, 3);
            }
            if (controller.recent_data[154] > 0) // EA
            {
                AccumTrend(controller, 32, 0.1, 4);
                AccumTrend(controller, 33, 0.1, 5);
            }
            else
            {
                InitTrend(controller, 4);
                InitTrend(controller, 5);
            }
            if (controller.recent_data[155] > 0) // Mix
            {
                AccumTrend(controller, 34, 0.1, 6);
                AccumTrend(controller, 35, 0.1, 7);
            }
            else
            {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }
            if (controller.recent_data[151] > 0) // 감시 온습도 사용
            {
                AccumTrend(controller, 22, 0.1, 8);
                AccumTrend(controller, 23, 0.1, 9);
            }
            else
            {
                InitTrend(controller, 8);
                InitTrend(controller, 9);
            }
        }

        /// <summary>
        /// Builds the period summary with one StatTrendData call per slot. Each call gets the trend
        /// address, the slot, 1, a setpoint and a flag that is true only for temperature and
        /// humidity.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems tli = new TrendLogItems(controller);
            // Setpoints are recent_data[59] and [60] scaled by 0.1, so a raw 235 becomes 23.5. The
            // other eight items pass 0 with a false flag.
            StatTrendData(controller, tli, 213, 0, 1, controller.recent_data[59] * 0.1, true);//온도 설정
            StatTrendData(controller, tli, 214, 1, 1, controller.recent_data[60] * 0.1, true); //습도 설정
            StatTrendData(controller, tli, 230, 2, 1, 0, false);
            StatTrendData(controller, tli, 231, 3, 1, 0, false);
            StatTrendData(controller, tli, 232, 4, 1, 0, false);
            StatTrendData(controller, tli, 233, 5, 1, 0, false);
            StatTrendData(controller, tli, 234, 6, 1, 0, false);
            StatTrendData(controller, tli, 235, 7, 1, 0, false);
            StatTrendData(controller, tli, 222, 8, 1, 0, false);
            StatTrendData(controller, tli, 223, 9, 1, 0, false);

            // 기록된 로그는 지운다.
            controller.ClearLoggingBuffer();
            // The buffer is cleared and first_data_logging_time reset only after all ten
            // statistics are taken. Moving these two lines earlier would build the summary after
            // the buffer is emptied.
            controller.first_data_logging_time = DateTime.Now;

            return tli;
        }

        /// <summary>
        /// Writes one controller block of 12 columns starting at column datum: first the layout,
        /// then the log values.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, System.Collections.Generic.Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Advancing by 12 places the next block to the right. If an exception occurs it is
                // swallowed, false is returned, and datum is left unchanged.
                datum += 12;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the same ten trends for export, in slot order. Temperature and humidity each
        /// hold a setting series and a measured series under 213 and 214. The other eight are
        /// single series with horizontalWidth 10.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            String header = controller.Name;
            ExcelDraw.ExcelTrendGroup etg = new ExcelDraw.ExcelTrendGroup(header, new ExcelDraw.ExcelTrenditems(Res2Str("temper"), 213, new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false)),
                                                                                new ExcelDraw.ExcelTrenditems(Res2Str("humi"), 214, new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false)),
                                                                                new ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10 },
                                                                                new ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 231) { horizontalWidth = 10 },
                                                                                new ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 232) { horizontalWidth = 10 },
                                                                                new ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 233) { horizontalWidth = 10 },
                                                                                new ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 234) { horizontalWidth = 10 },
                                                                                new ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 235) { horizontalWidth = 10 },
                                                                                new ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper"), 222) { horizontalWidth = 10 },
                                                                                new ExcelDraw.ExcelTrenditems(Res2Str("monitoring_humi"), 223) { horizontalWidth = 10 }
            );
            return etg;
        }
        /// <summary>
        /// Draws the fixed header and borders of a block spanning columns datum to datum + 11 and
        /// rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. Row 4 is the merged title, row 5 holds
        /// item names, row 6 holds the setting and measure sub-headings, and data rows start at 7.
        /// A null worksheet returns without drawing.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, String controllerName)
        {
            if (ws == null) return;

            int col = 0;
            // title
            String cell = String.Empty;
            #region
            // title
            col = datum + 11;
            // The title merges all twelve columns of row 4.
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);
            #endregion

            // 온습도, OA/EA/MIX, 감시
            col = datum;
            #region
            // Temperature spans datum and datum + 1 in row 5 only, leaving row 6 for its setting
            // and measure labels.
            col++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));
            col++;
            // Arguments are evaluated left to right, so with col at datum + 2 the range runs from
            // datum + 2 to datum + 3, and col ends at datum + 3.
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 5, ++col);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));
            col++;
            // From here on, each item is one column merged down rows 5 and 6, filling datum + 4
            // through datum + 11. Fill colours alternate between excelCellColor3 for temperatures
            // and excelCellColor4 for humidities.
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
            col++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oa_humi"));
            col++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ea_temper"));
            col++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ea_humi"));
            col++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mix_temp"));
            col++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mix_humi"));
            col++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));
            col++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("monitoring_humi"));
            #endregion


            // Sub-headings under temperature (datum, datum + 1) and humidity (datum + 2, datum +
            // 3); each of these columns is set to width 6.63, and the single-column items keep
            // their current width.
            col = datum;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(6, col);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;

            cell = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;

            col = datum + 11;
            // Thin outline around the whole block, from the title row to the last data row.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, col), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col), OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            col = datum + 11;

            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[cell].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            col = datum;
            col += 11;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[cell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // A dotted line divides temperature's setting and measure columns.
            col = datum + 1;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(6, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[cell].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            col = datum + 2;
            // Humidity's pair, datum + 2 to datum + 3, is boxed with thin lines; the ++col leaves
            // col at datum + 3.
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++col);
            ws.Cells[cell].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Stepping by two, col visits datum + 5, + 7 and + 9 with thin left and right edges.
            // Those edges also separate the columns in between, so every item from datum + 4 on is
            // divided.
            col += 2;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[cell].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            col += 2;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[cell].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            col += 2;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[cell].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            // datum + 11 gets only a left edge, because the outline draws its right edge.
            col += 2;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[cell].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            col = datum + 11;
            // Dotted bottoms run from row 7 to row 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The last
            // data row is skipped because the outline draws its bottom; with a count of 24, rows 7
            // to 29 are dotted and row 30 is the outlined last row.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cell = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, col);
                ws.Cells[cell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the block in the same column order as the header. Returns without writing when the
        /// worksheet or the log dictionary is null.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, System.Collections.Generic.Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;

            if (logValues == null)
                return;

            int col = 0;
            String cell = String.Empty;


            col = datum;
            // 213 and 214 are passed true and take two columns each (setting and measure), so each
            // is followed by col += 2.
            ExcelPrintLogValues(ws, logValues, 213, col, true);
            col += 2;
            ExcelPrintLogValues(ws, logValues, 214, col, true);
            col += 2;
            // The other eight items take one column each, ending at datum + 11, the block's right
            // edge.
            ExcelPrintLogValues(ws, logValues, 230, col);
            col++;
            ExcelPrintLogValues(ws, logValues, 231, col);
            col++;
            ExcelPrintLogValues(ws, logValues, 232, col);
            col++;
            ExcelPrintLogValues(ws, logValues, 233, col);
            col++;
            ExcelPrintLogValues(ws, logValues, 234, col);
            col++;
            ExcelPrintLogValues(ws, logValues, 235, col);
            col++;
            ExcelPrintLogValues(ws, logValues, 222, col);
            col++;
            ExcelPrintLogValues(ws, logValues, 223, col);
           
        }


        /// <summary>
        /// Fills items with the ten trend labels in slot order, so list index i matches
        /// GetTrendDataItemAddress(i). Returns -1 for a null list and 10 otherwise, after clearing
        /// any earlier entries.
        /// </summary>
        public int GetTrendDataItems(Controller controller, System.Collections.Generic.List<String> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));
            items.Add(Res2Str("monitoring_temper"));
            items.Add(Res2Str("monitoring_humi"));
            return items.Count;
        }

        /// <summary>
        /// Maps a trend slot to its register address; any index outside 0 to 9, negatives included,
        /// gives 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xFFFF;
            if (index == 0)
                addr = 213;
            else if (index == 1)
                addr = 214;
            else if (index == 2)
                addr = 230;
            else if (index == 3)
                addr = 231;
            else if (index == 4)
                addr = 232;
            else if (index == 5)
                addr = 233;
            else if (index == 6)
                addr = 234;
            else if (index == 7)
                addr = 235;
            else if (index == 8)
                addr = 222;
            else if (index == 9)
                addr = 223;
            

            return addr;
        }
        /// <summary>
        /// Two read requests make one full poll, matching the indices GetPollingData accepts.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read-holding-registers request. Index 0 asks for 100
        /// registers from 200 and index 1 for 90 from 300, together covering 200 to 389, the
        /// highest address GetControllingString handles. Any other index returns null. For id 1 and
        /// index 0 the bytes are 01 03 00 C8 00 64 followed by the CRC.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort addr;
            byte[] bytes = null;

            if (index == 0)
            {
                byte[] command = new byte[8];

                command[0] = id;			/* slave id(address)                */
                command[1] = 0x03;			/* function code : read holding register */

                addr = 200; /* start address */
                // BitConverter returns bytes in host order. On a little-endian host bytes[1] is
                // the high byte, so writing it first puts each 16-bit field in big-endian order as
                // Modbus requires.
                bytes = System.BitConverter.GetBytes(addr);
                command[2] = bytes[1];
                command[3] = bytes[0];

                addr = 100;	/* length */
                bytes = System.BitConverter.GetBytes(addr);
                command[4] = bytes[1];
                command[5] = bytes[0];

                // The CRC covers only the first six bytes (length minus its own two). Its bytes
                // are written in the same bytes[1], bytes[0] order as the other fields.
                addr = CRC.GetCRC16(command, command.Length - 2);		/* crc */
                bytes = System.BitConverter.GetBytes(addr);
                command[6] = bytes[1];
                command[7] = bytes[0];


                return command;
            }
            else if (index == 1)
            {
                byte[] command = new byte[8];

                command[0] = id;			/* slave id(address)                */
                command[1] = 0x03;			/* function code : read holding register */

                // The second request encodes start 300 as 01 2C and length 90 as 00 5A.
                addr = 300; /* start address */
                bytes = System.BitConverter.GetBytes(addr);
                command[2] = bytes[1];
                command[3] = bytes[0];

                addr = 90;	/* length */
                bytes = System.BitConverter.GetBytes(addr);
                command[4] = bytes[1];
                command[5] = bytes[0];

                addr = CRC.GetCRC16(command, command.Length - 2);		/* crc */
                bytes = System.BitConverter.GetBytes(addr);
                command[6] = bytes[1];
                command[7] = bytes[0];


                return command;
            }
            return null;
        }

        /// <summary>
        /// Joins the two replies in the controller's buffer. A reply whose length does not fit the
        /// current stage clears the buffer and returns false, so buffering starts again at the
        /// first-reply check.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // With the buffer empty, only a 205-byte reply is accepted: 3 header bytes, 100
                // registers of 2 bytes and 2 CRC bytes. It is stored without its CRC, and false is
                // returned to wait for the second reply.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);// crc 제외
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // With data already buffered, only a 185-byte reply (3 + 90 × 2 + 2) completes the
                // frame.
                if (length == 185)
                {
                    // Starting at offset 3 skips this reply's header, so its register data is
                    // appended right after the first block.
                    controller.BufferingData(packet, 3, length - 3);

                    return true;
                }
                controller.ClearDataBuffer();
            }


            return false;
        }

        /// <summary>
        /// Equals the drawn columns: two 100-wide pairs plus eight 50-wide items.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 600;
        }

        /// <summary>
        /// Draws one page in columns starting at leftOffset. The controller name is at top 70,
        /// height 30; item names are at 100, setting and measure labels at 120, and data starts at
        /// 140.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, System.Collections.Generic.Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;
            // Temperature and humidity headers are 100 wide, to cover their setting and measure
            // columns; the rest are 50 wide.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper"), g, mNormalFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_humi"), g, mNormalFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // Only the first two items get a setting label; the other eight show measured values
            // alone.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
            
            topOffset += 20;

            int backupTopOffset = topOffset;

            // leftOffset moves 100 after each two-value item and 50 after each single one,
            // matching the header widths. The flag is true only for 213 and 214.
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 230, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 232, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 233, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 234, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, false, PageNo);

       
        }

        /// <summary>
        /// Creates the detail view for this model and calls InitializeUI before returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_HVACDDC470_DORTALIN_Obvafen_CleaningMode_V300(controller);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Placeholder texts such as "-0℃" stay in place until UpdateUIForControllerItem replaces
        /// them from a packet. The four labels follow the order of Value1 to Value4 there.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                            Res2Str("temper_humi2"), "-0℃ / -0%",
                            Res2Str("oa_temper"), "-0℃",
                            Res2Str("ea_temper"), "-0℃",
                            Res2Str("mix_temp"), "-0℃",                             
                            4, false, false, false);
        }

        /// <summary>
        /// Called when the controller does not answer; resets the item through InitDataForNoReply.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the list item from a packet. Register values are signed 16-bit tenths shown with
        /// one decimal, so raw 235 shows "23.5℃" and raw -15 shows "-1.5℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] bytes = new byte[2];
            Int16 tmp16;
            // A positive value at 373 switches value 1 to the pair at 220 and 221; zero or
            // negative keeps 213 and 214.
            bool bMonitoring = CalAddress.mGetConverterAddrToInt16(packet, 373) > 0;//placevalue : 1 monitoring temp, humi 사용.            

            if (bMonitoring)
            {
                tmp16 = CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", tmp16 * 0.1);
                tmp16 = CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += string.Format(" / {0:F1}%", tmp16 * 0.1);
            }
            else
            {
                tmp16 = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", tmp16 * 0.1);
                tmp16 = CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += string.Format(" / {0:F1}%", tmp16 * 0.1);
            }
            // Values 2 to 4 come from 230, 232 and 234. Each is shown only when
            // mGetConverterAddrToUInt16IgnoreHighBit returns nonzero for its companion register,
            // 353, 354 or 355.
            tmp16 = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", tmp16 * 0.1);
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353) ==0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            tmp16 = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", tmp16 * 0.1);
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            tmp16 = CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", tmp16 * 0.1);
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;



            // Run and warning flags are copied from the controller, not decoded here. IsConnected
            // is set true because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }


        /// <summary>
        /// Passes the panel, controller and packet to the shared FPP_HVACDDC470_OPMode_V230
        /// handler.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.FPP_HVACDDC470_OPMode_V230.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Changes a bit of register 244, the register CheckControllerIsRunning reads, through
        /// XProtocolManager. The run_handling label and the "Run"/"Stop" texts are passed along
        /// with the change.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocol.XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
