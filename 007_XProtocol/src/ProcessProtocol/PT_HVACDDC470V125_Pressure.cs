/*
 * Translates one HVAC DDC controller's Modbus register data into what the host application needs:
 * polling requests, reply buffering, running and warning flags, setting-change log text,
 * per-period trend statistics, daily Excel blocks, printed log pages and floor-plan tiles.
 * GetPollingData builds two read requests, and CheckRecvData joins their replies in the
 * controller's buffer; the other methods then read fixed byte or register indices from that data.
 * TrendDataLogging accumulates max, min, sum and count per channel in
 * controller.loggingDataForStatus. SummaryTrendData turns those totals into trend items keyed
 * 0xD5–0xEB and then clears the buffer, so it must come after one or more logging calls. The same
 * twelve keys, in the same order, link the trend list, the Excel template, the Excel sheet and the
 * printout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;

using Common;
using Util;
using XControls;

using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;

using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol {
    /// <summary>
    /// One shared instance serves every controller of this type. Its methods keep no per-controller
    /// state of their own: everything they accumulate is stored in the Controller passed to them,
    /// and the Excel and printing fonts, colours and helpers come from BaseProcessProtocolData.
    /// </summary>
    public class PT_HVACDDC470V125_Pressure : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// Declared volatile so that a thread which sees a non-null reference outside the lock also
        /// sees a fully constructed object, which the unlocked first test in Instance relies on.
        /// </summary>
        private static volatile PT_HVACDDC470V125_Pressure _instance = null;
        /// <summary>
        /// Lock object used only while the singleton is being created.
        /// </summary>
        private static Object syncRoot = new Object();

        /// <summary>
        /// Creates the instance lazily with double-checked locking. The first null test skips the
        /// lock once the instance exists. The second test, inside the lock, stops two threads that
        /// both passed the first test from building two instances.
        /// </summary>
        public static PT_HVACDDC470V125_Pressure Instance ()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC470V125_Pressure();
                }
            }

            return _instance;
        }
        #endregion

        #region Logging
        /// <summary>
        /// Builds the log line for a setting written to the given register address: the item name,
        /// the localized "changed" word, then either the value with its unit or a word chosen for a
        /// special value. Addresses that have no case return an empty string. So do values a case
        /// does not list, such as 13 for 0x145–0x148 or 2 for 0x15D–0x160. Callers should treat an
        /// empty result as nothing to log. The controller parameter is not read.
        /// </summary>
        public string GetControllingString (Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty unless a case below assigns it, which is the result for any unmatched
            // address or value.
            string str = string.Empty;
            switch (address)
            {
                // For 0xF8–0xFD a zero value is logged as "unused". Any other value is printed
                // with itemUnit appended; for example, 45 with unit "%" gives "<name> <changed> :
                // 45%".
                case 0xF8:
                case 0xF9:
                case 0xFA:
                case 0xFB:
                case 0xFC:
                case 0xFD:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these two addresses the "unused" marker is -20.1 rather than zero. The
                // comparison is an exact double match, so only a value equal to -20.1 as a double
                // takes the "unused" branch.
                case 0xFE:
                case 0xFF:
                    if (value == -20.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For 0x100 and 0x101, -0.1 marks "unused", again matched exactly as a double.
                case 0x100:
                case 0x101:
                    if (value == -0.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // These addresses have no special values: the number and unit are always printed,
                // zero included.
                case 0x102:
                case 0x103:
                case 0x104:
                case 0x105:
                case 0x106:
                case 0x107:
                case 0x108:
                case 0x126:
                case 0x127:
                case 0x128:
                case 0x129:
                case 0x12A:
                case 0x12B:
                case 0x12C:
                case 0x12D:
                case 0x12E:
                case 0x12F:
                case 0x130:
                case 0x132:
                case 0x133:
                case 0x134:
                case 0x135:
                case 0x136:
                case 0x137:
                case 0x138:
                case 0x139:
                case 0x149:
                case 0x14A:
                case 0x14B:
                case 0x14C:
                case 0x14D:
                case 0x14E:
                case 0x14F:
                case 0x150:
                case 0x159:
                case 0x15A:
                case 0x15B:
                case 0x15C:
                case 0x164:
                case 0x165:
                case 0x166:
                case 0x167:
                case 0x168:
                case 0x169:
                case 0x16D:
                case 0x16E:
                case 0x16F:
                case 0x170:
                case 0x171:
                case 0x172:
                case 0x173:
                case 0x174:
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For 0x109, 0 is "unused" and 5 and 6 choose the direct and inverse proportional
                // words. Any other number is printed followed by the localized "step" word instead
                // of itemUnit, so 3 gives "<name> <changed> : 3<step>".
                case 0x109:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Only 0 and 1 are named explicitly. Every other value, not just 2, is logged as
                // heating.
                case 0x10A:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Same pattern as 0x109, but the proportional codes move to 6 and 7, and 5 is
                // printed as a step count.
                case 0x10B:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Here the proportional codes are 3 and 4. Unlike 0x109 and 0x10B, the fallback
                // prints only the step word, without the number.
                case 0x10C:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                // Maps codes 0–12 to a mode or a sensor selection. Codes 9–12 use literal Korean
                // text instead of Res2Str lookups, so their text does not change with the resource
                // language. Any code above 12 leaves the string empty.
                case 0x145:
                case 0x146:
                case 0x147:
                case 0x148:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        str = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        str = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        str = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        str = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9)
                        str = string.Format("{0} 변경 : 양압1", itemName);
                    else if (value == 10)
                        str = string.Format("{0} 변경 : 양압2", itemName);
                    else if (value == 11)
                        str = string.Format("{0} 변경 : 음압1", itemName);
                    else if (value == 12)
                        str = string.Format("{0} 변경 : 음압2", itemName);
                    break;
                // Zero selects one word and every nonzero value selects the other.
                case 0x151:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                // For these three addresses, zero and nonzero choose between the two
                // switching-method words.
                case 0x153:
                case 0x154:
                case 0x155:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // Only exactly 0 and 1 produce text; any other value returns an empty string.
                case 0x15D:
                case 0x15E:
                case 0x15F:
                case 0x160:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Unlike 0x15D–0x160, any nonzero value counts as "used" here, so a value of 2
                // still produces a line.
                case 0x10D:
                case 0x161:
                case 0x162:
                case 0x163:
                case 0x16A:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }

            return str;
        }

        /// <summary>
        /// Decodes the four alarm bytes 0x5D–0x60 of the raw data into items and returns how many
        /// bits were set. Each entry's key is a fixed index from 0 to 29 and its value is a label.
        /// A null items returns -1 before data is touched. data must hold at least 0x61 bytes,
        /// otherwise indexing throws.
        /// </summary>
        public int CheckWarningData (Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps keys from the previous call from colliding with Add, which
            // would throw on a duplicate key.
            items.Clear();
           
            // Byte 0x5E: bits 0, 1 and 4–7 map to keys 0–5, and bits 2 and 3 are not reported.
            // Example: 0x11 adds keys 0 and 2.
            ushort address = 0x5E;
            if ((data[address] & 0x01) > 0)
                items.Add(0, Res2Str("sa_fan"));
            if ((data[address] & 0x02) > 0)
                items.Add(1, Res2Str("ra_fan"));
            if ((data[address] & 0x10) > 0)
                items.Add(2, Res2Str("ai1_sensor"));
            if ((data[address] & 0x20) > 0)
                items.Add(3, Res2Str("ai2_sensor"));
            if ((data[address] & 0x40) > 0)
                items.Add(4, Res2Str("ai3_sensor"));
            if ((data[address] & 0x80) > 0)
                items.Add(5, Res2Str("ai4_sensor"));

            // Byte 0x5D uses all eight bits, for keys 6–13.
            address = 0x5D;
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

            // Byte 0x60 is read before 0x5F and the keys follow this order, so 0x60 gets keys
            // 14–21 and 0x5F gets 22–29.
            address = 0x60;
            if ((data[address] & 0x01) > 0)
                items.Add(14, Res2Str("wl"));
            if ((data[address] & 0x02) > 0)
                items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[address] & 0x04) > 0)
                items.Add(16, Res2Str("low_water_level"));
            if ((data[address] & 0x08) > 0)
                items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[address] & 0x10) > 0)
                items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[address] & 0x20) > 0)
                items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[address] & 0x40) > 0)
                items.Add(20, Res2Str("high_humi_alarm"));
            if ((data[address] & 0x80) > 0)
                items.Add(21, Res2Str("water_supply_alarm"));

            // Byte 0x5F: key 23 uses a literal label rather than a resource string, so it is not
            // localized.
            address = 0x5F;
            if ((data[address] & 0x01) > 0)
                items.Add(22, Res2Str("dp_alarm"));
            if ((data[address] & 0x02) > 0)
                items.Add(23, "콤프5 점검");
            if ((data[address] & 0x04) > 0)
                items.Add(24, Res2Str("oa_temper_sensor"));
            if ((data[address] & 0x08) > 0)
                items.Add(25, Res2Str("oa_humi_sensor"));
            if ((data[address] & 0x10) > 0)
                items.Add(26, Res2Str("ea_temper_sensor"));
            if ((data[address] & 0x20) > 0)
                items.Add(27, Res2Str("ea_humi_sensor"));
            if ((data[address] & 0x40) > 0)
                items.Add(28, Res2Str("mix_temp_sensor"));
            if ((data[address] & 0x80) > 0)
                items.Add(29, Res2Str("mix_humi_sensor"));

            // Equals the number of reported set bits, from 0 to 30.
            return items.Count();
        }

        /// <summary>
        /// Running is bit 0 of byte 92 (0x5C); the other bits of that byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning (Controller controller, byte[] data)
        {
            if ((data[92] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Any nonzero bit in bytes 93–96 (0x5D–0x60) counts as a warning. These are the bytes
        /// CheckWarningData decodes, but this test also counts bits 2 and 3 of 0x5E, which
        /// CheckWarningData gives no key, so this can return true while that list is empty.
        /// </summary>
        public bool CheckControllerIsWarning (Controller controller, byte[] data)
        {
            if ((data[93] > 0) ||
                (data[94] > 0) ||
                (data[95] > 0) ||
                (data[96] > 0))
                return true;
            
            return false;
        }

        /// <summary>
        /// Adds one sample to twelve channels of running statistics. Each raw recent_data value is
        /// scaled by 0.1 (253 becomes 25.3) and folded into max, min, sum and count of
        /// loggingDataForStatus[0..11]. A channel whose count is 0 seeds max, min and sum from this
        /// sample instead of comparing, so values left from an earlier period are overwritten
        /// rather than merged. Channels 0 and 1 are always logged; channels 2–11 are logged only
        /// while their enable value is positive.
        /// </summary>
        public void TrendDataLogging (Controller controller)
        {
            // Channel 0 reads recent_data[13] and channel 1 reads recent_data[14]; neither has an
            // enable check.
            double val = (double)controller.recent_data[13] * 0.1;
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = val;
                controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = val;
                if (val < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum += val;
            }
            // count is raised after the seed-or-compare step, so the first sample sees count 0 and
            // every later sample sees at least 1.
            controller.loggingDataForStatus[0].count += 1;

            val = (double)controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = val;
                controller.loggingDataForStatus[1].min = val;
                controller.loggingDataForStatus[1].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = val;
                if (val < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = val;
                controller.loggingDataForStatus[1].sum += val;
            }
            controller.loggingDataForStatus[1].count += 1;

            // Channels 2–5 take recent_data[20]–[23], each gated by its own flag in
            // recent_data[149]–[152]. When a flag is zero the count is set to 0. This discards the
            // period's samples for that channel, and the next enabled sample seeds max, min and
            // sum again.
            if (controller.recent_data[149] > 0)
            {
                val = (double)controller.recent_data[20] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = val;
                    controller.loggingDataForStatus[2].min = val;
                    controller.loggingDataForStatus[2].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = val;
                    if (val < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = val;
                    controller.loggingDataForStatus[2].sum += val;
                }

                controller.loggingDataForStatus[2].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[2].count = 0;
            }

            if (controller.recent_data[150] > 0)
            {
                val = (double)controller.recent_data[21] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = val;
                    controller.loggingDataForStatus[3].min = val;
                    controller.loggingDataForStatus[3].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = val;
                    if (val < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = val;
                    controller.loggingDataForStatus[3].sum += val;
                }

                controller.loggingDataForStatus[3].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }

            if (controller.recent_data[151] > 0)
            {
                val = (double)controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = val;
                    controller.loggingDataForStatus[4].min = val;
                    controller.loggingDataForStatus[4].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = val;
                    if (val < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = val;
                    controller.loggingDataForStatus[4].sum += val;
                }

                controller.loggingDataForStatus[4].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[4].count = 0;
            }
            
            if (controller.recent_data[152] > 0)
            {
                val = (double)controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = val;
                    controller.loggingDataForStatus[5].min = val;
                    controller.loggingDataForStatus[5].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[5].max)
                        controller.loggingDataForStatus[5].max = val;
                    if (val < controller.loggingDataForStatus[5].min)
                        controller.loggingDataForStatus[5].min = val;
                    controller.loggingDataForStatus[5].sum += val;
                }

                controller.loggingDataForStatus[5].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }

            // Channels 6 and 7 (recent_data[30] and [31]) are both gated by recent_data[153].
            // Channels 8 and 9 share [154], and channels 10 and 11 share [155]. Each pair is
            // therefore logged or reset together.
            if (controller.recent_data[153] > 0)
            {
                val = (double)controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = val;
                    controller.loggingDataForStatus[6].min = val;
                    controller.loggingDataForStatus[6].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[6].max)
                        controller.loggingDataForStatus[6].max = val;
                    if (val < controller.loggingDataForStatus[6].min)
                        controller.loggingDataForStatus[6].min = val;
                    controller.loggingDataForStatus[6].sum += val;
                }

                controller.loggingDataForStatus[6].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }

            if (controller.recent_data[153] > 0)
            {
                val = (double)controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = val;
                    controller.loggingDataForStatus[7].min = val;
                    controller.loggingDataForStatus[7].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[7].max)
                        controller.loggingDataForStatus[7].max = val;
                    if (val < controller.loggingDataForStatus[7].min)
                        controller.loggingDataForStatus[7].min = val;
                    controller.loggingDataForStatus[7].sum += val;
                }

                controller.loggingDataForStatus[7].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }

            if (controller.recent_data[154] > 0)
            {
                val = (double)controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = val;
                    controller.loggingDataForStatus[8].min = val;
                    controller.loggingDataForStatus[8].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[8].max)
                        controller.loggingDataForStatus[8].max = val;
                    if (val < controller.loggingDataForStatus[8].min)
                        controller.loggingDataForStatus[8].min = val;
                    controller.loggingDataForStatus[8].sum += val;
                }

                controller.loggingDataForStatus[8].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[8].count = 0;
            }

            if (controller.recent_data[154] > 0)
            {
                val = (double)controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = val;
                    controller.loggingDataForStatus[9].min = val;
                    controller.loggingDataForStatus[9].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[9].max)
                        controller.loggingDataForStatus[9].max = val;
                    if (val < controller.loggingDataForStatus[9].min)
                        controller.loggingDataForStatus[9].min = val;
                    controller.loggingDataForStatus[9].sum += val;
                }

                controller.loggingDataForStatus[9].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[9].count = 0;
            }

            if (controller.recent_data[155] > 0)
            {
                val = (double)controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[10].count == 0)
                {
                    controller.loggingDataForStatus[10].max = val;
                    controller.loggingDataForStatus[10].min = val;
                    controller.loggingDataForStatus[10].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[10].max)
                        controller.loggingDataForStatus[10].max = val;
                    if (val < controller.loggingDataForStatus[10].min)
                        controller.loggingDataForStatus[10].min = val;
                    controller.loggingDataForStatus[10].sum += val;
                }

                controller.loggingDataForStatus[10].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[10].count = 0;
            }

            if (controller.recent_data[155] > 0)
            {
                val = (double)controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[11].count == 0)
                {
                    controller.loggingDataForStatus[11].max = val;
                    controller.loggingDataForStatus[11].min = val;
                    controller.loggingDataForStatus[11].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[11].max)
                        controller.loggingDataForStatus[11].max = val;
                    if (val < controller.loggingDataForStatus[11].min)
                        controller.loggingDataForStatus[11].min = val;
                    controller.loggingDataForStatus[11].sum += val;
                }

                controller.loggingDataForStatus[11].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[11].count = 0;
            }
        }

        /// <summary>
        /// Turns the accumulated statistics into one TrendLogItems for the period, then clears the
        /// logging buffer and restarts the period clock. Calling it twice in a row therefore gives
        /// an empty second summary. A channel with count 0, either never sampled or reset while
        /// disabled, produces no item. Max, min and average are rounded to one decimal: a sum of
        /// 75.4 over 3 samples gives 25.133…, so avg is 25.1.
        /// </summary>
        public TrendLogItems SummaryTrendData (Controller controller)
        {
            // Reused for each channel; each block overwrites all three values before use, so
            // nothing carries over between channels.
            double max = 0, min = 0, avg = 0;

            TrendLogItems trendItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The cast and the division by count happen before rounding, so the average comes
                // from the unrounded sum. count > 0 has already been checked, so the division is
                // never by zero.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Temperature and humidity also pass the current setting from recent_data[59] and
                // [60], scaled by 0.1. The other channels pass 0 with false in place of a setting.
                trendItems.AddTrendItem(0xD5, max, avg, min, (double)controller.recent_data[59] * 0.1);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(0xD6, max, avg, min, (double)controller.recent_data[60] * 0.1);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                // The keys 0xDC–0xDF and 0xE6–0xEB must match ExcelExportTemplate,
                // GetTrendDataItemAddress, and the Excel and print code, which look values up by
                // these keys.
                trendItems.AddTrendItem(0xDC, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(0xDD, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(0xDE, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(0xDF, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(0xE6, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(0xE7, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[8].count > 0)
            {
                max = controller.loggingDataForStatus[8].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(0xE8, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[9].count > 0)
            {
                max = controller.loggingDataForStatus[9].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[9].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(0xE9, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[10].count > 0)
            {
                max = controller.loggingDataForStatus[10].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[10].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[10].sum / controller.loggingDataForStatus[10].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(0xEA, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[11].count > 0)
            {
                max = controller.loggingDataForStatus[11].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[11].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[11].sum / controller.loggingDataForStatus[11].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(0xEB, max, avg, min, 0, false);
            }

            // This must come after every channel has been read; clearing earlier would make the
            // summary read an emptied buffer.
            controller.ClearLoggingBuffer();
            // Marks the start of the next logging period at the moment the previous one is
            // summarized.
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }

        /// <summary>
        /// Writes one controller's 14-column daily block starting at column datum: layout first,
        /// then values. datum is advanced by 14 only when both steps succeed, so the next
        /// controller's block starts directly after this one. An exception from either step returns
        /// false and leaves datum unchanged, but any cells already written stay in the worksheet.
        /// </summary>
        public bool ExcelPrintData (ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForHVACDDC470V123Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForHVACDDC470V123Daily(worksheet, datum, log);
                // 14 equals the block width drawn by the layout: columns datum through datum+13.
                datum += 14;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the twelve trend columns for export. Temperature and humidity each have a
        /// setting and a measure sub-item under the same key, told apart by the true/false flag.
        /// The ten other items have a single entry with horizontalWidth 10. The order and keys
        /// match GetTrendDataItems and GetTrendDataItemAddress.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate (Controller controller)
        {
            string controllerName = controller.Name;
            ExcelTrendGroup group = new ExcelTrendGroup(controllerName, new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("temper"),
                    new ExcelTrenditem( Res2Str("setting"), 0xD5, true),
                    new ExcelTrenditem( Res2Str("measure"),0xD5, false)),
                new ExcelTrenditems(Res2Str("humi"),
                    new ExcelTrenditem( Res2Str("setting"), 0xD6, true),
                    new ExcelTrenditem( Res2Str("measure"),0xD6, false)),
                new ExcelTrenditems("AI1 입력", 0xDC){ horizontalWidth = 10 },
                new ExcelTrenditems("AI2 입력", 0xDD){ horizontalWidth = 10 },
                new ExcelTrenditems("AI3 입력", 0xDE){ horizontalWidth = 10 },
                new ExcelTrenditems("AI4 입력", 0xDF){ horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("oa_temper"), 0xE6){ horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("oa_humi"), 0xE7){ horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("ea_temper"), 0xE8){ horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("ea_humi"), 0xE9){ horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("mix_temp"), 0xEA){ horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("mix_humi"), 0xEB){ horizontalWidth = 10 },
            });

            return group;
        }

        /// <summary>
        /// Draws headers and borders for a block whose columns are datum..datum+13. EPPlus's
        /// ExcelCellBase.GetAddress takes the row first, so datum and the local variable named row
        /// hold column numbers here. Rows 4, 5 and 6 hold the controller name, the item labels and
        /// the setting/measure labels, and records follow from row 7. A null worksheet draws
        /// nothing.
        /// </summary>
        void ExcelBaseLayoutForHVACDDC470V123Daily (ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string a1Addr = string.Empty;
            // row = datum + 13 is the last column of the block. For example, datum 3 spans columns
            // 3–16, which are C–P.
            row = datum + 13;

            // 12개 항목
            a1Addr = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[a1Addr].Merge = true;
            SetExcelText(ws, a1Addr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, controllerName);

            // 온습도
            row = datum;
            // The temperature label merges row 5 across columns datum and datum+1, above its
            // setting and measure columns.
            ++row;
            a1Addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[a1Addr].Merge = true;
            SetExcelText(ws, a1Addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, Res2Str("temper"));
            // Humidity: row becomes datum+2, and the pre-increment inside the call makes the end
            // column datum+3. The label therefore spans datum+2..datum+3, and row is left at
            // datum+3.
            row = datum + 1;
            ++row;
            a1Addr = ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[a1Addr].Merge = true;
            SetExcelText(ws, a1Addr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, Res2Str("humi"));
            // From datum+4 onward, each single-value item merges rows 5–6 in its own column
            // because it has no setting/measure split. Columns datum+4..datum+13 take AI1–AI4,
            // then OA, EA and mix temperature and humidity, in the same order as the trend keys.
            ++row;
            a1Addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[a1Addr].Merge = true;
            SetExcelText(ws, a1Addr, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, "AI1 입력");
            ++row;
            a1Addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[a1Addr].Merge = true;
            SetExcelText(ws, a1Addr, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, "AI2 입력");
            ++row;
            a1Addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[a1Addr].Merge = true;
            SetExcelText(ws, a1Addr, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, "AI3 입력");
            ++row;
            a1Addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[a1Addr].Merge = true;
            SetExcelText(ws, a1Addr, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, "AI4 입력");
            ++row;
            a1Addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[a1Addr].Merge = true;
            SetExcelText(ws, a1Addr, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            ++row;
            a1Addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[a1Addr].Merge = true;
            SetExcelText(ws, a1Addr, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            ++row;
            a1Addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[a1Addr].Merge = true;
            SetExcelText(ws, a1Addr, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            ++row;
            a1Addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[a1Addr].Merge = true;
            SetExcelText(ws, a1Addr, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            ++row;
            a1Addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[a1Addr].Merge = true;
            SetExcelText(ws, a1Addr, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            ++row;
            a1Addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[a1Addr].Merge = true;
            SetExcelText(ws, a1Addr, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            // 설정 및 측정
            row = datum;
            // Row 6 gets labels for the four temperature and humidity columns datum..datum+3.
            // ws.Column receives a column number here, so the calls set the width of those four
            // columns to 6.63.
            a1Addr = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, a1Addr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            a1Addr = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, a1Addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            a1Addr = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, a1Addr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            a1Addr = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, a1Addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + 13;
            // Outline around rows 4 through 6 + DAILY_REPORT_TOTAL_RECORD_COUNT (the headers plus
            // every record row) across the block's columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                            ExcelCellBase.GetAddress((6 + DAILY_REPORT_TOTAL_RECORD_COUNT), datum), ExcelCellBase.GetAddress((6 + DAILY_REPORT_TOTAL_RECORD_COUNT), row), ExcelBorderStyle.Thin);

            row = datum + 13;
            a1Addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            // Thin lines above and below label row 5 in the block's first column.
            ws.Cells[a1Addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[a1Addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 13;
            a1Addr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[a1Addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum + 1;

            // Dotted left edge on column datum+1 from row 6 to the last record, separating the
            // temperature setting from the temperature measure.
            a1Addr = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[a1Addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            row = datum + 2;

            // The column range datum+2..datum+3 gets thin left and right sides, which boxes the
            // humidity pair. The pre-increment leaves row at datum+3.
            a1Addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);
            ws.Cells[a1Addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[a1Addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Columns datum+5, +7, +9 and +11 then get both sides. This also draws the shared
            // edges of the columns between them, so every single-value column ends up with thin
            // sides.
            row += 2;
            a1Addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[a1Addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[a1Addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row += 2;
            a1Addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[a1Addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[a1Addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row += 2;
            a1Addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[a1Addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[a1Addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row += 2;
            a1Addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[a1Addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[a1Addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row += 2;
            // datum+13 gets only a left side.
            a1Addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[a1Addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Dotted bottom under each record row from 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // which is every record row except the last.
            row = datum + 13;
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
            {
                a1Addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[a1Addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows of the block: record i of each item goes to row i+7. Temperature
        /// and humidity write guide (setting) and avg into their two columns; the other items write
        /// avg only. Only entries with bSet are written, so missing records stay blank. Each array
        /// present is indexed 0..DAILY_REPORT_TOTAL_RECORD_COUNT-1 and must be at least that long.
        /// datum is a by-value copy, so shifting it here does not affect the caller.
        /// </summary>
        void ExcelPrintDataForHVACDDC470V123Daily (ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            // With no log values only the empty layout remains on the sheet.
            if (logValues == null)
                return;

            int row;
            string a1Addr = string.Empty;

            // row is again a column number: datum is the temperature setting column and datum+1
            // its measure column.
            row = datum;
            ++row;

            LogValue[] value;
            int i;
            if (logValues.ContainsKey(0xD5))
            {
                value = null;
                if (logValues.TryGetValue(0xD5, out value))
                {
                    if (value != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Entries without bSet are skipped entirely, so the cell keeps
                            // whatever the layout left there.
                            if (value[i].bSet)
                            {
                                a1Addr = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, a1Addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].guide);
                                a1Addr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, a1Addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to the humidity pair: guide goes in the new datum (original datum+2) and avg
            // in datum+1 (original datum+3).
            datum += 2;

            row = datum + 1;
            if (logValues.ContainsKey(0xD6))
            {
                value = null;
                if (logValues.TryGetValue(0xD6, out value))
                {
                    if (value != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                a1Addr = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, a1Addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].guide);
                                a1Addr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, a1Addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            // Each following key takes the next column, from original datum+4 through datum+13,
            // matching the labels drawn by the layout. A missing key leaves its column blank but
            // still advances row, so later items stay aligned.
            ++row;
            if (logValues.ContainsKey(0xDC))
            {
                value = null;
                if (logValues.TryGetValue(0xDC, out value))
                {
                    if (value != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                a1Addr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, a1Addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            ++row;

            if (logValues.ContainsKey(0xDD))
            {
                value = null;
                if (logValues.TryGetValue(0xDD, out value))
                {
                    if (value != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                a1Addr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, a1Addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
            ++row;

            if (logValues.ContainsKey(0xDE))
            {
                value = null;
                if (logValues.TryGetValue(0xDE, out value))
                {
                    if (value != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                a1Addr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, a1Addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            ++row;

            if (logValues.ContainsKey(0xDF))
            {
                value = null;
                if (logValues.TryGetValue(0xDF, out value))
                {
                    if (value != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                a1Addr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, a1Addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            ++row;

            if (logValues.ContainsKey(0xE6))
            {
                value = null;
                if (logValues.TryGetValue(0xE6, out value))
                {
                    if (value != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                a1Addr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, a1Addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            ++row;

            if (logValues.ContainsKey(0xE7))
            {
                value = null;
                if (logValues.TryGetValue(0xE7, out value))
                {
                    if (value != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                a1Addr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, a1Addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            ++row;

            if (logValues.ContainsKey(0xE8))
            {
                value = null;
                if (logValues.TryGetValue(0xE8, out value))
                {
                    if (value != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                a1Addr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, a1Addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            ++row;

            if (logValues.ContainsKey(0xE9))
            {
                value = null;
                if (logValues.TryGetValue(0xE9, out value))
                {
                    if (value != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                a1Addr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, a1Addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            ++row;

            if (logValues.ContainsKey(0xEA))
            {
                value = null;
                if (logValues.TryGetValue(0xEA, out value))
                {
                    if (value != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                a1Addr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, a1Addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            ++row;

            if (logValues.ContainsKey(0xEB))
            {
                value = null;
                if (logValues.TryGetValue(0xEB, out value))
                {
                    if (value != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                a1Addr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, a1Addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the twelve display names in trend order, so index i here corresponds to
        /// GetTrendDataItemAddress(i). Returns 12, or -1 if items is null. The AI labels are
        /// literal strings rather than resource lookups.
        /// </summary>
        public int GetTrendDataItems (Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("AI1 입력");
            items.Add("AI2 입력");
            items.Add("AI3 입력");
            items.Add("AI4 입력");

            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend list index to its register key, for example 6 → 0xE6. Any index outside
        /// 0–11 returns 0xFFFF as a not-found value.
        /// </summary>
        public ushort GetTrendDataItemAddress (int index)
        {
            ushort addr = 0xFFFF;

            if (index == 0)
                addr = 0xD5;
            else if (index == 1)
                addr = 0xD6;
            else if (index == 2)
                addr = 0xDC;
            else if (index == 3)
                addr = 0xDD;
            else if (index == 4)
                addr = 0xDE;
            else if (index == 5)
                addr = 0xDF;
            else if (index == 6)
                addr = 0xE6;
            else if (index == 7)
                addr = 0xE7;
            else if (index == 8)
                addr = 0xE8;
            else if (index == 9)
                addr = 0xE9;
            else if (index == 10)
                addr = 0xEA;
            else if (index == 11)
                addr = 0xEB;

            return addr;
        }
        #endregion

        #region ControllerComm
        /// <summary>
        /// Two requests make up each polling cycle, one for each index GetPollingData accepts.
        /// </summary>
        public int GetPollingDataCount ()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read-holding-registers request (function 0x03): id,
        /// function, start address and register count, each big-endian, then the CRC. Index 0 reads
        /// 100 registers from address 200, and index 1 reads 73 registers from 300. Any other index
        /// returns null.
        /// </summary>
        public byte[] GetPollingData (byte id, int index)
        {
            ushort start_addr;
            byte[] packet, converted;

            if (index == 0)
            {
                packet = new byte[8];
                packet[0] = id;
                packet[1] = (byte)0x03;
                start_addr = 200;
                // BitConverter returns little-endian bytes on the usual platforms, so converted[1]
                // is the high byte. Start address 200 = 0x00C8 is sent as 00 C8.
                converted = BitConverter.GetBytes(start_addr);
                packet[2] = converted[1];
                packet[3] = converted[0];
                // start_addr is reused for the register count: 100 = 0x0064, sent as 00 64.
                start_addr = 100;
                converted = BitConverter.GetBytes(start_addr);
                packet[4] = converted[1];
                packet[5] = converted[0];
                // CRC over the first six bytes, written converted[1] then converted[0], in the
                // same byte order as the fields above.
                start_addr = CRC.GetCRC16(packet, 6);
                converted = BitConverter.GetBytes(start_addr);
                packet[6] = converted[1];
                packet[7] = converted[0];

                return packet;
            }
            else if (index == 1)
            {
                packet = new byte[8];

                packet[0] = id;
                packet[1] = (byte)0x03;
                // The second request continues at 300, right after the first request's 200–299, so
                // the two replies cover one contiguous range of 173 registers.
                start_addr = 300;
                converted = BitConverter.GetBytes(start_addr);
                packet[2] = converted[1];
                packet[3] = converted[0];
                start_addr = 73;
                converted = BitConverter.GetBytes(start_addr);
                packet[4] = converted[1];
                packet[5] = converted[0];
                start_addr = CRC.GetCRC16(packet, 6);
                converted = BitConverter.GetBytes(start_addr);
                packet[6] = converted[1];
                packet[7] = converted[0];

                return packet;
            }

            return null;
        }

        /// <summary>
        /// Assembles the two replies in the controller buffer and returns true only when the second
        /// reply completes it. A reply to 100 registers is 3 header + 200 data + 2 CRC = 205 bytes;
        /// a reply to 73 registers is 3 + 146 + 2 = 151 bytes. DataBufferingCount 0 means nothing
        /// is buffered yet, so only the first reply is expected. An unexpected length clears the
        /// buffer so that assembly restarts with the next first reply.
        /// </summary>
        public bool CheckRecvData (Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is buffered from offset 0 with length - 2 = 203, header
                // included. The method then returns false because the second part is still
                // missing.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 151)
                {
                    // The second reply skips its own 3-byte header by starting at offset 3, so its
                    // register data follows the first reply's; length - 3 = 148 is passed.
                    controller.BufferingData(packet, 3, length - 3);

                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            // Reached for a buffered first part and for any rejected length, so false does not by
            // itself mean an error.
            return false;
        }
        #endregion

        #region Printing
        /// <summary>
        /// 700 = two 100-wide temperature and humidity columns plus ten 50-wide columns, as laid
        /// out in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth ()
        {
            return 700;
        }

        /// <summary>
        /// Draws one page: a 30-high controller name band at y 70, two 20-high header rows, then
        /// from y 120 the twelve item columns via PrintLogDataItem. leftOffset advances by each
        /// column's width (100, 100, then 50 ten times) so that each item lands under its header.
        /// true marks the two wide columns, which carry both setting and measure headers.
        /// </summary>
        public void PrintLogData (Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, pageWidth, 30, mSFAlignmentCenter);

            // 상단 항목 그리기
            y += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI1", g, mNormalFont, leftOffset + 200, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 250, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 300, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 350, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 400, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 450, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 500, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 550, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 600, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 650, y, 50, 20, mSFAlignmentCenter);

            // 하단 항목 그리기
            y += 20;
            // Second header row: setting/measure pairs under the two 100-wide columns and measure
            // alone under each 50-wide column.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 650, y, 50, 20, mSFAlignmentCenter);

            y += 20;
            int offset_y = y;

            // Every item starts at the same y, so all columns print side by side for the same
            // records.
            PrintLogDataItem(g, 0xD5, logValues, leftOffset, y, true, PageNo);

            leftOffset += 100;

            PrintLogDataItem(g, 0xD6, logValues, leftOffset, y, true, PageNo);

            leftOffset += 100;

            PrintLogDataItem(g, 0xDC, logValues, leftOffset, y, false, PageNo);

            leftOffset += 50;

            PrintLogDataItem(g, 0xDD, logValues, leftOffset, y, false, PageNo);

            leftOffset += 50;

            PrintLogDataItem(g, 0xDE, logValues, leftOffset, y, false, PageNo);

            leftOffset += 50;

            PrintLogDataItem(g, 0xDF, logValues, leftOffset, y, false, PageNo);

            leftOffset += 50;

            PrintLogDataItem(g, 0xE6, logValues, leftOffset, y, false, PageNo);

            leftOffset += 50;

            PrintLogDataItem(g, 0xE7, logValues, leftOffset, y, false, PageNo);

            leftOffset += 50;

            PrintLogDataItem(g, 0xE8, logValues, leftOffset, y, false, PageNo);

            leftOffset += 50;

            PrintLogDataItem(g, 0xE9, logValues, leftOffset, y, false, PageNo);

            leftOffset += 50;

            PrintLogDataItem(g, 0xEA, logValues, leftOffset, y, false, PageNo);

            leftOffset += 50;

            PrintLogDataItem(g, 0xEB, logValues, leftOffset, y, false, PageNo);
        }
        #endregion

        #region DetailView
        /// <summary>
        /// Creates and initializes a new detail view on every call; InitializeUI runs before the
        /// view is returned.
        /// </summary>
        public BaseDetailView GetDetailView (Controller controller)
        {
            BaseDetailView view;

            view = new DetailView.DV_HVACDDC470V125_Pressure(controller, controller.Name);
            view.InitializeUI();

            return view;
        }
        #endregion

        #region FloorPlanPanel
        public XControls.ControllerItem GetControllerItem (Controller controller)
        {
            // Tile with four values: temperature/humidity, then OA, EA and mix temperature, each
            // showing "-0" placeholder text until data arrives. The three trailing flags are
            // false.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper_humi2"), "-0℃ / -0%", Res2Str("oa_temper"), "-0℃", Res2Str("ea_temper"), "-0℃", Res2Str("mix_temp"), "-0℃", 4, false, false, false);
            return item;
        }

        /// <summary>
        /// On no reply the item resets its own values; the controller is not read.
        /// </summary>
        public void NoReplyForControllerItem (ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads big-endian signed 16-bit values from the reply and shows them scaled by 0.1. The
        /// higher-order byte, at the lower offset, goes into data[1] and the lower one into
        /// data[0], because BitConverter.ToInt16 reads little-endian. Example: packet[29]=0x00 and
        /// packet[30]=0xFD give 253, shown as "25.3℃"; 0xFF and 0xF6 give -10, shown as "-1.0℃".
        /// The offsets are 3 + 2 × index (29 = 3 + 2×13), the same indices TrendDataLogging reads
        /// from recent_data.
        /// </summary>
        public void UpdateUIForControllerItem (ControllerItem item, Controller controller, byte[] packet)
        {
            // A two-byte scratch array reused for every value.
            byte[] data = new byte[2];
            data[0] = packet[30];
            data[1] = packet[29];
            short val = BitConverter.ToInt16(data, 0);
            item.Value1Current = string.Format("{0:F1}℃", val * 0.1);

            // Humidity from offsets 31–32 (index 14) is appended to the temperature text, for
            // example "25.3℃ / 45.0%".
            data[0] = packet[32];
            data[1] = packet[31];
            val = BitConverter.ToInt16(data, 0);
            
            item.Value1Current += string.Format(" / {0:F1}%", val * 0.1);

            // Value2 is OA temperature at index 30 (offsets 63–64).
            data[0] = packet[64];
            data[1] = packet[63];
            val = BitConverter.ToInt16(data, 0);
            item.Value2Current = string.Format("{0:F1}℃", val * 0.1);

            // Byte 310 is the low byte of index 153, the flag TrendDataLogging uses for the OA
            // channels; zero hides Value2.
            if (packet[310] == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            // EA temperature at index 32; its visibility follows byte 312, the low byte of index
            // 154.
            data[0] = packet[68];
            data[1] = packet[67];
            val = BitConverter.ToInt16(data, 0);
            item.Value3Current = string.Format("{0:F1}℃", val * 0.1);

            if (packet[312] == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            // Mix temperature at index 34; its visibility follows byte 314, the low byte of index
            // 155.
            data[0] = packet[72];
            data[1] = packet[71];
            val = BitConverter.ToInt16(data, 0);
            item.Value4Current = string.Format("{0:F1}℃", val * 0.1);

            if (packet[314] == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // Running and warning come from flags already stored on the controller, not from this
            // packet. A call here implies that a reply arrived, so IsConnected is set.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel (FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed in full to the shared FPP_HVDDC470V110001 instance.
            FPP_HVDDC470V110001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region ControllerButtonControl
        public void RunControl (Controller controller, bool bRun)
        {
            // Sends the run/stop change through XProtocolManager for register 0xF4, passing 1 and
            // bRun. The run_handling label and the "Run"/"Stop" texts are passed along with them.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xF4, 1, bRun, "Run", "Stop");
        }
        #endregion

        #region ClockSetControl
        public void SetClock (Controller controller)
        {

        }
        #endregion
    }
}
