/*
 * Implements one controller model's protocol behaviour as a single shared instance. It builds two
 * read requests and accepts and buffers the matching responses. It reads the buffered bytes to get
 * running state, warning flags and alarm lists. Trend handling is a two-step cycle on the
 * controller's shared state: TrendDataLogging is called once per sample to fold scaled readings
 * into the min/max/sum/count slots of loggingDataForStatus, and SummaryTrendData later turns each
 * non-empty slot into a rounded trend item and clears the buffer. The twelve trend channels are
 * keyed by addresses 213, 214, 220-223 and 230-235, and the same addresses in the same order drive
 * the Excel template, the Excel daily sheet, the printed page and GetTrendDataItemAddress, so
 * these must change together. The remaining methods format control-change messages, fill
 * control-panel items from raw packets, create the detail view and send the run/stop bit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Media;
using System.Security;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Imaging;

using Common;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller state of its own: every method receives the Controller (or a packet,
    /// worksheet or Graphics) it works on, so one shared instance can serve any number of
    /// controllers of this model. Formatting, fonts, colours and report constants such as
    /// DAILY_REPORT_TOTAL_RECORD_COUNT come from BaseProcessProtocolData.
    /// </summary>
    public class PT_AirConPremiumV125 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Variable Declaration

        // 이 클래스 자체(Singleton) 1개만 존재할 수 있게 한다.
        private static volatile PT_AirConPremiumV125 _instance = null;
        /// <summary>
        /// Lock object used only by Instance() so that two threads racing on the first call cannot
        /// each create an instance.
        /// </summary>
        private static             object Instance_Lock_Object = new Object();

        #endregion

        #region Singleton Method

        /// <summary>
        /// Returns the shared instance using double-checked locking: the unlocked test keeps later
        /// calls cheap, and the volatile field makes a fully constructed instance visible to other
        /// threads once it is assigned.
        /// </summary>
        public static PT_AirConPremiumV125 Instance()
        {
            // Fast path: after the first successful creation every call returns here without
            // taking the lock.
            if(_instance == null)
            {
                lock(Instance_Lock_Object)
                {
                    // Tested again inside the lock because another thread may have created the
                    // instance between the outer test and acquiring the lock; without this second
                    // test two instances could be built.
                    if(_instance == null)
                        _instance = new PT_AirConPremiumV125();
                }
            }

            return _instance;
        }

        #endregion

        #region Controlling

        /// <summary>
        /// Builds the human-readable message shown when a setting at the given address is changed,
        /// in the form "&lt;itemName&gt; &lt;changed&gt; : &lt;text&gt;". The text is either the
        /// value followed by itemUnit, or a localized label chosen by the value. The controller
        /// argument is not used. Addresses that no case lists fall through the switch and return
        /// the empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string sCommand = "";

            // The switch has no default branch, so any address not listed below leaves sCommand as
            // "" and the caller receives an empty message.
            switch(address)
            {
                // For addresses 248-253 a value of exactly 0 stands for "unused" and shows that
                // label; any other value is printed with its unit. For example, value 12.5 with
                // unit "℃" gives "<item> <changed> : 12.5℃".
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                    if(value == 0)
                        sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sCommand = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Addresses 254 and 255 use -20.1 instead of 0 as their "unused" marker, so a
                // value of 0 is shown as a real reading ("0" plus the unit).
                case 254:
                case 255:
                    // This is an exact double comparison: only a value that is bit-for-bit equal
                    // to the literal -20.1 selects the "unused" label, and a value that differs
                    // even slightly is printed as a number.
                    if(value == -20.1)
                        sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sCommand = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Addresses 256 and 257 use -0.1 as their "unused" marker, again compared exactly;
                // any other value, including 0, is printed with its unit.
                case 256:
                case 257:
                    if(value == -0.1)
                        sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sCommand = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Every address in this group always shows the numeric value followed by itemUnit,
                // with no special marker values.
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
                    sCommand = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Address 265: 0 means unused, 5 and 6 select the direct- and inverse-proportional
                // labels, and any other value is printed followed by the localized "step" label
                // instead of itemUnit (for example 3 gives "3" followed by the step text).
                case 265:
                    if(value == 0) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == 5) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if(value == 6) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else sCommand = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step")); 
                    break;
                // Address 266 is a three-way choice: 0 unused, 1 cooling, and every other value,
                // whether 2 or something larger, is reported as heating.
                case 266:
                    if(value == 0) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == 1) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Address 267 follows the same pattern as 265, but its proportional labels sit at
                // 6 and 7, so 5 here is printed as a step count.
                case 267:
                    if(value == 0) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == 6) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if(value == 7) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else sCommand = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Address 268 has its proportional labels at 3 and 4. Every other non-zero value
                // shows only the "step" label, without the number.
                case 268:
                    if(value == 0) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == 3) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if(value == 4) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                // Addresses 325-328 select a mode or air-stream label from 0 to 7 (cooling,
                // heating, humidify, temperature, humidity, then the fixed texts OA, EA, RA). Any
                // value above 7, or one that is not a whole number, falls to the last branch and
                // shows "SA".
                case 325:
                case 326:
                case 327:
                case 328:
                    if(value == 0) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if(value == 1) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if(value == 2) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if(value == 3) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if(value == 4) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if(value == 5) sCommand = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if(value == 6) sCommand = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if(value == 7) sCommand = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else sCommand = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    break;
                // Address 337 is a two-way choice: 0 gives the "wl" label and every other value
                // gives the dehumidify label.
                case 337:
                    if(value == 0) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                // Addresses 339-341 choose between two switching modes: 0 selects sequential
                // switching and any non-zero value selects integral shift.
                case 339:
                case 340:
                case 341:
                    if(value == 0) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;

                // Addresses 349-352 pick the sensor type: 0 unused, 1 temperature sensor, and any
                // other value pressure sensor.
                case 349:
                case 350:
                case 351:
                case 352:
                    if(value == 0) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == 1) sCommand = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_sensor"));
                    else sCommand = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    break;
                // These addresses are on/off settings: 0 shows "unused" and every non-zero value
                // shows "used".
                case 269:
                case 353:
                case 354:
                case 355:
                case 362:
                    if(value == 0) sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else sCommand = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }

            // Returns the message built above, or "" when the address matched no case.
            return sCommand;
        }

        /// <summary>
        /// Fills items with one localized alarm text for each set bit in status bytes 93-96 of
        /// data, keyed 0-29, and returns how many were found. Returns -1 when items is null. data
        /// must hold at least 97 bytes, otherwise indexing throws. Example: data[93] = 0x05 and all
        /// other status bytes 0 gives keys 6 (temperature sensor) and 8 (compressor 1), and the
        /// method returns 2.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list cannot be filled, so -1 signals "nothing done", which is distinct from a
            // valid count of 0.
            if(items == null)
                return -1;

            // The dictionary is cleared first because the keys below are fixed: a key left over
            // from an earlier call would make the matching Add throw a duplicate-key exception.
            items.Clear();

            // Byte 94 is decoded first and produces keys 0-5: bits 0x01 and 0x02 are the two fans
            // and bits 0x10-0x80 are analog inputs 1-4. Bits 0x04 and 0x08 of this byte are not
            // mapped to any item.
            ushort addr = 94;
            if((data[addr] & 0x01) > 0) items.Add(0, Res2Str("sa_fan"));
            if((data[addr] & 0x02) > 0) items.Add(1, Res2Str("ra_fan"));
            if((data[addr] & 0x10) > 0) items.Add(2, Res2Str("ai1_sensor"));
            if((data[addr] & 0x20) > 0) items.Add(3, Res2Str("ai2_sensor"));
            if((data[addr] & 0x40) > 0) items.Add(4, Res2Str("ai3_sensor"));
            if((data[addr] & 0x80) > 0) items.Add(5, Res2Str("ai4_sensor"));

            // Byte 93 uses all eight bits for keys 6-13 (temperature and humidity sensors,
            // compressors 1-4, heater, humidifier).
            addr = 93;
            if((data[addr] & 0x01) > 0) items.Add(6, Res2Str("temper_sensor_alarm"));
            if((data[addr] & 0x02) > 0) items.Add(7, Res2Str("humi_sensor_alarm"));
            if((data[addr] & 0x04) > 0) items.Add(8, Res2Str("comp1_alarm"));
            if((data[addr] & 0x08) > 0) items.Add(9, Res2Str("comp2_alarm"));
            if((data[addr] & 0x10) > 0) items.Add(10, Res2Str("comp3_alarm"));
            if((data[addr] & 0x20) > 0) items.Add(11, Res2Str("comp4_alarm"));
            if((data[addr] & 0x40) > 0) items.Add(12, Res2Str("heater_alarm"));
            if((data[addr] & 0x80) > 0) items.Add(13, Res2Str("humidifier_alarm"));

            // Byte 96 uses all eight bits for keys 14-21, which cover water-level and
            // temperature/humidity limit alarms.
            addr = 96;
            if((data[addr] & 0x01) > 0) items.Add(14, Res2Str("wl"));
            if((data[addr] & 0x02) > 0) items.Add(15, Res2Str("water_level_meter_check"));
            if((data[addr] & 0x04) > 0) items.Add(16, Res2Str("low_water_level"));
            if((data[addr] & 0x08) > 0) items.Add(17, Res2Str("alarm_low_temper"));
            if((data[addr] & 0x10) > 0) items.Add(18, Res2Str("alarm_high_temper"));
            if((data[addr] & 0x20) > 0) items.Add(19, Res2Str("low_humi_alarm"));
            if((data[addr] & 0x40) > 0) items.Add(20, Res2Str("high_humi_alarm"));
            if((data[addr] & 0x80) > 0) items.Add(21, Res2Str("water_supply_alarm"));

            // Byte 95 uses all eight bits for keys 22-29, which cover differential pressure,
            // compressor 5 and the OA/EA/mix sensors.
            addr = 95;
            if((data[addr] & 0x01) > 0) items.Add(22, Res2Str("dp_alarm"));
            if((data[addr] & 0x02) > 0) items.Add(23, Res2Str("comp5_alarm"));
            if((data[addr] & 0x04) > 0) items.Add(24, Res2Str("oa_temper_sensor"));
            if((data[addr] & 0x08) > 0) items.Add(25, Res2Str("oa_humi_sensor"));
            if((data[addr] & 0x10) > 0) items.Add(26, Res2Str("ea_temper_sensor"));
            if((data[addr] & 0x20) > 0) items.Add(27, Res2Str("ea_humi_sensor"));
            if((data[addr] & 0x40) > 0) items.Add(28, Res2Str("mix_temp_sensor"));
            if((data[addr] & 0x80) > 0) items.Add(29, Res2Str("mix_humi_sensor"));

            // The return value is the number of set bits that were mapped; it is 0 when every
            // checked bit is clear.
            return items.Count();
        }

        /// <summary>
        /// The controller counts as running when bit 0x01 of byte 92 is set; the other bits of that
        /// byte are ignored. The controller argument is not used.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            if((data[92] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Tests whole bytes rather than individual bits, so any set bit in bytes 93-96 reports a
        /// warning. This includes bits 0x04 and 0x08 of byte 94, which produce no entry in
        /// CheckWarningData.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            if(data[93] > 0
                || data[94] > 0
                || data[95] > 0
                || data[96] > 0)
                return true;

            return false;
        }

        #endregion

        #region Trend & Log

        /// <summary>
        /// Folds one sample of twelve channels into controller.loggingDataForStatus slots 0-11,
        /// keeping max, min, sum and count for each slot, ready for SummaryTrendData. Raw values in
        /// recent_data are multiplied by 0.1, so a raw 253 becomes 25.3. Slots 0 and 1 are always
        /// sampled; slots 2-11 are sampled only while their enable flag in recent_data[149..155] is
        /// positive.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Slot 0 takes recent_data[13]; scaling to one decimal here means the stored max, min
            // and sum are already in display units.
            double fValue = controller.recent_data[13] * 0.1;
            // A count of 0 marks an empty slot, so the first sample seeds max, min and sum
            // directly rather than being compared against values left over from an earlier period.
            if(controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = fValue;
                controller.loggingDataForStatus[0].min = fValue;
                controller.loggingDataForStatus[0].sum = fValue;
            }
            else
            {
                if(fValue > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = fValue;
                if(fValue < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = fValue;
                controller.loggingDataForStatus[0].sum += fValue;
            }
            // The count rises on every sample, which lets SummaryTrendData compute the average as
            // sum / count.
            controller.loggingDataForStatus[0].count++;

            // Slot 1 takes recent_data[14] and is handled exactly like slot 0, without any enable
            // flag.
            fValue = controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = fValue;
                controller.loggingDataForStatus[1].min = fValue;
                controller.loggingDataForStatus[1].sum = fValue;
            }
            else
            {
                if (fValue > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = fValue;
                if (fValue < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = fValue;
                controller.loggingDataForStatus[1].sum += fValue;
            }
            controller.loggingDataForStatus[1].count++;

            // Slot 2 (recent_data[20]) is accumulated only while recent_data[149] is positive.
            if(controller.recent_data[149] > 0)
            {
                fValue = controller.recent_data[20] * 0.1;
                if(controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = fValue;
                    controller.loggingDataForStatus[2].min = fValue;
                    controller.loggingDataForStatus[2].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = fValue;
                    if (fValue < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = fValue;
                    controller.loggingDataForStatus[2].sum += fValue;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                // When the enable flag is 0 the count is set to 0 rather than the slot being left
                // alone. SummaryTrendData then skips the slot, and the next enabled sample
                // re-seeds max, min and sum, so readings taken before a disabled spell are
                // dropped.
                controller.loggingDataForStatus[2].count = 0;
            }

            if (controller.recent_data[150] > 0)
            {
                fValue = controller.recent_data[21] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = fValue;
                    controller.loggingDataForStatus[3].min = fValue;
                    controller.loggingDataForStatus[3].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = fValue;
                    if (fValue < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = fValue;
                    controller.loggingDataForStatus[3].sum += fValue;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }

            if (controller.recent_data[151] > 0)
            {
                fValue = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = fValue;
                    controller.loggingDataForStatus[4].min = fValue;
                    controller.loggingDataForStatus[4].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = fValue;
                    if (fValue < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = fValue;
                    controller.loggingDataForStatus[4].sum += fValue;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                controller.loggingDataForStatus[4].count = 0;
            }

            if (controller.recent_data[152] > 0)
            {
                fValue = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = fValue;
                    controller.loggingDataForStatus[5].min = fValue;
                    controller.loggingDataForStatus[5].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = fValue;
                    if (fValue < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = fValue;
                   controller.loggingDataForStatus[5].sum += fValue;
                }
                controller.loggingDataForStatus[5].count++;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }

            // One flag gates two slots: recent_data[153] enables slot 6 (recent_data[30]) and,
            // below, slot 7 (recent_data[31]).
            if (controller.recent_data[153] > 0)
            {
                fValue = controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = fValue;
                    controller.loggingDataForStatus[6].min = fValue;
                    controller.loggingDataForStatus[6].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[6].max) controller.loggingDataForStatus[6].max = fValue;
                    if (fValue < controller.loggingDataForStatus[6].min) controller.loggingDataForStatus[6].min = fValue;
                    controller.loggingDataForStatus[6].sum += fValue;
                }
                controller.loggingDataForStatus[6].count++;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }

            // Checks the same flag as the block above, so slots 6 and 7 are always started and
            // reset together.
            if (controller.recent_data[153] > 0)
            {
                fValue = controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = fValue;
                    controller.loggingDataForStatus[7].min = fValue;
                    controller.loggingDataForStatus[7].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[7].max) controller.loggingDataForStatus[7].max = fValue;
                    if (fValue < controller.loggingDataForStatus[7].min) controller.loggingDataForStatus[7].min = fValue;
                    controller.loggingDataForStatus[7].sum += fValue;
                }
                controller.loggingDataForStatus[7].count++;
            }
            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }

            // recent_data[154] gates slot 8 (recent_data[32]) here and slot 9 (recent_data[33]) in
            // the next block.
            if (controller.recent_data[154] > 0)
            {
                fValue = controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = fValue;
                    controller.loggingDataForStatus[8].min = fValue;
                    controller.loggingDataForStatus[8].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[8].max) controller.loggingDataForStatus[8].max = fValue;
                    if (fValue < controller.loggingDataForStatus[8].min) controller.loggingDataForStatus[8].min = fValue;
                    controller.loggingDataForStatus[8].sum += fValue;
                }
                controller.loggingDataForStatus[8].count++;
            }
            else
            {
                controller.loggingDataForStatus[8].count = 0;
            }

            if (controller.recent_data[154] > 0)
            {
                fValue = controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = fValue;
                    controller.loggingDataForStatus[9].min = fValue;
                    controller.loggingDataForStatus[9].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[9].max) controller.loggingDataForStatus[9].max = fValue;
                    if (fValue < controller.loggingDataForStatus[9].min) controller.loggingDataForStatus[9].min = fValue;
                    controller.loggingDataForStatus[9].sum += fValue;
                }
                controller.loggingDataForStatus[9].count++;
            }
            else
            {
                controller.loggingDataForStatus[9].count = 0;
            }

            // recent_data[155] gates slot 10 (recent_data[34]) here and slot 11 (recent_data[35])
            // in the next block.
            if (controller.recent_data[155] > 0)
            {
                fValue = controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[10].count == 0)
                {
                    controller.loggingDataForStatus[10].max = fValue;
                    controller.loggingDataForStatus[10].min = fValue;
                    controller.loggingDataForStatus[10].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[10].max) controller.loggingDataForStatus[10].max = fValue;
                    if (fValue < controller.loggingDataForStatus[10].min) controller.loggingDataForStatus[10].min = fValue;
                    controller.loggingDataForStatus[10].sum += fValue;
                }
                controller.loggingDataForStatus[10].count++;
            }
            else
            {
                controller.loggingDataForStatus[10].count = 0;
            }

            if (controller.recent_data[155] > 0)
            {
                fValue = controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[11].count == 0)
                {
                    controller.loggingDataForStatus[11].max = fValue;
                    controller.loggingDataForStatus[11].min = fValue;
                    controller.loggingDataForStatus[11].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[11].max) controller.loggingDataForStatus[11].max = fValue;
                    if (fValue < controller.loggingDataForStatus[11].min) controller.loggingDataForStatus[11].min = fValue;
                    controller.loggingDataForStatus[11].sum += fValue;
                }
                controller.loggingDataForStatus[11].count++;
            }
            else
            {
                controller.loggingDataForStatus[11].count = 0;
            }
            return;
        }

        /// <summary>
        /// Turns the samples gathered by TrendDataLogging into one TrendLogItems entry per
        /// non-empty slot, then empties the logging buffer so the next period starts fresh. Each
        /// entry carries the slot's address and its max, average and min rounded to one decimal.
        /// Slots with count 0 are left out entirely. Example: sum 75.3 over count 3 gives an
        /// average of 25.1.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double fMax = 0.0;
            double fMin = 0.0;
            double fAvg = 0.0;

            // The result is built for this controller even if no slot holds data; in that case it
            // is returned with no trend items.
            TrendLogItems items = new TrendLogItems(controller);
            // Slot 0 maps to address 213; the mapping of slots to addresses below must match
            // GetTrendDataItemAddress and the Excel and print layouts.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                fMax = controller.loggingDataForStatus[0].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[0].min;
                fMin = Math.Round(fMin, 1);
                // The division is safe because the enclosing check guarantees count > 0.
                fAvg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                fAvg = Math.Round(fAvg, 1);
                // Only the first two slots pass a current setting value, taken from
                // recent_data[59] (and recent_data[60] for slot 1) scaled by 0.1, together with
                // true. The other slots pass 0.0 and false.
                items.AddTrendItem((ushort)213, fMax, fAvg, fMin, controller.recent_data[59] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                fMax = controller.loggingDataForStatus[1].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[1].min;
                fMin = Math.Round(fMin, 1);
                fAvg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                fAvg = Math.Round(fAvg, 1);
                // Slot 1 maps to address 214, and its setting value comes from recent_data[60].
                items.AddTrendItem((ushort)214, fMax, fAvg, fMin, controller.recent_data[60] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                fMax = controller.loggingDataForStatus[2].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[2].min;
                fMin = Math.Round(fMin, 1);
                fAvg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                fAvg = Math.Round(fAvg, 1);
                // Slots 2-5 map to addresses 220-223 and slots 6-11 to 230-235; none of them has a
                // setting value.
                items.AddTrendItem((ushort)220, fMax, fAvg, fMin, 0.0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                fMax = controller.loggingDataForStatus[3].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[3].min;
                fMin = Math.Round(fMin, 1);
                fAvg = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                fAvg = Math.Round(fAvg, 1);
                items.AddTrendItem((ushort)221, fMax, fAvg, fMin, 0.0, false);
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {
                fMax = controller.loggingDataForStatus[4].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[4].min;
                fMin = Math.Round(fMin, 1);
                fAvg = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                fAvg = Math.Round(fAvg, 1);
                items.AddTrendItem((ushort)222, fMax, fAvg, fMin, 0.0, false);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                fMax = controller.loggingDataForStatus[5].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[5].min;
                fMin = Math.Round(fMin, 1);
                fAvg = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                fAvg = Math.Round(fAvg, 1);
                items.AddTrendItem((ushort)223, fMax, fAvg, fMin, 0.0, false);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                fMax = controller.loggingDataForStatus[6].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[6].min;
                fMin = Math.Round(fMin, 1);
                fAvg = controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                fAvg = Math.Round(fAvg, 1);
                items.AddTrendItem((ushort)230, fMax, fAvg, fMin, 0.0, false);
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {
                fMax = controller.loggingDataForStatus[7].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[7].min;
                fMin = Math.Round(fMin, 1);
                fAvg = controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                fAvg = Math.Round(fAvg, 1);
                items.AddTrendItem((ushort)231, fMax, fAvg, fMin, 0.0, false);
            }

            if(controller.loggingDataForStatus[8].count > 0)
            {
                fMax = controller.loggingDataForStatus[8].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[8].min;
                fMin = Math.Round(fMin, 1);
                fAvg = controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                fAvg = Math.Round(fAvg, 1);
                items.AddTrendItem((ushort)232, fMax, fAvg, fMin, 0.0, false);
            }

            if(controller.loggingDataForStatus[9].count > 0)
            {
                fMax = controller.loggingDataForStatus[9].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[9].min;
                fMin = Math.Round(fMin, 1);
                fAvg = controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                fAvg = Math.Round(fAvg, 1);
                items.AddTrendItem((ushort)233, fMax, fAvg, fMin, 0.0, false);
            }

            if(controller.loggingDataForStatus[10].count > 0)
            {
                fMax = controller.loggingDataForStatus[10].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[10].min;
                fMin = Math.Round(fMin, 1);
                fAvg = controller.loggingDataForStatus[10].sum / controller.loggingDataForStatus[10].count;
                fAvg = Math.Round(fAvg, 1);
                items.AddTrendItem((ushort)234, fMax, fAvg, fMin, 0.0, false);
            }

            if(controller.loggingDataForStatus[11].count > 0)
            {
                fMax = controller.loggingDataForStatus[11].max;
                fMax = Math.Round(fMax, 1);
                fMin = controller.loggingDataForStatus[11].min;
                fMin = Math.Round(fMin, 1);
                fAvg = controller.loggingDataForStatus[11].sum / controller.loggingDataForStatus[11].count;
                fAvg = Math.Round(fAvg, 1);
                items.AddTrendItem((ushort)235, fMax, fAvg, fMin, 0.0, false);
            }

            // Clearing happens after every slot has been read; calling it earlier would zero the
            // counts and every slot would be skipped.
            controller.ClearLoggingBuffer();

            // Marks the start of the next logging period; it is set after the buffer has been
            // cleared.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes one controller's daily block, 14 columns wide starting at column datum, and
        /// advances datum by 14 so the next controller's block lands to its right. Any exception
        /// while drawing is swallowed and reported as false, and in that case datum is not
        /// advanced.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The static layout (titles, headers, borders) is drawn before the values; both
                // calls receive the same starting column.
                ExcelBaseLayoutForHVACDDC470V123Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForHVACDDC470V123Daily(worksheet, datum, log);
                // 14 equals the columns the block uses: datum through datum+13.
                datum += 14;
            }
            catch
            {
                // Any exception from the worksheet calls ends here, so the caller only learns
                // success or failure, not the cause.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the twelve trend groups for Excel export in the same order and with the same
        /// addresses as GetTrendDataItems and GetTrendDataItemAddress.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;
            Common.ExcelDraw.ExcelTrendGroup group;
            Common.ExcelDraw.ExcelTrenditems[] items = new Common.ExcelDraw.ExcelTrenditems[12];
            // Temperature and humidity each get two sub-items on the same address, setting (true)
            // and measured (false). This matches the two value columns that SummaryTrendData and
            // the daily sheet keep for those channels.
            items[0] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[]{new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true), new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213 ,false)});
            items[1] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem[] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true), new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false) });
            // The four analog inputs have a single measured value each, keyed 220-223.
            items[2] = new Common.ExcelDraw.ExcelTrenditems("AI1", 220);
            items[3] = new Common.ExcelDraw.ExcelTrenditems("AI2", 221);
            items[4] = new Common.ExcelDraw.ExcelTrenditems("AI3", 222);
            items[5] = new Common.ExcelDraw.ExcelTrenditems("AI4", 223);
            // The outdoor, exhaust and mixed channels (230-235) set horizontalWidth to 10; the
            // other groups keep the default width.
            items[6] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10 };
            items[7] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 231) { horizontalWidth = 10 };
            items[8] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 232) { horizontalWidth = 10 };
            items[9] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 233) { horizontalWidth = 10 };
            items[10] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 234) { horizontalWidth = 10 };
            items[11] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 235) { horizontalWidth = 10 };

            // The group is named after the controller, so several controllers' templates can be
            // told apart.
            group = new Common.ExcelDraw.ExcelTrendGroup(name, items);

            return group;
        }

        /// <summary>
        /// Draws the fixed frame of a daily block. Because GetAddress takes the row first and the
        /// column second, datum and the local named row are column numbers here. The block spans
        /// worksheet rows 4 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum+13: row
        /// 4 holds the controller name, rows 5-6 the channel headers, and rows 7 onward one record
        /// each.
        /// </summary>
        private void ExcelBaseLayoutForHVACDDC470V123Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if(ws == null)
                return;

            int row = 0;
            string cellAddress = "";

            // A, B
            row = datum + 13;
            // Merges row 4 across columns datum..datum+13 and writes the controller name there as
            // the block title.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            // C
            row = datum;
            row += 1;
            // Merges row 5 across columns datum and datum+1 for the temperature header; the
            // setting and measured sub-headers go under it in row 6.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));    // 온도

            // D
            row += 1;
            // The pre-increment makes this span columns datum+2 and datum+3 for humidity and
            // leaves row at datum+3, so the next += 1 moves to datum+4.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));      // 습도

            // E
            row += 1;
            // From AI1 onward each channel has one column, and its header is merged down rows 5-6
            // because it has no sub-header.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor7, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ai1_input"));  // AI1

            // F
            row += 1;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor8, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ai2_input"));  // AI2

            // G
            row += 1;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor9, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ai3_input"));  // AI3

            // H
            row += 1;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor10, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ai4_inputr"));   // AI4

            // I
            row += 1;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            // Columns datum+8 to datum+13 hold the outdoor, exhaust and mixed channels, and they
            // share one fill colour.
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oa_temper"));      // OA 온도

            // J
            row += 1;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oa_humi"));        // OA 습도

            // K
            row += 1;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ea_temper"));     // EA 온도

            // L
            row += 1;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ea_humi"));       // EA 습도

            // M
            row += 1;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mix_temp"));      // 혼합 온도

            // N
            row += 1;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mix_humi"));       // 혼합 습도

            // sub title
            row = datum;
            // Row 6 gets the sub-headers setting, measured, setting, measured over columns
            // datum..datum+3, under the temperature and humidity headers.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column(row) sizes the column (row is a column number) so each of the four value
            // columns is 6.63 wide.
            ws.Column(row).Width = 6.63;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // border
            row = datum + 13;
            // Draws a thin outline around the whole block, from row 4 to the last record row and
            // from column datum to datum+13.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, row),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row), 
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            row = datum + 13;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            // Thin top and bottom edges on row 5 separate the channel headers from the title and
            // from the sub-headers.
            ws.Cells[cellAddress].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row = datum;
            row += 13;
            // A thin bottom edge on row 6 separates the header area from the record rows.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum + 1;
            // A dotted left edge on column datum+1 through the sub-header and record rows divides
            // temperature setting from temperature measured.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;	// 중간 점선

            row = datum + 2;
            // Thin left and right edges on columns datum+2 and datum+3 box the humidity pair. The
            // pre-increment leaves row at datum+3.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Stepping by 2 draws thin edges on every other single column (datum+5, +7, +9, +11),
            // which gives every single-value column a vertical line on both sides.
            row += 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row += 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row += 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row += 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row += 2;
            // The last step reaches datum+13 and needs only a left edge, because the surrounding
            // outline already draws its right edge.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum + 13;
            // Draws a dotted line under each record row except the last, whose bottom edge the
            // outline already provides; the loop runs from row 7 to row
            // 5+DAILY_REPORT_TOTAL_RECORD_COUNT.
            for (int i = 0; i < (BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;	// 중간 중간 점선
            }
        }

        /// <summary>
        /// Writes the logged values into the frame drawn by ExcelBaseLayoutForHVACDDC470V123Daily,
        /// one worksheet row per record (record j goes to row j+7) and one column per channel, in
        /// the same column order as the headers. Only records with bSet are written, so unset
        /// records leave their cells empty. Each value array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries, otherwise indexing throws.
        /// </summary>
        private void ExcelPrintDataForHVACDDC470V123Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            // A null dictionary means there is nothing to print, and the frame stays empty.
            if (logValues == null)
                return;

            int row = 0;
            string cellAddress = string.Empty;

            // Here row is the measured-value column, one to the right of the setting column held
            // in datum.
            row = datum;
            row++;

            LogValue[] values = null;

            // Temperature (213) writes the guide field into the setting column datum and the avg
            // field into the measured column datum+1.
            if(logValues.ContainsKey(213))
            {
                values = null;
                if(logValues.TryGetValue(213, out values) == true)
                {
                    if(values != null)
                    {
                        // j is the record index, and j+7 below is its worksheet row.
                        for( int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if(values[j].bSet == true)
                            {
                                // The setting value goes to column datum in record row j+7.
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, datum);   // setting value

                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[j].guide);

                                // The measured average goes to column datum+1 in the same row.
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, row);   // average dvalue
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            // datum is a value parameter, so moving it two columns to the right only affects this
            // method: the humidity setting goes to datum+2 and its measured value to datum+3.
            datum += 2;
            row = datum + 1;

            if(logValues.ContainsKey(214))
            {
                values = null;
                if(logValues.TryGetValue(214, out values) == true)
                {
                    if(values != null)
                    {
                        for( int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if(values[j].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, datum);   // setting value

                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[j].guide);

                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, row);   // average dvalue
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            // Each single-value channel takes the next column to the right; AI1 (220) lands on the
            // original datum+4.
            row++;
            // Only avg is written for the single-value channels; their guide field is not printed.
            if (logValues.ContainsKey(220))
            {
                values = null;
                if (logValues.TryGetValue(220, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, row);   // average dvalue
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(221))
            {
                values = null;
                if (logValues.TryGetValue(221, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, row);   // average dvalue
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(222))
            {
                values = null;
                if (logValues.TryGetValue(222, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, row);   // average dvalue
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(223))
            {
                values = null;
                if (logValues.TryGetValue(223, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, row);   // average dvalue
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            row++;
            // The outdoor, exhaust and mixed channels (230-235) continue the same pattern from
            // original column datum+8 to datum+13.
            if (logValues.ContainsKey(230))
            {
                values = null;
                if (logValues.TryGetValue(230, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, row);   // average dvalue
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(231))
            {
                values = null;
                if (logValues.TryGetValue(231, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, row);   // average dvalue
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(232))
            {
                values = null;
                if (logValues.TryGetValue(232, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, row);   // average dvalue
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(233))
            {
                values = null;
                if (logValues.TryGetValue(233, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, row);   // average dvalue
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(234))
            {
                values = null;
                if (logValues.TryGetValue(234, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, row);   // average dvalue
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(235))
            {
                values = null;
                if (logValues.TryGetValue(235, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet == true)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, row);   // average dvalue
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the twelve localized trend channel names and returns how many there are
        /// (12), or -1 when items is null. Position i in this list corresponds to
        /// GetTrendDataItemAddress(i).
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if(items == null)
                return -1;

            // Cleared first so the caller's list holds exactly these twelve names, with any
            // earlier entries removed.
            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("ai1_input"));
            items.Add(Res2Str("ai2_input"));
            items.Add(Res2Str("ai3_input"));
            items.Add(Res2Str("ai4_input"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));

            // Always 12 when items is not null.
            return items.Count();
        }
        /// <summary>
        /// Converts a trend list position 0-11 into the address used as the key in the log
        /// dictionaries. Any other index returns 0xFFFF, which matches none of the keys used in
        /// this class.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is kept when no branch matches, for example for index -1 or 12.
            ushort addr = 0xFFFF;

            if (index == 0) addr = 213;
            else if (index == 1) addr = 214;
            else if (index == 2) addr = 220;
            else if (index == 3) addr = 221;
            else if (index == 4) addr = 222;
            else if (index == 5) addr = 223;
            else if (index == 6) addr = 230;
            else if (index == 7) addr = 231;
            else if (index == 8) addr = 232;
            else if (index == 9) addr = 233;
            else if (index == 10) addr = 234;
            else if (index == 11) addr = 235;

            return addr;
        }
        #endregion

        #region Polling

        /// <summary>
        /// Two requests make up one polling cycle; GetPollingData accepts index 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds the 8-byte read request for polling step index: slave id, function code,
        /// big-endian start address, big-endian register count, then a CRC over the first six
        /// bytes. Index 0 reads 100 registers from 200 and index 1 reads 73 registers from 300; any
        /// other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            #region Read Input Registers

            if (index == 0)
            {
                // Bytes 0-5 are the frame body and bytes 6-7 hold the CRC.
                byte[] request = new byte[8];

                request[0] = id;
                // Both polling requests use function code 3.
                request[1] = 3;
                UInt16 usAddress = 200;
                // BitConverter gives the machine's byte order, so on a little-endian machine [1]
                // is the high byte. For 200 (0x00C8), request[2] becomes 0x00 and request[3]
                // becomes 0xC8.
                byte[] crc_datum = BitConverter.GetBytes(usAddress);
                request[2] = crc_datum[1];
                request[3] = crc_datum[0];
                // Register count 100 (0x0064) is written the same way, high byte first. A reply to
                // it carries 200 data bytes, which with a 3-byte header and a 2-byte CRC is the
                // 205 bytes CheckRecvData expects.
                usAddress = 100;
                crc_datum = BitConverter.GetBytes(usAddress);
                request[4] = crc_datum[1];
                request[5] = crc_datum[0];

                // The CRC covers only the six bytes written so far, so it must be computed after
                // the address and count are in place.
                usAddress = Util.CRC.GetCRC16(request, 6);
                crc_datum = BitConverter.GetBytes(usAddress);
                request[6] = crc_datum[1];
                request[7] = crc_datum[0];

                return request;
            }
            #endregion

            #region Read Holding Registers

            else if (index == 1)
            {
                // Second step of the polling cycle; its reply is appended after the first one's in
                // the controller's data buffer.
                byte[] request = new byte[8];

                request[0] = id;
                request[1] = 3;
                // Starting register 300 gives bytes 0x01 and 0x2C.
                UInt16 usAddress = 300;
                byte[] crc_datum = BitConverter.GetBytes(usAddress);
                request[2] = crc_datum[1];
                request[3] = crc_datum[0];
                // 73 registers means 146 data bytes; with a 3-byte header and a 2-byte CRC that is
                // the 151 bytes CheckRecvData expects for the second reply.
                usAddress = 73;
                crc_datum = BitConverter.GetBytes(usAddress);
                request[4] = crc_datum[1];
                request[5] = crc_datum[0];

                usAddress = Util.CRC.GetCRC16(request, 6);
                crc_datum = BitConverter.GetBytes(usAddress);
                request[6] = crc_datum[1];
                request[7] = crc_datum[0];

                return request;
            }
            #endregion
            // Indexes outside 0 and 1 produce no request.
            return null;
        }
        /// <summary>
        /// Accepts replies in polling order and assembles them in the controller's data buffer. It
        /// returns true only when the second reply completes the set. An empty buffer expects the
        /// 205-byte first reply, and a non-empty one expects the 151-byte second reply. A length
        /// that does not match clears the buffer, so a lost or malformed reply restarts the
        /// sequence instead of mixing data from different cycles.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // DataBufferingCount == 0 means the first reply of the cycle has not been stored yet.
            if (controller.DataBufferingCount == 0)
            {
                // 205 bytes matches the reply to the 100-register request; its first 203 bytes,
                // header included, are stored and the last two are dropped.
                if (length == 205)
                {
                    // The 3-byte header is kept, so buffer index 3 holds the first data byte. This
                    // is why status bytes such as 92-96 are indexed from the start of the frame.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    // A reply of the wrong size when the first one is expected discards any
                    // partial buffer, and the method returns false.
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                // 151 bytes matches the reply to the 73-register request.
                if (length == 151)
                {
                    // Starts at offset 3 to skip this reply's header, so its data follows the
                    // first reply's directly in the buffer.
                    controller.BufferingData(packet, 3, length - 3);
                    // True only here: both replies are buffered and the controller's data can now
                    // be processed.
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            // False means either that the first reply was stored and the second is still awaited,
            // or that the buffer was just cleared.
            return false;
        }
        #endregion

        #region Printing

        /// <summary>
        /// 700 equals the fourteen 50-wide columns drawn by PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 700;
        }

        /// <summary>
        /// Prints one page of a controller's daily log: a title, a two-row header and then
        /// ROW_COUNT record rows for fourteen 50-wide columns, with temperature and humidity as
        /// setting/measured pairs and one column for each other channel. PageNo is 1-based; page p
        /// shows records from (p-1) * DAILY_REPORT_RECORD_COUNT_PER_PAGE onward. Records without
        /// bSet get empty boxes so the grid stays complete.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            const int COLUMN_WIDTH = 50;
            const int ROW_HEIGHT = 20;

            // The title starts 70 units down the page; each later section moves top down by the
            // height it used.
            int top = 70;
            int pageWidth = GetPrintPageWidth();

            // Every page has the same row count except the last, identified by PageNo ==
            // DAILY_REPORT_PAGE_COUNT, which uses its own count. This test runs before the
            // decrement below, so it compares the 1-based number.
            int ROW_COUNT = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                ROW_COUNT = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Turns the 1-based page number into a 0-based page index; page 0 is left at 0, so
            // pages 0 and 1 print the same records.
            if (PageNo != 0)
                PageNo--;

            // The controller name fills a 30-high band across the whole 700-wide page.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            top += 30;

            // Temperature and humidity headers are two columns wide (100) because each covers a
            // setting and a measured column; the rest are one column wide at x = leftOffset + 50 *
            // column.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, COLUMN_WIDTH * 2, ROW_HEIGHT, mSFAlignmentCenter);     // 온도
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + COLUMN_WIDTH * 2, top, COLUMN_WIDTH * 2, ROW_HEIGHT, mSFAlignmentCenter);    // 습도
            DrawTextWithRect("AI1", g, mNormalFont, leftOffset + COLUMN_WIDTH * 4, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);         // AI1
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + COLUMN_WIDTH * 5, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);         // AI2
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + COLUMN_WIDTH * 6, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);         // AI3
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + COLUMN_WIDTH * 7, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);         // AI4
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + COLUMN_WIDTH * 8, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);    // OA 온도
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + COLUMN_WIDTH * 9, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);     // OA 습도
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + COLUMN_WIDTH * 10, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);   // EA 온도
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + COLUMN_WIDTH * 11, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);    // EA 습도
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + COLUMN_WIDTH * 12, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);   // 혼합 온도
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + COLUMN_WIDTH * 13, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);   // 혼합 습도
            top += ROW_HEIGHT;

            // The second header row labels each column; only columns 0 and 2 are setting columns,
            // and all the others are measured.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);  // 온도
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + COLUMN_WIDTH, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);     // 온도
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + COLUMN_WIDTH * 2, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);  // 습도
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + COLUMN_WIDTH * 3, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);  // 습도
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + COLUMN_WIDTH * 4, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);  // AI1
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + COLUMN_WIDTH * 5, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);  // AI2
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + COLUMN_WIDTH * 6, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);  // AI3
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + COLUMN_WIDTH * 7, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);  // AI4
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + COLUMN_WIDTH * 8, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);  // OA 온도
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + COLUMN_WIDTH * 9, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);  // OA 습도
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + COLUMN_WIDTH * 10, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);  // EA 온도
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + COLUMN_WIDTH * 11, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);  // EA 습도
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + COLUMN_WIDTH * 12, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);  // 혼합 온도
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + COLUMN_WIDTH * 13, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);  // 혼합 습도
            top += ROW_HEIGHT;

            // Every channel's column is drawn from this same starting height, so top is reset to
            // firstTop before each channel.
            int firstTop = top;

            LogValue[] values = null;

            // If the key exists but its array is null, nothing at all is drawn for this column,
            // not even empty boxes.
            if (logValues.ContainsKey(213))
            {
                values = null;
                if (logValues.TryGetValue(213, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < ROW_COUNT; j++)
                        {
                            // Record index = row on page + page index * records per page. For
                            // example, with PageNo 2 on entry, j = 0 reads record
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. The array must reach the last
                            // record shown on the page.
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + COLUMN_WIDTH * 1, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                // An unset record still gets its two cell outlines so the printed
                                // grid has no gaps.
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, top, COLUMN_WIDTH, ROW_HEIGHT);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH, top, COLUMN_WIDTH, ROW_HEIGHT);
                            }

                            top += ROW_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                // A channel missing from the dictionary prints a full column of empty boxes for
                // every row on the page.
                for (int j = 0; j < ROW_COUNT; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, top, COLUMN_WIDTH, ROW_HEIGHT);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH, top, COLUMN_WIDTH, ROW_HEIGHT);

                    top += ROW_HEIGHT;
                }
            }

            // Back to the first record row so the humidity pair prints beside temperature, in
            // columns 2 and 3.
            top = firstTop;
            if (logValues.ContainsKey(214))
            {
                values = null;
                if (logValues.TryGetValue(214, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < ROW_COUNT; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + COLUMN_WIDTH * 2, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + COLUMN_WIDTH * 3, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 2, top, COLUMN_WIDTH, ROW_HEIGHT);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 3, top, COLUMN_WIDTH, ROW_HEIGHT);
                            }

                            top += ROW_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < ROW_COUNT; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 2, top, COLUMN_WIDTH, ROW_HEIGHT);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 3, top, COLUMN_WIDTH, ROW_HEIGHT);

                    top += ROW_HEIGHT;
                }
            }

            top = firstTop;
            // Single-value channels print only avg, in column 4 for AI1 and one column further
            // right for each following channel.
            if (logValues.ContainsKey(220))
            {
                values = null;
                if (logValues.TryGetValue(220, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < ROW_COUNT; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + COLUMN_WIDTH * 4, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 4, top, COLUMN_WIDTH, ROW_HEIGHT);
                            }

                            top += ROW_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < ROW_COUNT; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 4, top, COLUMN_WIDTH, ROW_HEIGHT);

                    top += ROW_HEIGHT;
                }
            }

            top = firstTop;
            if (logValues.ContainsKey(221))
            {
                values = null;
                if (logValues.TryGetValue(221, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < ROW_COUNT; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + COLUMN_WIDTH * 5, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 5, top, COLUMN_WIDTH, ROW_HEIGHT);
                            }

                            top += ROW_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < ROW_COUNT; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 5, top, COLUMN_WIDTH, ROW_HEIGHT);

                    top += ROW_HEIGHT;
                }
            }

            top = firstTop;
            if (logValues.ContainsKey(222))
            {
                values = null;
                if (logValues.TryGetValue(222, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < ROW_COUNT; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + COLUMN_WIDTH * 6, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 6, top, COLUMN_WIDTH, ROW_HEIGHT);
                            }

                            top += ROW_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < ROW_COUNT; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 6, top, COLUMN_WIDTH, ROW_HEIGHT);

                    top += ROW_HEIGHT;
                }
            }

            top = firstTop;
            if (logValues.ContainsKey(223))
            {
                values = null;
                if (logValues.TryGetValue(223, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < ROW_COUNT; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + COLUMN_WIDTH * 7, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 7, top, COLUMN_WIDTH, ROW_HEIGHT);
                            }

                            top += ROW_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < ROW_COUNT; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 7, top, COLUMN_WIDTH, ROW_HEIGHT);

                    top += ROW_HEIGHT;
                }
            }

            top = firstTop;
            // The outdoor, exhaust and mixed channels use columns 8 to 13.
            if (logValues.ContainsKey(230))
            {
                values = null;
                if (logValues.TryGetValue(230, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < ROW_COUNT; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + COLUMN_WIDTH * 8, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 8, top, COLUMN_WIDTH, ROW_HEIGHT);
                            }

                            top += ROW_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < ROW_COUNT; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 8, top, COLUMN_WIDTH, ROW_HEIGHT);

                    top += ROW_HEIGHT;
                }
            }

            top = firstTop;
            if (logValues.ContainsKey(231))
            {
                values = null;
                if (logValues.TryGetValue(231, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < ROW_COUNT; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + COLUMN_WIDTH * 9, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 9, top, COLUMN_WIDTH, ROW_HEIGHT);
                            }

                            top += ROW_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < ROW_COUNT; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 9, top, COLUMN_WIDTH, ROW_HEIGHT);

                    top += ROW_HEIGHT;
                }
            }

            top = firstTop;
            if (logValues.ContainsKey(232))
            {
                values = null;
                if (logValues.TryGetValue(232, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < ROW_COUNT; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + COLUMN_WIDTH * 10, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 10, top, COLUMN_WIDTH, ROW_HEIGHT);
                            }

                            top += ROW_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < ROW_COUNT; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 10, top, COLUMN_WIDTH, ROW_HEIGHT);

                    top += ROW_HEIGHT;
                }
            }

            top = firstTop;
            if (logValues.ContainsKey(233))
            {
                values = null;
                if (logValues.TryGetValue(233, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < ROW_COUNT; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + COLUMN_WIDTH * 11, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 11, top, COLUMN_WIDTH, ROW_HEIGHT);
                            }

                            top += ROW_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < ROW_COUNT; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 11, top, COLUMN_WIDTH, ROW_HEIGHT);

                    top += ROW_HEIGHT;
                }
            }

            top = firstTop;
            if (logValues.ContainsKey(234))
            {
                values = null;
                if (logValues.TryGetValue(234, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < ROW_COUNT; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + COLUMN_WIDTH * 12, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 12, top, COLUMN_WIDTH, ROW_HEIGHT);
                            }

                            top += ROW_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < ROW_COUNT; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 12, top, COLUMN_WIDTH, ROW_HEIGHT);

                    top += ROW_HEIGHT;
                }
            }

            // The mixed humidity column (13) is the last one; its right edge sits at leftOffset +
            // 700, the page width.
            top = firstTop;
            if (logValues.ContainsKey(235))
            {
                values = null;
                if (logValues.TryGetValue(235, out values) == true)
                {
                    if (values != null)
                    {
                        for (int j = 0; j < ROW_COUNT; j++)
                        {
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + COLUMN_WIDTH * 13, top, COLUMN_WIDTH, ROW_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 13, top, COLUMN_WIDTH, ROW_HEIGHT);
                            }

                            top += ROW_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < ROW_COUNT; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + COLUMN_WIDTH * 13, top, COLUMN_WIDTH, ROW_HEIGHT);

                    top += ROW_HEIGHT;
                }
            }
        }
        #endregion

        #region Detail View

        /// <summary>
        /// Creates a new detail view for this controller on every call and initialises its UI
        /// before returning it, so callers get a view that is ready to show.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView bdv =
                new XProtocol.DetailView.DV_AirConPremiumV125(controller, controller.Name);
            // InitializeUI must run before the view is returned; callers do not call it
            // themselves.
            bdv.InitializeUI();

            return bdv;
        }

        #endregion

        #region Control Pannel

        /// <summary>
        /// Creates the control-panel tile for this controller with localized labels and placeholder
        /// readings ("-0℃ / -0%", "-0℃"). UpdateUIForControllerItem replaces these once data
        /// arrives.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper_humi2"), "-0℃ / -0%", Res2Str("oa_temper"), "-0℃", Res2Str("ea_temper"), "-0℃", Res2Str("mix_temp"), "-0℃", 4, false, false, false);
        }

        /// <summary>
        /// When the controller gives no reply, the tile resets its own displayed data; the
        /// controller argument is not used.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the tile from a raw packet. Each reading is a signed 16-bit value stored high
        /// byte first and scaled by 0.1, and the OA, EA and mix readings are shown only when their
        /// flag bytes 310, 312 and 314 are non-zero. packet must hold at least 315 bytes, otherwise
        /// indexing throws.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] tempBytes = new byte[2];

            // 온도
            tempBytes[0] = packet[30];
            // The bytes are swapped into tempBytes so that BitConverter on a little-endian machine
            // reads packet[29] as the high byte. For example, 0x00,0xFA gives 250 and 0xFF,0x38
            // gives -200.
            tempBytes[1] = packet[29];
            short sValue = BitConverter.ToInt16(tempBytes, 0);
            // Formats to one decimal, so 250 is shown as "25.0℃" and -200 as "-20.0℃".
            item.Value1Current = string.Format("{0:F1}℃", sValue * 0.1);

            // 습도
            tempBytes[0] = packet[32];
            tempBytes[1] = packet[31];
            sValue = BitConverter.ToInt16(tempBytes, 0);
            // Humidity is appended to the temperature text, which gives "25.0℃ / 45.5%" on the
            // first value line.
            item.Value1Current += string.Format(" / {0:F1}%", sValue * 0.1);

            // OA						
            tempBytes[0] = packet[64];
            tempBytes[1] = packet[63];
            sValue = BitConverter.ToInt16(tempBytes, 0); // oa_temper
            item.Value2Current = string.Format("{0:F1}℃", sValue * 0.1);

            // Each flag byte is read as a single byte; 0 hides the value and any non-zero value
            // shows it.
            if (packet[310] == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            // EA
            tempBytes[0] = packet[68];
            tempBytes[1] = packet[67];
            sValue = BitConverter.ToInt16(tempBytes, 0); // ea_temper
            item.Value3Current = string.Format("{0:F1}℃", sValue * 0.1);

            if (packet[312] == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            // Mixing
            tempBytes[0] = packet[72];
            tempBytes[1] = packet[71];
            sValue = BitConverter.ToInt16(tempBytes, 0); // mixing_temper
            item.Value4Current = string.Format("{0:F1}℃", sValue * 0.1);

            if (packet[314] == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // Running and warning states are copied from the controller rather than decoded from
            // this packet, so they reflect whatever was last set on the controller.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Receiving a packet is what marks the tile as connected; NoReplyForControllerItem
            // handles the opposite case.
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates for this model are delegated to the shared BaseFPPProcess instance
        /// with the same arguments.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Controlling

        /// <summary>
        /// Asks the shared XProtocolManager to change the run bit at address 244, passing bRun as
        /// the requested state along with the localized run-handling label and the "Run"/"Stop"
        /// texts.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"),
                (ushort)244, 1, bRun, "Run", "Stop");

            return;
        }

        /// <summary>
        /// Returns at once without sending anything.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
            return;
        }
        #endregion
    }

}
