/*
 * Drives one kind of HVAC controller over Modbus-style serial frames. It builds two Read Holding
 * Registers requests, joins their replies, and then reads the buffered bytes for run state,
 * alarms, list tiles and floor-plan panels. It also turns setting writes into log text. Trend
 * statistics take two steps: TrendDataLogging folds each sample into the controller's
 * loggingDataForStatus slots, then SummaryTrendData turns the slots into per-address max/avg/min
 * entries and clears them. The Excel and printed reports show thirteen items, matching
 * GetTrendDataItems and GetTrendDataItemAddress, and one shared instance serves every controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using XControls;
using Common;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Util;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// 대산20호기, 김포25호기, HVAC 결로&CO2 환기제어반, DDC470 셋팅기기 V1.00
    /// </summary>
    class PT_HVACCO2VentCtrl_SylenixNorremex_DDC470_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The single shared instance. It is volatile so that a thread reading it outside the lock
        /// in Instance sees either null or a fully built object.
        /// </summary>
        private static volatile PT_HVACCO2VentCtrl_SylenixNorremex_DDC470_V100 _instance = null;
        /// <summary>
        /// Lock object used only to serialize first-time construction in Instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Returns the shared handler and builds it on first use. This class declares no instance
        /// fields of its own, so one object can serve every controller: per-device data always
        /// arrives through the Controller argument.
        /// </summary>
        public static PT_HVACCO2VentCtrl_SylenixNorremex_DDC470_V100 Instance()
        {
            // This first test lets every call after the first return without taking the lock.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // This second test, made under the lock, stops two threads that both passed
                    // the outer test from each building an object.
                    if (_instance == null)
                        _instance = new PT_HVACCO2VentCtrl_SylenixNorremex_DDC470_V100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log line for a setting written to register `address`. The text is itemName,
        /// the Res2Str text for "changed", a colon, then either the numeric value with a suffix or
        /// a label chosen from value. An address with no case here returns an empty string rather
        /// than throwing, so callers must treat "" as "nothing to log".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string log_string = string.Empty;

            // Cases are grouped by how the value is shown: sentinel-or-number, plain number, and
            // fixed code tables. Moving an address into another group changes only its wording,
            // never its stored value.
            switch (address)
            {
                // For these registers 0 means "not used". Value 0 prints the unused label and any
                // other value prints number plus unit. Example: itemName "Delay", value 30, unit
                // "s" gives "Delay", the changed text, " : 30s".
                case 0x100:
                case 0x101:
                case 0x102:
                case 0x103:
                case 0x104:
                case 0x105:
                case 0x10A:
                case 0x12E:
                case 0x12F:
                case 0x130:
                case 0x131:
                case 0x132:
                case 0x133:
                case 0x134:
                case 0x135:
                case 0x136:
                case 0x137:
                case 0x13A:
                case 0x13B:
                case 0x13C:
                case 0x181:
                case 0x18C:
                case 0x192:
                case 0x193:
                    // A zero here is a sentinel, not a measurement, so it is never printed as a
                    // number with a unit.
                    if (value == 0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x106:
                case 0x107:
                    // These two use -20.1 as the off value instead of 0, so a 0 here is a real
                    // setting and prints with its unit. The test is exact double equality: only a
                    // value equal to the literal -20.1 selects the unused label.
                    if (value == -20.1)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x108:
                case 0x109:
                    // Same pattern with -0.1 as the off value. Here 0.0 prints as "0" plus the
                    // unit, and any value merely close to -0.1 prints as a number.
                    if (value == -0.1)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Plain numeric settings with no sentinel. Every value, including 0 and negatives,
                // prints as number plus unit. Several of these are the setpoints SummaryTrendData
                // attaches to trend entries, for example 0x10B and 0x10C.
                case 0x10B:
                case 0x10C:
                case 0x10D:
                case 0x10E:
                case 0x10F:
                case 0x110:
                case 0x140:
                case 0x141:
                case 0x151:
                case 0x152:
                case 0x153:
                case 0x154:
                case 0x155:
                case 0x156:
                case 0x157:
                case 0x158:
                case 0x161:
                case 0x162:
                case 0x163:
                case 0x164:
                case 0x16C:
                case 0x16D:
                case 0x16E:
                case 0x16F:
                case 0x170:
                case 0x171:
                case 0x175:
                case 0x176:
                case 0x177:
                case 0x17B:
                case 0x17C:
                case 0x17D:
                case 0x17E:
                case 0x17F:
                case 0x180:
                case 0x182:
                case 0x185:
                case 0x186:
                case 0x187:
                case 0x188:
                case 0x18F:
                case 0x190:
                case 0x195:
                case 0x196:
                case 0x197:
                case 0x198:
                case 0x199:
                case 0x19A:
                case 0x19B:
                case 0x19C:
                case 0x19D:
                case 0x19E:
                case 0x19F:
                    // String.Format uses the current culture for value, so the decimal separator
                    // in the log follows the machine's locale.
                    log_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Mode selector: 0 is unused, 4 and 5 name the two proportional modes, and any
                // other value prints as a step count. Example: 2 prints "2" followed directly by
                // the step text, with no space.
                case 0x111:
                    if (value == 0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 4)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 5)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        log_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Any value other than 0 or 1, including negatives, falls to the heating-defrost
                // label.
                case 0x112:
                    if (value == 0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    break;
                // Same scheme as 0x111, but the proportional codes are 5 and 6, so a 4 here prints
                // as a step count.
                case 0x113:
                    if (value == 0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        log_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // The proportional codes are 3 and 4 here. Unlike 0x111 and 0x113, the fallback
                // prints only the step label without the number, so 1 and 2 give the same text.
                case 0x114:
                    if (value == 0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                // On/off flags: 0 prints unused and every non-zero value prints used.
                // TrendDataLogging gates its slots on recent_data[157] to [163]. Adding 0xC8 to
                // those indices gives 0x165 to 0x16B, the span listed here (for example 160 + 200
                // = 360 = 0x168).
                case 0x115:
                case 0x165:
                case 0x166:
                case 0x167:
                case 0x168:
                case 0x169:
                case 0x16A:
                case 0x16B:
                case 0x184:
                    if (value == 0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Output-function selector covering codes 0 to 13. Codes 5 and 8 both give the
                // oa_damper text, and 11 prints a literal CO₂REC label. Any value outside 0..13
                // matches no branch and leaves the string empty, even though the address is known.
                case 0x14D:
                case 0x14E:
                case 0x14F:
                case 0x150:
                    if (value == 0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper"));
                    else if (value == 6)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ea_damper"));
                    else if (value == 7)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_damper"));
                    else if (value == 8)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper"));
                    else if (value == 9)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_direct_prop"));
                    else if (value == 10)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_inverse_prop"));
                    else if (value == 11)
                        log_string = string.Format("{0} {1} : CO₂REC", itemName, Res2Str("changed"));
                    else if (value == 12)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_damper"));
                    else if (value == 13)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan_rate"));
                    break;
                // Two-way choice: 0 prints the wl label and any other value prints the dehumi
                // label.
                case 0x159:
                    if (value == 0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                // 0 selects the sequence-shift label and any non-zero value selects the
                // integral-shift label.
                case 0x15B:
                case 0x15C:
                case 0x15D:
                    if (value == 0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                    else
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // 0 prints the manual label; every other value prints interlock2.
                case 0x18A:
                    if (value == 0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    break;
                // Only 0, 1 and 2 are named. Any other value leaves the result empty.
                case 0x18B:
                    if (value == 0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan"));
                    else if (value == 1)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan_heater"));
                    break;
                // 0 prints a literal "AI" with no resource lookup; any other value prints the comm
                // label.
                case 0x18D:
                    if (value == 0)
                        log_string = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    else
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comm"));
                    break;
                // 0 and 1 pick cooling and heating mode. Every other value, including out-of-range
                // ones, prints the constant-temperature label.
                case 0x18E:
                    if (value == 0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    else if (value == 1)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    else
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp_mode"));
                    break;
                // 0 unused, 1 cycle, 2 compressor run time. A value of 3 or more prints the temper
                // label.
                case 0x191:
                    if (value == 0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 2)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    else
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                // 0 unused, 1 manual, and any other value auto.
                case 0x194:
                    if (value == 0)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else
                        log_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
            }
            // This is empty when the address had no case or when its value matched no branch in a
            // table without a fallback.
            return log_string;
        }

        /// <summary>
        /// 경고 혹은 이벤트 데이터 체크 
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data">컨트롤러로 부터 온 데이터</param>
        /// <param name="items">리턴 값. 해당 이벤트 항목</param>
        /// <returns>해당 이벤트 갯수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null result dictionary returns -1 before data is touched. Otherwise the dictionary
            // is emptied first, so the count returned covers only this packet. Every alarm bit has
            // its own fixed key from 0 to 26, so the Add calls cannot collide and callers can
            // match keys across calls.
            if (items == null)
                return -1;

            items.Clear();

            // Alarm word at register 0xFD, read as two bytes at the position
            // CalAddress.mGetConverterAddressPos returns. Bits of data[idx + 1] give keys 0 to 3
            // and bits of data[idx] give keys 4 to 11. Example: data[idx + 1] = 0x05 and data[idx]
            // = 0 add keys 0 and 2 and return 2.
            int idx = CalAddress.mGetConverterAddressPos(0xFD);

            if ((data[idx + 1] & 0x01) > 0)
                items.Add(0, Res2Str("sa_fan"));
            if ((data[idx + 1] & 0x02) > 0)
                items.Add(1, Res2Str("ra_fan"));
            if ((data[idx + 1] & 0x04) > 0)
                items.Add(2, Res2Str("co2_sensor"));
            // Bits 0x08 to 0x40 of this byte are not tested, so they add no entry.
            // CheckControllerIsWarning still reacts to them.
            if ((data[idx + 1] & 0x80) > 0)
                items.Add(3, Res2Str("defrost_temper_sensor_alarm"));

            // All eight bits of this byte are mapped, in order, to keys 4 through 11.
            if ((data[idx] & 0x01) > 0)
                items.Add(4, Res2Str("temper_sensor_alarm"));
            if ((data[idx] & 0x02) > 0)
                items.Add(5, Res2Str("humi_sensor_alarm"));
            if ((data[idx] & 0x04) > 0)
                items.Add(6, Res2Str("comp1_alarm"));
            if ((data[idx] & 0x08) > 0)
                items.Add(7, Res2Str("comp2_alarm"));
            if ((data[idx] & 0x10) > 0)
                items.Add(8, Res2Str("comp3_alarm"));
            if ((data[idx] & 0x20) > 0)
                items.Add(9, Res2Str("lamp2_alarm"));
            if ((data[idx] & 0x40) > 0)
                items.Add(10, Res2Str("heating_alarm"));
            if ((data[idx] & 0x80) > 0)
                items.Add(11, Res2Str("humidify_alarm"));

            // Second alarm word, register 0xFE. All eight bits of data[idx + 1] map to keys 12 to
            // 19. data[idx] maps bit 0 and bits 2 to 7 to keys 20 to 26, skipping 0x02.
            idx = CalAddress.mGetConverterAddressPos(0xFE);

            if ((data[idx + 1] & 0x01) > 0)
                items.Add(12, Res2Str("wl"));
            if ((data[idx + 1] & 0x02) > 0)
                items.Add(13, Res2Str("water_level_sensor_alarm"));
            if ((data[idx + 1] & 0x04) > 0)
                items.Add(14, Res2Str("low_water_level"));
            if ((data[idx + 1] & 0x08) > 0)
                items.Add(15, Res2Str("alarm_low_temper"));
            if ((data[idx + 1] & 0x10) > 0)
                items.Add(16, Res2Str("alarm_high_temper"));
            if ((data[idx + 1] & 0x20) > 0)
                items.Add(17, Res2Str("low_humi_alarm"));
            if ((data[idx + 1] & 0x40) > 0)
                items.Add(18, Res2Str("high_humi_alarm"));
            if ((data[idx + 1] & 0x80) > 0)
                items.Add(19, Res2Str("water_supply_alarm"));

            if ((data[idx + 00] & 0x01) > 0)
                items.Add(20, Res2Str("dp_alarm"));
            if ((data[idx + 00] & 0x04) > 0)
                items.Add(21, Res2Str("oa_temper_sensor_alarm"));
            if ((data[idx + 00] & 0x08) > 0)
                items.Add(22, Res2Str("oa_humi_sensor_alarm"));
            if ((data[idx + 00] & 0x10) > 0)
                items.Add(23, Res2Str("ea_temper_sensor_alarm"));
            if ((data[idx + 00] & 0x20) > 0)
                items.Add(24, Res2Str("ea_humi_sensor_alarm"));
            if ((data[idx + 00] & 0x40) > 0)
                items.Add(25, Res2Str("mix_temp_sensor_alarm"));
            if ((data[idx + 00] & 0x80) > 0)
                items.Add(26, Res2Str("mix_humi_sensor_alarm"));
            // Number of alarms found, 0 when no tested bit is set. The dictionary holds the same
            // entries for the caller.
            return items.Count();
        }

        /// <summary>
        /// HVAC 실내기가 동작중인지 확인
        /// </summary>
        /// <param name="controller">컨트롤러</param>
        /// <param name="data">실내기로 부터 받은 데이터</param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // The run state is bit 0 of data[idx + 1] at register 0xFC. RunControl toggles that
            // same bit with mask 1 on 0x00FC; every other bit of the word is ignored.
            int idx = CalAddress.mGetConverterAddressPos(0xFC);
            return (data[idx + 1] & 0x01) > 0 ? true : false;
        }

        /// <summary>
        /// HVAC 실내기가 경고상태인지 확인
        /// </summary>
        /// <param name="controller">컨트롤러</param>
        /// <param name="data">실내기로 부터 받은 데이터</param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any non-zero byte among the four starting at 0xFD's position counts as a warning.
            // CheckWarningData reads each register as two bytes (idx and idx + 1), so these four
            // bytes span 0xFD and 0xFE. Every bit counts here, including bits CheckWarningData
            // gives no key.
            int idx = CalAddress.mGetConverterAddressPos(0xFD);

            if (data[idx + 0] > 0 ||
                data[idx + 1] > 0 ||
                data[idx + 2] > 0 ||
                data[idx + 3] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// controller의 recent_data를 참조하여 trend data를 수집한다.
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // Slot index into controller.loggingDataForStatus. It advances by one per measurement,
            // giving thirteen slots. Their order must match the order SummaryTrendData reads them
            // and the addresses it files them under.
            int idx = 0;

            // Slot 0 reads recent_data[13], which pairs with address 0x00D5 (13 + 0xC8 = 0xD5).
            // The raw integer is in tenths, so 235 becomes 23.5.
            double data = controller.recent_data[13] * 0.1;

            // An empty slot is seeded from its first sample, so max and min start from a real
            // reading rather than from 0. After that each sample widens max or min and adds to
            // sum. Example: 23.5 then 24.7 leaves max 24.7, min 23.5, sum 48.2, count 2.
            if (controller.loggingDataForStatus[idx].count == 0)
            {
                controller.loggingDataForStatus[idx].max = data;
                controller.loggingDataForStatus[idx].min = data;
                controller.loggingDataForStatus[idx].sum = data;
            }
            else
            {
                if (data > controller.loggingDataForStatus[idx].max)
                    controller.loggingDataForStatus[idx].max = data;
                if (data < controller.loggingDataForStatus[idx].min)
                    controller.loggingDataForStatus[idx].min = data;

                controller.loggingDataForStatus[idx].sum += data;
            }
            // count rises in both branches, so it always equals the number of samples folded in
            // since the slot was last emptied.
            controller.loggingDataForStatus[idx].count++;

            // Slots 0 to 2 are recorded on every call, whatever the run flags say.
            idx++;

            // Slot 1 is index 14 (address 0x00D6), also scaled by 0.1.
            data = controller.recent_data[14] * 0.1;

            if (controller.loggingDataForStatus[idx].count == 0)
            {
                controller.loggingDataForStatus[idx].max = data;
                controller.loggingDataForStatus[idx].min = data;
                controller.loggingDataForStatus[idx].sum = data;
            }
            else
            {
                if (data > controller.loggingDataForStatus[idx].max)
                    controller.loggingDataForStatus[idx].max = data;
                if (data < controller.loggingDataForStatus[idx].min)
                    controller.loggingDataForStatus[idx].min = data;

                controller.loggingDataForStatus[idx].sum += data;
            }
            controller.loggingDataForStatus[idx].count++;

            idx++;

            // Slot 2 is index 46 (address 0x00F6) and is kept unscaled. This matches the
            // whole-number ppm display in UpdateUIForControllerItem.
            data = controller.recent_data[46];

            if (controller.loggingDataForStatus[idx].count == 0)
            {
                controller.loggingDataForStatus[idx].max = data;
                controller.loggingDataForStatus[idx].min = data;
                controller.loggingDataForStatus[idx].sum = data;
            }
            else
            {
                if (data > controller.loggingDataForStatus[idx].max)
                    controller.loggingDataForStatus[idx].max = data;
                if (data < controller.loggingDataForStatus[idx].min)
                    controller.loggingDataForStatus[idx].min = data;

                controller.loggingDataForStatus[idx].sum += data;
            }
            controller.loggingDataForStatus[idx].count++;

            // From slot 3 on, each slot is recorded only while a recent_data flag is non-zero.
            idx++;

            // 운전중일때만 기록한다.
            if (controller.recent_data[160] > 0)
            {
                // Slot 3 is index 23 (address 0x00DF), scaled by 0.1 and gated by
                // recent_data[160].
                data = controller.recent_data[23] * 0.1;

                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = data;
                    controller.loggingDataForStatus[idx].min = data;
                    controller.loggingDataForStatus[idx].sum = data;
                }
                else
                {
                    if (data > controller.loggingDataForStatus[idx].max)
                        controller.loggingDataForStatus[idx].max = data;
                    if (data < controller.loggingDataForStatus[idx].min)
                        controller.loggingDataForStatus[idx].min = data;

                    controller.loggingDataForStatus[idx].sum += data;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                // 비운전중이면 카운트를 0으로
                controller.loggingDataForStatus[idx].count = 0;
            }

            // When a gate flag is zero the slot's count is forced to 0 rather than left alone.
            // max, min and sum then restart from the next gated sample. If the flag is still off
            // when SummaryTrendData runs, that slot is skipped and the period's earlier samples
            // are lost.
            idx++;

            // 운전중일때만 기록한다.
            if (controller.recent_data[161] > 0)
            {
                // Slot 4 is index 29 (address 0x00E5), scaled by 0.1 and gated by
                // recent_data[161].
                data = controller.recent_data[29] * 0.1;

                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = data;
                    controller.loggingDataForStatus[idx].min = data;
                    controller.loggingDataForStatus[idx].sum = data;
                }
                else
                {
                    if (data > controller.loggingDataForStatus[idx].max)
                        controller.loggingDataForStatus[idx].max = data;
                    if (data < controller.loggingDataForStatus[idx].min)
                        controller.loggingDataForStatus[idx].min = data;

                    controller.loggingDataForStatus[idx].sum += data;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                // 비운전중이면 카운트를 0으로
                controller.loggingDataForStatus[idx].count = 0;
            }

            // Slot 5 (index 30, address 0x00E6) uses flag 161 like slot 4, so the two start and
            // stop together.
            idx++;

            // 운전중일때만 기록한다.
            if (controller.recent_data[161] > 0)
            {
                // The value is scaled by 0.1 like the other tenth-unit readings; only the CO₂ and
                // last three slots skip the scale.
                data = controller.recent_data[30] * 0.1;

                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = data;
                    controller.loggingDataForStatus[idx].min = data;
                    controller.loggingDataForStatus[idx].sum = data;
                }
                else
                {
                    if (data > controller.loggingDataForStatus[idx].max)
                        controller.loggingDataForStatus[idx].max = data;
                    if (data < controller.loggingDataForStatus[idx].min)
                        controller.loggingDataForStatus[idx].min = data;

                    controller.loggingDataForStatus[idx].sum += data;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                // 비운전중이면 카운트를 0으로
                controller.loggingDataForStatus[idx].count = 0;
            }

            // Slots 6 and 7 (indices 31 and 32, addresses 0x00E7 and 0x00E8) both use flag 162.
            idx++;

            // 운전중일때만 기록한다.
            if (controller.recent_data[162] > 0)
            {
                // Slot 6 value, tenths scaled to units.
                data = controller.recent_data[31] * 0.1;

                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = data;
                    controller.loggingDataForStatus[idx].min = data;
                    controller.loggingDataForStatus[idx].sum = data;
                }
                else
                {
                    if (data > controller.loggingDataForStatus[idx].max)
                        controller.loggingDataForStatus[idx].max = data;
                    if (data < controller.loggingDataForStatus[idx].min)
                        controller.loggingDataForStatus[idx].min = data;

                    controller.loggingDataForStatus[idx].sum += data;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                // 비운전중이면 카운트를 0으로
                controller.loggingDataForStatus[idx].count = 0;
            }

            idx++;

            // 운전중일때만 기록한다.
            if (controller.recent_data[162] > 0)
            {
                // Slot 7 value, tenths scaled to units, under the same flag 162 as slot 6.
                data = controller.recent_data[32] * 0.1;

                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = data;
                    controller.loggingDataForStatus[idx].min = data;
                    controller.loggingDataForStatus[idx].sum = data;
                }
                else
                {
                    if (data > controller.loggingDataForStatus[idx].max)
                        controller.loggingDataForStatus[idx].max = data;
                    if (data < controller.loggingDataForStatus[idx].min)
                        controller.loggingDataForStatus[idx].min = data;

                    controller.loggingDataForStatus[idx].sum += data;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                // 비운전중이면 카운트를 0으로
                controller.loggingDataForStatus[idx].count = 0;
            }

            // Slots 8 and 9 (indices 33 and 34, addresses 0x00E9 and 0x00EA) both use flag 163.
            idx++;

            // 운전중일때만 기록한다.
            if (controller.recent_data[163] > 0)
            {
                // Slot 8 value, tenths scaled to units.
                data = controller.recent_data[33] * 0.1;

                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = data;
                    controller.loggingDataForStatus[idx].min = data;
                    controller.loggingDataForStatus[idx].sum = data;
                }
                else
                {
                    if (data > controller.loggingDataForStatus[idx].max)
                        controller.loggingDataForStatus[idx].max = data;
                    if (data < controller.loggingDataForStatus[idx].min)
                        controller.loggingDataForStatus[idx].min = data;

                    controller.loggingDataForStatus[idx].sum += data;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                // 비운전중이면 카운트를 0으로
                controller.loggingDataForStatus[idx].count = 0;
            }

            idx++;

            // 운전중일때만 기록한다.
            if (controller.recent_data[163] > 0)
            {
                // Slot 9 value, scaled the same way, still under flag 163.
                data = controller.recent_data[34] * 0.1;

                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = data;
                    controller.loggingDataForStatus[idx].min = data;
                    controller.loggingDataForStatus[idx].sum = data;
                }
                else
                {
                    if (data > controller.loggingDataForStatus[idx].max)
                        controller.loggingDataForStatus[idx].max = data;
                    if (data < controller.loggingDataForStatus[idx].min)
                        controller.loggingDataForStatus[idx].min = data;

                    controller.loggingDataForStatus[idx].sum += data;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                // 비운전중이면 카운트를 0으로
                controller.loggingDataForStatus[idx].count = 0;
            }

            // Slots 10 to 12 read indices 20, 21 and 22 (addresses 0x00DC, 0x00DD and 0x00DE)
            // unscaled. Each has its own flag: 157, 158 and 159.
            idx++;

            // 운전중일때만 기록한다.
            if (controller.recent_data[157] > 0)
            {
                // Slot 10 raw value, with no 0.1 factor.
                data = controller.recent_data[20];

                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = data;
                    controller.loggingDataForStatus[idx].min = data;
                    controller.loggingDataForStatus[idx].sum = data;
                }
                else
                {
                    if (data > controller.loggingDataForStatus[idx].max)
                        controller.loggingDataForStatus[idx].max = data;
                    if (data < controller.loggingDataForStatus[idx].min)
                        controller.loggingDataForStatus[idx].min = data;

                    controller.loggingDataForStatus[idx].sum += data;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                // 비운전중이면 카운트를 0으로
                controller.loggingDataForStatus[idx].count = 0;
            }

            idx++;

            // 운전중일때만 기록한다.
            if (controller.recent_data[158] > 0)
            {
                // Slot 11 raw value, gated by recent_data[158].
                data = controller.recent_data[21];

                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = data;
                    controller.loggingDataForStatus[idx].min = data;
                    controller.loggingDataForStatus[idx].sum = data;
                }
                else
                {
                    if (data > controller.loggingDataForStatus[idx].max)
                        controller.loggingDataForStatus[idx].max = data;
                    if (data < controller.loggingDataForStatus[idx].min)
                        controller.loggingDataForStatus[idx].min = data;

                    controller.loggingDataForStatus[idx].sum += data;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                // 비운전중이면 카운트를 0으로
                controller.loggingDataForStatus[idx].count = 0;
            }

            idx++;

            // 운전중일때만 기록한다.
            if (controller.recent_data[159] > 0)
            {
                // Slot 12 raw value, gated by recent_data[159]. This is the last slot, so
                // loggingDataForStatus must hold at least thirteen entries.
                data = controller.recent_data[22];
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = data;
                    controller.loggingDataForStatus[idx].min = data;
                    controller.loggingDataForStatus[idx].sum = data;
                }
                else
                {
                    if (data > controller.loggingDataForStatus[idx].max)
                        controller.loggingDataForStatus[idx].max = data;
                    if (data < controller.loggingDataForStatus[idx].min)
                        controller.loggingDataForStatus[idx].min = data;

                    controller.loggingDataForStatus[idx].sum += data;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
            {
                // 비운전중이면 카운트를 0으로
                controller.loggingDataForStatus[idx].count = 0;
            }
        }

        /// <summary>
        /// TrendDataLogging()을 이용해 로깅된 Trend Data를 DB에 기록하기위한 리스트를 생성
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These locals are reused for every slot. Nothing carries from one slot to the next,
            // because each is overwritten inside its count > 0 block before use.
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;

            // Collects one trend entry per slot that holds data. A slot with count 0 adds nothing,
            // so the result can hold anywhere from zero to thirteen entries.
            TrendLogItems items = new TrendLogItems(controller);
            int idx = 0;

            // Slot 0. Max and min are rounded to one decimal, and avg is sum / count, also
            // rounded. Example: samples 23.5, 24.0 and 24.7 give sum 72.2 and count 3, so avg
            // 24.0666… becomes 24.1. The count > 0 test also keeps the division away from zero.
            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count;
                avg = Math.Round(avg, 1);

                // Filed under 0x00D5 with the current setting recent_data[67] × 0.1 and true. 67 +
                // 0xC8 = 0x10B, one of the plain numeric settings GetControllingString logs.
                items.AddTrendItem(0x00D5, max, avg, min, controller.recent_data[67] * 0.1, true);
            }

            idx++;

            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count;
                avg = Math.Round(avg, 1);

                // Slot 1 is filed under 0x00D6. Its setting is recent_data[68] × 0.1 (68 + 0xC8 =
                // 0x10C).
                items.AddTrendItem(0x00D6, max, avg, min, controller.recent_data[68] * 0.1, true);
            }

            idx++;

            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count;
                avg = Math.Round(avg, 1);

                // Slot 2's setting recent_data[173] is passed unscaled, matching its unscaled
                // samples (173 + 0xC8 = 0x175).
                items.AddTrendItem(0x00F6, max, avg, min, controller.recent_data[173], true);
            }

            idx++;

            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count;
                avg = Math.Round(avg, 1);

                // Slot 3's setting is recent_data[207] × 0.1 (207 + 0xC8 = 0x197).
                // ExcelExportTemplate still lists this address as a single measured item.
                items.AddTrendItem(0x00DF, max, avg, min, controller.recent_data[207] * 0.1, true);
            }

            idx++;

            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count;
                avg = Math.Round(avg, 1);

                // From slot 4 on there is no setting: 0 and false are passed, and only max/avg/min
                // carry data.
                items.AddTrendItem(0x00E5, max, avg, min, 0, false);
            }

            idx++;

            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count;
                avg = Math.Round(avg, 1);

                // Slot 5, address 0x00E6, measured values only.
                items.AddTrendItem(0x00E6, max, avg, min, 0, false);
            }

            idx++;

            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count;
                avg = Math.Round(avg, 1);

                // Slot 6, address 0x00E7.
                items.AddTrendItem(0x00E7, max, avg, min, 0, false);
            }

            idx++;

            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count;
                avg = Math.Round(avg, 1);

                // Slot 7, address 0x00E8.
                items.AddTrendItem(0x00E8, max, avg, min, 0, false);
            }

            idx++;

            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count;
                avg = Math.Round(avg, 1);

                // Slot 8, address 0x00E9.
                items.AddTrendItem(0x00E9, max, avg, min, 0, false);
            }

            idx++;

            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count;
                avg = Math.Round(avg, 1);

                // Slot 9, address 0x00EA.
                items.AddTrendItem(0x00EA, max, avg, min, 0, false);
            }

            idx++;

            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count;
                avg = Math.Round(avg, 1);

                // Slot 10, address 0x00DC. The last three slots hold unscaled samples, so rounding
                // to one decimal affects only their averages.
                items.AddTrendItem(0x00DC, max, avg, min, 0, false);
            }

            idx++;

            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count;
                avg = Math.Round(avg, 1);

                // Slot 11, address 0x00DD.
                items.AddTrendItem(0x00DD, max, avg, min, 0, false);
            }

            idx++;

            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count;
                avg = Math.Round(avg, 1);

                // Slot 12, address 0x00DE, the last slot read.
                items.AddTrendItem(0x00DE, max, avg, min, 0, false);
            }

            // The buffer is cleared only after every slot has been read. The period start is then
            // reset, so the next TrendDataLogging call begins a fresh period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            // Returned even when no slot had data; the caller then receives a list with no trend
            // entries.
            return items;
        }

        #region Excel 관련 함수
        /// <summary>
        /// Writes one controller's block of 17 columns starting at column datum: headers and
        /// borders first, then values. datum is passed by ref and moves on by 17 only on success,
        /// so repeated calls place controllers side by side. Any exception returns false and leaves
        /// datum unchanged, though cells already written stay on the sheet.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                this.ExcelBaseLayout(worksheet, datum, controller.Name);
                // The private overload gets datum by value, so its internal datum += 2 steps do
                // not move this method's column.
                this.ExcelPrintData(worksheet, datum, log);

                // 17 is the block width, columns datum through datum + 16, as laid out by
                // ExcelBaseLayout.
                datum += 17;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lists the thirteen exported trend items in the order of GetTrendDataItems. The first
        /// three pair a setting entry (true) with a measured entry (false) under one address; the
        /// rest give a name and a single address.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string groupName = controller.Name;

            // Each address here must match the address SummaryTrendData stores for that slot, or
            // the export finds no rows for it.
            ExcelTrenditems[] item = {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]{ new ExcelTrenditem(Res2Str("setting"), 0x00D5, true), new ExcelTrenditem(Res2Str("measure"), 0x00D5, false) }),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[]{ new ExcelTrenditem(Res2Str("setting"), 0x00D6, true), new ExcelTrenditem(Res2Str("measure"), 0x00D6, false) }),
                new ExcelTrenditems("CO₂", new ExcelTrenditem[]{ new ExcelTrenditem(Res2Str("setting"), 0x00F6, true), new ExcelTrenditem(Res2Str("measure"), 0x00F6, false) }),
                new ExcelTrenditems(Res2Str("defrost_temper"), 0x00DF),
                new ExcelTrenditems(Res2Str("oa_temper"), 0x00E5),
                new ExcelTrenditems(Res2Str("oa_humi"), 0x00E6),
                new ExcelTrenditems(Res2Str("ea_temper"), 0x00E7),
                new ExcelTrenditems(Res2Str("ea_humi"), 0x00E8),
                new ExcelTrenditems(Res2Str("mix_temp"), 0x00E9),
                new ExcelTrenditems(Res2Str("mix_humi"), 0x00EA),
                new ExcelTrenditems("NH3", 0x00DC),
                new ExcelTrenditems("VOC", 0x00DD),
                new ExcelTrenditems(Res2Str("illumination"), 0x00DE)
            };

            // The group is named after the controller so several controllers can appear in one
            // export.
            ExcelTrendGroup group = new ExcelTrendGroup(groupName, item);

            return group;
        }


        /// <summary>
        /// 엑셀에 출력할 기본 Layout 생성
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="controllerName"></param>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null worksheet returns without drawing. Row 4 holds the controller name, row 5 the
            // group headers, row 6 the setting/measure sub-headers, and rows 7 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT the data.
            if (ws == null) return;

            int auto_col = 0;
            string cellAuto = string.Empty;

            // ControllerName
            auto_col = datum + 16;
            // The controller name is merged across the whole block, datum to datum + 16.
            cellAuto = ExcelCellBase.GetAddress(4, datum, 4, auto_col);
            ws.Cells[cellAuto].Merge = true;
            // The colour fields are shared statics of BaseProcessProtocolData passed by ref, so
            // anything SetExcelText writes to them carries into every later call.
            SetExcelText(ws, cellAuto, 10f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            // Temper
            auto_col = datum;
            auto_col++;
            // Temperature's header merges datum and datum + 1 in row 5, over its two sub-columns.
            // The next calls use two ++auto_col inside one argument list. C# evaluates them left
            // to right, so humidity spans + 2..+ 3, CO₂ + 4..+ 5 and defrost + 6..+ 7.
            cellAuto = ExcelCellBase.GetAddress(5, datum, 5, auto_col);
            ws.Cells[cellAuto].Merge = true;
            SetExcelText(ws, cellAuto, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            // Humi
            cellAuto = ExcelCellBase.GetAddress(5, ++auto_col, 5, ++auto_col);
            ws.Cells[cellAuto].Merge = true;
            SetExcelText(ws, cellAuto, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));
            // CO2
            cellAuto = ExcelCellBase.GetAddress(5, ++auto_col, 5, ++auto_col);
            ws.Cells[cellAuto].Merge = true;
            SetExcelText(ws, cellAuto, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "CO₂");
            // DefrostTemp
            cellAuto = ExcelCellBase.GetAddress(5, ++auto_col, 5, ++auto_col);
            ws.Cells[cellAuto].Merge = true;
            // This header is a literal string, not a Res2Str key like its neighbours.
            SetExcelText(ws, cellAuto, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "제상온도");

            // OA Temp
            cellAuto = ExcelCellBase.GetAddress(5, ++auto_col, 6, auto_col);
            // The call above moves one column and merges rows 5 to 6 vertically. From OA
            // temperature on, each item has one column with no sub-header, so these nine headers
            // fill datum + 8 to datum + 16.
            ws.Cells[cellAuto].Merge = true;
            SetExcelText(ws, cellAuto, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
            // OA Humi
            cellAuto = ExcelCellBase.GetAddress(5, ++auto_col, 6, auto_col);
            ws.Cells[cellAuto].Merge = true;
            SetExcelText(ws, cellAuto, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));
            // EA Temp
            cellAuto = ExcelCellBase.GetAddress(5, ++auto_col, 6, auto_col);
            ws.Cells[cellAuto].Merge = true;
            SetExcelText(ws, cellAuto, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));
            // EA Humi
            cellAuto = ExcelCellBase.GetAddress(5, ++auto_col, 6, auto_col);
            ws.Cells[cellAuto].Merge = true;
            SetExcelText(ws, cellAuto, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));
            // Mix Temp
            cellAuto = ExcelCellBase.GetAddress(5, ++auto_col, 6, auto_col);
            ws.Cells[cellAuto].Merge = true;
            SetExcelText(ws, cellAuto, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));
            // Mix Humi
            cellAuto = ExcelCellBase.GetAddress(5, ++auto_col, 6, auto_col);
            ws.Cells[cellAuto].Merge = true;
            SetExcelText(ws, cellAuto, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));
            // NH3
            cellAuto = ExcelCellBase.GetAddress(5, ++auto_col, 6, auto_col);
            ws.Cells[cellAuto].Merge = true;
            SetExcelText(ws, cellAuto, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "NH3");
            // VOC
            cellAuto = ExcelCellBase.GetAddress(5, ++auto_col, 6, auto_col);
            ws.Cells[cellAuto].Merge = true;
            SetExcelText(ws, cellAuto, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "VOC");
            // LUX
            cellAuto = ExcelCellBase.GetAddress(5, ++auto_col, 6, auto_col);
            ws.Cells[cellAuto].Merge = true;
            SetExcelText(ws, cellAuto, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("illumination"));


            // Sub-header row 6 applies only to the four paired groups: setting and measure
            // alternate over datum to datum + 7.
            auto_col = datum;

            cellAuto = ExcelCellBase.GetAddress(6, auto_col);
            SetExcelText(ws, cellAuto, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Only these eight columns get width 6.63; the single-item columns keep the sheet's
            // default width.
            ws.Column(auto_col).Width = 6.63;
            cellAuto = ExcelCellBase.GetAddress(6, ++auto_col);
            SetExcelText(ws, cellAuto, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(auto_col).Width = 6.63;
            cellAuto = ExcelCellBase.GetAddress(6, ++auto_col);
            SetExcelText(ws, cellAuto, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(auto_col).Width = 6.63;
            cellAuto = ExcelCellBase.GetAddress(6, ++auto_col);
            SetExcelText(ws, cellAuto, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(auto_col).Width = 6.63;
            cellAuto = ExcelCellBase.GetAddress(6, ++auto_col);
            SetExcelText(ws, cellAuto, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(auto_col).Width = 6.63;
            cellAuto = ExcelCellBase.GetAddress(6, ++auto_col);
            SetExcelText(ws, cellAuto, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(auto_col).Width = 6.63;
            cellAuto = ExcelCellBase.GetAddress(6, ++auto_col);
            SetExcelText(ws, cellAuto, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(auto_col).Width = 6.63;
            cellAuto = ExcelCellBase.GetAddress(6, ++auto_col);
            SetExcelText(ws, cellAuto, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(auto_col).Width = 6.63;


            auto_col = datum;
            // Outline around the whole block, from row 4 to the last data row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across datum to datum + 16.
            auto_col += 16;

            // 테이블 전체 테두리
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, auto_col),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, auto_col), ExcelBorderStyle.Thin);

            // 상단 테두리
            auto_col = datum;
            // Thin lines above and below the group-header row, then below the sub-header row.
            auto_col += 16;
            cellAuto = ExcelCellBase.GetAddress(5, datum, 5, auto_col);
            ws.Cells[cellAuto].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAuto].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            auto_col = datum;
            auto_col += 16;
            cellAuto = ExcelCellBase.GetAddress(6, datum, 6, auto_col);
            ws.Cells[cellAuto].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            // 좌측 세로선
            auto_col = datum;
            // Dotted verticals at datum + 1, + 3, + 5 and + 7 split each setting column from its
            // measure column. They start at row 6 so the merged row-5 headers are not cut.
            auto_col++;
            cellAuto = ExcelCellBase.GetAddress(6, auto_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, auto_col);
            ws.Cells[cellAuto].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            auto_col++;
            auto_col++;
            cellAuto = ExcelCellBase.GetAddress(6, auto_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, auto_col);
            ws.Cells[cellAuto].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            auto_col++;
            auto_col++;
            cellAuto = ExcelCellBase.GetAddress(6, auto_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, auto_col);
            ws.Cells[cellAuto].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            auto_col++;
            auto_col++;
            cellAuto = ExcelCellBase.GetAddress(6, auto_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, auto_col);
            ws.Cells[cellAuto].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            auto_col = datum;
            // Thin verticals at datum + 2, + 4 … + 16 run from row 5 down and separate the groups.
            // From datum + 6 on, each also gets a right edge, so the single-item columns after
            // datum + 7 are boxed on both sides.
            auto_col += 2;
            cellAuto = ExcelCellBase.GetAddress(5, auto_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, auto_col);
            ws.Cells[cellAuto].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            auto_col++;
            auto_col++;
            cellAuto = ExcelCellBase.GetAddress(5, auto_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, auto_col);
            ws.Cells[cellAuto].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            auto_col++;
            auto_col++;
            cellAuto = ExcelCellBase.GetAddress(5, auto_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, auto_col);
            ws.Cells[cellAuto].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAuto].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            auto_col++;
            auto_col++;
            cellAuto = ExcelCellBase.GetAddress(5, auto_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, auto_col);
            ws.Cells[cellAuto].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAuto].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            auto_col++;
            auto_col++;
            cellAuto = ExcelCellBase.GetAddress(5, auto_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, auto_col);
            ws.Cells[cellAuto].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAuto].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            auto_col++;
            auto_col++;
            cellAuto = ExcelCellBase.GetAddress(5, auto_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, auto_col);
            ws.Cells[cellAuto].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAuto].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            auto_col++;
            auto_col++;
            cellAuto = ExcelCellBase.GetAddress(5, auto_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, auto_col);
            ws.Cells[cellAuto].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAuto].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            auto_col++;
            auto_col++;
            cellAuto = ExcelCellBase.GetAddress(5, auto_col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, auto_col);
            ws.Cells[cellAuto].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAuto].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // 가로선
            auto_col = datum;
            auto_col += 16;

            // Dotted separators under rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The loop
            // stops one short because the outline already forms the last data row's bottom edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAuto = ExcelCellBase.GetAddress(i + 7, datum, i + 7, auto_col);
                ws.Cells[cellAuto].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }


        /// <summary>
        /// 엑셀에 로그 데이터 출력
        /// 각 컨트롤러 별 블록단위 값 출력
        /// </summary>
        /// <param name="logValues"></param>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // A null sheet or null dictionary writes nothing. Each LogValue array must hold at
            // least DAILY_REPORT_TOTAL_RECORD_COUNT entries, since the loops index to that bound.
            // Entry i goes to row i + 7.
            if (ws == null) return;
            if (logValues == null) return;

            int auto_col = 0;
            string cellAuto = string.Empty;
            LogValue[] val;

            // Temperature
            auto_col = datum;
            // Temperature uses two columns: guide at datum and avg at datum + 1.
            auto_col++;

            // A missing address leaves its columns blank; the header and borders are already
            // drawn.
            if (logValues.ContainsKey(0x00D5))
            {
                val = null;
                if (logValues.TryGetValue(0x00D5, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Entries with bSet false are skipped, so hours without data stay as
                            // empty cells rather than zeros.
                            if (val[i].bSet)
                            {
                                // The guide value goes in the setting column and the average in
                                // the measure column beside it.
                                cellAuto = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].guide);
                                cellAuto = ExcelCellBase.GetAddress(i + 7, auto_col);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }

            // datum itself moves two columns per paired group. Humidity lands at original datum +
            // 2 and + 3, CO₂ at + 4 and + 5, and defrost at + 6 and + 7.
            datum += 2;
            auto_col = datum;
            auto_col++;

            // Humi
            if (logValues.ContainsKey(0x00D6))
            {
                val = null;
                if (logValues.TryGetValue(0x00D6, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                cellAuto = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].guide);
                                cellAuto = ExcelCellBase.GetAddress(i + 7, auto_col);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }


            // CO2
            datum += 2;
            auto_col = datum;
            auto_col++;
            // CO₂ block, same two-column pattern two columns further right.
            if (logValues.ContainsKey(0x00F6))
            {
                val = null;
                if (logValues.TryGetValue(0x00F6, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                cellAuto = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].guide);
                                cellAuto = ExcelCellBase.GetAddress(i + 7, auto_col);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }

            // DefrostTemp
            datum += 2;
            auto_col = datum;
            auto_col++;
            // Defrost block. Its guide is written too, though the template lists this address as a
            // single item.
            if (logValues.ContainsKey(0x00DF))
            {
                val = null;
                if (logValues.TryGetValue(0x00DF, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                cellAuto = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].guide);
                                cellAuto = ExcelCellBase.GetAddress(i + 7, auto_col);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }


            // OATemp
            auto_col++;

            // After the defrost block auto_col is the original datum + 7. The increment above puts
            // OA temperature at + 8, and each later item takes the next column, ending with
            // illumination at + 16. Only avg is written for these.
            if (logValues.ContainsKey(0x00E5))
            {
                val = null;
                if (logValues.TryGetValue(0x00E5, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                cellAuto = ExcelCellBase.GetAddress(i + 7, auto_col);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }

            //OA Humi
            auto_col++;
            // OA humidity, original datum + 9.
            if (logValues.ContainsKey(0x00E6))
            {
                val = null;
                if (logValues.TryGetValue(0x00E6, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                cellAuto = ExcelCellBase.GetAddress(i + 7, auto_col);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }

            //EA Temp
            auto_col++;
            // EA temperature, original datum + 10.
            if (logValues.ContainsKey(0x00E7))
            {
                val = null;
                if (logValues.TryGetValue(0x00E7, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                cellAuto = ExcelCellBase.GetAddress(i + 7, auto_col);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }

            //EA Humi
            auto_col++;
            // EA humidity, original datum + 11.
            if (logValues.ContainsKey(0x00E8))
            {
                val = null;
                if (logValues.TryGetValue(0x00E8, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                cellAuto = ExcelCellBase.GetAddress(i + 7, auto_col);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }

            //Mix Temp
            auto_col++;
            // Mix temperature, original datum + 12.
            if (logValues.ContainsKey(0x00E9))
            {
                val = null;
                if (logValues.TryGetValue(0x00E9, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                cellAuto = ExcelCellBase.GetAddress(i + 7, auto_col);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }

            //Mix Humi
            auto_col++;
            // Mix humidity, original datum + 13.
            if (logValues.ContainsKey(0x00EA))
            {
                val = null;
                if (logValues.TryGetValue(0x00EA, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                cellAuto = ExcelCellBase.GetAddress(i + 7, auto_col);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }

            //NH3
            auto_col++;
            // NH3, original datum + 14.
            if (logValues.ContainsKey(0x00DC))
            {
                val = null;
                if (logValues.TryGetValue(0x00DC, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                cellAuto = ExcelCellBase.GetAddress(i + 7, auto_col);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }

            //VOC
            auto_col++;
            // VOC, original datum + 15.
            if (logValues.ContainsKey(0x00DD))
            {
                val = null;
                if (logValues.TryGetValue(0x00DD, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                cellAuto = ExcelCellBase.GetAddress(i + 7, auto_col);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }

            //LUX
            auto_col++;
            // Illumination, original datum + 16, the block's last column.
            if (logValues.ContainsKey(0x00DE))
            {
                val = null;
                if (logValues.TryGetValue(0x00DE, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                cellAuto = ExcelCellBase.GetAddress(i + 7, auto_col);
                                SetExcelText(ws, cellAuto, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion


        #region 인터페이스 구현

        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1. Otherwise the list is cleared and refilled with thirteen
            // names. Their positions are the indexes GetTrendDataItemAddress maps to addresses, so
            // the two lists must change together.
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("CO₂");
            items.Add(Res2Str("defrost_temper"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));
            items.Add("NH3");
            items.Add("VOC");
            items.Add(Res2Str("illumination"));

            // Always 13 after a successful fill.
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0 to 12, including negatives.
            ushort address = 0xFFFF;

            // Index i gives the address SummaryTrendData stores slot i under. Example: 4 gives
            // 0x00E5, slot 4.
            if (index == 0)
                address = 0x00D5;
            else if (index == 1)
                address = 0x00D6;
            else if (index == 2)
                address = 0x00F6;
            else if (index == 3)
                address = 0x00DF;
            else if (index == 4)
                address = 0x00E5;
            else if (index == 5)
                address = 0x00E6;
            else if (index == 6)
                address = 0x00E7;
            else if (index == 7)
                address = 0x00E8;
            else if (index == 8)
                address = 0x00E9;
            else if (index == 9)
                address = 0x00EA;
            else if (index == 10)
                address = 0x00DC;
            else if (index == 11)
                address = 0x00DD;
            else if (index == 12)
                address = 0x00DE;

            return address;
        }

        /// <summary>
        /// Matches the two index values GetPollingData answers; any other index returns null.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2; // 폴링은 2번의 요청을 통해서 이루어진다
        }

        /// <summary>
        /// Builds an 8-byte request: slave id, function 0x03, 16-bit start register, 16-bit
        /// register count, and a 16-bit CRC over the first six bytes. Index 0 reads 100 registers
        /// from 0x00C8 (200) and index 1 reads 116 from 0x012C (300). Together they cover 200 to
        /// 415 with no gap, and 415 = 0x19F is the highest address GetControllingString knows.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort make_crc;

            byte[] buffer;

            if(index == 0)
            {
                byte[] send_data1 = new byte[8];
                send_data1[0] = id;
                send_data1[1] = (byte)0x03;							// 명령코드 3번 - Read Holding Registers
                // make_crc serves here as a scratch ushort for the start address; it holds the CRC
                // only further down.
                make_crc = 0x00C8;
                buffer = BitConverter.GetBytes(make_crc);
                // On a little-endian host BitConverter.GetBytes puts the low byte first, so
                // buffer[1] is the high byte. Writing it first gives the big-endian field order
                // Modbus uses: 0x00C8 becomes 0x00 then 0xC8.
                send_data1[2] = buffer[1]; // Start Add
                send_data1[3] = buffer[0];
                // 0x64 = 100 registers, returned as 200 data bytes, the size CheckRecvData expects
                // for the first reply.
                make_crc = 0x0064;
                buffer = BitConverter.GetBytes(make_crc);
                send_data1[4] = buffer[1]; // Length
                send_data1[5] = buffer[0];

                // The CRC covers bytes 0 to 5 only and is written with the same
                // buffer[1]-then-buffer[0] order.
                make_crc = CRC.GetCRC16(send_data1, 6);
                buffer = BitConverter.GetBytes(make_crc);
                send_data1[6] = buffer[1];
                send_data1[7] = buffer[0];

                return send_data1;
            }
            else if(index == 1)
            {
                byte[] send_data2 = new byte[8];
                send_data2[0] = id;
                send_data2[1] = (byte)0x03;							// 명령코드 3번 - Read Holding Registers
                // 0x012C = 300, directly after the 100 registers of the first request.
                make_crc = 0x012C;
                buffer = BitConverter.GetBytes(make_crc);
                send_data2[2] = buffer[1]; // Start Add
                send_data2[3] = buffer[0];
                // 0x74 = 116 registers, which makes 232 data bytes in the reply, matching
                // CheckRecvData's second length.
                make_crc = 0x0074;
                buffer = BitConverter.GetBytes(make_crc);
                send_data2[4] = buffer[1]; // Length
                send_data2[5] = buffer[0];

                make_crc = CRC.GetCRC16(send_data2, 6);
                buffer = BitConverter.GetBytes(make_crc);
                send_data2[6] = buffer[1];
                send_data2[7] = buffer[0];

                return send_data2;
            }
            else
                return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Two-stage reassembly. While DataBufferingCount is 0, the packet must be the first
            // reply: 3 header bytes + 200 data bytes + 2 CRC bytes = 205. It is buffered without
            // its CRC and the method still returns false, since the poll is only half done. Any
            // other length clears the buffer.
            if(controller.DataBufferingCount == 0)
            {
                //Read Holding Registers Reply
                if (length == (200 + 2 + 3)) // ID(1) + Func(1) + Length(1) + CRC(2) + Add*2...+
                    controller.BufferingData(packet, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // With data already buffered the second reply must be 3 + 232 + 2 = 237 bytes. It
                // is appended from offset 3, and only this path returns true, telling the caller
                // both halves are in. A wrong length clears the buffer so the next cycle starts
                // over from request 0.
                if(length == (232 + 2 + 3))
                {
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
            // 850 = 17 columns × 50, the same 17 cells PrintLogData lays out from x 0 to 800.
            return 85 * 10 * 1;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Draws one page of the daily report at leftOffset. It has a 30-high name band at y
            // 70, a 20-high group header, a 20-high setting/measure row, then max_page_num data
            // rows of 20 each. logValues must not be null, since it is used without a check.
            int top = 70;

            int grid_width = GetPrintPageWidth();

            // The last page can hold a different number of rows. The comparison uses the caller's
            // 1-based PageNo, before the decrement below.
            int max_page_num = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT) // final page 수
                max_page_num = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // PageNo is now 0-based, so row i reads record i + PageNo ×
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. On page 2, row 0 reads record
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. Pages 0 and 1 both map to 0.
            if (PageNo != 0) // 1페이지부터 시작 파라메터 페이지수는 0base
                PageNo--;

            // The controller name spans the full 850-wide grid.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, grid_width, 30, mSFAlignmentCenter);
            top += 30;
            // The first four groups get 100-wide headers at x 0, 100, 200 and 300, each over two
            // 50-wide sub-columns. From OA temperature on, headers are 50 wide, from x 400 (50 ×
            // 8) to 800 (50 × 16).
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset + (100 * 0), top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + (100 * 1), top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("CO₂", g, mNormalFont, leftOffset + (100 * 2), top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + (100 * 3), top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + (50 * 8), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + (50 * 9), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + (50 * 10), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + (50 * 11), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + (50 * 12), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + (50 * 13), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("NH3", g, mNormalFont, leftOffset + (50 * 14), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("VOC", g, mNormalFont, leftOffset + (50 * 15), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("illumination"), g, mNormalFont, leftOffset + (50 * 16), top, 50, 20, mSFAlignmentCenter);
            top += 20;

            // Sub-headers: setting/measure pairs for the first four groups, then measure alone for
            // the nine single items, 17 cells in all.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + (50 * 0), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 1), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + (50 * 2), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 3), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + (50 * 4), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 5), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + (50 * 6), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 7), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 8), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 9), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 10), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 11), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 12), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 13), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 14), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 15), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 16), top, 50, 20, mSFAlignmentCenter);
            top += 20;

            // Every column is drawn top to bottom from this same y, so each block below resets top
            // to save_top first.
            int save_top = top;

            LogValue[] val;
            // A missing address still draws empty boxes for every row so the grid stays whole. A
            // present key whose array is null draws nothing for that column. Each array must reach
            // the last index used on this page.
            if (logValues.ContainsKey(0x00D5))
            {
                val = null;
                if (logValues.TryGetValue(0x00D5, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < max_page_num; i++)
                        {
                            // Set records print guide then avg as text. Unset ones get two empty
                            // boxes in the same spots, keeping row spacing even.
                            if (val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + (50 * 0), top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (50 * 1), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 0), top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 1), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                // Empty grid for the temperature pair when the log has no such address.
                for (int i = 0; i < max_page_num; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 0), top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 1), top, 50, 20);
                    top += 20;
                }
            }



            // Humidity pair at x 100 and 150 (50 × 2, 50 × 3), same rules as temperature.
            top = save_top;
            if (logValues.ContainsKey(0x00D6))
            {
                val = null;
                if (logValues.TryGetValue(0x00D6, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < max_page_num; i++)
                        {
                            if (val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + (50 * 2), top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (50 * 3), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 2), top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 3), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_page_num; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 2), top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 3), top, 50, 20);
                    top += 20;
                }
            }

            // CO₂ pair at x 200 and 250.
            top = save_top;
            if (logValues.ContainsKey(0x00F6))
            {
                val = null;
                if (logValues.TryGetValue(0x00F6, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < max_page_num; i++)
                        {
                            if (val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + (50 * 4), top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (50 * 5), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 4), top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 5), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_page_num; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 4), top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 5), top, 50, 20);
                    top += 20;
                }
            }

            // Defrost pair at x 300 and 350, again printing guide and avg.
            top = save_top;
            if (logValues.ContainsKey(0x00DF))
            {
                val = null;
                if (logValues.TryGetValue(0x00DF, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < max_page_num; i++)
                        {
                            if (val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + (50 * 6), top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (50 * 7), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 6), top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 7), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_page_num; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 6), top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 7), top, 50, 20);
                    top += 20;
                }
            }

            // From here each item prints only avg in one 50-wide column: x 400 for OA temperature,
            // then 50 further per item.
            top = save_top;
            if (logValues.ContainsKey(0x00E5))
            {
                val = null;
                if (logValues.TryGetValue(0x00E5, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < max_page_num; i++)
                        {
                            if (val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (50 * 8), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 8), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_page_num; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 8), top, 50, 20);
                    top += 20;
                }
            }


            // OA humidity at x 450.
            top = save_top;
            if (logValues.ContainsKey(0x00E6))
            {
                val = null;
                if (logValues.TryGetValue(0x00E6, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < max_page_num; i++)
                        {
                            if (val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (50 * 9), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 9), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_page_num; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 9), top, 50, 20);
                    top += 20;
                }
            }

            // EA temperature at x 500.
            top = save_top;
            if (logValues.ContainsKey(0x00E7))
            {
                val = null;
                if (logValues.TryGetValue(0x00E7, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < max_page_num; i++)
                        {
                            if (val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (50 * 10), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 10), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_page_num; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 10), top, 50, 20);
                    top += 20;
                }
            }

            // EA humidity at x 550.
            top = save_top;
            if (logValues.ContainsKey(0x00E8))
            {
                val = null;
                if (logValues.TryGetValue(0x00E8, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < max_page_num; i++)
                        {
                            if (val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (50 * 11), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 11), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_page_num; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 11), top, 50, 20);
                    top += 20;
                }
            }

            // Mix temperature at x 600.
            top = save_top;
            if (logValues.ContainsKey(0x00E9))
            {
                val = null;
                if (logValues.TryGetValue(0x00E9, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < max_page_num; i++)
                        {
                            if (val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (50 * 12), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 12), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_page_num; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 12), top, 50, 20);
                    top += 20;
                }
            }

            // Mix humidity at x 650.
            top = save_top;
            if (logValues.ContainsKey(0x00EA))
            {
                val = null;
                if (logValues.TryGetValue(0x00EA, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < max_page_num; i++)
                        {
                            if (val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (50 * 13), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 13), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_page_num; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 13), top, 50, 20);
                    top += 20;
                }
            }
            // NH3 at x 700.
            top = save_top;
            if (logValues.ContainsKey(0x00DC))
            {
                val = null;
                if (logValues.TryGetValue(0x00DC, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < max_page_num; i++)
                        {
                            if (val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (50 * 14), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 14), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_page_num; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 14), top, 50, 20);
                    top += 20;
                }
            }

            // VOC at x 750.
            top = save_top;
            if (logValues.ContainsKey(0x00DD))
            {
                val = null;
                if (logValues.TryGetValue(0x00DD, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < max_page_num; i++)
                        {
                            if (val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (50 * 15), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 15), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_page_num; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 15), top, 50, 20);
                    top += 20;
                }
            }

            // Illumination at x 800, the last cell, ending at 850 = GetPrintPageWidth.
            top = save_top;
            if (logValues.ContainsKey(0x00DE))
            {
                val = null;
                if (logValues.TryGetValue(0x00DE, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < max_page_num; i++)
                        {
                            if (val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(val[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (50 * 16), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + (50 * 16), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < max_page_num; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + (50 * 16), top, 50, 20);
                    top += 20;
                }
            }
        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // A new view is built on every call, and InitializeUI runs before it is returned, so
            // callers receive a view that is ready to show.
            BaseDetailView detailView = new DV_HVACCO2VentCtrlSylenixNorremexDDC470_V100(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// 좌측 아이템 형식
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Side-list entry showing CO₂, temperature and humidity with placeholder texts until
            // UpdateUIForControllerItem replaces them. The fourth label and value are left empty.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "CO₂", "-0ppm", Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%", "", "", 3);
            return item;
        }

        /// <summary>
        /// 해당 컨트롤러가 응답이 없을 경우 동작
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // All per-device display state is reset by the item itself; nothing in the controller
            // is touched.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 기기로부터 받아온 정보를 UI에 갱신한다.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            //UI갱신 처리
            byte[] buffer = new byte[2];
            
            // A signed short keeps negative readings, so a raw -35 at 0x00D5 shows as "-3.5℃".
            short data16;

            // CO₂ is shown as the raw whole number with a ppm suffix, with no scaling.
            data16 = CalAddress.mGetConverterAddrToInt16(packet, 0x00F6);

            item.Value1Current = String.Format("{0}ppm", data16);


            data16 = CalAddress.mGetConverterAddrToInt16(packet, 0x00D5);

            // Temperature is in tenths, and F1 keeps one decimal: 235 shows "23.5℃" and 230 shows
            // "23.0℃".
            item.Value2Current = String.Format("{0:F1}℃", data16 * 0.1);


            data16 = CalAddress.mGetConverterAddrToInt16(packet, 0x00D6);

            // Humidity uses the same tenth scale and one-decimal format, with a percent suffix.
            item.Value3Current = String.Format("{0:F1}%", data16 * 0.1);


            // The running and warning flags are copied from the controller, not read from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            // A packet reaching this method is taken as proof of contact, so the item is marked
            // connected.
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Delegates to the shared floor-plan handler, which reads the same packet.
            FPP_HVACCO2VentCtrl_SylenixNorremex_DDC470_V100.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // 운영 상태 번지 0x00FC.Bit.0001 Off/On	0	FALSE 

            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x00FC, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }


        public override FloorPlanPanel GetFloorPlanPanel()
        {
            // Returns a new panel object on every call; nothing is cached here.
            return new HV_SylenixHeatpumpTypeV100_FloorPlanPanel();
        }

        #endregion
    }
}
