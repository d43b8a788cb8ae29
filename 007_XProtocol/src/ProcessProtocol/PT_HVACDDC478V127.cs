/*
 * Serves one type of temperature and humidity controller. It builds the two polling requests and
 * reassembles their replies, decodes the alarm and run bits, and turns written settings into log
 * text. It also fills the list item, the floor-plan panel, the Excel sheet and the printed page
 * from the controller's data. Between polls, TrendDataLogging accumulates max, min, sum and count
 * for each trend slot on the Controller. SummaryTrendData turns those into a TrendLogItems record
 * and then clears them, so logging must run before summarising. The ten trend addresses (213, 214,
 * 222, 223 and 230 to 235) link the summary, the Excel template and sheet, the printout and the
 * trend index lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows;

using Common;
using Common.ExcelDraw;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;

using OfficeOpenXml;
using Newtonsoft.Json;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// The class declares no instance fields of its own. All per-controller data is read from and
    /// written to the Controller passed into each method, so the one shared instance can serve many
    /// controllers of this type.
    /// </summary>
    public class PT_HVACDDC478V127 : BaseProcessProtocolData, IProcessProtocolData //FCU-HVACDDC478V1.27
    {
        /// <summary>
        /// Slots of controller.loggingDataForStatus, in the order TrendDataLogging fills them.
        /// </summary>
        private enum TRENDITEM
        {
            /// <summary>
            /// Each member's ordinal is an index into loggingDataForStatus, so inserting or
            /// reordering members moves data between slots. SummaryTrendData reads the same
            /// ordinals and maps them to the trend addresses 213 to 235 in this order.
            /// </summary>
            XP_TR_TEMPER, XP_TR_HUMI, XP_TR_AI3, XP_TR_AI4, XP_TR_OAT, XP_TR_OAH,
            XP_TR_EAT, XP_TR_EAH, XP_TR_MIXT, XP_TR_MIXH,
        }

        /// <summary>
        /// Alarm keys of CheckWarningData, in the order it tests the status bits.
        /// </summary>
        private enum WARNING_ITEM
        {
            /// <summary>
            /// Each ordinal becomes the integer key of an alarm entry, so every alarm has a fixed
            /// key no matter which other bits are set. Reordering the members changes the keys that
            /// consumers of the dictionary see.
            /// </summary>
            XP_SA_FAN_ALARM, XP_RA_FAN_ALARM, XP_AI1_SENSOR_ALARM, XP_AI2_SENSOR_ALARM, XP_AI3_SENSOR_ALARM,
            XP_AI4_SENSOR_ALARM, XP_TEMPER_SENSOR_ALARM, XP_HUMI_SENSOR_ALARM, XP_COMPRESSOR1_ALARM,
            XP_COMPESSOR2_ALARM, XP_HEATER_ALARM, XP_HUMIDIFIER_ALARM, XP_WL_ALARM, XP_WL_METER_CHECK,
            XP_LOW_WATER_LEVEL_ALARM, XP_LOW_TEMPER_ALARM, XP_HIGH_TEMPER_ALARM, XP_LOW_HUMI_ALARM,
            XP_HIGH_HUMI_ALARM, XP_WATER_SUPPLY_ALARM, XP_DP_ALARM, XP_COMPRESSOR5_ALARM,
            XP_OA_TEMPER_SENSOR_ALARM, XP_OA_HUMI_SENSOR_ALARM, XP_EA_TEMPER_SENSOR_ALARM,
            XP_EA_HUMI_SENSOR_ALARM, XP_MIX_TEMP_SENSOR_ALARM, XP_MIX_HUMI_SENSOR_ALARM,
        }

        #region << Static >>
        /// <summary>
        /// volatile makes the fully constructed instance visible to other threads once it is
        /// assigned. The unlocked first check in Instance depends on that.
        /// </summary>
        private static volatile PT_HVACDDC478V127 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Uses double-checked locking. The outer test skips the lock once the instance exists, and
        /// the inner test stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static PT_HVACDDC478V127 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC478V127();
                }
            }

            return _instance;
        }
        #endregion

        #region << IProcessProtocolData >>
        /// <summary>
        /// Builds the log line for a setting written to the given register address, in the form
        /// "{itemName} {changed} : {text}". The text is either the raw value plus itemUnit or a
        /// resource word for a coded value. Addresses that match no case return the empty string.
        /// For example, address 263 with value 2.5 and unit "℃" gives "name changed : 2.5℃", using
        /// the resource text for "changed".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address, or any coded value, that no branch below handles.
            string str = string.Empty;

            switch (address)
            {
                // Zero marks these settings as off, so zero prints the "unused" word instead of
                // "0" plus the unit. Any other value prints as the number followed by itemUnit.
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 262:
                case 379:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // These two addresses use -20.1 as their off marker. The test is exact double
                // equality, so only a value that is exactly the double -20.1 shows "unused". Every
                // other value, including 0, prints as a number with its unit.
                case 258:
                case 259:
                    if (value == -20.1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Here the off marker is -0.1, tested with the same exact comparison. A value of 0
                // is a real setting and prints as "0" plus the unit.
                case 260:
                case 261:
                    if (value == -0.1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Plain numeric settings with no coded values. They always print as the value
                // followed by itemUnit.
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 298:
                case 299:
                case 300:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 307:
                case 316:
                case 317:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337:
                case 338:
                case 339:
                case 340:
                case 349:
                case 350:
                case 351:
                case 352:
                case 360:
                case 361:
                case 362:
                case 363:
                case 364:
                case 365:
                case 369:
                case 370:
                case 371:
                case 372:
                case 378:
                case 384:
                case 385:
                case 386:
                case 387:
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 0 means off, and 3 and 4 select the proportional modes. Any other value prints
                // as a step count with the "step" word instead of the unit, so 2 gives "2"
                // followed by the step text.
                case 269:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Only 0 and 1 are named explicitly. Every other value, not just 2, is reported as
                // heating defrost.
                case 270:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    break;
                // Same pattern as address 269, but the proportional codes here are 6 and 7. Values
                // 3 and 4 therefore print as step counts at this address.
                case 271:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Like address 269, but the fallback prints the "step" word alone, without the
                // numeric value in front.
                case 272:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                // Chooses what the setting refers to from a code between 0 and 9. Codes 5 to 8
                // print fixed literals instead of resource words. A value outside 0 to 9 matches
                // no branch, so the method returns an empty string for it.
                case 329:
                case 330:
                case 331:
                case 332:
                case 380:
                case 381:
                case 382:
                case 383:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5) str = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6) str = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7) str = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8) str = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9) str = string.Format("{0} {1} : FAN", itemName, Res2Str("changed"));
                    break;
                // A two-way choice: 0 shows the "wl" resource text, and any non-zero value shows
                // "dehumi".
                case 341:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                // 0 shows the "seq_shift" text, and any other value shows "integral_shift".
                case 343:
                case 344:
                case 345:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                    else str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // On/off flags: 0 shows "unused" and any non-zero value shows "used".
                case 273:
                case 357:
                case 358:
                case 359:
                case 366:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }

            return str;
        }

        /// <summary>
        /// Fills items with one entry per active alarm bit in status bytes 101 to 104 of data. It
        /// returns the number of entries added, or -1 when items is null. Each WARNING_ITEM key is
        /// added at most once per call, so Add never meets a duplicate key. data must be at least
        /// 105 bytes long, or indexing throws.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary is reported as -1 rather than as a count, and nothing is read from
            // data.
            if (items == null) return -1;
            // Clearing first means a caller that reuses one dictionary never sees alarms left over
            // from an earlier packet.
            items.Clear();

            #region << Warning DP3-15 >>
            // Bits 0x04 and 0x08 of this byte are not tested, so they never produce an entry here.
            ushort address = 102;
            if ((data[address] & 0x01) > 0) items.Add((int)WARNING_ITEM.XP_SA_FAN_ALARM, Res2Str("sa_fan"));
            if ((data[address] & 0x02) > 0) items.Add((int)WARNING_ITEM.XP_RA_FAN_ALARM, Res2Str("ra_fan"));
            if ((data[address] & 0x10) > 0) items.Add((int)WARNING_ITEM.XP_AI1_SENSOR_ALARM, Res2Str("ai1_sensor"));
            if ((data[address] & 0x20) > 0) items.Add((int)WARNING_ITEM.XP_AI2_SENSOR_ALARM, Res2Str("ai2_sensor"));
            if ((data[address] & 0x40) > 0) items.Add((int)WARNING_ITEM.XP_AI3_SENSOR_ALARM, Res2Str("ai3_sensor"));
            if ((data[address] & 0x80) > 0) items.Add((int)WARNING_ITEM.XP_AI4_SENSOR_ALARM, Res2Str("ai4_sensor"));
            // Bits 0x10 and 0x20 of byte 101 are not tested. The bytes are visited in the order
            // 102, 101, 104, 103, which follows the WARNING_ITEM ordinals rather than the byte
            // order.
            address = 101;
            if ((data[address] & 0x01) > 0) items.Add((int)WARNING_ITEM.XP_TEMPER_SENSOR_ALARM, Res2Str("temper_sensor_alarm"));
            if ((data[address] & 0x02) > 0) items.Add((int)WARNING_ITEM.XP_HUMI_SENSOR_ALARM, Res2Str("humi_sensor_alarm"));
            if ((data[address] & 0x04) > 0) items.Add((int)WARNING_ITEM.XP_COMPRESSOR1_ALARM, Res2Str("comp1_alarm"));
            if ((data[address] & 0x08) > 0) items.Add((int)WARNING_ITEM.XP_COMPESSOR2_ALARM, Res2Str("comp2_alarm"));
            if ((data[address] & 0x40) > 0) items.Add((int)WARNING_ITEM.XP_HEATER_ALARM, Res2Str("heater_alarm"));
            if ((data[address] & 0x80) > 0) items.Add((int)WARNING_ITEM.XP_HUMIDIFIER_ALARM, Res2Str("humidifier_alarm"));
            // All eight bits of byte 104 are mapped, lowest bit first.
            address = 104;
            if ((data[address] & 0x01) > 0) items.Add((int)WARNING_ITEM.XP_WL_ALARM, Res2Str("wl"));
            if ((data[address] & 0x02) > 0) items.Add((int)WARNING_ITEM.XP_WL_METER_CHECK, Res2Str("water_level_meter_check"));
            if ((data[address] & 0x04) > 0) items.Add((int)WARNING_ITEM.XP_LOW_WATER_LEVEL_ALARM, Res2Str("low_water_level"));
            if ((data[address] & 0x08) > 0) items.Add((int)WARNING_ITEM.XP_LOW_TEMPER_ALARM, Res2Str("alarm_low_temper"));
            if ((data[address] & 0x10) > 0) items.Add((int)WARNING_ITEM.XP_HIGH_TEMPER_ALARM, Res2Str("alarm_high_temper"));
            if ((data[address] & 0x20) > 0) items.Add((int)WARNING_ITEM.XP_LOW_HUMI_ALARM, Res2Str("low_humi_alarm"));
            if ((data[address] & 0x40) > 0) items.Add((int)WARNING_ITEM.XP_HIGH_HUMI_ALARM, Res2Str("high_humi_alarm"));
            if ((data[address] & 0x80) > 0) items.Add((int)WARNING_ITEM.XP_WATER_SUPPLY_ALARM, Res2Str("water_supply_alarm"));
            // All eight bits of byte 103 are mapped. For example, a value of 0x05 adds the DP
            // alarm and the OA temperature sensor alarm.
            address = 103;
            if ((data[address] & 0x01) > 0) items.Add((int)WARNING_ITEM.XP_DP_ALARM, Res2Str("dp_alarm"));
            if ((data[address] & 0x02) > 0) items.Add((int)WARNING_ITEM.XP_COMPRESSOR5_ALARM, Res2Str("comp5"));
            if ((data[address] & 0x04) > 0) items.Add((int)WARNING_ITEM.XP_OA_TEMPER_SENSOR_ALARM, Res2Str("oa_temper_sensor_alarm"));
            if ((data[address] & 0x08) > 0) items.Add((int)WARNING_ITEM.XP_OA_HUMI_SENSOR_ALARM, Res2Str("oa_humi_sensor_alarm"));
            if ((data[address] & 0x10) > 0) items.Add((int)WARNING_ITEM.XP_EA_TEMPER_SENSOR_ALARM, Res2Str("ea_temper_sensor_alarm"));
            if ((data[address] & 0x20) > 0) items.Add((int)WARNING_ITEM.XP_EA_HUMI_SENSOR_ALARM, Res2Str("ea_humi_sensor_alarm"));
            if ((data[address] & 0x40) > 0) items.Add((int)WARNING_ITEM.XP_MIX_TEMP_SENSOR_ALARM, Res2Str("mix_temp_sensor_alarm"));
            if ((data[address] & 0x80) > 0) items.Add((int)WARNING_ITEM.XP_MIX_HUMI_SENSOR_ALARM, Res2Str("mix_humi_sensor_alarm"));

            #endregion

            // Equals the number of set bits that have a mapping. For example, 0x03 in byte 102
            // with all other status bytes zero gives 2.
            return items.Count();
        }
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 100 decides the running state; the other bits of that byte are
            // ignored.
            if ((data[100] & 0x01) > 0) return true;
            return false;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // True when any bit of bytes 101 to 104 is set, including the bits CheckWarningData
            // does not map. So this can return true while that method returns 0 entries.
            if (data[101] > 0 || data[102] > 0 || data[103] > 0 || data[104] > 0) return true;
            return false;
        }

        /// <summary>
        /// Called once per new reading. It accumulates a running max, min, sum and count for each
        /// trend slot on the controller. Raw values are scaled by 0.1, so 235 becomes 23.5. A slot
        /// whose count is 0 is seeded with the sample as its max, min and sum; later samples widen
        /// max and min and add to sum. The recent_data indices are the trend addresses minus 200,
        /// for example 13 for 213.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = 0;

            // recent_data[177] picks which pair of readings feeds the temperature and humidity
            // slots: 0 selects indices 13 and 14, and anything else selects 20 and 21. Both
            // sources write the same two slots, so a change of this value during a period mixes
            // them in one summary.
            if (controller.recent_data[177] == 0)
            {
                #region << Check Valid Logging Value >>
                value = controller.recent_data[13] * 0.1;
                // The count test decides seeding. Without it, the first sample would be compared
                // against whatever max and min the slot still holds from an earlier period.
                if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].count == 0)
                {
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].max = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].max) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].max = value;
                    if (value < controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].min) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].sum += value;
                }
                // count grows in both branches. SummaryTrendData divides sum by it to get the
                // average.
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].count += 1;

                value = controller.recent_data[14] * 0.1;
                if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].count == 0)
                {
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].max = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].max) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].max = value;
                    if (value < controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].min) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].sum += value;
                }
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].count += 1;
                #endregion
            }
            else
            {
                #region << Check Valid Logging Value >>
                // Alternative source pair, at indices 20 and 21, with the same accumulation steps
                // as the branch above.
                value = controller.recent_data[20] * 0.1;
                if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].count == 0)
                {
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].max = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].max) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].max = value;
                    if (value < controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].min) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].sum += value;
                }
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].count += 1;

                value = controller.recent_data[21] * 0.1;
                if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].count == 0)
                {
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].max = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].max) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].max = value;
                    if (value < controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].min) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].sum += value;
                }
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].count += 1;

                #endregion
            }

            // AI3 is logged only while its enable flag, recent_data[155], is non-zero.
            if (controller.recent_data[155] > 0)
            {
                value = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI3].count == 0)
                {
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI3].max = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI3].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI3].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI3].max) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI3].max = value;
                    if (value < controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI3].min) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI3].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI3].sum += value;
                }
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI3].count += 1;
            }
            else
            {
                // Disabling a slot resets only its count. Max, min and sum stay but are ignored,
                // because the next enabled sample finds count 0 and reseeds them. A slot that is
                // disabled at summary time also has count 0, so it is left out of the summary even
                // if it had samples earlier in the period.
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI3].count = 0;
            }

            // AI4 follows the same pattern, with enable flag 156 and reading index 23.
            if (controller.recent_data[156] > 0)
            {
                value = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI4].count == 0)
                {
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI4].max = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI4].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI4].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI4].max) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI4].max = value;
                    if (value < controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI4].min) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI4].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI4].sum += value;
                }
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI4].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI4].count = 0;
            }

            // OA Temper
            if (controller.recent_data[157] > 0)
            {
                // Flag 157 enables both the OA temperature slot (index 30) and the OA humidity
                // slot (index 31), so the two are reset together.
                value = controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAT].count == 0)
                {
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAT].max = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAT].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAT].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAT].max) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAT].max = value;
                    if (value < controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAT].min) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAT].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAT].sum += value;
                }
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAT].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAT].count = 0;
            }

            // OA Humi
            if (controller.recent_data[157] > 0)
            {
                // Second check of flag 157, this time for the humidity reading at index 31.
                value = controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAH].count == 0)
                {
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAH].max = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAH].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAH].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAH].max) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAH].max = value;
                    if (value < controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAH].min) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAH].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAH].sum += value;
                }
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAH].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAH].count = 0;
            }

            // EA Temper
            if (controller.recent_data[158] > 0)
            {
                // Flag 158 enables the EA pair, at indices 32 and 33.
                value = controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAT].count == 0)
                {
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAT].max = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAT].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAT].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAT].max) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAT].max = value;
                    if (value < controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAT].min) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAT].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAT].sum += value;
                }
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAT].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAT].count = 0;
            }

            // EA Humi
            if (controller.recent_data[158] > 0)
            {
                value = controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAH].count == 0)
                {
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAH].max = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAH].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAH].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAH].max) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAH].max = value;
                    if (value < controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAH].min) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAH].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAH].sum += value;
                }
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAH].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAH].count = 0;
            }

            // Mix Temper 
            if (controller.recent_data[159] > 0)
            {
                // Flag 159 enables the mix pair, at indices 34 and 35.
                value = controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXT].count == 0)
                {
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXT].max = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXT].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXT].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXT].max) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXT].max = value;
                    if (value < controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXT].min) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXT].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXT].sum += value;
                }
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXT].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXT].count = 0;
            }

            // Mix Humi
            if (controller.recent_data[159] > 0)
            {
                value = controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXH].count == 0)
                {
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXH].max = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXH].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXH].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXH].max) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXH].max = value;
                    if (value < controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXH].min) controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXH].min = value;
                    controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXH].sum += value;
                }
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXH].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXH].count = 0;
            }
        }

        /// <summary>
        /// Turns the accumulated statistics into a TrendLogItems for this controller. Each slot
        /// with at least one sample adds an entry keyed by its trend address, with max, average and
        /// min rounded to one decimal. Example: samples 23.5, 24.0 and 22.8 give max 24.0, min
        /// 22.8, sum 70.3 and count 3, so the average 23.43 rounds to 23.4.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            TrendLogItems tLogItems = new TrendLogItems(controller);

            // count > 0 guards the division below. It also skips slots that had no sample or were
            // reset by a cleared enable flag.
            if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].count > 0)
            {
                max = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].sum / controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_TEMPER].count);
                avg = Math.Round(avg, 1);
                // Temperature and humidity also pass a setting value, read from recent_data[63]
                // and [64] and scaled by 0.1, together with true. Every other item passes 0 and
                // false.
                tLogItems.AddTrendItem(213, max, avg, min, controller.recent_data[63] * 0.1, true);
            }

            if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].count > 0)
            {
                max = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].sum / controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_HUMI].count);
                avg = Math.Round(avg, 1);
                tLogItems.AddTrendItem(214, max, avg, min, controller.recent_data[64] * 0.1, true);
            }

            // AI3 and every item after it carry no setting value, so 0 and false are passed.
            if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI3].count > 0)
            {
                max = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI3].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI3].sum / controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI3].count);
                avg = Math.Round(avg, 1);
                tLogItems.AddTrendItem(222, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI4].count > 0)
            {
                max = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI4].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI4].sum / controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_AI4].count);
                avg = Math.Round(avg, 1);
                tLogItems.AddTrendItem(223, max, avg, min, 0, false);
            }

            // OA Temper 
            if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAT].count > 0)
            {
                max = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAT].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAT].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAT].sum / controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAT].count);
                avg = Math.Round(avg, 1);
                // Addresses 230 to 235 correspond to the recent_data indices 30 to 35 read in
                // TrendDataLogging.
                tLogItems.AddTrendItem(230, max, avg, min, 0, false);
            }

            // OA Humi 
            if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAH].count > 0)
            {
                max = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAH].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAH].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAH].sum / controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_OAH].count);
                avg = Math.Round(avg, 1);
                tLogItems.AddTrendItem(231, max, avg, min, 0, false);
            }

            // EA Temper 
            if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAT].count > 0)
            {
                max = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAT].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAT].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAT].sum / controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAT].count);
                avg = Math.Round(avg, 1);
                tLogItems.AddTrendItem(232, max, avg, min, 0, false);
            }

            // EA Humi 
            if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAH].count > 0)
            {
                max = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAH].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAH].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAH].sum / controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_EAH].count);
                avg = Math.Round(avg, 1);
                tLogItems.AddTrendItem(233, max, avg, min, 0, false);
            }

            // Mix Temper 
            if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXT].count > 0)
            {
                max = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXT].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXT].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXT].sum / controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXT].count);
                avg = Math.Round(avg, 1);
                tLogItems.AddTrendItem(234, max, avg, min, 0, false);
            }

            // Mix Humi 
            if (controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXH].count > 0)
            {
                max = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXH].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXH].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXH].sum / controller.loggingDataForStatus[(int)TRENDITEM.XP_TR_MIXH].count);
                avg = Math.Round(avg, 1);
                tLogItems.AddTrendItem(235, max, avg, min, 0, false);
            }

            // Runs only after every slot has been read, so the summary holds the values
            // accumulated up to this call.
            controller.ClearLoggingBuffer();
            // Marks this moment as the start of the next logging period.
            controller.first_data_logging_time = DateTime.Now;

            return tLogItems;
        }

        /// <summary>
        /// Writes one controller's block to the worksheet: the fixed header first, then the logged
        /// values. It then advances datum by the number of columns the block uses, so the next
        /// controller's block starts beside it. Any exception returns false and leaves datum
        /// unchanged, because the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                // The block is 12 columns wide: two each for temperature and humidity (setting and
                // measure) and one each for the other eight items.
                datum += (9 + 3);
            }
            catch
            {
                return false;
            }

            return true;

        }
        /// <summary>
        /// Describes the export columns. Temperature and humidity each get a setting sub-column
        /// (flag true) and a measure sub-column (flag false) for address 213 or 214; the other
        /// eight items get one column each. The addresses and their order match SummaryTrendData,
        /// GetTrendDataItemAddress and the column layout in ExcelPrintData.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup tItems = new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 213, true), new ExcelTrenditem(Res2Str("measure"), 213, false) }),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 214, true), new ExcelTrenditem(Res2Str("measure"), 214, false) }),
                new ExcelTrenditems("AI3 입력", 222) { horizontalWidth = 10 },
                new ExcelTrenditems("AI4 입력", 223) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("oa_humi"), 231) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("ea_temper"), 232) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("ea_humi"), 233) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("mix_temp"), 234) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("mix_humi"), 235) { horizontalWidth = 10 }
            );

            return tItems;
        }

        /// <summary>
        /// Draws the fixed header and borders of a block that starts at column datum. EPPlus's
        /// GetAddress takes the row before the column, so the rows are fixed. Row 4 holds the
        /// controller name, row 5 the item names and row 6 the setting and measure labels. Data
        /// rows run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, and the block spans columns
        /// datum to datum + 11. rowNo holds a column number throughout.
        /// </summary>
        void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // With a null worksheet nothing is drawn and no exception is raised, so the public
            // ExcelPrintData still returns true.
            if (ws == null) return;

            #region << Base Layout >>

            string address = string.Empty;
            int rowNo;

            // The controller name is merged across row 4, from column datum to datum + 11.
            rowNo = datum + 11;
            address = ExcelCellBase.GetAddress(4, datum, 4, rowNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rowNo = datum;
            rowNo++;
            // The temperature name covers columns datum and datum + 1 on row 5, above its setting
            // and measure columns.
            address = ExcelCellBase.GetAddress(5, datum, 5, rowNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            int col = 5;
            // Both rowNo += 1 and ++rowNo run before GetAddress reads them, left to right, so
            // humidity covers columns datum + 2 and datum + 3.
            address = ExcelCellBase.GetAddress(col, (rowNo += 1), col, ++rowNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            col = 5;
            // From here each single-value item merges rows 5 and 6 of one column, because it has
            // no setting and measure split. rowNo advances one column per item and reaches datum +
            // 11 for mix humidity.
            address = ExcelCellBase.GetAddress(col, (rowNo += 1), col + 1, rowNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI3");

            col = 5;
            address = ExcelCellBase.GetAddress(col, (rowNo += 1), col + 1, rowNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI4");

            col = 5;
            address = ExcelCellBase.GetAddress(col, (rowNo += 1), col + 1, rowNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            col = 5;
            address = ExcelCellBase.GetAddress(col, (rowNo += 1), col + 1, rowNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            col = 5;
            address = ExcelCellBase.GetAddress(col, (rowNo += 1), col + 1, rowNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            col = 5;
            address = ExcelCellBase.GetAddress(col, (rowNo += 1), col + 1, rowNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            col = 5;
            address = ExcelCellBase.GetAddress(col, (rowNo += 1), col + 1, rowNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            col = 5;
            address = ExcelCellBase.GetAddress(col, (rowNo += 1), col + 1, rowNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            // Goes back to the block's first column to label row 6 under the temperature and
            // humidity pairs.
            rowNo = datum;

            address = ExcelCellBase.GetAddress(6, rowNo);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column takes a column index, so this sets the width of the column just labelled
            // to 6.63.
            ws.Column(rowNo).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, rowNo += 1);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowNo).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, rowNo += 1);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowNo).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, rowNo += 1);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowNo).Width = 6.63;

            #endregion

            #region << Border >>
            // Draws the outer thin box from row 4 down to the last data row and from column datum
            // to datum + 11. The box is given as four corner addresses.
            rowNo = datum + 11;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                                ExcelCellBase.GetAddress(4, rowNo),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowNo),
                                ExcelBorderStyle.Thin);

            rowNo = datum + 11;
            // Thin lines above and below row 5, across the whole block.
            address = ExcelCellBase.GetAddress(5, datum, 5, rowNo);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowNo = datum;
            rowNo += 11;
            // A thin line under row 6 separates the labels from the data rows.
            address = ExcelCellBase.GetAddress(6, datum, 6, rowNo);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowNo = datum + 1;
            // A dotted line between the temperature setting and measure columns, from row 6 down
            // to the last data row.
            address = ExcelCellBase.GetAddress(6, rowNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowNo);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            rowNo = datum + 2;
            // Thin vertical lines for the humidity columns datum + 2 and datum + 3. The rowNo += 1
            // inside the call leaves rowNo at datum + 3 for the steps below.
            address = ExcelCellBase.GetAddress(5, rowNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowNo += 1);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Every second column from here (datum + 5, datum + 7 and datum + 9) gets thin left
            // and right lines. Those lines also form the edges of the columns in between.
            rowNo += 2;
            address = ExcelCellBase.GetAddress(5, rowNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowNo);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            rowNo += 2;
            address = ExcelCellBase.GetAddress(5, rowNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowNo);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            rowNo += 2;
            address = ExcelCellBase.GetAddress(5, rowNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowNo);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // datum + 11, the last column, gets only a left line, because the outer box already
            // draws its right edge.
            rowNo += 2;
            address = ExcelCellBase.GetAddress(5, rowNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowNo);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            rowNo = datum + 11;
            // Draws dotted lines under each data row except the last, whose bottom edge comes from
            // the outer box. With N records the loop runs N - 1 times.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, rowNo);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

            #endregion

        }
        /// <summary>
        /// Writes each record slot of the ten trend series into the data rows from row 7 onward,
        /// one row per slot index i. Only slots with bSet are written, so missing records leave
        /// blank cells. A missing key or a null array skips that column. Every array present must
        /// hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, or the loop throws and the public
        /// ExcelPrintData returns false.
        /// </summary>
        void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // A null sheet or a null dictionary writes nothing.
            if (ws == null) return;
            if (logValues == null) return;

            #region << Print Data >>

            string address = string.Empty;
            int rowNo;

            // rowNo is a column number here too: datum + 1 holds the temperature measurement and
            // datum holds its setting.
            rowNo = datum;
            rowNo += 1;

            if (logValues.ContainsKey(213))
            {
                LogValue[] logvalue = null;
                if (logValues.TryGetValue(213, out logvalue))
                {
                    if (logvalue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logvalue[i].bSet)
                            {
                                // Writes the setting value (guide) to column datum and the average
                                // to column datum + 1, both on row 7 + i.
                                address = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logvalue[i].guide);
                                address = ExcelCellBase.GetAddress(7 + i, rowNo);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logvalue[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is shifted locally to the humidity pair, so the guide goes to datum + 2 and
            // the average to datum + 3. The caller's datum is not affected, because it is passed
            // by value.
            datum += 2;
            rowNo = datum + 1;

            if (logValues.ContainsKey(214))
            {
                LogValue[] logvalue = null;
                if (logValues.TryGetValue(214, out logvalue))
                {
                    if (logvalue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logvalue[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logvalue[i].guide);
                                address = ExcelCellBase.GetAddress(7 + i, rowNo);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logvalue[i].avg);
                            }
                        }
                    }
                }
            }

            // Each single-value item takes the next column, from datum + 4 for AI3 to datum + 11
            // for mix humidity, and writes only the average.
            rowNo += 1;

            if (logValues.ContainsKey(222))
            {
                LogValue[] logvalue = null;
                if (logValues.TryGetValue(222, out logvalue))
                {
                    if (logvalue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logvalue[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, rowNo);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logvalue[i].avg);
                            }
                        }
                    }
                }
            }

            rowNo += 1;

            if (logValues.ContainsKey(223))
            {
                LogValue[] logvalue = null;
                if (logValues.TryGetValue(223, out logvalue))
                {
                    if (logvalue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logvalue[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, rowNo);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logvalue[i].avg);
                            }
                        }
                    }
                }
            }

            rowNo += 1;

            if (logValues.ContainsKey(230))
            {
                LogValue[] logvalue = null;
                if (logValues.TryGetValue(230, out logvalue))
                {
                    if (logvalue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logvalue[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, rowNo);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logvalue[i].avg);
                            }
                        }
                    }
                }
            }

            rowNo += 1;

            if (logValues.ContainsKey(231))
            {
                LogValue[] logvalue = null;
                if (logValues.TryGetValue(231, out logvalue))
                {
                    if (logvalue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logvalue[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, rowNo);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logvalue[i].avg);
                            }
                        }
                    }
                }
            }

            rowNo += 1;

            if (logValues.ContainsKey(232))
            {
                LogValue[] logvalue = null;
                if (logValues.TryGetValue(232, out logvalue))
                {
                    if (logvalue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logvalue[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, rowNo);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logvalue[i].avg);
                            }
                        }
                    }
                }
            }

            rowNo += 1;

            if (logValues.ContainsKey(233))
            {
                LogValue[] logvalue = null;
                if (logValues.TryGetValue(233, out logvalue))
                {
                    if (logvalue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logvalue[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, rowNo);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logvalue[i].avg);
                            }
                        }
                    }
                }
            }

            rowNo += 1;

            if (logValues.ContainsKey(234))
            {
                LogValue[] logvalue = null;
                if (logValues.TryGetValue(234, out logvalue))
                {
                    if (logvalue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logvalue[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, rowNo);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logvalue[i].avg);
                            }
                        }
                    }
                }
            }

            rowNo += 1;

            if (logValues.ContainsKey(235))
            {
                LogValue[] logvalue = null;
                if (logValues.TryGetValue(235, out logvalue))
                {
                    if (logvalue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logvalue[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, rowNo);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logvalue[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// Fills items with the display names of the ten trend series and returns 10, or -1 when
        /// items is null. GetTrendDataItemAddress turns each list index into an address, so the two
        /// must keep the same order.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("AI3");
            items.Add("AI4");
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend item index from 0 to 9 to its address. Any other index returns 0xFFFF,
        /// which is not one of the trend addresses.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            if (index == 0) address = 213;
            else if (index == 1) address = 214;
            else if (index == 2) address = 222;
            else if (index == 3) address = 223;
            else if (index == 4) address = 230;
            else if (index == 5) address = 231;
            else if (index == 6) address = 232;
            else if (index == 7) address = 233;
            else if (index == 8) address = 234;
            else if (index == 9) address = 235;

            return address;
        }

        /// <summary>
        /// Two requests make up one poll cycle: GetPollingData index 0 and index 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }
        /// <summary>
        /// Builds an 8-byte Modbus-style read request (function 0x03). The frame is the slave id,
        /// the function code, the start register big-endian, the register count big-endian, then
        /// the CRC. Index 0 reads 100 registers from 200, and index 1 reads 88 registers from 300;
        /// any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort address = 0;
            byte[] retData = null;

            if (index == 0)
            {
                byte[] HBArray = new byte[8];
                HBArray[0] = id;
                HBArray[1] = 0x03;
                address = 200;
                // BitConverter returns little-endian bytes on the usual hosts, so element 1 is the
                // high byte. For 200 (0x00C8) this writes 0x00 and then 0xC8.
                retData = BitConverter.GetBytes(address);
                HBArray[2] = retData[1]; HBArray[3] = retData[0];
                address = 100;
                retData = BitConverter.GetBytes(address);
                HBArray[4] = retData[1]; HBArray[5] = retData[0];
                // The CRC covers the first six bytes. Its element 1 (the high byte on a
                // little-endian host) goes to position 6 and element 0 to position 7.
                address = Util.CRC.GetCRC16(HBArray, 6);
                retData = BitConverter.GetBytes(address);
                HBArray[6] = retData[1]; HBArray[7] = retData[0];

                return HBArray;
            }
            else if (index == 1)
            {
                byte[] PBArray = new byte[8];
                PBArray[0] = id;
                PBArray[1] = 0x03;
                // 300 is 0x012C and 88 is 0x0058, so bytes 2 to 5 of this frame are 01 2C 00 58.
                address = 300;
                retData = BitConverter.GetBytes(address);
                PBArray[2] = retData[1]; PBArray[3] = retData[0];
                address = 88;
                retData = BitConverter.GetBytes(address);
                PBArray[4] = retData[1]; PBArray[5] = retData[0];
                address = Util.CRC.GetCRC16(PBArray, 6);
                retData = BitConverter.GetBytes(address);
                PBArray[6] = retData[1]; PBArray[7] = retData[0];

                return PBArray;
            }

            // Any index other than 0 and 1 gets null; GetPollingDataCount tells callers the valid
            // range.
            return null;
        }

        /// <summary>
        /// Reassembles the two replies of a poll cycle in the controller's data buffer. It returns
        /// true only when the second reply completes the cycle. The lengths fit a read reply of 3
        /// header bytes, 2 bytes per register and 2 CRC bytes: 3 + 100 * 2 + 2 = 205 for the first
        /// request and 3 + 88 * 2 + 2 = 181 for the second. Any other length clears the buffer and
        /// returns false, so the cycle must restart from the first reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // An empty buffer means the next packet should be the first reply; a non-empty buffer
            // means the second reply is expected.
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is buffered with its header but without its last two bytes.
                if (length == 205) controller.BufferingData(packet, 0, length - 2);
                else controller.ClearDataBuffer();
            }
            else
            {
                if (length == 181)
                {
                    // The second reply is buffered from offset 3, skipping its own three header
                    // bytes, with length - 3 as the size.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        /// <summary>
        /// 600 is the sum of the printed column widths: 100 each for temperature and humidity and
        /// 50 for each of the eight other items.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 600;
        }
        /// <summary>
        /// Draws one controller's printed block. The name sits in a 30-pixel band starting at top
        /// 70, followed by a 20-pixel row of item names and a 20-pixel row of setting and measure
        /// labels. PrintLogDataItem then draws each item's column of logged values. leftOffset is
        /// advanced by each column's width so the columns sit side by side, and true marks the
        /// two-column temperature and humidity items.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;

            int width = GetPrintPageWidth();

            // The name band spans the full page width.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;

            // The item name headers use the same widths as the data columns below: 100 for the
            // paired items and 50 for the others.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset + 0, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            // The sub-labels sit 50 pixels apart. Only the first two items have a setting column;
            // every other item shows only a measure column.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 0, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            int preTop = top;

            PrintLogDataItem(g, 213, logValues, leftOffset, top, true, PageNo);
            leftOffset += 100;

            PrintLogDataItem(g, 214, logValues, leftOffset, top, true, PageNo);
            leftOffset += 100;

            PrintLogDataItem(g, 222, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 223, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;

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

            // The last column starts 550 pixels right of the original offset and ends at the page
            // width of 600.
            PrintLogDataItem(g, 235, logValues, leftOffset, top, false, PageNo);

        }

        /// <summary>
        /// Creates and initialises the detail view before returning it, so callers receive a view
        /// ready for display.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_HVACDDC470V127_Pressure(controller, controller.Name);
            view.InitializeUI();
            return view;
        }
        #endregion

        #region << ProcessProtocol >>
        /// <summary>
        /// Creates the list item with one combined temperature/humidity field and three single
        /// temperature fields. Each field shows a "-0" placeholder until UpdateUIForControllerItem
        /// fills in real values.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper_humi2"), "-0℃ / -0%",
                Res2Str("oa_temper"), "-0℃",
                Res2Str("ea_temper"), "-0℃",
                Res2Str("mix_temp"), "-0℃",
                4, false, false, false);
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // Resets the list item's shown values when the controller did not answer.
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Refreshes the list item from a reply packet. Each value is read as a signed 16-bit
        /// register, scaled by 0.1 and formatted with one decimal, so 235 gives "23.5℃" and -15
        /// gives "-1.5℃". packet[358] chooses between the 213/214 pair and the 220/221 pair, the
        /// same pair choice TrendDataLogging makes. packet[318], [320] and [322] decide whether the
        /// OA, EA and mix fields are shown.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            short value;
            if (packet[358] == 0)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
                // Humidity is appended to the temperature text, giving for example "23.5℃ /
                // 45.0%".
                item.Value1Current += string.Format(" / {0:F1}%", value * 0.1);
            }
            else
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += string.Format(" / {0:F1}%", value * 0.1);
            }

            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
            // A zero flag hides the field. Its text is still updated, so it is current whenever
            // the field is shown again.
            if (packet[318] == 0) item.IsShowValue2 = false;
            else item.IsShowValue2 = true;

            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
            if (packet[320] == 0) item.IsShowValue3 = false;
            else item.IsShowValue3 = true;

            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", value * 0.1);
            if (packet[322] == 0) item.IsShowValue4 = false;
            else item.IsShowValue4 = true;

            // Run and warning state come from the controller's stored flags rather than from this
            // packet. Connection is set true because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Passes floor-plan updates to the panel handler's singleton instance.
            FPP_HVDDC478V127001.Instance.UpdateFPP(panel, controller, packet);
        }
        public void RunControl(Controller controller, bool bRun)
        {
            // The run command goes through XProtocolManager.ChangeBit on address 248, with bRun as
            // the new state.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 248, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {

        }
        #endregion 
    }
}
