/*
 * Handles one controller model for a monitoring program. It builds two polling request frames,
 * joins their two replies into the controller's data buffer, and decodes run state, alarm bits and
 * measured values from that data. It also formats setting-change log text, fills list items and
 * the floor-plan panel, and writes trend logs plus Excel and printed daily reports. Callers share
 * one instance through Instance(). Trend slots 0, 1 and 2 stand for registers 0xD5, 0xD6 and 0xDE
 * wherever they appear, so the logging, summary, item list, Excel and print code must keep the
 * same order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using XControls;
using XProtocol.DetailView;
using Common;
using Util;
using OfficeOpenXml;
using Newtonsoft.Json;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    class PT_HVDDC470TALLAVIKV103 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile, so a thread that sees a non-null reference also sees a fully built object; the
        /// double-checked lock in Instance() relies on this.
        /// </summary>
        private static volatile PT_HVDDC470TALLAVIKV103 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Lazy singleton. The outer null test skips the lock once the instance exists, and the
        /// inner test under syncRoot stops two racing threads from each creating one.
        /// </summary>
        public static PT_HVDDC470TALLAVIKV103 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVDDC470TALLAVIKV103();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Turns a written setting into a log line of the form "itemName &lt;changed&gt; : text",
        /// where the text depends on the register address and the value. For example, itemName "X",
        /// value 25 and itemUnit "℃" on address 0x103 give "X &lt;changed&gt; : 25℃". Addresses
        /// that are not listed, and values that no branch handles, leave the result as
        /// String.Empty.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string strText = String.Empty;

            switch (address)
            {
                // For these stage setpoints a value of 0 means the stage is off, so "unused" is
                // shown in place of a number.
                case 0xF8:              // 248 OA압차 스테이지 설정
                case 0xF9:              // 249 EA압차 스테이지 설정
                case 0xFA:              // 250 RA압차 스테이지 설정
                case 0xFB:              // 251 SA압차 스테이지 설정
                case 0xFC:              // 252 MIX압차 스테이지 설정
                case 0xFD:              // 253 OA온도 스테이지 설정
                case 0x102:             // 258 DNPR온도 스테이지 설정
                case 0x177:
                case 0x17E:
                    if (value == 0)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strText = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these two temperature stages the "unused" marker is exactly -20.1 rather
                // than 0, so 0 is printed as a real setting.
                case 0xFE:              // 254 EA온도 스테이지 설정
                case 0xFF:              // 255 RA온도 스테이지 설정
                    if (value == -20.1)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strText = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these two stages the "unused" marker is exactly -0.1.
                case 0x100:             // 256 SA온도 스테이지 설정
                case 0x101:             // 257 MIX온도 스테이지 설정
                    if (value == -0.1)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strText = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Plain numeric settings with no special values, printed as value followed by
                // itemUnit.
                case 0x103:             // 259 OA압차 스테이지 비례고도
                case 0x104:             // 260 EA압차 스테이지 비례대
                case 0x105:             // 261 RA압차 스테이지 비례대
                case 0x106:             // 262 SA압차 스테이지 비례대
                case 0x107:             // 263 MIX압차 스테이지 비례대
                case 0x108:             // 264 OA온도 스테이지 비례대
                case 0x126:             // 294 OA 습도제어방식
                case 0x127:             // 295 EA 습도제어방식
                case 0x128:             // 296 SA 습도제어방식
                case 0x129:             // 297 RA 습도제어방식
                case 0x12A:             // 298 MIX 습도제어방식
                case 0x12B:             // 299 FCU 습도제어방식
                case 0x12C:             // 300 OA 습도설정
                case 0x12D:             // 301 EA 습도설정
                case 0x12E:             // 302 RA 습도설정
                case 0x12F:             // 303 MIX 습도설정
                case 0x130:             // 304 DNPR 온도설정
                case 0x132:             // 306 DNPR 습도설정
                case 0x133:             // 307 공조기 습도
                case 0x138:             // 312 DNPR 습도반응계수
                case 0x139:             // 313 SA급기 온도조절계수
                case 0x149:             // 329 OA 습도조절계수
                case 0x14A:             // 330 EA 습도조절계수
                case 0x14B:             // 331 SA 습도조절계수
                case 0x14C:             // 332 RA 습도조절계수
                case 0x14D:             // 333 DA 습도조절계수
                case 0x14E:             // 334 MIX 습도조절계수
                case 0x14F:             // 335 FCU 습도조절계수
                case 0x150:             // 336 가습량표시 스텝
                case 0x159:             // 345 DNPR 제습 비례계수
                case 0x15A:             // 346 DNPR 가습 비례계수
                case 0x15B:             // 347 DNPR 비례대
                case 0x15C:             // 348 동기운전 간격설정
                case 0x164:             // 356 OA 환기율 설정
                case 0x165:             // 357 SA FAN 적산기 이상시간
                case 0x166:             // 358 RA FAN 적산기 이상시간
                case 0x167:             // 359 OA 압차센서 이상시간
                case 0x168:             // 360 SA 압차센서 이상시간
                case 0x169:             // 361 RA 압차센서 이상시간
                case 0x16D:             // 365 DNPR 온도이상 감지시간
                case 0x16E:             // 366 OA 압차 이상 감지시간
                case 0x16F:             // 367 EA 압차 이상 감지시간
                case 0x170:             // 368 SA 압차 이상 감지시간
                case 0x173:             // 371 동파방지 ON/OFF 설정
                case 0x174:             // 372 동파방지 설정 온도
                case 0x176:             // 374 압축기 이상판단시간 설정
                case 0x179:             // 377 현재 제습량
                case 0x17A:             // 378 냉각기 현재 응축기
                case 0x17B:             // 379 DNPR 온습도 스텝
                case 0x17C:             // 380 DNPR 압차 스텝
                case 0x17D:             // 381 DNPR 제습량
                    strText = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // A value of 0 means unused and 5 and 6 select direct or inverse proportional
                // mode. Any other value is printed as a step count with the "step" text in place
                // of itemUnit, so 3 gives "3<step>".
                case 0x109:
                    if (value == 0)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        strText = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // A three-way choice: 0 is unused, 1 is cooling, and every other value, such as 2,
                // reads as heating.
                case 0x10A:
                    if (value == 0)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Same scheme as 0x109, but the proportional codes are shifted up to 6 and 7.
                case 0x10B:
                    if (value == 0)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        strText = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Proportional codes here are 3 and 4. Other nonzero values show only the "step"
                // text without the number, unlike 0x109 and 0x10B.
                case 0x10C:
                    if (value == 0)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                // Codes 0 to 10 map to a response type or an air/fan source name. Values above 10
                // match no branch and produce an empty string.
                case 0x145:             // 325 OA 온도반응
                case 0x146:             // 326 EA 온도반응
                case 0x147:             // 327 SA 온도반응
                case 0x148:             // 328 RA 온도반응
                    if (value == 0)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        strText = String.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        strText = String.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        strText = String.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        strText = String.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9)
                        strText = String.Format("{0} {1} : Fan", itemName, Res2Str("changed"));
                    else if (value == 10)
                        strText = String.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    break;
                // Zero shows the "wl" text and any other value shows "dehumi".
                case 0x151:             // 337 가습방식 설정
                    if (value == 0)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 0x153:             // 339 DNPR 가습방식
                case 0x154:             // 340 DNPR 제습방식
                case 0x155:             // 341 IDNR 복합운전방식
                    if (value == 0)
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        strText = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // On/off settings: only 0 and 1 produce text, and any other value returns an empty
                // string.
                case 0x10D:             // 269 FCU 대수 설정
                case 0x15F:             // 351 학습량 사용설정
                case 0x160:             // 352 학습량 최대 사용설정
                case 0x161:             // 353 학습량 최소 사용설정
                case 0x162:             // 354 공급수온도 보정계수
                case 0x163:             // 355 SA 학습량 최소 사용설정
                case 0x16A:             // 362 SV가변 사용설정
                    if (value == 0)
				        strText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
				        strText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Zero shows a fixed model string and any other value shows "AI".
                case 0x175:             // 373 합성압 변환기 종류
                    if (value == 0)
                        strText = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else
                        strText = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;
                // Reads the mode from register 0x42 in controller.recent_data. In mode 1, steps 1
                // to 4 come before the proportional codes 5 and 6. In mode 2, steps 1 to 5 come
                // before 6 and 7. In any other mode, or with a value outside those ranges, the
                // text stays empty. The step lines use fixed literal text rather than Res2Str.
                case 0x178:             // 376 DNPR 운전형태
                    if (controller.recent_data[0x42] == 1)    // 유량보정
                    {
                        if (value == 0)
				            strText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if( value == 1)
                            strText = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            strText = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            strText = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            strText = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
				            strText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6)
				            strText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else if (controller.recent_data[0x42] == 2)   // 압차보정
                    {
                        if (value == 0)
				            strText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            strText = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            strText = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            strText = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            strText = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            strText = string.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6)
				            strText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7)
				            strText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
            }

            return strText;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit, keyed by a fixed code from 0 to 28, and
        /// returns how many were added, or -1 when items is null. The dictionary is cleared first,
        /// so it holds only the current alarms and Add cannot throw on a key left over from an
        /// earlier call.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (null == items) return -1;

            items.Clear();

            // comp_data
            int addr = CalAddress.mGetConverterAddressPos(245);

            // The byte at addr + 1 is read as the low byte of the register and addr + 0 as the
            // high byte. For example, data[addr + 1] = 0x03 adds keys 0 and 1. Bits 0x04 and 0x08
            // of this byte have no entry.
            if ((data[addr + 1] & 0x01) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[addr + 1] & 0x02) > 0) items.Add(1, Res2Str("ra_fan"));
            if ((data[addr + 1] & 0x10) > 0) items.Add(2, Res2Str("control_temper_sensor"));
            if ((data[addr + 1] & 0x20) > 0) items.Add(3, Res2Str("control_humi_sensor"));
            if ((data[addr + 1] & 0x40) > 0) items.Add(4, Res2Str("monitoring_temper"));
            if ((data[addr + 1] & 0x80) > 0) items.Add(5, Res2Str("monitoring_humi"));

            if ((data[addr + 0] & 0x01) > 0) items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[addr + 0] & 0x02) > 0) items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[addr + 0] & 0x04) > 0) items.Add(8, Res2Str("comp1_alarm"));
            if ((data[addr + 0] & 0x08) > 0) items.Add(9, Res2Str("comp2_alarm"));
            if ((data[addr + 0] & 0x10) > 0) items.Add(10, Res2Str("comp3_alarm"));
            if ((data[addr + 0] & 0x20) > 0) items.Add(11, Res2Str("comp4_alarm"));
            if ((data[addr + 0] & 0x40) > 0) items.Add(12, Res2Str("heater_alarm"));
            if ((data[addr + 0] & 0x80) > 0) items.Add(13, Res2Str("humidifier_alarm"));

            // dnpr_temper & water_level
            addr = CalAddress.mGetConverterAddressPos(246);

            // Second alarm word. Bit 0x02 of its high byte (addr + 0) is not mapped, so codes run
            // on from 22 to 28 without a gap.
            if ((data[addr + 1] & 0x01) > 0) items.Add(14, Res2Str("wl"));
            if ((data[addr + 1] & 0x02) > 0) items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[addr + 1] & 0x04) > 0) items.Add(16, Res2Str("low_water_level"));
            if ((data[addr + 1] & 0x08) > 0) items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[addr + 1] & 0x10) > 0) items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[addr + 1] & 0x20) > 0) items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[addr + 1] & 0x40) > 0) items.Add(20, Res2Str("high_humi_alarm"));
            if ((data[addr + 1] & 0x80) > 0) items.Add(21, Res2Str("water_supply_alarm"));

            if ((data[addr + 0] & 0x01) > 0) items.Add(22, Res2Str("dp_alarm"));
            if ((data[addr + 0] & 0x04) > 0) items.Add(23, Res2Str("oa_temper_sensor"));
            if ((data[addr + 0] & 0x08) > 0) items.Add(24, Res2Str("oa_humi_sensor"));
            if ((data[addr + 0] & 0x10) > 0) items.Add(25, Res2Str("ea_temper_sensor"));
            if ((data[addr + 0] & 0x20) > 0) items.Add(26, Res2Str("ea_humi_sensor"));
            if ((data[addr + 0] & 0x40) > 0) items.Add(27, Res2Str("mix_temp_sensor"));
            if ((data[addr + 0] & 0x80) > 0) items.Add(28, Res2Str("mix_humi_sensor"));
                    
            return items.Count;
        }

        /// <summary>
        /// Running means bit 0x01 of the low byte of register 244 is set. The other bits of that
        /// register are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(244);
            if ((data[addr + 1] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// Returns true if any of the four bytes starting at register 245's position is nonzero.
        /// This includes bits that CheckWarningData does not map, such as 0x04 and 0x08 of
        /// data[addr + 1], so a warning can show with an empty alarm list.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(245);
            if (data[addr] > 0 || data[addr + 1] > 0 || data[addr + 2] > 0 || data[addr + 3] > 0) return true;
            return false;
        }

        /// <summary>
        /// Called per sample to add values to the trend slots. Register 0xAD in recent_data picks
        /// which pair of sources feeds slots 0 and 1: 20 and 21 when it is nonzero, otherwise 13
        /// and 14. Both pairs use the 0.1 scale.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            bool bUsingComposeSensor = controller.recent_data[0xAD] > 0 ? true : false;
            
            if (bUsingComposeSensor)    // 합성센서
            {
                AccumTrend(controller, 20, 0.1, 0);
                AccumTrend(controller, 21, 0.1, 1);
            }
            else                        // 일반습도 센서
            {
                AccumTrend(controller, 13, 0.1, 0);
                AccumTrend(controller, 14, 0.1, 1);
            }

            // Slot 2 gets data only while register 0x97 is nonzero. Otherwise InitTrend resets it,
            // so no outside-air values build up while that feature is off.
            if (controller.recent_data[0x97] > 0)
            {
                AccumTrend(controller, 22, 0.1, 2);
            }
            else
            {
                InitTrend(controller, 2);
            }
        }

        /// <summary>
        /// Turns the collected samples into one summary per slot: indoor temperature (0xD5), indoor
        /// humidity (0xD6) and outside temperature (0xDE). The setpoints come from registers 0x3B
        /// and 0x3C scaled by 0.1, so a raw 235 becomes 23.5. Slot 2 has no setpoint, so it passes
        /// 0.0 and false.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems ret_list = new TrendLogItems(controller);
            StatTrendData(controller, ret_list, 0xD5, 0, 1, (double)controller.recent_data[0x3B] * 0.1, true);
            StatTrendData(controller, ret_list, 0xD6, 1, 1, (double)controller.recent_data[0x3C] * 0.1, true);
            StatTrendData(controller, ret_list, 0xDE, 2, 1, 0.0, false);

            // Clearing the buffer and resetting the start time begins a new logging window. Each
            // call therefore summarizes only the samples taken since the previous call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return ret_list;
        } //SummaryTrendData

        /// <summary>
        /// In EPPlus, GetAddress takes the row first, so datum is a column index. Each controller
        /// fills five columns (setting and measure for temperature and for humidity, plus one for
        /// outside temperature), and datum moves past them only when layout and data both succeed.
        /// Any exception returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 5;
            }
            catch
            {
                return false;
            }

            return true; 
        }

        /// <summary>
        /// Describes the three export groups. Temperature and humidity each pair a setting series
        /// with a measure series on the same register, told apart by the true/false flag. Outside
        /// temperature is a single series with a width of 10.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string title = controller.Name;

            Common.ExcelDraw.ExcelTrenditems[] items = new Common.ExcelDraw.ExcelTrenditems[3] 
            { 
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[2]
                {
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0xD5, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0xD5, false)
                }),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem[2]
                {
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0xD6, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0xD6, false)
                }),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 0xDE)
                {
                    horizontalWidth = 10.00
                }
            };

            return new Common.ExcelDraw.ExcelTrendGroup(title, items);
        }

        /// <summary>
        /// Draws the header block for one controller. The name is in row 4 across columns datum to
        /// datum + 4. Row 5 holds the temperature and humidity groups, each two columns wide, and
        /// rows 5 and 6 are merged for outside temperature in column datum + 4. Row 6 holds the
        /// setting and measure labels. Data rows follow down to row 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (null == ws) return;

            string strAddress = String.Empty;
            int y;
            
            y = datum + 4;
            strAddress = ExcelRange.GetAddress(4, datum, 4, y);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10.0F, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // y is a column here: y = datum + 1, so the temperature title covers row 5, columns
            // datum to datum + 1.
            y = datum; y++;
            strAddress = ExcelRange.GetAddress(5, datum, 5, y);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10.0F, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            int x1 = 5, x2 = 5;
            // y1 = datum + 2 and y2 = datum + 3, the two humidity columns in row 5.
            int y1 = (y + 1), y2 = y1; y2 = y2 + 1;
            
            strAddress = ExcelRange.GetAddress(x1, y1, x2, y2);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10.0F, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));
            // x1 and x2 are rows 5 and 6, and y1 = y2 = datum + 4, so the outside-temperature
            // title fills both header rows of the last column.
            x1 = 5; x2 = 6;
            y1 = (y2 + 1); y2 = y1;
            strAddress = ExcelRange.GetAddress(x1, y1, x2, y2);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10.0F, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
            y = datum;
            // Setting and measure labels go in row 6 for columns datum to datum + 3. Each of those
            // columns is set to width 6.63, and y is advanced with ++y inside the GetAddress
            // calls.
            strAddress = ExcelRange.GetAddress(6, y);
            SetExcelText(ws, strAddress, 9.0F, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(y).Width = 6.63;

            strAddress = ExcelRange.GetAddress(6, ++y);
            SetExcelText(ws, strAddress, 9.0F, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 6.63;

            strAddress = ExcelRange.GetAddress(6, ++y);
            SetExcelText(ws, strAddress, 9.0F, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(y).Width = 6.63;

            strAddress = ExcelRange.GetAddress(6, ++y);
            SetExcelText(ws, strAddress, 9.0F, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 6.63;

            y = datum + 4;
            // Thin outer border around the whole block, from row 4 to the last data row and from
            // column datum to datum + 4.
            SetBorderAround(ws, ExcelRange.GetAddress(4, datum), ExcelRange.GetAddress(4, y), ExcelRange.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelRange.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y), ExcelBorderStyle.Thin);

            y = datum + 4;
            strAddress = ExcelRange.GetAddress(5, datum, 5, y); 
            ws.Cells[strAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y = datum;
            y += 4;

            strAddress = ExcelRange.GetAddress(6, datum, 6, y);
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y = datum + 1;
            // Dotted left lines on columns datum + 1 and datum + 3 split each setting column from
            // its measure column, from row 6 down.
            strAddress = ExcelRange.GetAddress(6, y, 6+DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[strAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            y += 2;
            strAddress = ExcelRange.GetAddress(6, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[strAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            y = datum + 2;
            // The ++y in the fourth argument makes the range columns datum + 2 to datum + 3, so
            // thin left and right lines frame the humidity group from row 5 down.
            strAddress = ExcelRange.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++y);
            ws.Cells[strAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            y = datum + 4;
            // Dotted bottom lines under each data row except the last one, whose bottom edge is
            // drawn by the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strAddress = ExcelRange.GetAddress(i + 7, datum, i + 7, y);
                ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the logged values into the columns set up by ExcelBaseLayoutForDaily. The two
        /// items passed true advance two columns each, matching their setting and measure columns,
        /// and outside temperature, passed false, takes the last column.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (null == ws) return;
            if (null == logValues) return;

            string strAddress = String.Empty;
            int y = datum;
            // 실내온도
            ExcelPrintLogValues(ws, logValues, 0x000D5, y, true); y += 2;
            // 실내습도
            ExcelPrintLogValues(ws, logValues, 0x000D6, y, true); y += 2;
            // OA온도
            ExcelPrintLogValues(ws, logValues, 0x000DE, y, false);
        }

        /// <summary>
        /// Item names are added in the same order as the indexes in GetTrendDataItemAddress, so
        /// position i in the list and index i refer to the same register.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (null == items) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("oa_temper"));

            return items.Count;
        }

        /// <summary>
        /// Maps a trend index to its register. Any index other than 0, 1 or 2 returns the 0xFFFF
        /// marker.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;
            if (0 == index) address = 0xD5;             // 실내온도
            else if (1 == index) address = 0xD6;        // 실내습도
            else if( 2 == index) address = 0xDE;        // 외기온도

            return address;
        }

        /// <summary>
        /// Two request frames are polled per cycle, and CheckRecvData expects their replies in the
        /// same order.
        /// </summary>
        public int GetPollingDataCount() { return 2; }

        /// <summary>
        /// Builds an 8-byte read request: device id, function code 3, start register and register
        /// count as high byte then low byte, then the CRC of the first six bytes. Index 0 reads 100
        /// registers from 0xC8 (200 to 299). Index 1 reads 83 registers from 0x12C (300 to 382).
        /// Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(Byte id, int index)
        {
            UInt16 data;
            Byte[] wdata = null;

            if( index == 0 )
            {
                Byte[] recvPacket = new Byte[8];

                recvPacket[0] = id;
                recvPacket[1] = 0x3;
                data = 0xC8;
                // BitConverter gives the host byte order, low byte first on a little-endian host,
                // so wdata[1] goes first to put the high byte on the wire. For 0xC8 the bytes are
                // 0x00 then 0xC8.
                wdata = BitConverter.GetBytes(data);
                recvPacket[2] = wdata[1];
                recvPacket[3] = wdata[0];
                data = 100;
                wdata = BitConverter.GetBytes(data);
                recvPacket[4] = wdata[1];
                recvPacket[5] = wdata[0];

                // The CRC covers only the six bytes written so far, and its two bytes are placed
                // in the same swapped order as the other words.
                data = CRC.GetCRC16(recvPacket, 6);
                wdata = BitConverter.GetBytes(data);
                recvPacket[6] = wdata[1];
                recvPacket[7] = wdata[0];

                return recvPacket;
            }
            else if( index == 1 ) 
            {
                Byte[] recvPacket = new Byte[8];

                recvPacket[0] = id;
                recvPacket[1] = 0x3;
                data = 0x12C;
                wdata = BitConverter.GetBytes(data);
                recvPacket[2] = wdata[1];
                recvPacket[3] = wdata[0];
                data = 83;                      // 실내온습도 CT 범위 충족...
                wdata = BitConverter.GetBytes(data);
                recvPacket[4] = wdata[1];
                recvPacket[5] = wdata[0];

                data = CRC.GetCRC16(recvPacket, 6);
                wdata = BitConverter.GetBytes(data);
                recvPacket[6] = wdata[1];
                recvPacket[7] = wdata[0];

                return recvPacket;
            }

            return null;
        }

        /// <summary>
        /// Rebuilds one data image from the two polling replies. A reply of 205 bytes (3 header
        /// bytes, 100 registers of 2 bytes, and a 2-byte CRC) is accepted only as the first frame,
        /// and all bytes but its last two are buffered. A reply of 171 bytes (3 + 166 + 2) is
        /// accepted only as the second frame, and it is buffered from offset 3.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (0 == controller.DataBufferingCount)
            {
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 171)
                {
                    // Returns true only when the second frame completes the pair. A length that
                    // does not match the expected frame clears the buffer, so a partial pair is
                    // never treated as complete.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// The 250 width is the sum of the printed columns: 100 for temperature, 100 for humidity
        /// and 50 for outside temperature.
        /// </summary>
        public int GetPrintPageWidth() { return 250; }

        /// <summary>
        /// Prints one controller's block. It draws a 30-high name row, a 20-high item row and a
        /// 20-high setting/measure row from top offset 70, so data starts 140 down. Then the three
        /// items are printed side by side, with leftOffset moving 100 after each of the first two.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();

            //Controller Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            // Item Name
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // setting, measure
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int printTemp = topOffset;

            // Measurement Data
            PrintLogDataItem(g, 0xD5, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 0xD6, logValues, leftOffset, topOffset, true, PageNo);

            leftOffset += 100;
            PrintLogDataItem(g, 0xDE, logValues, leftOffset, topOffset, false, PageNo);
        }

        /// <summary>
        /// InitializeUI runs before the view is returned, so callers get a view that is ready to
        /// show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView viewControl = new DV_HVDDC470TALLAVIKV103(controller);
            viewControl.InitializeUI();

            return viewControl;
        }

        /// <summary>
        /// Placeholder texts ("0℃", "0%", "-0℃") are shown until the first reply reaches
        /// UpdateUIForControllerItem.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "0℃", Res2Str("humi"), "0%", Res2Str("oa_temper"), "-0℃", "", "",
                3, false, false, false);           
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Register 0x175 in the reply picks the source of the first two values: 0xDC and 0xDD when
        /// it is nonzero, otherwise 0xD5 and 0xD6. Raw values are signed and scaled by 0.1, so 235
        /// shows "23.5℃" and -15 shows "-1.5℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, Byte[] packet)
        {
            byte[] tempBuff = new byte[2];
            short temp;

            bool comp_use_alarm_input = CalAddress.mGetConverterAddrToInt16(packet, 0x175) > 0;
            if (comp_use_alarm_input == true)
            {
                temp = CalAddress.mGetConverterAddrToInt16(packet, 0xDC);
                item.Value1Current = String.Format("{0:F1}℃", (double)temp * 0.1);
                temp = CalAddress.mGetConverterAddrToInt16(packet, 0xDD);
                item.Value2Current = String.Format("{0:F1}%", (double)temp * 0.1);
            }
            else
            {
                temp = CalAddress.mGetConverterAddrToInt16(packet, 0xD5);
                item.Value1Current = String.Format("{0:F1}℃", (double)temp * 0.1);
                temp = CalAddress.mGetConverterAddrToInt16(packet, 0xD6);
                item.Value2Current = String.Format("{0:F1}%", (double)temp * 0.1);
            }

            temp = CalAddress.mGetConverterAddrToInt16(packet, 0xDE);
            item.Value3Current = String.Format("{0:F1}℃", (double)temp * 0.1);
            // The third value is hidden when register 0x15F reads 0 with its high bit ignored, and
            // shown otherwise.
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 0x15F) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Connected is set to true because a reply packet has just been handled. Running and
            // warning are copied from the controller rather than read from this packet.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, Byte[] packet)
        {
            FPPProcess.FPP_HVDDC470TALLAVIKV103001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Writes bRun through ChangeBit on register 0xF4 with bit argument 1, using "Run" and
        /// "Stop" as the two state texts.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xF4, 1, bRun, "Run", "Stop");
         }

        /// <summary>
        /// Sends the host clock as six registers starting at 0xC8, in the order hour, minute,
        /// second, day, month, and the year minus 2000. If no packet is built, nothing is sent.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;

            Byte[] sendPacket = GetFC16Packet(controller.ID, 0xC8,
                new int[] {
                        now.Hour , now.Minute, now.Second, now.Day, now.Month, now.Year - 2000
                         });

            if (null == sendPacket) return;

            XProtocolManager.Instance().SetCommandForController(controller, sendPacket, sendPacket.Length);
        }

    } // class PT_HVDDC470TALLAVIKV103
}
