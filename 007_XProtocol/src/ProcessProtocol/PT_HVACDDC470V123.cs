/*
 * Adapts one controller type to the shared protocol interface. It builds two polling requests,
 * joins their replies in the controller's buffer, and reads run, warning and sensor values out of
 * fixed byte offsets. Sensor readings pass through TrendDataLogging, which keeps max, min, sum and
 * count per slot on the controller, until SummaryTrendData turns each slot into a trend item keyed
 * by an address from 213 to 235 and clears the buffer. The same twelve addresses, in the same
 * order, drive GetTrendDataItems, GetTrendDataItemAddress, the Excel template and sheet, and the
 * printed page, so adding or moving a sensor means changing all of them together.
 * GetControllingString turns a changed setting's address and value into a readable line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Common;
using Common.ExcelDraw;
using XControls;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// One shared object serves every controller of this type. The methods shown keep no
    /// per-controller fields of their own and work only on the Controller, packet or worksheet
    /// passed in, so any per-controller state must live on Common.Controller.
    /// </summary>
    public class PT_HVACDDC470V123 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread reading a non-null reference outside the lock in
        /// Instance also sees a fully constructed object, not one whose constructor writes are
        /// still pending.
        /// </summary>
        private static volatile PT_HVACDDC470V123 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking. The outer null test lets every call after the first return
        /// without taking the lock. The inner test, made while holding syncRoot, stops two threads
        /// that both saw null from each creating an instance.
        /// </summary>
        public static PT_HVACDDC470V123 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Without this second check, a thread that waited on the lock would build a
                    // second instance and overwrite the one the first thread already returned.
                    if (_instance == null)
                        _instance = new PT_HVACDDC470V123();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Call to fill the parameter "string"
        /// </summary>
        /// <param name="controller">Controller instance</param>
        /// <param name="itemName">item name</param>
        /// <param name="itemUnit">item unit</param>
        /// <param name="address">Change address</param>
        /// <param name="value">real value</param>
        /// <returns>Return the meaning of the item's signal</returns>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Stays empty for any address that no case below lists, so callers get an empty string
            // rather than an exception for an address this protocol does not describe.
            string strReturn = string.Empty;

            // Every branch builds the same shape, "itemName <changed text> : <value text>", with
            // Res2Str supplying the text for each key. Only the value part differs: a number with
            // a unit, a number with the step text, or a named mode.
            switch (address)
            {
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                    // Zero is the not-in-use marker for these six settings. For example, 248 with
                    // value 0 gives "Name <changed> : <unused>", while value 15 with unit ℃ gives
                    // "Name <changed> : 15℃", with no space between the number and the unit.
                    if (value == 0)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Here -20.1, one tenth below the -20.0 end of the commented range, is the
                // not-in-use marker. The test is an exact double comparison, so only a value that
                // equals -20.1 exactly is shown as unused, and any other number prints with its
                // unit.
                case 254:
                case 255:
                    //first_oa_return_temp_deadzone_set : Range (-20 0.0, 20.0°C)
                    //second_oa_return_temp_deadzone_set : Range (-20 0.0, 20.0°C)
                    if (value == -20.1)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Same pattern with -0.1 as the marker, one tenth above the 0.0 end of the
                // commented range of 0.0 to -10.0. A value of exactly 0 is therefore printed as a
                // number, not as unused.
                case 256:
                case 257:
                    //first_oa_sa_temp_deadzone_set : Range (-0.0 ~ -10.0°C)
                    //second_oa_sa_temp_deadzone_set : Range (-0.0 ~ -10.0°C)
                    if (value == -0.1)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Plain numeric settings with no marker value. The number is printed followed
                // directly by the unit, for example 22.5 with "%" gives "Name <changed> : 22.5%".
                // Addresses outside every case, such as 270–293, 305, 314–324, 338, 342–344 and
                // 363–368, fall through and return an empty string.
                case 258:
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                case 299:
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 306:
                case 307:
                case 308:
                case 309:
                case 310:
                case 311:
                case 312:
                case 313:
                case 329:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 345:
                case 346:
                case 347:
                case 348:
                case 356:
                case 357:
                case 358:
                case 359:
                case 360:
                case 361:
                case 369:
                case 370:
                case 371:
                case 372:
                    strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Zero, 5 and 6 are named modes. Any other value, including fractions, is printed
                // as a step count with the step text appended without a space, so 3 gives "Name
                // <changed> : 3<step>".
                case 265:
                    //comp1_step_contact_set
                    if (value == 0)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // Only 0 and 1 are tested. Every other value, not just 2, is shown as heating, so
                // an out-of-range value still prints a mode name.
                case 266:
                    //comp1_change_mode_set : Range (0 unused, 1 SA Cooling, 2 SA Heating)
                    if (value == 0)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;

                // Same shape as 265, but the two named modes sit at 6 and 7 instead of 5 and 6. A
                // value of 5 here therefore prints as "5<step>", while at address 265 it prints
                // the direct-proportion text.
                case 267:
                    //comp2_step_contact_set : 
                    //  Value    Description
                    //  0		    Unused
                    //  1		    1 Step
                    //  ...		...
                    //  5		    5 Step
                    //  6		    Direct Proportion
                    //  7		    Integral Shift Proportion
                    if (value == 0)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        strReturn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // Unlike 265 and 267, the fallback prints only the step text, without the number,
                // so 1 and 2 produce identical strings. Only 0, 3 and 4 are told apart.
                case 268:
                    //free_cooling_mode_set : Range (0 Unused, 1~4 Step)
                    if (value == 0)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;

                // Values 0–7 map to named quantities, with OA, EA and RA written as literal text
                // rather than through Res2Str. Any other value, including negatives, fractions or
                // 8 and above, falls to the SA text.
                case 325:
                case 326:
                case 327:
                case 328:
                    //ee_data_3_change_data_set
                    //ee_data_4_change_data_set
                    //ee_data_5_change_data_set
                    //ee_data_6_change_data_set
                    if (value == 0)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        strReturn = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        strReturn = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        strReturn = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else
                        strReturn = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    break;

                // Two-way choice: 0 gives the wl text and every other value gives dehumi.
                case 337:
                    //ee_data_16_change_data_set
                    if (value == 0)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;

                // Zero selects the sequential-switching text, and any other value the
                // integral-shift text, for all three addresses.
                case 339:
                case 340:
                case 341:
                    //ee_data_18_change_value3_set
                    //ee_data_19_change_value3_set
                    //ee_data_20_change_value3_set
                    if (value == 0)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;

                // Zero is unused and 1 is the temperature-sensor text. Every other value, not only
                // 2, reads as pressure sensor.
                case 349:
                case 350:
                case 351:
                case 352:
                    //ee_data_22_change_data_set
                    if (value == 0)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_sensor"));
                    else
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    break;

                // On/off flags: 0 is unused and any non-zero value is used. Address 269 shares
                // this reading with 353–355 and 362, although it sits apart from them in the
                // numbering.
                case 269:
                case 353:
                case 354:
                case 355:
                case 362:
                    //ee_data_29_change_data_set
                    //ee_data_30_change_data_set
                    //ee_data_31_change_data_set
                    if (value == 0)
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strReturn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }
            return strReturn;
        }

        /// <summary>
        /// Commonly defined in all protocol
        /// </summary>
        /// <param name="controller">Controller instance</param>
        /// <param name="data">Controller packet data</param>
        /// <param name="items">Warning items</param>
        /// <returns>Current Warning items count</returns>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1, so callers can tell it apart from a count of 0. The
            // data array is not checked: it must hold at least 97 bytes, because index 96 is read,
            // or the indexing below throws.
            if (items == null)
                return -1;

            // Cleared first so the fixed keys 0–29 can be added with Add on every call. Without
            // this, a second call that found the same bit set would throw on the duplicate key.
            items.Clear();

            // Keys run 0–29 in reading order across bytes 94, 93, 96 and 95. In byte 94 only bits
            // 0x01, 0x02 and 0x10 to 0x80 are read, so bits 0x04 and 0x08 never produce an item,
            // and key 2 belongs to bit 0x10.
            UInt16 address = 94;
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

            // All eight bits of byte 93 are decoded, giving keys 6–13 in bit order from 0x01 to
            // 0x80.
            address = 93;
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

            // All eight bits of byte 96 give keys 14–21. For example, a byte value of 0x18 adds
            // keys 17 and 18.
            address = 96;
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

            // All eight bits of byte 95 give keys 22–29. For example, 0x05 adds keys 22 and 24.
            address = 95;
            if ((data[address] & 0x01) > 0)
                items.Add(22, Res2Str("dp_alarm"));
            if ((data[address] & 0x02) > 0)
                items.Add(23, Res2Str("comp5_alarm"));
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

            // The result is the number of decoded bits that were set, from 0 up to 30. It can be
            // lower than the number of set bits in bytes 93–96, because two bits of byte 94 are
            // not decoded.
            return items.Count();
        }

        /// <summary>
        /// Commonly defined in all protocol
        /// </summary>
        /// <param name="controller">Controller instance</param>
        /// <param name="data">Controller packet data</param>
        /// <returns>Controller Running status</returns>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Only bit 0 of byte 92 decides the running state, so 0x01 or 0x03 both mean running
            // and 0x02 means stopped.
            if ((data[92] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Commonly defined in all protocol
        /// </summary>
        /// <param name="controller">Controller instance</param>
        /// <param name="data">Controller packet data</param>
        /// <returns> Controller Warning Status</returns>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Any non-zero byte among 93–96 counts as a warning, including the two bits of byte 94
            // that CheckWarningData does not list. This can therefore be true while
            // CheckWarningData returns 0.
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Logging Routine !!
        /// </summary>
        /// <param name="controller">Controller instance</param>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Raw values are in tenths, so 235 becomes 23.5. Slot 0 is fed from recent_data[13]
            // and is later reported under address 213, and it is logged on every call with no
            // enable check.
            double doubleValue = controller.recent_data[13] * 0.1;       //R8 sa temp
            // A count of 0 means the slot is empty, either never logged or just cleared or
            // disabled. The first sample then seeds max, min and sum, instead of being compared
            // with figures left from an earlier period.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = doubleValue;
                controller.loggingDataForStatus[0].min = doubleValue;
                controller.loggingDataForStatus[0].sum = doubleValue;
            }
            else
            {
                if (doubleValue > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = doubleValue;

                if (doubleValue < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = doubleValue;

                // The sum is kept unrounded. Rounding happens only in SummaryTrendData, so
                // rounding errors do not build up over many samples.
                controller.loggingDataForStatus[0].sum += doubleValue;
            }
            // The count rises in both branches, so after n enabled calls it equals n and becomes
            // the divisor for the average.
            controller.loggingDataForStatus[0].count += 1;

            // Slot 1, from recent_data[14] and reported under 214, also has no enable check and
            // follows the same seed-or-update pattern.
            doubleValue = controller.recent_data[14] * 0.1;       //R9 sa humi
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = doubleValue;
                controller.loggingDataForStatus[1].min = doubleValue;
                controller.loggingDataForStatus[1].sum = doubleValue;
            }
            else
            {
                if (doubleValue > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = doubleValue;

                if (doubleValue < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = doubleValue;

                controller.loggingDataForStatus[1].sum += doubleValue;
            }
            controller.loggingDataForStatus[1].count += 1;

            // Slots 2–5 are logged only while their enable values, recent_data[149] to [152], are
            // non-zero. They read recent_data[20] to [23] and map to addresses 220–223.
            if (controller.recent_data[149] > 0)
            {
                doubleValue = controller.recent_data[20] * 0.1;       //R15 AI1
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = doubleValue;
                    controller.loggingDataForStatus[2].min = doubleValue;
                    controller.loggingDataForStatus[2].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = doubleValue;

                    if (doubleValue < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = doubleValue;

                    controller.loggingDataForStatus[2].sum += doubleValue;
                }
                controller.loggingDataForStatus[2].count += 1;
            }
            else
            {
                // Disabling only sets the count to 0. Max, min and sum keep their old numbers, but
                // the next enabled sample reseeds them. So an item switched off at any point
                // during a period loses the samples taken before that point.
                controller.loggingDataForStatus[2].count = 0;
            }

            // Same gating for slot 3: enable value recent_data[150], reading recent_data[21].
            if (controller.recent_data[150] > 0)
            {
                doubleValue = controller.recent_data[21] * 0.1;       //R16 AI2
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = doubleValue;
                    controller.loggingDataForStatus[3].min = doubleValue;
                    controller.loggingDataForStatus[3].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = doubleValue;

                    if (doubleValue < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = doubleValue;

                    controller.loggingDataForStatus[3].sum += doubleValue;
                }
                controller.loggingDataForStatus[3].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }

            // Slot 4 is gated by recent_data[151] and reads recent_data[22].
            if (controller.recent_data[151] > 0)
            {
                doubleValue = controller.recent_data[22] * 0.1;       //R17 AI3
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = doubleValue;
                    controller.loggingDataForStatus[4].min = doubleValue;
                    controller.loggingDataForStatus[4].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = doubleValue;

                    if (doubleValue < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = doubleValue;

                    controller.loggingDataForStatus[4].sum += doubleValue;
                }
                controller.loggingDataForStatus[4].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[4].count = 0;
            }

            // Slot 5 is gated by recent_data[152] and reads recent_data[23].
            if (controller.recent_data[152] > 0)
            {
                doubleValue = controller.recent_data[23] * 0.1;       //R18 AI4
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = doubleValue;
                    controller.loggingDataForStatus[5].min = doubleValue;
                    controller.loggingDataForStatus[5].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[5].max)
                        controller.loggingDataForStatus[5].max = doubleValue;

                    if (doubleValue < controller.loggingDataForStatus[5].min)
                        controller.loggingDataForStatus[5].min = doubleValue;

                    controller.loggingDataForStatus[5].sum += doubleValue;
                }
                controller.loggingDataForStatus[5].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }

            //OA T/H
            if (controller.recent_data[153] > 0)
            {
                // One enable value, recent_data[153], controls both slot 6 (recent_data[30]) and
                // slot 7 (recent_data[31]). The pair is always logged together, or reset together
                // in the else branch.
                doubleValue = controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = doubleValue;
                    controller.loggingDataForStatus[6].min = doubleValue;
                    controller.loggingDataForStatus[6].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[6].max)
                        controller.loggingDataForStatus[6].max = doubleValue;
                    
                    if (doubleValue < controller.loggingDataForStatus[6].min)
                        controller.loggingDataForStatus[6].min = doubleValue;
                    
                    controller.loggingDataForStatus[6].sum += doubleValue;
                }
                controller.loggingDataForStatus[6].count += 1;
            
                // The second value of the pair reuses doubleValue. It follows the first update so
                // that slot 6 is finished before the local is overwritten.
                doubleValue = controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = doubleValue;
                    controller.loggingDataForStatus[7].min = doubleValue;
                    controller.loggingDataForStatus[7].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[7].max)
                        controller.loggingDataForStatus[7].max = doubleValue;
                    
                    if (doubleValue < controller.loggingDataForStatus[7].min)
                        controller.loggingDataForStatus[7].min = doubleValue;
                    
                    controller.loggingDataForStatus[7].sum += doubleValue;
                }
                controller.loggingDataForStatus[7].count += 1;
            }
            else
            {
                // Both slots of the pair are reset together, so their counts always match.
                controller.loggingDataForStatus[6].count = 0;
                controller.loggingDataForStatus[7].count = 0;
            }

            //EA T/H
            if (controller.recent_data[154] > 0)
            {
                // recent_data[154] gates slots 8 and 9, read from recent_data[32] and [33] and
                // reported under 232 and 233.
                doubleValue = controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = doubleValue;
                    controller.loggingDataForStatus[8].min = doubleValue;
                    controller.loggingDataForStatus[8].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[8].max)
                        controller.loggingDataForStatus[8].max = doubleValue;
                    
                    if (doubleValue < controller.loggingDataForStatus[8].min)
                        controller.loggingDataForStatus[8].min = doubleValue;
                    
                    controller.loggingDataForStatus[8].sum += doubleValue;
                }
                controller.loggingDataForStatus[8].count += 1;
            
                doubleValue = controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = doubleValue;
                    controller.loggingDataForStatus[9].min = doubleValue;
                    controller.loggingDataForStatus[9].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[9].max)
                        controller.loggingDataForStatus[9].max = doubleValue;
                    
                    if (doubleValue < controller.loggingDataForStatus[9].min)
                        controller.loggingDataForStatus[9].min = doubleValue;
                    
                    controller.loggingDataForStatus[9].sum += doubleValue;
                }
                controller.loggingDataForStatus[9].count += 1;
            }
            else
            {
                // Same paired reset as above for slots 8 and 9.
                controller.loggingDataForStatus[8].count = 0;
                controller.loggingDataForStatus[9].count = 0;
            }

            //MIX T/H
            if (controller.recent_data[155] > 0)
            {
                // recent_data[155] gates slots 10 and 11, read from recent_data[34] and [35] and
                // reported under 234 and 235.
                doubleValue = controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[10].count == 0)
                {
                    controller.loggingDataForStatus[10].max = doubleValue;
                    controller.loggingDataForStatus[10].min = doubleValue;
                    controller.loggingDataForStatus[10].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[10].max)
                        controller.loggingDataForStatus[10].max = doubleValue;
                    
                    if (doubleValue < controller.loggingDataForStatus[10].min)
                        controller.loggingDataForStatus[10].min = doubleValue;
                    
                    controller.loggingDataForStatus[10].sum += doubleValue;
                }
                controller.loggingDataForStatus[10].count += 1;
            
                doubleValue = controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[11].count == 0)
                {
                    controller.loggingDataForStatus[11].max = doubleValue;
                    controller.loggingDataForStatus[11].min = doubleValue;
                    controller.loggingDataForStatus[11].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[11].max)
                        controller.loggingDataForStatus[11].max = doubleValue;
                    
                    if (doubleValue < controller.loggingDataForStatus[11].min)
                        controller.loggingDataForStatus[11].min = doubleValue;
                    
                    controller.loggingDataForStatus[11].sum += doubleValue;
                }
                controller.loggingDataForStatus[11].count += 1;
            }
            else
            {
                // Same paired reset for slots 10 and 11.
                controller.loggingDataForStatus[10].count = 0;
                controller.loggingDataForStatus[11].count = 0;
            }
        }

        /// <summary>
        /// Closes one logging period. It reads whatever TrendDataLogging has accumulated in the
        /// twelve slots, then calls ClearLoggingBuffer and restarts first_data_logging_time, so
        /// each call summarizes only the samples logged since the previous call.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // These locals are reused across slots. Each block overwrites all three before passing
            // them on, so nothing from an earlier slot carries over.
            double maxValue = 0, minValue = 0, avgValue = 0;
            TrendLogItems summaryItems = new TrendLogItems(controller);

            //TEMPERATURE
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);
                // The average is sum divided by count. For example, samples 23.4, 23.5 and 23.6
                // give 70.5 / 3 = 23.5. Count is known to be above zero here, so the division is
                // safe. Math.Round's default rounds exact midpoints to the even digit.
                avgValue = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avgValue = Math.Round(avgValue, 1);
                // Temperature and humidity also pass a setting value: the current recent_data[59]
                // and [60], scaled by 0.1 and taken at the moment of the summary rather than
                // averaged, along with true. The sensor slots below pass 0 and false instead.
                summaryItems.AddTrendItem(213, maxValue, avgValue, minValue, controller.recent_data[59] * 0.1, true); 
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxValue = controller.loggingDataForStatus[1].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[1].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avgValue = Math.Round(avgValue, 1);
                summaryItems.AddTrendItem(214, maxValue, avgValue, minValue, controller.recent_data[60] * 0.1, true);
            }
            if (controller.loggingDataForStatus[2].count > 0)
            {
                maxValue = controller.loggingDataForStatus[2].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[2].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avgValue = Math.Round(avgValue, 1);
                // From slot 2 on, the mapping is 2→220 through 5→223 and 6→230 through 11→235. It
                // matches GetTrendDataItemAddress, so a slot's index and its address must be
                // changed together.
                summaryItems.AddTrendItem(220, maxValue, avgValue, minValue, 0, false);
            }
            if (controller.loggingDataForStatus[3].count > 0)
            {
                maxValue = controller.loggingDataForStatus[3].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[3].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avgValue = Math.Round(avgValue, 1);
                summaryItems.AddTrendItem(221, maxValue, avgValue, minValue, 0, false);
            }
            if (controller.loggingDataForStatus[4].count > 0)
            {
                maxValue = controller.loggingDataForStatus[4].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[4].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avgValue = Math.Round(avgValue, 1);
                summaryItems.AddTrendItem(222, maxValue, avgValue, minValue, 0, false);
            }
            if (controller.loggingDataForStatus[5].count > 0)
            {
                maxValue = controller.loggingDataForStatus[5].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[5].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avgValue = Math.Round(avgValue, 1);
                summaryItems.AddTrendItem(223, maxValue, avgValue, minValue, 0, false);
            }
            if (controller.loggingDataForStatus[6].count > 0)
            {
                maxValue = controller.loggingDataForStatus[6].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[6].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avgValue = Math.Round(avgValue, 1);
                summaryItems.AddTrendItem(230, maxValue, avgValue, minValue, 0, false);
            }
            if (controller.loggingDataForStatus[7].count > 0)
            {
                maxValue = controller.loggingDataForStatus[7].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[7].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avgValue = Math.Round(avgValue, 1);
                summaryItems.AddTrendItem(231, maxValue, avgValue, minValue, 0, false);
            }
            if (controller.loggingDataForStatus[8].count > 0)
            {
                maxValue = controller.loggingDataForStatus[8].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[8].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avgValue = Math.Round(avgValue, 1);
                summaryItems.AddTrendItem(232, maxValue, avgValue, minValue, 0, false);
            }
            if (controller.loggingDataForStatus[9].count > 0)
            {
                maxValue = controller.loggingDataForStatus[9].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[9].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                avgValue = Math.Round(avgValue, 1);
                summaryItems.AddTrendItem(233, maxValue, avgValue, minValue, 0, false);
            }
            if (controller.loggingDataForStatus[10].count > 0)
            {
                maxValue = controller.loggingDataForStatus[10].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[10].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[10].sum / controller.loggingDataForStatus[10].count;
                avgValue = Math.Round(avgValue, 1);
                summaryItems.AddTrendItem(234, maxValue, avgValue, minValue, 0, false);
            }
            if (controller.loggingDataForStatus[11].count > 0)
            {
                maxValue = controller.loggingDataForStatus[11].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[11].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[11].sum / controller.loggingDataForStatus[11].count;
                avgValue = Math.Round(avgValue, 1);
                summaryItems.AddTrendItem(235, maxValue, avgValue, minValue, 0, false);
            }
            // Runs only after all twelve slots are read. Moving it earlier would make every
            // summary empty.
            controller.ClearLoggingBuffer();
            // Marks the start of the next period, so the time of the following summary's samples
            // is measured from here.
            controller.first_data_logging_time = DateTime.Now;

            return summaryItems;
        }

        #region Excel
        /// <summary>
        /// Writes one controller's block starting at column datum, then moves datum 14 columns
        /// right so the next controller's block starts just after it. Any exception gives false and
        /// leaves datum unchanged, because the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                // Layout first, then values. The value pass writes plain cell text into the grid
                // whose merges, headers and borders the layout pass has just set up.
                ExcelBaseLayoutForHVACDDC470V123Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForHVACDDC470V123Daily(worksheet, datum, log);
                // 14 columns span datum to datum+13: two each for temperature and humidity
                // (setting and measured) and one each for the ten other items.
                datum += 14;
            }
            catch
            {
                // The bare catch swallows every exception, so the caller sees only false, with no
                // detail about which cell or call failed.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists the same twelve addresses in the order GetTrendDataItemAddress uses. Only
        /// temperature and humidity get two entries, flagged true and false for setting and
        /// measure. The others get a single entry with horizontalWidth 10.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string name = controller.Name;

            ExcelTrenditems[] items = new ExcelTrenditems[]
                {
                    new ExcelTrenditems(Res2Str("temper"),
                        new ExcelTrenditem[]{new ExcelTrenditem(Res2Str("setting"), 213, true), new ExcelTrenditem(Res2Str("measure"), 213, false)}
                        ),
                    new ExcelTrenditems(Res2Str("humi"),
                        new ExcelTrenditem[]{new ExcelTrenditem(Res2Str("setting"), 214, true), new ExcelTrenditem(Res2Str("measure"), 214, false)}
                        ),
                    new ExcelTrenditems("AI1",220){horizontalWidth = 10},
                    new ExcelTrenditems("AI2",221){horizontalWidth = 10},
                    new ExcelTrenditems("AI3",222){horizontalWidth = 10},
                    new ExcelTrenditems("AI4",223){horizontalWidth = 10},
                    new ExcelTrenditems(Res2Str("oa_temper"),230){horizontalWidth = 10},
                    new ExcelTrenditems(Res2Str("oa_humi"),231){horizontalWidth = 10},
                    new ExcelTrenditems(Res2Str("ea_temper"),232){horizontalWidth = 10},
                    new ExcelTrenditems(Res2Str("ea_humi"),233){horizontalWidth = 10},
                    new ExcelTrenditems(Res2Str("mix_temp"),234){horizontalWidth = 10},
                    new ExcelTrenditems(Res2Str("mix_humi"),235){horizontalWidth = 10},
                };
            ExcelTrendGroup group = new ExcelTrendGroup(name, items);
            return group;
        }

        /// <summary>
        /// EPPlus GetAddress takes the row first, then the column, so datum is a column index here.
        /// Row 4 holds the controller name, row 5 the item labels, row 6 the setting and measure
        /// headers, and record k is written later at row k+7.
        /// </summary>
        private void ExcelBaseLayoutForHVACDDC470V123Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int iy;

            string cellAddress = string.Empty;
            //StoreName(ez)
            iy = datum + 13;
            // The controller name is merged across row 4 from column datum to datum+13, the full
            // width of the block.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, iy);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            //TEMP
            iy = datum;
            // The temperature label is merged over columns datum and datum+1 in row 5, above its
            // setting and measure headers.
            iy += 1;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, iy);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            //HUMI
            iy = datum + 1;
            // This makes iy datum+2. C# evaluates the arguments left to right, so the ++iy in the
            // call below merges columns datum+2 and datum+3 for humidity and leaves iy at datum+3.
            iy += 1;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 5, ++iy);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));

            //AI1
            iy += 1;
            // Items without a setting have one column, and their label is merged down rows 5–6
            // because no header sits under it. AI1 lands at datum+4, and each iy++ below moves one
            // column right, ending with mix humidity at datum+13.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6, iy);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor7,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "AI1");

            //AI2
            iy++;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6, iy);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor8,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "AI2");

            //AI3
            iy++;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6, iy);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor9,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "AI3");

            //AI4
            iy++;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6, iy);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor10,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "AI4");

            //OA Temp
            iy++;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6, iy);
            ws.Cells[cellAddress].Merge = true;
            // The six outside, exhaust and mix labels share excelCellColor11, while AI1 to AI4
            // each get their own colour, 7 to 10.
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            //OA Humi
            iy++;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6, iy);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            //EA Temp
            iy++;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6, iy);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            //EA Humi
            iy++;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6, iy);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            //MIX Temp
            iy++;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6, iy);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            //MIX Humi
            iy++;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6, iy);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            // Row 6 headers for the two paired items: setting at columns datum and datum+2,
            // measure at datum+1 and datum+3.
            iy = datum;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, iy);
            SetExcelText(ws, cellAddress, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column sets the width of the whole sheet column, so it also changes any other
            // content in that column, above or below this block.
            ws.Column(iy).Width = 6.63;

            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++iy);
            SetExcelText(ws, cellAddress, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(iy).Width = 6.63;

            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++iy);
            SetExcelText(ws, cellAddress, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(iy).Width = 6.63;

            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++iy);
            SetExcelText(ws, cellAddress, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(iy).Width = 6.63;

            iy = datum + 13;
            // Outer border from row 4 down to row 6+DAILY_REPORT_TOTAL_RECORD_COUNT, which is the
            // last record row, since record k goes to row k+7. For example, 24 records fill rows
            // 7–30. It spans columns datum to datum+13.
            SetBorderAround(ws,
                OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(4, iy),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, iy),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            //Merge Line TEMP/HUMI/AI1....
            iy = datum + 13;
            // Thin top and bottom edges on the row 5 label band across the full block width.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, iy);
            ws.Cells[cellAddress].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //SETTING/MEASURE Line
            iy = datum;
            iy += 13;
            // A line under the row 6 headers, separating them from the first record row.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, iy);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //SETTING/MEASURE
            iy = datum + 1;
            // A dotted left edge on column datum+1, from row 6 to the last record row, divides the
            // temperature setting and measured columns.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, iy, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, iy);
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            //TEMP
            iy = datum + 2;
            // The inline assignment iy = iy + 1 runs after the start column has been read, so this
            // range covers columns datum+2 and datum+3 and leaves iy at datum+3. Each later step
            // of +2 then outlines one column: datum+5, +7, +9, +11 and finally datum+13.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, iy = iy + 1);
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //HUMI
            iy += 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, iy);
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //AI1
            iy += 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, iy);
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //AI2
            iy += 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, iy);
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //AI3
            iy += 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, iy);
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //AI4
            iy += 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, iy);
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //MIX Temp
            iy += 2;
            // Column datum+13 gets only a left edge; its right side is the outer border drawn
            // above.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, iy, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, iy);
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //Last Merge Line
            iy = datum + 13;
            // A dotted bottom edge on each record row except the last, rows 7 to
            // DAILY_REPORT_TOTAL_RECORD_COUNT+5. The last row, 6+DAILY_REPORT_TOTAL_RECORD_COUNT,
            // takes its bottom edge from the outer border.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, iy);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows of the block laid out above. For each address it walks k from 0 to
        /// DAILY_REPORT_TOTAL_RECORD_COUNT−1 and writes only entries whose bSet is true, at row
        /// k+7. Because datum is a copy, shifting it here does not touch ExcelPrintData's own
        /// datum.
        /// </summary>
        private void ExcelPrintDataForHVACDDC470V123Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<UInt16, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;
            // A null dictionary writes no values and is not reported as a failure, so
            // ExcelPrintData still returns true with an empty grid.
            if (logValues == null)
                return;

            int iy;
            string address = string.Empty;

            iy = datum;
            // iy becomes datum+1, the measured column for temperature. The setting value goes to
            // column datum itself.
            iy += 1;

            {
                UInt16 startAddress = 213;
                Common.LogValue[] curValues = null;
                // An address missing from the dictionary, or holding null, leaves its columns
                // blank. Each array found must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
                // entries, or curValues[k] throws and ExcelPrintData returns false.
                if (logValues.ContainsKey(startAddress))
                {
                    if (logValues.TryGetValue(startAddress, out curValues))
                    {
                        if (curValues != null)
                        {
                            for (int k = 0; k < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                            {
                                if (curValues[k].bSet == true)
                                {
                                    // guide goes to the setting column datum and avg to the
                                    // measured column iy, both on row k+7. Record 0 therefore
                                    // lands in row 7, just under the headers.
                                    address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, datum);
                                    SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, curValues[k].guide);
                                    address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, iy);
                                    SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, curValues[k].avg);
                                }
                            }
                        }
                    }
                }
            }

            // Shifts two columns right for humidity: setting at original datum+2, measured at
            // datum+3.
            datum += 2;
            iy = datum + 1;

            {
                UInt16 startAddress = 214;
                Common.LogValue[] curValues = null;
                if (logValues.ContainsKey(startAddress))
                {
                    if (logValues.TryGetValue(startAddress, out curValues))
                    {
                        if (curValues != null)
                        {
                            for (int k = 0; k < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                            {
                                if (curValues[k].bSet == true)
                                {
                                    address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, datum);
                                    SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, curValues[k].guide);
                                    address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, iy);
                                    SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, curValues[k].avg);
                                }
                            }
                        }
                    }
                }
            }
            // iy now reaches original datum+4, AI1's column. Each later block moves one column
            // right.
            iy += 1;

            #region No Have setting
            {
                // Items without a setting write only avg. Addresses 220–223, then 230–235, take
                // columns datum+4 to datum+13 in the same order the layout labels them.
                UInt16 startAddress = 220;
                Common.LogValue[] curValues = null;
                if (logValues.ContainsKey(startAddress))
                {
                    if (logValues.TryGetValue(startAddress, out curValues))
                    {
                        if (curValues != null)
                        {
                            for (int k = 0; k < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                            {
                                if (curValues[k].bSet == true)
                                {
                                    address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, iy);
                                    SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, curValues[k].avg);
                                }
                            }
                        }
                    }
                }
            }
            // Advances to AI2's column, original datum+5.
            iy += 1;
            #endregion
            #region No Have setting
            {
                UInt16 startAddress = 221;
                Common.LogValue[] curValues = null;
                if (logValues.ContainsKey(startAddress))
                {
                    if (logValues.TryGetValue(startAddress, out curValues))
                    {
                        if (curValues != null)
                        {
                            for (int k = 0; k < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                            {
                                if (curValues[k].bSet == true)
                                {
                                    address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, iy);
                                    SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, curValues[k].avg);
                                }
                            }
                        }
                    }
                }
            }
            iy += 1;
            #endregion

            #region No Have setting
            {
                UInt16 startAddress = 222;
                Common.LogValue[] curValues = null;
                if (logValues.ContainsKey(startAddress))
                {
                    if (logValues.TryGetValue(startAddress, out curValues))
                    {
                        if (curValues != null)
                        {
                            for (int k = 0; k < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                            {
                                if (curValues[k].bSet == true)
                                {
                                    address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, iy);
                                    SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, curValues[k].avg);
                                }
                            }
                        }
                    }
                }
            }
            iy += 1;
            #endregion
            #region No Have setting
            {
                UInt16 startAddress = 223;
                Common.LogValue[] curValues = null;
                if (logValues.ContainsKey(startAddress))
                {
                    if (logValues.TryGetValue(startAddress, out curValues))
                    {
                        if (curValues != null)
                        {
                            for (int k = 0; k < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                            {
                                if (curValues[k].bSet == true)
                                {
                                    address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, iy);
                                    SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, curValues[k].avg);
                                }
                            }
                        }
                    }
                }
            }
            iy += 1;
            #endregion

            #region No Have setting
            {
                // 230 follows 223 in the very next column. The jump in address numbers leaves no
                // gap in the columns.
                UInt16 startAddress = 230;
                Common.LogValue[] curValues = null;
                if (logValues.ContainsKey(startAddress))
                {
                    if (logValues.TryGetValue(startAddress, out curValues))
                    {
                        if (curValues != null)
                        {
                            for (int k = 0; k < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                            {
                                if (curValues[k].bSet == true)
                                {
                                    address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, iy);
                                    SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, curValues[k].avg);
                                }
                            }
                        }
                    }
                }
            }
            iy += 1;
            #endregion
            #region No Have setting
            {
                UInt16 startAddress = 231;
                Common.LogValue[] curValues = null;
                if (logValues.ContainsKey(startAddress))
                {
                    if (logValues.TryGetValue(startAddress, out curValues))
                    {
                        if (curValues != null)
                        {
                            for (int k = 0; k < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                            {
                                if (curValues[k].bSet == true)
                                {
                                    address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, iy);
                                    SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, curValues[k].avg);
                                }
                            }
                        }
                    }
                }
            }
            iy += 1;
            #endregion

            #region No Have setting
            {
                UInt16 startAddress = 232;
                Common.LogValue[] curValues = null;
                if (logValues.ContainsKey(startAddress))
                {
                    if (logValues.TryGetValue(startAddress, out curValues))
                    {
                        if (curValues != null)
                        {
                            for (int k = 0; k < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                            {
                                if (curValues[k].bSet == true)
                                {
                                    address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, iy);
                                    SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, curValues[k].avg);
                                }
                            }
                        }
                    }
                }
            }
            iy += 1;
            #endregion
            #region No Have setting
            {
                UInt16 startAddress = 233;
                Common.LogValue[] curValues = null;
                if (logValues.ContainsKey(startAddress))
                {
                    if (logValues.TryGetValue(startAddress, out curValues))
                    {
                        if (curValues != null)
                        {
                            for (int k = 0; k < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                            {
                                if (curValues[k].bSet == true)
                                {
                                    address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, iy);
                                    SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, curValues[k].avg);
                                }
                            }
                        }
                    }
                }
            }
            // Advances to the mix temperature column, original datum+12. Address 235 below fills
            // the last column, datum+13.
            iy += 1;
            #endregion

            #region No Have setting
            {
                UInt16 startAddress = 234;
                Common.LogValue[] curValues = null;
                if (logValues.ContainsKey(startAddress))
                {
                    if (logValues.TryGetValue(startAddress, out curValues))
                    {
                        if (curValues != null)
                        {
                            for (int k = 0; k < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                            {
                                if (curValues[k].bSet == true)
                                {
                                    address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, iy);
                                    SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, curValues[k].avg);
                                }
                            }
                        }
                    }
                }
            }
            iy += 1;
            #endregion
            #region No Have setting
            {
                UInt16 startAddress = 235;
                Common.LogValue[] curValues = null;
                if (logValues.ContainsKey(startAddress))
                {
                    if (logValues.TryGetValue(startAddress, out curValues))
                    {
                        if (curValues != null)
                        {
                            for (int k = 0; k < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                            {
                                if (curValues[k].bSet == true)
                                {
                                    address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, iy);
                                    SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, curValues[k].avg);
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Names the twelve trend items in slot order. Position i here must match
        /// GetTrendDataItemAddress(i) and the summary slots, so these lists change together.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            // A null list returns -1 rather than throwing. Otherwise the list is cleared and
            // refilled, so the result is always 12.
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("AI1");
            items.Add("AI2");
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
        /// Maps a list position to its trend address. Any index outside 0–11, including negatives,
        /// returns 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 wordAddress = 0xFFFF;
            if (index == 0) wordAddress = 213;
            else if (index == 1) wordAddress = 214;
            else if (index == 2) wordAddress = 220;
            else if (index == 3) wordAddress = 221;
            else if (index == 4) wordAddress = 222;
            else if (index == 5) wordAddress = 223;
            else if (index == 6) wordAddress = 230;
            else if (index == 7) wordAddress = 231;
            else if (index == 8) wordAddress = 232;
            else if (index == 9) wordAddress = 233;
            else if (index == 10) wordAddress = 234;
            else if (index == 11) wordAddress = 235;
            return wordAddress;
        }

        /// <summary>
        /// Matches the two request frames GetPollingData builds for index 0 and index 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Refer as CommonRoutine, RTUPollingThread::DoPollingHVACDDC470V123
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 address;
            byte[] returnValue = null;
            // Index 0 builds an 8-byte Modbus RTU read request: unit id, function 3, start word
            // 200, count 100, then the CRC. Index 1 asks for 73 words from 300. Any other index
            // skips both branches and returns the still-null returnValue.
            if (index == 0)
            {
                byte[] buffer = new byte[8];

                buffer[0] = id;
                buffer[1] = 3;
                address = 200;
                // BitConverter returns the host's byte order. Writing element [1] before [0] puts
                // the high byte first on a little-endian host, so 200 (0x00C8) becomes 0x00, 0xC8.
                returnValue = BitConverter.GetBytes(address);
                buffer[2] = returnValue[1];
                buffer[3] = returnValue[0];
                address = 100;
                returnValue = BitConverter.GetBytes(address);
                buffer[4] = returnValue[1];
                buffer[5] = returnValue[0];
                // The CRC is computed over the first 6 bytes and written in the same [1]-then-[0]
                // order as the fields above.
                address = Util.CRC.GetCRC16(buffer, 6);
                returnValue = BitConverter.GetBytes(address);
                buffer[6] = returnValue[1];
                buffer[7] = returnValue[0];
                return buffer;
            }
            else if (index == 1)
            {
                byte[] buffer = new byte[8];

                buffer[0] = id;
                buffer[1] = 3;
                // The second block reads 73 words, 300 to 372, which is the upper end of the
                // addresses GetControllingString handles. The first block covers 200–299.
                address = 300;
                returnValue = BitConverter.GetBytes(address);
                buffer[2] = returnValue[1];
                buffer[3] = returnValue[0];
                address = 73;
                returnValue = BitConverter.GetBytes(address);
                buffer[4] = returnValue[1];
                buffer[5] = returnValue[0];
                address = Util.CRC.GetCRC16(buffer, 6);
                returnValue = BitConverter.GetBytes(address);
                buffer[6] = returnValue[1];
                buffer[7] = returnValue[0];
                return buffer;
            }
            return returnValue;
        }

        /// <summary>
        /// Refer as CommonRoutine RTUPollingThread::RecvHVACDDC470V123 function.
        /// </summary>
        /// <param name="controller">Controller instance address</param>
        /// <param name="packet">Receive data from port</param>
        /// <param name="length">Packet length</param>
        /// <returns></returns>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // Two-step assembly keyed on DataBufferingCount. With nothing buffered, only a
            // 205-byte reply is accepted (3 header bytes, 100 words × 2 = 200 data bytes, 2 CRC
            // bytes), and it is stored without its last 2 bytes. Once data is buffered, only a
            // 151-byte reply (3 + 73 × 2 + 2) is accepted.
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)
                {
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    // Any other length drops the buffer, so assembly restarts with the next
                    // first-block reply.
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if (length == 151)
                {
                    // The second reply is stored from offset 3, skipping its header, so its words
                    // follow the first block's data in the buffer.
                    controller.BufferingData(packet, 3, length - 3);
                    // Returns true only once the second part is stored. A valid first part alone
                    // still returns false, and the length is the only check made here.
                    return true;
                }
                else
                {
                    // A wrong second length discards the stored first part too, so a half-filled
                    // buffer is never reported as complete.
                    controller.ClearDataBuffer();
                }

            }
            return false;
        }

        /// <summary>
        /// 700 is 100 + 100 for the two paired items plus ten 50-wide single columns, the widths
        /// PrintLogData uses.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 700;
        }

        /// <summary>
        /// Draws three header bands starting at y 70: the name, 30 high, then item labels and
        /// setting/measure labels, 20 high each. It then prints one column of logged values per
        /// address, left to right, in the same order as the Excel block.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;
            //temper, humi,
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI1", g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 650, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            //Setting, Measure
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
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 650, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int tLeft = topOffset;
            // Each call is placed at the current leftOffset, which then grows by that column's
            // width: 100 for the paired items, 50 for the rest. This keeps the values under the
            // header cells drawn above.
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, true, PageNo); //temper
            leftOffset += 100;
            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, true, PageNo); //humi
            leftOffset += 100;
            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, false, PageNo); //ai1
            leftOffset += 50;
            PrintLogDataItem(g, 221, logValues, leftOffset, topOffset, false, PageNo); //ai2
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, false, PageNo); //ai3
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, false, PageNo); //ai4
            leftOffset += 50;
            PrintLogDataItem(g, 230, logValues, leftOffset, topOffset, false, PageNo); //oa temper
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, topOffset, false, PageNo); //oa humi
            leftOffset += 50;
            PrintLogDataItem(g, 232, logValues, leftOffset, topOffset, false, PageNo); //ea temp
            leftOffset += 50;
            PrintLogDataItem(g, 233, logValues, leftOffset, topOffset, false, PageNo); //ea humi
            leftOffset += 50;
            PrintLogDataItem(g, 234, logValues, leftOffset, topOffset, false, PageNo); //mix temp
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, topOffset, false, PageNo); //mix humi
        }

        /// <summary>
        /// Builds the detail view and calls InitializeUI before returning it, so callers receive a
        /// view whose UI is already set up.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            Common.Controller c = controller;
            XProtocol.DetailView.BaseDetailView detailView = new DetailView.DV_HVACDDC470V123_2(c, c.Name);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Starts the list item with placeholder texts, "-0℃ / -0%" and "-0℃".
        /// UpdateUIForControllerItem replaces them with decoded readings, and
        /// NoReplyForControllerItem resets them through InitDataForNoReply.
        /// </summary>
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper_humi2"), "-0℃ / -0%",
                Res2Str("oa_temper"), "-0℃", Res2Str("ea_temper"), "-0℃", Res2Str("mix_temp"), "-0℃", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads big-endian signed 16-bit words. The later packet byte goes into bytes[0], so
        /// BitConverter on a little-endian host sees the low byte first. For example,
        /// packet[29]=0x00 and packet[30]=0xEB give 235, shown as 23.5℃. The pairs 29–30, 31–32,
        /// 63–64, 67–68 and 71–72 fit the offset 3 + 2×(n−200) for n = 213, 214, 230, 232 and 234.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] bytes = new byte[2];
            bytes[0] = packet[30];
            bytes[1] = packet[29];
            // Int16 keeps negative readings: 0xFF followed by 0xF6 gives -10, shown as -1.0℃.
            Int16 r32 = BitConverter.ToInt16(bytes, 0);
            item.Value1Current = string.Format("{0:F1}℃", r32 * 0.1);

            bytes[0] = packet[32];
            bytes[1] = packet[31];
            r32 = BitConverter.ToInt16(bytes, 0);
            item.Value1Current += string.Format(" / {0:F1}%", r32 * 0.1);

            //OA Temp
            bytes[0] = packet[64];
            bytes[1] = packet[63];
            r32 = BitConverter.ToInt16(bytes, 0);
            item.Value2Current = string.Format("{0:F1}℃", r32 * 0.1);
            // The outside, exhaust and mix values are hidden when their flag byte (310, 312 or
            // 314) is zero. Their text is still rewritten either way, so it is current when the
            // flag turns on.
            if (packet[310] == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            //EA Temp
            bytes[0] = packet[68];
            bytes[1] = packet[67];
            r32 = BitConverter.ToInt16(bytes, 0);
            item.Value3Current = string.Format("{0:F1}℃", r32 * 0.1);
            if (packet[312] == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            //MIX Temp
            bytes[0] = packet[72];
            bytes[1] = packet[71];
            r32 = BitConverter.ToInt16(bytes, 0);
            item.Value4Current = string.Format("{0:F1}℃", r32 * 0.1);
            if (packet[314] == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // Running and warning come from the controller's own state, not from this packet.
            // IsConnected is set true on every update.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan drawing is passed to the FPP_HVDDC470V110001 singleton with the same
            // controller and packet.
            XProtocol.FPPProcess.FPP_HVDDC470V110001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Passes address 244 and 1 to XProtocolManager's ChangeBit, with bRun choosing between
            // the Run and Stop texts. Under the 3 + 2×(n−200) layout, byte 92, read by
            // CheckControllerIsRunning, is the second byte of word 244.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
