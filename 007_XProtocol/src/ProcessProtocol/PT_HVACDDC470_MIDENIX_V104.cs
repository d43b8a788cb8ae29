/*
 * Implements the protocol handling for one HVAC DDC controller model. It builds two Modbus read
 * requests that are polled in turn and joins their replies into one data buffer. It then decodes
 * register values from that buffer into alarm lists, run and warning flags, list-item text and
 * change-log messages. TrendDataLogging adds readings into trend slots 0 to 10 on each sample, and
 * SummaryTrendData turns those slots into statistics and clears the logging buffer, so the summary
 * must come after the logging. The same eleven trend items, in the same order and with the same
 * register addresses, drive the trend item list, the Excel template, the daily Excel sheet and the
 * printed log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using Common;
using Common.ExcelDraw;
using Facilities;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

using XControls;
using System.Drawing;
using System.Drawing.Printing;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Res2Str, AccumTrend, InitTrend, StatTrendData and the Excel and print helpers are not
    /// defined here, so they come from BaseProcessProtocolData. This class supplies the register
    /// addresses, bit meanings and layout positions they are applied to.
    /// </summary>
    class PT_HVACDDC470_MIDENIX_V104 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes a thread that takes the unlocked null check in Instance() see the
        /// finished object once another thread has assigned it.
        /// </summary>
        private static volatile PT_HVACDDC470_MIDENIX_V104 _instance = null;
        /// <summary>
        /// Lock object used only for the creation step in Instance().
        /// </summary>
        private static object syncRoot = new Object();

        public PT_HVACDDC470_MIDENIX_V104()
        {
        }

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static PT_HVACDDC470_MIDENIX_V104 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC470_MIDENIX_V104();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the change-log text for a write of value to register address: itemName, the
        /// localized "changed" word, then either the value with its unit or a word chosen per
        /// register. Unlisted addresses, and listed registers whose value matches no branch (for
        /// example 12 for registers 325–328), return an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string r = string.Empty;
            
            // 제어항목 로직

            switch (address)
            {
                case 248: // 목표 온도
                case 249: // 목표 습도
                case 250: // 준비 중 경보
                case 251: // SA FAN 경보
                case 252: // RA FAN 경보 시퀀셜
                case 253: // RA FAN 경보 인티그럴
                case 258: // 외기 온도 경보
                case 375: // 외기 습도 설정 시퀀셜
                    // Zero marks these settings as off, so the text shows "unused" instead of 0
                    // plus the unit. Any other value prints as value and unit, e.g. 24.5 with unit
                    // ℃ gives "… : 24.5℃".
                    if (value == 0)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        r = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 254: // EA온도 낮음 경보값
                case 255: // EA 온도 높음 경보값
                    // For these two registers the off marker is -20.1, so a value of 0 prints as 0
                    // with its unit. The test is an exact double compare, so only a value equal to
                    // -20.1 gives "unused".
                    if (value == -20.1)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        r = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 256: // 외기 습도 낮음 경보값
                case 257: // 외기 습도 높음 경보값
                    // Here -0.1 marks off, so 0 still prints as a threshold with its unit.
                    if (value == -0.1)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        r = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 259: // SA OA 설정
                case 260: // EA OA 설정
                case 261: // RA OA 설정
                case 262: // SA RA 설정
                case 263: // SA MIX 설정
                case 264: // RA MIX 설정
                case 294: // OA  SA 설정
                case 295: // EA  SA 설정
                case 296: // OA RA 설정
                case 297: // SA RA 설정
                case 298: // RA OA 설정
                case 299: // SA MIX 설정
                case 300: // EA MIX 설정
                case 301: // RA MIX 설정
                case 302: // OA EA 설정
                case 303: // SA EA 설정
                case 306: // 외기 글리솔 보정값
                case 307: // 송풍 글리솔 보정값
                case 312: // SA 온도 센서 보정값
                case 313: // SA 습도 센서 보정값
                case 329: // 온도 대상
                case 330: // 습도 대상
                case 331: // 보조3
                case 332: // OA DAMPER
                case 333: // EA DAMPER
                case 334: // RA DAMPER
                case 335: // SA DAMPER
                case 336: // MIX DAMPER
                case 345: // [AHU3] 비례밴드
                case 346: // [AHU3] 적분 시간. 리셋
                case 347: // [AHU3] 미분 시간. 비례 시간
                case 348: // [AHU3] 출력 변화 제한 폭
                case 356: // [AHU4] 비례밴드
                case 357: // [AHU4] 적분 시간. 리셋
                case 358: // [AHU4] 미분 시간. 비례 시간
                case 359: // [AHU4] 출력 변화 제한 폭
                case 360: // [AHU5] 비례밴드
                case 361: // [AHU5] 적분 시간. 리셋
                case 365: // [AHU5] 미분 시간. 비례 시간
                case 366: // [AHU5] 출력 변화 제한 폭
                case 367: // [AHU6] 비례밴드
                case 368: // [AHU6] 적분 시간. 리셋
                case 371: // [AHU6] 미분 시간. 비례 시간
                case 372: // [AHU6] 출력 변화 제한 폭
                case 374: // 보조 5
                case 377: // 보조7
                case 378:
                case 381: // 보조9
                case 382: // 보조10
                    // Plain numeric settings have no off marker and are always printed as value
                    // followed by unit.
                    r = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 265: // 온도제어방식
                    // Codes 0, 5 and 6 map to words. Any other value is treated as a step number
                    // and printed directly followed by the "step" word, e.g. 3 gives "… : 3" plus
                    // that word.
                    if (value == 0)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        r = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                    
                case 266: // 습도제어방식
                    // Only 0 and 1 are singled out; every other value, out-of-range ones included,
                    // reads as heating.
                    if (value == 0)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)                   
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;

                case 267: // 습도 제어 방식
                    // Same layout as 265, but the proportional codes move to 6 and 7, so 5 falls
                    // through to the step branch here.
                    if (value == 0)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        r = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                case 268: // EA/SA control method
                    // Proportional codes are 3 and 4 here. Any other nonzero value prints only the
                    // "step" word, without the number that 265 and 267 include.
                    if (value == 0)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;

                case 325: // AHU1  제어 출력
                case 326: // AHU2  제어 출력
                case 327: // AHU3  제어 출력
                case 328: // AHU4  제어 출력
                    // Codes 0 to 11 each map to an output function. Codes 5 to 11 use fixed
                    // English abbreviations instead of resource strings, and values above 11 leave
                    // r empty.
                    if (value == 0)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        r = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        r = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        r = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        r = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9)
                        r = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    else if (value == 10)
                        r = string.Format("{0} {1} : S/Fan", itemName, Res2Str("changed"));
                    else if (value == 11)
                        r = string.Format("{0} {1} : R/Fan", itemName, Res2Str("changed"));
                    break;
                    
                case 337: // 가습/제습 적용
                    // Binary choice: 0 gives one word, and any nonzero value gives the dehumidify
                    // word.
                    if (value == 0)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;

                case 339: // 온도 제어 방식
                case 340: // 습도 제어 방식
                case 341: // SA/RA 제어 방식
                    // 0 selects sequential switching, and any nonzero value selects integral
                    // shift.
                    if (value == 0)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;

                case 269: // 온도 목표 사용
                case 351: // [AHU2] 동작 선택
                case 352: // [AHU3] 동작 선택
                case 353: // [AHU4] 동작 선택
                case 354: // [AHU5] 동작 선택
                case 355: // [AHU6] 동작 선택
                case 362: // 보조 6
                    // Only 0 and 1 produce text; any other value leaves r empty.
                    if (value == 0)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                    
                case 373: // 풍량계 센서입력 설정
                    // 0 shows the named sensor type, and any other value shows the generic analog
                    // input.
                    if (value == 0)
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "STH-CR5N");
                    else
                        r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI");
                    break;

                case 376: // EA 제어 방식
                    // The valid codes depend on recent_data[66]. With 1, codes 1–4 are steps and
                    // 5/6 are proportional; with 2, codes 1–5 are steps and 6/7 are proportional.
                    // Any other recent_data[66] value, or a code outside its set, returns an empty
                    // string. The step texts are fixed Korean strings, not Res2Str lookups.
                    if (controller.recent_data[66] == 1)
                    {
                        if (value == 0)
                            r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            r = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            r = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            r = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            r = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6)
                            r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else if (controller.recent_data[66] == 2)
                    {
                        if (value == 0)
                            r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            r = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            r = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            r = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            r = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            r = string.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6)
                            r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7)
                            r = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
            }

            return r;
        }

        /// <summary>
        /// Decodes the fault registers 245 and 246 into items, using keys 0–29 in a fixed bit
        /// order, and returns the number of faults set. Returns -1 when items is null. items is
        /// cleared first, so results from an earlier call never mix in, and each key is tested
        /// once, so Dictionary.Add never meets a duplicate.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;
            
            items.Clear();

            // [245] : DT[27] 고장 목록 확인
            int address = CalAddress.mGetConverterAddressPos(245);

            // For each register the byte at address+1 is tested first and gives the lower keys.
            // Bits 0x04 and 0x08 of this byte are not mapped. Example: data[address+1] = 0x21 adds
            // key 0 for bit 0x01 and key 3 for bit 0x20.
            if ((data[address + 1] & 0x01) > 0)
                items.Add(0, Res2Str("sa_fan"));
            if ((data[address + 1] & 0x02) > 0)
                items.Add(1, Res2Str("ra_fan"));
            if ((data[address + 1] & 0x10) > 0)
                items.Add(2, Res2Str("control_temper_sensor"));
            if ((data[address + 1] & 0x20) > 0)
                items.Add(3, Res2Str("control_humi_sensor"));
            if ((data[address + 1] & 0x40) > 0)
                items.Add(4, Res2Str("monitoring_temper"));
            if ((data[address + 1] & 0x80) > 0)
                items.Add(5, Res2Str("monitoring_humi"));

            // The byte at address gives the next eight keys, 6 to 13, one per bit from 0x01 up to
            // 0x80.
            if ((data[address] & 0x01) > 0)
                items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[address] & 0x02) > 0)
                items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[address] & 0x04) > 0)
                items.Add(8, Res2Str("comp1_alarm"));
            if ((data[address] & 0x08) > 0)
                items.Add(9, Res2Str("comp2_alarm"));
            if ((data[address] & 0x10) > 0)
                items.Add(10, Res2Str("comp3_alarm"));
            if ((data[address] & 0x20) > 0)
                items.Add(11, Res2Str("comp4_alarm"));
            if ((data[address] & 0x40) > 0)
                items.Add(12, Res2Str("heater_alarm"));
            if ((data[address] & 0x80) > 0)
                items.Add(13, Res2Str("humidifier_alarm"));

            // [246] : DT[28] 고장 목록 확인
            address = CalAddress.mGetConverterAddressPos(246);

            // Register 246 maps all eight bits of both bytes: keys 14–21 come from address+1 and
            // keys 22–29 from address.
            if ((data[address + 1] & 0x01) > 0)
                items.Add(14, Res2Str("wl"));
            if ((data[address + 1] & 0x02) > 0)
                items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[address + 1] & 0x04) > 0)
                items.Add(16, Res2Str("low_water_level"));
            if ((data[address + 1] & 0x08) > 0)
                items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[address + 1] & 0x10) > 0)
                items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[address + 1] & 0x20) > 0)
                items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[address + 1] & 0x40) > 0)
                items.Add(20, Res2Str("high_humi_alarm"));
            if ((data[address + 1] & 0x80) > 0)
                items.Add(21, Res2Str("water_supply_alarm"));

            if ((data[address] & 0x01) > 0)
                items.Add(22, Res2Str("dp_alarm"));
            // This entry uses a fixed Korean label instead of a Res2Str key.
            if ((data[address] & 0x02) > 0)
                items.Add(23, "차압센서통신");
            if ((data[address] & 0x04) > 0)
                items.Add(24, Res2Str("oa_temper_sensor"));
            if ((data[address] & 0x08) > 0)
                items.Add(25, Res2Str("oa_humi_sensor"));
            if ((data[address] & 0x10) > 0)
                items.Add(26, Res2Str("sa_temper_sensor"));
            if ((data[address] & 0x20) > 0)
                items.Add(27, Res2Str("sa_en_humi_sensor"));
            if ((data[address] & 0x40) > 0)
                items.Add(28, Res2Str("mix_temp_sensor"));
            if ((data[address] & 0x80) > 0)
                items.Add(29, Res2Str("mix_humi_sensor"));

            // The count equals the number of set, mapped bits, so an all-zero fault area returns
            // 0.
            return items.Count();
        }

        /// <summary>
        /// Running is bit 0x01 of the byte at address+1 of register 244, the same register
        /// RunControl writes through ChangeBit. Other bits of that register are ignored here.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(244);

            if ((data[address + 1] & 0x01) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Tests four bytes starting at register 245's position, and any nonzero byte counts.
            // Bits that CheckWarningData does not map, such as 0x04 and 0x08 of data[address+1],
            // therefore still raise the warning flag while adding no entry to the alarm list.
            int address = CalAddress.mGetConverterAddressPos(245);

            if (data[address] > 0 || data[address + 1] > 0 || data[address + 2] > 0 || data[address + 3] > 0)
                return true;
            else
                return false;            
        }

        /// <summary>
        /// Called per sample to add the current readings into trend slots 0–10. The last argument
        /// of AccumTrend and InitTrend is the slot number, and SummaryTrendData reads the slots
        /// back by the same numbers. Groups whose enable value is zero send their slots to
        /// InitTrend instead of accumulating them.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // [173] : DT[23] EA 제어 방식( 0 : 단속 / 1 : 비례 )
            bool useEA = controller.recent_data[173] > 0;

            // Slots 0 and 1 keep the same meaning in both modes, and only the recent_data source
            // index changes (20/21 for proportional, 13/14 for on/off). This lets the summary read
            // the same slots without a branch.
            if (useEA) // 비례 제어 
            {
                AccumTrend(controller, 20, 0.1, 0);                 //EA FAN 운전 상태
                AccumTrend(controller, 21, 0.1, 1);                 //EA DAMPER 상태
            }
            else // 단속 제어 
            {
                AccumTrend(controller, 13, 0.1, 0);                 //EA FAN 운전 상태
                AccumTrend(controller, 14, 0.1, 1);                 //EA DAMPER 상태
            }

            // Slot 2 is accumulated on every call, without an enable check.
            AccumTrend(controller, 26, 0.1, 2);                     //SA FAN 운전 상태

            // [153] : DT[3]
            if (controller.recent_data[153] > 0)
            {
                // Each AHU and MIX group accumulates only while its recent_data enable value is
                // nonzero, using a fixed pair of slots: 3/4, 5/6, 7/8 and 9/10.
                AccumTrend(controller, 30, 0.1, 3);   //AHU1 출력
                AccumTrend(controller, 31, 0.1, 4);                 //AHU1 정지        
            }
            else
            {
                InitTrend(controller, 3);
                InitTrend(controller, 4);
            }

            // [154] : DT[4]
            if (controller.recent_data[154] > 0)
            {
                AccumTrend(controller, 32, 0.1, 5);   //AHU2 출력          
                AccumTrend(controller, 33, 0.1, 6);                 //AHU2 정지
            }
            else
            {
                InitTrend(controller, 5);
                InitTrend(controller, 6);
            }

            // [155] : DT[5]
            if (controller.recent_data[155] > 0)
            {
                AccumTrend(controller, 34, 0.1, 7);   //AHU3 출력       
                AccumTrend(controller, 35, 0.1, 8);                 //AHU3 정지
            }
            else
            {
                InitTrend(controller, 7);
                InitTrend(controller, 8);
            }

            // [151] : DT[1]
            if (controller.recent_data[151] > 0)
            {
                AccumTrend(controller, 22, 0.1, 9);   //MIX 출력           
                AccumTrend(controller, 23, 0.1, 10);                //MIX 정지
            }
            else
            {
                InitTrend(controller, 9);
                InitTrend(controller, 10);
            }
        }

        /// <summary>
        /// Turns the accumulated slots into a TrendLogItems by pairing each register with its slot:
        /// 213→0, 214→1, 226→2, 230→3, and so on up to 223→10. The first three also pass a setpoint
        /// taken from recent_data and scaled by 0.1, e.g. recent_data[59] = 235 gives 23.5,
        /// together with true. The rest pass 0 and false.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);

            StatTrendData(controller, items, 213, 0, 1, controller.recent_data[59] * 0.1, true);
            StatTrendData(controller, items, 214, 1, 1, controller.recent_data[60] * 0.1, true);
            StatTrendData(controller, items, 226, 2, 1, controller.recent_data[181] * 0.1, true);

            StatTrendData(controller, items, 230, 3, 1, 0, false);
            StatTrendData(controller, items, 231, 4, 1, 0, false);
            StatTrendData(controller, items, 232, 5, 1, 0, false);
            StatTrendData(controller, items, 233, 6, 1, 0, false);
            StatTrendData(controller, items, 234, 7, 1, 0, false);
            StatTrendData(controller, items, 235, 8, 1, 0, false);
            StatTrendData(controller, items, 222, 9, 1, 0, false);
            StatTrendData(controller, items, 223, 10, 1, 0, false);

            // Clearing the logging buffer and restarting first_data_logging_time starts a new
            // period, so each call covers only the samples logged since the previous call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes one controller's daily block starting at column datum, then advances datum to the
        /// next block. Any exception returns false with datum not advanced.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout is drawn first and the values second, and both use the same column
                // offsets from datum.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);

                ExcelPrintDataForDaily(worksheet, datum, log);

                // One daily block is 14 rows (datum to datum+13), so datum moves on to the next
                // controller's block.
                datum = datum + 14;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns. Items 0–2 each have two entries on the same register, a
        /// setting entry with true and a measure entry with false. Items 3–10 are single columns of
        /// width 10. The index order and the addresses match GetTrendDataItems and
        /// GetTrendDataItemAddress.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string sheetName = controller.Name;

            ExcelTrenditems[] items = new ExcelTrenditems[11];

            items[0] = new ExcelTrenditems(Res2Str("temper"),
                            new ExcelTrenditem(Res2Str("setting"), 213, true),
                            new ExcelTrenditem(Res2Str("measure"), 213, false));
            items[1] = new ExcelTrenditems(Res2Str("humi"),
                            new ExcelTrenditem(Res2Str("setting"), 214, true),
                            new ExcelTrenditem(Res2Str("measure"), 214, false));
            items[2] = new ExcelTrenditems("차압",
                            new ExcelTrenditem(Res2Str("setting"), 226, true),
                            new ExcelTrenditem(Res2Str("measure"), 226, false));
            items[3] = new ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10 };
            items[4] = new ExcelTrenditems(Res2Str("oa_humi"), 231) { horizontalWidth = 10 };
            items[5] = new ExcelTrenditems(Res2Str("ea_temper"), 232) { horizontalWidth = 10 };
            items[6] = new ExcelTrenditems(Res2Str("ea_humi"), 233) { horizontalWidth = 10 };
            items[7] = new ExcelTrenditems(Res2Str("mix_temp"), 234) { horizontalWidth = 10 };
            items[8] = new ExcelTrenditems(Res2Str("mix_humi"), 235) { horizontalWidth = 10 };
            items[9] = new ExcelTrenditems(Res2Str("monitoring_temper"), 222) { horizontalWidth = 10 };
            items[10] = new ExcelTrenditems(Res2Str("monitoring_humi"), 223) { horizontalWidth = 10 };

            return new ExcelTrendGroup(sheetName, items);
        }

        #region Private

        /// <summary>
        /// EPPlus ExcelCellBase.GetAddress takes the row first and then the column, so datum here
        /// is a column. The block spans columns datum to datum+12: row 4 holds the controller name,
        /// rows 5–6 hold the item headers and the setting/measure subheaders, and data rows start
        /// at row 7. Temperature, humidity and differential pressure take two columns each (datum
        /// to datum+5), and the eight single items take one column each (datum+6 to datum+12).
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int y;
            string cell;
            // 세로
            y = datum + 12;
            // Row 4 across all 13 columns of the block is merged into one cell that shows the
            // controller name.
            cell = ExcelCellBase.GetAddress(4, datum, 4, y);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // 가로
            y = datum;
            y++;
            // Each paired header merges two columns of row 5. y is incremented so that it ends on
            // the pair's second column, ready for the next y++.
            cell = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            y++;
            // The address is built from y and y+1 before y is incremented, so y then points at the
            // humidity pair's second column.
            cell = ExcelCellBase.GetAddress(5, y, 5, y + 1);
            y++;
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            y++;
            cell = ExcelCellBase.GetAddress(5, y, 5, y + 1);
            y++;
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "차압");

            y++;
            // Single items merge rows 5 and 6 in one column, because they have no setting/measure
            // subheader.
            cell = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[cell].Merge = true;
            // The fill colour alternates between excelCellColor3 and excelCellColor4 from one item
            // to the next.
            SetExcelText(ws, cell, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            y++;
            cell = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            y++;
            cell = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            y++;
            cell = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            y++;
            cell = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            y++;
            cell = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            y++;
            cell = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));

            y++;
            cell = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_humi"));

            // 시간
            y = datum;
            // Row 6 subheaders alternate setting and measure across columns datum to datum+3, and
            // each of those columns gets width 6.63. Here y is a column index.
            cell = ExcelCellBase.GetAddress(6, y);
            SetExcelText(ws, cell, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(y).Width = 6.63;

            cell = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, cell, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 6.63;

            cell = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, cell, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(y).Width = 6.63;

            cell = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, cell, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 6.63;

            // BOX
            y = datum + 12;
            // Draws the outer frame from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across columns datum to datum+12.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, y),
                                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, y),
                                ExcelBorderStyle.Thin);
            y = datum + 12;
            // Top and bottom lines on row 5 separate the item headers from the name row above and
            // the subheader row below.
            cell = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y = datum;
            y += 12;
            // A bottom line on row 6 marks the end of the header rows.
            cell = ExcelCellBase.GetAddress(6, datum, 6, y);
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y = datum + 1;
            // A dotted line inside the temperature pair, from row 6 down to the last data row,
            // separates the setting column from the measure column.
            cell = ExcelCellBase.GetAddress(6, y, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            y = datum + 2;
            // Thin left and right lines run down the humidity pair, columns datum+2 and datum+3. y
            // ends on datum+3.
            cell = ExcelCellBase.GetAddress(5, y, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, y + 1);
            y++;
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // y now steps by 2 to columns datum+5, +7, +9 and +11, drawing thin lines on every
            // other column. The last of these sets only a left line.
            y += 2;
            cell = ExcelCellBase.GetAddress(5, y, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            y += 2;
            cell = ExcelCellBase.GetAddress(5, y, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            y += 2;
            cell = ExcelCellBase.GetAddress(5, y, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            y += 2;
            cell = ExcelCellBase.GetAddress(5, y, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Dotted bottom lines go on rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The loop
            // stops one row short, so the last data row keeps the outer frame's bottom line.
            y = datum + 12;
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, y);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the values in the same column order as the layout, with y as a column. y steps by
        /// 2 after each of the three setting/measure pairs, which are passed true, and by 1 after
        /// each single item, which is passed false. Nothing is written when ws or logValues is
        /// null.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int y;

            y = datum;
            ExcelPrintLogValues(ws, logValues, 213, y, true);
            y += 2;
            ExcelPrintLogValues(ws, logValues, 214, y, true);
            y += 2;
            ExcelPrintLogValues(ws, logValues, 226, y, true);
            y += 2;
            ExcelPrintLogValues(ws, logValues, 230, y, false);
            y++;
            ExcelPrintLogValues(ws, logValues, 231, y, false);
            y++;
            ExcelPrintLogValues(ws, logValues, 232, y, false);
            y++;
            ExcelPrintLogValues(ws, logValues, 233, y, false);
            y++;
            ExcelPrintLogValues(ws, logValues, 234, y, false);
            y++;
            ExcelPrintLogValues(ws, logValues, 235, y, false);
            y++;
            ExcelPrintLogValues(ws, logValues, 222, y, false);
            y++;
            ExcelPrintLogValues(ws, logValues, 223, y, false);
        }

        /// <summary>
        /// Fills items with the eleven localized trend names. The list index is the index that
        /// GetTrendDataItemAddress maps to a register, so the two must change together. Returns 11,
        /// or -1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string>items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("차압");
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));
            items.Add(Res2Str("monitoring_temper"));
            items.Add(Res2Str("monitoring_humi"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend index from GetTrendDataItems to its register address. Any index outside
        /// 0–10, negatives included, returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            if (index == 0)
                address = 213;
            else if (index == 1)
                address = 214;
            else if (index == 2)
                address = 226;
            else if (index == 3)
                address = 230;
            else if (index == 4)
                address = 231;
            else if (index == 5)
                address = 232;
            else if (index == 6)
                address = 233;
            else if (index == 7)
                address = 234;
            else if (index == 8)
                address = 235;
            else if (index == 9)
                address = 222;
            else if (index == 10)
                address = 223;

            return address;
        }

        // Polling시 특수하게 번갈아가며 읽어야 하는 경우가 발생할 경우
        // controller.GetTotalReadWordCount() 에 전체 읽어야 할 워드 수를 반환하며
        // 별도로 루틴 호출
        public int GetPollingDataCount()
        {
            // Two alternating requests, matching the index 0 and index 1 branches of
            // GetPollingData.
            return 2;
        }

        // Polling시 특수하게 번갈아가며 읽어야 하는 경우가 발생할 경우
        public byte[] GetPollingData(byte id, int index)
        {
            // Builds an 8-byte Modbus read-holding-registers frame (function 0x03): id, function,
            // start register, register count, then the CRC. The start register and count are
            // written high byte first. Indexes other than 0 and 1 return null.
            UInt16 tmp;
            Byte[] bTmp = null;

            if (index == 0)
            {
                // 0x03, 0x03, 0x00, 0xC8 0x00, 0x64 Check CRC-->You should reply with 0xF9 0xFE => ACC Uint:T. RH% Uint:T

                byte[] bData = new byte[8];

                bData[0] = id;
                bData[1] = 0x03;

                tmp = 200;// 0x00C8 -> DT[2]
                // BitConverter.GetBytes puts the low byte first on little-endian hardware, so
                // bTmp[1] is stored first to send the high byte first. For example, 200 is sent as
                // 0x00, 0xC8.
                bTmp = BitConverter.GetBytes(tmp);
                bData[2] = bTmp[1];
                bData[3] = bTmp[0];

                // Reading 100 registers returns 200 data bytes, so the reply is 3 header bytes +
                // 200 + 2 CRC bytes = 205. That is the first-part length CheckRecvData accepts.
                tmp = 100;// 0x0064 -> HVAC은 DT[64]
                bTmp = BitConverter.GetBytes(tmp);
                bData[4] = bTmp[1];
                bData[5] = bTmp[0];

                // The CRC is computed over the first six bytes only, then stored in bytes 6 and 7
                // with bTmp[1] first.
                tmp = CRC.GetCRC16(bData, 6);
                bTmp = BitConverter.GetBytes(tmp);
                bData[6] = bTmp[1];
                bData[7] = bTmp[0];

                return bData;
            }
            else if (index == 1)
            {
                // 0x03, 0x03, 0x01, 0x2C, 0x00, 0x55 Check CRC-->You should reply with 0xFA 0x11 => ACC Uint:T  

                byte[] bData = new byte[8];

                bData[0] = id;
                bData[1] = 0x03;

                // The second block starts at register 300.
                tmp = 300;// 0x012C -> DT[22]
                bTmp = BitConverter.GetBytes(tmp);
                bData[2] = bTmp[1];
                bData[3] = bTmp[0];

                // 85 registers give 170 data bytes, so the reply is 3 + 170 + 2 = 175 bytes. That
                // is the second-part length CheckRecvData accepts.
                tmp = 85; // 0x0055 -> DT[86] : Block 처리어 1개밖에 가능하지 않아 제외함.
                bTmp = BitConverter.GetBytes(tmp);
                bData[4] = bTmp[1];
                bData[5] = bTmp[0];

                tmp = CRC.GetCRC16(bData, 6);
                bTmp = BitConverter.GetBytes(tmp);
                bData[6] = bTmp[1];
                bData[7] = bTmp[0];

                return bData;
            }

            return null;
        }

        /// <summary>
        /// Joins the two polling replies into one data buffer and returns true only after the
        /// second part is added. When DataBufferingCount is zero, only a 205-byte reply, the answer
        /// to request 0, is kept. Otherwise only a 175-byte reply, the answer to request 1, is
        /// kept. Any other length clears the buffer, so a lost or mismatched reply restarts the
        /// sequence at the first part.
        /// </summary>
        public bool CheckRecvData(Controller controller, Byte[] packet, int length)
        {
            if(controller.DataBufferingCount == 0)
            {
                // 정상 패킷 이외에는 버퍼링 초기화
                if (length == 205)
                {
                    // ACC Uint:T.RH% Uint:T
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // 정상 패킷 : 패킷의 2번째 바이트부터 크기 200의 바이트가 원하는 Data이다. + 나머지1번은 ACC Uint:T.RH% Uint:T에 대한 답이다
                // Receive Header 관련
                // 0x11, 0x03, 0xF9, 0xF8, 0x13, 0x82, 0x14, 0xAB, 0x12, 0x82, 0x13, 0xD7, 0x12 0x82, 0x13, 0x77, 0x15, 0xD1, 0x14, 0x91, 0x15, 0xD1,
                // 0x14, 0x91, 0x04, 0xD3, 0x00, 0x00, 0x03, 0xAA, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
                // 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, .......................................

                // ACC Uint:T.RH% Uint:T 에 대한 업데이트가 완료 될 경우 3(자기자신, Function, 바이트 크기) 파싱압박 필요
                if (length == 175)
                {
                    // ACC Uint:T.RH% Uint:T
                    controller.BufferingData(packet, 3, length - 3);
                    // true tells the caller that both parts are now in the buffer.
                    return true;
                }
                else
                    controller.ClearDataBuffer();

            }

            // Returns false while only the first part is buffered, or after the buffer has been
            // cleared.
            return false;
        }

        public int GetPrintPageWidth()
        {
            // Used as the title width in PrintLogData. The value table drawn there spans 700 units
            // from leftOffset: three pairs 100 wide plus eight singles 50 wide.
            return 600;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Drawing runs top down: the title at 70 and 30 high, item names at 100,
            // setting/measure subheaders at 120, and values from 140.
            int top = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont,
                leftOffset, top, pageWidth, 30, mSFAlignmentCenter);

            top += 30;
            // Column x positions: the pairs start at +0, +100 and +200 and are 100 wide; the
            // singles are 50 wide, every 50 from +300 to +650.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("차압", g, mNormalFont, leftOffset + 200, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper"), g, mNormalFont, leftOffset + 600, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_humi"), g, mNormalFont, leftOffset + 650, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            // Each pair gets a setting and a measure subheader, and each single item gets only
            // measure.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 650, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            int tableTop = top;

            // leftOffset advances by the same widths as the headers, 100 after each pair and 50
            // after each single, so every value column sits under its header. Only the three pairs
            // are passed true.
            PrintLogDataItem(g, 213, logValues, leftOffset, top, true, PageNo);

            leftOffset += 100;
            PrintLogDataItem(g, 214, logValues, leftOffset, top, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 226, logValues, leftOffset, top, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 230, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 232, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 233, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 234, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, top, false, PageNo);
        }

        /// <summary>
        /// Creates this model's detail view and calls InitializeUI on it before returning it.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller) 
        {
            BaseDetailView dv = null;

            dv = new DV_HVACDDC470_MIDENIX_V104(controller);
            dv.InitializeUI();

            return dv;
        }

        /// <summary>
        /// Creates the initial list-item row with four labelled values and placeholder texts.
        /// UpdateUIForControllerItem replaces the placeholders once a packet arrives, filling
        /// Value1 to Value4 in this label order.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID,
                    controller.Name,
                    Res2Str("temper_humi2"),
                    "-0℃ / -0%",
                    Res2Str("oa_temper"),
                    "-0℃",
                    Res2Str("sa_en_temper"),
                    "-0℃",
                    Res2Str("mix_temp"),
                    "-0℃",
                    4,
                    false,
                    false,
                    false
                    );
        }

        /// <summary>
        /// Hands the no-reply state to the item itself.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the list item from a polled packet. Each register is read as a signed 16-bit value
        /// in tenths and shown with one decimal, e.g. 235 gives "23.5℃" and -50 gives "-5.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] bTemp = new byte[2];
            Int16 iTemp;

            // Register 373 chooses the source pair for Value1: a nonzero value uses registers
            // 220/221, and zero uses 213/214.
            bool useRH = CalAddress.mGetConverterAddrToInt16(packet, 373) > 0;
            if (useRH)
            {
                iTemp = CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = String.Format("{0:F1}℃", iTemp * 0.1);
                iTemp = CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += String.Format(" / {0:F1}%", iTemp * 0.1);
            }
            else
            {
                iTemp = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = String.Format("{0:F1}℃", iTemp * 0.1);
                iTemp = CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += String.Format(" / {0:F1}%", iTemp * 0.1);
            }

            // Value2 shows register 230, and register 353 being nonzero decides whether it is
            // shown.
            iTemp = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = String.Format("{0:F1}℃", iTemp * 0.1);

            // 옵션
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353) == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            // Value3 shows register 232, and its visibility follows register 354.
            iTemp = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = String.Format("{0:F1}℃", iTemp * 0.1);

            // 옵션
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            // Value4 shows register 234, and its visibility follows register 355.
            iTemp = CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = String.Format("{0:F1}℃", iTemp * 0.1);

            // 옵션
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // 운전상태 반영
            item.IsRunning = controller.IsRunning;
            // The run and warning flags are copied from the controller, not decoded from this
            // packet. IsConnected is set because a reply has just been received.
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared FPP_HVACDDC470_V146 instance.
            FPP_HVACDDC470_V146.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes the run state through ChangeBit on register 244, the register
            // CheckControllerIsRunning reads. "Run" and "Stop" are the texts passed for on and
            // off.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // Sends the PC's local time as six consecutive values starting at register 200: hour,
            // minute, second, day, month, and year minus 2000. Register 200 is also the first
            // register read by polling request 0.
            DateTime dateTime = DateTime.Now;

            Byte[] bData = GetFC16Packet(controller.ID, 200, new int[] {
                dateTime.Hour, dateTime.Minute, dateTime.Second, dateTime.Day, dateTime.Month, dateTime.Year - 2000 });

            // If GetFC16Packet returns null, nothing is sent.
            if (bData == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, bData, bData.Length);
        }

#endregion
    }
}
