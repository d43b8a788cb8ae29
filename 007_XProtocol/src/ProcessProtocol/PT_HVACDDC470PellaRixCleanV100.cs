/*
 * Decodes and reports data for one HVAC controller type that speaks Modbus. GetPollingData builds
 * two read requests, 100 registers from 200 and 86 from 300, and CheckRecvData joins the two
 * replies in the controller's buffer, returning true once both have arrived. Bit tests at the
 * positions of registers 244 to 246 give the running state and named warnings, and
 * GetControllingString turns a written register value into a change description. TrendDataLogging
 * adds each sample to the controller's loggingDataForStatus slots until SummaryTrendData turns
 * them into a TrendLogItems and clears them. The same ten trend addresses (213, 214, 222, 223 and
 * 230 to 235) drive the Excel sheet, the printed daily report, the trend item list and the
 * list-item display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Common;
using HVACControlLibrary;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Keeps no per-controller data itself, apart from the shared-instance pair below. Every method
    /// reads or writes the Controller, byte array, worksheet or Graphics it is given, so one object
    /// can serve every controller of this type. Report sizes are read from the DAILY_REPORT
    /// constants on BaseProcessProtocolData.
    /// </summary>
    class PT_HVACDDC470PellaRixCleanV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region  instance
        /// <summary>
        /// Marked volatile so that a thread doing the unlocked null test in Instance sees either
        /// null or the fully built object published inside the lock.
        /// </summary>
        private static volatile PT_HVACDDC470PellaRixCleanV100 _instance = null;
        /// <summary>
        /// Lock object for the one-time creation in Instance. It guards only that creation, not any
        /// later use of the instance.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Returns the one shared handler and creates it on the first call. Through this method
        /// creation happens at most once, because the second null test runs under syncRoot.
        /// </summary>
        public static PT_HVACDDC470PellaRixCleanV100 Instance()
        {
            // Fast path: after the first creation this test is false and no lock is taken.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again under the lock because another thread may have created the
                    // instance between the first test and getting syncRoot. Without this test two
                    // objects could be built, and callers would not all get the same one.
                    if (_instance == null)
                    {
                        _instance = new PT_HVACDDC470PellaRixCleanV100();
                    }
                }
            }
            return _instance;
        }
        #endregion

        #region ModBus Address
        /// <summary>
        /// Builds the history text for a write of value to the register at address. The text is
        /// itemName, then the localized 'changed' text, then either the value with its unit, a
        /// named mode or the 'unused' text, depending on the address group. Three cases give
        /// string.Empty: an address no case lists, address 338, and a value that no branch of its
        /// case matches. Callers must read an empty result as 'no description'.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Starts empty, so a path that matches nothing returns string.Empty rather than null.
            string strReturn = string.Empty;

            // The switch is on the register address alone. value is only tested inside each case,
            // and for 376 recent_data is tested as well.
            switch (address)
            {
                // Sensor-correction group: exactly 0.0 prints the 'unused' text, and any other
                // value prints the number and unit. Example: value 1.5 with itemUnit '℃' gives
                // itemName, the 'changed' text and then '1.5℃'. A value of -0.0 also equals 0.0
                // and prints 'unused'.
                case 248: // SA유출온도센서 정정
                case 249: // SA유출습도센서 정정
                case 250: // RA유출온도센서 정정
                case 251: // RA유출습도센서 정정
                case 252: // External입력온도센서 정정
                case 253: // External입력습도센서 정정
                // Address 258 has no label but follows this group's zero-means-unused rule.
                case 258:
                case 294: // 콤프2온도센서 정정
                case 295: // 인버터온도센서 정정
                case 296: // EA온도센서 정정
                case 297: // 믹스온도센서 정정
                case 298: // 유출기온도센서 정정
                case 300: // 콤프1압력센서 정정
                case 301: // 콤프2압력센서 정정
                case 302: // OA온도센서보정
                case 303: // 유출공기온도보정
                case 304: // OA습도센서보정
                case 305: // 믹스습도센서보정
                case 306: // 토출공기습도보정
                case 307: // 용접부(증발기)온도
                case 308: // 용접부(용축기)온도
                case 309: //  열교환온도 정정
                case 375: // AI2 입력 정정
                    if (value == 0.0) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these two addresses the 'unused' marker is -20.1, not 0. A value of 0 prints
                // as '0' followed by the unit, like any other number.
                case 254: // Dp센서1 정정
                case 255: // Dp센서2 정정
                    if (value == -20.1) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern with -0.1 as the 'unused' marker. Here 0 and every value other than
                // -0.1 print with the unit; for example 12.3 gives '12.3' followed by itemUnit.
                case 256: // COMP1 전류센서 정정
                case 257: // COMP2 전류센서 정정
                    if (value == -0.1) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Setpoint and tuning group: there is no marker value, so 0 prints as '0' plus the
                // unit like any other number. string.Format uses the current culture, so the
                // decimal separator follows the running system's settings.
                case 259: // SA온도설정
                case 260: // SA습도설정
                case 261: // RA온도설정
                case 262: // RA습도설정
                case 263: // 토출온도설정
                case 264: // 토출습도설정
                case 312: // 가습기 임계전도도
                case 313: // 가습기 단수
                case 329: // 제습온도편차
                case 330: // SA풍속감도
                case 331: // RA풍속감도
                case 332: // INV.제습설정(감도)
                case 333: // 재열감도
                case 334: // SA감도
                case 335: // RA감도
                case 336: // 제습감도
                case 345: // 최소주파수
                case 346: // 최대주파수
                case 347: // 재시동시간
                case 348: // 고압수동값
                case 356: // 냉방온도UPLMT
                case 357: // 냉방온도LOWLMT
                case 358: // 난방온도UPLMT
                case 359: // 난방온도LOWLMT
                case 360: // 가습온도 LOWLMT
                case 361: // 가습습도 LOWLMT
                case 365: // 1번냉방온도설정
                case 366: // 2번냉방온도설정
                case 367: // 1번난방온도설정
                case 368: // 2번난방온도설정
                case 371: // DP1 압력값
                case 372: // DP2 압력값
                case 374: // TO-INV 토출온도
                case 377: // 기준풍속
                case 378: // AI2 1단계
                case 379: // AI2 2단계
                case 380: // A2 3단계
                // 380 + 1 to 380 + 3 are constant expressions, so these labels are 381, 382 and
                // 383. The group ends at 383, and the next listed address is 384.
                case 380 + 1: // A2 4단계
                case 380 + 2: // A2 5단계
                case 380 + 3:
                    strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 265: // 스팀가습 P-ON/OFF
                    // Codes 5 and 6 mean direct and inverse proportional. Every other non-zero
                    // code prints as a step count, for example 2 gives "2" followed by the "step"
                    // text.
                    if (value == 0) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Any value other than 0 and 1 takes the last branch, so 2, 3 or -1 all print the
                // same text. Both texts are inline Korean literals rather than Res2Str lookups, so
                // they do not change with the resource language.
                case 266: // 재열/가습 순서설정
                    if (value == 0) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strReturn = string.Format("{0} 변경 : 냉방제습", itemName);
                    else strReturn = string.Format("{0} 변경 : 난방제습", itemName);
                    break;
                // Same layout as 265, but the proportional codes move up by one: 6 is direct and 7
                // is inverse. Here 5 falls through to the step text and prints as '5' followed by
                // it.
                case 267: // 증기가습 P-ON/OFF
                    if (value == 0) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // The proportional codes are 3 and 4 here. Unlike 265 and 267, the fallback prints
                // only the 'step' text with no number, so values 1 and 2 give the same
                // description.
                case 268: // 액체가습 P-ON/OFF
                    if (value == 0) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                // Maps the ten codes 0 to 9 to mode names. Codes 5 to 8 use the inline labels OA,
                // EA, RA and SA, and code 9 uses an inline Korean 'changed' literal instead of
                // Res2Str. A value above 9, a negative value or a fractional value matches no
                // branch and leaves the result empty.
                case 325: // INV.제습모드
                case 326: // INV.재열모드
                case 327: // INV.일반가습모드
                case 328: // INV.에어워셔모드
                    if (value == 0) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5) strReturn = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6) strReturn = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7) strReturn = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8) strReturn = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9) strReturn = string.Format("{0} 변경 : FAN", itemName);
                    break;
                // 0 selects one resource text, and every other value, negatives included, selects
                // the other.
                case 337: // 액체가습방식
                    if (value == 0) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                // There is no branch here, so a write to 338 always gives an empty description.
                case 338: // 운전제어방식
                    break;
                // The three addresses share one two-way rule. 0 gives the first inline literal and
                // any other value the second, whichever of the three addresses was written.
                case 339: // 교번운전설정
                case 340: // 콤프교번모드
                case 341: // 콤프교번간격
                    if (value == 0) strReturn = string.Format("{0} 변경 : 순차교번", itemName);
                    else strReturn = string.Format("{0} 변경 : 적산교번", itemName);
                    break;
                // On/off group: 0 prints 'unused' and any other value prints 'used'.
                case 269: // 천두 KVENT
                case 353: // 인버터모드
                case 354: // EXV모드
                case 355: // EXV절대치제어
                case 362: // VSD 연결 표시
                    if (value == 0) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // 0 prints the fixed model string and any other value prints 'AI'.
                // UpdateUIForControllerItem reads the low byte of this same register to choose
                // between registers 213/214 and 220/221. TrendDataLogging makes a matching
                // 0/non-zero choice on recent_data[173].
                case 373: // S/H리셋 통신 Add.
                    if (value == 0) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "STH-CR5N");
                    else strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI");
                    break;
                // What value means depends on recent_data[66] at the time of the call. With 1,
                // steps run from 1 to 4 and 5/6 are proportional; with 2, steps run from 1 to 5
                // and 6/7 are proportional. Any other recent_data[66], or a value outside these
                // codes such as 8 or -1, leaves the result empty. Example: recent_data[66] == 2
                // and value 3 gives '3' followed by the 'step' text.
                case 376: // 외기온도사용
                    if (controller.recent_data[66] == 1) // EXV
                    {
                        // value > 0 && value < 5 is a range test, so a fractional value such as
                        // 2.5 also prints as a step count.
                        if (value == 0) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value > 0 && value < 5) strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        else if (value == 5) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else if (controller.recent_data[66] == 2) // 인버터
                    {
                        // In this branch every code sits one higher than in the branch above. So 5
                        // is a step here, while in the recent_data[66] == 1 branch it means direct
                        // proportional.
                        if (value == 0) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value > 0 && value < 6) strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        else if (value == 6) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
                // Only 0 and 1 are named, and any other value returns an empty string.
                case 384: // 운전모드
                    if (value == 0) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_mode"));
                    else if (value == 1) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cleaning_mode"));
                    break;
                // Only 0 (stop) and 1 (run) produce text. Other values leave the result empty.
                case 385: // 운전명령
                    if (value == 0) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop"));
                    else if (value == 1) strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;
            }

            return strReturn;
        }

        /// <summary>
        /// Fills items with one entry for each mapped alarm bit that is set in registers 245 and
        /// 246, and returns how many entries it added. Each bit has a fixed key from 0 to 27, so a
        /// caller can tell which alarm is active from the key; the value is the display text. data
        /// must already hold the buffered reply that covers both registers.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1 before data is read, which callers can tell apart from
            // 0 alarms.
            if (items != null)
            {
                // Clearing first means each fixed key is added at most once per call. Without it,
                // a second call would throw from Dictionary.Add on a repeated key.
                items.Clear();
            }
            else
            {
                return -1;
            }

            // Byte index of register 245 in data. The register is then read as two bytes,
            // data[address] and data[address + 1].
            int address = Util.CalAddress.mGetConverterAddressPos(245);

            // Bits of the second byte map to keys 0 to 5. Masks 4 and 8 are not tested, so those
            // bits add no item, though CheckControllerIsWarning still counts them. Example:
            // data[address + 1] == 0x21 sets masks 1 and 32 and adds keys 0 and 3.
            if ((data[address + 1] & 1) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[address + 1] & 2) > 0) items.Add(1, Res2Str("ra_fan"));
            if ((data[address + 1] & 16) > 0) items.Add(2, Res2Str("ai1_sensor"));
            if ((data[address + 1] & 32) > 0) items.Add(3, Res2Str("ai2_sensor"));
            if ((data[address + 1] & 64) > 0) items.Add(4, Res2Str("ai3_sensor"));
            if ((data[address + 1] & 128) > 0) items.Add(5, Res2Str("ai4_sensor"));

            // Bits of the first byte map to keys 6 to 11, and masks 16 and 32 are skipped.
            // Example: data[address] == 0xC4 sets masks 4, 64 and 128 and adds keys 8, 10 and 11.
            if ((data[address] & 1) > 0) items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[address] & 2) > 0) items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[address] & 4) > 0) items.Add(8, Res2Str("comp1_alarm"));
            if ((data[address] & 8) > 0) items.Add(9, Res2Str("comp2_alarm"));
            if ((data[address] & 64) > 0) items.Add(10, Res2Str("heater_alarm"));
            if ((data[address] & 128) > 0) items.Add(11, Res2Str("humidifier_alarm"));

            // The position of register 246 is looked up on its own, not taken as 245's position
            // plus 2. All 16 of its bits are mapped: keys 12 to 19 from the second byte and keys
            // 20 to 27 from the first.
            address = Util.CalAddress.mGetConverterAddressPos(246);

            if ((data[address + 1] & 1) > 0) items.Add(12, Res2Str("wl"));
            // Keys 13, 21, 26 and 27 use inline Korean text instead of Res2Str, so they are not
            // translated with the other entries.
            if ((data[address + 1] & 2) > 0) items.Add(13, "수위봉결선 점검");
            if ((data[address + 1] & 4) > 0) items.Add(14, Res2Str("low_water_level"));
            if ((data[address + 1] & 8) > 0) items.Add(15, Res2Str("alarm_low_temper"));

            if ((data[address + 1] & 16) > 0) items.Add(16, Res2Str("alarm_high_temper"));
            if ((data[address + 1] & 32) > 0) items.Add(17, Res2Str("low_humi_alarm"));
            if ((data[address + 1] & 64) > 0) items.Add(18, Res2Str("high_humi_alarm"));
            if ((data[address + 1] & 128) > 0) items.Add(19, Res2Str("water_supply_alarm"));

            if ((data[address] & 1) > 0) items.Add(20, Res2Str("dp_alarm"));
            if ((data[address] & 2) > 0) items.Add(21, "콤프5 점검");
            if ((data[address] & 4) > 0) items.Add(22, Res2Str("oa_temper_sensor_alarm"));
            if ((data[address] & 8) > 0) items.Add(23, Res2Str("oa_humi_sensor_alarm"));

            if ((data[address] & 16) > 0) items.Add(24, Res2Str("ea_temper_sensor_alarm"));
            if ((data[address] & 32) > 0) items.Add(25, Res2Str("ea_humi_sensor_alarm"));
            if ((data[address] & 64) > 0) items.Add(26, "믹스온도센서점검");
            if ((data[address] & 128) > 0) items.Add(27, "믹스습도센서점검");

            // items.Count() is the LINQ extension over the dictionary. It equals the number of
            // set, mapped bits, and it is 0 when none are set.
            return items.Count();
        }

        /// <summary>
        /// Reports whether the controller is running from bit 0 (mask 1) of the second byte of
        /// register 244. Other bits of that byte and the whole first byte are ignored. RunControl
        /// writes to this same register 244.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Despite its name, bit holds the byte position of register 244 in data, not a bit
            // number.
            int bit = Util.CalAddress.mGetConverterAddressPos(244);

            // 운전명령
            if ((data[bit + 1] & 1) > 0) return true;
            else return false;
        }

        /// <summary>
        /// Returns true when any bit is set in the four bytes that start at register 245's
        /// position. Unlike CheckWarningData it does not select bits, so a bit that adds no item
        /// there, such as mask 4 of data[address + 1], still makes this true.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Reads data[address] to data[address + 3], so data must extend at least three bytes
            // past this position.
            int address = Util.CalAddress.mGetConverterAddressPos(245);
            // 경고 레지스터 비트 검사
            if (data[address] > 0 || data[address + 1] > 0 || data[address + 2] > 0 || data[address + 3] > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the current readings in controller.recent_data to the running max, min, sum and
        /// count of each loggingDataForStatus slot; each call adds one sample. SummaryTrendData
        /// later turns the slots into averages and clears them. Each raw value is scaled by 0.1. In
        /// this file's pairings recent_data index n goes with trend address 200 + n, so
        /// recent_data[13] is summarized under 213.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Reused for each reading in turn, and it always holds the value already scaled by
            // 0.1.
            double dValue;

            // 모드 검사
            if (controller.recent_data[173] == 0) // 감도
            {
                // With recent_data[173] == 0, slots 0 and 1 take recent_data[13] and [14];
                // otherwise they take [20] and [21]. Example: a raw 235 becomes 23.5.
                dValue = (double)controller.recent_data[13] * 0.1;
                // The first sample after a clear or a reset seeds max, min and sum, so values from
                // an earlier period do not mix into the new one.
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = dValue;
                    controller.loggingDataForStatus[0].min = dValue;
                    controller.loggingDataForStatus[0].sum = dValue;
                }
                else
                {
                    // Later samples widen the range. Example: after 23.5, then 22.8, then 24.1,
                    // max is 24.1, min is 22.8 and sum is 70.4.
                    if (dValue > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = dValue;
                    if (dValue < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = dValue;

                    controller.loggingDataForStatus[0].sum += dValue;
                }
                // count goes up after the update, so it always equals the number of samples in
                // sum; SummaryTrendData divides sum by it.
                controller.loggingDataForStatus[0].count++;

                // Slot 1 takes the same seed-or-update steps as slot 0, using recent_data[14].
                dValue = (double)controller.recent_data[14] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = dValue;
                    controller.loggingDataForStatus[1].min = dValue;
                    controller.loggingDataForStatus[1].sum = dValue;
                }
                else
                {
                    if (dValue > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = dValue;
                    if (dValue < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = dValue;

                    controller.loggingDataForStatus[1].sum += dValue;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else // 순차
            {
                // The mode is tested on every call. If recent_data[173] changes within one period,
                // slots 0 and 1 hold a mix of samples from [13]/[14] and from [20]/[21].
                dValue = (double)controller.recent_data[20] * 0.1;
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = dValue;
                    controller.loggingDataForStatus[0].min = dValue;
                    controller.loggingDataForStatus[0].sum = dValue;
                }
                else
                {
                    if (dValue > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = dValue;
                    if (dValue < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = dValue;

                    controller.loggingDataForStatus[0].sum += dValue;
                }
                controller.loggingDataForStatus[0].count++;

                dValue = (double)controller.recent_data[21] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = dValue;
                    controller.loggingDataForStatus[1].min = dValue;
                    controller.loggingDataForStatus[1].sum = dValue;
                }
                else
                {
                    if (dValue > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = dValue;
                    if (dValue < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = dValue;

                    controller.loggingDataForStatus[1].sum += dValue;
                }
                controller.loggingDataForStatus[1].count++;
            }

            // Slots 4 to 11 are gated: each is filled only while its enable value,
            // recent_data[151] to [155], is above zero. Slot 4 takes recent_data[22] under [151].
            if (controller.recent_data[151] > 0)
            {
                dValue = (double)controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = dValue;
                    controller.loggingDataForStatus[4].min = dValue;
                    controller.loggingDataForStatus[4].sum = dValue;
                }
                else
                {
                    if (dValue > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = dValue;
                    if (dValue < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = dValue;

                    controller.loggingDataForStatus[4].sum += dValue;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                // A disabled reading sets count to 0 without touching max, min or sum. The next
                // enabled sample then reseeds all three, so an interrupted period keeps only the
                // samples taken after the last re-enable.
                controller.loggingDataForStatus[4].count = 0;
            }

            // Slot 5 takes recent_data[23] under the gate [152].
            if (controller.recent_data[152] > 0)
            {
                dValue = (double)controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = dValue;
                    controller.loggingDataForStatus[5].min = dValue;
                    controller.loggingDataForStatus[5].sum = dValue;
                }
                else
                {
                    if (dValue > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = dValue;
                    if (dValue < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = dValue;

                    controller.loggingDataForStatus[5].sum += dValue;
                }
                controller.loggingDataForStatus[5].count++;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }

            // recent_data[153] gates both slot 6 and slot 7 (readings [30] and [31]), so the two
            // are always on or off together.
            if (controller.recent_data[153] > 0)
            {
                dValue = (double)controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = dValue;
                    controller.loggingDataForStatus[6].min = dValue;
                    controller.loggingDataForStatus[6].sum = dValue;
                }
                else
                {
                    if (dValue > controller.loggingDataForStatus[6].max) controller.loggingDataForStatus[6].max = dValue;
                    if (dValue < controller.loggingDataForStatus[6].min) controller.loggingDataForStatus[6].min = dValue;

                    controller.loggingDataForStatus[6].sum += dValue;
                }
                controller.loggingDataForStatus[6].count++;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }

            // Second slot under the same gate as the block above. The gate is tested again and
            // gives the same result within one call.
            if (controller.recent_data[153] > 0)
            {
                dValue = (double)controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = dValue;
                    controller.loggingDataForStatus[7].min = dValue;
                    controller.loggingDataForStatus[7].sum = dValue;
                }
                else
                {
                    if (dValue > controller.loggingDataForStatus[7].max) controller.loggingDataForStatus[7].max = dValue;
                    if (dValue < controller.loggingDataForStatus[7].min) controller.loggingDataForStatus[7].min = dValue;

                    controller.loggingDataForStatus[7].sum += dValue;
                }
                controller.loggingDataForStatus[7].count++;
            }
            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }

            // recent_data[154] gates slots 8 and 9, which take [32] and [33].
            if (controller.recent_data[154] > 0)
            {
                dValue = (double)controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = dValue;
                    controller.loggingDataForStatus[8].min = dValue;
                    controller.loggingDataForStatus[8].sum = dValue;
                }
                else
                {
                    if (dValue > controller.loggingDataForStatus[8].max) controller.loggingDataForStatus[8].max = dValue;
                    if (dValue < controller.loggingDataForStatus[8].min) controller.loggingDataForStatus[8].min = dValue;

                    controller.loggingDataForStatus[8].sum += dValue;
                }
                controller.loggingDataForStatus[8].count++;
            }
            else
            {
                controller.loggingDataForStatus[8].count = 0;
            }

            // Paired with slot 8 under the same recent_data[154] gate.
            if (controller.recent_data[154] > 0)
            {
                dValue = (double)controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = dValue;
                    controller.loggingDataForStatus[9].min = dValue;
                    controller.loggingDataForStatus[9].sum = dValue;
                }
                else
                {
                    if (dValue > controller.loggingDataForStatus[9].max) controller.loggingDataForStatus[9].max = dValue;
                    if (dValue < controller.loggingDataForStatus[9].min) controller.loggingDataForStatus[9].min = dValue;

                    controller.loggingDataForStatus[9].sum += dValue;
                }
                controller.loggingDataForStatus[9].count++;
            }
            else
            {
                controller.loggingDataForStatus[9].count = 0;
            }

            // recent_data[155] gates slots 10 and 11, which take [34] and [35].
            if (controller.recent_data[155] > 0)
            {
                dValue = (double)controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[10].count == 0)
                {
                    controller.loggingDataForStatus[10].max = dValue;
                    controller.loggingDataForStatus[10].min = dValue;
                    controller.loggingDataForStatus[10].sum = dValue;
                }
                else
                {
                    if (dValue > controller.loggingDataForStatus[10].max) controller.loggingDataForStatus[10].max = dValue;
                    if (dValue < controller.loggingDataForStatus[10].min) controller.loggingDataForStatus[10].min = dValue;

                    controller.loggingDataForStatus[10].sum += dValue;
                }
                controller.loggingDataForStatus[10].count++;
            }
            else
            {
                controller.loggingDataForStatus[10].count = 0;
            }

            // Paired with slot 10 under the same recent_data[155] gate.
            if (controller.recent_data[155] > 0)
            {
                dValue = (double)controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[11].count == 0)
                {
                    controller.loggingDataForStatus[11].max = dValue;
                    controller.loggingDataForStatus[11].min = dValue;
                    controller.loggingDataForStatus[11].sum = dValue;
                }
                else
                {
                    if (dValue > controller.loggingDataForStatus[11].max) controller.loggingDataForStatus[11].max = dValue;
                    if (dValue < controller.loggingDataForStatus[11].min) controller.loggingDataForStatus[11].min = dValue;

                    controller.loggingDataForStatus[11].sum += dValue;
                }
                controller.loggingDataForStatus[11].count++;
            }
            else
            {
                controller.loggingDataForStatus[11].count = 0;
            }
        }

        /// <summary>
        /// Builds one trend log from the buffered samples and then empties the buffer, so each call
        /// covers the period since the previous call. Slots with count 0 add no item. Slots 2 and
        /// 3 are not filled by TrendDataLogging and are not read here.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Scratch values reused across slots. Each slot's block overwrites all three before
            // passing them on, so nothing carries over from one slot to the next.
            double max = 0.0F;
            double min = 0.0F;
            double avg = 0.0F;
            // Created even when no slot has samples; in that case it is returned with no items
            // added.
            TrendLogItems log = new TrendLogItems(controller);

            // Worked example for slot 0: samples 21.5, 22.1 and 22.0 give max 22.1, min 21.5, sum
            // 65.6 and count 3, and the average 21.8666… rounds to 21.9.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                // Rounding to one decimal, with Math.Round's default midpoint rule, trims
                // floating-point residue left by the 0.1 scaling in TrendDataLogging.
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Reached only when count > 0, so this division never divides by zero.
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Slots 0 and 1 report under 213 and 214 and pass an extra value, recent_data[59]
                // or [60] times 0.1, together with true. The other slots pass 0 and false.
                // ExcelExportTemplate likewise gives 213 and 214 both a 'setting' and a 'measure'
                // entry, and the report writers print a guide value beside those two averages.
                log.AddTrendItem((ushort)213, max, avg, min, (double)controller.recent_data[59] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                log.AddTrendItem((ushort)214, max, avg, min, (double)controller.recent_data[60] * 0.1, true);
            }

            // Slots 4 to 11 report, in order, under 222, 223 and 230 to 235. These are the same
            // addresses used by ExcelExportTemplate, GetTrendDataItemAddress and both report
            // writers.
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[4].sum / (double)controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);
                // The gated slots pass 0 and false as the last two arguments, which fits their
                // single 'measure' column in the reports.
                log.AddTrendItem((ushort)222, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[5].sum / (double)controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);
                log.AddTrendItem((ushort)223, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[6].sum / (double)controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);
                log.AddTrendItem((ushort)230, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[7].sum / (double)controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);
                log.AddTrendItem((ushort)231, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[8].count > 0)
            {
                max = controller.loggingDataForStatus[8].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[8].sum / (double)controller.loggingDataForStatus[8].count;
                avg = Math.Round(avg, 1);
                log.AddTrendItem((ushort)232, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[9].count > 0)
            {
                max = controller.loggingDataForStatus[9].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[9].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[9].sum / (double)controller.loggingDataForStatus[9].count;
                avg = Math.Round(avg, 1);
                log.AddTrendItem((ushort)233, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[10].count > 0)
            {
                max = controller.loggingDataForStatus[10].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[10].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[10].sum / (double)controller.loggingDataForStatus[10].count;
                avg = Math.Round(avg, 1);
                log.AddTrendItem((ushort)234, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[11].count > 0)
            {
                max = controller.loggingDataForStatus[11].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[11].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[11].sum / (double)controller.loggingDataForStatus[11].count;
                avg = Math.Round(avg, 1);
                log.AddTrendItem((ushort)235, max, avg, min, 0, false);
            }

            // The buffer is cleared only after every slot has been read; clearing it earlier would
            // make the summary read empty slots.
            controller.ClearLoggingBuffer();
            // Marks the start of the next period at local DateTime.Now, so the next summary covers
            // samples taken from this point on.
            controller.first_data_logging_time = DateTime.Now;

            return log;
        }
        #endregion

        #region Excel
        /// <summary>
        /// Writes one controller's block of 12 columns starting at column datum: the header layout
        /// first, then the values. On success datum moves on by 12, so the caller's next controller
        /// starts right after this block. On any exception it returns false and leaves datum
        /// unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller,
            Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                // Calls the private three-argument overload. That overload gets datum by value, so
                // its own shifts of datum do not reach the caller.
                ExcelPrintData(worksheet, datum, log);
                datum += 12;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the ten trend series for charting, in the same order as GetTrendDataItems and
        /// GetTrendDataItemAddress. Temperature and humidity each hold a 'setting' entry (flag
        /// true) and a 'measure' entry (flag false) on the same address. The other eight are
        /// single-address groups with horizontalWidth 10.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;
            // Size 10 matches the entries filled below, and adding a series needs both the size
            // and a new entry.
            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[10];
            items[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                new ExcelDraw.ExcelTrenditem[] { new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)213, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)213, false) });
            items[1] = new ExcelDraw.ExcelTrenditems(Res2Str("humi"),
                new ExcelDraw.ExcelTrenditem[] { new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)214, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)214, false) });
            // The AI3 and AI4 labels are inline Korean text, while the others use Res2Str, so
            // these two do not follow the resource language.
            items[2] = new ExcelDraw.ExcelTrenditems("AI3 입력", (ushort)222) { horizontalWidth = 10 };
            items[3] = new ExcelDraw.ExcelTrenditems("AI4 입력", (ushort)223) { horizontalWidth = 10 };
            items[4] = new ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), (ushort)230) { horizontalWidth = 10 };
            items[5] = new ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), (ushort)231) { horizontalWidth = 10 };
            items[6] = new ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), (ushort)232) { horizontalWidth = 10 };
            items[7] = new ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), (ushort)233) { horizontalWidth = 10 };
            items[8] = new ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), (ushort)234) { horizontalWidth = 10 };
            items[9] = new ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), (ushort)235) { horizontalWidth = 10 };

            // The group is named after the controller's Name.
            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(name, items);

            return group;
        }

        /// <summary>
        /// Draws the fixed header and borders for the block of columns datum to datum + 11. Row 4
        /// holds the controller name and row 5 the item labels. Row 6 holds the setting/measure
        /// labels or the lower half of merged labels. Rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT
        /// hold the data that ExcelPrintData writes.
        /// </summary>
        private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null worksheet makes the layout step do nothing; the public caller still goes on
            // to the data step.
            if (ws == null) return;
            int col = 0;
            string address = string.Empty;

            // Controller name
            col = datum + 11;
            // GetAddress(fromRow, fromCol, toRow, toCol) builds an A1 range. Row 4 from datum to
            // datum + 11 is merged into one title cell.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, string.Empty, true, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            // SA
            col = datum;
            // col becomes datum + 1, so the temperature label spans datum and datum + 1 on row 5.
            ++col;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));
            ++col;
            // Arguments are evaluated left to right. The first col is datum + 2, then ++col makes
            // the end column datum + 3, and col stays at datum + 3 for the next step.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 5, ++col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));

            ++col;
            // From here each label takes one column, merged down across rows 5 and 6, because
            // these items have only a measured value. They fall on datum + 4 (AI3) through datum +
            // 11 (mix humidity).
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor9, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "AI3 입력");
            ++col;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor10, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "AI4 입력");
            // OA
            ++col;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
            ++col;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oa_humi"));
            // EA
            ++col;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ea_temper"));
            ++col;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ea_humi"));
            // Mix
            ++col;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mix_temp"));
            ++col;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mix_humi"));


            // 구분
            col = datum;
            // Row 6 sub-labels under temperature and humidity: 'setting' at datum and datum + 2,
            // 'measure' at datum + 1 and datum + 3.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, col);
            SetExcelText(ws, address, 9F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Only these first four columns get an explicit width of 6.63. The single-value
            // columns keep the sheet's width.
            ws.Column(col).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, address, 9F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, address, 9F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, address, 9F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;

            col = datum + 11;
            // Thin outline around the whole block, from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, col),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            col = datum + 11;
            // Thin lines above and below row 5 across the block separate the title row, the item
            // row and the sub-label row.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            col = datum;
            col += 11;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            col = datum + 1;
            // A dotted left edge on datum + 1, from row 6 down, separates temperature's setting
            // and measure columns.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            col = datum + 2;
            // This range is two columns wide, datum + 2 and datum + 3, from row 5 down. Both left
            // and right thin borders are set on it, and col is left at datum + 3.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, ++col);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            // Stepping by 2 from datum + 3 visits datum + 5, datum + 7, datum + 9 and datum + 11,
            // which get thin vertical lines. The last gets only a left border, because the outline
            // already draws its right edge.
            col += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            col += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            col += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            col += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            col = datum + 11;

            // Dotted bottom borders go on rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The last
            // data row is skipped because the outline gives it a thin bottom edge.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, col);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the saved values into the data rows laid out by ExcelBaseLayout; record i goes to
        /// row i + 7. Temperature and humidity each write guide under 'setting' and avg under
        /// 'measure', and the other eight series write avg only. A record whose bSet is false
        /// leaves its cell blank, and a missing address leaves its whole column blank.
        /// </summary>
        private void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            // A null dictionary writes nothing and returns without error, so the caller's datum
            // still moves on by 12.
            if (logValues == null) return;

            int col = 0;
            string address = string.Empty;

            // SA온도 항목
            col = datum;
            ++col;
            if (logValues.ContainsKey((ushort)213))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)213, out value))
                {
                    if (value != null)
                    {
                        // Each array is read at indices 0 to DAILY_REPORT_TOTAL_RECORD_COUNT - 1,
                        // so it must be at least that long. A shorter array throws, and the public
                        // ExcelPrintData turns that into false.
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (value[i].bSet)
                            {
                                // Record 0 goes to row 7, just below the row-6 sub-labels.
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].guide);
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
            // datum is a local copy here. Moving it by 2 lets the humidity block reuse the pattern
            // of guide at datum and avg at col, now at datum + 2 and datum + 3.
            datum += 2;

            // SA습도 항목
            col = datum + 1;
            if (logValues.ContainsKey((ushort)214))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)214, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (value[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].guide);
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            // AI3
            ++col;
            // From here col moves one column per series, datum + 4 to datum + 11, matching the
            // header labels.
            if (logValues.ContainsKey((ushort)222))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)222, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (value[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
            // AI4
            ++col;
            if (logValues.ContainsKey((ushort)223))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)223, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (value[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
            // OA
            ++col;
            if (logValues.ContainsKey((ushort)230))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)230, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (value[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
            ++col;
            if (logValues.ContainsKey((ushort)231))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)231, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (value[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
            // EA
            ++col;
            if (logValues.ContainsKey((ushort)232))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)232, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (value[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
            ++col;
            if (logValues.ContainsKey((ushort)233))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)233, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (value[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
            // Mix
            ++col;
            if (logValues.ContainsKey((ushort)234))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)234, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (value[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
            ++col;
            if (logValues.ContainsKey((ushort)235))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)235, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (value[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8F, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Fills items with the ten trend labels, whose positions are the indexes
        /// GetTrendDataItemAddress accepts. It returns 10, or -1 for a null list. Example: items[4]
        /// is the 'oa_temper' text, and index 4 maps to address 230.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items != null)
            {
                items.Clear();
            }
            else
            {
                return -1;
            }

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            // Inline Korean labels for AI3 and AI4, the same texts used by ExcelExportTemplate and
            // ExcelBaseLayout.
            items.Add("AI3 입력");
            items.Add("AI4 입력");
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));

            // Always 10 once the list is non-null, because the list is cleared before the fixed
            // labels are added.
            return items.Count();
        }

        /// <summary>
        /// Maps a trend index from 0 to 9 to its register address, in the same order as
        /// GetTrendDataItems.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0 to 9, so callers can detect an invalid
            // index.
            ushort address = 0xFFFF;
            switch (index)
            {
                case 0:
                    address = 213;
                    break;
                case 1:
                    address = 214;
                    break;
                case 2:
                    address = 222;
                    break;
                case 3:
                    address = 223;
                    break;
                case 4:
                    address = 230;
                    break;
                case 5:
                    address = 231;
                    break;
                case 6:
                    address = 232;
                    break;
                case 7:
                    address = 233;
                    break;
                case 8:
                    address = 234;
                    break;
                case 9:
                    address = 235;
                    break;
            }

            return address;
        }

        /// <summary>
        /// Number of request frames per polling cycle. GetPollingData accepts indexes 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }
        /// <summary>
        /// Builds an 8-byte Modbus read request (function 3) for controller id. Index 0 asks for
        /// 100 registers from 200 and index 1 for 86 registers from 300. Any other index returns
        /// null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort crc16;
            byte[] _bytes = null;
            byte[] data = null;
            if (index == 0)
            {
                // Frame layout: id, function 3, start address (2 bytes), register count (2 bytes)
                // and CRC (2 bytes).
                data = new byte[8];
                data[0] = id;
                data[1] = 3;
                // crc16 serves as a scratch ushort for the start address and the count before it
                // holds the real CRC.
                crc16 = 200;
                _bytes = BitConverter.GetBytes(crc16);
                // On a little-endian host BitConverter puts the low byte at index 0, so writing
                // [1] then [0] sends the high byte first. Example: 200 goes out as 0x00, 0xC8.
                data[2] = _bytes[1];
                data[3] = _bytes[0];
                // 100 registers are 200 data bytes, so the reply is 3 + 200 + 2 = 205 bytes, the
                // length CheckRecvData tests for.
                crc16 = 100;
                _bytes = BitConverter.GetBytes(crc16);
                data[4] = _bytes[1];
                data[5] = _bytes[0];
                // Computed over the six bytes before it, so id, start and count must be in place
                // first.
                crc16 = Util.CRC.GetCRC16(data, 6);
                _bytes = BitConverter.GetBytes(crc16);
                // The CRC is stored with the same [1]-then-[0] byte order as the fields above.
                data[6] = _bytes[1];
                data[7] = _bytes[0];
                return data;
            }
            else if (index == 1)
            {
                data = new byte[8];
                data[0] = id;
                data[1] = 3;
                // The second request starts at 300. Its 86 registers cover 300 to 385, and 385 is
                // the highest address GetControllingString handles.
                crc16 = 300;
                _bytes = BitConverter.GetBytes(crc16);
                data[2] = _bytes[1];
                data[3] = _bytes[0];
                // 86 registers are 172 data bytes, so this reply is 3 + 172 + 2 = 177 bytes.
                crc16 = 86;
                _bytes = BitConverter.GetBytes(crc16);
                data[4] = _bytes[1];
                data[5] = _bytes[0];
                crc16 = Util.CRC.GetCRC16(data, 6);
                _bytes = BitConverter.GetBytes(crc16);
                data[6] = _bytes[1];
                data[7] = _bytes[0];
                return data;
            }
            else
                return null;
        }

        /// <summary>
        /// Joins the two polling replies in the controller's buffer and returns true only when the
        /// second reply has been accepted. A reply of the wrong length clears the buffer and
        /// returns false. The next correct first reply then starts a new buffer.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // DataBufferingCount == 0 is the state in which the first reply, registers 200 to 299,
            // is expected. The else branch expects the second reply.
            if (controller.DataBufferingCount == 0)
            {
                // 205 = 3 header bytes + 200 data bytes + 2 CRC bytes. The reply is buffered from
                // offset 0 with length - 2 = 203, which drops the CRC but keeps the header at the
                // front of the buffer.
                if (length == (200 + 3 + 2))
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // 177 = 3 + 172 + 2. Buffering starts at offset 3, so this reply's header is not
                // copied into the middle of the buffer.
                if (length == (172 + 3 + 2))
                {
                    // Returning true tells the caller that both replies are now in the buffer.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    // A second reply of the wrong length discards the first reply as well.
                    controller.ClearDataBuffer();
                }
            }

            // Also reached after a valid first reply; false there means the second reply is still
            // needed, not that an error occurred.
            return false;
        }

        /// <summary>
        /// Twelve report columns plus 100 units of margin, matching the twelve columns PrintLogData
        /// draws.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 12) + 100;
        }
        /// <summary>
        /// Draws one page of the daily report: a title, two header rows, then record rows for the
        /// ten series, in the same column order as the Excel sheet. PageNo comes from the caller
        /// counted from 1, and page DAILY_REPORT_PAGE_COUNT uses the final-page record count.
        /// Record i on the page reads array index i + (PageNo - 1) *
        /// DAILY_REPORT_RECORD_COUNT_PER_PAGE.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // The layout starts 70 units down. The title row is 30 high and each later row is
            // DAILY_REPORT_COLUMN_HEIGHT high.
            int top = 70;
            int width = GetPrintPageWidth();
            int record = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // Compared before the decrement below, so this test uses the caller's page number.
            if (PageNo == BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT)
                record = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Converts the page number to a zero-based index. 0 is left as 0, so page 0 and page 1
            // print the same records.
            if (PageNo != 0)
                PageNo--;

            // The controller name spans the full page width as the title row.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;
            // Temperature and humidity span two columns each (0–1 and 2–3). The remaining eight
            // items take one column each, from 4 to 11.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 2, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 2), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 2, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 4), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 5), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 6), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 7), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 8), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 9), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 10), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 11), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
            // Second header row: setting/measure pairs over columns 0 to 3 and 'measure' over each
            // single-value column.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 2), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 3), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 4), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 5), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 6), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 7), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 8), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 9), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 10), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 11), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
            top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;

            // Each series draws downward from this row, then top is reset to it. That way the ten
            // columns fill the same rows side by side.
            int old_top = top;
            // SA온도 항목
            if (logValues.ContainsKey((ushort)213))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)213, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < record; ++i)
                        {
                            // Example: on page 2, PageNo is 1 here, so the first row shows array
                            // index DAILY_REPORT_RECORD_COUNT_PER_PAGE. Each array must be long
                            // enough to reach that offset plus record.
                            if (value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
                                DrawTextWithRect(value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                // An unset record draws empty boxes so the grid stays complete.
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                                    BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                                    BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                            }
                            top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                // Draws an empty grid when logValues has no entry for the series. If the key
                // exists but its array is null, this column gets neither values nor boxes.
                for (int i = 0; i < record; ++i)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                        BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                        BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                    top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                }
            }

            // SA습도 항목
            top = old_top;
            // Humidity uses columns 2 and 3 with the same guide/avg pair as temperature.
            if (logValues.ContainsKey((ushort)214))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)214, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < record; ++i)
                        {
                            if (value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 2), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
                                DrawTextWithRect(value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 3), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 2), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                                    BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 3), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                                    BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                            }
                            top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < record; ++i)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 2), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                        BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 3), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                        BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                    top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                }
            }

            // AI3
            top = old_top;
            // From AI3 on, each series draws only avg, in its single column 4 to 11.
            if (logValues.ContainsKey((ushort)222))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)222, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < record; ++i)
                        {
                            if (value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 4), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 4), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                                    BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                            }
                            top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < record; ++i)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 4), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                        BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                    top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                }
            }

            // AI4
            top = old_top;
            if (logValues.ContainsKey((ushort)223))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)223, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < record; ++i)
                        {
                            if (value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 5), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 5), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                                    BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                            }
                            top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < record; ++i)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 5), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                        BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                    top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                }
            }

            // OA
            top = old_top;
            if (logValues.ContainsKey((ushort)230))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)230, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < record; ++i)
                        {
                            if (value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 6), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 6), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                                    BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                            }
                            top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < record; ++i)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 6), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                        BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                    top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                }
            }

            top = old_top;
            if (logValues.ContainsKey((ushort)231))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)231, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < record; ++i)
                        {
                            if (value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 7), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 7), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                                    BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                            }
                            top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < record; ++i)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 7), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                        BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                    top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                }
            }

            // EA
            top = old_top;
            if (logValues.ContainsKey((ushort)232))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)232, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < record; ++i)
                        {
                            if (value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 8), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 8), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                                    BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                            }
                            top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < record; ++i)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 8), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                        BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                    top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                }
            }
            top = old_top;
            if (logValues.ContainsKey((ushort)233))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)233, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < record; ++i)
                        {
                            if (value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 9), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 9), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                                    BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                            }
                            top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < record; ++i)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 9), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                        BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                    top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                }
            }

            // Mix
            top = old_top;
            if (logValues.ContainsKey((ushort)234))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)234, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < record; ++i)
                        {
                            if (value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 10), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 10), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                                    BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                            }
                            top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < record; ++i)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 10), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                        BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                    top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                }
            }
            top = old_top;
            if (logValues.ContainsKey((ushort)235))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue((ushort)235, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < record; ++i)
                        {
                            if (value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(value[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 11), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH, BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 11), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                                    BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                            }
                            top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < record; ++i)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + (BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH * 11), top, BaseProcessProtocolData.DAILY_REPORT_COLUMN_WIDTH,
                        BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT);
                    top += BaseProcessProtocolData.DAILY_REPORT_COLUMN_HEIGHT;
                }
            }
        }

        #region UI
        /// <summary>
        /// Creates a new detail view for this controller type and calls InitializeUI before
        /// returning it, so the caller gets a view ready to show.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_HVACDDC470PellaRixCleanV100(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The value strings are placeholders shown until UpdateUIForControllerItem overwrites
            // them from a reply. The labels follow the display order: temperature/humidity,
            // outside air, exhaust, then mix.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper_humi2"), "-0℃ / -0%", 
                Res2Str("oa_temper"), "-0℃", Res2Str("ea_temper"), "-0℃", Res2Str("mix_temp"), "-0℃", 4, false, false, false);
        }
        /// <summary>
        /// Called when a poll gets no reply. The item resets its own display through
        /// InitDataForNoReply.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Refreshes the list item from a received packet. Four values are scaled by 0.1 and shown
        /// with one decimal, and flags set which optional values show and the run, warning and
        /// connected state.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 iData;

            // The low byte of register 373 picks the source of the first value: 0 reads registers
            // 213/214, anything else 220/221. This matches case 373 in GetControllingString.
            byte type = Util.CalAddress.mGetConverterAddrToLowByte(packet, 373);
            if (type == 0)
            {
                iData = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                // Values are signed 16-bit, so raw 235 shows as '23.5℃' and raw -12 as '-1.2℃'.
                item.Value1Current = string.Format("{0:F1}℃", ((double)iData * 0.1));
                iData = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += string.Format(" / {0:F1}%", ((double)iData * 0.1));
            }
            else
            {
                iData = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", ((double)iData * 0.1));
                iData = Util.CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += string.Format(" / {0:F1}%", ((double)iData * 0.1));
            }

            // Value2 is read from register 230, the same address that trend slot 6 reports under.
            iData = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", ((double)iData * 0.1));
            // Each optional value is shown only when its enable register (353, 354 or 355) has a
            // non-zero low byte. The number is still formatted either way.
            type = Util.CalAddress.mGetConverterAddrToLowByte(packet, 353);
            if (type == 0) item.IsShowValue2 = false;
            else item.IsShowValue2 = true;

            iData = Util.CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", ((double)iData * 0.1));
            type = Util.CalAddress.mGetConverterAddrToLowByte(packet, 354);
            if (type == 0) item.IsShowValue3 = false;
            else item.IsShowValue3 = true;

            iData = Util.CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", ((double)iData * 0.1));
            type = Util.CalAddress.mGetConverterAddrToLowByte(packet, 355);
            if (type == 0) item.IsShowValue4 = false;
            else item.IsShowValue4 = true;

            // IsRunning and IsWarning are copied from the controller, not decoded from packet in
            // this method.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // This method runs only when a packet has arrived, so the item is marked connected.
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is passed to the shared instance of the processor class named
            // here, which gets the same panel, controller and packet.
            XProtocol.FPPProcess.FPP_HVDDC478V127001.Instance.UpdateFPP(panel, controller, packet);
        }
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes the run bit through XProtocolManager to register 244, the register
            // CheckControllerIsRunning reads. 'Run' and 'Stop' are passed as the texts for the two
            // states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// No clock write is sent for this controller type; the method returns at once.
        /// </summary>
        public void SetClock(Controller controller) { }
        #endregion
    }
}
