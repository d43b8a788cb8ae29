/*
 * Adapts one HVAC controller model to the shared protocol layer. It builds the two Modbus read
 * requests the poller sends, collects the two replies into the controller's data buffer, and reads
 * run and alarm state from fixed byte offsets. The same data feeds three consumers: the controller
 * tile, a trend pipeline, and the daily Excel and printed reports. In the trend pipeline,
 * TrendDataLogging accumulates samples and SummaryTrendData turns them into per-channel max,
 * average and minimum. Twelve trend channels are keyed 0x00d5, 0x00d6, 0x00dc to 0x00df and 0x00e6
 * to 0x00eb, and the trend, export and print methods use them in that order. One shared instance
 * comes from Instance(), while running statistics are kept on the Controller passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Drawing;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// For HVAC_DDC470_C5H3HU2V120
    /// </summary>
    public class PT_HVACDDC470C5H3HU2V120 : BaseProcessProtocolData, IProcessProtocolData
    {

        #region Singleton Pattern
        /// <summary>
        /// Holds the one shared instance; volatile so a thread that finds it non-null outside the
        /// lock also sees a fully constructed object.
        /// </summary>
        private static volatile PT_HVACDDC470C5H3HU2V120 _instance = null;
        /// <summary>
        /// Lock object used only while the shared instance is being created.
        /// </summary>
        private static object syncRoot = new object();
        /// <summary>
        /// Returns the shared instance, creating it on first use. Callers may reach this from
        /// several threads, so creation goes through double-checked locking.
        /// </summary>
        public static PT_HVACDDC470C5H3HU2V120 Instance()
        {
            // The outer null test lets every call after the first return without taking the lock.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Tested again inside the lock because two threads can both pass the outer
                    // test; only the first one to enter builds the instance, the second finds it
                    // set.
                    if (_instance == null)
                        _instance = new PT_HVACDDC470C5H3HU2V120();
                }
            }
            return _instance;
        }
        #endregion
        /// <summary>
        /// Builds the log message shown when a setting at the given address is changed: item name,
        /// the localized word for changed, then a text for the new value. Each case group decides
        /// whether the value is printed with its unit or replaced by a localized label. Addresses
        /// not listed fall to the default and return an empty string, so callers get no message for
        /// them.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for addresses not handled below.
            string msg = string.Empty;
            switch (address)
            {
                #region Step Up
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                    // A value of 0 means the step is switched off, so the unused label replaces
                    // the number; any other value prints with itemUnit, for example 3 with
                    // itemUnit "%" gives ": 3%".
                    if (value == 0.0f)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion

                #region Offset
                // For these two addresses the off marker is -20.1 rather than 0. The test is an
                // exact double equality, so only a value arriving as exactly -20.1 maps to unused,
                // and 0 prints as a number.
                case 254:
                case 255:
                    if (value == -20.1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:
                case 257:
                    // Same pattern for addresses 256 and 257, with -0.1 as the off marker.
                    if (value == -0.1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion

                #region Value Value/Unit
                // Plain numeric settings. The value is always printed followed by itemUnit, with
                // no off marker, so 0 prints as "0" plus the unit.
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

                case 365:
                case 366:
                case 367:
                case 368:
                case 369:
                case 370:
                case 371:
                case 372:

                    // value is formatted with the current culture's default double text, so no
                    // rounding is applied here.
                    msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion

                #region Power On Mode
                case 265:
                    // Mode codes: 0 is unused, 6 and 7 are the two proportional modes, and any
                    // other code prints as a number followed by the localized step word, for
                    // example 3 gives "3" plus that word.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                #endregion

                #region Power Off Mode
                case 266:
                    // Only three outcomes: 0 is unused, 1 is cooling, and every other value,
                    // including 2 or any out-of-range code, is reported as heating.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling") );
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));

                    break;
                #endregion
                #region Zone Temper Control Mode
                case 267:
                    // Same shape as address 265, but the proportional codes here are 4 and 5, so 6
                    // or 7 fall through to the numbered step branch.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 4)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 5)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));

                    break;
                #endregion

                #region Zone Humi Control Mode
                case 268:
                    // Proportional codes are 3 and 4. The fallback prints only the step label with
                    // no number, so values 1, 2 and 5 all give the same text.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                #endregion

                #region Room PID Control Target
                case 325:
                case 326:
                case 327:
                case 328:
                    // Codes 0 to 4 map to localized labels and 5 to 7 to the literal names OA, EA
                    // and RA. Every other value, including 8 and any negative or fractional one,
                    // ends in the final SA branch.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if(value == 5)
                        msg = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if(value == 6)
                        msg = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if(value == 7)
                        msg = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else
                        msg = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    
                    break;
                #endregion

                #region Dehumi Method
                case 337:
                    // 0 selects the wl label; any nonzero value gives dehumi.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                #endregion

                #region Comp Control Mode
                case 339:
                case 340:
                case 341:
                    // Shared by three addresses: 0 gives sequencial_switching and any other value
                    // integral_shift.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                #endregion

                #region Heater Seq
                case 349:
                case 350:
                case 351:
                case 352:
                    // 0 is unused, 1 is temper_sensor, and any other value is pressure_sensor.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_sensor"));
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    break;
                #endregion

                #region Unused or Used
                case 269:
                case 353:
                case 354:
                case 355:
                case 362:
                    // On/off settings: 0 reports unused and any nonzero value used.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                
                #endregion
                // Unlisted addresses leave msg empty.
                default:
                    break;
            }

            return msg;
        }

        /// <summary>
        /// Fills items with one localized alarm text per set flag bit in bytes 93 to 96 of data and
        /// returns how many were added, or -1 when items is null. Keys run 0 to 29 in the order the
        /// bytes are read (94, 93, 96, 95), so a key always names the same bit. Clearing first
        /// makes the dictionary reflect only this call, and each key is added once per call.
        /// Example: data[94] = 0x11 sets masks 1 and 16, giving keys 0 and 2 and a return of 2.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();
            // Byte 94 is read first. Only masks 1, 2, 16, 32, 64 and 128 are mapped, so masks 4
            // and 8 of this byte produce no item.
            ushort startOffset = (ushort)94;

           
            if ((data[startOffset] & 1) > 0)
                items.Add(0, Res2Str("sa_fan"));

            if ((data[startOffset] & 2) > 0)
                items.Add(1, Res2Str("ra_fan"));

            if ((data[startOffset] & 16) > 0)
                items.Add(2, Res2Str("ai1_sensor"));

            if ((data[startOffset] & 32) > 0)
                items.Add(3, Res2Str("ai2_sensor"));

            if ((data[startOffset] & 64) > 0)
                items.Add(4, Res2Str("ai3_sensor"));

            if ((data[startOffset] & 128) > 0)
                items.Add(5, Res2Str("ai4_sensor"));

            // Byte 93 maps all eight bits, lowest first, to keys 6 to 13.
            startOffset = (ushort)93;
            if ((data[startOffset] & 1) > 0)
                items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[startOffset] & 2) > 0)
                items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[startOffset] & 4) > 0)
                items.Add(8, Res2Str("comp1_alarm"));
            if ((data[startOffset] & 8) > 0)
                items.Add(9, Res2Str("comp2_alarm"));
            if ((data[startOffset] & 16) > 0)
                items.Add(10, Res2Str("comp3_alarm"));
            if ((data[startOffset] & 32) > 0)
                items.Add(11, Res2Str("comp4_alarm"));
            if ((data[startOffset] & 64) > 0)
                items.Add(12, Res2Str("heater_alarm"));
            if ((data[startOffset] & 128) > 0)
                items.Add(13, Res2Str("humidifier_alarm"));

            // Byte 96 maps all eight bits to keys 14 to 21.
            startOffset = (ushort)96;
            if ((data[startOffset] & 1) > 0)
                items.Add(14, Res2Str("wl") );
            if ((data[startOffset] & 2) > 0)
                items.Add(15, Res2Str("water_level_meter_check") );
            if ((data[startOffset] & 4) > 0)
                items.Add(16, Res2Str("low_water_level") );
            if ((data[startOffset] & 8) > 0)
                items.Add(17, Res2Str("alarm_low_temper") );
            if ((data[startOffset] & 16) > 0)
                items.Add(18, Res2Str("alarm_high_temper") );
            if ((data[startOffset] & 32) > 0)
                items.Add(19, Res2Str("low_humi_alarm") );
            if ((data[startOffset] & 64) > 0)
                items.Add(20, Res2Str("high_humi_alarm") );
            if ((data[startOffset] & 128) > 0)
                items.Add(21, Res2Str("water_supply_alarm") );

            // Byte 95 maps all eight bits to keys 22 to 29.
            startOffset = (ushort)95;
            if ((data[startOffset] & 1) > 0)
                items.Add(22, Res2Str("dp_alarm") );
            if ((data[startOffset] & 2) > 0)
                items.Add(23, Res2Str("comp5_alarm") );
            if ((data[startOffset] & 4) > 0)
                items.Add(24, Res2Str("oa_temper_sensor") );
            if ((data[startOffset] & 8) > 0)
                items.Add(25, Res2Str("oa_humi_sensor" ));
            if ((data[startOffset] & 16) > 0)
                items.Add(26, Res2Str("ea_temper_sensor") );
            if ((data[startOffset] & 32) > 0)
                items.Add(27, Res2Str("ea_humi_sensor") );
            if ((data[startOffset] & 64) > 0)
                items.Add(28, Res2Str("mix_temp_sensor" ));
            if ((data[startOffset] & 128) > 0)
                items.Add(29, Res2Str("mix_humi_sensor" ));
            

            // Equals the number of set, mapped bits, so it ranges from 0 to 30.
            return items.Count();
        }

        /// <summary>
        /// Reports running when bit 0 of byte 92 is set; the other bits of that byte are not looked
        /// at.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            if ((data[92] & 1) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Reports a warning when any bit of bytes 93 to 96 is set. This is wider than
        /// CheckWarningData, so masks 4 or 8 in byte 94 make this true while that method's item
        /// list stays empty.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0 )
                return true;
            return false;
        }

        /// <summary>
        /// Data Logging for Real Time Report 
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Adds one sample to each of twelve running statistics in
            // controller.loggingDataForStatus, indexed 0 to 11 in the same order as the trend
            // keys. Each raw value from recent_data is scaled by 0.1, so a raw 235 becomes 23.5.
            // The statistics stay on the controller until SummaryTrendData reads them. This method
            // must therefore run at least once between summaries for a channel to appear.
            double dTemp = 0.0f;

            #region SA
            // SA channel, slot 0, is sampled on every call. A count of 0 makes the sample seed
            // max, min and sum, overwriting whatever the slot held. Otherwise the sample widens
            // max and min and adds to sum. Example: samples 23.5 then 24.1 give max 24.1, min
            // 23.5, sum 47.6 and count 2.
            dTemp = controller.recent_data[13] * 0.1;
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = dTemp;
                controller.loggingDataForStatus[0].min = dTemp;
                controller.loggingDataForStatus[0].sum = dTemp;
            }
            else
            {
                if (dTemp > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = dTemp;
                if (dTemp < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = dTemp;
                controller.loggingDataForStatus[0].sum += dTemp;
            }
            // count is what SummaryTrendData divides sum by and what marks the slot as holding
            // data.
            controller.loggingDataForStatus[0].count++;
            #endregion

            #region RA
            // Slot 1 follows the same rule from recent_data[14], also with no enable flag.
            dTemp = controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = dTemp;
                controller.loggingDataForStatus[1].min = dTemp;
                controller.loggingDataForStatus[1].sum = dTemp;
            }
            else
            {
                if (dTemp > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = dTemp;
                if (dTemp < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = dTemp;
                controller.loggingDataForStatus[1].sum += dTemp;
            }
            controller.loggingDataForStatus[1].count++;
            #endregion

            #region AI1
            // Slots 2 to 11 are sampled only while their enable value in recent_data (149 onward)
            // is above zero. AI1 uses flag 149 and value 20.
            if (controller.recent_data[149] > 0)
            {
                dTemp = controller.recent_data[20] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = dTemp;
                    controller.loggingDataForStatus[2].min = dTemp;
                    controller.loggingDataForStatus[2].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = dTemp;
                    controller.loggingDataForStatus[2].sum += dTemp;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                // Resetting count when the input is disabled makes SummaryTrendData skip this
                // slot. The stale max, min and sum are then overwritten by the next seed once the
                // input is enabled again.
                controller.loggingDataForStatus[2].count = 0;
            }
            #endregion

            #region AI2
            // AI2 uses flag 150 and value 21; AI3 and AI4 follow with 151 and 22, and 152 and 23.
            if (controller.recent_data[150] > 0)
            {
                dTemp = controller.recent_data[21] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = dTemp;
                    controller.loggingDataForStatus[3].min = dTemp;
                    controller.loggingDataForStatus[3].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = dTemp;
                    controller.loggingDataForStatus[3].sum += dTemp;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }
            #endregion

            #region AI3
            if (controller.recent_data[151] > 0)
            {
                dTemp = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = dTemp;
                    controller.loggingDataForStatus[4].min = dTemp;
                    controller.loggingDataForStatus[4].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = dTemp;
                    controller.loggingDataForStatus[4].sum += dTemp;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                controller.loggingDataForStatus[4].count = 0;
            }
            #endregion

            #region AI4
            if (controller.recent_data[152] > 0)
            {
                dTemp = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = dTemp;
                    controller.loggingDataForStatus[5].min = dTemp;
                    controller.loggingDataForStatus[5].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = dTemp;
                    controller.loggingDataForStatus[5].sum += dTemp;
                }
                controller.loggingDataForStatus[5].count++;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }
            #endregion

            #region OA Temper
            // OA temperature and humidity (slots 6 and 7) both depend on recent_data[153], so they
            // start and stop together.
            if (controller.recent_data[153] > 0)
            {
                dTemp = controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = dTemp;
                    controller.loggingDataForStatus[6].min = dTemp;
                    controller.loggingDataForStatus[6].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[6].max) controller.loggingDataForStatus[6].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[6].min) controller.loggingDataForStatus[6].min = dTemp;
                    controller.loggingDataForStatus[6].sum += dTemp;
                }
                controller.loggingDataForStatus[6].count++;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }
            #endregion

            #region OA Humi
            if (controller.recent_data[153] > 0)
            {
                dTemp = controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = dTemp;
                    controller.loggingDataForStatus[7].min = dTemp;
                    controller.loggingDataForStatus[7].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[7].max) controller.loggingDataForStatus[7].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[7].min) controller.loggingDataForStatus[7].min = dTemp;
                    controller.loggingDataForStatus[7].sum += dTemp;
                }
                controller.loggingDataForStatus[7].count++;
            }
            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }
            #endregion

            #region EA Temper
            // EA temperature and humidity (slots 8 and 9) share the flag at recent_data[154].
            if (controller.recent_data[154] > 0)
            {
                dTemp = controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = dTemp;
                    controller.loggingDataForStatus[8].min = dTemp;
                    controller.loggingDataForStatus[8].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[8].max) controller.loggingDataForStatus[8].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[8].min) controller.loggingDataForStatus[8].min = dTemp;
                    controller.loggingDataForStatus[8].sum += dTemp;
                }
                controller.loggingDataForStatus[8].count++;
            }
            else
            {
                controller.loggingDataForStatus[8].count = 0;
            }
            #endregion

            #region EA Humi
            if (controller.recent_data[154] > 0)
            {
                dTemp = controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = dTemp;
                    controller.loggingDataForStatus[9].min = dTemp;
                    controller.loggingDataForStatus[9].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[9].max) controller.loggingDataForStatus[9].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[9].min) controller.loggingDataForStatus[9].min = dTemp;
                    controller.loggingDataForStatus[9].sum += dTemp;
                }
                controller.loggingDataForStatus[9].count++;
            }
            else
            {
                controller.loggingDataForStatus[9].count = 0;
            }
            #endregion

            #region MIX Temper
            // MIX temperature and humidity (slots 10 and 11) share the flag at recent_data[155].
            if (controller.recent_data[155] > 0)
            {
                dTemp = controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[10].count == 0)
                {
                    controller.loggingDataForStatus[10].max = dTemp;
                    controller.loggingDataForStatus[10].min = dTemp;
                    controller.loggingDataForStatus[10].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[10].max) controller.loggingDataForStatus[10].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[10].min) controller.loggingDataForStatus[10].min = dTemp;
                    controller.loggingDataForStatus[10].sum += dTemp;
                }
                controller.loggingDataForStatus[10].count++;
            }
            else
            {
                controller.loggingDataForStatus[10].count = 0;
            }
            #endregion

            #region MIX Humi
            if (controller.recent_data[155] > 0)
            {
                dTemp = controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[11].count == 0)
                {
                    controller.loggingDataForStatus[11].max = dTemp;
                    controller.loggingDataForStatus[11].min = dTemp;
                    controller.loggingDataForStatus[11].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[11].max) controller.loggingDataForStatus[11].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[11].min) controller.loggingDataForStatus[11].min = dTemp;
                    controller.loggingDataForStatus[11].sum += dTemp;
                }
                controller.loggingDataForStatus[11].count++;
            }
            else
            {
                controller.loggingDataForStatus[11].count = 0;
            }
            #endregion
        }

        /// <summary>
        /// Get Trend log data 
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // Turns the statistics gathered by TrendDataLogging into one trend item per channel
            // that has samples, then resets them. Channels with count 0 are left out of the
            // result, which also keeps the average from being computed with a zero divisor.
            double dMax = 0.0f;
            double dMin = 0.0f;
            double dAvg = 0.0f;
            Common.TrendLogItems result = new Common.TrendLogItems(controller);

            #region SA
            if (controller.loggingDataForStatus[0].count > 0)
            {
                dMax = controller.loggingDataForStatus[0].max;
                // Max and min are rounded to one decimal only for the report; the stored values
                // are not changed here.
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[0].min;
                dMin = Math.Round(dMin, 1);
                // Average is sum over count, then rounded; for example a sum of 70.5 over 3
                // samples gives 23.5.
                dAvg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                dAvg = Math.Round(dAvg, 1);
                // Only the first two channels pass a set value, taken from recent_data[59] scaled
                // by 0.1, with the flag true.
                result.AddTrendItem(0x00d5, dMax, dAvg, dMin, controller.recent_data[59] * 0.1, true);
            }
            #endregion

            #region RA Humi
            if (controller.loggingDataForStatus[1].count > 0)
            {
                dMax = controller.loggingDataForStatus[1].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[1].min;
                dMin = Math.Round(dMin, 1);
                dAvg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                dAvg = Math.Round(dAvg, 1);
                // The second channel's set value comes from recent_data[60], also scaled by 0.1.
                result.AddTrendItem(0x00d6, dMax, dAvg, dMin, controller.recent_data[60] * 0.1, true);
            }
            #endregion

            #region AI1
            if (controller.loggingDataForStatus[2].count > 0)
            {
                dMax = controller.loggingDataForStatus[2].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[2].min;
                dMin = Math.Round(dMin, 1);
                dAvg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                dAvg = Math.Round(dAvg, 1);
                // AI and air channels carry no set value, so 0 and false are passed.
                result.AddTrendItem(0x00dc, dMax, dAvg, dMin, 0, false);
            }
            #endregion

            #region AI2
            if (controller.loggingDataForStatus[3].count > 0)
            {
                dMax = controller.loggingDataForStatus[3].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[3].min;
                dMin = Math.Round(dMin, 1);
                dAvg = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                dAvg = Math.Round(dAvg, 1);
                result.AddTrendItem(0x00dd, dMax, dAvg, dMin, 0, false);
            }
            #endregion

            #region AI3
            if (controller.loggingDataForStatus[4].count > 0)
            {
                dMax = controller.loggingDataForStatus[4].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[4].min;
                dMin = Math.Round(dMin, 1);
                dAvg = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                dAvg = Math.Round(dAvg, 1);
                result.AddTrendItem(0x00de, dMax, dAvg, dMin, 0, false);
            }
            #endregion

            #region AI4
            if (controller.loggingDataForStatus[5].count > 0)
            {
                dMax = controller.loggingDataForStatus[5].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[5].min;
                dMin = Math.Round(dMin, 1);
                dAvg = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                dAvg = Math.Round(dAvg, 1);
                result.AddTrendItem(0x00df, dMax, dAvg, dMin, 0, false);
            }
            #endregion

            #region OA Temper
            if (controller.loggingDataForStatus[6].count > 0)
            {
                dMax = controller.loggingDataForStatus[6].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[6].min;
                dMin = Math.Round(dMin, 1);
                dAvg = controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                dAvg = Math.Round(dAvg, 1);
                result.AddTrendItem(0x00e6, dMax, dAvg, dMin, 0, false);
            }
            #endregion

            #region OA Humi
            if (controller.loggingDataForStatus[7].count > 0)
            {
                dMax = controller.loggingDataForStatus[7].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[7].min;
                dMin = Math.Round(dMin, 1);
                dAvg = controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                dAvg = Math.Round(dAvg, 1);
                result.AddTrendItem(0x00e7, dMax, dAvg, dMin, 0, false);
            }
            #endregion

            #region EA Temper
            if (controller.loggingDataForStatus[8].count > 0)
            {
                dMax = controller.loggingDataForStatus[8].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[8].min;
                dMin = Math.Round(dMin, 1);
                dAvg = controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                dAvg = Math.Round(dAvg, 1);
                result.AddTrendItem(0x00e8, dMax, dAvg, dMin, 0, false);
            }
            #endregion

            #region EA Humi
            if (controller.loggingDataForStatus[9].count > 0)
            {
                dMax = controller.loggingDataForStatus[9].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[9].min;
                dMin = Math.Round(dMin, 1);
                dAvg = controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                dAvg = Math.Round(dAvg, 1);
                result.AddTrendItem(0x00e9, dMax, dAvg, dMin, 0, false);
            }
            #endregion

            #region MIX Temper
            if (controller.loggingDataForStatus[10].count > 0)
            {
                dMax = controller.loggingDataForStatus[10].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[10].min;
                dMin = Math.Round(dMin, 1);
                dAvg = controller.loggingDataForStatus[10].sum / controller.loggingDataForStatus[10].count;
                dAvg = Math.Round(dAvg, 1);
                result.AddTrendItem(0x00ea, dMax, dAvg, dMin, 0, false);
            }
            #endregion

            #region MIX Humi
            if (controller.loggingDataForStatus[11].count > 0)
            {
                dMax = controller.loggingDataForStatus[11].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[11].min;
                dMin = Math.Round(dMin, 1);
                dAvg = controller.loggingDataForStatus[11].sum / controller.loggingDataForStatus[11].count;
                dAvg = Math.Round(dAvg, 1);
                result.AddTrendItem(0x00eb, dMax, dAvg, dMin, 0, false);
            }
            #endregion
            // ClearLoggingBuffer is called only after every channel has been read, so the result
            // covers the whole interval. The start time is then reset so the next interval is
            // measured from now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return result;
        }

        #region Export to Excel


        /// <summary>
        /// Writes one controller's daily block into worksheet starting at column datum. On success
        /// it moves datum 14 columns right, the block's width (datum to datum + 13), so the next
        /// controller is placed beside it. Any exception from layout or data writing is caught and
        /// reported as false. datum then stays unchanged, because the advance comes after both
        /// calls.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum,  Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> log)
        {
            try
            {
                // Layout must come first: it merges header cells and draws borders, and the data
                // pass then fills rows 7 onward of the same columns.
                ExcelBaseLayoutForHVACDDC470V123Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForHVACDDC470V123Daily(worksheet, datum, log);
                datum = datum + 14;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Describes the twelve trend groups for chart export, using the same keys and order as
        /// GetTrendDataItemAddress. Temperature and humidity each get two entries on one key,
        /// flagged true for setting and false for measure. These are the two channels for which
        /// SummaryTrendData stores a set value.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string controllerName = controller.Name;
            // Array size 12 must match the number of trend keys; each slot below is filled exactly
            // once.
            Common.ExcelDraw.ExcelTrenditems[] items = new Common.ExcelDraw.ExcelTrenditems[12];
            items[0] = new Common.ExcelDraw.ExcelTrenditems(
                                                            Res2Str("temper"),
                                                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0x00d5, true),
                                                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0x00d5, false)
                                                            );

            items[1] = new Common.ExcelDraw.ExcelTrenditems(
                                                            Res2Str("humi"),
                                                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0x00d6, true),
                                                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0x00d6, false)
                                                            );

            // The other ten channels are single-entry groups with horizontalWidth 10, each keyed
            // by one address.
            items[2] = new Common.ExcelDraw.ExcelTrenditems("AI1", 0x00dc) { horizontalWidth = 10 };
            items[3] = new Common.ExcelDraw.ExcelTrenditems("AI2", 0x00dd) { horizontalWidth = 10 };
            items[4] = new Common.ExcelDraw.ExcelTrenditems("AI3", 0x00de) { horizontalWidth = 10 };
            items[5] = new Common.ExcelDraw.ExcelTrenditems("AI4", 0x00df) { horizontalWidth = 10 };

            items[6] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 0x00e6) { horizontalWidth = 10 };
            items[7] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 0x00e7) { horizontalWidth = 10 };
            items[8] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 0x00e8) { horizontalWidth = 10 };
            items[9] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 0x00e9) { horizontalWidth = 10 };
            items[10] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 0x00ea) { horizontalWidth = 10 };
            items[11] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 0x00eb) { horizontalWidth = 10 };
            Common.ExcelDraw.ExcelTrendGroup trendGroup = new Common.ExcelDraw.ExcelTrendGroup(
                controllerName,
                items
                );

            return trendGroup;
        }

        /// <summary>
        /// Draws the header and grid of one daily block, spanning columns datum to datum + 13 and
        /// rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. Row 4 holds the controller name across
        /// the block and row 5 the channel titles. Row 6 holds the setting and measure captions
        /// under the two paired channels. Returns without drawing when ws is null.
        /// </summary>
        private void ExcelBaseLayoutForHVACDDC470V123Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            // datum + 13 is the block's last column: 4 columns for the two setting/measure pairs
            // plus 10 single columns.
            int col = datum + 13;
            string rangeAddress = string.Empty;

            // Row 4 is merged across the whole block so the controller name is centred over all
            // its columns.
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[rangeAddress].Merge = true;

            SetExcelText(ws, rangeAddress, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            // col becomes datum + 1, so the temperature title spans datum and datum + 1 in row 5
            // only; row 6 under it holds the setting and measure captions.
            col = datum;
            col++;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            // col is datum + 2 here, so humidity spans datum + 2 and datum + 3.
            col += 1;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 5, col + 1);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));

            // From datum + 4 each single channel gets one column merged over rows 5 and 6, because
            // it has no sub-captions. The run ends with mix_humi on datum + 13.
            col += 2;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10, "", false, ref excelFontColor, ref excelCellColor7, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "AI1");
            col += 1;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10, "", false, ref excelFontColor, ref excelCellColor8, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "AI2");
            col += 1;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10, "", false, ref excelFontColor, ref excelCellColor9, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "AI3");
            col += 1;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10, "", false, ref excelFontColor, ref excelCellColor10, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "AI4");
            col += 1;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
            col += 1;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oa_humi"));
            col += 1;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ea_temper"));
            col += 1;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ea_humi"));
            col += 1;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mix_temp"));
            col += 1;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            // Row 6 captions alternate setting and measure over datum to datum + 3, each column
            // set to width 6.63.
            col = datum;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, col);
            SetExcelText(ws, rangeAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;

            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, rangeAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;

            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, rangeAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;

            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, rangeAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;

            // Outer border around the whole block, from row 4 to the last data row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            col = datum + 13;
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, col), OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            col = datum + 13;
            // Thin lines above and below the title row 5 across the block.
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[rangeAddress].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[rangeAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            col = datum;
            col += 13;
            // Thin line under the caption row 6, separating headers from data.
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[rangeAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Dotted line between the temperature setting and measure columns, from row 6 down to
            // the last data row.
            col = datum + 1;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[rangeAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // The pre-increment makes this range end at datum + 3 and leaves col there. The
            // following steps of 2 then hit datum + 5, + 7, + 9, + 11 and + 13, giving every
            // second single column thin side borders that separate neighbouring columns.
            col = datum + 2;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, ++col);
            ws.Cells[rangeAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[rangeAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            col = col + 2;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[rangeAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[rangeAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            col = col + 2;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[rangeAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[rangeAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            col = col + 2;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[rangeAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[rangeAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            col = col + 2;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[rangeAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[rangeAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // The last step, datum + 13, gets only a left border; its right side is already drawn
            // by the outer border.
            col = col + 2;
            rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[rangeAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Border Buttom
            col = datum + 13;
            // Dotted separators go under data rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // loop stops one row short so the last data row keeps the solid outer line. Example
            // with a count of 24: rows 7 to 29 get dotted bottoms, and row 30 keeps the outer
            // border.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, col);
                ws.Cells[rangeAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Fills the data rows of one daily block from logValues, keyed by trend address. Row i + 7
        /// holds entry i for i from 0 to DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so each array must
        /// have at least that many entries. Only entries with bSet are written and the rest stay
        /// blank. A missing key or null array leaves that column empty, and a null ws or logValues
        /// writes nothing.
        /// </summary>
        private void ExcelPrintDataForHVACDDC470V123Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<UInt16, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int col;
            string rangeAddress = string.Empty;

            // col is datum + 1, so temperature's guide goes to the setting column datum and its
            // avg to the measure column datum + 1, matching the layout captions.
            col = datum;
            col++;

            Common.LogValue[] value;
            if (logValues.ContainsKey(0x00d5))
            {
                value = null;
                if (logValues.TryGetValue(0x00d5, out value))
                {
                    if (value != null)
                    {
                        // Each iteration writes at most one row, so rows with no recorded value
                        // keep whatever the layout left there.
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, rangeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].guide);
                                rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, rangeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            // Shifting datum by 2 puts the humidity pair on the block's datum + 2 and datum + 3.
            // datum is passed by value, so this shift does not reach ExcelPrintData.
            datum += 2;
            col = datum + 1;
            if (logValues.ContainsKey(0x00d6))
            {
                value = null;
                if (logValues.TryGetValue(0x00d6, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, rangeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].guide);
                                rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, rangeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            // From here each key takes the next column with only its avg. The run goes from datum
            // + 4 for AI1 to datum + 13 for mix_humi, in the same order as the layout titles.
            col ++;
            if (logValues.ContainsKey(0x00dc))
            {
                value = null;
                if (logValues.TryGetValue(0x00dc, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, rangeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            col++;
            if (logValues.ContainsKey(0x00dd))
            {
                value = null;
                if (logValues.TryGetValue(0x00dd, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, rangeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            col++;
            if (logValues.ContainsKey(0x00de))
            {
                value = null;
                if (logValues.TryGetValue(0x00de, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, rangeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            col++;
            if (logValues.ContainsKey(0x00df))
            {
                value = null;
                if (logValues.TryGetValue(0x00df, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, rangeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            col++;
            if (logValues.ContainsKey(0x00e6))
            {
                value = null;
                if (logValues.TryGetValue(0x00e6, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, rangeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            col ++;
            if (logValues.ContainsKey(0x00e7))
            {
                value = null;
                if (logValues.TryGetValue(0x00e7, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, rangeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            col++;
            if (logValues.ContainsKey(0x00e8))
            {
                value = null;
                if (logValues.TryGetValue(0x00e8, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, rangeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            col++;
            if (logValues.ContainsKey(0x00e9))
            {
                value = null;
                if (logValues.TryGetValue(0x00e9, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, rangeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            col++;
            if (logValues.ContainsKey(0x00ea))
            {
                value = null;
                if (logValues.TryGetValue(0x00ea, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, rangeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

            col++;
            if (logValues.ContainsKey(0x00eb))
            {
                value = null;
                if (logValues.TryGetValue(0x00eb, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                rangeAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, rangeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Fills items with the twelve localized channel labels in trend order and returns 12, or
        /// -1 when items is null. Position i here matches GetTrendDataItemAddress(i), so a list
        /// index can be turned into a trend key.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;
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
        /// Maps a trend list position 0 to 11 to its key. Any other index, including a negative
        /// one, returns 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 retValue = 0xFFFF;

            if (index == 0)
                retValue = (ushort)0x00d5;
            else if (index == 1)
                retValue = (ushort)0x00d6;
            else if (index == 2)
                retValue = (ushort)0x00dc;
            else if (index == 3)
                retValue = (ushort)0x00dd;
            else if (index == 4)
                retValue = (ushort)0x00de;
            else if (index == 5)
                retValue = (ushort)0x00df;
            else if (index == 6)
                retValue = (ushort)0x00e6;
            else if (index == 7)
                retValue = (ushort)0x00e7;
            else if (index == 8)
                retValue = (ushort)0x00e8;
            else if (index == 9)
                retValue = (ushort)0x00e9;
            else if (index == 10)
                retValue = (ushort)0x00ea;
            else if (index == 11)
                retValue = (ushort)0x00eb;

            return retValue;
        }

        /// <summary>
        /// Two requests make up one poll cycle, matching the two indexes GetPollingData answers and
        /// the two replies CheckRecvData expects.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds one 8-byte Modbus RTU read-holding-registers request for device id. The frame
        /// carries function 0x03, start address and register count each high byte first, then a
        /// CRC16 over the first six bytes. Index 0 asks for 100 registers from 200 and index 1 for
        /// 73 registers from 300; any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 address;
            byte[] addArray = null;

            if (index == 0)
            {
                byte[] data = new byte[8];
                data[0] = id;
                data[1] = 0x03;
                address = (UInt16)200;
                // BitConverter follows the host's byte order, so on a little-endian host [1] is
                // the high byte. Example: 200 is 0x00C8, giving data[2] = 0x00 and data[3] = 0xC8.
                addArray = BitConverter.GetBytes(address);
                data[2] = addArray[1];     // Hi
                data[3] = addArray[0];     // Lo

                // Register count 100 is 0x0064, written as 0x00 then 0x64.
                address = (UInt16)(100);
                addArray = BitConverter.GetBytes(address);
                data[4] = addArray[1];  // Hi
                data[5] = addArray[0];  // Lo
                // The CRC is computed over bytes 0 to 5 only. The high byte of the returned value
                // is stored in data[6] and the low byte in data[7].
                address = Util.CRC.GetCRC16(data, 6);
                addArray = BitConverter.GetBytes(address);
                data[6] = addArray[1];
                data[7] = addArray[0];

                return data;
            }
            else if (index == 1)
            {
                byte[] data = new byte[8];
                data[0] = id;
                data[1] = 0x03;
                // 300 is 0x012C and 73 is 0x0049, encoded the same way as in the first request.
                address = (UInt16)300;
                addArray = BitConverter.GetBytes(address);
                data[2] = addArray[1];     // Hi
                data[3] = addArray[0];     // Lo

                address = (UInt16)(73);
                addArray = BitConverter.GetBytes(address);
                data[4] = addArray[1];  // Hi
                data[5] = addArray[0];  // Lo
                address = Util.CRC.GetCRC16(data, 6);
                addArray = BitConverter.GetBytes(address);
                data[6] = addArray[1];
                data[7] = addArray[0];

                return data;
            }

            return null;
        }

        /// <summary>
        /// Collects the two poll replies into the controller's buffer. It returns true only once
        /// the second reply has been appended, meaning a full data set is ready. A Modbus reply has
        /// 3 header bytes, 2 data bytes per register and 2 CRC bytes, so 100 registers give 205
        /// bytes and 73 give 151. A reply of the wrong length at either stage clears the buffer, so
        /// the pair must arrive in order and a stray reply restarts the cycle.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // An empty buffer means the first reply is expected; a non-empty one means the second.
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is buffered from offset 0 with length - 2. This branch always
                // returns false, so the caller keeps waiting for the second reply.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 151)
                {
                    // The second reply is appended from offset 3, past its address, function and
                    // byte-count header, so its data follows the first reply's bytes.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// 700 is the sum of the printed column widths: two 100-wide pairs plus ten 50-wide
        /// columns.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 700;
        }

        /// <summary>
        /// Prints one controller's log page: a name row at y 70, a row of channel titles, and a row
        /// of setting and measure captions. Below these comes one column of values per trend key.
        /// Each title's x offset and width must match the leftOffset steps used for the value
        /// columns, or values would print under the wrong headings.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int lineOffset = 70;
            int pageWidth = GetPrintPageWidth();

            // The name spans the full page width, which is why the width comes from
            // GetPrintPageWidth.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, lineOffset, pageWidth, 30, mSFAlignmentCenter);
            lineOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, lineOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, lineOffset, 100, 20, mSFAlignmentCenter);

            DrawTextWithRect("AI1", g, mNormalFont, leftOffset + 200, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 250, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 300, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 350, lineOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 400, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 450, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 500, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 550, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 600, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 650, lineOffset, 50, 20, mSFAlignmentCenter);


            lineOffset += 20;
            // Only the first two channels have both a setting and a measure caption; the other ten
            // show just measure in 50-wide cells.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, lineOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 650, lineOffset, 50, 20, mSFAlignmentCenter);
            lineOffset += 20;

            // Value columns start below the caption row. The first two calls pass true and advance
            // 100 to cover setting and measure; the rest pass false and advance 50.
            int firstOffset = lineOffset;
            PrintLogDataItem(g, 0x00d5, logValues, leftOffset, lineOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 0x00d6, logValues, leftOffset, lineOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 0x00dc, logValues, leftOffset, lineOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0x00dd, logValues, leftOffset, lineOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0x00de, logValues, leftOffset, lineOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0x00df, logValues, leftOffset, lineOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0x00e6, logValues, leftOffset, lineOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0x00e7, logValues, leftOffset, lineOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0x00e8, logValues, leftOffset, lineOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0x00e9, logValues, leftOffset, lineOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0x00ea, logValues, leftOffset, lineOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0x00eb, logValues, leftOffset, lineOffset, false, PageNo);
        }

        /// <summary>
        /// Creates the detail view for this controller and runs InitializeUI before returning, so
        /// callers receive a view ready to show.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_HVACDDC470C5H3HU2V120(controller, controller.Name);
            view.InitializeUI();
            return view;
        }
        /// <summary>
        /// Builds the controller tile with four label and value pairs. The value texts start as -0
        /// placeholders until UpdateUIForControllerItem writes live readings.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new XControls.ControllerItem(
                            controller.ConverterID,
                            controller.ID,
                            controller.Name,
                            Res2Str("temper_humi2"),
                            string.Format("-0℃ / -0%"),
                            Res2Str("oa_temper"),
                            string.Format("-0℃"),
                            Res2Str("ea_temper"),
                            string.Format("-0℃"),
                            Res2Str("mix_temp"),
                            string.Format("-0℃"),
                            4,
                            false,
                            false,
                            false
                            );
        }

        /// <summary>
        /// When the controller does not answer, the tile resets its own values through
        /// InitDataForNoReply.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the tile from packet. Each reading is a big-endian signed 16-bit value whose
        /// two bytes are swapped into temp, so BitConverter on a little-endian host gets the right
        /// number, which is then scaled by 0.1. Example: packet[29] = 0x00 and packet[30] = 0xEB
        /// give 235 and the text 23.5℃; 0xFF then 0x9C gives -100, shown as -10.0℃.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];

            #region SA
            // temp is reused for every reading; each pair overwrites both bytes, so nothing
            // carries over between values.
            temp[0] = packet[30];
            temp[1] = packet[29];
            short value1 = BitConverter.ToInt16(temp, 0);

            item.Value1Current = string.Format("{0:F1}℃", value1 * 0.1);
            #endregion

            #region SA Humi
            temp[0] = packet[32];
            temp[1] = packet[31];
            value1 = BitConverter.ToInt16(temp, 0);

            // Humidity is appended to the temperature text, giving for example 23.5℃ / 45.0%.
            item.Value1Current += string.Format(" / {0:F1}%", value1 * 0.1);
            #endregion

            #region AI1
            temp[0] = packet[64];
            temp[1] = packet[63];
            value1 = BitConverter.ToInt16(temp, 0);

            item.Value2Current = string.Format("{0:F1}℃", value1 * 0.1);
            // Visibility of values 2 to 4 follows packet bytes 310, 312 and 314: zero hides the
            // value and anything else shows it. The value text is updated either way.
            if (packet[310] == 0) item.IsShowValue2 = false;
            else item.IsShowValue2 = true;
            #endregion

            #region AI2
            temp[0] = packet[68];
            temp[1] = packet[67];
            value1 = BitConverter.ToInt16(temp, 0);

            item.Value3Current = string.Format("{0:F1}℃", value1 * 0.1);
            if (packet[312] == 0) item.IsShowValue3 = false;
            else item.IsShowValue3 = true;
            #endregion

            #region AI3
            temp[0] = packet[72];
            temp[1] = packet[71];
            value1 = BitConverter.ToInt16(temp, 0);

            item.Value4Current = string.Format("{0:F1}℃", value1 * 0.1);
            if (packet[314] == 0) item.IsShowValue4 = false;
            else item.IsShowValue4 = true;
            #endregion

            // Run and warning state are copied from the controller rather than read from this
            // packet. IsConnected is set because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        /// <summary>
        /// Floor plan updates are delegated to the shared FPP_HVDDC470V110001 instance with the
        /// same controller and packet.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.FPP_HVDDC470V110001.Instance.UpdateFPP(panel, controller, packet);
        }
        /// <summary>
        /// Sends the run or stop command through XProtocolManager's ChangeBit on 244 with 1,
        /// setting it to bRun. The localized run_handling text and the Run and Stop strings are
        /// passed along with it.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (UInt16)244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
